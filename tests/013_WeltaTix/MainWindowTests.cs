// The main window from the start, its new file closed (DeleteAllCommand, the close item) and an audit file opened from
// its file menu (the open item's file dialog answered with the file): its
// navigation tree, header, menu (file items, shell commands and the items made from the tree's menu items); closing the
// file as the core queues it (DeleteAllCommand) runs at idle and takes the tree and the generated items away; the
// title names the demo; the print item shows the print dialog over the file's pages, and a page goes from it to PDF.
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
      Assert.Equal(new[] { "Ny", "Åbn...", "Filliste...", "Gem", "Gem som...", "Luk", "Udskriv...", "Indstillinger...", "Afslut" }, Items(Bar[0].DropDownItems).Select(I => I.Text));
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

    static PrintTreeUnit.TPrintNode Node(PrintTreeUnit.TPrintNode Parent, string Caption)
    {
      for (int I = 0; I < Parent.Count; I++)
      {
        PrintTreeUnit.TPrintNode N = Parent.get_Items(I);
        if (N.Caption == Caption || (N = Node(N, Caption)) != null) return N;
      }
      return null;
    }

    static TItemMd Item(TItemMd Parent, string Caption)
    {
      for (int I = 0; I < Parent.ModelCount(); I++)
      {
        TItemMd M = Parent.GetModel(I) as TItemMd;
        if (M != null && (M.Caption == Caption || (M = Item(M, Caption)) != null)) return M;
      }
      return null;
    }

    [Fact]
    public void TitleNamesTheDemoAndThePrintItemWritesAPageOfTheFileToPdf()
    {
      Form Main = (Form)AuditAppUnit.Units.AuditAppUnit.NewMainForm;
      Assert.Equal("WeltaTix " + FApp.Version.Visual + " (Demo-version)", Main.Text);
      // a page opened (a page prints once it has its data)
      Item(FApp.ActiveStorageUnit.GetTreeModel(false), "Finansiel situation").Execute();

      // the print dialog (without page breaks): a page of the file chosen, its PDF button, the save dialog's file name
      string Pdf = Path.Combine(Path.GetTempPath(), "hoved_" + Guid.NewGuid().ToString("N") + ".pdf");
      RePaths.Units.RePaths.SetIfPageBreaks(false);
      bool Found = false, Clicked = false, Saved = false;
      Timer Tm = new Timer { Interval = 200 };
      Tm.Tick += (s, e) =>
      {
        Form Save = Application.OpenForms.Cast<Form>().FirstOrDefault(F => F.Visible && F.Text == "Gem PDF");
        var Dlg = Application.OpenForms.OfType<PrintDlgUnit.TPrintDlgForm>().FirstOrDefault(F => F.Visible);
        PrintTreeUnit.TPrintNode Page = Dlg == null ? null : Node(Dlg.PrintTree, "Finansiel situation");
        if (Save != null && !Saved) { Saved = true; Save.Controls.OfType<TextBox>().First().Text = Pdf; Save.BeginInvoke(() => ((Button)Save.AcceptButton).PerformClick()); }
        else if (Dlg != null && !Clicked && Page != null) { Found = true; Page.NumberOfPrintOuts = 1; if (Dlg.PrintPDFButton.Enabled) { Clicked = true; Dlg.BeginInvoke(() => Dlg.PrintPDFButton.PerformClick()); } }
        else if (Dlg != null && (Page == null || Saved && Save == null)) Dlg.Close();
      };
      Tm.Start();
      try { Items(Items(Main.MainMenuStrip.Items)[0].DropDownItems).Single(I => I.Text == "Udskriv...").PerformClick(); }
      finally { Tm.Dispose(); }

      Assert.True(Found);
      Assert.Single(System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(Pdf, System.Text.Encoding.GetEncoding(28591)), @"/Type\s*/Page\b"));
      File.Delete(Pdf);
    }
  }
}
