// The options dialog (TOptionsForm.Execute) saves what is chosen and shows it again; the file list
// (TFileListForm.ExecuteDlg) lists the audit files of the save folder with their descriptions and gives back the one
// chosen. Both run in the started application.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WeltaTix.Tests
{
  [Collection("AuditApp")]
  public class OptionsAndFileListTests
  {
    readonly StartedAuditApp FStarted;
    public OptionsAndFileListTests(StartedAuditApp Started) { FStarted = Started; }

    /// <summary>Runs Action while a timer hands the first shown form of type T to Use (once, when Ready).</summary>
    static R WithForm<T, R>(Action<T> Use, Func<R> Action, Func<T, bool> Ready = null) where T : Form
    {
      bool Done = false;
      Timer Tm = new Timer { Interval = 200 };
      Tm.Tick += (s, e) =>
      {
        Form Box = Application.OpenForms.Cast<Form>().FirstOrDefault(F => F.Visible && F.GetType().Name == "MessageBoxForm");
        if (Box != null) { Box.Close(); return; }
        T Found = Application.OpenForms.OfType<T>().FirstOrDefault(F => F.Visible);
        if (Found == null || Done || (Ready != null && !Ready(Found))) return;
        Done = true;
        Use(Found);
      };
      Tm.Start();
      try { return Action(); } finally { Tm.Dispose(); }
    }

    [Fact]
    public void OptionsAreSavedAndShownAgain()
    {
      OptionsUnit.TOptions Opt = OptionsUnit.TOptions.GetInstance();
      bool Saved = WithForm<OptionFormUnit.TOptionsForm, bool>(F =>
      {
        F.MakeAutoSaveCheckBox.Checked = true;
        F.MakeAutoSaveTimeUpDown.Position = 25;
        F.PrintFooterCheckBox.Checked = !Opt.GetIfPrintFooter();
        F.OKButton.PerformClick();
      }, OptionFormUnit.TOptionsForm.Execute);
      Assert.True(Saved);
      Assert.Equal(25u, Opt.GetAutoStoreMin());

      int Shown = 0;
      Assert.False(WithForm<OptionFormUnit.TOptionsForm, bool>(F => { Shown = F.MakeAutoSaveTimeUpDown.Position; F.CancelButton.PerformClick(); }, OptionFormUnit.TOptionsForm.Execute));
      Assert.Equal(25, Shown);
    }

    [Fact]
    public void EditedFolderOfAttachmentsIsSaved()
    {
      string Folder = Path.Combine(FStarted.Dir, "Bilag");
      Directory.CreateDirectory(Folder);
      Assert.True(WithForm<OptionFormUnit.TOptionsForm, bool>(F =>
      {
        Enumerable.Range(0, F.PathsListView.Items.Count).Select(I => F.PathsListView.Items[I]).Single(I => I.Caption == "Vedhæftede filer").SubItems.set_Strings(0, Folder);
        F.OKButton.PerformClick();
      }, OptionFormUnit.TOptionsForm.Execute));
      Assert.Equal(Folder, OptionsUnit.TOptions.GetInstance().GetAttachmentPath(false));
    }

    [Fact]
    public void FileListListsTheAuditFilesOfTheSaveFolder()
    {
      string Folder = Path.Combine(FStarted.Dir, "Liste");
      Directory.CreateDirectory(Folder);
      File.Copy(AuditAppStartTests.DataFile("Revisionstest.wka"), Path.Combine(Folder, "Revisionstest.wka"));
      File.WriteAllText(Path.Combine(Folder, "Ikke.wka"), "no audit file");
      OptionsUnit.TOptions.GetInstance().SetSavePath(Folder);

      string[] Listed = null;
      string Dir = null, Name = null;
      bool Chosen = WithForm<FileListFormUnit.TFileListForm, bool>(F =>
      {
        Listed = ((ListView)F.ListView).Items.Cast<ListViewItem>().Select(I => I.Text).ToArray();
        F.ListView.Items[0].Selected = true;
        F.OpenFileButton.PerformClick();
      }, () => FileListFormUnit.TFileListForm.ExecuteDlg(out Dir, out Name), F => !F.UpdateMsgPanel.Visible);
      Assert.True(Chosen);
      Assert.Equal(new[] { "Revisionstest ApS" }, Listed);
      Assert.Equal("Revisionstest.wka", Name);
      Assert.Equal(Folder, Dir.TrimEnd('/', '\\'));
    }
  }
}
