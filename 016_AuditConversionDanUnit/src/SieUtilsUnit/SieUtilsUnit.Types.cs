// SieUtilsUnit's record of the last imported SIE file and TSieUtils' class reference (not in the tree).
using Elrevia.Delphi;

namespace SieUtilsUnit
{
	public struct SieFileInfo2
	{
		public string SieFileName;
		/// <summary>The checksum stored at the last import.</summary>
		public string SieTimeStamp;
	}

	public partial class TSieUtils
	{
		public partial class SieUtilsClassRef : ClassReference
		{
			public static readonly SieUtilsClassRef Instance = new SieUtilsClassRef();
			public SieUtilsClassRef() { FInstanceTypeHandle = typeof(TSieUtils).TypeHandle; }
		}
	}
}
