// Missing piece of MvRoutineDescriptionUnit (not in the tree): the page factory of a process page (the routine
// description of a process), the models its frame (TMvRoutineDescriptionFrame), its printout (TPrintRoutineDescription)
// and the conversions read, after the top panel's ones of TMvRoutineDescriptionModel. Models already there keep their
// values.
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvRoutineDescriptionUnit
{
	public partial class TMvRoutineDescription_Model
	{
		/// <summary>The process's texts, the action list switches ("wcgw-use-action-list", "controls-use-action-list"),
		/// whether the details are shown (on, as the conversions set an unset one) and the add-to flags of the conclusion.</summary>
		public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
		{
			base.PageFactory(ItemMd, FormCaption);
			foreach (string Id in new[] { "descriptiontext-memo", "wcgw-text", "ctrls-with-special-risk-memo", "ctrls-with-special-risk-text",
				"walk-through-text", "test-plan-ic", "conclusion-of-tests", "conclusion-of-tests-last-year", "observations", "observations-last-year" })
				if (FindModel(Id, false) == null) AddModel(new TStrMd(Id, ""), true);
			foreach (string Id in new[] { "wcgw-use-action-list", "controls-use-action-list", "add-to-pm-conclusion", "add-to-letter-conclusion", "add-to-modified-conclusion" })
				if (FindModel(Id, false) == null) AddModel(new TBoolMd(Id, false, true), true);
			if (FindModel("show-details", false) == null) AddModel(new TBoolMd("show-details", true, true), true);
		}
	}
}
