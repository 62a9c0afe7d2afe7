/*
 * Runs a modal chooser for the kind of closing-accounts import, then asks for the source file that
 * the chosen kind needs. ShowDlg builds the dialog, sets which radio buttons are shown and maps
 * the checked button to a TClosingAccImport value. Each value goes to its own file picker: the SIE
 * file reader for SIE and 00A, a file selection form for bureau files, or a standard open dialog
 * for BKS files. The picked name comes back through FileName. The result is true only when a
 * non-empty name was obtained, and the dialog and helper objects are freed in finally blocks.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace ClosingAccImpDlgUnit
{
  [TUnitName("ClosingAccImpDlgUnit")]
  public partial class TClosingAccImportDlg : TForm
  {
    public TRadioButton impBKS_RadioButton;
    public TRadioButton impBUREAU_RadioButton;
    public TRadioButton imp00A_RadioButton;
    public TButton OkButton;
    public TButton CancelButton;
    public TRadioButton impSIE_RadioButton;
    /// <summary>
    /// Returns false with FileName empty when the dialog is not confirmed, when no option is
    /// checked, when the bureau is not available, or when the picker gives back no name. BureauUsed
    /// shows the bureau option and OnlyClosingAcc hides the 00A option.
    /// </summary>
    [TMethod(4u)]
    public static bool ShowDlg(TClosingAccImportDlg.DlgClassMarker Self, out string FileName, bool BureauUsed, [DefaultParameterValue(false)] bool OnlyClosingAcc)
    {
      bool ShowDlg;
      TClosingAccImportDlg Dlg = new TClosingAccImportDlg(null);
      FileSelectionDlgUnit.TFileSelectionSettings fileSettings;
      TStringList slFilter;
      ShowDlg = false;
      fileSettings = null;
      FileName = "";
      Dlg.impBUREAU_RadioButton.Visible = BureauUsed;
      Dlg.imp00A_RadioButton.Visible = !OnlyClosingAcc;
      // When 00A is hidden but bureau is shown, the bureau button moves into 00A's place so the
      // list has no gap.
      if (Dlg.imp00A_RadioButton.Visible == false && Dlg.impBUREAU_RadioButton.Visible)
        Dlg.impBUREAU_RadioButton.Top = Dlg.imp00A_RadioButton.Top;
      slFilter = new TStringList();
      TClosingAccImport ClosingAccImportType;
      try
      {
        // Only a modal result of 1 goes on to file selection; any other result leaves ShowDlg
        // false.
        if (Dlg.ShowModal() == 1)
        {
          // The checks run in this order, so if several buttons were checked, SIE wins over BKS,
          // BKS over 00A and 00A over bureau.
          if (Dlg.impSIE_RadioButton.Checked)
            ClosingAccImportType = TClosingAccImport.climpSIE;
          else if (Dlg.impBKS_RadioButton.Checked)
            ClosingAccImportType = TClosingAccImport.climpBKS;
          else if (Dlg.imp00A_RadioButton.Checked)
            ClosingAccImportType = TClosingAccImport.climp00A;
          else if (Dlg.impBUREAU_RadioButton.Checked)
            ClosingAccImportType = TClosingAccImport.climpBUREAU;
          else
            ClosingAccImportType = TClosingAccImport.climpNONE;
          try
          {
            if (ClosingAccImportType == TClosingAccImport.climpSIE)
            {
              FileName = SieImportUnit.TSieFileReader.GetFileName(SieImportUnit.TSieImportType.sitDefault);
              if (Elrevia.Delphi.Units.System.WStrCmp(FileName, "") != 0)
                ShowDlg = true;
            }
            else if (ClosingAccImportType == TClosingAccImport.climpBUREAU)
            {
              // The bureau picker needs both a live bureau connection and bureau use; otherwise
              // FileName stays empty and the result stays false.
              if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected() && tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed())
              {
                // These extensions become the filter of the bureau file form. Its settings also
                // carry the end month and year of the fiscal year and the company id number, all
                // read from the active storage unit.
                slFilter.CommaText = ".bks,.pbs,.~bk,.~pb";
                fileSettings = new FileSelectionDlgUnit.TFileSelectionSettings(slFilter, FileSelectionDlgUnit.TFileType.fitBokslutsFiles);
                fileSettings.OnGetFileInfoList = tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.GetFileInfoList;
                fileSettings.FiscalYearEndMonth = CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AuditAppUnit.Units.AuditAppUnit.AuditApp.ForceActiveStorageUnit, 1).Month();
                fileSettings.TaxIncomeYear = CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AuditAppUnit.Units.AuditAppUnit.AuditApp.ForceActiveStorageUnit, 1).Year();
                fileSettings.Ssn = CompDataUnit.TCompData.GetCompanyIdNo(AuditAppUnit.Units.AuditAppUnit.AuditApp.ForceActiveStorageUnit);
                FileName = FileSelectionDlgUnit.TFileSelectionForm.ShowDlg(FileSelectionDlgUnit.TFileSelectionForm.MetaTFileSelectionForm.Instance, fileSettings);
                if (Elrevia.Delphi.Units.System.WStrCmp(FileName, "") != 0)
                  ShowDlg = true;
              }
              else
                FileName = "";
            }
            else if (ClosingAccImportType == TClosingAccImport.climpBKS)
            {
              // The open dialog starts in the stored closing-accounts folder, or in C:\ when none
              // is stored.
              string path = RePaths.Units.RePaths.GetClosingAccSavePathFromRegistry();
              if (Elrevia.Delphi.Units.System.WStrCmp(path, "") == 0)
                path = "C:\\";
              string filename = "";
              int filterindex = 2;
              if (StdDialogUnit.TStdDialog.FileOpenDlg(StdDialogUnit.TStdDialog.FileDialogKind.Instance, "Angiv BKS-filens placering", "", "All files (*.*)|*.*|BKS-filer (*.BKS)|*.bks", 0, 0, ref path, ref filename, ref filterindex))
              {
                // The folder and the name come back separately through ref.
                // IncludeTrailingPathDelimiter adds a separator only when the folder lacks one, so
                // C:\Data plus x.bks gives C:\Data\x.bks.
                FileName = SysUtils.IncludeTrailingPathDelimiter(path) + filename;
                ShowDlg = true;
              }
              else
                FileName = "";
            }
            else if (ClosingAccImportType == TClosingAccImport.climp00A)
            {
              FileName = SieImportUnit.TSieFileReader.GetFileName(SieImportUnit.TSieImportType.sitBokslut);
              if (Elrevia.Delphi.Units.System.WStrCmp(FileName, "") != 0)
                ShowDlg = true;
            }
            else
              FileName = "";
          }
          finally
          {
            slFilter.Free();
            // fileSettings is created only on the bureau path, so it can still be null here.
            fileSettings?.Free();
          }
        }
        else
          ShowDlg = false;
      }
      finally
      {
        // The dialog is freed only after its checked state has been read and the file picked.
        Dlg.Free();
      }
      return ShowDlg;
    }
    public TClosingAccImportDlg(Component AOwner)
      : base(AOwner)
    {
    }

    [TIdentifier("CreateNew")]
    public TClosingAccImportDlg(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(default(TCustomForm.CustomFormCreateOption))] TCustomForm.CustomFormCreateOption CreateOption)
      : base(AOwner, Dummy, CreateOption)
    {
    }
  }
}
