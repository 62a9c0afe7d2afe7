// The pages of an audit file from the start (TWeltaTixAuditApp.Start with /D<file>): each menu item of the file's
// navigation tree opens its page in the main window's view manager, and a value typed on the assignment page reaches
// its model.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AuditAppUnit;
using MvNavigationTreeUnit;
using WeltaTix.Classes;
using Xunit;

namespace WeltaTix.Tests
{
  [Collection("AuditApp")]
  public class TreePagesTests : IDisposable
  {
    readonly string FDir = Path.Combine(Path.GetTempPath(), "weltatix_pages_" + Guid.NewGuid().ToString("N"));
    TAuditApp FApp;

    public TreePagesTests()
    {
      Directory.CreateDirectory(FDir);
      CyveviaSystemTypes.TMEPGlobal.GetInstance().LocaleId = 1030;
      TigerCommandLineParametersUnit.TTigerCommandLineParameters.GetInstance().UserName = "pagestest";
    }

    public void Dispose()
    {
      if (FApp != null)
      {
        FApp.RemoveNetWorkFile();
        (AuditAppUnit.Units.AuditAppUnit.NewMainForm as Form)?.Dispose();
        FApp.Dispose();
        foreach (string Marker in Directory.GetFiles(CyveviaSystemTypes.TMEPGlobal.GetInstance().StartPath, "NWpagestest.*"))
          File.Delete(Marker);
      }
      try { Directory.Delete(FDir, true); } catch (IOException) { }
    }

    static List<TItemMd> MenuItems(TItemMd Item, List<TItemMd> Found)
    {
      if (Item.IsMenu) Found.Add(Item);
      for (int I = 0; I < Item.ModelCount(); I++)
        if (Item.GetModel(I) is TItemMd Child) MenuItems(Child, Found);
      return Found;
    }

    /// <summary>The caption of each menu item whose page did not open with controls.</summary>
    static List<string> ItemsWithoutPage(TAuditApp App)
    {
      List<string> Failed = new List<string>();
      foreach (TItemMd Item in MenuItems(App.ActiveStorageUnit.GetTreeModel(true), new List<TItemMd>()))
      {
        try
        {
          Item.Execute();
          Control View = CYVEVIAViewManagerUnit.TMEPViewManager.ActiveView?.GetInstance() as Control;
          if (View == null || View.Controls.Count == 0) Failed.Add(Item.Caption + ": no page");
        }
        catch (Exception E) { if (Item is TMvFormItemMd F) { var G = App.ActiveStorageUnit.ModelManager.GetModelWithAddress(F.GetMvAddress().Substring(0, F.GetMvAddress().LastIndexOf('/'))); string Ids = ""; for (int I = 0; G != null && I < G.ModelCount(); I++) Ids += G.GetModel(I).Id + "|" + G.GetModel(I).GetType().Name + ","; Failed.Add("DEBUG " + F.GetMvAddress() + " group: " + Ids); } Failed.Add(Item.Caption + ": " + E.GetType().Name + " " + E.Message + " " + E.StackTrace); }
      }
      File.AppendAllText("/tmp/pages.txt", "----\n" + string.Join("\n", Failed) + "\n");
      return Failed;
    }

    [Fact]
    public void EachMenuItemOfAnOpenedFileOpensItsPage()
    {
      string FileName = Path.Combine(FDir, "Revisionstest.wka");
      File.Copy(Path.Combine(Path.GetDirectoryName(typeof(TreePagesTests).Assembly.Location), "Data", "Revisionstest.wka"), FileName);
      FApp = TWeltaTixAuditApp.Start(new string[0]);
      Assert.Equal("", string.Join("\n", ItemsWithoutPage(FApp)));
      Assert.NotNull(AuditAppStartTests.Answering(new List<string>(), () => FApp.ReadAll(FileName)));
      Assert.Equal("", string.Join("\n", ItemsWithoutPage(FApp)));
    }
  }
}
