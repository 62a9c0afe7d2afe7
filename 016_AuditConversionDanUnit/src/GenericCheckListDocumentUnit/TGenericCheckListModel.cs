/*
 * Supplies the model for a generic checklist audit page. PageFactory registers the shared
 * top-panel models and then lets TGenericCheckListFrame build the checklist models for the form
 * id, so the other members depend on PageFactory having run. The data check and the own-report
 * output go to the same frame helper, while GenerateReport reads the "checklist" grid and the note
 * and conclusion models itself. ReloadHelpText loads help from an ".xcl" file when the form has no
 * guide-text number. Static helpers find an existing instance in the storage unit's model manager.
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
using GenericCheckListFrameUnit;
using AuditFormMdUnit;
using AuditReportGeneratorUnit;
using MvGuiUnit;
using PrintOwnReportUnit;
using AuditConstsUnit;
using BaseAppStorageUnit;

namespace GenericCheckListDocumentUnit {
    [TUnitName("GenericCheckListDocumentUnit")]
    public partial class TGenericCheckListModel : TAuditFormMd{
        /// <summary>
        /// Every signer name is empty and every date is a zero TDateTime, so the top panel starts
        /// with no approval or signatures.
        /// </summary>
        public override void PageFactory(TMvFormItemMd ItemMd, [In] string FormCaption){
          string AFormId = ItemMd.FormId;

          TTopPanel_Frame.EstablishBasicMd (TTopPanel_Frame.TopPanelKind.Basic, this, ItemMd.Caption, "");
          TTopPanel_Frame.EstablishApprovedByMd(TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (TDateTime)0);
          TTopPanel_Frame.EstablishClientRespSignAndDateMd (TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (TDateTime)0, false);
          TTopPanel_Frame.EstablishAuditRespSignAndDateMd(TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (TDateTime)0, false);

          // The frame helper adds the checklist models under this model, keyed by the form id.
          // GenerateReport later reads "checklist", "note-caption" and "conclusion-caption" from
          // these models.
          TGenericCheckListFrame.EstablishModels(TGenericCheckListFrame.CheckListFrameHost.Instance, this, AFormId, false);
        }

        /// <summary>
        /// The frame helper decides what counts as data, and the storage unit argument is not used.
        /// </summary>
        public override bool GetHasData(TBaseAppStorageUnit AppStorageUnit) {
            return TGenericCheckListFrame.HasData(TGenericCheckListFrame.CheckListFrameHost.Instance, this);
        }

        public override TReportGeneratorData GenerateReport(TReportGeneratorSettings Settings) {
            TReportGeneratorData Data;
            int I;
            TGridMd ChecklistMd = null;

            Data = new TReportGeneratorData();

            // The grid's columns are found by name: "add-to-pm", "caption" and "col-note". Each
            // column's get_Value(I) gives the cell model for row I.
            ChecklistMd = (TGridMd) (GetModelWithAddress("checklist"));

            // The upper bound is RowCount() - 1, so an empty grid makes zero passes.
            for (int tempI = 0, tempTo = ChecklistMd.RowCount() - 1; tempI <= tempTo; tempI++) {
                I = tempI;
                // A row counts only when its add-to-pm cell is ticked. Whether the comment is then
                // marked for the PM depends only on rgsToPM in Settings.Statuses.
                if (((TBoolMd) ((TColMd) (ChecklistMd.FindModel("add-to-pm", false))).get_Value(I)).Value == true){
                    string Caption = SysUtils.Trim(((TStrMd) ((TColMd) (ChecklistMd.FindModel("caption", false))).get_Value(I)).Value);
                    string Note = SysUtils.Trim(((TStrMd) ((TColMd) (ChecklistMd.FindModel("col-note", false))).get_Value(I)).Value);
                    // A note that is empty or only whitespace after trimming adds nothing, even if
                    // the row is ticked.
                    if (Elrevia.Delphi.Units.System.WStrCmp(Note, "") != 0){
                        Data.AddComment(Caption, Note, (Settings.Statuses & TReportGeneratorStatuses.rgsToPM) != 0);
                    }
                }
            }
                
            // note column
            TStrMd NoteCaptionMd = (TStrMd) (GetModelWithAddress("note-caption"));
            // If the page has no note caption model, the note section is skipped.
            if (NoteCaptionMd != null){
                    // The three flag models are tried in order: PM, then letter, then modified.
                    // The next one is tried only when AddComment returns false. Each try passes
                    // its own status bit, so for example only the letter call uses
                    // rgsLetterToBoard.
                    if (!Data.AddComment(NoteCaptionMd.Value, this, "note", "add-to-pm-note", (Settings.Statuses & TReportGeneratorStatuses.rgsToPM) != 0)){
                        if (!Data.AddComment(NoteCaptionMd.Value, this, "note", "add-to-letter-note", (Settings.Statuses & TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                            Data.AddComment(NoteCaptionMd.Value, this, "note", "add-to-modified-note", (Settings.Statuses & TReportGeneratorStatuses.rgsToModified) != 0);
                    }
                }

            // conclusion column
            TStrMd ConclusionCaptionMd = (TStrMd) (GetModelWithAddress("conclusion-caption"));
            // The conclusion uses the same PM, letter, modified fallback chain as the note, with
            // the "-conclusion" flag names.
            if (ConclusionCaptionMd != null){
                    if (!Data.AddComment(ConclusionCaptionMd.Value, this, "conclusion", "add-to-pm-conclusion", (Settings.Statuses & TReportGeneratorStatuses.rgsToPM) != 0)){
                        if (!Data.AddComment(ConclusionCaptionMd.Value, this, "conclusion", "add-to-letter-conclusion", (Settings.Statuses & TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                            Data.AddComment(ConclusionCaptionMd.Value, this, "conclusion", "add-to-modified-conclusion", (Settings.Statuses & TReportGeneratorStatuses.rgsToModified) != 0);
                    }
                }
            return Data;
        }

        public override void AddOwnReportData(TBaseAppStorageUnit AppStorageUnit, TItemMd TreeMd, TOwnReportOptions ReportOptions, TOwnReportPage ReportPage){
            TGenericCheckListFrame.AddOwnReportData (TGenericCheckListFrame.CheckListFrameHost.Instance, AppStorageUnit, TreeMd, this, ReportOptions, ReportPage);
        }

        public override void ReloadHelpText(TMvFormItemMd ItemMd){
            string Text;

            // A nonzero guide-text number means the base class supplies the help, and the
            // checklist file is not read.
            if (ItemMd.GuideTextNumber != 0){
                base.ReloadHelpText(ItemMd);
                return;
        }
            
            TAuditFormMd AuditFormMd = (TAuditFormMd) (ItemMd.GetAuditFormMd());
            string XclFileName;
            // The shared multiple-checklist file is used only when three things hold: the flag
            // model exists, it is true, and the file-name model exists with a non-empty value. In
            // every other case the form id names the file.
            if (AuditFormMd.FindModel("use-multiple-checklist", false) != null && ((TBoolMd) (AuditFormMd.FindModel("use-multiple-checklist", false))).Value && AuditFormMd.FindModel("multiplechecklistfilename", false) != null && Elrevia.Delphi.Units.System.WStrCmp(((TStrMd) (AuditFormMd.FindModel("multiplechecklistfilename", false))).Value, "") != 0){
                XclFileName = ((TStrMd) (AuditFormMd.FindModel("multiplechecklistfilename", false))).Value;
            }else{
                XclFileName = ItemMd.FormId;
            }

            // The extension is appended here. For example, a form id "abc" makes the helper read
            // "abc.xcl".
            Text = TGenericCheckListFrame.ReloadHelpTextFromFile(TGenericCheckListFrame.CheckListFrameHost.Instance, XclFileName + ".xcl");
            // If the file yields only whitespace, the help text already on the panel is kept.
            if (Elrevia.Delphi.Units.System.WStrCmp(SysUtils.Trim(Text), "") != 0)
                TTopPanel_Frame.SetHelpText(TTopPanel_Frame.TopPanelKind.Basic, this, Text);
        }


        /// <summary>
        /// Always returns null, so this checklist model never reports a group menu.
        /// </summary>
        public static TItemMd FindGroupMenu(TGenericCheckListModel.ModelClassRef Self, TBaseAppStorageUnit AppStorageUnit){
            return null;
        }

        /// <summary>
        /// Takes the storage unit, year string and form id from the item, then uses the lookup
        /// below.
        /// </summary>
        public static TGenericCheckListModel GetCheckListModel(TGenericCheckListModel.ModelClassRef Self, TMvFormItemMd ItemMd){
            return GetCheckListModel(Self, TMvUtil.GetAppStorageUnitFromModel(ItemMd), ItemMd.GetYearStr(), ItemMd.FormId);
        }

        /// <summary>
        /// The key is Year and FormId joined with no separator or case change, so "Y" and "F" look
        /// up "YF". The storage unit must be a TAuditStorageUnit because of the cast.
        /// </summary>
        public static TGenericCheckListModel GetCheckListModel(TGenericCheckListModel.ModelClassRef Self, TBaseAppStorageUnit AppStorageUnit, [In] string Year, [In] string FormId){
            return (TGenericCheckListModel) (((TAuditStorageUnit) (AppStorageUnit)).ModelManager.GetModelWithAddress(Year + FormId));
        }


        /// <summary>
        /// Builds the model from a navigation item. The page models are added later, by
        /// PageFactory.
        /// </summary>
        public TGenericCheckListModel(TMvFormItemMd ItemMd) : base(ItemMd){
        }

        /// <summary>
        /// Builds the model from an XML element and its file version. The optional flag is passed
        /// through to the base class unchanged.
        /// </summary>
        [TIdentifier("CreateXml")]
        public TGenericCheckListModel(IXMLNode ModelElement, string FileVersion, [In, DefaultParameterValue((ModelNode.OptionalModelFlag)0)] ModelNode.OptionalModelFlag __3) : base(ModelElement, FileVersion, __3){
        }
    }
}
