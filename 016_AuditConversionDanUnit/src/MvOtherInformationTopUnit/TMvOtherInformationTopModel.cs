/*
 * Sets up the model of a page with one conclusion memo, last year's conclusion and three flags
 * that choose where the memo is reported. The frame picks the memo through the public
 * cConclusionMemo address. GenerateReport and AddOwnReportData add the memo under the fixed
 * caption "Konklusion", following the same flag rules as the other form models. GetHasData reports
 * data only when the memo holds non-blank text. The static lookups find a saved instance by a
 * lower-cased path built from the year, the factory's group string and the form id.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.Classes.Generics;
using Elrevia.Delphi.Generics;
using Elrevia.Delphi.Exceptions;
using MvControls1_0_R_Assembly.KeyBoardScrollUnit;
using MvControls1_0_R_Assembly.NewMaskEditUnit;
using CyveviaSystemUtils;
using CyveviaGuiUtils;
using CyveviaGuiAssembly.RoundDoubleUnit;
using CyveviaGuiAssembly.SetDoubleUnit;
using Cyvevia.Utils.Exchange;
using Cyvevia.Gui.ValidationMessageBoxUnit;
using Cyvevia.Localization;
using AuditDelphiAssembly.AppRes;
using MvNavigationTreeUnit;
using MvUtilsUnit;
using AuditStorageUnit;
using CompDataUnit;
using CountrySpecificBaseUnit;
using MvControls1_0_R_Assembly.ArraysUnit;
using MepgrafDelphiAssembly;
using ReportTypesUnit;
using CyveviaGrafModelInterface;
using StorageUnit;
using MvModelUnit;
using MvDialogsUnit;
using MvModelViewControlsUnit;
using AppResourceStrings.Properties;
using AppRes.Properties;
using Bc.MvControls1_1_0_R.MvControl.MvPairUnit;
using Bc.MvControls1_1_0_R.MvControl.MvSplitPanelUnit;
using MvControls1_0_R_Assembly.AddNumberUnit;
using MvGuiUtilsUnit;
using MvSystemUtilsUnit;
using SimpleCheckoutUnit;
using MicrosoftForeignLibraries.Implementations;
using Cyvevia.Security;
using AuditFormMdUnit;
using AuditReportGeneratorUnit;
using BaseAppStorageUnit;
using CustMsgUnit;
using PrintOwnReportUnit;
using ReTypes;
using TopPanelFrameUnit;

namespace MvOtherInformationTopUnit
{
	[TUnitNameAttribute("MvOtherInformationTopUnit")]
	public partial class TMvOtherInformationTopModel : TAuditFormMd
	{
		/// <summary>
		/// Guide text looked up by the item's guide number in PageFactory and passed to the top
		/// panel.
		/// </summary>
		internal string aHelpText;
		/// <summary>
		/// Address of the conclusion memo; the frame also uses it to decide which memo to show.
		/// </summary>
		public const string cConclusionMemo = "conclusion-memo";
		/// <summary>
		/// Always true here; it is virtual, so subclasses can change it.
		/// </summary>
		public virtual bool IsHeadDoc()
		{
			return true;
		}
		
		/// <summary>
		/// Unlike the test model, the top panel gets FormCaption unchanged rather than the item
		/// caption.
		/// </summary>
		public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
		{
			TAuditStorageUnit AuditStorageUnit = TMvUtil.GetAppStorageUnitFromModel(ItemMd) as TAuditStorageUnit;
			
			//'Control basic
			aHelpText = TCustomerOverrideMsg.GetMsg(TCustomerOverrideMsg.CustomerOverrideMsgClassRef.GuideTextMessage, ItemMd.GuideTextNumber);
			TTopPanel_Frame.EstablishBasicMd(TTopPanel_Frame.TopPanelKind.Basic, this, FormCaption, aHelpText);
			TTopPanel_Frame.EstablishApprovedByMd(TTopPanel_Frame.TopPanelKind.Basic, this, "", "", 0);
			TTopPanel_Frame.EstablishClientRespSignAndDateMd(TTopPanel_Frame.TopPanelKind.Basic, this, "", "", 0, false);
			TTopPanel_Frame.EstablishAuditRespSignAndDateMd(TTopPanel_Frame.TopPanelKind.Basic, this, "", "", 0, false);
			
			// Text Memo
			this.AddModel(new TStrMd(cConclusionMemo, ""));
			this.AddModel(new TStrMd("conclusion-last-year", ""));
			
			// 2 Third add to PM  CheckBoxes
			this.AddModel(new TBoolMd("add-to-pm-conclusion", false, true));
			this.AddModel(new TBoolMd("add-to-letter-conclusion", false, true));
			this.AddModel(new TBoolMd("add-to-modified-conclusion", false, true));
			
		}
		
		public override TReportGeneratorData GenerateReport(TReportGeneratorSettings Settings)
		{
			TReportGeneratorData Result = new TReportGeneratorData();
			// A frame is created with no owner and freed in the finally block, including when
			// adding a comment throws.
			var Frame = new MvOtherInformationTopFrameUnit.TMvOtherInformationTopFrame(null);
			try
			{
				if(Frame != null)
				{
					string ReportCaption = "Konklusion";
					// The memo goes to the PM report first, then the letter, then the modified
					// report; each later call runs only while the earlier ones returned false.
					if (!Result.AddComment(ReportCaption, this, cConclusionMemo, "add-to-pm-conclusion", (Settings.Statuses & TReportGeneratorStatuses.rgsToPM) != 0) && !Result.AddComment(ReportCaption, this, cConclusionMemo, "add-to-letter-conclusion", (Settings.Statuses & TReportGeneratorStatuses.rgsLetterToBoard) != 0))
						Result.AddComment(ReportCaption, this, cConclusionMemo, "add-to-modified-conclusion", (Settings.Statuses & TReportGeneratorStatuses.rgsToModified) != 0);
				}
			}
			finally
			{
				Frame.Free();
			}
			return Result;
		}
		
		public override void AddOwnReportData(TBaseAppStorageUnit AppStorageUnit, TItemMd TreeMd, TOwnReportOptions ReportOptions, TOwnReportPage ReportPage)
		{
			var Frame = new MvOtherInformationTopFrameUnit.TMvOtherInformationTopFrame(null);
			try
			{
				if(Frame != null)
				{
					string ReportCaption = "Konklusion";
					// All three flag addresses are passed together, and the memo is listed as
					// notes (ncNotes).
					ReportPage.AddNoteCb3(ReportCaption, this, cConclusionMemo, new string[]{
						"add-to-pm-conclusion", "add-to-letter-conclusion", "add-to-modified-conclusion"
					}, TReportIncludeNCOption.ncNotes, ReportOptions.Options);
				}
			}
			finally
			{
				Frame.Free();
			}
		}
		
		/// <summary>
		/// Example: a memo holding only spaces trims to "" and gives false, as does a form with no
		/// memo model. The model at the address is treated as a TStrMd.
		/// </summary>
		public override bool GetHasData(TBaseAppStorageUnit AppStorageUnit)
		{
			bool Result;
			TMd aMemo = (TMd)base.GetModelWithAddress(cConclusionMemo);
			if (aMemo == null || SysUtils.Trim((aMemo as TStrMd).Value) == "") Result=false; else Result = true;
			return Result;
		}
		
		/// <summary>
		/// Year "A", group "G", form "F1" gives the path "ag/f1"; null comes back when nothing is
		/// at that path or it is another type.
		/// </summary>
		[TMethodAttribute(4U)]
		public static TMvOtherInformationTopModel GetOtherInformationTopModel(TMvOtherInformationTopModel.OtherInformationTopFactory Self, TBaseAppStorageUnit AppStorageUnit, string aYear, string FormId)
		{
			return TMvUtil.GetModel(AppStorageUnit, SysUtils.AnsiLowerCase((aYear + TMvOtherInformationTopModel.OtherInformationTopFactory.Instance.GroupString()) + "/" + FormId)) as TMvOtherInformationTopModel;
		}
		
		[TMethodAttribute(4U)]
		public static TMvOtherInformationTopModel GetOtherInformationTopModel(TMvOtherInformationTopModel.OtherInformationTopFactory Self, TMvFormItemMd ItemMd)
		{
			return TMvOtherInformationTopModel.GetOtherInformationTopModel(Self, TMvUtil.GetAppStorageUnitFromModel(ItemMd), ItemMd.GetYearStr(), ItemMd.FormId);
		}
		/// <summary>
		/// Forces the unit's class constructor to run before this type is first used.
		/// </summary>
		static TMvOtherInformationTopModel()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.MvOtherInformationTopUnit).TypeHandle);
		}

		public TMvOtherInformationTopModel(TMvFormItemMd ItemMd) : base(ItemMd)
		{
		}
		
		[TIdentifierAttribute("CreateXml")]
		public TMvOtherInformationTopModel(IXMLNode ModelElement, string FileVersion, TMd.OptionalModelFlag Flag = default(TMd.OptionalModelFlag)) : base(ModelElement, FileVersion, Flag)
		{
		}
	}
}
