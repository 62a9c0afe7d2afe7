// The class reference of TClosingAccImportDlg (not in the tree; TClosingAccImportDlg's unit names it).
using System.Runtime.InteropServices;

namespace ClosingAccImpDlgUnit
{
	public partial class TClosingAccImportDlg
	{
		[ComVisible(false)]
		public partial class DlgClassMarker : Elrevia.Vcl.TForm.FormClassRef
		{
			public DlgClassMarker() { FInstanceTypeHandle = typeof(TClosingAccImportDlg).TypeHandle; FClassParent = Elrevia.Vcl.TForm.FormClassRef.Instance; }
		}
	}
}
