// The class references of PrintAssessmentUnit's printouts (not in the tree): the Self their static printing routines take, and the
// factory that makes the printout of a page (CreatePrintout, as AuditMvPrintoutClassBase's other printouts).
namespace PrintAssessmentUnit
{
	public partial class TPrintAccountingNote
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class AccountingNoteFactory : TPrintBaseAssessment.BaseAssessmentFactory
		{
			public static new readonly AccountingNoteFactory Instance = new AccountingNoteFactory();
			public static readonly AccountingNoteFactory accountingNotePrototype = Instance;
			public AccountingNoteFactory() { FInstanceTypeHandle = typeof(TPrintAccountingNote).TypeHandle; FClassParent = TPrintBaseAssessment.BaseAssessmentFactory.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintAccountingNote(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintAssessM
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class AssessMFactory : TPrintBaseAssessment.BaseAssessmentFactory
		{
			public static new readonly AssessMFactory Instance = new AssessMFactory();
			public static readonly AssessMFactory assessMPrototype = Instance;
			public AssessMFactory() { FInstanceTypeHandle = typeof(TPrintAssessM).TypeHandle; FClassParent = TPrintBaseAssessment.BaseAssessmentFactory.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintAssessM(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintAssessmentHead
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class AssessmentHeadFactory : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly AssessmentHeadFactory Instance = new AssessmentHeadFactory();
			public static readonly AssessmentHeadFactory assessmentHeadPrototype = Instance;
			public AssessmentHeadFactory() { FInstanceTypeHandle = typeof(TPrintAssessmentHead).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintAssessmentHead(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintBaseAssessment
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class BaseAssessmentFactory : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly BaseAssessmentFactory Instance = new BaseAssessmentFactory();
			public BaseAssessmentFactory() { FInstanceTypeHandle = typeof(TPrintBaseAssessment).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintBaseAssessment(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintCashFlow
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class CashFlowFactory : TPrintBaseAssessment.BaseAssessmentFactory
		{
			public static new readonly CashFlowFactory Instance = new CashFlowFactory();
			public static readonly CashFlowFactory cashFlowPrototype = Instance;
			public CashFlowFactory() { FInstanceTypeHandle = typeof(TPrintCashFlow).TypeHandle; FClassParent = TPrintBaseAssessment.BaseAssessmentFactory.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintCashFlow(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintKoncern
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class KoncernFactory : TPrintBaseAssessment.BaseAssessmentFactory
		{
			public static new readonly KoncernFactory Instance = new KoncernFactory();
			public static readonly KoncernFactory koncernPrototype = Instance;
			public KoncernFactory() { FInstanceTypeHandle = typeof(TPrintKoncern).TypeHandle; FClassParent = TPrintBaseAssessment.BaseAssessmentFactory.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintKoncern(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintNote
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class NoteFactory : TPrintBaseAssessment.BaseAssessmentFactory
		{
			public static new readonly NoteFactory Instance = new NoteFactory();
			public static readonly NoteFactory notePrototype = Instance;
			public NoteFactory() { FInstanceTypeHandle = typeof(TPrintNote).TypeHandle; FClassParent = TPrintBaseAssessment.BaseAssessmentFactory.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintNote(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
