// The class reference of TActionWcgwForm (ActionWcgwFormUnit; not in the tree): the Self of its class method ShowDialog, whose
// callers name its one instance ActionWcgwFormHost.ActionWcgwDefault.
using System.Runtime.InteropServices;

namespace ActionWcgwFormUnit
{
	public partial class TActionWcgwForm
	{
		[ComVisible(false)]
		public partial class ActionWcgwFormHost : Elrevia.Vcl.TForm.FormClassRef
		{
			public static readonly ActionWcgwFormHost ActionWcgwDefault = new ActionWcgwFormHost();
			public ActionWcgwFormHost() { FInstanceTypeHandle = typeof(TActionWcgwForm).TypeHandle; FClassParent = Elrevia.Vcl.TForm.FormClassRef.Instance; }
		}
	}
}
