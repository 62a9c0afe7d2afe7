// ImportInfoDlg (the shell's import info view, not in the tree): after an import, the file imported and its journals
// (series, entry number interval, entries, ledger entries, debit and credit sums, numbers missing and given twice);
// when the import control found errors, Controls shows them (SieImportControlDlg, errors only).
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using AuditStorageUnit;
using Elrevia.Vcl;
using ISieImportControlServiceUnit;
using WeltaTix.Properties;

namespace WeltaTix.Modules.Imports.Sie
{
   public class ImportInfoDlg : TForm
   {
      public TLabel FileLabel;
      public ListView JournalsListView;
      public TButton ControlsButton;
      public TButton CloseButton;
      internal List<TSieImportError> FErrors;
      internal string FFileName;
      internal TAuditStorageUnit FStorageUnit;

      public ImportInfoDlg() : base(null) { }

      protected override void CreateComponents()
      {
         Text = Resources.JournalImportInfo_Title;
         ClientWidth = 760;
         ClientHeight = 360;
         StartPosition = FormStartPosition.CenterParent;
         FileLabel = new TLabel(this) { Left = 8, Top = 8, Width = 744, AutoSize = false };
         JournalsListView = new ListView { Left = 8, Top = 32, Width = 744, Height = 284, View = System.Windows.Forms.View.Details, FullRowSelect = true };
         foreach (string header in new[] { Resources.JournalImportInfo_JournalHeader, Resources.JournalImportInfo_JournalEntriesIntervallHeader,
            Resources.JournalImportInfo_NoOfJournalEntriesHeader, Resources.JournalImportInfo_NoOfLedgerEntriesHeader, Resources.JournalImportInfo_SumDebitHeader,
            Resources.JournalImportInfo_SumCreditHeader, Resources.JournalImportInfo_MissingVouchersHeader, Resources.JournalImportInfo_VoucherDoubletsHeader })
            JournalsListView.Columns.Add(header, 92);
         ControlsButton = new TButton(this) { Caption = Resources.JournalImportInfo_Controls, Left = 588, Top = 326 };
         ControlsButton.OnClick = ControlsButtonClick;
         CloseButton = new TButton(this) { Caption = Resources.JournalImportInfo_Close, ModalResult = TModalResult.mrOk, Left = 672, Top = 326 };
         Controls.AddRange(new Control[] { FileLabel, JournalsListView, ControlsButton, CloseButton });
         this.CancelButton = CloseButton;
      }

      public void ControlsButtonClick(object Sender)
      {
         SieImportControlDlg.ShowDlg(FErrors, FStorageUnit, FFileName, true, TSieImportControlTabIndex.siciNotSet);
      }

      public static void ShowDlg(TAuditStorageUnit storageUnit, List<TSieImportError> errors, string fileName, List<IJournalImportInfo> verificationItems)
      {
         ImportInfoDlg dlg = new ImportInfoDlg();
         try
         {
            dlg.FStorageUnit = storageUnit;
            dlg.FErrors = errors;
            dlg.FFileName = fileName;
            dlg.FileLabel.Caption = Resources.JournalImportInfo_InfoImportedFile + " " + fileName;
            foreach (IJournalImportInfo info in verificationItems)
               dlg.JournalsListView.Items.Add(new ListViewItem(new[] { info.Journal, info.IntervallStart + "-" + info.IntervallEnd,
                  info.NoOfJournalEntries.ToString(), info.NoOfLedgerEntries.ToString(), info.SumDebit.ToString("N2", CultureInfo.CurrentCulture),
                  info.SumCredit.ToString("N2", CultureInfo.CurrentCulture), string.Join(",", info.MissingJournalEntryIds), string.Join(",", info.DoubbleJournalEntryIds) }));
            dlg.ControlsButton.Visible = errors != null && errors.Count > 0;
            dlg.ShowModal();
         }
         finally
         {
            dlg.Free();
         }
      }
   }
}
