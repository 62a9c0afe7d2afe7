// The class references of PrintEvaluationOfAchievedAuditUnit's printouts (not in the tree): the Self their static printing routines take, and the
// factory that makes the printout of a page (CreatePrintout, as AuditMvPrintoutClassBase's other printouts).
namespace PrintEvaluationOfAchievedAuditUnit
{
	public partial class TPrintEvaluationOfAchievedAudit
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class EvaluationOfAchievedAuditFactory : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly EvaluationOfAchievedAuditFactory Instance = new EvaluationOfAchievedAuditFactory();
			public static readonly EvaluationOfAchievedAuditFactory evaluationOfAchievedAuditPrototype = Instance;
			public EvaluationOfAchievedAuditFactory() { FInstanceTypeHandle = typeof(TPrintEvaluationOfAchievedAudit).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintEvaluationOfAchievedAudit(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
