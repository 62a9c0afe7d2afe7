/*
 * Backs the summary review audit form. Page creation fills the top panel. GetHasData reports
 * whether any of ten text nodes holds non-blank text. GenerateReport and AddOwnReportData pass
 * memo text to reports, choosing the nodes by whether Id matches the head form or the one form.
 * Static helpers read values from the summary review model under "/root/years[1]/" into
 * caption/value boxes. They also walk the audit posts from FindAuditPostList. For each post,
 * GetStepModelList fills a caller-owned list through CollectAuditSteps, and step headers are
 * collected wherever any when-entry has SpecialRisk set.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace MvSummaryReviewUnit
{
	[Elrevia.Delphi.TUnitNameAttribute("MvSummaryReviewUnit")]
	public partial class TMvSummaryReviewModel : AuditFormMdUnit.TAuditFormMd
	{
		
		/// <summary>
		/// Guide text looked up in PageFactory from the item's GuideTextNumber. The same string is
		/// handed to the top panel as its help text.
		/// </summary>
		internal string aHelpText;
		
		/// <summary>
		/// Builds the top panel in four steps on the Basic panel kind. First come the caption and
		/// help text. Then come the approved-by block and the client and auditor sign-and-date
		/// blocks, each given empty names, a zero date and, for the two sign blocks, a false flag.
		/// </summary>
		public override void PageFactory(MvNavigationTreeUnit.TMvFormItemMd ItemMd, [System.Runtime.InteropServices.In] string FormCaption)
		{
			AuditStorageUnit.TAuditStorageUnit appStorageUnit = (AuditStorageUnit.TAuditStorageUnit)MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(ItemMd);
			// aHelpText must be assigned before EstablishBasicMd on the next line, because that
			// call receives it as an argument.
			aHelpText = CustMsgUnit.TCustomerOverrideMsg.GetMsg(CustMsgUnit.TCustomerOverrideMsg.CustomerOverrideMsgClassRef.GuideTextMessage, ItemMd.GuideTextNumber);
			TopPanelFrameUnit.TTopPanel_Frame.EstablishBasicMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, FormCaption, aHelpText);
			TopPanelFrameUnit.TTopPanel_Frame.EstablishApprovedByMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (Elrevia.Delphi.TDateTime) 0);
			TopPanelFrameUnit.TTopPanel_Frame.EstablishClientRespSignAndDateMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (Elrevia.Delphi.TDateTime) 0, false);
			TopPanelFrameUnit.TTopPanel_Frame.EstablishAuditRespSignAndDateMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (Elrevia.Delphi.TDateTime) 0, false);
		}
		
		/// <summary>
		/// Returns false in this class. Being virtual, a derived model can answer differently.
		/// </summary>
		public virtual bool IsHeadDoc()
		{
			bool result = false;
			return result;
		}
		
		/// <summary>
		/// Returns this instance. The static overloads of the same name instead look a model up by
		/// its address.
		/// </summary>
		public TMvSummaryReviewModel GetSummaryModel()
		{
			TMvSummaryReviewModel result = this;
			return result;
		}
		
		/// <summary>
		/// Checks ten text nodes in a fixed order. Once hasData turns true, the !hasData test fails
		/// for every later node, so it stays true. The result is therefore true when any one node
		/// exists and has non-blank text after trimming. A missing node, or one that is only
		/// whitespace, counts as empty. Each found node is cast to TStrMd to read Value.
		/// </summary>
		public override bool GetHasData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			bool result;
			MvModelUnit.ModelNode aMd = null;
			bool hasData = false;
			// Example: if "summation-memo" is blank but "affirmation-memo" holds "x", hasData
			// becomes true at the second check and every later check keeps it true.
			aMd = GetModelWithAddress("summation-memo");
			if ((!hasData) && ((aMd == null) || System.String.IsNullOrEmpty(SysUtils.Trim(((MvModelUnit.TStrMd) aMd).Value))))
				hasData = false;
			else
				hasData = true;
			result = hasData;
			aMd = GetModelWithAddress("affirmation-memo");
			if ((!hasData) && ((aMd == null) || System.String.IsNullOrEmpty(SysUtils.Trim(((MvModelUnit.TStrMd) aMd).Value))))
				hasData = false;
			else
				hasData = true;
			result = hasData;
			aMd = GetModelWithAddress("conclusionofrisk-memo");
			if ((!hasData) && ((aMd == null) || System.String.IsNullOrEmpty(SysUtils.Trim(((MvModelUnit.TStrMd) aMd).Value))))
				hasData = false;
			else
				hasData = true;
			result = hasData;
			aMd = GetModelWithAddress("minutes-memo");
			if ((!hasData) && ((aMd == null) || System.String.IsNullOrEmpty(SysUtils.Trim(((MvModelUnit.TStrMd) aMd).Value))))
				hasData = false;
			else
				hasData = true;
			result = hasData;
			aMd = GetModelWithAddress("update-memo");
			if ((!hasData) && ((aMd == null) || System.String.IsNullOrEmpty(SysUtils.Trim(((MvModelUnit.TStrMd) aMd).Value))))
				hasData = false;
			else
				hasData = true;
			result = hasData;
			aMd = GetModelWithAddress("summary-memo");
			if ((!hasData) && ((aMd == null) || System.String.IsNullOrEmpty(SysUtils.Trim(((MvModelUnit.TStrMd) aMd).Value))))
				hasData = false;
			else
				hasData = true;
			result = hasData;
			aMd = GetModelWithAddress("conclusion-memo");
			if ((!hasData) && ((aMd == null) || System.String.IsNullOrEmpty(SysUtils.Trim(((MvModelUnit.TStrMd) aMd).Value))))
				hasData = false;
			else
				hasData = true;
			result = hasData;
			aMd = GetModelWithAddress("conclusion");
			if ((!hasData) && ((aMd == null) || System.String.IsNullOrEmpty(SysUtils.Trim(((MvModelUnit.TStrMd) aMd).Value))))
				hasData = false;
			else
				hasData = true;
			result = hasData;
			aMd = GetModelWithAddress("changes-memo");
			if ((!hasData) && ((aMd == null) || System.String.IsNullOrEmpty(SysUtils.Trim(((MvModelUnit.TStrMd) aMd).Value))))
				hasData = false;
			else
				hasData = true;
			result = hasData;
			aMd = GetModelWithAddress("meeting-notes");
			if ((!hasData) && ((aMd == null) || System.String.IsNullOrEmpty(SysUtils.Trim(((MvModelUnit.TStrMd) aMd).Value))))
				hasData = false;
			else
				hasData = true;
			result = hasData;
			return result;
		}
		
		/// <summary>
		/// Builds the address as aYear + the lookup's group string + "/" + FormId and lowercases
		/// the whole string with AnsiLowerCase. With "/root/years[1]/" and "Summary Review", the
		/// form part becomes "summary review". The found model is cast to TMvSummaryReviewModel.
		/// Self is not used; the group string always comes from ReviewLookup.Instance.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static TMvSummaryReviewModel GetSummaryModel(TMvSummaryReviewModel.ReviewLookup Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [System.Runtime.InteropServices.In] string aYear, [System.Runtime.InteropServices.In] string FormId)
		{
			TMvSummaryReviewModel result = (TMvSummaryReviewModel) MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, SysUtils.AnsiLowerCase(aYear + TMvSummaryReviewModel.ReviewLookup.Instance.GroupString() + "/" + FormId));
			return result;
		}
		
		/// <summary>
		/// Convenience overload that takes the storage unit, year string and FormId all from
		/// ItemMd, then defers to the address-based overload above.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static TMvSummaryReviewModel GetSummaryModel(TMvSummaryReviewModel.ReviewLookup Self, MvNavigationTreeUnit.TMvFormItemMd ItemMd)
		{
			TMvSummaryReviewModel result = GetSummaryModel(Self, MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(ItemMd), ItemMd.GetYearStr(), ItemMd.FormId);
			return result;
		}
		
		/// <summary>
		/// Adds memo comments to the report data, keyed by which hard-coded form id equals Id. Any
		/// other Id returns empty report data. A frame is created with no owner only so its label
		/// captions can serve as comment headings. It is freed in the finally block even if adding
		/// a comment throws.
		/// </summary>
		public override AuditReportGeneratorUnit.TReportGeneratorData GenerateReport(AuditReportGeneratorUnit.TReportGeneratorSettings Settings)
		{
			AuditReportGeneratorUnit.TReportGeneratorData result = new AuditReportGeneratorUnit.TReportGeneratorData();
			MvSummaryReviewViewUnit.TMvSummaryReviewFrame aFrame = new MvSummaryReviewViewUnit.TMvSummaryReviewFrame(null);
			try
			{
				if (aFrame != null)
				{
					string aCaption;
					// Head form: only the "conclusion" node is reported, headed by caption C.
					if (System.String.CompareOrdinal(Id, TMvSummaryReviewHeadModel.SummaryReviewHeadKind.Instance.HardCodedFormId()) == 0)
					{
						aCaption = aFrame.C.Caption;
						// The three AddComment calls form a cascade. The letter variant is tried
						// only when the PM call returns false, and the modified variant only when
						// the letter call also returns false. Each call's flag is a bit test on
						// Settings.Statuses, so rgsToPM set gives true on the first call.
						if (!result.AddComment(aCaption, this, "conclusion", "add-to-pm-conclusion", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
						{
							if (!result.AddComment(aCaption, this, "conclusion", "add-to-letter-conclusion", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
							{
								result.AddComment(aCaption, this, "conclusion", "add-to-modified-conclusion", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
							}
						}
					}
					else
					{
						// Second form: two nodes are reported, each with its own PM, letter and
						// modified cascade and its own label caption. Label6 heads the summation
						// memo and Label7 heads the conclusion memo.
						if (System.String.CompareOrdinal(Id, TMvSummaryReviewOneModel.SummaryReviewOneKind.Instance.HardCodedFormId()) == 0)
						{
							aCaption = aFrame.Label6.Caption;
							if (!result.AddComment(aCaption, this, "summation-memo", "add-to-pm-summary", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
							{
								if (!result.AddComment(aCaption, this, "summation-memo", "add-to-letter-summary", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
								{
									result.AddComment(aCaption, this, "summation-memo", "add-to-modified-summary", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
								}
							}
							aCaption = aFrame.Label7.Caption;
							if (!result.AddComment(aCaption, this, "conclusion-memo", "add-to-pm-conclusion2", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
							{
								if (!result.AddComment(aCaption, this, "conclusion-memo", "add-to-letter-conclusion2", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
								{
									result.AddComment(aCaption, this, "conclusion-memo", "add-to-modified-conclusion2", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
								}
							}
						}
					}
				}
			}
			finally
			{
				TObjectHelper.Free(aFrame);
			}
			return result;
		}
		
		/// <summary>
		/// Own-report counterpart of GenerateReport. It uses the same Id branching and frame
		/// captions, but passes the three checkbox addresses together to AddNoteCb3 instead of
		/// cascading. The frame is held as object and cast at each use. It is freed in finally.
		/// </summary>
		public override void AddOwnReportData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TItemMd TreeMd, ReTypes.TOwnReportOptions ReportOptions, PrintOwnReportUnit.TOwnReportPage ReportPage)
		{
			string aCaption;
			object aFrame = new MvSummaryReviewViewUnit.TMvSummaryReviewFrame(null);
			try
			{
				if (aFrame != null)
				{
					if (System.String.CompareOrdinal(Id, TMvSummaryReviewHeadModel.SummaryReviewHeadKind.Instance.HardCodedFormId()) == 0)
					{
						aCaption = ((MvSummaryReviewViewUnit.TMvSummaryReviewFrame) aFrame).C.Caption;
						ReportPage.AddNoteCb3(aCaption, this, "conclusion", new string[]{"add-to-pm-conclusion", "add-to-letter-conclusion", "add-to-modified-conclusion"}, ReTypes.TReportIncludeNCOption.ncNotes, ReportOptions.Options);
					}
					else
					{
						if (System.String.CompareOrdinal(Id, TMvSummaryReviewOneModel.SummaryReviewOneKind.Instance.HardCodedFormId()) == 0)
						{
							aCaption = ((MvSummaryReviewViewUnit.TMvSummaryReviewFrame) aFrame).Label6.Caption;
							ReportPage.AddNoteCb3(aCaption, this, "summation-memo", new string[]{"add-to-pm-summary", "add-to-letter-summary", "add-to-modified-summary"}, ReTypes.TReportIncludeNCOption.ncNotes, ReportOptions.Options);
							aCaption = ((MvSummaryReviewViewUnit.TMvSummaryReviewFrame) aFrame).Label7.Caption;
							// Unlike the summation memo above, which uses ncNotes, this conclusion
							// memo is passed the ncConclusion option.
							ReportPage.AddNoteCb3(aCaption, this, "conclusion-memo", new string[]{"add-to-pm-conclusion2", "add-to-letter-conclusion2", "add-to-modified-conclusion2"}, ReTypes.TReportIncludeNCOption.ncConclusion, ReportOptions.Options);
						}
					}
				}
			}
			finally
			{
				TObjectHelper.Free(aFrame);
			}
		}
		
		/// <summary>
		/// Resolves the model at aYear + Self's group string + "/" + Self's own hard-coded form id.
		/// Unlike the GetSummaryModel overloads, the address is not lowercased, and the form id
		/// comes from Self rather than a caller argument. aYear defaults to the first year node.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static MvModelUnit.ModelNode GetSummaryReviewModel(TMvSummaryReviewModel.ReviewLookup Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [System.Runtime.InteropServices.DefaultParameterValue("/root/years[1]/")] string aYear)
		{
			// The storage unit is cast to TAuditStorageUnit to reach its ModelManager, so callers
			// must pass that subtype.
			MvModelUnit.ModelNode result = ((AuditStorageUnit.TAuditStorageUnit) AppStorageUnit).ModelManager.GetModelWithAddress(aYear + Self.GroupString() + "/" + Self.HardCodedFormId());
			return result;
		}
		
		/// <summary>
		/// The six last-year getters below share one pattern. Each builds a box whose value starts
		/// as an empty string. It then looks up the "Summary Review" model under years[1] and, when
		/// that model is found, copies the Value of one child text node into the box. A missing
		/// model leaves the value empty. This getter takes its caption from the frame's summation
		/// label caption plus ":".
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static ReTypes.TCaptionValueBox GetSummationLastYear(TMvSummaryReviewModel.ReviewLookup Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			ReTypes.TCaptionValueBox result = null;
			MvModelUnit.ModelNode aMd;
			string aValue;
			ReTypes.TCaptionValueBox Box = null;
			Box = new ReTypes.TCaptionValueBox();
			Box.Caption = MvSummaryReviewViewUnit.TMvSummaryReviewFrame.GetSummationLabelCaption(MvSummaryReviewViewUnit.TMvSummaryReviewFrame.SummaryReviewFrameClass.Instance) + ":";
			Box.StrValue = "";
			aMd = GetSummaryModel(TMvSummaryReviewModel.ReviewLookup.Instance, AppStorageUnit, "/root/years[1]/", "Summary Review");
			if (aMd != null)
			{
				aValue = ((MvModelUnit.TStrMd) aMd.GetModelWithAddress("summation-last-year")).Value;
				Box.StrValue = aValue;
			}
			result = Box;
			return result;
		}
		
		/// <summary>
		/// Same pattern as GetSummationLastYear. The caption comes from the frame's minutes label
		/// plus ":", and the value is read from "minutes-last-year".
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static ReTypes.TCaptionValueBox GetMinutesLastYear(TMvSummaryReviewModel.ReviewLookup Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			ReTypes.TCaptionValueBox result = null;
			MvModelUnit.ModelNode aMd;
			string aValue;
			ReTypes.TCaptionValueBox Box = null;
			Box = new ReTypes.TCaptionValueBox();
			Box.StrValue = "";
			Box.Caption = MvSummaryReviewViewUnit.TMvSummaryReviewFrame.GetMinutesLastYearLabelCaption(MvSummaryReviewViewUnit.TMvSummaryReviewFrame.SummaryReviewFrameClass.Instance) + ":";
			aMd = GetSummaryModel(TMvSummaryReviewModel.ReviewLookup.Instance, AppStorageUnit, "/root/years[1]/", "Summary Review");
			if (aMd != null)
			{
				aValue = ((MvModelUnit.TStrMd) aMd.GetModelWithAddress("minutes-last-year")).Value;
				Box.StrValue = aValue;
			}
			result = Box;
			return result;
		}
		
		/// <summary>
		/// Same pattern, but with a fixed caption string that ends in a space rather than coming
		/// from the frame. The value is read from "update-last-year".
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static ReTypes.TCaptionValueBox GetUpdateLastYear(TMvSummaryReviewModel.ReviewLookup Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			ReTypes.TCaptionValueBox result = null;
			MvModelUnit.ModelNode aMd;
			string aValue;
			ReTypes.TCaptionValueBox Box = null;
			Box = new ReTypes.TCaptionValueBox();
			Box.StrValue = "";
			Box.Caption = "Opdatering af internkontrol vurderingen: ";
			aMd = GetSummaryModel(TMvSummaryReviewModel.ReviewLookup.Instance, AppStorageUnit, "/root/years[1]/", "Summary Review");
			if (aMd != null)
			{
				aValue = ((MvModelUnit.TStrMd) aMd.GetModelWithAddress("update-last-year")).Value;
				Box.StrValue = aValue;
			}
			result = Box;
			return result;
		}
		
		/// <summary>
		/// Same pattern with a fixed caption ending in a space. The value is read from
		/// "conclusion-last-year".
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static ReTypes.TCaptionValueBox GetConclusionLastYear(TMvSummaryReviewModel.ReviewLookup Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			ReTypes.TCaptionValueBox result = null;
			MvModelUnit.ModelNode aMd;
			string aValue;
			ReTypes.TCaptionValueBox Box = null;
			Box = new ReTypes.TCaptionValueBox();
			Box.StrValue = "";
			Box.Caption = "Konklusion fra sammenfattende memo: ";
			aMd = GetSummaryModel(TMvSummaryReviewModel.ReviewLookup.Instance, AppStorageUnit, "/root/years[1]/", "Summary Review");
			if (aMd != null)
			{
				aValue = ((MvModelUnit.TStrMd) aMd.GetModelWithAddress("conclusion-last-year")).Value;
				Box.StrValue = aValue;
			}
			result = Box;
			return result;
		}
		
		/// <summary>
		/// Same pattern with a fixed caption ending in a colon and no space. The value is read from
		/// "meeting-notes-last-year".
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static ReTypes.TCaptionValueBox GetMeetingNotesLastYear(TMvSummaryReviewModel.ReviewLookup Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			ReTypes.TCaptionValueBox result = null;
			MvModelUnit.ModelNode aMd;
			string aValue;
			ReTypes.TCaptionValueBox Box = null;
			Box = new ReTypes.TCaptionValueBox();
			Box.StrValue = "";
			Box.Caption = "Notat fra interne teammøder, inkl. uenigheder, konsultationer og intern kvalitetskontrol:";
			aMd = GetSummaryModel(TMvSummaryReviewModel.ReviewLookup.Instance, AppStorageUnit, "/root/years[1]/", "Summary Review");
			if (aMd != null)
			{
				aValue = ((MvModelUnit.TStrMd) aMd.GetModelWithAddress("meeting-notes-last-year")).Value;
				Box.StrValue = aValue;
			}
			result = Box;
			return result;
		}
		
		/// <summary>
		/// Same pattern with a fixed caption. The value is read from "summary-last-year".
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static ReTypes.TCaptionValueBox GetSummaryMemoLastYear(TMvSummaryReviewModel.ReviewLookup Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			ReTypes.TCaptionValueBox result = null;
			MvModelUnit.ModelNode aMd;
			string aValue;
			ReTypes.TCaptionValueBox Box = null;
			Box = new ReTypes.TCaptionValueBox();
			Box.StrValue = "";
			Box.Caption = "Opsummering og vurdering af fejl og afvigelser:";
			aMd = GetSummaryModel(TMvSummaryReviewModel.ReviewLookup.Instance, AppStorageUnit, "/root/years[1]/", "Summary Review");
			if (aMd != null)
			{
				aValue = ((MvModelUnit.TStrMd) aMd.GetModelWithAddress("summary-last-year")).Value;
				Box.StrValue = aValue;
			}
			result = Box;
			return result;
		}
		
		/// <summary>
		/// Same pattern with the caption taken from the frame's conclusion-of-risk label plus ":".
		/// The value is read from "conclusionofrisk-memo-last-year".
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static ReTypes.TCaptionValueBox GetConclusionOfRiskMemoLastYear(TMvSummaryReviewModel.ReviewLookup Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			ReTypes.TCaptionValueBox result = null;
			MvModelUnit.ModelNode aMd;
			string aValue;
			ReTypes.TCaptionValueBox Box = null;
			Box = new ReTypes.TCaptionValueBox();
			Box.Caption = MvSummaryReviewViewUnit.TMvSummaryReviewFrame.GetConclusionOfRiskLabelCaption(MvSummaryReviewViewUnit.TMvSummaryReviewFrame.SummaryReviewFrameClass.Instance) + ":";
			Box.StrValue = "";
			aMd = GetSummaryModel(TMvSummaryReviewModel.ReviewLookup.Instance, AppStorageUnit, "/root/years[1]/", "Summary Review");
			if (aMd != null)
			{
				aValue = ((MvModelUnit.TStrMd) aMd.GetModelWithAddress("conclusionofrisk-memo-last-year")).Value;
				Box.StrValue = aValue;
			}
			result = Box;
			return result;
		}
		
		/// <summary>
		/// Clears RichEdit and writes, for each post that has at least one step with a special-risk
		/// when-entry, a bold post heading followed by those step headers in plain style. Posts
		/// with no special risk produce no output.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static void GetWhenList_SR(TMvSummaryReviewModel.ReviewLookup Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Elrevia.Vcl.TRichEdit RichEdit, int FontSize, bool WritePostConnections, bool WriteAccountClaim)
		{
			int postIndex;
			int postCount;
			int stepIndex;
			int stepCount;
			int whenIndex;
			int whenCount;
			MvAuditStepModelsUnit.TStepMd StepMd;
			bool HasResultInPost;
			Elrevia.Vcl.TList wcList;
			Elrevia.Vcl.TList extraWcList;
			MvModelUnit.ModelNode PostList;
			string PostId;
			bool IsFirstInPost = false;
			RichEdit.Clear();
			// Converts points to pixels. A negative Height in the VCL font model sets character
			// height. Example: 96 PPI and FontSize 10 give -Round(960 / 72) = -Round(13.33) = -13.
			RichEdit.Font.Height = - (int) System.Math.Round(Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch * FontSize / 72.0);
			PostList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(AppStorageUnit, 1);
			// A missing post list yields zero posts, so the loop is skipped and RichEdit is left
			// empty.
			postCount = (PostList != null) ? PostList.ModelCount() : 0;
			for (postIndex = 0; postIndex < postCount; postIndex++)
			{
				HasResultInPost = false;
				PostId = PostList.GetModel(postIndex).Id;
				wcList = new Elrevia.Vcl.TList();
				// Both lists are created per post and freed in finally. extraWcList is a
				// TObjectList and so may own its items, while wcList only references step models
				// that stay in the model tree.
				extraWcList = new Elrevia.Vcl.TObjectList();
				try
				{
					GetStepModelList(Self, AppStorageUnit, PostId, wcList, extraWcList);
					stepCount = wcList.Count;
					// A step with several special-risk when-entries has its header written once
					// for each such entry.
					for (stepIndex = 0; stepIndex < stepCount; stepIndex++)
					{
						StepMd = (MvAuditStepModelsUnit.TStepMd) wcList.get_Items(stepIndex);
						whenCount = StepMd.WhenListCount();
						for (whenIndex = 0; whenIndex < whenCount; whenIndex++)
						{
							if (StepMd[whenIndex].SpecialRisk)
							{
								// HasResultInPost resets per post, so the bold heading is written
								// once, just before the first matching header of that post.
								if (!HasResultInPost)
								{
									// IsFirstInPost is never reset between posts. After the first
									// heading it stays true, so every later post heading is
									// preceded by two blank lines. The very first heading gets
									// none.
									if (IsFirstInPost)
									{
										RichEdit.Lines.Add("");
										RichEdit.Lines.Add("");
									}
									IsFirstInPost = true;
									RichEdit.SelAttributes.Style = (Elrevia.Vcl.TFontStyles) (1 << (int) Elrevia.Vcl.TFontStyle.fsBold);
									RichEdit.SelText = CompDataUnit.TAccountConnections.GetVisualPostAndName(AppStorageUnit, PostId);
									HasResultInPost = true;
								}
								// Style is reset before each header so that the header text does
								// not inherit the bold used for the post heading.
								RichEdit.SelAttributes.Style = default(Elrevia.Vcl.TFontStyles);
								RichEdit.Lines.Add("");
								RichEdit.SelText = StepMd.Header;
							}
						}
					}
				}
				finally
				{
					wcList.Free();
					extraWcList.Free();
				}
			}
		}
		
		/// <summary>
		/// Walks the same post, step and when-entry tree as GetWhenList_SR. It returns true at the
		/// first special-risk when-entry and false when there is none or no post list exists. The
		/// early return still runs the finally block, so that post's two lists are freed.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool Exist_WhenList_SR(TMvSummaryReviewModel.ReviewLookup Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			bool result = false;
			int postIndex;
			int postCount;
			int stepIndex;
			int stepCount;
			int whenIndex;
			int whenCount;
			MvAuditStepModelsUnit.TStepMd StepMd;
			Elrevia.Vcl.TList wcList;
			Elrevia.Vcl.TList extraWcList;
			string PostId;
			MvModelUnit.ModelNode PostList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(AppStorageUnit, 1);
			if (PostList != null)
			{
				postCount = PostList.ModelCount();
				for (postIndex = 0; postIndex < postCount; postIndex++)
				{
					PostId = PostList.GetModel(postIndex).Id;
					wcList = new Elrevia.Vcl.TList();
					extraWcList = new Elrevia.Vcl.TObjectList();
					try
					{
						GetStepModelList(Self, AppStorageUnit, PostId, wcList, extraWcList);
						stepCount = wcList.Count;
						for (stepIndex = 0; stepIndex < stepCount; stepIndex++)
						{
							StepMd = (MvAuditStepModelsUnit.TStepMd) wcList.get_Items(stepIndex);
							whenCount = StepMd.WhenListCount();
							for (whenIndex = 0; whenIndex < whenCount; whenIndex++)
							{
								if (StepMd[whenIndex].SpecialRisk)
								{
									result = true;
									return result;
								}
							}
						}
					}
					finally
					{
						wcList.Free();
						extraWcList.Free();
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// String-list variant of GetWhenList_SR. It does nothing when StringList is null.
		/// Otherwise it clears the list and adds each matching post's heading, prefixed with "** ",
		/// followed by its step headers. No blank lines separate posts.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static void GetWhenList_SR_StrList(TMvSummaryReviewModel.ReviewLookup Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Elrevia.Vcl.TStringList StringList, bool WritePostConnections, bool WriteAccountClaim)
		{
			if (StringList != null)
			{
				StringList.Clear();
				int postIndex;
				int postCount;
				int stepIndex;
				int stepCount;
				int whenIndex;
				int whenCount;
				MvAuditStepModelsUnit.TStepMd StepMd;
				bool HasResultInPost;
				Elrevia.Vcl.TList wcList;
				Elrevia.Vcl.TList extraWcList;
				MvModelUnit.ModelNode PostList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(AppStorageUnit, 1);
				string PostId;
				postCount = (PostList != null) ? PostList.ModelCount() : 0;
				for (postIndex = 0; postIndex < postCount; postIndex++)
				{
					HasResultInPost = false;
					PostId = PostList.GetModel(postIndex).Id;
					wcList = new Elrevia.Vcl.TList();
					extraWcList = new Elrevia.Vcl.TObjectList();
					try
					{
						GetStepModelList(Self, AppStorageUnit, PostId, wcList, extraWcList);
						stepCount = wcList.Count;
						for (stepIndex = 0; stepIndex < stepCount; stepIndex++)
						{
							StepMd = (MvAuditStepModelsUnit.TStepMd) wcList.get_Items(stepIndex);
							whenCount = StepMd.WhenListCount();
							for (whenIndex = 0; whenIndex < whenCount; whenIndex++)
							{
								if (StepMd[whenIndex].SpecialRisk)
								{
									if (!HasResultInPost)
									{
										StringList.Add("** " + CompDataUnit.TAccountConnections.GetVisualPostAndName(AppStorageUnit, PostId));
										HasResultInPost = true;
									}
									// As in the rich-edit version, a header is added once for each
									// special-risk when-entry, so the same header can appear more
									// than once.
									StringList.Add(StepMd.Header);
								}
							}
						}
					}
					finally
					{
						wcList.Free();
						extraWcList.Free();
					}
				}
			}
		}
		
		/// <summary>
		/// Packs the storage unit and both lists into a state struct and fills them from the post
		/// found for PostId. The call passes an empty post-type reference, aExtraStep false and the
		/// scAll choice. As a result, matching steps are added to List and ExtraList receives
		/// nothing. The caller owns and frees both lists.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static void GetStepModelList(TMvSummaryReviewModel.ReviewLookup Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string PostId, Elrevia.Vcl.TList List, Elrevia.Vcl.TList ExtraList)
		{
			SummaryReviewListState local;
			local.ExtraList = ExtraList;
			local.List = List;
			local.AppStorageUnit = AppStorageUnit;
			CollectAuditSteps(ref local, AuditStepChoice.scAll, MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(local.AppStorageUnit, PostId, 1), "", false);
		}
		
		/// <summary>
		/// Forces the unit class's static constructor to run before this type is first used, so
		/// that unit-level initialization happens first.
		/// </summary>
		static TMvSummaryReviewModel()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvSummaryReviewUnit.Units.MvSummaryReviewUnit).TypeHandle);
		}

		/// <summary>
		/// Creates the model for a navigation item. All setup is done by the base class.
		/// </summary>
		public TMvSummaryReviewModel(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
			: base(ItemMd)
		{
		}
		
		/// <summary>
		/// Creates the model from a stored XML element for the given file version. Loading is done
		/// by the base class, and modelFlag defaults to the flag enum's default value.
		/// </summary>
		[Elrevia.Delphi.TIdentifierAttribute("CreateXml")]
		public TMvSummaryReviewModel(Elrevia.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(MvModelUnit.ModelNode.OptionalModelFlag))] MvModelUnit.ModelNode.OptionalModelFlag modelFlag)
			: base(ModelElement, FileVersion, modelFlag)
		{
		}
		
		/// <summary>
		/// Adds the steps under aPostMd's step list that pass the post's KeepAuditStepFilter and
		/// the choice test, in list order. Steps go to state.List as step models, or to
		/// state.ExtraList wrapped with the post id when aExtraStep is true. Nothing is added when
		/// the post has no step list.
		/// </summary>
		private static void CollectAuditSteps(ref SummaryReviewListState state, TMvSummaryReviewModel.AuditStepChoice aChoice, MvAuditStepModelsUnit.TPostMd aPostMd, string aPURef, bool aExtraStep)
		{
			MvAuditStepModelsUnit.TStepMd StepMd;
			int stepIndex;
			int stepCount;
			MvModelUnit.ModelNode StepList;
			SummaryReviewScope SubCtrlSet;
			StepList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepListModelUnderPost(state.AppStorageUnit, aPostMd.Id, 1);
			if (StepList != null)
			{
				stepCount = StepList.ModelCount();
				for (stepIndex = 0; stepIndex < stepCount; stepIndex++)
				{
					StepMd = (MvAuditStepModelsUnit.TStepMd) StepList.GetModel(stepIndex);
					// Each step starts with the scAll scope. The scPU flag is OR-ed in when aPURef
					// is found in the step's PostTypeRefs.
					SubCtrlSet = SummaryReviewScope.scAll;
					if (MvAuditStepModelsUnit.TAuditStepHandler.ExistInList(MvAuditStepModelsUnit.TAuditStepHandler.AuditStepHandlerFactory.Instance, aPURef, StepMd.PostTypeRefs))
						SubCtrlSet |= SummaryReviewScope.scPU;
					if (aPostMd.KeepAuditStepFilter(StepMd))
						if ((((byte)aChoice < 8 ? (byte) SubCtrlSet & 1 << ((byte)aChoice) : 0) != 0))
							if (aExtraStep)
								state.ExtraList.Add(new TExtraStepsObj(aPostMd.Id, StepMd));
							else
								state.List.Add(StepMd);
				}
			}
		}

		/// <summary>
		/// Values act as bit positions that CollectAuditSteps tests against a step's scope set.
		/// Renumbering them changes which steps are collected.
		/// </summary>
		internal enum AuditStepChoice : byte
		{
			scAll = 0,
			ReviewRisk = 1,
			FollowRisk = 2,
			PostUnderReview = 3
		}
	}
}
