// The planning page of the evaluation of internal control (MvPlanningUnit.TMvEvalOfInternalControlPlanningModel, not in
// the tree): a planning page with the planning page's top panel (guide text, approval and signatures) and no models of
// its own that the tree names; TMvPlanning_EvaluationOfInternalControlFrame shows it. No tree item of the Danish
// audit file creates it.
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using MvModelUnit;

namespace MvPlanningUnit
{
	[TUnitName("MvPlanningUnit")]
	public partial class TMvEvalOfInternalControlPlanningModel : TMvPlanningModel
	{
		public TMvEvalOfInternalControlPlanningModel(MvNavigationTreeUnit.TMvFormItemMd ItemMd) : base(ItemMd)
		{
		}

		[TIdentifierAttribute("CreateXml")]
		public TMvEvalOfInternalControlPlanningModel(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag aReadMode = 0) : base(ModelElement, FileVersion, aReadMode)
		{
		}
	}
}
