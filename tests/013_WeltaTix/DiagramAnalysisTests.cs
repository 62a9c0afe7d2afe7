// The diagram analysis from the start (TWeltaTixAuditApp.Start): a new audit file's accounts (two years of monthly
// sales) give the engine its months through the accounts database's SQL; the result page opens from its tree item in the
// conclusion with its controls and draws the sales diagram of the accounts under the net sales row (put there as the
// rows' template would: the templates are not in the tree); its printout writes the diagram into a PDF. The head page
// "Diagramanalyse" lists its graph pages and keeps its conclusion.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AccountsManagerInterfaceUnit;
using AuditAppUnit;
using AuditStorageUnit;
using Diagram_AnalysisEngineUnit;
using Elrevia.Delphi;
using MvDiagram_AnalysisFrameUnit;
using MvNavigationTreeUnit;
using Xunit;

namespace WeltaTix.Tests
{
  [Collection("AuditApp")]
  public class DiagramAnalysisTests
  {
    const string NetSalesRow = "{C76F6EFB-E59F-4CD2-B0BC-C1DF20928065}";
    readonly TAuditApp FApp;
    readonly string FDir;

    public DiagramAnalysisTests(StartedAuditApp Started) { FApp = Started.App; FDir = Started.Dir; }

    /// <summary>Years 2023 and 2024; each month a sale of 1000 + the month's number (credit 3000, debit 1000).</summary>
    static void AddSales(TAuditStorageUnit File)
    {
      IAccountsManager AM = File.AccountsManager;
      CompDataUnit.TCompData.SetFinancialYear(File, "2024-01-01", "2024-12-31", 1);
      CompDataUnit.TCompData.SetFinancialYear(File, "2023-01-01", "2023-12-31", 2);
      foreach (int Year in new[] { 2023, 2024 })
        AM.ClearAndNewFinancialYear(null, new TDateTime(new DateTime(Year, 1, 1)), new TDateTime(new DateTime(Year, 12, 31)));
      foreach (string Id in new[] { "1000", "3000" })
      {
        IAccount A = AM.NewAccount();
        A.AccountId = Id;
        AM.AddOrModifyAccount(A);
      }
      IJournal Journal = AM.NewJournal("A");
      AM.AddOrModifyJournal(Journal);
      for (int M = 0; M < 24; M++)
      {
        IJournalEntry Entry = AM.NewJournalEntry();
        Entry.SetJournalUniqueId(Journal.GetUniqueId());
        Entry.SetJournalEntryDate(new TDateTime(new DateTime(2023 + M / 12, M % 12 + 1, 15)));
        AM.AddOrModifyJournalEntry(Entry);
        foreach (var Posting in new[] { Tuple.Create("1000", 1), Tuple.Create("3000", -1) })
        {
          ILedgerEntry Line = AM.NewLedgerEntry(Entry);
          Line.SetAccountUniqueId(AM.GetAccount(Posting.Item1).GetUniqueId());
          Line.SetAmount(Posting.Item2 * (1000 + M % 12 + 1));
          AM.AddOrModifyLedgerEntry(Line, -1);
        }
      }
      var Rows = File.IncomeStatementVisualRowManager;
      Rows.DataRowManager.AddRow(null, new AccountRows.TDataRow { ID = NetSalesRow, Caption = "Nettoomsætning", AllowAccounts = true }, -1);
      Rows.AddAccountRow((CustomVisualRows.TCustomVisualRow)Rows.Root.get_Children(0), "3000", "Salg", 0, 0);
    }

    static IEnumerable<TItemMd> Items(TItemMd Item)
    {
      yield return Item;
      for (int I = 0; I < Item.ModelCount(); I++)
        if (Item.GetModel(I) is TItemMd Child)
          foreach (TItemMd M in Items(Child)) yield return M;
    }

    [Fact]
    public void ResultPageDrawsTheSalesOfTheFileAccountsAndPrintsThem()
    {
      Assert.True(AuditAppStartTests.Answering(new List<string>(), () => FApp.NewAppDocument()), "new");
      TAuditStorageUnit AuditFile = FApp.ActiveStorageUnit;
      AddSales(AuditFile);

      // the engine's months, from the accounts database
      var Engine = TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance;
      TDateTime First = TDiagramAnalysEngine.GetFirstPeriod(Engine, AuditFile.AccountsManager, "3000");
      Assert.Equal(new DateTime(2023, 1, 1), First.ToDateTime());
      var Months = TDiagramAnalysEngine.GatherData_Difference_ToDiagram(Engine, AuditFile.AccountsManager, "3000", First);
      Assert.Equal(24, Months.Count);
      Assert.Equal(-1002m, ((TDiagramData)Months[13]).AccSummary.Value);
      Assert.Equal("24", ((TDiagramData)Months[13]).Year);
      Assert.Equal(-1001m - 1002m, ((TDiagramData)TDiagramAnalysEngine.GatherData_Total_ToDiagram(Engine, AuditFile.AccountsManager, "3000", First)[1]).AccSummary.Value);

      // the result page from its tree item: the sales of each twelve months
      TMvFormItemMd Item = (TMvFormItemMd)Items(AuditFile.GetTreeModel(true)).Single(I => I.Caption == "Resultat");
      List<string> Shown = new List<string>();
      AuditAppStartTests.Answering(Shown, () => { Item.Execute(); return true; });
      Assert.Empty(Shown);
      Control View = (Control)CYVEVIAViewManagerUnit.TMEPViewManager.ActiveView.GetInstance();
      TMvDiagram_AnalysisFrame Page = Assert.IsType<TMvDiagram_AnalysisFrame>(View.Controls.Cast<Control>().SelectMany(C => C.Controls.Cast<Control>()).Single());
      Assert.NotNull(Page.ConclusionTextMvMemo.Parent);
      MvModelUnit.ModelNode Sales = Item.FormDataNeeded().GetModelWithAddress("diagram-list").GetModel(0).GetModel(0);
      MvModelUnit.ModelNode Points = Sales.GetModelWithAddress("coordinate-list");
      Assert.Equal(13, Points.ModelCount());
      Assert.Equal(12 * 1000 + 78, MvUtilsUnit.TMvUtil.GetFloatModelValue(Points.GetModel(0), "coordinate-value"));
      Assert.True(Page.PolynomialDiagramImage.Picture.Width > 0, "drawn");

      // the printout: the diagram into a PDF
      string Pdf = Path.Combine(FDir, "Diagram.pdf");
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PdfGeneratorUnit.TPdfGenerator).TypeHandle);
      var Generator = ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance();
      Assert.True(Generator.StartExportJob(PdfGeneratorUnit.TPdfGenerator.Id(), new PdfGeneratorUnit.TPdfExportOptions(new PdfExportSettingsUnit.TPdfExportSettings { FileName = Pdf })));
      try { FApp.Reports.Print(Item, CyveviaSystemTypes.TReportBehaviour.rbPrint, 1); } finally { Generator.EndExportJob(); }
      Assert.Contains("/Subtype /Image", File.ReadAllText(Pdf, Encoding.GetEncoding(28591)));

      // the head page: the graph pages under it in its checklist; its conclusion (what its printout prints) reaches the model
      TMvFormItemMd Head = (TMvFormItemMd)Items(AuditFile.GetTreeModel(true)).Single(I => I.Caption == "Diagramanalyse");
      AuditAppStartTests.Answering(Shown, () => { Head.Execute(); return true; });
      View = (Control)CYVEVIAViewManagerUnit.TMEPViewManager.ActiveView.GetInstance();
      var HeadPage = Assert.IsType<MvDiagram_AnalysisHeadFrameUnit.TMvDiagram_AnalysisHeadFrame>(View.Controls.Cast<Control>().SelectMany(C => C.Controls.Cast<Control>()).Single());
      Assert.Equal(new[] { "Resultat", "Bruttoavance", "Likviditet", "Gennemgang" }, HeadPage.FormCheckList_Panel.Controls[0].Controls.OfType<Elrevia.Vcl.TCheckListBox>().Single().Items.Cast<object>().Select(O => O.ToString()));
      HeadPage.ConclusionTextMvMemo.Text = "Ingen afvigelser";
      Assert.Equal("Ingen afvigelser", ((MvModelUnit.TStrMd)Head.FormDataNeeded().GetModelWithAddress("conclusion-memo")).Value);
    }
  }
}
