// Pages of an audit file opened from its navigation tree (TItemMd.Execute shows the page's view in the main window): the
// page opens with its controls, and a value typed into a control is in the page's model (and, written to the file's
// XML and read back, still there).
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
  public class FramePagesATests
  {
    readonly StartedAuditApp FStarted;
    static TAuditStorageUnit FFile;

    public FramePagesATests(StartedAuditApp Started) { FStarted = Started; }

    /// <summary>The test audit file, opened once by the started application.</summary>
    TAuditStorageUnit File()
    {
      if (FFile == null)
      {
        string FileName = Path.Combine(FStarted.Dir, "SiderA.wka");
        System.IO.File.Copy(Path.Combine(Path.GetDirectoryName(typeof(FramePagesATests).Assembly.Location), "Data", "Revisionstest.wka"), FileName, true);
        FFile = AuditAppStartTests.Answering(new System.Collections.Generic.List<string>(), () => FStarted.App.ReadAll(FileName));
      }
      return FFile;
    }

    /// <summary>Opens the page of the tree item of Caption (see OpenItem).</summary>
    T OpenPage<T>(string Caption) where T : Control
    {
      TMvFormItemMd Item = TItemMd.FindNodeItem(Caption, File()) as TMvFormItemMd;
      Assert.NotNull(Item);
      return OpenItem<T>(Item);
    }

    /// <summary>Opens the page of a form item (of a page the Danish tree does not hold) made in the file.</summary>
    T OpenNewItem<T>(string FormMdStr, string Caption, string Guid) where T : Control
    {
      TMvFormItemMd Item = new TMvFormItemMd(FormMdStr, Caption, 0, Guid, false, false, TItemType.itForm, true);
      MvUtilsUnit.TMvUtil.AddModel(File(), "/root", Item);
      return OpenItem<T>(Item);
    }

    /// <summary>Executes Item (its page shown in the main window) and gives the page (of type T).</summary>
    T OpenItem<T>(TMvFormItemMd Item) where T : Control
    {
      TAuditStorageUnit Unit = File();
      AuditAppStartTests.Answering(new System.Collections.Generic.List<string>(), () => { Item.Execute(); return 0; });
      T Page = Find<T>((Control)AuditAppUnit.Units.AuditAppUnit.NewMainForm);
      Assert.NotNull(Page);
      return Page;
    }

    static T Find<T>(Control Parent) where T : Control
    {
      foreach (Control C in Parent.Controls)
      {
        T Found = C as T ?? Find<T>(C);
        if (Found != null) return Found;
      }
      return null;
    }

    /// <summary>The value at Address of the models written to XML and read back.</summary>
    static string ReadBack(string Address)
    {
      TModelManager Manager = FFile.ModelManager;
      MemoryStream Stream = new MemoryStream();
      Manager.SaveToStream("2021.1B", Stream, null);
      Stream.Position = 0;
      TModelManager Loaded = new TModelManager(null);
      Loaded.LoadFromStream("2021.1B", Stream);
      return Loaded.GetModelWithAddress(Address).ValueAsString();
    }

    [Fact]
    public void CompanyDescriptionPagesShowTheirFormsControlsAndKeepWhatIsTyped()
    {
      var Business = OpenPage<MvCompanyDescriptionViewUnit.TMvCompanyDescriptionFrame>("Virksomhed og forretningsdrift");
      Assert.Same(Business.Company_TabSheet, Business.PageControl.ActivePage);
      Business.MvMemo1.Text = "Cykelhandel";
      Business.MvCheckBox1.Checked = true;
      string Address = Business.DescriptionModelView.BaseAddress;
      Assert.Equal("Cykelhandel", ((TStrMd)Business.DescriptionModelView.GetModel("businessgoal-memo")).Value);
      Assert.True(((TBoolMd)Business.DescriptionModelView.GetModel("add-to-pm-business")).Value);
      Assert.Equal("Cykelhandel", ReadBack(Address + "/businessgoal-memo"));

      var Principles = OpenPage<MvCompanyDescriptionViewUnit.TMvCompanyDescriptionFrame>("Regnskabsprincipper og øvrige problemstillinger");
      Assert.Same(Principles.Bookkeeping_Text_TabSheet, Principles.PageControl.ActivePage);
      Principles.FiscalMvMemo.Text = "Sambeskatning";
      Assert.Equal("Sambeskatning", ((TStrMd)Principles.DescriptionModelView.GetModel("tax-issues")).Value);

      var It = OpenPage<MvCompanyDescriptionViewUnit.TMvCompanyDescriptionFrame>("IT-systemer");
      Assert.Same(It.ITPanel_TabSheet, It.PageControl.ActivePage);
      It.HardwareMvMemo.Text = "Bærbare";
      Assert.Equal("Bærbare", ((TStrMd)It.DescriptionModelView.GetModel("hardware-memo")).Value);
    }

    [Fact]
    public void ProcessPagesShowTheirControlsAndKeepWhatIsTyped()
    {
      var Sale = OpenPage<MvRoutineDescriptionViewUnit.TMvRoutineDescriptionFrame>("Salg");
      Assert.Same(Sale.ProcessPageTabSheet, Sale.PageControl.ActivePage);
      Assert.True(Sale.ShowDetailsMvCheckBox.Checked);
      Sale.WalkThroughMvMemo.Text = "Ordre, faktura, betaling";
      Assert.Equal("Ordre, faktura, betaling", ((TStrMd)Sale.DescriptionModelView.GetModel("walk-through-text")).Value);
      Assert.Equal("Ordre, faktura, betaling", ReadBack(Sale.DescriptionModelView.BaseAddress + "/walk-through-text"));

      var It = OpenPage<MvRoutineDescriptionViewUnit.TMvRoutineDescriptionFrame>("Generelle IT-kontroller");
      Assert.False(It.TabSet.Visible);
      It.ObservationsTextMvMemo.Text = "Ingen";
      Assert.Equal("Ingen", ((TStrMd)It.DescriptionModelView.GetModel("observations")).Value);
    }

    [Fact]
    public void PlanningPagesShowTheirControlsAndKeepWhatIsTyped()
    {
      var Budget = OpenNewItem<MvPlanning_BudgetViewUnit.TMvPlanning_BudgetFrame>("TMvBudgetPlanningModel", "Budget", "{7A1C2E44-0B1D-4C55-9E3A-6F2B8D9C1E01}");
      Assert.True(Budget.BudgetMvEndless.GridModel.RowCount() > 0);
      Budget.MvMemo1.Text = "Som sidste år";
      Assert.Equal("Som sidste år", ((TStrMd)Budget.PlanningModelView.GetModel("annotations")).Value);

      var Control = OpenNewItem<MvPlanning_EvaluationOfInternalControlViewUnit.TMvPlanning_EvaluationOfInternalControlFrame>("TMvEvalOfInternalControlPlanningModel", "Intern kontrol", "{7A1C2E44-0B1D-4C55-9E3A-6F2B8D9C1E02}");
      Assert.NotNull(Control.InternalControlTextMvMemo.Parent);
      Assert.Equal("Intern kontrol", ((TStrMd)Control.PlanningModelView.GetModel("caption-label")).Value);

      var Risk = OpenPage<MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.TEvaluationOfMaterialityAndRiskFrame>("Anslået risiko");
      Assert.True(Risk.PostMvEndless.GridModel.RowCount() > 0);
      Assert.Equal(Risk.PostMvEndless.GridModel.RowCount() + 1, Risk.PostMvEndless.Rows);
      // a post chosen in the grid is the one last visited (its note and account claims shown)
      TAuditStorageUnit Active = FStarted.App.ActiveStorageUnit;
      Active.LastVisitedPost = "-";
      Elrevia.Vcl.TRect Cell = Risk.PostMvEndless.CellRect(0, 1);
      typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
        .Invoke(Risk.PostMvEndless, new object[] { new MouseEventArgs(MouseButtons.Left, 1, Cell.Left + 2, Cell.Top + 2, 0) });
      Assert.NotEqual("-", Active.LastVisitedPost);
      Risk.HideRowsWithoutBalanceMvCheckBox.Checked = true;
      Assert.True(((TBoolMd)Risk.PlanningModelView.GetModel("hide-posts-without-balance")).Value);
    }

    [Fact]
    public void TopPanelShowsThePagesApprovalsAndKeepsWhatIsTyped()
    {
      var Page = OpenPage<MvCompanyDescriptionViewUnit.TMvCompanyDescriptionFrame>("Interessegrupper og rammevilkår");
      var Top = Find<TopPanelFrameUnit.TTopPanel_Frame>(Page.MainTopPanel);
      Assert.NotNull(Top);
      var Sign = Top.Controls.Cast<Control>().SelectMany(C => C.Controls.Cast<Control>()).OfType<MvModelViewControlsUnit.TStrMvEdit>().First(E => E.Address == "approved-by-sign");
      Sign.Text = "AB";
      Sign.UpdateModel();
      Assert.Equal("AB", ((TStrMd)Page.DescriptionModelView.GetModel("approved-by-sign")).Value);

      var Consider = OpenNewItem<MvRoutineDescriptionConsiderFrameUnit.TMvRoutineDescriptionConsiderFrame>("TMvRoutineDescriptionConsiderModel", "Overvejelser", "{7A1C2E44-0B1D-4C55-9E3A-6F2B8D9C1E03}");
      Assert.NotNull(Find<TopPanelFrameUnit.TTopPanel_Frame>(Consider));

      AuditAppStartTests.Answering(new System.Collections.Generic.List<string>(), () => { AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewManager.ShowView(File().AuditManager.InsertEmptyModel(), null); return 0; });
      Assert.NotNull(Find<EmptyViewUnit.TEmptyFrame>((Control)AuditAppUnit.Units.AuditAppUnit.NewMainForm));
    }
  }
}
