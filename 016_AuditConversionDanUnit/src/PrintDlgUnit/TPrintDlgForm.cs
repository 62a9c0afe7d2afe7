/*
 * Runs a modal dialog where the user picks parts of a print tree to print, preview or export as
 * PDF, and provides static helpers that export a whole tree to PDF. ShowDlg prunes the tree and
 * shows the form around it. The constructor places a tree frame in Tree_Panel, and FormShow
 * restores the dialog size and fills the tree, the saved-settings list and the page-break check
 * box. Print, preview and PDF export all branch on the global page-break flag kept by RePaths.
 * With page breaks the tree prints once under ptsNormal. Without them a TNoPageBreakReport is
 * rendered first through the shared NoPageBreakReport slot, and the tree is then printed again for
 * the reports that must stay separate.
 */
namespace PrintDlgUnit
{
using HelpSystemUnit;
using Elrevia.Delphi;
using ReportTypesUnit;
using AuditAppRes;
using BaseAppStorageUnit;
using FileInfoUnit;
using PrintTreeUnit;
using StructuredInfoUnit;
using MailComponentUnit;
using ReportGeneratorManagerUnit;
using ReportLayoutDescriptionsUnit;
using TemplatesUnit;
using ECTemplateCreationUnit;
using FIUtilUnit;
using PdfDocWordUnit;
using PrintTreeModuleUnit;
using CYVEVIASettingsUnit;
using CYVEVIAMessagesUnit;
using NotSaveSettingInIBNotepadUnit;
using SavePdfDialogUnit;
using CompDataUnit;
using WordHelperUnit;
using PdfGeneratorUnit;
using DocPropertiesUnit;
using ConvertUtilUnit.RenverelUnits;
using DocComponentsUnit;
using ATAWorksheetRowStatusUnit;
using VersionValidationInfoUnit;
using PrintTreeFrameUnit;
using ColorStyleUnit;
using System;
using Elrevia.Vcl;
using AuditAppUnit;
using Elrevia.Delphi.Units;
using InfoZipUnit;
using MassDocUtilUnit;
using MvControlsUnit.Units;
using HelpManagerUnit;
using Elrevia.Delphi.SystemUtils;
using BasePageControlFrameUnit;
using FiExportUnit;
using CyveviaBuildInfoUnit;
using NotSaveSaveSettingInIBNotepadUnit;
using CYVEVIAPasswordDialogUnit;
using RolesAndAccessRightsUnit;
using SimpleCheckoutUnit;
using CustomClientUtilUnit;
using LegalMeasurerRecUnit;
using ClientDecisionSupplierUnit;
using ClientDecisionDefinitionsUnit;
using AccountsManagerUnit_sve;
using MailManagerUnit;
using CYVEVIAFtp.Masks;
using AccountsManager;
using AccountMgrUnit;
using ApplicationDMUnit;
using ServerConnectionHandlerUnit;
using ClientApplicationUnit;
using ClientApplicationUnit.Process;
using ServerConnectionUnit;
using DownloadTemplatesFromBureauUnit;
using BureauMessageReceiverUnit;
using LicenseUnit;
using ProgressPositionUnit;
using ProgressLogDialogUnit;
using NillableRecsUnit;
using ScaleUtilsUnit;
using MvCrypt;
#pragma warning disable CS0660, CS0661, CS0067, CS0109, CS0169, ELREVIAC
using dlgGetPrinterUnit;
using TBusinessRulesUnit;
using AgiReportUnit;
using ProgressDialogUnit;
using ImportSIETemplatesUnit;
using BljWarningDialogUnit;
using IniFilesApiUnit;
using ListUtilUnit;
using GuiComponentUnit;
using AboutDialogUnit;
using JustTagCachedStorageUnit;
using CYVEVIA.System.UIUtil;

public partial class TPrintDlgForm : Elrevia.Vcl.TForm
{
  /// <summary>
  /// Components placed by the form designer. The handlers below read and update them, and the tree
  /// itself is drawn by PrintOutTreeFrame inside Tree_Panel rather than by any of these controls.
  /// </summary>
  public Elrevia.Vcl.TButton PrintButton;
  public Elrevia.Vcl.TLabel XSelectedPrinterLabel;
  public Elrevia.Vcl.TButton CancelButton;
  public Elrevia.Vcl.TButton HelpButton;
  public Elrevia.Vcl.TButton SelectAllButton;
  public Elrevia.Vcl.TButton PreviewButton;
  public Elrevia.Vcl.TBevel PrinterSectionSeparationBevel;
  public Elrevia.Vcl.TLabel SelectedPrinterLabel;
  public Elrevia.Vcl.TButton SelectPrinterButton;
  public Elrevia.Vcl.TButton UnselectAllButton;
  public Elrevia.Vcl.TActionList ActionList;
  public Elrevia.Vcl.TAction PrintAction;
  public Elrevia.Vcl.TAction PreviewAction;
  public Elrevia.Vcl.TStatusBar ResizeSymbolStatusBar;
  public Elrevia.Vcl.TPanel ResizeSymbolPanel;
  public Elrevia.Vcl.TPanel ResizeSymbolPanel2;
  public Elrevia.Vcl.TButton SaveButton;
  public Elrevia.Vcl.TButton PrintPDFButton;
  public Elrevia.Vcl.TAction PrintPDFAction;
  public Elrevia.Vcl.TComboBox SavedSettingsListComboBox;
  public Elrevia.Vcl.TLabel Label1;
  public Elrevia.Vcl.TCheckBox PrintPageBreakCheckBox;
  public Elrevia.Vcl.TImageList ImageList1;
  public Elrevia.Vcl.TPanel Tree_Panel;
  public Elrevia.Vcl.TCheckBox PrintAllCheckBox;
  public Elrevia.Vcl.TCheckBox PdfWithAttchmentCheckBox;
  public bool TestIfcontinousPrint;
  #pragma warning disable 109
  /// <summary>
  /// Stores the choice in the global flag rather than in the form. PrintActionExecute,
  /// PreviewActionExecute and ExportPdf read that flag each time they run, so a toggle takes effect
  /// on the next action.
  /// </summary>
  public new void PrintPageBreakCheckBoxClick(object Sender) { RePaths.Units.RePaths.SetIfPageBreaks(PrintPageBreakCheckBox.Checked); }
  #pragma warning restore 109
  
  #pragma warning disable 109
  /// <summary>
  /// Restores the last size from the "PrintDlg" settings section, using the current Width and
  /// Height as defaults when nothing is stored. It then fills the tree and the controls, and scales
  /// the form for screens above 96 pixels per inch.
  /// </summary>
  public new void FormShow(object Sender)
  {
    SelectedPrinterLabel.Caption = ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().GetPrinterName();
    Width = CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadInteger("PrintDlg", "Width", Width, false);
    Height = CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadInteger("PrintDlg", "Height", Height, false);
      // The three resize-grip controls are re-anchored to the bottom-right corner of the restored
      // client area. Without this they would stay at their designed positions after the form has
      // been resized.
      ResizeSymbolStatusBar.Left = ClientWidth - ResizeSymbolStatusBar.Width;
            ResizeSymbolStatusBar.Top = ClientHeight - ResizeSymbolStatusBar.Height;
            ResizeSymbolPanel.Left = ClientWidth - ResizeSymbolPanel.Width;
            ResizeSymbolPanel.Top = ClientHeight - ResizeSymbolPanel.Height - 12;
            ResizeSymbolPanel2.Left = ClientWidth - ResizeSymbolPanel2.Width - 12;
            ResizeSymbolPanel2.Top = ClientHeight - ResizeSymbolPanel2.Height;
    PrintOutTreeFrame.FillTree(PrintTree);
    // An empty argument leaves the combo showing the " ---" placeholder instead of a saved file
    // name.
    FillSavedSettingsListComboBox("");
    PrintPageBreakCheckBox.Checked = RePaths.Units.RePaths.GetIfPageBreaks();
    // ChangeScale(ppi, 96) scales by the ratio of the two values, so 144 pixels per inch enlarges
    // the layout by a factor of 1.5.
    if (Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch > 96) ChangeScale(Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch, 96);
  }
  #pragma warning restore 109
  
  #pragma warning disable 109
  public new void SelectAllButtonClick(object Sender)
  {
    // The tree's selection state is changed first, then UpdateVisual and RepaintFrame bring the
    // frame in line with it. UnselectAllButtonClick follows the same order.
    FPrintTree.SelectAll(1);
    FPrintTree.UpdateVisual();
    PrintOutTreeFrame.RepaintFrame();
  }
  #pragma warning restore 109
  
  #pragma warning disable 109
  public new void SelectPrinterButtonClick(object Sender)
  {
    // After the printer settings dialog closes, the label is refreshed from the manager. A printer
    // change made there is therefore shown, with the name also set as the hint in case the caption
    // is too long to read.
    ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().DoShowPrinterSettingsDialogEvent();
    SelectedPrinterLabel.Caption = ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().GetPrinterName();
    SelectedPrinterLabel.Hint = SelectedPrinterLabel.Caption;
  }
  #pragma warning restore 109
  
  #pragma warning disable 109
  public new void UnselectAllButtonClick(object Sender)
  {
    FPrintTree.UnSelectAll();
    FPrintTree.UpdateVisual();
    PrintOutTreeFrame.RepaintFrame();
  }
  #pragma warning restore 109
  
  #pragma warning disable 109
  public new void HelpButtonClick(object Sender) { HelpSystemUnit.THelpSystem.ShowHelp("PrintOut_DLG"); }
  #pragma warning restore 109
  
  #pragma warning disable 109
  public new void FormKeyDown(object Sender, ref ushort Key, Elrevia.Vcl.TShiftState Shift)
  {
    // Key code 112 with an empty shift state opens the same help topic as the Help button.
    if (Key == 112 && Shift == 0)
    HelpButtonClick(Sender);
  }
  #pragma warning restore 109
  
  #pragma warning disable 109
  public new void FormClose(object Sender, ref Elrevia.Vcl.TCloseAction Action)
  {
  }
  #pragma warning restore 109
  
  #pragma warning disable 109
  /// <summary>
  /// In page-break mode, the whole selection prints under ptsNormal. Otherwise there are two
  /// passes. First, a TNoPageBreakReport built from the active storage and the tree is printed
  /// through the manager as one report. Then the tree prints again under
  /// ptsNoPageBreak_ReportsThatMustBeSeparated. PrintTreeStatus is set before each pass because it
  /// is global state that the tree printing reads. NoPageBreakReport is cleared afterwards so the
  /// shared slot does not outlive the run.
  /// </summary>
  public new void PrintActionExecute(object Sender)
  {
    if (RePaths.Units.RePaths.GetIfPageBreaks())
    {
      RePrintTreeClassUnit.Units.RePrintTreeClassUnit.PrintTreeStatus = RePrintTreeClassUnit.TPrintTreePrintingStatus.ptsNormal;
      FPrintTree.Print(false, false);
    }
    else
    {
      RePrintTreeClassUnit.Units.RePrintTreeClassUnit.PrintTreeStatus = RePrintTreeClassUnit.TPrintTreePrintingStatus.ptsNoPagebreak;
      PrintDlgUnit.Units.PrintDlgUnit.NoPageBreakReport = new TNoPageBreakReport(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit, FPrintTree);
      ReportTypesUnit.IRendableReportData a = PrintDlgUnit.Units.PrintDlgUnit.NoPageBreakReport;
      ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().Print(a, null);
      RePrintTreeClassUnit.Units.RePrintTreeClassUnit.PrintTreeStatus = RePrintTreeClassUnit.TPrintTreePrintingStatus.ptsNoPageBreak_ReportsThatMustBeSeparated;
      FPrintTree.Print(false, false);
      PrintDlgUnit.Units.PrintDlgUnit.NoPageBreakReport = null;
    }
  }
  #pragma warning restore 109
  
  #pragma warning disable 109
  /// <summary>
  /// The action stays disabled until a tree exists and at least one printout in it is selected.
  /// </summary>
  public new void PrintActionUpdate(object Sender)
  {
    PrintAction.Enabled = FPrintTree != null && (FPrintTree.AnyPrintoutSelected());
  }
  #pragma warning restore 109
  
  #pragma warning disable 109
  /// <summary>
  /// Mirrors PrintActionExecute step for step. The only differences are that it calls Preview on
  /// the manager and passes true as the first argument of FPrintTree.Print.
  /// </summary>
  public new void PreviewActionExecute(object Sender)
  {
    if (RePaths.Units.RePaths.GetIfPageBreaks())
    {
      RePrintTreeClassUnit.Units.RePrintTreeClassUnit.PrintTreeStatus = RePrintTreeClassUnit.TPrintTreePrintingStatus.ptsNormal;
      FPrintTree.Print(true, false);
    }
    else
    {
      RePrintTreeClassUnit.Units.RePrintTreeClassUnit.PrintTreeStatus = RePrintTreeClassUnit.TPrintTreePrintingStatus.ptsNoPagebreak;
      PrintDlgUnit.Units.PrintDlgUnit.NoPageBreakReport = new TNoPageBreakReport(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit, FPrintTree);
      ReportTypesUnit.IRendableReportData a = PrintDlgUnit.Units.PrintDlgUnit.NoPageBreakReport;
      ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().Preview(a);
      RePrintTreeClassUnit.Units.RePrintTreeClassUnit.PrintTreeStatus = RePrintTreeClassUnit.TPrintTreePrintingStatus.ptsNoPageBreak_ReportsThatMustBeSeparated;
      FPrintTree.Print(true, false);
      PrintDlgUnit.Units.PrintDlgUnit.NoPageBreakReport = null;
    }
  }
  #pragma warning restore 109
  
  #pragma warning disable 109
  public new void PreviewActionUpdate(object Sender)
  {
    // This handler also sets PrintAction.Enabled, with the same condition as PrintActionUpdate.
    PreviewAction.Enabled = FPrintTree != null && (FPrintTree.AnyPreviewSelected());
    PrintAction.Enabled = FPrintTree != null && (PrintTree.AnyPrintoutSelected());
  }
  #pragma warning restore 109
  
  #pragma warning disable 109
  /// <summary>
  /// Builds PDF settings from InitPdfSettings and lets the user confirm or change them in the
  /// save-PDF dialog. ExportPdf runs only when that dialog returns true.
  /// </summary>
  public new void PrintPDFActionExecute(object Sender)
  {
    AuditStorageUnit.TAuditStorageUnit AuditStorageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
    PdfExportSettingsUnit.TPdfExportSettings ExportSettings;
    PdfGeneratorUnit.TPdfExportOptions PdfExportOptions;
    ExportSettings = new PdfExportSettingsUnit.TPdfExportSettings();
    InitPdfSettings(PdfExportHelpers.Instance, ExportSettings);
    // This overrides the default of true set by InitPdfSettings. Attachments are embedded only
    // when both check boxes are ticked, so turning off page breaks also turns off embedding.
    ExportSettings.EmbeddAttachments = PdfWithAttchmentCheckBox.Checked && PrintPageBreakCheckBox.Checked;
    PdfExportOptions = new PdfGeneratorUnit.TPdfExportOptions(ExportSettings);
    PdfExportOptions.ExportSettings.ViewFile = false;
    try
    {
      // IsBureauReady is a static flag on the dialog class. It is set just for this call and reset
      // to false in the finally block, even if the dialog or the export throws.
      SavePdfDialogUnit.TSavePdfDialog.IsBureauReady = AuditStorageUnit.IsBureauFile;
      // Suggests the storage file's name with a .pdf extension and without its folder. For
      // example, "C:\Data\Client.abc" becomes "Client.pdf".
      ExportSettings.FileName = Elrevia.Vcl.Units.SysUtils.ChangeFileExt(Elrevia.Vcl.Units.SysUtils.ExtractFileName(AuditStorageUnit.FileName), ".pdf");
      if (SavePdfDialogUnit.TSavePdfDialog.ShowDlg(ExportSettings, RePaths.Units.RePaths.GetPDFExportPath(true), true))
      ExportPdf(AuditStorageUnit, PrintTree, ref ExportSettings, ref PdfExportOptions);
    }
    finally
    {
      SavePdfDialogUnit.TSavePdfDialog.IsBureauReady = false;
    }
  }
  #pragma warning restore 109
  
  #pragma warning disable 109
  public new void PrintPDFActionUpdate(object Sender)
  {
    // Uses the same condition as PrintActionUpdate: a tree exists and at least one printout is
    // selected.
    PrintPDFAction.Enabled = FPrintTree != null && (PrintTree.AnyPrintoutSelected());
  }
  #pragma warning restore 109
  
  #pragma warning disable 109
  /// <summary>
  /// Asks for a name and saves the tree's selection and settings as SaveSettingsDir + name + ".ps".
  /// It then refills the combo with the new file shown as the selected entry. Nothing happens if
  /// the tree is missing or the prompt is cancelled.
  /// </summary>
  public new void SaveButtonClick(object Sender)
  {
    if (FPrintTree != null)
    {
      string SelectionName = "";
      if (Elrevia.Vcl.Units.Dialogs.InputQuery("Lagre innstillingene", "Navn på standard:", ref SelectionName))
      {
        FPrintTree.SaveSelectionAndSettings(SaveSettingsDir + SelectionName + ".ps");
        FillSavedSettingsListComboBox(SelectionName + ".ps");
      }
    }
  }
  #pragma warning restore 109
  
  #pragma warning disable 109
  /// <summary>
  /// Combo entries are bare file names that already include ".ps", so joining them to
  /// SaveSettingsDir gives the full path. For example, "Year.ps" becomes the templates folder +
  /// "Year.ps". The frame is repainted even when there is no tree.
  /// </summary>
  public new void SavedSettingsListComboBoxChange(object Sender)
  {
    if (FPrintTree != null)
    FPrintTree.LoadSelectionAndSettings(SaveSettingsDir + SavedSettingsListComboBox.Text);
    PrintOutTreeFrame.RepaintFrame();
  }
  #pragma warning restore 109
  
  #pragma warning disable 109
  /// <summary>
  /// Routes the check box through the Select All and Unselect All handlers, so the tree and frame
  /// are updated in the same order as those buttons.
  /// </summary>
  public new void PrintAllCheckBoxClick(object Sender)
  {
    if (PrintAllCheckBox.Checked) SelectAllButtonClick(this);
    else UnselectAllButtonClick(this);
  }
  #pragma warning restore 109
  
  /// <summary>
  /// The print tree the dialog works on. The constructor assigns it, and every print, preview, save
  /// and load handler checks or uses it.
  /// </summary>
  internal PrintTreeUnit.TPrintTreeRoot FPrintTree;
  /// <summary>
  /// The templates folder with a trailing delimiter, set in the constructor. Saved selection files
  /// are found and written here by plain string joining.
  /// </summary>
  internal string SaveSettingsDir;
  /// <summary>
  /// Created in the constructor as a child of Tree_Panel. It shows the tree and is repainted after
  /// every selection change.
  /// </summary>
  internal PrintTreeFrameUnit.TPrintTreeFrame PrintOutTreeFrame;
  /// <summary>
  /// Assigned only when the screen is above 125 pixels per inch. In that case it holds the scaled
  /// copy of ImageList1 used by the tree frame.
  /// </summary>
  internal Elrevia.Vcl.TImageList FScaledImageList;
  #pragma warning disable 109
  /// <summary>
  /// Lists every file matching "*.ps" in SaveSettingsDir, by name only. The combo is disabled when
  /// there are none. The combo's text shows aSelected, or " ---" when aSelected is null or empty.
  /// </summary>
  internal void FillSavedSettingsListComboBox(string aSelected = "")
  {
    SavedSettingsListComboBox.Clear();
    Elrevia.Vcl.TSearchRec Res;
    Res = new Elrevia.Vcl.TSearchRec();
    // FindFirst returns 0 when a first match exists. FindNext then adds further matches until it
    // stops returning 0, and FindClose releases the search only on this path.
    if (Elrevia.Vcl.Units.SysUtils.FindFirst(SaveSettingsDir + "*" + ".ps", 63, ref Res) == 0)
    {
      SavedSettingsListComboBox.Items.Add(Res.Name);
      while (Elrevia.Vcl.Units.SysUtils.FindNext(ref Res) == 0)
      SavedSettingsListComboBox.Items.Add(Res.Name);
      Elrevia.Vcl.Units.SysUtils.FindClose(ref Res);
    }
    SavedSettingsListComboBox.Enabled = SavedSettingsListComboBox.Items.Count > 0;
    if (string.IsNullOrEmpty(aSelected)) SavedSettingsListComboBox.Text = " ---";
    else SavedSettingsListComboBox.Text = aSelected;
  }
  #pragma warning restore 109
  
  /// <summary>
  /// Read-only access to FPrintTree for the action handlers and for code outside the form.
  /// </summary>
  [global::System.ComponentModel.Browsable(false)]
  public TPrintTreeRoot PrintTree { get { return FPrintTree; } }
  
  #pragma warning disable 109
  /// <summary>
  /// Docks a new tree frame into Tree_Panel and chooses its images by screen density. At 125 pixels
  /// per inch or below, ImageList1 is used as it is. Above that, a copy is scaled by PixelsPerInch
  /// / 96; for example, 144 gives 1.5. It then keeps the passed tree and resolves the templates
  /// folder for saved settings.
  /// </summary>
  public TPrintDlgForm(global::System.ComponentModel.Component AOwner, PrintTreeUnit.TPrintTreeRoot aPrintTree)
    : base(AOwner)
  {
    PrintOutTreeFrame = new PrintTreeFrameUnit.TPrintTreeFrame(Tree_Panel);
    PrintOutTreeFrame.Parent = Tree_Panel;
    PrintOutTreeFrame.Align = Elrevia.Vcl.TAlign.alClient;
    if (Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch <= 125) PrintOutTreeFrame.MvEndless.Images = ImageList1;
    else
    {
      FScaledImageList.Free();
      FScaledImageList = ScaleUtilsUnit.TScaleUtils.ScaleImageList(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, ImageList1, Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch / 96d, 1, unchecked((Elrevia.Vcl.TColor) (-16777211)));
      PrintOutTreeFrame.MvEndless.Images = FScaledImageList;
    }
    FPrintTree = aPrintTree;
    SaveSettingsDir = Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(RePaths.Units.RePaths.GetTemplatesPath(true));
  }
  #pragma warning restore 109
  /// <summary>
  /// Exports the entire tree to one PDF without showing the print dialog. It always selects all
  /// entries and prints under ptsNormal, whatever the page-break flag says.
  /// </summary>
  [Elrevia.Delphi.TMethodAttribute(4)]
  public static void CreateFullDokPDF(PdfExportHelpers Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, PrintTreeUnit.TPrintTreeRoot PrintTree, bool EmbeddAttachments)
  {
    // Rec gathers the storage unit and export settings so that TryGetBureauPdfFileName can fill in
    // a file name by reference.
    var Rec = new PdfExportContext();
    string LastPart;
    string NewExt;
    string FilePath;
    PdfGeneratorUnit.TPdfExportOptions ExportOptions;
    string FileName;
    Rec.AuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit) AppStorageUnit;
    Rec.ExportSettings = new PdfExportSettingsUnit.TPdfExportSettings();
    InitPdfSettings(PdfExportHelpers.Instance, Rec.ExportSettings);
    Rec.ExportSettings.EmbeddAttachments = EmbeddAttachments;
    ExportOptions = new PdfGeneratorUnit.TPdfExportOptions(Rec.ExportSettings);
    LastPart = Elrevia.Vcl.Units.SysUtils.ExtractFileName(Rec.AuditStorageUnit.FileName);
    NewExt = Elrevia.Vcl.Units.SysUtils.ExtractFileExt(Rec.AuditStorageUnit.FileName);
    FilePath = Elrevia.Vcl.Units.SysUtils.ExtractFilePath(Rec.AuditStorageUnit.FileName);
    // Strips the extension from the bare name. For "C:\a\Rep.xyz": LastPart is "Rep", NewExt is
    // ".xyz", FilePath is "C:\a\", and the default target becomes "C:\a\Rep.pdf".
    LastPart = LastPart == null ? "" : LastPart.Substring(0, LastPart.Length - (NewExt?.Length ?? 0));
    FileName = FilePath + LastPart + ".pdf";
    using (Elrevia.Vcl.TSaveDialog PDFDialog = new Elrevia.Vcl.TSaveDialog(null))
    {
      PDFDialog.Title = "Lagre pdf";
      PDFDialog.FileName = LastPart + ".pdf";
      PDFDialog.InitialDir = FilePath;
      PDFDialog.Filter = "PDF fil|*.pdf";
      PDFDialog.DefaultExt = "pdf";
      PDFDialog.FilterIndex = 1;
      // Bureau files take their name from the bureau save-PDF dialog, and other files from a
      // standard save dialog. In either case a cancelled dialog returns before any export starts.
      if (Rec.AuditStorageUnit.IsBureauFile) if (TPrintDlgForm.TryGetBureauPdfFileName(ref Rec)) FileName = Rec.ExportSettings.FileName;
      else return;
      else if (PDFDialog.Execute()) FileName = PDFDialog.FileName;
      else return;
    }
    PrintTree.SelectAll(1);
    ExportOptions.ExportSettings.FileName = FileName;
    // Printing happens only inside a started export job, which the finally block ends after Print
    // returns or throws.
    if (ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().StartExportJob(PdfGeneratorUnit.TPdfGenerator.Id(), ExportOptions))
    {
      try
      {
        RePrintTreeClassUnit.Units.RePrintTreeClassUnit.PrintTreeStatus = RePrintTreeClassUnit.TPrintTreePrintingStatus.ptsNormal;
        PrintTree.Print(false, false);
      }
      finally
      {
        ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().EndExportJob();
        // After the job ends, the finished file is sent back through ReTiger, but only for a
        // bureau file whose settings ask to save to the bureau, and only if the file exists. The
        // settings and options objects are freed here.
        if (Rec.AuditStorageUnit.IsBureauFile && Rec.ExportSettings.SaveToBureau && Elrevia.Vcl.Units.SysUtils.FileExists(FileName)) TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.SavePdfToClient(FileName);
        Rec.ExportSettings.Free();
        ExportOptions.Free();
      }
    }
  }
  
  /// <summary>
  /// Fills in shared defaults: attachments embedded with bookmarks, no conversion, and not embedded
  /// as part of the document. Both export paths then overwrite EmbeddAttachments with their own
  /// choice.
  /// </summary>
  [Elrevia.Delphi.TMethodAttribute(4)]
  public static void InitPdfSettings(PdfExportHelpers Self, PdfExportSettingsUnit.TPdfExportSettings ExportSettings)
  {
    ExportSettings.EmbeddAttachments = true;
    ExportSettings.AddBookmarkToAttachments = true;
    ExportSettings.ConvertToPdf = false;
    ExportSettings.EmbeddAsPartOfDocument = false;
  }
  
  /// <summary>
  /// Runs the same one-pass or two-pass printing as PrintActionExecute, but inside a PDF export
  /// job. Afterwards the file is delivered by at most one route.
  /// </summary>
  public static void ExportPdf(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, PrintTreeUnit.TPrintTreeRoot aPrintTree, ref PdfExportSettingsUnit.TPdfExportSettings ExportSettings, ref PdfGeneratorUnit.TPdfExportOptions PdfExportOptions)
  {
    // Computed before the export. When both SaveToBureau and EMailFile are set, this is false, so
    // the file is emailed rather than saved to the bureau.
    bool FromBureau = ExportSettings.SaveToBureau && !ExportSettings.EMailFile;
    if (ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().StartExportJob(PdfGeneratorUnit.TPdfGenerator.Id(), PdfExportOptions))
    {
      try
      {
        if (RePaths.Units.RePaths.GetIfPageBreaks())
        {
          RePrintTreeClassUnit.Units.RePrintTreeClassUnit.PrintTreeStatus = RePrintTreeClassUnit.TPrintTreePrintingStatus.ptsNormal;
          aPrintTree.Print(false, false);
        }
        else
        {
          RePrintTreeClassUnit.Units.RePrintTreeClassUnit.PrintTreeStatus = RePrintTreeClassUnit.TPrintTreePrintingStatus.ptsNoPagebreak;
          PrintDlgUnit.Units.PrintDlgUnit.NoPageBreakReport = new TNoPageBreakReport(AuditStorageUnit, aPrintTree);
          ReportTypesUnit.IRendableReportData Report = PrintDlgUnit.Units.PrintDlgUnit.NoPageBreakReport;
          ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().Print(Report, null);
          RePrintTreeClassUnit.Units.RePrintTreeClassUnit.PrintTreeStatus = RePrintTreeClassUnit.TPrintTreePrintingStatus.ptsNoPageBreak_ReportsThatMustBeSeparated;
          aPrintTree.Print(false, false);
        }
      }
      finally
      {
        // Ending the job and clearing NoPageBreakReport happen even when printing throws, so
        // neither the job nor the shared report slot stays open.
        ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().EndExportJob();
        PrintDlgUnit.Units.PrintDlgUnit.NoPageBreakReport = null;
      }
      // Delivery happens only if the file exists after the export. The bureau route and the email
      // route are mutually exclusive here.
      if (FromBureau && Elrevia.Vcl.Units.SysUtils.FileExists(ExportSettings.FileName)) TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.SavePdfToClient(ExportSettings.FileName);
      else if (ExportSettings.EMailFile && Elrevia.Vcl.Units.SysUtils.FileExists(ExportSettings.FileName))
      {
        MailManagerUnit.TMail mailData;
        using (MailComponentUnit.TMailComponent MailComponent = new MailComponentUnit.TMailComponent(null))
        {
          mailData = new MailManagerUnit.TMail();
          try
          {
	          // The recipient comes from the company data of this storage unit, and the finished
	          // PDF is the only attachment added.
	          mailData.ToMailAddress = CompDataUnit.TCompData.GetEmailAddr(AuditStorageUnit);
	          mailData.Attachments.Add(ExportSettings.FileName);
            MailComponent.GetMailClient("{A499FDF1-6FE8-41A5-A4F9-7711F0F28D59}").SendMail(mailData);
          }
          finally
          {
            mailData.Free();
          }
        }
        // The local file is deleted only after the mail call returns, and only when the settings
        // ask for it.
        if (ExportSettings.RemoveFileAfterEMail) Elrevia.Vcl.Units.SysUtils.DeleteFile(ExportSettings.FileName);
      }
    }
  }
  
  /// <summary>
  /// Commits pending field input on the main form, then drops empty headlines. A tree left with no
  /// entries is freed and treated as missing, which shows message 6247 instead of the dialog.
  /// Otherwise the dialog is coloured from the default scheme, shown modally and disposed when it
  /// closes.
  /// </summary>
  public static void ShowDlg(PrintTreeUnit.TPrintTreeRoot PrintTree)
  {
    AuditAppUnit.Units.AuditAppUnit.NewMainForm.ProcessField();
    if (PrintTree != null)
    {
      PrintTree.RemoveEmptyHeadlines();
      if (PrintTree.Count == 0)
      {
        PrintTree.Free();
        PrintTree = null;
      }
    }
    if (PrintTree != null)
    {
      using (TPrintDlgForm PrintDlgForm = new TPrintDlgForm(null, PrintTree))
      {
        PrintDlgForm.PrintOutTreeFrame.InitColors(ColorStyleUnit.TColorStyle.GetEndlessActiveCellColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme), ColorStyleUnit.TColorStyle.GetEndlessActiveRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme));
        PrintDlgForm.ShowModal();
      }
    }
    else CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(TErrMsgKind.ekOK, 6247, "Det er ingenting å skrive ut.", "", "");
  }
  
  #pragma warning disable 109
  /// <summary>
  /// Unlike the other constructor, this one sets up no tree frame, print tree or settings folder.
  /// </summary>
  [Elrevia.Delphi.TIdentifierAttribute("CreateNew")]
  public TPrintDlgForm(global::System.ComponentModel.Component AOwner, int Dummy = 0, Elrevia.Vcl.TCustomForm.CustomFormOptions Options = 0)
    : base(AOwner, Dummy, Options)
  {
  }
  #pragma warning restore 109
  
  /// <summary>
  /// Shows the save-PDF dialog with the bureau flag raised and a default name taken from the
  /// storage file with a .pdf extension. It returns true only when the dialog is confirmed and the
  /// chosen name is not empty. The flag is lowered again in the finally block.
  /// </summary>
  private static bool TryGetBureauPdfFileName(ref PdfExportContext Context)
  {
    bool Result;
    Result = false;
    try
    {
      if (Context.AuditStorageUnit.IsBureauFile)
      {
        SavePdfDialogUnit.TSavePdfDialog.IsBureauReady = true;
        Context.ExportSettings.FileName = Elrevia.Vcl.Units.SysUtils.ChangeFileExt(Elrevia.Vcl.Units.SysUtils.ExtractFileName(Context.AuditStorageUnit.FileName), ".pdf");
        if (SavePdfDialogUnit.TSavePdfDialog.ShowDlg(Context.ExportSettings, RePaths.Units.RePaths.GetPDFExportPath(true), false) && !string.IsNullOrEmpty(Context.ExportSettings.FileName)) Result = true;
      }
    }
    finally
    {
      SavePdfDialogUnit.TSavePdfDialog.IsBureauReady = false;
    }
    return Result;
  }
  
}
} // end of namespace PrintDlgUnit
