// The class reference of TAuditStepSelectionQueriesFrame (not in the tree): the Self of its class methods (the work paper
// frame passes FrameContext.Instance to GetAmountColumnStr and the caption/column helpers) and what makes the frame.
namespace AuditStepSelectionQueriesFrameUnit
{
	public partial class TAuditStepSelectionQueriesFrame
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class FrameContext : Elrevia.Vcl.TFrame.FrameClassRef
		{
			public static new FrameContext Instance;
			public FrameContext() { FInstanceTypeHandle = typeof(TAuditStepSelectionQueriesFrame).TypeHandle; FClassParent = Elrevia.Vcl.TFrame.FrameClassRef.Instance; }
			static FrameContext() { Instance = new FrameContext(); }
			public override object Create(System.ComponentModel.Component AOwner) { return new TAuditStepSelectionQueriesFrame(AOwner); }
		}
	}
}
