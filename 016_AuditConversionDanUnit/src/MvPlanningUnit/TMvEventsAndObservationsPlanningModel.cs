// The fields of MvPlanningUnit's events-and-observations pages (the classes stand in
// CountrySpecificDanUnit/FormModelsNotInTree.cs) that their readers use: "own-text" (TMvPlanningModel writes last year's
// texts into it) and "observations-previous-audits-text" (TMvPlanningModel.GetDescriptionText, TPrintReportGenerator).
using System.Runtime.InteropServices;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvPlanningUnit
{
	public partial class TMvEventsAndObservationsPlanningModel
	{
		public override void PageFactory(TMvFormItemMd ItemMd, [In] string FormCaption)
		{
			base.PageFactory(ItemMd, FormCaption);
			AddModel(new TStrMd("own-text", ""), true);
			AddModel(new TStrMd("observations-previous-audits-text", ""), true);
		}
	}

	public partial class TMvEventsAndObservationsPlanning2Model
	{
		public override void PageFactory(TMvFormItemMd ItemMd, [In] string FormCaption)
		{
			base.PageFactory(ItemMd, FormCaption);
			AddModel(new TStrMd("observations-previous-audits-text", ""), true);
		}
	}
}
