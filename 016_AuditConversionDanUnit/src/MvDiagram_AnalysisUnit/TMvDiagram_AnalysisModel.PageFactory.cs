// The models of a diagram analysis page (TMvDiagram_AnalysisModel.PageFactory, not in the tree), as its frame
// (TMvDiagram_AnalysisFrame) and printout (TPrintDiagram_Analysis) address them: the top panel, the stored diagram
// ("diagram-list", which the page's update replaces), the conclusion and summary texts with last year's texts that the
// page's links fetch, and their add-to flags. The head page (TMvDiagram_AnalysisHead_Model, shown in
// TMvDiagram_AnalysisHeadFrame) has what its printout (TPrintDiagram_AnalysisHead) reads: the top panel and the
// conclusion; the Danish conversion from 2011.3 moves an older diagram page's models into it.
using System.Runtime.InteropServices;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvDiagram_AnalysisUnit
{
	public partial class TMvDiagram_AnalysisModel
	{
		public override void PageFactory(TMvFormItemMd ItemMd, [In] string FormCaption)
		{
			MvPlanningUnit.TMvPlanningModel.EstablishTopPanel(this, ItemMd, FormCaption);
			AddModel(new ModelNode("diagram-list"), true);
			foreach (string Text in new[] { "conclusion", "summary" })
			{
				AddModel(new TStrMd(Text + "-memo"), true);
				AddModel(new TStrMd(Text + "-last-year"), true);
			}
			foreach (string Suffix in new[] { "", "-summary" })
			{
				AddModel(new TBoolMd("add-to-pm" + Suffix, false, true), true);
				AddModel(new TBoolMd("add-to-letter-description" + Suffix, false, true), true);
				AddModel(new TBoolMd("add-to-modified" + Suffix, false, true), true);
			}
		}
	}

	public partial class TMvDiagram_AnalysisHead_Model
	{
		public override void PageFactory(TMvFormItemMd ItemMd, [In] string FormCaption)
		{
			MvPlanningUnit.TMvPlanningModel.EstablishTopPanel(this, ItemMd, FormCaption);
			AddModel(new TStrMd("conclusion-memo"), true);
		}
	}
}
