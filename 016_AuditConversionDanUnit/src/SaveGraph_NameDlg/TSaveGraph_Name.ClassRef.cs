// The class reference of TSaveGraph_Name (not in the tree; TSaveGraph_Name's unit names it).
using System.Runtime.InteropServices;

namespace SaveGraph_NameDlg
{
	public partial class TSaveGraph_Name
	{
		[ComVisible(false)]
		public partial class SaveGraphClassRef : Elrevia.Vcl.TForm.FormClassRef
		{
			public SaveGraphClassRef() { FInstanceTypeHandle = typeof(TSaveGraph_Name).TypeHandle; FClassParent = Elrevia.Vcl.TForm.FormClassRef.Instance; }
		}
	}
}
