// The planning page of the evaluation of internal control (MvPlanningUnit.TMvEvalOfInternalControlPlanningModel, not in
// the tree): a planning page with the planning page's top panel (guide text, approval and signatures) and no models of
// its own that the tree names; TMvPlanning_EvaluationOfInternalControlFrame shows it. No tree item of the Danish
// audit file creates it. Its class reference (a planning kind) registers it; its form id follows the planning pages'
// (BudgetPlanning, EvalOfMaterialityAndRiskPlanning) and its help id.
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using MvModelUnit;

namespace MvPlanningUnit
{
	[TUnitName("MvPlanningUnit")]
	public partial class TMvEvalOfInternalControlPlanningModel : TMvPlanningModel
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public partial class EvalOfInternalControlPlanningKind : TMvPlanningModel.PlanningKind
		{
			public static new EvalOfInternalControlPlanningKind Instance = new EvalOfInternalControlPlanningKind();
			public EvalOfInternalControlPlanningKind() { FInstanceTypeHandle = typeof(TMvEvalOfInternalControlPlanningModel).TypeHandle; FClassParent = PlanningKind.Instance; }
			public override string HardCodedFormId() { return "EvalOfInternalControlPlanning"; }
			public override object Create(MvNavigationTreeUnit.TMvFormItemMd ItemMd) { return new TMvEvalOfInternalControlPlanningModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TMvEvalOfInternalControlPlanningModel(ModelElement, FileVersion, Flag);
			}
		}

		public TMvEvalOfInternalControlPlanningModel(MvNavigationTreeUnit.TMvFormItemMd ItemMd) : base(ItemMd)
		{
		}

		[TIdentifierAttribute("CreateXml")]
		public TMvEvalOfInternalControlPlanningModel(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag aReadMode = 0) : base(ModelElement, FileVersion, aReadMode)
		{
		}
	}
}
