// The class reference of TConvertChoicesDlg (not in the tree; TConvertChoicesDlg's unit names it).
using System.Runtime.InteropServices;

namespace ReConvertChoicesDlg
{
	public partial class TConvertChoicesDlg
	{
		[ComVisible(false)]
		public partial class ChoicesDlgSelf : Elrevia.Vcl.TForm.FormClassRef
		{
			public ChoicesDlgSelf() { FInstanceTypeHandle = typeof(TConvertChoicesDlg).TypeHandle; FClassParent = Elrevia.Vcl.TForm.FormClassRef.Instance; }
		}
	}
}
