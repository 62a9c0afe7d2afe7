// The class reference of TSelectProcessControlsForm (SelectProcessControlsFormUnit; not in the tree): the Self of its class method ShowDialog, whose
// callers name its one instance SelectProcessControlsFormHost.SelectControlsDefault.
using System.Runtime.InteropServices;

namespace SelectProcessControlsFormUnit
{
	public partial class TSelectProcessControlsForm
	{
		[ComVisible(false)]
		public partial class SelectProcessControlsFormHost : Elrevia.Vcl.TForm.FormClassRef
		{
			public static readonly SelectProcessControlsFormHost SelectControlsDefault = new SelectProcessControlsFormHost();
			public SelectProcessControlsFormHost() { FInstanceTypeHandle = typeof(TSelectProcessControlsForm).TypeHandle; FClassParent = Elrevia.Vcl.TForm.FormClassRef.Instance; }
		}
	}
}
