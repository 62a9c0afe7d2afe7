// The class references of PrintRoutineDescriptionUnit's printouts (not in the tree): the Self their static printing routines take, and the
// factory that makes the printout of a page (CreatePrintout, as AuditMvPrintoutClassBase's other printouts).
namespace PrintRoutineDescriptionUnit
{
	public partial class TPrintRoutineDescriptionConsider
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class RoutineDescriptionConsiderFactory : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly RoutineDescriptionConsiderFactory Instance = new RoutineDescriptionConsiderFactory();
			public static readonly RoutineDescriptionConsiderFactory routineDescriptionConsiderPrototype = Instance;
			public RoutineDescriptionConsiderFactory() { FInstanceTypeHandle = typeof(TPrintRoutineDescriptionConsider).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintRoutineDescriptionConsider(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintRoutineDescriptionHead
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class HeadPrintContext : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly HeadPrintContext Instance = new HeadPrintContext();
			public static readonly HeadPrintContext routineDescriptionHeadPrototype = Instance;
			public HeadPrintContext() { FInstanceTypeHandle = typeof(TPrintRoutineDescriptionHead).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintRoutineDescriptionHead(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
