// Missing pieces of MvPlanningUnit (not in the tree): the unit class and the class references of the planning forms
// (group "planning": the addresses "/root/years[1]/planning/<form id>" of TPrintReportGenerator and the conversions).
// Form ids: "PreparationMeeting" is the one TAuditConversionDan.Conversion2013_1To2016_1 passes for TMvPreparationMeetingModel; the ids of the
// budget and materiality/risk forms are not in the tree and are assumed in the same form (the class name without TMv/Model).
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvPlanningUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvPlanningUnit")]
	public sealed partial class MvPlanningUnit
	{
	}
}

namespace MvPlanningUnit
{
	public partial class TMvPlanningModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class PlanningKind : AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory
		{
			public static new PlanningKind Instance;
			public static PlanningKind PlanningModelId { get { return Instance; } }
			public PlanningKind() { FInstanceTypeHandle = typeof(TMvPlanningModel).TypeHandle; FClassParent = AuditFormMdFactoryInstance; }
			static PlanningKind() { Instance = new PlanningKind(); }
			public override string GroupString() { return "planning"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvPlanningModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TMvPlanningModel(ModelElement, FileVersion, Flag);
			}
		}
	}

	public partial class TMvPreparationMeetingModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class FormIdHolder : TMvPlanningModel.PlanningKind
		{
			public static new FormIdHolder Instance;
			public static FormIdHolder PreparationMeetingId { get { return Instance; } }
			public static FormIdHolder SourceGuid { get { return Instance; } }
			public FormIdHolder() { FInstanceTypeHandle = typeof(TMvPreparationMeetingModel).TypeHandle; FClassParent = PlanningKind.Instance; }
			static FormIdHolder() { Instance = new FormIdHolder(); }
			public override string HardCodedFormId() { return "PreparationMeeting"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvPreparationMeetingModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TMvPreparationMeetingModel(ModelElement, FileVersion, Flag);
			}
		}
	}

	public partial class TMvBudgetPlanningModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class BudgetPlanningKind : TMvPlanningModel.PlanningKind
		{
			public static new BudgetPlanningKind Instance;
			public BudgetPlanningKind() { FInstanceTypeHandle = typeof(TMvBudgetPlanningModel).TypeHandle; FClassParent = PlanningKind.Instance; }
			static BudgetPlanningKind() { Instance = new BudgetPlanningKind(); }
			public override string HardCodedFormId() { return "BudgetPlanning"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvBudgetPlanningModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TMvBudgetPlanningModel(ModelElement, FileVersion, Flag);
			}
		}
	}

	public partial class TMvEvalOfMaterialityAndRiskPlanningModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class EvalMaterialityAndRiskPlanningKind : TMvPlanningModel.PlanningKind
		{
			public static new EvalMaterialityAndRiskPlanningKind Instance;
			public EvalMaterialityAndRiskPlanningKind() { FInstanceTypeHandle = typeof(TMvEvalOfMaterialityAndRiskPlanningModel).TypeHandle; FClassParent = PlanningKind.Instance; }
			static EvalMaterialityAndRiskPlanningKind() { Instance = new EvalMaterialityAndRiskPlanningKind(); }
			public override string HardCodedFormId() { return "EvalOfMaterialityAndRiskPlanning"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvEvalOfMaterialityAndRiskPlanningModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TMvEvalOfMaterialityAndRiskPlanningModel(ModelElement, FileVersion, Flag);
			}
		}
	}
}
