using Elrevia.Delphi;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using CyveviaSystemTypes;
using StorageTypes;

namespace ChooseMallFormUnit
{
	/// <summary>
	/// Holds the metadata, the object and the file search record for the template search.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct MallSearchState
	{
		public TStorageMetaData Metadata;
		public TMallObj MallObj;
		public TSearchRec SearchRec;
	}
	
	
	[StructLayout(LayoutKind.Auto)]
	internal struct MallMetadata
	{
		public TStorageMetaData Metadata;
	}
	
	
} /* namespace ChooseMallFormUnit */
