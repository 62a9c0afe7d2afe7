/*
 * Supplies the model for the incoming-balance audit page. The page has a description memo and a
 * conclusion memo, each with three report-inclusion flags. PageFactory creates the top panel, the
 * memos and the flags. GetHasData, GenerateReport and AddOwnReportData then read these models by
 * address, so PageFactory must run first. The two report methods act only when the model's Id
 * equals the hard-coded form id, and they create a throwaway view frame just to read its label
 * captions for section headings. Static GetIncommingModel overloads find the stored instance by a
 * lowercased path.
 */
using System;
using System.Runtime.InteropServices;
using ReTypes;
using MvModelUnit;
using MvClientConfigurationUnit;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;
using MvIO;
using StorageHandlerUnit;
using Mcu;
using System.Windows.Forms;
using FormCtrlUnit;
using MvControls1_0_R_Unit;
using ClientMenu_1_0_Unit;
using MvNavigationTreeUnit;
using MvUtilsUnit;
using AuditStorageUnit;
using TopPanelFrameUnit;
using AuditFormMdUnit;
using AuditReportGeneratorUnit;
using MvGuiUnit;
using PrintOwnReportUnit;
using AuditConstsUnit;
using BaseAppStorageUnit;
using CustMsgUnit;
using MvViewBaseUnit;


namespace MvIncommingBalanceUnit {
  [TUnitName("MvIncommingBalanceUnit")]
  public partial class TMvIncommingBalanceModel : TAuditFormMd {
    public override void PageFactory (TMvFormItemMd ItemMd, [In] string FormCaption) {
      TAuditStorageUnit AppStorageUnit = (TAuditStorageUnit) (TMvUtil.GetAppStorageUnitFromModel(ItemMd));

      // Guide text comes from the customer override messages, looked up by the item's guide-text
      // number, and fills the top panel's help.
      string Text = TCustomerOverrideMsg.GetMsg(TCustomerOverrideMsg.CustomerOverrideMsgClassRef.GuideTextMessage, ItemMd.GuideTextNumber);

      TTopPanel_Frame.EstablishBasicMd (TTopPanel_Frame.TopPanelKind.Basic, this, FormCaption, Text);
      TTopPanel_Frame.EstablishApprovedByMd(TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (TDateTime)0);
      TTopPanel_Frame.EstablishClientRespSignAndDateMd (TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (TDateTime)0, false);
      TTopPanel_Frame.EstablishAuditRespSignAndDateMd(TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (TDateTime)0, false);

      AddModel (new TStrMd ("caption-label", FormCaption), true);
      AddModel (new TStrMd ("description-memo", ""), true);
      AddModel (new TStrMd ("conclusion-memo", ""), true);
      AddModel(new TStrMd("conclusion-last-year", ""), true);

      // The note flags are built with a string second argument. The description flags use the
      // three-argument overload, which takes false and true.
      AddModel (new TBoolMd ("add-to-pm-note", ""), true);
      AddModel (new TBoolMd ("add-to-letter-note", ""), true);
      AddModel (new TBoolMd ("add-to-modified-note", ""), true);

      AddModel(new TBoolMd("add-description-to-pm", false, true), true);
      AddModel(new TBoolMd("add-to-letter-description", false, true), true);
      AddModel(new TBoolMd("add-to-modified-description", false, true), true);
    }

    public TMvIncommingBalanceModel GetIncommingModel() {
      return this;
    }

    /// <summary>
    /// Returns true if either memo has text after trimming. A missing memo model counts as empty.
    /// </summary>
    public override bool GetHasData(TBaseAppStorageUnit AppStorageUnit) {
        bool Result;
        ModelNode MdVar;

        Result = false;
        MdVar = GetModelWithAddress("description-memo");
        if (MdVar != null && Elrevia.Delphi.Units.System.WStrCmp(SysUtils.Trim(((TStrMd) (MdVar)).Value), "") != 0)
            Result = true;

        MdVar = GetModelWithAddress("conclusion-memo");
        if (MdVar != null && Elrevia.Delphi.Units.System.WStrCmp(SysUtils.Trim(((TStrMd) (MdVar)).Value), "") != 0)
            Result = true;

        return Result;
    }

    public override TReportGeneratorData GenerateReport(TReportGeneratorSettings Settings) {

      TReportGeneratorData Data;
      object ResultFrame;

      Data = new TReportGeneratorData();

      // Other form ids get an empty report.
      if (Elrevia.Delphi.Units.System.WStrCmp(Id, TMvIncommingBalanceModel.IncommingModelClassRef.Instance.HardCodedFormId()) == 0){
        // The frame is created with a null owner only to read Label1 and Label2. The finally block
        // frees it even if building a comment throws.
        ResultFrame = new MvIncommingBalanceViewUnit.TMvIncommingBalanceFrame(null);
        try{
          if (ResultFrame != null) {
            string Caption = ((MvIncommingBalanceViewUnit.TMvIncommingBalanceFrame) ResultFrame).Label1.Caption;
            // The description memo is gated by the "-note" flags and tried in order: PM, letter,
            // modified. The next flag is tried only when AddComment returns false.
            if (!Data.AddComment(Caption, this, "description-memo", "add-to-pm-note", (Settings.Statuses & TReportGeneratorStatuses.rgsToPM) != 0)){
              if (!Data.AddComment(Caption, this, "description-memo", "add-to-letter-note", (Settings.Statuses & TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                Data.AddComment(Caption, this, "description-memo", "add-to-modified-note", (Settings.Statuses & TReportGeneratorStatuses.rgsToModified) != 0);
            }

            Caption = ((MvIncommingBalanceViewUnit.TMvIncommingBalanceFrame) ResultFrame).Label2.Caption;
            // The conclusion memo uses the "-description" flag names, in the same fallback order.
            if (!Data.AddComment(Caption, this, "conclusion-memo", "add-description-to-pm", (Settings.Statuses & TReportGeneratorStatuses.rgsToPM) != 0)){
              if (!Data.AddComment(Caption, this, "conclusion-memo", "add-to-letter-description", (Settings.Statuses & TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                Data.AddComment(Caption, this, "conclusion-memo", "add-to-modified-description", (Settings.Statuses & TReportGeneratorStatuses.rgsToModified) != 0);
            }
          }
        }finally{
          Elrevia.Delphi.TObjectHelper.Free(ResultFrame);
        }

      }
      return Data;
    }

    /// <summary>
    /// Does the same form-id check and uses the same frame captions as GenerateReport. Here each
    /// memo goes to AddNoteCb3 with all three flag names at once.
    /// </summary>
    public override void AddOwnReportData (TBaseAppStorageUnit AppStorageUnit, TItemMd TreeMd, TOwnReportOptions ReportOptions, TOwnReportPage ReportPage) {
      if (Elrevia.Delphi.Units.System.WStrCmp(Id, TMvIncommingBalanceModel.IncommingModelClassRef.Instance.HardCodedFormId()) == 0){
        object MyFrame;
        MyFrame = new MvIncommingBalanceViewUnit.TMvIncommingBalanceFrame(null);
        try{
          if (MyFrame != null) {
            string Caption = ((MvIncommingBalanceViewUnit.TMvIncommingBalanceFrame) MyFrame).Label1.Caption;

            // ncNotes tags the description section, and ncConclusion below tags the conclusion
            // section, for the report options to filter.
            ReportPage.AddNoteCb3(Caption, this, "description-memo", new String[] {"add-to-pm-note", "add-to-letter-note", "add-to-modified-note"}, TReportIncludeNCOption.ncNotes, ReportOptions.Options);

            Caption = ((MvIncommingBalanceViewUnit.TMvIncommingBalanceFrame) MyFrame).Label2.Caption;

            ReportPage.AddNoteCb3(Caption, this, "conclusion-memo", new String[] {"add-description-to-pm", "add-to-letter-description", "add-to-modified-description"}, TReportIncludeNCOption.ncConclusion, ReportOptions.Options);
          }
        }finally{
          Elrevia.Delphi.TObjectHelper.Free(MyFrame);
        }
      }
    }


    public static TMvIncommingBalanceModel GetIncommingModel(TMvIncommingBalanceModel.IncommingModelClassRef Self, TBaseAppStorageUnit AppStorageUnit, [In] string aYear, [In] string FormId){
      // The path is the year, the class group string, "/" and the form id, all lowercased. With
      // year "Y", group "G" and form "Ab", the lookup is "yg/ab".
      return (TMvIncommingBalanceModel) (TMvUtil.GetModel(AppStorageUnit, SysUtils.AnsiLowerCase(aYear + IncommingModelClassRef.Instance.GroupString() + "/" + FormId)));
    }


    public static TMvIncommingBalanceModel GetIncommingModel(TMvIncommingBalanceModel.IncommingModelClassRef Self, TMvFormItemMd ItemMd){
      return GetIncommingModel(Self, TMvUtil.GetAppStorageUnitFromModel(ItemMd), ItemMd.GetYearStr(), ItemMd.FormId);
    }


    /// <summary>
    /// Builds the model from a navigation item. The page models come later, from PageFactory.
    /// </summary>
    public TMvIncommingBalanceModel(TMvFormItemMd ItemMd) : base(ItemMd){
    }

    /// <summary>
    /// Builds the model from an XML element and file version. The optional flag is passed to the
    /// base class.
    /// </summary>
    [TIdentifier("CreateXml")]
    public TMvIncommingBalanceModel (IXMLNode ModelElement, string FileVersion, [In, DefaultParameterValue((ModelNode.OptionalModelFlag)0)] ModelNode.OptionalModelFlag __3) : base (ModelElement, FileVersion, __3) {
    }
  }
}
