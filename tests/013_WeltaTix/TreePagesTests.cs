// The pages of an audit file from the start (TWeltaTixAuditApp.Start): each menu item of the navigation tree of a new
// file and of an audit file read back runs (TItemMd.Execute), and a form item shows its page with its controls in the
// main window's view manager (none is left out); on the assignment page of a new file a
// value typed in reaches the model.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AuditAppUnit;
using MvAssignmentEntryViewUnit;
using MvNavigationTreeUnit;
using WeltaTix.Classes;
using Xunit;

namespace WeltaTix.Tests
{
  [Collection("AuditApp")]
  public class TreePagesTests
  {
    readonly TAuditApp FApp;
    readonly string FDir;

    public TreePagesTests(StartedAuditApp Started) { FApp = Started.App; FDir = Started.Dir; }

    /// <summary>A new file in place of the one open (not saved: the question is answered No).</summary>
    void NewFile() { Assert.True(AuditAppStartTests.Answering(new List<string>(), () => FApp.NewAppDocument())); }

    static IEnumerable<TItemMd> MenuItems(TItemMd Item)
    {
      if (Item.IsMenu) yield return Item;
      for (int I = 0; I < Item.ModelCount(); I++)
        if (Item.GetModel(I) is TItemMd Child)
          foreach (TItemMd M in MenuItems(Child)) yield return M;
    }

    static Control ActivePage() { return CYVEVIAViewManagerUnit.TMEPViewManager.ActiveView?.GetInstance() as Control; }

    /// <summary>Runs each menu item of the open file's tree; the captions of those that failed or showed no controls.</summary>
    List<string> ItemsWithoutPage()
    {
      List<string> Failed = new List<string>();
      foreach (TItemMd Item in MenuItems(FApp.ActiveStorageUnit.GetTreeModel(true)).ToList())
      {
        TMvFormItemMd Form = Item as TMvFormItemMd;
        try
        {
          AuditAppStartTests.Answering(new List<string>(), () => { Item.Execute(); return true; }); // a page may tell of what it lacks (the diagram analysis: no journal entries)
          if (Form != null && !(ActivePage()?.Controls.Cast<Control>().Any(C => C.Controls.Count > 0) ?? false))
            Failed.Add(Item.Caption + ": no controls");
        }
        catch (Exception E) { Failed.Add(Item.Caption + ": " + E.Message); }
      }
      return Failed;
    }

    [Fact]
    public void EachMenuItemOfANewAndAReadFileOpensItsPage()
    {
      NewFile();
      Assert.Empty(ItemsWithoutPage());
      Assert.Contains(MenuItems(FApp.ActiveStorageUnit.GetTreeModel(true)), I => I.Caption == "Opgaveindtastning");

      string FileName = Path.Combine(FDir, "Sider.wka");
      File.Copy(AuditAppStartTests.DataFile("Revisionstest.wka"), FileName);
      Assert.NotNull(AuditAppStartTests.Answering(new List<string>(), () => FApp.ReadAll(FileName)));
      Assert.Empty(ItemsWithoutPage());
    }

    [Fact]
    public void AValueTypedOnTheAssignmentPageReachesTheModel()
    {
      NewFile();
      TItemMd Item = MenuItems(FApp.ActiveStorageUnit.GetTreeModel(true)).First(I => I.Caption == "Opgaveindtastning");
      Item.Execute();
      TMvAssignmentEntryFrame Page = Assert.IsType<TMvAssignmentEntryFrame>(ActivePage().Controls.Cast<Control>().SelectMany(C => C.Controls.Cast<Control>()).Single());

      Page.audit_fees_FloatMvEdit.Text = "1000";
      Page.audit_fees_FloatMvEdit.UpdateModel();
      Page.AssignmentStaff_MvEndless.SetCellText(0, 1, "Hans");
      Page.AssignmentStaff_MvEndless.SetCellText(2, 1, "HH");
      MvModelUnit.ModelNode Model = MvAssignmentEntryUnit.TMvAssignmentEntryModel.GetAssignmentEntryModel(FApp.ActiveStorageUnit, "/root/years[1]/");
      Assert.Equal(1000, ((MvModelUnit.TFloatMd)Model.FindModel("audit-fees")).Value);
      Assert.Equal(1000, ((MvModelUnit.TFloatMd)Model.FindModel("fee-in-total")).Value);
      MvModelUnit.TGridMd Staff = (MvModelUnit.TGridMd)Model.FindModel("assignmentstaff-model-endless");
      Assert.Equal("Hans", MvUtilsUnit.TMvUtil.GetGridCellStrValue(Staff, "first-name-edit", 1));

      // the budget: the staff member's hours on an operation cost the hours at the member's tariff
      MvUtilsUnit.TMvUtil.SetGridCell(Staff, "tariff-floatedit", 1, 500.0);
      Page.AssignmetEntry_PageControl.SelectedTab = Page.TabSheet3;
      Page.AssignmetEntry_PageControlChange(Page.AssignmetEntry_PageControl);
      Assert.Equal("HH", Page.BudgetMvEndless.Columns.get_List(2).Caption);
      Page.BudgetMvEndless.SetCellText(2, 1, "3");
      Assert.Equal(1500, ((MvModelUnit.TFloatMd)Model.FindModel("budget-grid").FindModel("cost").GetModel(0)).Value);
    }
  }
}
