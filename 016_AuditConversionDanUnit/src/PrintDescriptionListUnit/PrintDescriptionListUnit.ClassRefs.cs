// The class references of PrintDescriptionListUnit's printouts (not in the tree): the Self their static printing routines take, and the
// factory that makes the printout of a page (CreatePrintout, as AuditMvPrintoutClassBase's other printouts).
namespace PrintDescriptionListUnit
{
	public partial class TPrintAI_SummaryJudgement
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class SummaryJudgementTarget : TPrintAI_Base.AI_BaseTarget
		{
			public static new readonly SummaryJudgementTarget Instance = new SummaryJudgementTarget();
			public SummaryJudgementTarget() { FInstanceTypeHandle = typeof(TPrintAI_SummaryJudgement).TypeHandle; FClassParent = TPrintAI_Base.AI_BaseTarget.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintAI_SummaryJudgement(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintAI_VestedInterest
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class VestedInterestTarget : TPrintAI_Base.AI_BaseTarget
		{
			public static new readonly VestedInterestTarget Instance = new VestedInterestTarget();
			public VestedInterestTarget() { FInstanceTypeHandle = typeof(TPrintAI_VestedInterest).TypeHandle; FClassParent = TPrintAI_Base.AI_BaseTarget.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintAI_VestedInterest(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintAI_InternalScrutiny
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class InternalScrutinyTarget : TPrintAI_Base.AI_BaseTarget
		{
			public static new readonly InternalScrutinyTarget Instance = new InternalScrutinyTarget();
			public InternalScrutinyTarget() { FInstanceTypeHandle = typeof(TPrintAI_InternalScrutiny).TypeHandle; FClassParent = TPrintAI_Base.AI_BaseTarget.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintAI_InternalScrutiny(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintAI_PartnerStanding
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class PartnerStandingTarget : TPrintAI_Base.AI_BaseTarget
		{
			public static new readonly PartnerStandingTarget Instance = new PartnerStandingTarget();
			public PartnerStandingTarget() { FInstanceTypeHandle = typeof(TPrintAI_PartnerStanding).TypeHandle; FClassParent = TPrintAI_Base.AI_BaseTarget.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintAI_PartnerStanding(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintAI_Friendship
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class FriendshipTarget : TPrintAI_Base.AI_BaseTarget
		{
			public static new readonly FriendshipTarget Instance = new FriendshipTarget();
			public FriendshipTarget() { FInstanceTypeHandle = typeof(TPrintAI_Friendship).TypeHandle; FClassParent = TPrintAI_Base.AI_BaseTarget.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintAI_Friendship(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintAI_Fright
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class FrightTarget : TPrintAI_Base.AI_BaseTarget
		{
			public static new readonly FrightTarget Instance = new FrightTarget();
			public FrightTarget() { FInstanceTypeHandle = typeof(TPrintAI_Fright).TypeHandle; FClassParent = TPrintAI_Base.AI_BaseTarget.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintAI_Fright(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintAI_SelfInterest
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class SelfInterestTarget : TPrintAI_Base.AI_BaseTarget
		{
			public static new readonly SelfInterestTarget Instance = new SelfInterestTarget();
			public SelfInterestTarget() { FInstanceTypeHandle = typeof(TPrintAI_SelfInterest).TypeHandle; FClassParent = TPrintAI_Base.AI_BaseTarget.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintAI_SelfInterest(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintAI_Other
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class OtherTarget : TPrintAI_Base.AI_BaseTarget
		{
			public static new readonly OtherTarget Instance = new OtherTarget();
			public OtherTarget() { FInstanceTypeHandle = typeof(TPrintAI_Other).TypeHandle; FClassParent = TPrintAI_Base.AI_BaseTarget.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintAI_Other(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
