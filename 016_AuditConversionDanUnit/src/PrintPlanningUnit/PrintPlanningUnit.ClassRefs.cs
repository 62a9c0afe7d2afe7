// The class references of PrintPlanningUnit's printouts (not in the tree): the Self their static printing routines take, and the
// factory that makes the printout of a page (CreatePrintout, as AuditMvPrintoutClassBase's other printouts).
namespace PrintPlanningUnit
{
	public partial class TPrintBudgetPlanning
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class BudgetPlanningHost : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly BudgetPlanningHost Instance = new BudgetPlanningHost();
			public BudgetPlanningHost() { FInstanceTypeHandle = typeof(TPrintBudgetPlanning).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
		}
	}

	public partial class TPrintEventsAndObservationsPlanning
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class EventsPlanningHost : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly EventsPlanningHost Instance = new EventsPlanningHost();
			public EventsPlanningHost() { FInstanceTypeHandle = typeof(TPrintEventsAndObservationsPlanning).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
		}
	}
}
