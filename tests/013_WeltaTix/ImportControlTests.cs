// The shell's import checks and reports on an audit file opened in the started application: the unknown ledger entries of a year
// (its accounts' change not given by their ledger entries) found and printed; the SAF-T import control's journal info
// (numbers missing and given twice) and its check of journal entries that do not balance, shown in the import control
// dialog (Cancel stops the import); the import control printout of the tree's "Grundlæggende kontroller" (the node the
// Danish conversion adds) printed through the print node the shell's factory makes; the developer's model dump; the client register refused by its licence.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AccountsManagerInterfaceUnit;
using AuditStorageUnit;
using CyveviaReportUnit;
using Elrevia.Delphi;
using ISieImportControlServiceUnit;
using WeltaTix.Modules.Imports.Saft;
using WeltaTix.Modules.Imports.Sie;
using Xunit;

namespace WeltaTix.Tests
{
  [Collection("AuditApp")]
  public class ImportControlTests
  {
    readonly StartedAuditApp FStarted;
    public ImportControlTests(StartedAuditApp Started) { FStarted = Started; }

    /// <summary>A copy of Data/Revisionstest.wka opened in the application, with a financial year.</summary>
    TAuditStorageUnit AuditFile()
    {
      string FileName = Path.Combine(FStarted.Dir, "Kontrol" + Guid.NewGuid().ToString("N") + ".wka");
      File.Copy(AuditAppStartTests.DataFile("Revisionstest.wka"), FileName);
      TAuditStorageUnit Unit = AuditAppStartTests.Answering(new List<string>(), () => FStarted.App.ReadAll(FileName));
      if (Unit.AccountsManager.GetLastXFinancialYearList(1).GetCount() == 0)
        Unit.FinancialYears.AddFinancialYear(new TDateTime(new DateTime(2025, 1, 1)), new TDateTime(new DateTime(2025, 12, 31)));
      return Unit;
    }

    static string Texts(TCyveviaReport Report)
    {
      Report.InitReport();
      return string.Join(" ", Report.PageColl.SelectMany(P => P.Header.Concat(P.Body)).SelectMany(R => R.ColumnColl).OfType<TPrnTextObj>().Select(T => T.Text));
    }

    [Fact]
    public void UnknownLedgerEntriesOfAYearAreFoundAndPrinted()
    {
      TAuditStorageUnit Unit = AuditFile();
      IAccountsManager AM = Unit.AccountsManager;
      int Year = Unit.GetFinancialYearUniqueId(0);
      IAccount Account = AM.NewAccount();
      Account.AccountId = "8910";
      Account.SetAccountName("Ukendt konto");
      AM.AddOrModifyAccount(Account);
      IBalance Balance = Account.GetFinancialYearBalance(Year) ?? ((AccountsManagerUnit.TAccountsManager)AM).NewBalance(Account.GetUniqueId(), Year);
      Balance.SetOpening(1000m);
      Balance.SetClosing(1500m);
      AM.AddOrModifyBalance(Balance);

      IJournal Journal = AM.NewJournal("U");
      AM.AddOrModifyJournal(Journal);
      IJournalEntry Entry = AM.NewJournalEntry();
      Entry.SetJournalUniqueId(Journal.GetUniqueId());
      Entry.SetJournalEntryId("1");
      Entry.SetJournalEntryDate(Unit.FinancialYears.get_FinancialYears(0).GetStartDate());
      AM.AddOrModifyJournalEntry(Entry);
      ILedgerEntry Ledger = AM.NewLedgerEntry(Entry);
      Ledger.SetAccountUniqueId(Account.GetUniqueId());
      Ledger.SetAmount(300m);
      AM.AddOrModifyLedgerEntry(Ledger, 0);

      Assert.Equal(200m, (decimal)Account.GetFinancialYearBalance(Year).GetUnknownLedgerEntries());
      Assert.True(WeltaTix.Modules.Imports.Sie.UnknownLedgerEntriesReport.CheckIfUnknownLedgersExist(Unit));
      string Printed = Texts(new WeltaTix.Modules.Imports.Sie.UnknownLedgerEntriesReport(Unit.GetDataProvider(), "Ukendte posteringer", "", Unit));
      Assert.Matches("8910 Ukendt konto \\S+ 200[,.]00 300[,.]00", Printed);
    }

    class LedgerEntry : Cyvevia.Utils.Exchange.Interfaces.IExchangeLedgerEntry { public double Amount { get; set; } }
    class JournalEntry : List<Cyvevia.Utils.Exchange.Interfaces.IExchangeLedgerEntry>, Cyvevia.Utils.Exchange.Interfaces.IExchangeJournalEntry
    {
      public string JournalEntryNo { get; set; }
      public string Text { get; set; }
    }
    class Journals : List<Cyvevia.Utils.Exchange.Interfaces.IExchangeJournalEntry>, Cyvevia.Utils.Exchange.Interfaces.IExchangeJournals { }

    [Fact]
    public void SaftImportControlListsGapsAndDoublesAndStopsOnAnUnbalancedEntry()
    {
      SaftImportControl Control = new SaftImportControl();
      IJournalImportInfo Info = Control.GetJournalInfoList("I", 800, 800, 4, 8, new List<string> { "1", "2", "2", "6", "8" }).Single();
      Assert.Equal(new[] { "1", "8" }, new[] { Info.IntervallStart, Info.IntervallEnd });
      Assert.Equal(new[] { "3-5", "7" }, Info.MissingJournalEntryIds);
      Assert.Equal(new[] { "2" }, Info.DoubbleJournalEntryIds);

      JournalEntry Unbalanced = new JournalEntry { JournalEntryNo = "1", Text = "Salg" };
      Unbalanced.Add(new LedgerEntry { Amount = 100 });
      Unbalanced.Add(new LedgerEntry { Amount = -50 });
      List<string> Listed = null;
      Timer T = new Timer { Interval = 200 };
      T.Tick += (s, e) =>
      {
        SieImportControlDlg Dlg = Application.OpenForms.OfType<SieImportControlDlg>().FirstOrDefault(F => F.Visible);
        if (Dlg == null) return;
        T.Stop();
        Listed = Dlg.ErrorLists[TSieImportControlTabIndex.siciJournalEntryNotBalanced].Items.Cast<string>().ToList();
        Dlg.CancelButton.PerformClick();
      };
      T.Start();
      List<TSieImportError> Errors = new List<TSieImportError>();
      bool GoOn;
      try { GoOn = Control.CheckJournalEntriesBalances("saft.xml", Errors, AuditFile(), new Journals { Unbalanced }); } finally { T.Dispose(); }
      Assert.False(GoOn);
      Assert.Equal(50m, ((JournalEntryNotBalancedError)Errors.Single()).Diff);
      Assert.Single(Listed);
      Assert.StartsWith("I1 Salg", Listed[0]);
    }

    [Fact]
    public void ImportControlPrintoutOfTheTreeIsPrintedThroughItsPrintNode()
    {
      TAuditStorageUnit Unit = AuditFile();
      // the command node the Danish conversion adds under the analysis (a new file's tree has none)
      MvNavigationTreeUnit.TItemMd Tree = Unit.GetTreeModel(true);
      CountrySpecificDanUnit.TDanCountrySpecific.AddImportControlToItemMd(Tree);
      MvNavigationTreeUnit.TCommandItemMd Item = MvNavigationTreeUnit.TCommandItemMd.FindItemMdFromCommandName("ShowImportControlView", Unit);
      ServiceProviderUnit.TServiceProvider.GetInstance().FactoryPrintNode_Command = new WeltaTix.Classes.PrintNodeFactory();
      try
      {
        SieImportControlPrintNode Node = (SieImportControlPrintNode)Item.FactoryPrintNode();
        Assert.Equal("Grundlæggende kontroller", Node.Caption);
        Node.NumberOfPrintOuts = 1;
        string Pdf = Path.Combine(FStarted.Dir, "kontrol.pdf");
        var Options = new PdfGeneratorUnit.TPdfExportOptions(new PdfExportSettingsUnit.TPdfExportSettings { FileName = Pdf });
        var Generator = ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance();
        Assert.True(Generator.StartExportJob(PdfGeneratorUnit.TPdfGenerator.Id(), Options));
        RePrintTreeClassUnit.Units.RePrintTreeClassUnit.PrintTreeStatus = RePrintTreeClassUnit.TPrintTreePrintingStatus.ptsNormal; // as the print dialog's export
        try { Node.PrintNode(false); } finally { Generator.EndExportJob(); }
        // one page (PdfSharpCore's reader refuses the file's outline of a caption with "æ", so the page tree is read as text)
        Assert.Contains("/Type /Pages\n/Count 1\n", File.ReadAllText(Pdf).Replace("\r", ""));
        Assert.Contains("Ingen SIE eller fil import", Texts(new SieImportControlReport(Unit.GetDataProvider(), Unit)));
      }
      finally
      {
        ServiceProviderUnit.TServiceProvider.GetInstance().FactoryPrintNode_Command = null;
        Tree.RemoveModel(Item);
      }
    }

    [Fact]
    public void ModelIsDumpedAndTheClientRegisterIsRefused()
    {
      string Dump = AuditFormMdUnit.TAuditFormMd.DumpModelToFile(AuditFile());
      try { Assert.Equal("mv-model", System.Xml.Linq.XDocument.Load(Dump).Root.Name.LocalName); }
      finally { File.Delete(Dump); }

      List<string> Shown = new List<string>();
      Assert.False(AuditAppStartTests.Answering(Shown, () => ExecuteExternalUnit.TExecuteExternal.StartClientProgram()));
      Assert.Single(Shown);
    }
  }
}
