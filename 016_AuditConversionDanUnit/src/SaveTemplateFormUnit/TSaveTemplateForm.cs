/*
 * Runs a modal dialog for choosing the name under which a template is saved. GetMallFiles lists
 * the existing templates for the metadata's template type and law, and clicking one copies its
 * name into the edit box. On closing with OK, a trimmed name that matches an existing template,
 * ignoring case, asks whether to overwrite. Yes records that template's file in FileName; No keeps
 * the dialog open. The static ShowDlg sets the caption and metadata, shows the form, and returns
 * true with the edited metadata and file name only for a modal result of 1.
 */
namespace SaveTemplateFormUnit
{
using HelpSystemUnit;
using Elrevia.Delphi;
using ReportTypesUnit;
using AuditAppRes;
using BaseAppStorageUnit;
using FileInfoUnit;
using RePrintTreeClassUnit.Units;
using TigerConnectionUnit.Units;
using PrintTreeUnit;
using AuditAppUnit.Units;
using RePaths.Units;
using StructuredInfoUnit;
using MailComponentUnit;
using ReportGeneratorManagerUnit;
using ReportLayoutDescriptionsUnit;
using TemplatesUnit;
using ECTemplateCreationUnit;
using FIUtilUnit;
using PdfExportSettingsUnit.Units;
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

public partial class TSaveTemplateForm : Elrevia.Vcl.TForm
{
  public Elrevia.Vcl.TListBox MallNameListBox;
  public Elrevia.Vcl.TEdit NameEdit;
  public Elrevia.Vcl.TLabel NameLabel;
  public Elrevia.Vcl.TButton SaveButton;
  public Elrevia.Vcl.TButton CancelButton;
  public Elrevia.Vcl.TButton HelpButton;
  public Elrevia.Vcl.TBevel Bevel1;
  /// <summary>
  /// Set through MetaData before the form is shown. FormShow seeds the edit box from Name,
  /// GetMallFiles filters by TemplateType and LawOfTemplate, and FormCloseQuery writes the chosen
  /// name back.
  /// </summary>
  internal TemplatesUnit.TTemplateMetaDataRec FMetaData;
  /// <summary>
  /// Owned by the form. It is replaced on each GetMallFiles call and freed in FormDestroy. Its
  /// entries are TTemplateFile objects in the same order as the list box items.
  /// </summary>
  internal Elrevia.Vcl.TObjectList FFileList;
  /// <summary>
  /// Stays empty unless the user agrees to overwrite an existing template, in which case it holds
  /// that template's file name.
  /// </summary>
  internal string FFileName;
  #pragma warning disable 109
  public new void MallNameListBoxClick(object Sender)
  {
    // ItemIndex is -1 when nothing is selected, so a click on empty space leaves the edit box
    // unchanged.
    if (MallNameListBox.ItemIndex >= 0) NameEdit.Text = MallNameListBox.Items[MallNameListBox.ItemIndex];
  }
  #pragma warning restore 109
  
  #pragma warning disable 109
  public new void NameEditChange(object Sender)
  {
    // The name is trimmed before its length is checked. A name made only of spaces, such as "   ",
    // therefore gives 0 and keeps Save disabled.
    SaveButton.Enabled = (Elrevia.Vcl.Units.SysUtils.Trim(NameEdit.Text)?.Length ?? 0) > 0;
  }
  #pragma warning restore 109
  
  #pragma warning disable 109
  public new void FormDestroy(object Sender)
  {
    FFileList.Free();
  }
  #pragma warning restore 109
  
  #pragma warning disable 109
  public new void HelpButtonClick(object Sender) { HelpSystemUnit.THelpSystem.ShowHelp("SaveTemplate_DLG"); }
  #pragma warning restore 109
  
  #pragma warning disable 109
  /// <summary>
  /// The existing templates are loaded before the current name is shown and selected.
  /// NameEditChange is then called directly so the Save button matches the seeded name.
  /// </summary>
  public new void FormShow(object Sender)
  {
    GetMallFiles();
    NameEdit.Text = FMetaData.Name;
    NameEdit.SelectAll();
    NameEditChange(null);
  }
  #pragma warning restore 109
  
  #pragma warning disable 109
  /// <summary>
  /// Runs only the overwrite check for an OK close. Each template whose name matches the trimmed
  /// entry triggers a question: Yes takes its file name, No sets CanClose to false. For example,
  /// typing " Budget " when "budget" exists asks once.
  /// </summary>
  public new void FormCloseQuery(object Sender, ref bool CanClose)
  {
    FFileName = "";
    if (ModalResult == TModalResult.mrOk)
    {
      for (int i = 0, stop = FFileList.Count - 1; i <= stop; i++)
      if (Elrevia.Vcl.Units.SysUtils.AnsiSameText((FFileList[i] as TemplatesUnit.TTemplateFile).TemplateMetaDataRec.Name, Elrevia.Vcl.Units.SysUtils.Trim(NameEdit.Text)))
      if (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(219, "Rapporten finnes allerede. Vil du overskrive?", TAskMsgBtn.AskMsgBtnYesNo) == TAskMsgResult.AskMsgYes) FFileName = (FFileList[i] as TemplatesUnit.TTemplateFile).FileName;
      else CanClose = false;
      // The metadata name is set from the text as typed, without trimming, whenever the result is
      // OK.
      FMetaData.Name = NameEdit.Text;
    }
  }
  #pragma warning restore 109
  
  #pragma warning disable 109
  /// <summary>
  /// Key code 112 with an empty shift state opens the same help topic as the Help button.
  /// </summary>
  public new void FormKeyDown(object Sender, ref ushort Key, Elrevia.Vcl.TShiftState Shift)
  {
    if (Key == 112 && Shift == 0)
    HelpButtonClick(Sender);
  }
  #pragma warning restore 109
  
  #pragma warning disable 109
  public new void FormCreate(object Sender)
  {
    FFileList = null;
  }
  #pragma warning restore 109
  
  #pragma warning disable 109
  /// <summary>
  /// Frees the previous list and clears the box before loading the matching templates. This keeps
  /// the list box entries and FFileList aligned one-to-one.
  /// </summary>
  internal void GetMallFiles()
  {
    FFileList.Free();
    MallNameListBox.Clear();
    FFileList = TemplatesUnit.TTemplateHandler.GetTemplateList(FMetaData.TemplateType, FMetaData.LawOfTemplate);
    for (int i = 0, stop = FFileList.Count - 1; i <= stop; i++)
    {
      MallNameListBox.Items.Add((FFileList[i] as TemplatesUnit.TTemplateFile).TemplateMetaDataRec.Name);
    }
  }
  #pragma warning restore 109
  
  [global::System.ComponentModel.Browsable(false)]
  public TemplatesUnit.TTemplateMetaDataRec MetaData { get { return FMetaData; } set { FMetaData = value; } }
  
  [global::System.ComponentModel.Browsable(false)]
  public string FileName { get { return FFileName; } }
  
  /// <summary>
  /// Sets the caption from the template type and sets LawOfTemplate on the caller's metadata. The
  /// caller's MetaData and FileName change only when the dialog closes with a modal result of 1.
  /// The form is disposed on every path.
  /// </summary>
  [Elrevia.Delphi.TMethodAttribute(4)]
  public static bool ShowDlg(SaveTemplateFormRef Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ref TemplatesUnit.TTemplateMetaDataRec MetaData, ref string FileName)
  {
    bool Result;
    Result = false;
    using (TSaveTemplateForm SaveTemplateForm = new TSaveTemplateForm(null))
    {
      SaveTemplateForm.MetaData = MetaData;
      SaveTemplateForm.Caption = TemplatesUnit.TTemplateHandler.GetTextOnSaveTemplateDlg(MetaData.TemplateType);
      MetaData.LawOfTemplate = TemplatesUnit.TTemplateHandler.GetLawOfTemplate(AppStorageUnit, MetaData.TemplateType);
      if (SaveTemplateForm.ShowModal() == 1)
      {
        MetaData = SaveTemplateForm.MetaData;
        FileName = SaveTemplateForm.FileName;
        Result = true;
      }
    }
    return Result;
  }
  
  #pragma warning disable 109
  /// <summary>
  /// Adds nothing to the base form. FFileList is set up in FormCreate and filled when the form is
  /// shown.
  /// </summary>
  public TSaveTemplateForm(global::System.ComponentModel.Component AOwner)
    : base(AOwner)
  {
  }
  #pragma warning restore 109
  
  #pragma warning disable 109
  [Elrevia.Delphi.TIdentifierAttribute("CreateNew")]
  public TSaveTemplateForm(global::System.ComponentModel.Component AOwner, int Dummy = 0, Elrevia.Vcl.TCustomForm.CustomFormOptions Options = 0)
    : base(AOwner, Dummy, Options)
  {
  }
  #pragma warning restore 109
  
}
} // end of namespace SaveTemplateFormUnit
