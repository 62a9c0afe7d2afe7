// TPrintFollowUP's class-method Self (not in the tree): what PrintBodyContent hands its static printing routines.
using Elrevia.Delphi;

namespace PrintFollowUpUnit
{
	public partial class TPrintFollowUP
	{
		public partial class FollowUpPrintContext : ObjectClassRef
		{
			public static readonly FollowUpPrintContext Instance = new FollowUpPrintContext();
			public FollowUpPrintContext() { FInstanceTypeHandle = typeof(TPrintFollowUP).TypeHandle; }
		}
	}
}
