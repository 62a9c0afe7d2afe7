// The class reference of TActionControlListForm (ActionControlListFormUnit; not in the tree): the Self of its class method ShowDialog, whose
// callers name its one instance ListFormHost.ControlList.
using System.Runtime.InteropServices;

namespace ActionControlListFormUnit
{
	public partial class TActionControlListForm
	{
		[ComVisible(false)]
		public partial class ListFormHost : Elrevia.Vcl.TForm.FormClassRef
		{
			public static readonly ListFormHost ControlList = new ListFormHost();
			public ListFormHost() { FInstanceTypeHandle = typeof(TActionControlListForm).TypeHandle; FClassParent = Elrevia.Vcl.TForm.FormClassRef.Instance; }
		}
	}
}
