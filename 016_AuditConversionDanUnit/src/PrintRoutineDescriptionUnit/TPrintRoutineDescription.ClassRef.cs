// The class reference of TPrintRoutineDescription (not in the tree; split from PrintRoutineDescriptionUnit.ClassRefs.cs so the
// other two printouts' references build without it): the Self its static printing routines take, and its CreatePrintout.
namespace PrintRoutineDescriptionUnit
{
	public partial class TPrintRoutineDescription
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class PrintTarget : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly PrintTarget Instance = new PrintTarget();
			public static readonly PrintTarget routineDescriptionPrototype = Instance;
			public PrintTarget() { FInstanceTypeHandle = typeof(TPrintRoutineDescription).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintRoutineDescription(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
