// The word-processor documents of an audit file in the started application (TWeltaTixAuditApp.Start): a document of an
// opened file in the navigation tree (the shell's tree builder, told as TAuditApp.WpCreatedNotification tells it) opened
// from its item in the word-processor view; a template's item making its document and the queued
// TExecuteWpItemWithIdCommand opening it; a document template archive saved, chosen in the template list, edited and
// saved back (TWpTemplateFunctions: SaveEditableDgdTemplate, LoadEditableDgdTemplate), and renamed in the list; a
// document, a template and an APTA test question of a file kept when it is written (WriteAll) and read back (ReadAll);
// a document made in the program in the tree (told by its manager), back with the file, gone when deleted.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AuditAppUnit;
using AuditStorageUnit;
using AuditWpRoutinesUnit;
using AuditWpTemplateFunctionsUnit;
using DocumentGeneratorModelManagerUnit;
using DocumentGeneratorModelUnit;
using MvNavigationTreeUnit;
using WordProcessorModelManagerUnit;
using WordProcessorModelUnit;
using Xunit;

namespace WeltaTix.Tests
{
  [Collection("AuditApp")]
  public class WpDocumentsTests
  {
    readonly TAuditApp FApp;
    readonly string FDir;

    public WpDocumentsTests(StartedAuditApp Started) { FApp = Started.App; FDir = Started.Dir; }

    /// <summary>Runs Action while a timer works the dialogs it shows with Answer (message boxes are closed).</summary>
    static T Answering<T>(Action<Form> Answer, Func<T> Action)
    {
      Timer Tm = new Timer { Interval = 200 };
      Tm.Tick += (s, e) =>
      {
        Form F = Application.OpenForms.Cast<Form>().LastOrDefault(Fm => Fm.Visible && Fm.Modal);
        if (F == null) return;
        if (F.GetType().Name != "MessageBoxForm") { Answer(F); return; }
        // "not saved, save it?" (794): No
        Button No = F.Controls.OfType<Button>().FirstOrDefault(B => B.Text.Replace("&", "") == "No");
        if (F.Text.Contains("(794)") && No != null) No.PerformClick(); else F.Close();
      };
      Tm.Start();
      try { return Action(); } finally { Tm.Dispose(); }
    }

    static T Control<T>(Form F, string Name) where T : Control { return (T)F.Controls.Find(Name, true).Single(); }

    /// <summary>The input box answered with Name.</summary>
    static void Named(Form F, string Name)
    {
      if (F.Name != "InputBoxForm") return;
      Control<TextBox>(F, "InputEdit").Text = Name;
      Control<Button>(F, "OkButton").PerformClick();
    }

    TAuditStorageUnit OpenedFile()
    {
      string FileName = Path.Combine(FDir, "Wp" + Guid.NewGuid().ToString("N") + ".wka");
      File.Copy(Path.Combine(Path.GetDirectoryName(typeof(WpDocumentsTests).Assembly.Location), "Data", "Revisionstest.wka"), FileName);
      return Answering(F => F.Close(), () => FApp.ReadAll(FileName));
    }

    /// <summary>File1 written (a demo may not save: the test allows it for this write only) and a copy of it read.</summary>
    TAuditStorageUnit WrittenAndReadBack(TAuditStorageUnit File1)
    {
      CustomerInfoUnit.TCustomerInfo Info = CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo;
      Info.DemoOkToSave = true;
      try { Assert.True(Answering(F => F.Close(), () => FApp.WriteAll(true, false, File1, false))); }
      finally { Info.DemoOkToSave = false; }
      string Copy = Path.Combine(FDir, "Wp" + Guid.NewGuid().ToString("N") + ".wka");
      File.Copy(File1.FileName, Copy);
      return Answering(F => F.Close(), () => FApp.ReadAll(Copy));
    }

    /// <summary>The view open in the main window (a word-processor view) and its document.</summary>
    static TWordProcessorView ShownView() { return CYVEVIAViewManagerUnit.TMEPViewManager.ActiveView as TWordProcessorView; }
    static TWordProcessorModel ShownDocument() { return ShownView() == null ? null : (TWordProcessorModel)ShownView().GetModel(); }

    [Fact]
    public void DocumentOfAnOpenedFileIsInTheTreeAndOpensFromIt()
    {
      TAuditStorageUnit File1 = OpenedFile();
      string Rtf = Path.Combine(FDir, "notat.rtf");
      File.WriteAllText(Rtf, @"{\rtf1\ansi Hej verden\par}");
      TWordProcessorModel Wp = TWpRoutines.CreateWpFromRtfFile(File1, false, "Notat", true, Rtf);
      File1.WpItemMdTreeBuilder.DataUpdated();

      TWpItemMd Item = TWpItemMd.FindWpItem(TWpItemMd.WpItemMdMeta.Instance, Wp.Identifier, File1.GetTreeModel(true));
      Assert.Equal("Notat", Item.Caption);
      Item.Execute();

      TWordProcessorView Shown = ShownView();
      Assert.Same(Wp, ShownDocument());
      Assert.Contains("Hej verden", Shown.Editor.Text);
      Assert.IsType<AuditWpNavigatorUnit.TAuditWpNavigator>(FApp.NavigatorList.get_Items(FApp.NavigatorList.Count - 1));
      // the edit goes into the document when the view is saved
      Assert.False(Shown.Editor.ReadOnly);
      Shown.Editor.AppendText(" igen");
      Shown.Editor.Modified = true;
      Shown.SaveDataToModel();
      using (RichTextBox R = new RichTextBox())
      {
        R.LoadFile(new MemoryStream(Wp.Document.ToArray()), RichTextBoxStreamType.RichText);
        Assert.Contains("igen", R.Text);
      }
    }

    [Fact]
    public void DocumentTemplateAndAptaQuestionAreKeptWhenTheFileIsWrittenAndReadBack()
    {
      TAuditStorageUnit File1 = OpenedFile();
      string Rtf = Path.Combine(FDir, "gemt.rtf");
      File.WriteAllText(Rtf, @"{\rtf1\ansi Gemt notat\par}");
      TWordProcessorModel Wp = TWpRoutines.CreateWpFromRtfFile(File1, true, "Gemt notat", false, Rtf);
      TDocumentGeneratorModel Dgd = File1.DgdModelManager.InsertModel(7, "Ledelsesbrev");
      Dgd.Template.Write(new byte[] { 1, 2, 3 }, 0, 3);
      TWpRoutines.GetWpTemplateAttribute(Dgd).TemplateDocIdGuid = "{6F1C2B0E-3D4A-4B5C-8E9F-0A1B2C3D4E5F}";
      File1.AptaQueryManager.TestQuestions.Add(new AptaTestTypesUnit.TAptaTestQuery { Description = "Store kontantbetalinger" });
      File1.WpItemMdTreeBuilder.DataUpdated();
      TAuditStorageUnit Read = WrittenAndReadBack(File1);
      TWordProcessorModel ReadWp = Read.WpModelManager.FindModel(Wp.Identifier);
      Assert.Equal("Gemt notat", ReadWp.Title);
      Assert.Equal(Wp.Document.ToArray(), ReadWp.Document.ToArray());
      Assert.True(TWpRoutines.GetWpAttribute(ReadWp).IsConnectedToFinancialYear);
      Assert.Equal("Gemt notat", TWpItemMd.FindWpItem(TWpItemMd.WpItemMdMeta.Instance, Wp.Identifier, Read.GetTreeModel(true)).Caption);
      TDocumentGeneratorModel ReadDgd = Read.DgdModelManager.FindModel(7);
      Assert.Equal(new byte[] { 1, 2, 3 }, ReadDgd.Template.ToArray());
      Assert.Equal("{6F1C2B0E-3D4A-4B5C-8E9F-0A1B2C3D4E5F}", TWpRoutines.GetWpTemplateAttribute(ReadDgd).TemplateDocIdGuid);
      AptaTestTypesUnit.TAptaTestQueries Questions = Read.AptaQueryManager.TestQuestions;
      Assert.Equal("Store kontantbetalinger", Questions.get_Items(Questions.Count - 1).Description);
    }

    [Fact]
    public void DocumentMadeInTheProgramComesInTheTreeAndBackWithTheFileAndGoesWhenDeleted()
    {
      TAuditStorageUnit File1 = OpenedFile();
      // a page sent to the word processor (TReportToWp) makes its document so; the manager tells the tree
      TWordProcessorModel Wp = TWpRoutines.CreateWpFromRtfFile(File1, true, "Udskrift", false, "");
      Func<TAuditStorageUnit, TWpItemMd> Item = F => TWpItemMd.FindWpItem(TWpItemMd.WpItemMdMeta.Instance, Wp.Identifier, F.GetTreeModel(true));
      for (int I = 0; I < 50 && Item(File1)?.Caption != "Udskrift"; I++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
      Assert.Equal("Udskrift", Item(File1).Caption);

      TAuditStorageUnit Read = WrittenAndReadBack(File1);
      Assert.Equal("Udskrift", Item(Read).Caption);

      Read.WpModelManager.DeleteModel(Wp.Identifier);
      Assert.Null(Item(Read));
    }

    [Fact]
    public void TemplateItemMakesItsDocumentWhichTheQueuedCommandOpens()
    {
      TAuditStorageUnit File1 = OpenedFile();
      TDocumentGeneratorModel Dgd = File1.DgdModelManager.InsertModel(0, "Ledelsesbrev");
      AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute Attribute = TWpRoutines.GetWpTemplateAttribute(Dgd);
      Attribute.TemplateDocIdGuid = "{6F1C2B0E-3D4A-4B5C-8E9F-0A1B2C3D4E5F}";
      Attribute.TemplateDocCaption = "Ledelsesbrev";
      File1.WpItemMdTreeBuilder.DataUpdated();

      TWpItemMd Item = TWpItemMd.FindWpItem(TWpItemMd.WpItemMdMeta.Instance, Attribute.TemplateDocIdGuid, File1.GetTreeModel(true));
      Item.Execute();
      TWordProcessorModel Wp = TWpRoutines.FindWpConnectedToTemplate(File1, Dgd);
      Assert.Equal("Ledelsesbrev", Wp.Title);
      Assert.Equal(Attribute.TemplateDocIdGuid, TWpRoutines.GetWpAttribute(Wp).TemplateDocIdGuid);

      // the queued command finds the item of the document by its id (the template's item, which now has it) and opens it
      for (int I = 0; I < 50 && ShownDocument() != Wp; I++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
      Assert.Same(Wp, ShownDocument());
    }

    [Fact]
    public void TemplateArchiveIsChosenEditedAndSavedBackAndRenamedInTheList()
    {
      string ArchiveName = "Test " + Guid.NewGuid().ToString("N").Substring(0, 8);
      TDocumentGeneratorModelManager Templates = new TDocumentGeneratorModelManager();
      TDocumentGeneratorModel Dgd = Templates.InsertModel(0, "Brev");
      Dgd.Template.Write(new byte[] { 1, 2, 3 }, 0, 3);
      AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute Attribute = TWpRoutines.GetWpTemplateAttribute(Dgd);
      Attribute.TemplateArchiveVersion.ParseVersion("2021.1");
      Attribute.TemplateDocIdGuid = "{0D3C1E2F-5A6B-4C7D-9E8F-1A2B3C4D5E6F}";
      Attribute.TemplateDocCaption = "Brev";
      Attribute.FileNameInArchive = "brev.dgd";
      Answering(F => Named(F, ArchiveName), () => { TWpTemplateFunctions.Instance.SaveEditableDgdTemplate(Templates); return 0; });

      // chosen in the template list (its own archive, named so), its template taken in for editing
      TDocumentGeneratorModelManager Editing = new TDocumentGeneratorModelManager();
      bool Chosen = Answering(F => Choose(F, ArchiveName, "OpenButton"), () => TWpTemplateFunctions.Instance.LoadEditableDgdTemplate(Editing));
      Assert.True(Chosen);
      Assert.Equal(new byte[] { 1, 2, 3 }, Editing[0].Template.ToArray());
      string FileName = TWpRoutines.GetWpTemplateAttribute(Editing[0]).TemplateArchiveFileName;

      Editing[0].Template.Position = Editing[0].Template.Size;
      Editing[0].Template.Write(new byte[] { 4 }, 0, 1);
      Editing[0].AnythingChanged = true;
      Answering(F => Named(F, ArchiveName), () => { TWpTemplateFunctions.Instance.SaveEditableDgdTemplate(Editing); return 0; });
      Assert.False(Editing[0].AnythingChanged);
      try
      {
        AuditWpTemplateArchiveUnit.TWpTemplateArchive Archive = new AuditWpTemplateArchiveUnit.TWpTemplateArchive();
        Archive.LoadMetadata(FileName);
        TDocumentGeneratorModelManager Reread = new TDocumentGeneratorModelManager();
        Archive.Extract(Attribute.TemplateDocIdGuid, Reread, null, AuditWpTemplateArchiveUnit.TTemplateUse.tuUseForEditTheTemplate);
        Archive.Free();
        Assert.Equal(new byte[] { 1, 2, 3, 4 }, Reread[0].Template.ToArray());

        // renamed in the list: the archive's metadata takes the new name
        Answering(F => { if (F.Name == "InputBoxForm") Named(F, ArchiveName + " ny"); else Choose(F, ArchiveName, "RenameButton"); }, () =>
        {
          string MallName = "", Chosen2 = "";
          return OpenWpTemplateFormUnit.TOpenWordProcessorTemplateForm.Execute("Åben", AuditWpTemplateArchiveUnit.Units.AuditWpTemplateArchiveUnit.AllTemplateTypes, "", ref MallName, ref Chosen2);
        });
        Archive = new AuditWpTemplateArchiveUnit.TWpTemplateArchive();
        Archive.LoadMetadata(FileName);
        Assert.Equal(ArchiveName + " ny", Archive.Metadata.Name);
        Archive.Free();
      }
      finally { File.Delete(FileName); }
    }

    /// <summary>In the template list: the row of the archive Name (one of the user's own) selected and the button clicked
    /// (after a rename the list is closed with Cancel).</summary>
    static void Choose(Form F, string Name, string Button)
    {
      if (!(F is OpenWpTemplateFormUnit.TOpenWordProcessorTemplateForm Dlg)) return;
      if (Dlg.ListView.Items.Count == 0) return; // not filled yet (FormShow)
      int Index = -1;
      for (int I = 0; I < Dlg.ListView.Items.Count; I++) if (Dlg.ListView.Items[I].Caption == Name) Index = I;
      if (Index < 0) { Dlg.CancelButton.PerformClick(); return; }
      Assert.Equal("[Egen]", Dlg.ListView.Items[Index].SubItems.get_Strings(0));
      Dlg.ListView.ItemIndex = Index;
      if (Button == "OpenButton") Dlg.OpenButton.PerformClick();
      // the rename's input box is answered by a later tick (a tick does not come while one runs)
      else Dlg.BeginInvoke(() => { Dlg.RenameButton.PerformClick(); Dlg.CancelButton.PerformClick(); });
    }
  }
}
