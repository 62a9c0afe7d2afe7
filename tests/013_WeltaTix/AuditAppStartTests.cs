// The audit application from its start (TWeltaTixAuditApp.Start, as App.OnStartup runs it): a new audit file in the
// main window, which this copy (a demo: no licence information) may not save; an audit file (Data/, written by the
// application through its save dialog) opened with its values; a locked file written again with its lock date; a file of
// another application refused by the metadata check with its message.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AuditAppUnit;
using CompDataUnit;
using WeltaTix.Classes;
using Xunit;

namespace WeltaTix.Tests
{
  /// <summary>The application, started once (one per program) in a Danish locale by a named user.</summary>
  public class StartedAuditApp : IDisposable
  {
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "weltatix_start_" + Guid.NewGuid().ToString("N"));
    public readonly TAuditApp App;
    /// <summary>What the start showed: the main window and a new (unnamed) audit file.</summary>
    public readonly bool MainWindowWithNewFile;

    public StartedAuditApp()
    {
      Directory.CreateDirectory(Dir);
      CyveviaSystemTypes.TMEPGlobal.GetInstance().LocaleId = 1030;
      // the program's folder (its templates beside it) is the tests' folder, not the test host's
      CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath = Path.GetDirectoryName(typeof(StartedAuditApp).Assembly.Location) + Path.DirectorySeparatorChar;
      TigerCommandLineParametersUnit.TTigerCommandLineParameters.GetInstance().UserName = "starttest";
      App = AuditAppStartTests.Answering(new System.Collections.Generic.List<string>(), () => TWeltaTixAuditApp.Start(new string[0]));
      MainWindowWithNewFile = AuditAppUnit.Units.AuditAppUnit.NewMainForm is TMainForm && App.ActiveStorageUnit != null && App.ActiveStorageUnit.FileName == "";
    }

    public void Dispose()
    {
      if (App != null)
      {
        App.RemoveNetWorkFile();
        (AuditAppUnit.Units.AuditAppUnit.NewMainForm as Form)?.Dispose();
        App.Dispose();
        // the user's marker (the program removes it on exit only when networking is on; a marker left behind makes the
        // next start ask whether other copies are open)
        foreach (string Marker in Directory.GetFiles(CyveviaSystemTypes.TMEPGlobal.GetInstance().StartPath, "NWstarttest.*"))
          File.Delete(Marker);
      }
      try { Directory.Delete(Dir, true); } catch (IOException) { }
    }
  }

  /// <summary>The tests that run in the started application share it (one per program) and run one after another.</summary>
  [CollectionDefinition("AuditApp")]
  public class AuditAppCollection : ICollectionFixture<StartedAuditApp> { }

  [Collection("AuditApp")]
  public class AuditAppStartTests
  {
    readonly string FDir;
    readonly TAuditApp FApp;
    readonly StartedAuditApp FStarted;

    public AuditAppStartTests(StartedAuditApp Started) { FStarted = Started; FApp = Started.App; FDir = Started.Dir; }

    /// <summary>Runs Action while a timer answers the message boxes it shows: "not saved, save it?" (794) with No, and
    /// the others with OK, after noting their captions in Shown; the template guide a new file opens is cancelled.</summary>
    internal static T Answering<T>(System.Collections.Generic.List<string> Shown, Func<T> Action)
    {
      Timer Tm = new Timer { Interval = 200 };
      Tm.Tick += (s, e) =>
      {
        Form F = Application.OpenForms.Cast<Form>().FirstOrDefault(Fm => Fm.Visible && Fm.GetType().Name == "MessageBoxForm");
        TemplateGuideFormDanUnit.TTemplateGuideDanForm Guide = Application.OpenForms.OfType<TemplateGuideFormDanUnit.TTemplateGuideDanForm>().FirstOrDefault(Fm => Fm.Visible);
        if (F == null && Guide != null) { Shown.Add(Guide.Text); Guide.BtnCancel.PerformClick(); }
        if (F == null) return;
        Shown.Add(F.Text);
        Button No = F.Controls.OfType<Button>().FirstOrDefault(B => B.Text.Replace("&", "") == "No");
        if (F.Text.Contains("(794)") && No != null) No.PerformClick(); else F.Close();
      };
      Tm.Start();
      try { return Action(); } finally { Tm.Dispose(); }
    }

    internal static string DataFile(string Name) { return Path.Combine(Path.GetDirectoryName(typeof(AuditAppStartTests).Assembly.Location), "Data", Name); }

    [Fact]
    public void StartShowsANewAuditFileThatADemoMayNotSave()
    {
      Assert.True(FStarted.MainWindowWithNewFile);
      FApp.ActiveStorageUnit.FileName = Path.Combine(FDir, "Ny.wka");

      Assert.False(FApp.WriteAll(true, false, FApp.ActiveStorageUnit, false));
      Assert.False(File.Exists(Path.Combine(FDir, "Ny.wka")));
    }

    [Fact]
    public void AuditFileIsOpenedWithItsValues()
    {
      string FileName = Path.Combine(FDir, "Revisionstest.wka");
      File.Copy(DataFile("Revisionstest.wka"), FileName);

      AuditStorageUnit.TAuditStorageUnit Read = Answering(new System.Collections.Generic.List<string>(), () => FApp.ReadAll(FileName));
      Assert.NotNull(Read);
      Assert.Equal(FileName, Read.FileName);
      Assert.Equal("Revisionstest ApS", TCompData.GetFirmName(Read));
    }

    /// <summary>A locked file written again (a demo may not save: the test allows it for this write only) keeps the date
    /// it was locked.</summary>
    [Fact]
    public void LockedFileWrittenAgainKeepsItsLockDate()
    {
      string FileName = Path.Combine(FDir, "Laast.wka"), Copy = Path.Combine(FDir, "Laast2.wka");
      File.Copy(DataFile("Revisionstest.wka"), FileName);
      AuditStorageUnit.TAuditStorageUnit Locked = Answering(new System.Collections.Generic.List<string>(), () => FApp.ReadAll(FileName));
      Locked.UserHasLockedFile = true;
      Locked.UserHasLockedFileDate = "2024-03-01-10:15";
      CustomerInfoUnit.TCustomerInfo Info = CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo;
      Info.DemoOkToSave = true;
      try { Assert.True(Answering(new System.Collections.Generic.List<string>(), () => FApp.WriteAll(true, false, Locked, false))); }
      finally { Info.DemoOkToSave = false; }
      File.Copy(FileName, Copy);

      AuditStorageUnit.TAuditStorageUnit Read = Answering(new System.Collections.Generic.List<string>(), () => FApp.ReadAll(Copy));
      Read.UserHasLockedFile = false;
      Assert.Equal("2024-03-01-10:15", Read.UserHasLockedFileDate);
    }

    /// <summary>A new file is guided (the template guide works on its documentation guide page), and of it and of the test
    /// file read back the pages that read the documentation amount from that page open: a process and the estimated risk.</summary>
    [Fact]
    public void NewFileIsGuidedAndThePagesReadingItsDocumentationAmountOpen()
    {
      System.Collections.Generic.List<string> Shown = new System.Collections.Generic.List<string>();
      Assert.True(Answering(Shown, () => FApp.NewAppDocument()));
      Assert.Contains("Skabelonguide", Shown);
      for (int I = 0; I < 2; I++)
      {
        if (I == 1)
        {
          File.Copy(DataFile("Revisionstest.wka"), Path.Combine(FDir, "Dokumentation.wka"));
          Assert.NotNull(Answering(Shown, () => FApp.ReadAll(Path.Combine(FDir, "Dokumentation.wka"))));
        }
        foreach (string Caption in new[] { "Indkøb", "Anslået risiko" })
        {
          Answering(Shown, () => { MvNavigationTreeUnit.TItemMd.FindNodeItem(Caption, FApp.ActiveStorageUnit).Execute(); return 0; });
          Control Page = CYVEVIAViewManagerUnit.TMEPViewManager.ActiveView.GetInstance() as Control;
          Assert.Contains(Page.Controls.Cast<Control>(), C => C.Controls.Count > 0);
        }
      }
    }

    [Fact]
    public void FileOfAnotherApplicationIsRefused()
    {
      string FileName = Path.Combine(FDir, "Anden.wka");
      File.Copy(DataFile("Anden.wka"), FileName);

      System.Collections.Generic.List<string> Shown = new System.Collections.Generic.List<string>();
      AuditStorageUnit.TAuditStorageUnit Read = Answering(Shown, () => FApp.ReadAll(FileName));
      Assert.Null(Read);
      Assert.Contains(Shown, Caption => Caption.Contains("(1451)"));
    }
  }
}
