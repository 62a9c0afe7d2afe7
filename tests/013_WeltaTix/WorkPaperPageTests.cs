// The work paper page and its audit steps from the start (TWeltaTixAuditApp.Start): a new file gets work paper 14C in
// "Udførelse" with its post and steps as the Danish conversion adds them (AuditConversionDanUnit, 2011.3 to 2012.1),
// over an audit template of its own (the program's template is not in the tree); the tree item opens the work paper page
// with its controls, and its New button the audit steps of the post (AuditStepViewCommand); before the template the
// audit steps show no programmes.
using System.Collections.Generic;
using System.Windows.Forms;
using AuditAppUnit;
using AuditStorageUnit;
using MvAuditStepModelsUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvUtilsUnit;
using Xunit;

namespace WeltaTix.Tests
{
  [Collection("AuditApp")]
  public class WorkPaperPageTests
  {
    readonly TAuditApp FApp;

    public WorkPaperPageTests(StartedAuditApp Started) { FApp = Started.App; }

    static T Find<T>(Control Parent) where T : Control
    {
      foreach (Control C in Parent.Controls)
      {
        T Found = C as T ?? Find<T>(C);
        if (Found != null) return Found;
      }
      return null;
    }

    /// <summary>The audit template's post type "p1" (account claims d1...d9), its times w1 and w2, and its post list with post 14B.</summary>
    static ModelNode AuditPostList(TAuditStorageUnit File)
    {
      ModelNode Template = TMvUtil.AddModel(File, "/root/years[1]", new TMd("audit-template"));
      TPostTypeMd PostType = Template.AddModel(new TMd("post-type-list"), true).AddModel(new TPostTypeMd("p1", "Revisionsmål", "{5B0E6C1A-3F7D-4B2E-9C8A-1D2E3F4A5B61}", false, true), true);
      foreach (string Claim in new[] { "d1", "d2", "d3", "d4", "d5", "d7", "d9" })
        PostType.AddModel(new TShortStrMd(Claim, "Revisionsmål " + Claim, "", Claim.ToUpper()), true);
      ModelNode Times = Template.AddModel(new TMd("when-list"), true);
      Times.AddModel(new TShortStrMd("w1", "Løbende revision", "L"), true);
      Times.AddModel(new TShortStrMd("w2", "Statusrevision", "S"), true);
      ModelNode PostList = Template.AddModel(new TMd("audit-programme-list"), true);
      PostList.AddModel(new TPostMd("14B", "", "p1"), true).AddModel(new TIndLstMd("audit-step-list"), true);
      return PostList;
    }

    [Fact]
    public void WorkPaper14COpensWithItsStepsAndItsAuditSteps()
    {
      Assert.True(AuditAppStartTests.Answering(new List<string>(), () => FApp.NewAppDocument()));
      TAuditStorageUnit File = FApp.ActiveStorageUnit;
      List<string> Shown = new List<string>();
      // the audit steps of a file without an audit template (a risk page's "Gå til handlinger"): no programmes
      AuditAppStartTests.Answering(Shown, () => { FApp.ExecuteCommand("AuditStepViewCommand", ""); return 0; });
      Assert.Equal(0, Find<MvAuditStepViewUnit.TAuditStepFrame>((Control)AuditAppUnit.Units.AuditAppUnit.NewMainForm).ProgrammeComboBox.Items.Count);
      ModelNode PostList = AuditPostList(File);

      // as TAuditConversionDan.Cnv2011_3_TO_2012_1ExameningDataTree adds 14C (in its group of "Udførelse")
      TItemMd Examining = TItemMd.FindItemMdFromGuid("{9C791C62-77C3-458D-B0D4-23097D70C8AC}", File);
      TWorkpaperItemMd Item = (TWorkpaperItemMd)Examining.AddModel(CountrySpecificBaseUnit.TBaseCountrySpecific.SetSmallDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation,
        new TWorkpaperItemMd("14C", ReTypes.TMvWorkPaperKind.pkNormal, -1, "{D7316AAC-8590-4A89-927F-31AB2E01392F}", false, TItemType.itForm, true), true), true);
      TPostMd Post = new TPostMd("14C", "", "p1");
      PostList.InsertModel(1, Post, true);
      Post.UpdateAccountClaimList(File, 1);
      if (Post.FindModel("audit-step-list", false) == null)
        Post.AddModel(new TIndLstMd("audit-step-list"), true);
      TStepMd Step = new TStepMd("{4AEC7FAA-B1CF-49B9-889D-670C755E14A3}", "", "Indledende analyse og afstemninger", "Påse at relevante finanskonti er afstemt til underliggende regnskabsdokumentation og årsregnskabet.", TActiveStages.asTemplate, "d4,d5", "t2", "o", false, false, false);
      TAuditStepHandler.FindAuditStepListModelUnderPost(File, "14C", 1).AddModel(Step, true);
      Step.AddWhen(new TWhen(Step, "w2", "", "", "", default(ReTypes.TWhenStatusSet), "", false));

      AuditAppStartTests.Answering(Shown, () => { Item.Execute(); return 0; });
      MvWorkPaperViewUnit.TMvWorkPaperFrame Page = Find<MvWorkPaperViewUnit.TMvWorkPaperFrame>((Control)AuditAppUnit.Units.AuditAppUnit.NewMainForm);
      Assert.NotNull(Page);
      Assert.Empty(Shown);
      Assert.Equal(7, Page.IntermediateGoal_MvEndless.GridModel.RowCount()); // the post's account claims
      Page.TypeOfAction_ComboBox.ItemIndex = 1; // the steps of 14C are done at the final audit (w2)
      Page.TypeOfAction_ComboBoxChange(null);
      Assert.NotEqual(0, Page.WorkProgramListBox.Items.Count);

      AuditAppStartTests.Answering(Shown, () => { Page.NewAuditStepActionExecute(null); return 0; });
      MvAuditStepViewUnit.TAuditStepFrame Steps = Find<MvAuditStepViewUnit.TAuditStepFrame>((Control)AuditAppUnit.Units.AuditAppUnit.NewMainForm);
      Assert.NotNull(Steps);
      Assert.Empty(Shown);
      Assert.StartsWith("14C", Steps.ProgrammeComboBox.Text);
      Assert.Equal(Step.Header, Steps.HeaderEdit.Text);
    }
  }
}
