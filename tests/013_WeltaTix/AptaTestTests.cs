// The APTA test page of an audit file (the Danish tree's item "APTA-test" opens it in the main window): the page shows
// the program's test questions (AptaTestQuestions.xml) in its grid; run on the file's journal entries (its hit list),
// a question's rejected entries become its result and the grid's count, and the page's conclusion reaches the model;
// the page's printout is written to PDF by the print dialog's export; a new question is filled in its dialog and runs.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AccountsManagerInterfaceUnit;
using AptaTestTypesUnit;
using AuditStorageUnit;
using Elrevia.Delphi;
using MvAptaTestFrameUnit;
using MvNavigationTreeUnit;
using PrintTreeUnit;
using Xunit;

namespace WeltaTix.Tests
{
  [Collection("AuditApp")]
  public class AptaTestTests
  {
    readonly StartedAuditApp FStarted;
    public AptaTestTests(StartedAuditApp Started) { FStarted = Started; }

    static void Post(IAccountsManager AM, IJournal Journal, string Id, DateTime Date, params object[] AccountAmounts)
    {
      IJournalEntry Entry = AM.NewJournalEntry();
      Entry.SetJournalUniqueId(Journal.GetUniqueId());
      Entry.SetJournalEntryId(Id);
      Entry.SetJournalEntryDate((TDateTime)Date);
      AM.AddOrModifyJournalEntry(Entry);
      for (int I = 0; I < AccountAmounts.Length; I += 2)
      {
        ILedgerEntry Line = AM.NewLedgerEntry(Entry);
        Line.SetAccountUniqueId(AM.GetAccount((string)AccountAmounts[I]).GetUniqueId());
        Line.SetAmount(Convert.ToDecimal(AccountAmounts[I + 1]));
        AM.AddOrModifyLedgerEntry(Line, I / 2);
      }
    }

    /// <summary>The test file with a financial year 2024 whose journal holds a sale with 25 % VAT, one without VAT and a
    /// large cash payment.</summary>
    TAuditStorageUnit OpenFileWithJournal(string Name)
    {
      string FileName = Path.Combine(FStarted.Dir, Name);
      File.Copy(AuditAppStartTests.DataFile("Revisionstest.wka"), FileName);
      TAuditStorageUnit Unit = AuditAppStartTests.Answering(new System.Collections.Generic.List<string>(), () => FStarted.App.ReadAll(FileName));
      // the program's questions, as the storage unit reads them beside the program (the test host is the program here)
      Unit.AptaQueryManager.LoadTestQuestionsFromFile(AuditAppStartTests.DataFile("../AptaTestQuestions.xml"));
      CompDataUnit.TCompData.SetFinancialYear(Unit, "2024-01-01", "2024-12-31", 1);
      IAccountsManager AM = Unit.AccountsManager;
      AM.ClearAndNewFinancialYear(null, (TDateTime)new DateTime(2024, 1, 1), (TDateTime)new DateTime(2024, 12, 31));
      foreach (string Id in new[] { "1010", "5810", "5820", "6910" })
      {
        IAccount Account = AM.NewAccount();
        Account.AccountId = Id;
        AM.AddOrModifyAccount(Account);
      }
      IJournal Journal = AM.NewJournal("A");
      AM.AddOrModifyJournal(Journal);
      Post(AM, Journal, "1", new DateTime(2024, 3, 1), "1010", -1000, "6910", -250, "5810", 1250);
      Post(AM, Journal, "2", new DateTime(2024, 5, 1), "1010", -2000, "5810", 2000);
      Post(AM, Journal, "3", new DateTime(2024, 6, 1), "5820", -15000, "5810", 15000);
      return Unit;
    }

    [Fact]
    public void TestQuestionsRunOnTheJournalAndThePagePrints()
    {
      TAuditStorageUnit Unit = OpenFileWithJournal("Apta.wka");
      TMvAptaTestFrame Page = OpenPage(Unit);
      TAptaTestQueries Questions = Unit.AptaQueryManager.TestQuestions;
      Assert.Equal(3, Questions.Count);
      Assert.Equal(Questions.Count + 1, Page.TestQuestionsStringGrid.RowCount);
      Assert.Equal("Bilag med salg, hvor salgsmomsen ikke er 25 % af salget.", Page.TestQuestionsStringGrid.get_Cells(0, 1));
      Assert.Equal("-", Page.TestQuestionsStringGrid.get_Cells(2, 1));

      Page.GenerateHitListMenuItemClick(null);
      TAptaTestQueryResult Result = default(TAptaTestQueryResult);
      Assert.True(Questions.get_Items(0).GetResult(ref Result));
      Assert.Equal(2, Result.NumberOfJournalEntries);              // the two sales
      Assert.Equal(1, Result.NumberOfJournalEntriesAfterSampling); // the one without VAT
      Assert.Equal("1", Page.TestQuestionsStringGrid.get_Cells(10, 1));
      Assert.True(Questions.get_Items(1).GetResult(ref Result));
      Assert.Equal(1, Result.NumberOfJournalEntriesAfterSampling); // the cash payment of 15.000
      Assert.True(Questions.get_Items(2).GetResult(ref Result));
      Assert.Equal(0, Result.NumberOfJournalEntries);              // no salaries

      Page.ConclusionTextMvMemo.Text = "Ingen bemærkninger";
      Assert.Equal("Ingen bemærkninger", ((MvModelUnit.TStrMd)Page.AptaTestModelView.GetModel("conclusion-memo")).Value);

      TPrintTreeRoot Tree = BuildPrintTreeUnit.Units.BuildPrintTreeUnit.BuildPrtTree(Unit);
      Find(Tree, "APTA-test").NumberOfPrintOuts = 1;
      var Settings = new PdfExportSettingsUnit.TPdfExportSettings { FileName = Path.Combine(FStarted.Dir, "Apta.pdf") };
      var Options = new PdfGeneratorUnit.TPdfExportOptions(Settings);
      RePaths.Units.RePaths.SetIfPageBreaks(true);
      PrintDlgUnit.TPrintDlgForm.ExportPdf(Unit, Tree, ref Settings, ref Options);
      Assert.True(PdfSharpCore.Pdf.IO.PdfReader.Open(Settings.FileName, PdfSharpCore.Pdf.IO.PdfDocumentOpenMode.ReadOnly).PageCount >= 1);
    }

    /// <summary>The page of the tree item "APTA-test" as the main window shows it.</summary>
    static TMvAptaTestFrame OpenPage(TAuditStorageUnit Unit)
    {
      TItemMd Item = TItemMd.FindNodeItem("APTA-test", Unit);
      AuditAppStartTests.Answering(new System.Collections.Generic.List<string>(), () => { Item.Execute(); return 0; });
      Control View = (Control)CYVEVIAViewManagerUnit.TMEPViewManager.ActiveView.GetInstance();
      return View.Controls.Cast<Control>().SelectMany(C => C.Controls.OfType<TMvAptaTestFrame>()).Single();
    }

    [Fact]
    public void ANewQuestionIsEditedInItsDialogAndRuns()
    {
      TMvAptaTestFrame Page = OpenPage(OpenFileWithJournal("AptaNy.wka"));
      Timer Tm = new Timer { Interval = 200 };
      Tm.Tick += (s, e) =>
      {
        var F = Application.OpenForms.OfType<AptaTestQueryFormUnit.TAptaTestQueryForm>().FirstOrDefault(Fm => Fm.Visible);
        if (F == null) return;
        Tm.Stop();
        F.DescriptionEdit.Text = "Store indbetalinger i banken";
        F.BaseAccountsEdit.Text = "5800-5899";
        F.DebitCreditComboBox.ItemIndex = 1;
        F.SmallestSumBaseAccountEdit.Text = "10000";
        F.OkButton.PerformClick();
      };
      Tm.Start();
      try { Page.NewTestButtonClick(null); } finally { Tm.Dispose(); }
      Assert.Equal(5, Page.TestQuestionsStringGrid.RowCount);
      Assert.Equal("Store indbetalinger i banken", Page.TestQuestionsStringGrid.get_Cells(0, 4));
      Assert.Equal("+", Page.TestQuestionsStringGrid.get_Cells(2, 4));

      Page.GenerateHitListMenuItemClick(null);
      Assert.Equal("1", Page.TestQuestionsStringGrid.get_Cells(10, 4)); // of the bank's three debits only 15.000 is large

      // a standard question deleted from the file is taken back through the shell's dialog
      TAptaTestQueries Questions = FStarted.App.ActiveStorageUnit.AptaQueryManager.TestQuestions;
      string Deleted = Questions.get_Items(0).Caption;
      Page.TestQuestionsStringGrid.Row = 1;
      Page.DeleteTestButtonClick(null);
      Tm = new Timer { Interval = 200 };
      Tm.Tick += (s, e) =>
      {
        var D = Application.OpenForms.OfType<WeltaTix.Dialogs.SelectDeletedAptaTestQueriesDlg.SelectDeletedAptaTestQueriesDlg>().FirstOrDefault(Fm => Fm.Visible);
        if (D == null) return;
        Tm.Stop();
        D.QueriesCheckListBox.set_Checked(0, true);
        D.OkButton.PerformClick();
      };
      Tm.Start();
      // the program's folder is the test host's here: the program's question file is beside the tests
      CyveviaSystemTypes.TMEPGlobal Global = CyveviaSystemTypes.TMEPGlobal.GetInstance();
      string ProgramPath = Global.ProgramPath;
      Global.ProgramPath = Path.GetDirectoryName(typeof(AptaTestTests).Assembly.Location) + Path.DirectorySeparatorChar;
      try { Page.UndeleteSystemQueriesClick(null); } finally { Tm.Dispose(); Global.ProgramPath = ProgramPath; }
      Assert.Equal(Deleted, Questions.get_Items(Questions.Count - 1).Caption);

      // the test report: made into a document of the file, which the options menu then offers
      Tm = new Timer { Interval = 200 };
      Tm.Tick += (s, e) => Application.OpenForms.OfType<ReportNameFormUnit.TReportNameForm>().FirstOrDefault(Fm => Fm.Visible)?.OkButton.PerformClick();
      Tm.Start();
      try { Page.GenerateTestReportButtonClick(null); } finally { Tm.Dispose(); }
      Page.GenerateTestReportOptionPopupMenuPopup(null);
      Assert.Equal(1, Page.ShowReportMenuItem.Count);
      Assert.StartsWith("Test rapport", Page.ShowReportMenuItem.get_Items(0).Caption);
    }

    static TPrintNode Find(TPrintNode Node, string Caption)
    {
      if (Node.Caption == Caption) return Node;
      for (int I = 0; I < Node.Count; I++)
      {
        TPrintNode Found = Find(Node.get_Items(I), Caption);
        if (Found != null) return Found;
      }
      return null;
    }
  }
}
