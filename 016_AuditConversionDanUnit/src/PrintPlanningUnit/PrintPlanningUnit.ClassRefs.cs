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
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintBudgetPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintEventsAndObservationsPlanning
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class EventsPlanningHost : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly EventsPlanningHost Instance = new EventsPlanningHost();
			public EventsPlanningHost() { FInstanceTypeHandle = typeof(TPrintEventsAndObservationsPlanning).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintEventsAndObservationsPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintSelectionPlanning
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class PrintSelectionContext : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly PrintSelectionContext Instance = new PrintSelectionContext();
			public PrintSelectionContext() { FInstanceTypeHandle = typeof(TPrintSelectionPlanning).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintSelectionPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
