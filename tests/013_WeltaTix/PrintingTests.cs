// Printing from the audit application's start (TWeltaTixAuditApp.Start registers its reports): a page of an opened
// audit file chosen in the print tree and exported by the print dialog to PDF; the report generator's reports (the
// registered risks made into a document of the file from its settings dialog, the letter to the board with the page
// text marked for it); the error summary's sums over a file's error notations.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AuditAppUnit;
using AuditStorageUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using PrintTreeUnit;
using Xunit;

namespace WeltaTix.Tests
{
  [Collection("AuditApp")]
  public class PrintingTests
  {
    readonly TAuditApp FApp;
    readonly string FDir;

    public PrintingTests(StartedAuditApp Started) { FApp = Started.App; FDir = Started.Dir; }

    /// <summary>Opens a copy of Data/Revisionstest.wka (answering "not saved, save it?" with No).</summary>
    TAuditStorageUnit OpenTestFile(string Name)
    {
      string FileName = Path.Combine(FDir, Name);
      File.Copy(Path.Combine(Path.GetDirectoryName(typeof(PrintingTests).Assembly.Location), "Data", "Revisionstest.wka"), FileName);
      Timer Tm = new Timer { Interval = 200 };
      Tm.Tick += (s, e) =>
      {
        Form F = Application.OpenForms.Cast<Form>().FirstOrDefault(Fm => Fm.Visible && Fm.GetType().Name == "MessageBoxForm");
        Button No = F == null ? null : F.Controls.OfType<Button>().FirstOrDefault(B => B.Text.Replace("&", "") == "No");
        if (No != null) No.PerformClick(); else if (F != null) F.Close();
      };
      Tm.Start();
      try { return FApp.ReadAll(FileName); } finally { Tm.Dispose(); }
    }

    static TMvFormItemMd Page(TAuditStorageUnit File, string Caption)
    {
      return Find(File.GetTreeModel(true), M => M is TMvFormItemMd && M.Caption == Caption) as TMvFormItemMd;
    }

    static T Find<T>(T Node, Func<T, bool> Match) where T : class
    {
      if (Match(Node)) return Node;
      int Count = Node is TPrintNode ? ((TPrintNode)(object)Node).Count : ((ModelNode)(object)Node).ModelCount();
      for (int I = 0; I < Count; I++)
      {
        T Found = Find((T)(Node is TPrintNode ? (object)((TPrintNode)(object)Node).get_Items(I) : ((ModelNode)(object)Node).GetModel(I)), Match);
        if (Found != null) return Found;
      }
      return null;
    }

    /// <summary>The text drawn on the pages of a PDF written by the PDF generator: its shown glyphs (hex strings) read
    /// through the fonts' ToUnicode maps.</summary>
    static string PdfText(string FileName)
    {
      string Raw = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(FileName));
      var Streams = Regex.Matches(Raw, @"/FlateDecode.*?stream\r?\n", RegexOptions.Singleline).Cast<Match>().Select(M =>
      {
        byte[] Data = Encoding.GetEncoding(28591).GetBytes(Raw.Substring(M.Index + M.Length + 2));
        using (var Z = new System.IO.Compression.DeflateStream(new MemoryStream(Data), System.IO.Compression.CompressionMode.Decompress))
        using (var R = new StreamReader(Z, Encoding.GetEncoding(28591))) { try { return R.ReadToEnd(); } catch (InvalidDataException) { return ""; } }
      }).ToList();
      var Map = new System.Collections.Generic.Dictionary<string, char>();
      foreach (string S in Streams)
        foreach (Match M in Regex.Matches(S, @"<([0-9A-F]{4})>\s*<([0-9A-F]{4})>\s*(<([0-9A-F]{4})>)?"))
          if (M.Groups[4].Success)
            for (int G = Convert.ToInt32(M.Groups[1].Value, 16), U = Convert.ToInt32(M.Groups[4].Value, 16); G <= Convert.ToInt32(M.Groups[2].Value, 16); G++, U++) Map[G.ToString("X4")] = (char)U;
          else Map[M.Groups[1].Value] = (char)Convert.ToInt32(M.Groups[2].Value, 16);
      StringBuilder Text = new StringBuilder();
      foreach (string S in Streams)
        foreach (Match M in Regex.Matches(S, @"<([0-9A-F]*)>\s*Tj"))
        {
          for (int I = 0; I + 4 <= M.Groups[1].Value.Length; I += 4) { char C; Text.Append(Map.TryGetValue(M.Groups[1].Value.Substring(I, 4), out C) ? C : '?'); }
          Text.Append(' ');
        }
      return Text.ToString();
    }

    [Fact]
    public void ChosenPageOfAnOpenedFileIsPrintedToPdfFromThePrintDialog()
    {
      TAuditStorageUnit File = OpenTestFile("Udskrift.wka");
      Page(File, "Forståelse af klienten og dens omgivelser").FormDataNeeded();
      Page(File, "Finansiel situation").FormDataNeeded();
      TPrintTreeRoot Tree = BuildPrintTreeUnit.Units.BuildPrintTreeUnit.BuildPrtTree(File);
      Find<TPrintNode>(Tree, N => N.Caption == "Finansiel situation").NumberOfPrintOuts = 1;
      string Pdf = Path.Combine(FDir, "Udskrift.pdf");

      // the print dialog without page breaks (one combined report): its PDF button, then the save dialog's file name
      RePaths.Units.RePaths.SetIfPageBreaks(false);
      bool Clicked = false, Saved = false;
      Timer Tm = new Timer { Interval = 200 };
      Tm.Tick += (s, e) =>
      {
        Form Save = Application.OpenForms.Cast<Form>().FirstOrDefault(F => F.Visible && F.Text == "Gem PDF");
        var Dlg = Application.OpenForms.OfType<PrintDlgUnit.TPrintDlgForm>().FirstOrDefault(F => F.Visible);
        if (Save != null && !Saved) { Saved = true; Save.Controls.OfType<TextBox>().First().Text = Pdf; Save.BeginInvoke(() => ((Button)Save.AcceptButton).PerformClick()); }
        else if (Dlg != null && !Clicked && Dlg.PrintPDFButton.Enabled) { Clicked = true; Dlg.BeginInvoke(() => Dlg.PrintPDFButton.PerformClick()); }
        else if (Dlg != null && Saved && Save == null) Dlg.Close();
      };
      Tm.Start();
      try { PrintDlgUnit.TPrintDlgForm.ShowDlg(Tree); } finally { Tm.Dispose(); }

      Assert.Single(Regex.Matches(System.IO.File.ReadAllText(Pdf, Encoding.GetEncoding(28591)), @"/Type\s*/Page\b"));
      string Text = PdfText(Pdf);
      Assert.Contains("Revisionstest ApS", Text);
      Assert.Contains("Finansiel situation", Text);
    }

    [Fact]
    public void ReportGeneratorWritesItsReportsIntoDocuments()
    {
      TAuditStorageUnit File = OpenTestFile("Rapport.wka");
      ModelNode Meeting = Page(File, "Planlægningsmøde").FormDataNeeded();
      ((TStrMd)Meeting.FindModel("significant-event-text", false)).Value = "Ny direktor tiltraadt i marts.";
      ((TBoolMd)Meeting.FindModel("add-to-letter-description2", false)).Value = true;

      // the settings dialog: the registered risks made into a document of the file
      Timer Tm = new Timer { Interval = 200 };
      Tm.Tick += (s, e) =>
      {
        var F = Application.OpenForms.OfType<PrintReportGeneratorSettingsFormUnit.TPrintReportGeneratorSettingsForm>().FirstOrDefault(Fm => Fm.Visible);
        if (F == null) return;
        Tm.Stop();
        F.RiskRadioButton.Checked = true;
        F.DocumentButton.PerformClick();
        F.Close();
      };
      Tm.Start();
      try { PrintReportGeneratorSettingsFormUnit.TPrintReportGeneratorSettingsForm.ShowDlg(File); } finally { Tm.Dispose(); }
      var Manager = File.WpModelManager;
      var Risks = Enumerable.Range(0, Manager.ModelsCount).Select(I => Manager.get_Models(I)).Single(M => M.Title == "Registrerede risici");
      Assert.Contains("Revisionstest ApS", Encoding.Default.GetString(Risks.Document.ToArray()));

      // the letter to the board as the dialog makes it: the page's text marked for the letter under the page's caption
      var Settings = new AuditReportGeneratorUnit.TReportGeneratorSettings { Statuses = AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard, LetterToBoardReport = true, ReportHeader = "Ledelsesbrev" };
      string Rtf = Path.Combine(FDir, "brev.rtf");
      Assert.True(PrintReportGeneratorUnit.TPrintReportGenerator.CreateRtf(PrintReportGeneratorUnit.TPrintReportGenerator.PrintReportGeneratorClassRef.Instance, File, Settings, Rtf));
      string Letter = System.IO.File.ReadAllText(Rtf, Encoding.Default);
      Assert.Contains("Planl", Letter);
      Assert.Contains("Ny direktor tiltraadt i marts.", Letter);
    }

    /// <summary>Adds an error to the error notation of Post (made when missing).</summary>
    static void AddError(TAuditStorageUnit File, string Post, string Text, bool Corrected, int Deviation, int Class)
    {
      ModelNode Notation = MvErrorOnPostUnit.TErrorOnPost.GetErrorNotationModel(File, Post, true);
      TGridMd Errors = (TGridMd)Notation.FindModel("realized-error-model-endless", false);
      int Row = Errors.AddRow();
      ((TStrMd)((TColMd)Errors.FindModel("confirmederror-stredit", false)).get_Value(Row)).Value = Text;
      ((TBoolMd)((TColMd)Errors.FindModel("corrected-checkbox", false)).get_Value(Row)).Value = Corrected;
      ((TIntMd)((TColMd)Errors.FindModel("deviation-intedit", false)).get_Value(Row)).Value = Deviation;
      ((TIntMd)((TColMd)Errors.FindModel("class-intedit", false)).get_Value(Row)).Value = Class;
    }

    [Fact]
    public void ErrorSummarySumsTheErrorNotationsOfAllPosts()
    {
      TAuditStorageUnit File = OpenTestFile("Fejl.wka");
      ModelNode Materiality = Page(File, "Væsentlighedsniveau").FormDataNeeded();
      Materiality.AddModel(new TFloatMd("total-result-error-in-qualified-opinion", 50000), true);
      Materiality.AddModel(new TIntMd("classification-error", 20000), true);
      AddError(File, "Debitorer", "Manglende nedskrivning", false, 12000, 0);
      AddError(File, "Varelager", "Forkert optalt", true, 3000, 1000);
      AddError(File, "Debitorer", "Fejlklassificeret", false, 0, 5000);
      ((TFloatMd)MvErrorOnPostUnit.TErrorOnPost.GetErrorNotationModel(File, "Debitorer", false).FindModel("estimated-dev-error", false)).Value = 2500;

      var Sums = new MvErrorOnPostUnit.TTotalErrorOnPosts(File, null);
      try
      {
        TColMd Posts = (TColMd)Sums.AllErrorsGrid.FindModel("post", false);
        Assert.Equal(new[] { "Debitorer", "Debitorer", "Varelager" }, Enumerable.Range(0, Sums.AllErrorsGrid.RowCount()).Select(R => ((TStrMd)Posts.get_Value(R)).Value));
        Assert.Equal(3000, ((TIntMd)((TColMd)Sums.AllErrorsGrid.FindModel("corr-deviation", false)).get_Value(2)).Value);
        Assert.Equal(15000, Sums.SumConfirmedDevError.Value);
        Assert.Equal(3000, Sums.SumCorrectedDevError.Value);
        Assert.Equal(12000 + 2500, Sums.SumDevErrorBeforeConsideringLastYear.Value);
        Assert.Equal(5000, Sums.SumRemainingClassError.Value);
        Assert.Equal(50000 - 14500, Sums.MarginDevError.Value);
        Assert.Equal(20000 - 5000, Sums.MarginClassError.Value);
      }
      finally { Sums.Free(); }
    }
  }
}
