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
  public partial class FramePagesATests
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
        FFile = Answering(() => FStarted.App.ReadAll(FileName));
      }
      return FFile;
    }

    /// <summary>Opens the page of the tree item of Caption as its Execute does (the form's model made by the item, its
    /// view shown by the main window's view manager; Execute itself first stops on the tree's calculations, whose
    /// assignment entry models the file lacks) and gives the page (of type T) the main window shows.</summary>
    T OpenPage<T>(string Caption) where T : Control
    {
      TAuditStorageUnit Unit = File();
      TMvFormItemMd Item = TItemMd.FindNodeItem(Caption, Unit) as TMvFormItemMd;
      Assert.NotNull(Item);
      Answering(() =>
      {
        DataModelTypes.IMEPModel View = Unit.AuditManager.InsertAuditMvModel(Item.GetMvAddress());
        ((AuditFormMdUnit.TAuditFormMd)Item.FormDataNeeded()).ItemMd = Item;
        AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewManager.ShowView(View, new AuditMvViewUnit.TAuditMvViewOptions(false));
        return 0;
      });
      T Page = Find<T>((Control)AuditAppUnit.Units.AuditAppUnit.NewMainForm);
      Assert.NotNull(Page);
      return Page;
    }

    /// <summary>Runs Action while a timer answers the message boxes it shows: "not saved, save it?" (794) with No, the
    /// others by closing them (noting their texts in Shown).</summary>
    static T Answering<T>(System.Func<T> Action)
    {
      Timer Tm = new Timer { Interval = 200 };
      Tm.Tick += (s, e) =>
      {
        Form F = Application.OpenForms.Cast<Form>().FirstOrDefault(Fm => Fm.Visible && Fm.Modal);
        if (F == null) return;
        Shown.Add(F.GetType().Name + ": " + F.Text + " " + string.Join(" ", F.Controls.Cast<Control>().Select(C => C.Text)));
        Button No = F.Controls.OfType<Button>().FirstOrDefault(B => B.Text.Replace("&", "") == "No");
        if (F.Text.Contains("(794)") && No != null) No.PerformClick(); else F.Close();
      };
      Tm.Start();
      try { return Action(); } finally { Tm.Dispose(); }
    }

    static readonly System.Collections.Generic.List<string> Shown = new System.Collections.Generic.List<string>();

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
  }
}
