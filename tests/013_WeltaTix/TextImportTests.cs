// The text import (TNoTextImportForm.ShowDlg, as 013's ImportTextFileCommand runs it on the open audit file): a
// semicolon file is chosen in the file dialog, its columns are taken as account number, name and this year's amount,
// the years it needs are added, and the accounts and their closing balances reach the audit file's accounts.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WeltaTix.Tests
{
  [Collection("AuditApp")]
  public class TextImportTests
  {
    readonly StartedAuditApp FStarted;
    public TextImportTests(StartedAuditApp Started) { FStarted = Started; }

    static System.Collections.Generic.IEnumerable<Control> All(Control Parent)
    {
      foreach (Control C in Parent.Controls) { yield return C; foreach (Control Child in All(C)) yield return Child; }
    }

    [Fact]
    public void AccountsAndBalancesOfATextFileReachTheAuditFile()
    {
      string File_ = Path.Combine(FStarted.Dir, "saldo.csv");
      File.WriteAllLines(File_, new[] { "1010;Kasse;1000,50", "2010;Bank;-500,00", "3010;Salg;-500,50" });
      AuditStorageUnit.TAuditStorageUnit Unit = FStarted.App.ActiveStorageUnit;
      // the file's year, as the template guide sets it (the accounts manager keeps it too)
      if (Unit.AccountsManager.GetLastXFinancialYearList(1).GetCount() == 0)
        Unit.FinancialYears.AddFinancialYear(new Elrevia.Delphi.TDateTime(new DateTime(2025, 1, 1)), new Elrevia.Delphi.TDateTime(new DateTime(2025, 12, 31)));
      bool Imported = false;
      Timer T = new Timer { Interval = 200 };
      T.Tick += (s, e) =>
      {
        Form F = Application.OpenForms.Cast<Form>().LastOrDefault(Fm => Fm.Visible);
        if (F is UpdateFinancialYearFormUnit.TUpdateFinancialYearForm Years) Years.OkButton.PerformClick();
        else if (F is NoTextImportFormUnit.TNoTextImportForm Import && Import.ListView.Items.Count == 3) Import.ImportButton.PerformClick();
        else if (F != null && F.GetType().Name == "MessageBoxForm") F.Controls.OfType<Button>().First(B => B.Text.Replace("&", "") == "Yes" || B.Text == "OK").PerformClick();
        else if (F != null && F.Text == "Open")
        {
          Control[] Cs = All(F).ToArray();
          Cs.OfType<ComboBox>().First(C => C.DropDownStyle == ComboBoxStyle.DropDown).Text = File_;
          Cs.OfType<Button>().First(C => C.Text.Replace("&", "") == "Open").PerformClick();
        }
      };
      T.Start();
      try { Imported = NoTextImportFormUnit.TNoTextImportForm.ShowDlg(Unit); }
      finally { T.Dispose(); }

      Assert.True(Imported);
      AccountsManagerInterfaceUnit.IAccountsManager AM = Unit.AccountsManager;
      Assert.Equal("Kasse", AM.GetAccount("1010").GetAccountName());
      int Year = AM.GetLastXFinancialYearList(1).GetFinancialYear(0).GetUniqueId();
      Assert.Equal(1000.50m, (decimal)AM.GetAccount("1010").GetFinancialYearBalance(Year).GetClosing());
      Assert.Equal(-500.50m, (decimal)AM.GetAccount("3010").GetFinancialYearBalance(Year).GetClosing());
    }
  }
}
