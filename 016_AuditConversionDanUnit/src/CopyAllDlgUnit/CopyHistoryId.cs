/*
 * Wraps a byte history id, so an id ranges from 0 to 255.
 */
using System.Runtime.InteropServices;

namespace CopyAllDlgUnit
{
	[StructLayout(LayoutKind.Auto)]
	internal struct CopyHistoryId
	{
		public byte FromHistId;
	}
	
	
} /* namespace CopyAllDlgUnit */
