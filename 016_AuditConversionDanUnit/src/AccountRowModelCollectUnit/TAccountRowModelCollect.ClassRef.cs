// The static instance of TAccountRowModelCollect's class reference (MvAuditStepModelsUnit.ClassRefs.cs sets it, the callers pass it).
namespace AccountRowModelCollectUnit
{
	public partial class TAccountRowModelCollect
	{
		public partial class AccountRowModelClassRef
		{
			public static AccountRowModelClassRef AccountGrid;
		}
	}
}
