// The class reference of TAddPositionDlg (not in the tree; TAddPositionDlg's unit names it).
using System.Runtime.InteropServices;

namespace AddPositionDlgUnit
{
	public partial class TAddPositionDlg
	{
		[ComVisible(false)]
		public partial class AddPositionDlgClassRef : Elrevia.Vcl.TForm.FormClassRef
		{
			public static readonly AddPositionDlgClassRef Default = new AddPositionDlgClassRef();
			public AddPositionDlgClassRef() { FInstanceTypeHandle = typeof(TAddPositionDlg).TypeHandle; FClassParent = Elrevia.Vcl.TForm.FormClassRef.Instance; }
		}
	}
}
