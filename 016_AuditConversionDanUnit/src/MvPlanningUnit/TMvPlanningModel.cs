/*
 * Holds a planning form model built on the audit form base. The model sets up its top panel,
 * reports whether its text fields or the year's audit posts hold data, and offers static lookups
 * that find planning models in the storage unit's model tree. Lookup addresses are the year
 * prefix, the group string, a slash and the form id, joined and lower-cased. ConvertYear gathers
 * last year's texts through the summary review getters into one block. It then writes that block
 * into the events-and-observations planning model's "own-text" field for the first year.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using MvModelUnit;

namespace MvPlanningUnit
{
	public partial class TMvPlanningModel : AuditFormMdUnit.TAuditFormMd
	{
		override public void PageFactory(MvNavigationTreeUnit.TMvFormItemMd ItemMd, string FormCaption)
		{
			// The help text is fetched by the item's guide text number from the customer override
			// messages, so it is ready before the top panel is built.
			string HelpText = CustMsgUnit.TCustomerOverrideMsg.GetMsg(CustMsgUnit.TCustomerOverrideMsg.CustomerOverrideMsgClassRef.GuideTextMessage, ItemMd.GuideTextNumber);
			// Sets up the basic top panel first with caption and help, then adds the approved-by,
			// client sign-and-date and auditor sign-and-date sections, each with blank initial
			// values.
			TopPanelFrameUnit.TTopPanel_Frame.EstablishBasicMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, FormCaption, HelpText);
			TopPanelFrameUnit.TTopPanel_Frame.EstablishApprovedByMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "", 0.0);
			TopPanelFrameUnit.TTopPanel_Frame.EstablishClientRespSignAndDateMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "", 0.0, false);
			TopPanelFrameUnit.TTopPanel_Frame.EstablishAuditRespSignAndDateMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "", 0.0, false);
		}


		public TMvPlanningModel(MvNavigationTreeUnit.TMvFormItemMd ItemMd) : base(ItemMd)
		{
		}


		public TMvPlanningModel GetPlanningModel()
		{
			return this;
		}

		/// <summary>
		/// Constructor used when the model is read back from XML; the read mode defaults to 0 and
		/// is passed to the base unchanged.
		/// </summary>
		[TIdentifierAttribute("CreateXml")]
		public TMvPlanningModel(IXMLNode ModelElement, string FileVersion, [In] MvModelUnit.ModelNode.OptionalModelFlag aReadMode = 0) : base(ModelElement, FileVersion, aReadMode)
		{
		}


		/// <summary>
		/// Returns true as soon as any listed address holds a string node whose trimmed value is
		/// non-empty; a missing node counts as empty.
		/// </summary>
		override public bool GetHasData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			bool result = false;
			MvModelUnit.ModelNode MyModelMd;
			MyModelMd = this.GetModelWithAddress("keyratio");
			// The flag is 0 only while result is still false and this node is null or blank, so
			// once a field has text every later step yields 1. Example: keyratio "  " gives 0,
			// then annotations "x" gives 1, and all later checks stay 1. Checking an address more
			// than once leaves the result unchanged.
			int numBoolTest = ((!result) && ((MyModelMd == null) || String.IsNullOrEmpty(SysUtils.Trim(((TStrMd)MyModelMd).Value)))) ? 0 : 1;
			result = numBoolTest != 0;
			MyModelMd = this.GetModelWithAddress("annotations");
			numBoolTest = ((!result) && ((MyModelMd == null) || String.IsNullOrEmpty(SysUtils.Trim(((TStrMd)MyModelMd).Value)))) ? 0 : 1;
			result = numBoolTest != 0;
			MyModelMd = this.GetModelWithAddress("audit-risk/auditrisk-text");
			numBoolTest = ((!result) && ((MyModelMd == null) || String.IsNullOrEmpty(SysUtils.Trim(((TStrMd)MyModelMd).Value)))) ? 0 : 1;
			result = numBoolTest != 0;
			MyModelMd = this.GetModelWithAddress("audit-risk/discloserisk-text");
			numBoolTest = ((!result) && ((MyModelMd == null) || String.IsNullOrEmpty(SysUtils.Trim(((TStrMd)MyModelMd).Value)))) ? 0 : 1;
			result = numBoolTest != 0;
			MyModelMd = this.GetModelWithAddress("significant-event-text");
			numBoolTest = ((!result) && ((MyModelMd == null) || String.IsNullOrEmpty(SysUtils.Trim(((TStrMd)MyModelMd).Value)))) ? 0 : 1;
			result = numBoolTest != 0;
			MyModelMd = this.GetModelWithAddress("observations-previous-audits-text");
			numBoolTest = ((!result) && ((MyModelMd == null) || String.IsNullOrEmpty(SysUtils.Trim(((TStrMd)MyModelMd).Value)))) ? 0 : 1;
			result = numBoolTest != 0;
			MyModelMd = this.GetModelWithAddress("own-text");
			numBoolTest = ((!result) && ((MyModelMd == null) || String.IsNullOrEmpty(SysUtils.Trim(((TStrMd)MyModelMd).Value)))) ? 0 : 1;
			result = numBoolTest != 0;
			MyModelMd = this.GetModelWithAddress("evaluation-emphasis-text");
			numBoolTest = ((!result) && ((MyModelMd == null) || String.IsNullOrEmpty(SysUtils.Trim(((TStrMd)MyModelMd).Value)))) ? 0 : 1;
			result = numBoolTest != 0;
			MyModelMd = this.GetModelWithAddress("annotations");
			numBoolTest = ((!result) && ((MyModelMd == null) || String.IsNullOrEmpty(SysUtils.Trim(((TStrMd)MyModelMd).Value)))) ? 0 : 1;
			result = numBoolTest != 0;
			MyModelMd = this.GetModelWithAddress("received");
			numBoolTest = ((!result) && ((MyModelMd == null) || String.IsNullOrEmpty(SysUtils.Trim(((TStrMd)MyModelMd).Value)))) ? 0 : 1;
			result = numBoolTest != 0;
			MyModelMd = this.GetModelWithAddress("sent");
			numBoolTest = ((!result) && ((MyModelMd == null) || String.IsNullOrEmpty(SysUtils.Trim(((TStrMd)MyModelMd).Value)))) ? 0 : 1;
			result = numBoolTest != 0;
			MyModelMd = this.GetModelWithAddress("annotations");
			numBoolTest = ((!result) && ((MyModelMd == null) || String.IsNullOrEmpty(SysUtils.Trim(((TStrMd)MyModelMd).Value)))) ? 0 : 1;
			result = numBoolTest != 0;
			MyModelMd = this.GetModelWithAddress("descript");
			numBoolTest = ((!result) && ((MyModelMd == null) || String.IsNullOrEmpty(SysUtils.Trim(((TStrMd)MyModelMd).Value)))) ? 0 : 1;
			result = numBoolTest != 0;
			MyModelMd = this.GetModelWithAddress("posts");
			numBoolTest = ((!result) && ((MyModelMd == null) || String.IsNullOrEmpty(SysUtils.Trim(((TStrMd)MyModelMd).Value)))) ? 0 : 1;
			result = numBoolTest != 0;
			return result;
		}


		/// <summary>
		/// True only when the post list found for the storage unit has at least one post with
		/// non-empty evaluation text; a missing or empty list gives false.
		/// </summary>
		override public bool GetHasMatRiskData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			bool result = false;
			bool EvaluationTextFound = false;
			MvAuditStepModelsUnit.TPostMd MyPost = null;
			MvModelUnit.ModelNode MyAuditPostList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(AppStorageUnit, 1);
			if ((MyAuditPostList != null))
			{
				// The loop goes through the whole list without stopping early; MyPost ends as the
				// last post, which is non-null whenever the list had entries.
				for (int Index = 0, _stop_ = MyAuditPostList.ModelCount() - 1; Index <= _stop_; Index++)
				{
					MyPost = (MvAuditStepModelsUnit.TPostMd)MyAuditPostList.GetModel(Index);
					if (!String.IsNullOrEmpty(MyPost.EvaluationText))
						EvaluationTextFound = true;
				}
			}
			// Since result starts false, this is 1 exactly when a post was visited and some
			// evaluation text was found.
			int numBoolTest = ((!result) && !((MyPost != null) && EvaluationTextFound)) ? 0 : 1;
			result = numBoolTest != 0;
			return result;
		}


		/// <summary>
		/// Finds the form's factory class from the item's form string; if none is registered, null
		/// is returned without any lookup.
		/// </summary>
		public static TMvPlanningModel GetPlanningModel(PlanningKind Self, MvNavigationTreeUnit.TMvFormItemMd ItemMd)
		{
			TMvPlanningModel result = null;
			AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory FormMdClass = AuditMvViewUnit.TAuditMvView.GetFormMdType(ItemMd.AuditFormMdStr);
			if ((FormMdClass != null))
			{
				string GroupString = SysUtils.Trim(FormMdClass.GroupString());
				// The year string is joined directly to the trimmed group, with no slash added.
				// For example, "/root/years[1]/" with group "Planning" and form id "Risk" gives
				// "/root/years[1]/planning/risk".
				result = (TMvPlanningModel)((AuditStorageUnit.TAuditStorageUnit)MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(ItemMd)).ModelManager.GetModelWithAddress(SysUtils.AnsiLowerCase(ItemMd.GetYearStr() + GroupString + "/" + ItemMd.FormId));
			}
			return result;
		}


		/// <summary>
		/// Builds the path from this kind's own group and fixed form id (lower-cased, as the form's id is). The year prefix
		/// must end with a slash, as the default does.
		/// </summary>
		public static TMvPlanningModel GetPlanningModel(PlanningKind Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aYear = "/root/years[1]/")
		{
			return (TMvPlanningModel)(AppStorageUnit as AuditStorageUnit.TAuditStorageUnit).ModelManager.GetModelWithAddress(SysUtils.AnsiLowerCase(aYear + Self.GroupString() + "/" + Self.HardCodedFormId()));
		}


		/// <summary>
		/// Unlike the other overloads, this one ignores Self's group and always uses the
		/// PlanningModelId group together with the caller's form id. It resolves the address
		/// through TMvUtil.GetModel rather than the model manager.
		/// </summary>
		public static TMvPlanningModel GetPlanningModel(PlanningKind Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [In] string aYear, [In] string FormId)
		{
			return (TMvPlanningModel)MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, SysUtils.AnsiLowerCase(aYear + PlanningKind.PlanningModelId.GroupString() + "/" + FormId));
		}


		/// <summary>
		/// Builds one text block from seven last-year values in a fixed order; each is added only
		/// if AppendLastYearText accepts it.
		/// </summary>
		public static void ConvertYear(PlanningKind Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			string SignificantEventTextBlock = "";
			AppendLastYearText(ref SignificantEventTextBlock, AppStorageUnit, MvSummaryReviewUnit.TMvSummaryReviewModel.GetSummationLastYear(MvSummaryReviewUnit.TMvSummaryReviewModel.ReviewLookup.Instance, AppStorageUnit));
			AppendLastYearText(ref SignificantEventTextBlock, AppStorageUnit, MvSummaryReviewUnit.TMvSummaryReviewModel.GetConclusionOfRiskMemoLastYear(MvSummaryReviewUnit.TMvSummaryReviewModel.ReviewLookup.Instance, AppStorageUnit));
			AppendLastYearText(ref SignificantEventTextBlock, AppStorageUnit, MvSummaryReviewUnit.TMvSummaryReviewModel.GetMinutesLastYear(MvSummaryReviewUnit.TMvSummaryReviewModel.ReviewLookup.Instance, AppStorageUnit));
			AppendLastYearText(ref SignificantEventTextBlock, AppStorageUnit, MvSummaryReviewUnit.TMvSummaryReviewModel.GetUpdateLastYear(MvSummaryReviewUnit.TMvSummaryReviewModel.ReviewLookup.Instance, AppStorageUnit));
			AppendLastYearText(ref SignificantEventTextBlock, AppStorageUnit, MvSummaryReviewUnit.TMvSummaryReviewModel.GetMeetingNotesLastYear(MvSummaryReviewUnit.TMvSummaryReviewModel.ReviewLookup.Instance, AppStorageUnit));
			AppendLastYearText(ref SignificantEventTextBlock, AppStorageUnit, MvSummaryReviewUnit.TMvSummaryReviewModel.GetSummaryMemoLastYear(MvSummaryReviewUnit.TMvSummaryReviewModel.ReviewLookup.Instance, AppStorageUnit));
			AppendLastYearText(ref SignificantEventTextBlock, AppStorageUnit, MvSummaryReviewUnit.TMvSummaryReviewModel.GetConclusionLastYear(MvSummaryReviewUnit.TMvSummaryReviewModel.ReviewLookup.Instance, AppStorageUnit));
			// When every last-year value was empty, the target model is left untouched.
			if (!String.IsNullOrEmpty(SignificantEventTextBlock))
			{
				// The target is always the events-and-observations planning model of the first
				// year, whatever Self is.
				MvModelUnit.ModelNode MyPlanningPmConclusionsModel = GetPlanningModel(TMvEventsAndObservationsPlanningModel.EventsObservationsPlanningKind.Instance, AppStorageUnit, "/root/years[1]/");
				if ((MyPlanningPmConclusionsModel != null))
				{
					((TStrMd)MyPlanningPmConclusionsModel.GetModelWithAddress("own-text")).Value = "";
					((TStrMd)MyPlanningPmConclusionsModel.GetModelWithAddress("own-text")).Value = SignificantEventTextBlock + "\r\n";
				}
			}
		}


		/// <summary>
		/// Appends a heading line and the value, then a blank line, but only if a first-year
		/// summary review model exists and the box is non-null with non-empty text. Example:
		/// caption "A", end-year text "Y" and value "B" add "A (Y)\r\nB\r\n\r\n".
		/// </summary>
		private static void AppendLastYearText(ref string SignificantEventTextBlock, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ReTypes.TCaptionValueBox aCaptionValueBox)
		{
			MvModelUnit.ModelNode MySummaryReviewModel = MvSummaryReviewUnit.TMvSummaryReviewModel.GetSummaryReviewModel(MvSummaryReviewUnit.TMvSummaryReviewOneModel.SummaryReviewOneKind.Instance, AppStorageUnit, "/root/years[1]/");
			if ((MySummaryReviewModel != null) && (aCaptionValueBox != null) && !String.IsNullOrEmpty(aCaptionValueBox.StrValue))
				SignificantEventTextBlock = SignificantEventTextBlock + aCaptionValueBox.Caption + " (" + CompDataUnit.TCompData.GetEndFinancialYear(AppStorageUnit, 2) + ")" + "\r\n" + aCaptionValueBox.StrValue + "\r\n" + "\r\n";
		}


		/// <summary>
		/// Reads "observations-previous-audits-text" from the first year's second
		/// events-and-observations planning model under a fixed caption; returns null if that model
		/// is not found.
		/// </summary>
		public static ReTypes.TCaptionValueBox GetDescriptionText(PlanningKind Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			ReTypes.TCaptionValueBox result = null;
			MvModelUnit.ModelNode MyPlanningEventsAndObservationsPlanning2 = MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, SysUtils.AnsiLowerCase("/root/years[1]/" + MvPlanningUnit.TMvEventsAndObservationsPlanning2Model.EventsObservationsPlanning2Kind.Instance.GroupString() + "/" + MvPlanningUnit.TMvEventsAndObservationsPlanning2Model.EventsObservationsPlanning2Kind.Instance.HardCodedFormId()));
			if ((MyPlanningEventsAndObservationsPlanning2 != null))
			{
				string PlanningEventsAndObservationsPreviousAuditsText = ((TStrMd)MyPlanningEventsAndObservationsPlanning2.GetModelWithAddress("observations-previous-audits-text")).Value;
				result = new ReTypes.TCaptionValueBox();
				result.StrValue = PlanningEventsAndObservationsPreviousAuditsText;
				result.Caption = "Væsentlige hændelser";
			}
			return result;
		}


		public static ReTypes.TCaptionValueBox GetSummaryText(PlanningKind Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aHardKodedAddr, string aHeadLineCaption)
		{
			ReTypes.TCaptionValueBox result = null;
			// The whole address, including the caller's part, is lower-cased, so aHardKodedAddr
			// may be given in any case.
			MvModelUnit.ModelNode MyModelSummaryServices = MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, SysUtils.AnsiLowerCase("/root/years[1]/planning/" + aHardKodedAddr));
			if ((MyModelSummaryServices != null))
			{
				// Returns the "annotations" text of the found model captioned with
				// aHeadLineCaption; returns null when the model is absent.
				string GuidelineSummaryServices = ((TStrMd)MyModelSummaryServices.GetModelWithAddress("annotations")).Value;
				result = new ReTypes.TCaptionValueBox();
				result.StrValue = GuidelineSummaryServices;
				result.Caption = aHeadLineCaption;
			}
			return result;
		}


		public static void SetSignAndDate(PlanningKind Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Year, string Sign, string Position, TDateTime Date)
		{
			// This call binds to the overload whose year parameter has a default, so Year must end
			// with a slash just as that default does.
			MvModelUnit.ModelNode MyPlanningModel = GetPlanningModel(Self, AppStorageUnit, Year);
			// Only an approved-by entry that already exists is updated; if there is none, nothing
			// is written.
			if ((MyPlanningModel != null) && SignatureFrameUnit.TSignatureFrame.ExistsApprovedBy(MyPlanningModel))
				SignatureFrameUnit.TSignatureFrame.UpdateApprovedBy(MyPlanningModel, Sign, Position, Date);
		}

	}
}
