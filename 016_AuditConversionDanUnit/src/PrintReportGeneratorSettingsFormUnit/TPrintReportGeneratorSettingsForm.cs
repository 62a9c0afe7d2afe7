/*
 * Modal dialog where the user picks one report kind with radio buttons and either previews it or
 * turns it into a document. Both buttons build a TReportGeneratorSettings through InitSettings,
 * which maps the checked button to report flags and a header. Preview sends it to the print
 * generator. Document renders it to a temporary RTF file and creates a document from that, or
 * creates an empty document directly. FormShow adjusts which kinds are visible according to the
 * country-specific object in storage, the idle handler keeps the buttons' enabled state in step
 * with the selection, and FAppStorageUnit must be set before showing, as ShowDlg does.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace PrintReportGeneratorSettingsFormUnit {
  [TUnitName("PrintReportGeneratorSettingsFormUnit")]
  public partial class TPrintReportGeneratorSettingsForm : TForm {
    public global::Elrevia.Vcl.TLabel Label1;
    public global::Elrevia.Vcl.TRadioButton LetterToBoardRadioButton;
    public global::Elrevia.Vcl.TButton PreviewButton;
    public global::Elrevia.Vcl.TButton DocumentButton;
    public global::Elrevia.Vcl.TButton CancelButton;
    public global::Elrevia.Vcl.TRadioButton RiskRadioButton;
    public global::Elrevia.Vcl.TApplicationEvents ApplicationEvents;
    public global::Elrevia.Vcl.TRadioButton ASMReportRadioButton;
    public global::Elrevia.Vcl.TRadioButton SRMReportRadioButton;
    public global::Elrevia.Vcl.TRadioButton CompleteRadioButton;
    public global::Elrevia.Vcl.TRadioButton PMRadioButton;
    public global::Elrevia.Vcl.TRadioButton EmptyDocumentRadioButton;
    /// <summary>
    /// Storage used for settings, metadata and document creation; the form neither creates nor
    /// frees it.
    /// </summary>
    internal global::BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
    public void PreviewButtonClick(object Sender) {
      // The hourglass cursor is pushed for the whole operation and popped in the finally block, so
      // an exception still restores the previous cursor.
      global::ScreenCursorStackUnit.TScreenCursorStack.PushScreenCursor(TCursor.crHourGlass);
      try {
        global::AuditReportGeneratorUnit.TReportGeneratorSettings Settings;
        Settings = new global::AuditReportGeneratorUnit.TReportGeneratorSettings();
        try {
          this.InitSettings(Settings);
          global::PrintReportGeneratorUnit.TPrintReportGenerator.Print(global::PrintReportGeneratorUnit.TPrintReportGenerator.PrintReportGeneratorClassRef.Instance,FAppStorageUnit,Settings,default(global::CyveviaSystemTypes.TReportBehaviour),1);
        }
        finally {
          Settings.Free();
        }
      }
      finally {
        global::ScreenCursorStackUnit.TScreenCursorStack.PopScreenCursor();
      }
    }
    public void DocumentButtonClick(object Sender) {
      global::ScreenCursorStackUnit.TScreenCursorStack.PushScreenCursor(TCursor.crHourGlass);
      try {
        // The empty-document choice bypasses the report generator: no settings and no RTF file,
        // only a document captioned from the item found by the fixed GUID, with an empty RTF path.
        if (EmptyDocumentRadioButton.Checked) {
          global::MvNavigationTreeUnit.TItemMd ItemMd;
          ItemMd = global::MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{FE88E72E-E591-4B6D-9645-8498FC79E12E}",FAppStorageUnit);
          global::AuditWpRoutinesUnit.TWpRoutines.CreateWpFromRtfFile(FAppStorageUnit,true,ItemMd.Caption,false,"",GetSelectedCaption(this));
          global::AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("Create document",EmptyDocumentRadioButton.Caption,"","");
        }
        else {
          global::AuditReportGeneratorUnit.TReportGeneratorSettings Settings;
          Settings = new global::AuditReportGeneratorUnit.TReportGeneratorSettings();
          try {
            string RtfFileName;
            // The report is written to a fresh temp file, from which the documents below are
            // created.
            RtfFileName = global::CyveviaSystemUtils.TFileUtils.GetTempFileName(true,"");
            this.InitSettings(Settings);
            if (global::PrintReportGeneratorUnit.TPrintReportGenerator.CreateRtf(global::PrintReportGeneratorUnit.TPrintReportGenerator.PrintReportGeneratorClassRef.Instance,FAppStorageUnit,Settings,RtfFileName)) {
              // Stores the next letter-to-board index as the value in Settings plus one; for
              // example, 2 is saved as "3".
              if (Settings.LetterToBoardReport)
                ((global::AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).SetMetadataValue(global::BaseAppStorageUnit.TReMetaData.mdLetterToBoardIndex,SysUtils.IntToStr(Settings.LetterToBoardIndex + 1));
              // ItemMd is only looked up for the letter or PM choice, and the document caption
              // then comes from it; the other kinds below use Settings.ReportHeader as caption.
              global::MvNavigationTreeUnit.TItemMd ItemMd = null;
              if (LetterToBoardRadioButton.Checked) {
                ItemMd = global::MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{5B7D90CD-745D-4382-A9B3-B7E001B930FE}",FAppStorageUnit);
                global::AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("Create document",LetterToBoardRadioButton.Caption,"","");
              };
              if (PMRadioButton.Checked) {
                ItemMd = global::MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{FE88E72E-E591-4B6D-9645-8498FC79E12E}",FAppStorageUnit);
                global::AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("Create document",PMRadioButton.Caption,"","");
              };
              if (ItemMd != null
                && LetterToBoardRadioButton.Checked)
                global::AuditWpRoutinesUnit.TWpRoutines.CreateWpFromRtfFile(FAppStorageUnit,true,ItemMd.Caption,false,RtfFileName,"");
              if (ItemMd != null
                && PMRadioButton.Checked)
                global::AuditWpRoutinesUnit.TWpRoutines.CreateWpFromRtfFile(FAppStorageUnit,true,ItemMd.Caption,false,RtfFileName,GetSelectedCaption(this));
              if (RiskRadioButton.Checked) {
                global::AuditWpRoutinesUnit.TWpRoutines.CreateWpFromRtfFile(FAppStorageUnit,true,Settings.ReportHeader,false,RtfFileName,"");
                global::AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("Create document",RiskRadioButton.Caption,"","");
              };
              // These three kinds share one creation call and differ only in the analytics event
              // sent.
              if (ASMReportRadioButton.Checked
                || SRMReportRadioButton.Checked
                || CompleteRadioButton.Checked)
                global::AuditWpRoutinesUnit.TWpRoutines.CreateWpFromRtfFile(FAppStorageUnit,true,Settings.ReportHeader,false,RtfFileName,"");
              if (ASMReportRadioButton.Checked)
                global::AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("Create document",ASMReportRadioButton.Caption,"","");
              if (SRMReportRadioButton.Checked)
                global::AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("Create document",SRMReportRadioButton.Caption,"","");
              if (CompleteRadioButton.Checked)
                global::AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("Create document",CompleteRadioButton.Caption,"","");
              // The temp file is removed only on this path, after CreateRtf succeeded.
              SysUtils.DeleteFile(RtfFileName);
            }
            else
              global::CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(global::CYVEVIAMessagesUnit.TErrMsgKind.msgError,4513,global::AuditBasicUnit.TAuditBasic.GetMsgText(1388),"","");
          }
          finally {
            Settings.Free();
          }
        }
      }
      finally {
        global::ScreenCursorStackUnit.TScreenCursorStack.PopScreenCursor();
      }
    }
    /// <summary>
    /// Runs whenever the application goes idle, so the enabled state follows the selection without
    /// per-button handlers. Preview is off for the empty document, which InitSettings maps to no
    /// report.
    /// </summary>
    public void ApplicationEventsIdle(object Sender, ref bool Done) {
      this.DocumentButton.Enabled = true;
      this.PreviewButton.Enabled = !EmptyDocumentRadioButton.Checked;
    }
    public void FormShow(object Sender) {
      // PM is always unchecked and hidden; Risk is moved to the letter's position and the letter
      // to PM's former position.
      PMRadioButton.Checked = false;
      PMRadioButton.Visible = false;
      this.RiskRadioButton.Top = LetterToBoardRadioButton.Top;
      this.LetterToBoardRadioButton.Top = this.PMRadioButton.Top;
      // For TSveCountrySpecific storage the three memo kinds are hidden and unchecked, and the
      // width is set to 320 logical pixels scaled by screen DPI, giving 480 at 144 DPI.
      if (((global::AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).CountrySpecific is global::CountrySpecificSveUnit.TSveCountrySpecific) {
        ASMReportRadioButton.Checked = false;
        ASMReportRadioButton.Visible = false;
        SRMReportRadioButton.Checked = false;
        SRMReportRadioButton.Visible = false;
        CompleteRadioButton.Checked = false;
        CompleteRadioButton.Visible = false;
        this.Width = (int)System.Math.Round(320 * global::Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch/(double)96);
      }
      else if (((global::AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).CountrySpecific is global::CountrySpecificDanUnit.TDanCountrySpecific) {
        // For TDanCountrySpecific the two memo kinds are shown; any other country object keeps the
        // designed visibility.
        ASMReportRadioButton.Visible = true;
        SRMReportRadioButton.Visible = true;
      };
    }
    /// <summary>
    /// The first checked button in this chain decides; if none matches, as with the empty document,
    /// Settings keeps its defaults.
    /// </summary>
    internal void InitSettings(global::AuditReportGeneratorUnit.TReportGeneratorSettings Settings) {
      if (RiskRadioButton.Checked) {
        Settings.SumOfRisksReport = true;
        Settings.ReportHeader = "Registrerede risici";
      }
      else if (PMRadioButton.Checked) {
        Settings.Statuses = global::AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM;
        Settings.ReportHeader = "Revisornotat";
      }
      else if (LetterToBoardRadioButton.Checked) {
        Settings.Statuses = global::AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard;
        Settings.LetterToBoardReport = true;
        // The current letter index is read from storage metadata and parsed with StrToInt, so the
        // stored value must be a whole number.
        Settings.LetterToBoardIndex = SysUtils.StrToInt(((global::AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).GetMetadataValue(global::BaseAppStorageUnit.TReMetaData.mdLetterToBoardIndex));
        Settings.ReportHeader = "Ledelsesbrev";
      }
      else if (ASMReportRadioButton.Checked) {
        Settings.ASMReport = true;
        Settings.ReportHeader = "Planlægningsmemo";
      }
      else if (SRMReportRadioButton.Checked) {
        Settings.SRMReport = true;
        Settings.ReportHeader = "Sammenfattende memo";
      }
      else if (CompleteRadioButton.Checked) {
        Settings.CompleteReport = true;
        // The complete report uses its button caption as header, unlike the fixed headers above.
        Settings.ReportHeader = CompleteRadioButton.Caption;
      };
    }
    /// <summary>
    /// Creates the form with no owner and sets storage before ShowModal, since FormShow and the
    /// click handlers read it; the form is freed after it closes.
    /// </summary>
    public static void ShowDlg(global::BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) {
      TPrintReportGeneratorSettingsForm PrintReportGeneratorSettingsForm;
      PrintReportGeneratorSettingsForm = new TPrintReportGeneratorSettingsForm(null);
      try {
        PrintReportGeneratorSettingsForm.FAppStorageUnit = AppStorageUnit;
        PrintReportGeneratorSettingsForm.ShowModal();
      }
      finally {
        PrintReportGeneratorSettingsForm.Free();
      }
    }
    public TPrintReportGeneratorSettingsForm(global::System.ComponentModel.Component AOwner) : base(AOwner) {}
    [TIdentifier("CreateNew")]
    public TPrintReportGeneratorSettingsForm(global::System.ComponentModel.Component AOwner, [DefaultParameterValue(0)]int Dummy, [In, DefaultParameterValue(default(global::Elrevia.Vcl.TCustomForm.CustomFormCreateOption))]global::Elrevia.Vcl.TCustomForm.CustomFormCreateOption a) : base(AOwner,Dummy,a) {}
    /// <summary>
    /// Returns the caption of the first button that is both visible and checked, in the order empty
    /// document, PM, letter. For any other choice it returns an empty string, so Risk gives "".
    /// </summary>
    private static string GetSelectedCaption([In]TPrintReportGeneratorSettingsForm Self) {
      string result;
      result = "";
      if (Self.EmptyDocumentRadioButton.Visible && Self.EmptyDocumentRadioButton.Checked)
        result = Self.EmptyDocumentRadioButton.Caption;
      else if (Self.PMRadioButton.Visible && Self.PMRadioButton.Checked)
        result = Self.PMRadioButton.Caption;
      else if (Self.LetterToBoardRadioButton.Visible && Self.LetterToBoardRadioButton.Checked)
        result = Self.LetterToBoardRadioButton.Caption;
      return result;
    }
  }
}
