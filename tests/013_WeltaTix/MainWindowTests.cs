// The main window from the start, its new file closed (DeleteAllCommand, the close item) and an audit file opened from
// its file menu (the open item's file dialog answered with the file): its
// navigation tree, header, menu (file items, shell commands and the items made from the tree's menu items); closing the
// file as the core queues it (DeleteAllCommand) runs at idle and takes the tree and the generated items away.
using System;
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
  public class MainWindowTests
  {
    readonly TAuditApp FApp;

    public MainWindowTests(StartedAuditApp Started)
    {
      string FileName = Path.Combine(Started.Dir, "Hoved.wka");
      File.Copy(Path.Combine(Path.GetDirectoryName(typeof(MainWindowTests).Assembly.Location), "Data", "Revisionstest.wka"), FileName, true);
      FApp = Started.App;
      FApp.ExecuteCommand("DeleteAllCommand");
      Timer Tm = new Timer { Interval = 200 };
      Tm.Tick += (s, e) =>
      {
        Form D = Application.OpenForms.Cast<Form>().FirstOrDefault(F => F.Visible && F.Text == "Åbn");
        if (D == null) return;
        Tm.Stop();
        Control[] Cs = All(D).ToArray();
        Cs.OfType<ComboBox>().First(C => C.DropDownStyle == ComboBoxStyle.DropDown).Text = FileName;
        Cs.OfType<Button>().First(C => C.Text.Replace("&", "") == "Open").PerformClick();
      };
      Tm.Start();
      try { Items(Items(((Form)AuditAppUnit.Units.AuditAppUnit.NewMainForm).MainMenuStrip.Items)[0].DropDownItems)[1].PerformClick(); }
      finally { Tm.Dispose(); }
    }

    static System.Collections.Generic.IEnumerable<Control> All(Control Parent)
    {
      foreach (Control C in Parent.Controls) { yield return C; foreach (Control Child in All(C)) yield return Child; }
    }

    static ToolStripMenuItem[] Items(ToolStripItemCollection Items) { return Items.OfType<ToolStripMenuItem>().ToArray(); }

    [Fact]
    public void MainWindowShowsTheFilesTreeAndMenusUntilAQueuedCloseRunsAtIdle()
    {
      Form Main = (Form)AuditAppUnit.Units.AuditAppUnit.NewMainForm;
      TItemMd Root = FApp.ActiveStorageUnit.GetTreeModel(false);
      TreeView Tree = Main.Controls.OfType<TreeView>().Single();
      Assert.Equal(Enumerable.Range(0, Root.ModelCount()).Select(I => ((TItemMd)Root.GetModel(I)).Caption), Tree.Nodes.Cast<TreeNode>().Select(N => N.Text));
      Assert.Contains(Main.Controls.OfType<Panel>().Single(P => P.Dock == DockStyle.Top).Controls.Cast<Control>(), C => C.Text.Contains("Hoved.wka"));

      ToolStripMenuItem[] Bar = Items(Main.MainMenuStrip.Items);
      Assert.Equal(new[] { "Ny", "Åbn...", "Gem", "Gem som...", "Luk", "Afslut" }, Items(Bar[0].DropDownItems).Select(I => I.Text));
      Assert.Equal(25, Items(Bar[1].DropDownItems).Length);
      ToolStripMenuItem[] Generated = Bar.Skip(2).SelectMany(M => Items(M.DropDownItems)).ToArray();
      Assert.NotEmpty(Generated);

      FApp.EnqueueCommand("DeleteAllCommand");
      Assert.NotNull(FApp.ActiveStorageUnit);
      for (int I = 0; I < 30 && FApp.ActiveStorageUnit != null; I++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
      Assert.Null(FApp.ActiveStorageUnit);
      Assert.Empty(Tree.Nodes);
      Assert.Equal(2, Items(Main.MainMenuStrip.Items).Length);
    }
  }
}
