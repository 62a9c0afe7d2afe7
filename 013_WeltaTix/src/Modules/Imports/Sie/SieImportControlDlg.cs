// SieImportControlDlg (the shell's import control view, not in the tree): the errors the import control found in a file,
// on one tab per check (opening and closing balances, the file's years, account types, vouchers given twice, years not
// balancing, journal entries not balancing), opened on the tab asked for. Import goes on with the import; Cancel (or
// Close, when the errors only are shown) stops it.
using System.Collections.Generic;
using System.Windows.Forms;
using BaseAppStorageUnit;
using Elrevia.Vcl;
using ISieImportControlServiceUnit;
using WeltaTix.Properties;

namespace WeltaTix.Modules.Imports.Sie
{
   public class SieImportControlDlg : TForm
   {
      public TPageControl ErrorsPageControl;
      public readonly Dictionary<TSieImportControlTabIndex, ListBox> ErrorLists = new Dictionary<TSieImportControlTabIndex, ListBox>();
      public TButton ImportButton;
      public TButton CancelButton;

      public SieImportControlDlg() : base(null) { }

      protected override void CreateComponents()
      {
         Text = Resources.SieImportControlView_Title;
         ClientWidth = 640;
         ClientHeight = 400;
         StartPosition = FormStartPosition.CenterParent;
         ErrorsPageControl = new TPageControl(this) { Left = 8, Top = 8, Width = 624, Height = 344 };
         string[] captions = { Resources.SieImportControlView_SieOpeningTest_TabCaption, Resources.SieImportControlView_SieClosingTest_TabCaption,
            Resources.SieImportControlView_SieFileYear_TabCaption, Resources.SieImportControlView_SieKTYP_TabCaption,
            Resources.SieImportControlView_DuplicatedVouchers_TabCaption, Resources.SieImportControlView_IncorrectBalance_TabCaption,
            Resources.SieImportControlView_JournalEntryNotBalanced_TabCaption };
         for (int i = 0; i < captions.Length; i++)
         {
            TTabSheet sheet = new TTabSheet(this) { Caption = captions[i], PageControl = ErrorsPageControl };
            ListBox list = new ListBox { Dock = DockStyle.Fill };
            sheet.Controls.Add(list);
            ErrorLists[(TSieImportControlTabIndex)i] = list;
         }
         ImportButton = new TButton(this) { Caption = Resources.SieImportControlView_Import, ModalResult = TModalResult.mrOk, Left = 472, Top = 364 };
         CancelButton = new TButton(this) { Caption = Resources.SieImportControlView_CancelButton, ModalResult = TModalResult.mrCancel, Left = 556, Top = 364 };
         Controls.AddRange(new Control[] { ErrorsPageControl, ImportButton, CancelButton });
         ((Form)this).CancelButton = CancelButton;
      }

      /// <summary>The tab that lists an error.</summary>
      public static TSieImportControlTabIndex TabOf(TSieImportError error)
      {
         if (error is SieBalanceImportError) return TSieImportControlTabIndex.siciIncorrectBalance;
         if (error is JournalEntryNotBalancedError) return TSieImportControlTabIndex.siciJournalEntryNotBalanced;
         if (error is SieAccountImportError) return ((SieAccountImportError)error).ControlTab;
         return TSieImportControlTabIndex.siciNotSet;
      }

      /// <summary>Shows the errors; true when the user goes on with the import (never when cancelWhenError: then the
      /// errors are only shown).</summary>
      public static bool ShowDlg(List<TSieImportError> errorList, TBaseAppStorageUnit appStorageUnit, string fileName, bool cancelWhenError, TSieImportControlTabIndex startTab)
      {
         SieImportControlDlg dlg = new SieImportControlDlg();
         try
         {
            dlg.Text = Resources.SieImportControlView_Title + " - " + fileName;
            foreach (TSieImportError error in errorList)
            {
               TSieImportControlTabIndex tab = TabOf(error);
               if (tab != TSieImportControlTabIndex.siciNotSet)
                  dlg.ErrorLists[tab].Items.Add(error.ToString());
            }
            if (startTab != TSieImportControlTabIndex.siciNotSet)
               dlg.ErrorsPageControl.SelectedIndex = (int)startTab;
            if (cancelWhenError)
            {
               dlg.ImportButton.Visible = false;
               dlg.CancelButton.Caption = Resources.SieImportControlView_CloseButton;
            }
            return dlg.ShowModal() == (int)TModalResult.mrOk && !cancelWhenError;
         }
         finally
         {
            dlg.Free();
         }
      }
   }
}
