/*
 * Sets up the model behind a page with two texts, a conclusion and a summary, plus last year's
 * version of each. Each text has three flags that choose which reports it goes into. PageFactory
 * creates these child models under fixed addresses. GenerateReport and AddOwnReportData then read
 * the same addresses and take their two captions from the first two lines of "AptaTest.txt". The
 * static GetAptaTestModel overloads find a saved instance through a lower-cased path built from
 * the year, the factory's group string and the form id.
 */
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Classes;
using Elrevia.Vcl.Samples.Spin;
using Elrevia.Delphi.Classes.Generics;
using Elrevia.Delphi.Generics;
using Elrevia.Delphi.Exceptions;
using AppRes.Properties;
using MvControls1_0_R_Assembly.KeyBoardScrollUnit;
using MvControls1_0_R_Assembly.NewMaskEditUnit;
using CyveviaSystemUtils;
using CyveviaGuiUtils;
using CyveviaGuiAssembly.RoundDoubleUnit;
using Cyvevia.Utils.Exchange;
using Cyvevia.Gui.ValidationMessageBoxUnit;
using Cyvevia.Localization;
using AuditDelphiAssembly.AppRes;
using CyveviaSystemUtils.CyveviaSystemUtils;
using Cyvevia.Security;
using Elrevia.Vcl.Units;
using AuditFormMdUnit;
using AuditStorageUnit;
using AuditBasicUnit;
using AuditReportGeneratorUnit;
using BaseAppStorageUnit;
using CustMsgUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvUtilsUnit;
using PrintOwnReportUnit;
using ReTypes;
using TopPanelFrameUnit;

namespace MvAptaTestUnit
{
	[TUnitNameAttribute("MvAptaTestUnit")]
	public partial class TMvAptaTestModel : TAuditFormMd
	{
		/// <summary>
		/// Fills the top panel first, then adds the child models; the address strings passed to
		/// AddModel are the keys that both report methods look up, so renaming one here means
		/// renaming it there too.
		/// </summary>
		public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
		{
			TAuditStorageUnit AuditStorageUnit = TMvUtil.GetAppStorageUnitFromModel(ItemMd) as TAuditStorageUnit;
			
			// The item caption goes through RinseTextFromShortCut before it becomes the panel
			// caption; the guide text is looked up by the item's GuideTextNumber.
			TTopPanel_Frame.EstablishBasicMd(TTopPanel_Frame.TopPanelKind.Basic, this, TAuditBasic.RinseTextFromShortCut(ItemMd.Caption, false), TCustomerOverrideMsg.GetMsg(TCustomerOverrideMsg.CustomerOverrideMsgClassRef.GuideTextMessage, ItemMd.GuideTextNumber));
			TTopPanel_Frame.EstablishApprovedByMd(TTopPanel_Frame.TopPanelKind.Basic, this, "", "", 0);
			TTopPanel_Frame.EstablishClientRespSignAndDateMd(TTopPanel_Frame.TopPanelKind.Basic, this, "", "", 0, false);
			TTopPanel_Frame.EstablishAuditRespSignAndDateMd(TTopPanel_Frame.TopPanelKind.Basic, this, "", "", 0, false);
			
			this.AddModel(new TStrMd("conclusion-memo"));
			this.AddModel(new TBoolMd("add-to-pm-conclusion", false, true));
			this.AddModel(new TBoolMd("add-to-letter-conclusion", false, true));
			this.AddModel(new TBoolMd("add-to-modified-conclusion", false, true));
			this.AddModel(new TStrMd("conclusion-last-year"));
			this.AddModel(new TStrMd("summary-memo"));
			this.AddModel(new TBoolMd("add-to-pm-summary", false, true));
			this.AddModel(new TBoolMd("add-to-letter-summary", false, true));
			this.AddModel(new TBoolMd("add-to-modified-summary", false, true));
			this.AddModel(new TStrMd("summary-last-year"));
		}
		
		/// <summary>
		/// Builds the lookup path as year + group string + "/" + form id and lower-cases all of it:
		/// year "A", group "G", form "F1" gives "ag/f1". The result is null when nothing is found
		/// at that path or the model found is of another type.
		/// </summary>
		[TMethodAttribute(4U)]
		public static TMvAptaTestModel GetAptaTestModel(TMvAptaTestModel.AptaTestModelFactory Self, TBaseAppStorageUnit AppStorageUnit, string aYear, string aFormId)
		{
			return TMvUtil.GetModel(AppStorageUnit, SysUtils.AnsiLowerCase((aYear + TMvAptaTestModel.AptaTestModelFactory.Instance.GroupString()) + "/" + aFormId)) as TMvAptaTestModel;
		}
		
		/// <summary>
		/// Takes the storage unit, year string and form id from ItemMd and passes them to the
		/// path-based overload.
		/// </summary>
		[TMethodAttribute(4U)]
		public static TMvAptaTestModel GetAptaTestModel(TMvAptaTestModel.AptaTestModelFactory Self, TMvFormItemMd ItemMd)
		{
			return TMvAptaTestModel.GetAptaTestModel(Self, TMvUtil.GetAppStorageUnitFromModel(ItemMd), ItemMd.GetYearStr(), ItemMd.FormId);
		}
		
		/// <summary>
		/// Always returns false, whatever the memos hold.
		/// </summary>
		public override bool GetHasData(TBaseAppStorageUnit AppStorageUnit)
		{
			return false;
		}
		
		/// <summary>
		/// If the text file cannot be read, or has fewer than two lines, no comments are added and
		/// an empty result is returned.
		/// </summary>
		public override TReportGeneratorData GenerateReport(TReportGeneratorSettings Settings)
		{
			TReportGeneratorData Result = new TReportGeneratorData();
			
			TStringList HelpContextStrLst = new TStringList();
			try
			{
				if (AuditPrint.Units.AuditPrint.FillStringListFromFile(HelpContextStrLst, "AptaTest.txt") && HelpContextStrLst.Count >= 2)
				{
					string ReportCaption = HelpContextStrLst[0];
					// The && short-circuit offers each memo to the targets in the order PM,
					// letter, modified. The next AddComment runs only while the previous one
					// returned false.
					if (!Result.AddComment(ReportCaption, this, "conclusion-memo", "add-to-pm-conclusion", (Settings.Statuses & TReportGeneratorStatuses.rgsToPM) != 0) && !Result.AddComment(ReportCaption, this, "conclusion-memo", "add-to-letter-conclusion", (Settings.Statuses & TReportGeneratorStatuses.rgsLetterToBoard) != 0))
						Result.AddComment(ReportCaption, this, "conclusion-memo", "add-to-modified-conclusion", (Settings.Statuses & TReportGeneratorStatuses.rgsToModified) != 0);
					
					ReportCaption = HelpContextStrLst[1];
					if (!Result.AddComment(ReportCaption, this, "summary-memo", "add-to-pm-summary", (Settings.Statuses & TReportGeneratorStatuses.rgsToPM) != 0) && !Result.AddComment(ReportCaption, this, "summary-memo", "add-to-letter-summary", (Settings.Statuses & TReportGeneratorStatuses.rgsLetterToBoard) != 0))
						Result.AddComment(ReportCaption, this, "summary-memo", "add-to-modified-summary", (Settings.Statuses & TReportGeneratorStatuses.rgsToModified) != 0);
				}
			}
			finally
			{
				// FreeAndNil takes an object by ref, so the list is copied into an object local
				// first; being in finally, this also runs when reading the file throws.
				object StrLstObj = HelpContextStrLst;
				SysUtils.FreeAndNil(ref StrLstObj);
			}
			
			return Result;
		}
		
		/// <summary>
		/// Uses the same two captions as GenerateReport, but passes all three flag addresses at
		/// once. The conclusion uses ncNotes and the summary uses ncConclusion.
		/// </summary>
		public override void AddOwnReportData(TBaseAppStorageUnit AppStorageUnit, TItemMd TreeMd, TOwnReportOptions ReportOptions, TOwnReportPage ReportPage)
		{
			TStringList HelpContextStrLst = new TStringList();
			try
			{
				if (AuditPrint.Units.AuditPrint.FillStringListFromFile(HelpContextStrLst, "AptaTest.txt") && HelpContextStrLst.Count >= 2)
				{
					string ReportCaption = HelpContextStrLst[0];
					ReportPage.AddNoteCb3(ReportCaption, this, "conclusion-memo", new string[]{
						"add-to-pm-conclusion", 
						"add-to-letter-conclusion", 
						"add-to-modified-conclusion"
					}, TReportIncludeNCOption.ncNotes, ReportOptions.Options);
					
					ReportCaption = HelpContextStrLst[1];
					ReportPage.AddNoteCb3(ReportCaption, this, "summary-memo", new string[]{
						"add-to-pm-summary", 
						"add-to-letter-summary", 
						"add-to-modified-summary"
					}, TReportIncludeNCOption.ncConclusion, ReportOptions.Options);
				}
			}
			finally
			{
				object StrLstObj = HelpContextStrLst;
				SysUtils.FreeAndNil(ref StrLstObj);
			}
		}
		public TMvAptaTestModel(TMvFormItemMd ItemMd) : base(ItemMd)
		{
		}
		
		/// <summary>
		/// Rebuilds the model from a saved XML element; the attribute tags it as the CreateXml
		/// constructor.
		/// </summary>
		[TIdentifierAttribute("CreateXml")]
		public TMvAptaTestModel(IXMLNode ModelElement, string FileVersion, TMd.OptionalModelFlag Flag = default(TMd.OptionalModelFlag)) : base(ModelElement, FileVersion, Flag)
		{
		}
	}
}
