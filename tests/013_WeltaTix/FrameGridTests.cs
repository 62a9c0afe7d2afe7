// The Mv grids of pages opened from an audit file's tree: a row is deleted (Ctrl+Delete) as the page's delete handler
// answers, and the account-claim column shows the claims' short names.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AuditStorageUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using Xunit;

namespace WeltaTix.Tests
{
  [Collection("AuditApp")]
  public class FrameGridTests
  {
    readonly StartedAuditApp FStarted;

    public FrameGridTests(StartedAuditApp Started) { FStarted = Started; }

    static T Find<T>(Control Parent) where T : Control
    {
      foreach (Control C in Parent.Controls)
      {
        T Found = C as T ?? Find<T>(C);
        if (Found != null) return Found;
      }
      return null;
    }

    static T Open<T>(TMvFormItemMd Item) where T : Control
    {
      AuditAppStartTests.Answering(new System.Collections.Generic.List<string>(), () => { Item.Execute(); return 0; });
      return Find<T>((Control)AuditAppUnit.Units.AuditAppUnit.NewMainForm);
    }

    /// <summary>Presses Ctrl+Delete in Grid, answering the message box asked with Answer.</summary>
    static void CtrlDelete(MvEndlessControlUnit.TMvEndless Grid, string Answer)
    {
      Timer Tm = new Timer { Interval = 200 };
      Tm.Tick += (s, e) =>
      {
        Form F = Application.OpenForms.Cast<Form>().FirstOrDefault(Fm => Fm.Visible && Fm.GetType().Name == "MessageBoxForm");
        if (F != null) F.Controls.OfType<Button>().First(B => B.Text.Replace("&", "") == Answer).PerformClick();
      };
      Tm.Start();
      try
      {
        typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
          .Invoke(Grid, new object[] { new KeyEventArgs(Keys.Delete | Keys.Control) });
      }
      finally { Tm.Dispose(); }
    }

    [Fact]
    public void GridRowIsDeletedAsThePageAnswersAndClaimsShowTheirShortNames()
    {
      string FileName = Path.Combine(FStarted.Dir, "Gitter.wka");
      File.Copy(AuditAppStartTests.DataFile("Revisionstest.wka"), FileName, true);
      TAuditStorageUnit Read = AuditAppStartTests.Answering(new System.Collections.Generic.List<string>(), () => FStarted.App.ReadAll(FileName));
      TMvFormItemMd Item = new TMvFormItemMd("TMvBudgetPlanningModel", "Budget", 0, "{7A1C2E44-0B1D-4C55-9E3A-6F2B8D9C1E11}", false, false, TItemType.itForm, true);
      MvUtilsUnit.TMvUtil.AddModel(Read, "/root", Item);
      var Budget = Open<MvPlanning_BudgetViewUnit.TMvPlanning_BudgetFrame>(Item);
      TCustomGridMd Grid = Budget.BudgetMvEndless.GridModel;
      int Rows = Grid.RowCount();
      ((TStrMd)((TColMd)Grid.FindModel("text", false)).get_Value(Grid.AddRow())).Value = "Ekstra";
      Budget.BudgetMvEndless.Row = Rows + 1;

      CtrlDelete(Budget.BudgetMvEndless, "No");
      Assert.Equal(Rows + 1, Grid.RowCount());
      CtrlDelete(Budget.BudgetMvEndless, "Yes");
      Assert.Equal(Rows, Grid.RowCount());
      Assert.Equal(Rows + 1, Budget.BudgetMvEndless.Rows);
      Assert.DoesNotContain("Ekstra", Enumerable.Range(1, Rows).Select(R => Budget.BudgetMvEndless.GetCellText(1, R)));

      // the audit template's account claims (the file has none): claim "C1", short name "F"
      TMd Template = MvUtilsUnit.TMvUtil.AddModel(Read, "/root/years[1]", new TMd("audit-template"));
      Template.AddModel(new TMd("post-type-list")).AddModel(new MvAuditStepModelsUnit.TPostTypeMd("claims", "Revisionsmål", "{7A1C2E44-0B1D-4C55-9E3A-6F2B8D9C1E12}", false, true))
        .AddModel(new MvAuditStepModelsUnit.TShortStrMd("C1", "Fuldstændighed", "", "F"));
      var Fraud = Open<MvCompanyDescriptionViewUnit.TMvCompanyDescriptionFrame>((TMvFormItemMd)TItemMd.FindNodeItem("Vurdering af risiko for besvigelse", Read));
      TCustomGridMd Risks = Fraud.InherentRiskWithSRMvEndless.GridModel;
      ((TStrMd)((TColMd)Risks.FindModel("accountclaimconnection-str", false)).get_Value(Risks.AddRow())).Value = "C1";
      Assert.Equal("F", Fraud.InherentRiskWithSRMvEndless.GetCellText(3, Risks.RowCount()));
    }
  }
}
