// The class reference of TActionControlForm (ActionControlFormUnit; not in the tree): the Self of its class method ShowDialog, whose
// callers name its one instance ActionControlFormHost.ActionControlDefault.
using System.Runtime.InteropServices;

namespace ActionControlFormUnit
{
	public partial class TActionControlForm
	{
		[ComVisible(false)]
		public partial class ActionControlFormHost : Elrevia.Vcl.TForm.FormClassRef
		{
			public static readonly ActionControlFormHost ActionControlDefault = new ActionControlFormHost();
			public ActionControlFormHost() { FInstanceTypeHandle = typeof(TActionControlForm).TypeHandle; FClassParent = Elrevia.Vcl.TForm.FormClassRef.Instance; }
		}
	}
}
