// The fields of MvPlanningUnit's events-and-observations pages (the classes stand in
// CountrySpecificDanUnit/FormModelsNotInTree.cs) that their readers use: "own-text" (TMvPlanningModel writes last year's
// texts into it), "editnotes" (whether their printout, TPrintEventsAndObservationsPlanning, prints the own text or last
// year's texts; TAuditConversionDan.Conversion2013_1To2016_1 adds it) and "observations-previous-audits-text" (TMvPlanningModel.GetDescriptionText,
// TPrintReportGenerator). EstablishTopPanel: the top panel a planning page makes, for the pages of other families.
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
			AddModel(new TBoolMd("editnotes", false, true), true);
			AddModel(new TStrMd("observations-previous-audits-text", ""), true);
		}
	}

	public partial class TMvEventsAndObservationsPlanning2Model
	{
		public override void PageFactory(TMvFormItemMd ItemMd, [In] string FormCaption)
		{
			base.PageFactory(ItemMd, FormCaption);
			AddModel(new TStrMd("own-text", ""), true);
			AddModel(new TBoolMd("editnotes", false, true), true);
			AddModel(new TStrMd("observations-previous-audits-text", ""), true);
		}
	}

	public partial class TMvPlanningModel
	{
		/// <summary>The top panel of a page as TMvPlanningModel.PageFactory makes it: caption, guide text, approvals.</summary>
		internal static void EstablishTopPanel(AuditFormMdUnit.TAuditFormMd Md, TMvFormItemMd ItemMd, string FormCaption)
		{
			string HelpText = CustMsgUnit.TCustomerOverrideMsg.GetMsg(CustMsgUnit.TCustomerOverrideMsg.CustomerOverrideMsgClassRef.GuideTextMessage, ItemMd.GuideTextNumber);
			TopPanelFrameUnit.TTopPanel_Frame.EstablishBasicMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, Md, FormCaption, HelpText);
			TopPanelFrameUnit.TTopPanel_Frame.EstablishApprovedByMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, Md, "", "", 0.0);
			TopPanelFrameUnit.TTopPanel_Frame.EstablishClientRespSignAndDateMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, Md, "", "", 0.0, false);
			TopPanelFrameUnit.TTopPanel_Frame.EstablishAuditRespSignAndDateMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, Md, "", "", 0.0, false);
		}
	}
}
