// The planning pages of a new file whose views are not in the tree (the generic checklist page in its checklist view,
// the head and planning pages in the top panel frame with the page's memo, the summary judgement in the checklist
// view, the events pages in the preparation meeting frame): each opens from its tree item with its
// controls (a head page its checklist of the pages under it), and a text typed into its memo is in the page's model at
// the address its printout reads.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AuditAppUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using Xunit;

namespace WeltaTix.Tests
{
  [Collection("AuditApp")]
  public class PlanningPagesTests
  {
    readonly TAuditApp FApp;

    public PlanningPagesTests(StartedAuditApp Started) { FApp = Started.App; }

    static T Find<T>(Control Parent, System.Func<T, bool> Is = null) where T : Control
    {
      foreach (Control C in Parent.Controls)
      {
        T Found = C is T && (Is == null || Is((T)C)) ? (T)C : Find<T>(C, Is);
        if (Found != null) return Found;
      }
      return null;
    }

    [Fact]
    public void EachPlanningPageOfANewFileKeepsWhatIsTypedWhereItsPrintoutReads()
    {
      Assert.True(AuditAppStartTests.Answering(new List<string>(), () => FApp.NewAppDocument()));
      string[,] Pages = {
        { "Opgavevurdering og professionel risiko", "conclusion" }, { "Indledende handlinger", "descriptiontext-memo" },
        { "Uafhængighedsvurdering", "notetext-memo" }, { "Aftalebrev", "observations-previous-audits-text" },
        { "Forhold fra tidligere år", "own-text" }, { "Instruktioner til/fra andre revisorer", "annotations" },
        { "Væsentlige hændelser", "own-text" }, { "Procesbeskrivelse med \"hvad kan gå galt\"", "conclusion-memo" },
        { "Revisionsstrategi/sammenfatning", "annotations" } };
      for (int I = 0; I < Pages.GetLength(0); I++)
      {
        TMvFormItemMd Item = (TMvFormItemMd)TItemMd.FindNodeItem(Pages[I, 0], FApp.ActiveStorageUnit);
        AuditAppStartTests.Answering(new List<string>(), () => { Item.Execute(); return 0; });
        Control Main = (Control)AuditAppUnit.Units.AuditAppUnit.NewMainForm;
        MvModelViewControlsUnit.TMvMemo Memo = Find<MvModelViewControlsUnit.TMvMemo>(Main, M => M.Address == Pages[I, 1]);
        if (I == 1) // a head page's checklist: the pages under it, as its printout lists them
          Assert.Contains("Aftalebrev", Find<Elrevia.Vcl.TCheckListBox>(Main).Items.Cast<string>());
        Memo.Text = "Tekst " + I;
        Assert.Equal("Tekst " + I, ((TStrMd)FApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(Item.GetMvAddress() + "/" + Pages[I, 1])).Value);
      }
      // where the report generator (TPrintReportGenerator) reads the summary judgement and the audit strategy
      Assert.NotNull(FApp.ActiveStorageUnit.ModelManager.GetModelWithAddress("/root/years[1]/summary-judgement/summary-judgement/bottomlist-endless/YNchkbox[1]"));
      Assert.Equal("Tekst 8", ((TStrMd)FApp.ActiveStorageUnit.ModelManager.GetModelWithAddress("/root/years[1]/planning/summary/annotations")).Value);
    }
  }
}
