// Pages of an audit file opened from its navigation tree (TMvFormItemMd.Execute, as a click in the tree runs it) in the
// started application's main window: the page opens with its controls, and a value typed into it reaches the page's
// model. The test file's tree holds planning only: the pages' items are added where the Danish conversion adds them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MvModelUnit;
using MvNavigationTreeUnit;
using Xunit;

namespace WeltaTix.Tests
{
  [Collection("AuditApp")]
  public class FramePagesBTests
  {
    readonly StartedAuditApp FStarted;

    public FramePagesBTests(StartedAuditApp Started) { FStarted = Started; }

    static IEnumerable<Control> All(Control Parent)
    {
      foreach (Control C in Parent.Controls)
      {
        yield return C;
        foreach (Control Child in All(C)) yield return Child;
      }
    }

    /// <summary>The test file opened (Read), and the conclusion node of its tree.</summary>
    TItemMd ConclusionOfOpenedFile(out AuditStorageUnit.TAuditStorageUnit Read)
    {
      string FileName = Path.Combine(FStarted.Dir, Guid.NewGuid().ToString("N") + ".wka");
      File.Copy(AuditAppStartTests.DataFile("Revisionstest.wka"), FileName);
      Read = AuditAppStartTests.Answering(new List<string>(), () => FStarted.App.ReadAll(FileName));
      return TItemMd.FindItemMdFromGuid("{F470ED0C-8625-4BEA-9F87-8BCF4744B179}", Read);
    }

    /// <summary>Opens the form item as the tree does: the page shown in the main window.</summary>
    static T Open<T>(TMvFormItemMd Item) where T : Control
    {
      Item.Execute();
      return All((Form)AuditAppUnit.Units.AuditAppUnit.NewMainForm).OfType<T>().Single();
    }

    [Fact]
    public void CheckListPagesOpenWithTheirControlsAndKeepWhatIsTyped()
    {
      TItemMd Conclusion = ConclusionOfOpenedFile(out AuditStorageUnit.TAuditStorageUnit Read);
      TMvFormItemMd FollowUp = new TMvFormItemMd(ModelNode.ClassName(MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance),
        "followup", "Opfølgning", 1491, "{445C7733-B13B-49FC-B6DA-447E7C66E8C3}", false, false, TItemType.itForm, true, TVisible.vsAlways);
      Conclusion.AddModel(FollowUp, true);
      var Page = Open<MvFollowUpCheckListDocumentViewUnit.TFollowUpCheckListFrame>(FollowUp);

      Assert.Equal(5, Page.CheckListMvEndless.ColCount);
      Assert.Equal("Vælg modifikation/fremhævelse", Page.ModifyedText_Button.Caption);
      Page.SummationMvMemo.Text = "Alt er fulgt op";
      Page.AddToPmMvCheckBox.Checked = true;
      ModelNode Form = FollowUp.FormDataNeeded();
      Assert.Equal("Alt er fulgt op", ((TStrMd)Form.FindModel("followup-summation")).Value);
      Assert.True(((TBoolMd)Form.FindModel("add-to-pm-conclusion")).Value);

      // "Opdater" fetches the notes to the audit memo from the file's pages; a row is concluded and cleared.
      ModelNode Evaluation = TMvFormItemMd.FindMvForm(Read.GetTreeModel(true), "data-evaluation").FormDataNeeded();
      ((TStrMd)Evaluation.FindModel("conclusion")).Value = "Uafklaret risiko";
      ((TBoolMd)Evaluation.FindModel("add-to-pm-conclusion")).Value = true;
      Page.ButtonUpdate.PerformClick();
      Assert.Equal(2, Page.CheckListMvEndless.RowCount);
      Assert.StartsWith("Planlægning. Opgavevurdering og professionel risiko", Page.CheckListMvEndless.GetCellText(0, 1));
      Assert.Equal("Uafklaret risiko", Page.CheckListMvEndless.GetCellText(1, 1));
      using (var Picture = new System.Drawing.Bitmap(800, 100))
        Page.CheckListMvEndless.DrawToBitmap(Picture, new System.Drawing.Rectangle(0, 0, 800, 100));
      Page.CheckListMvEndless.SetCellText(3, 1, "Drøftet med ledelsen");
      Page.ClearedButton.PerformClick();
      TGridMd List = (TGridMd)Form.FindModel("followup-endless");
      Assert.Equal("Drøftet med ledelsen", ((TStrMd)((TColMd)List.FindModel("col-status")).get_Value(0)).Value);
      Assert.StartsWith("starttest ", ((TStrMd)((TColMd)List.FindModel("col-clear")).get_Value(0)).Value);

      // A checklist page of a file (its note and checklist are the file's).
      TMvFormItemMd CheckList = new TMvFormItemMd("TMvCheckListModel", "checklist-test", "Tjekliste", 0, "{0B7F2C51-3E0A-4D7B-9C2E-6A5D1F3B8E42}", false, false, TItemType.itForm, true, TVisible.vsAlways);
      Conclusion.AddModel(CheckList, true);
      ModelNode CheckListForm = CheckList.FormDataNeeded();
      CheckListForm.AddModel(new TStrMd("note", ""), true);
      var CheckListPage = Open<MvCheckListViewUnit.TMvCheckListViewFrame>(CheckList);

      Assert.Equal(6, CheckListPage.ChecklistMvEndless.Columns.Count);
      CheckListPage.MvMemo1.Text = "Tjekket";
      Assert.Equal("Tjekket", ((TStrMd)CheckListForm.FindModel("note")).Value);
    }
  }
}
