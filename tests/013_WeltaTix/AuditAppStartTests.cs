// The audit application from its start (TWeltaTixAuditApp.Start, as App.OnStartup runs it): a new audit file in the
// main window, saved through the save dialog (driven through its own controls) and opened again; a file of another
// application is refused by the metadata check with its message.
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

    public StartedAuditApp()
    {
      Directory.CreateDirectory(Dir);
      CyveviaSystemTypes.TMEPGlobal.GetInstance().LocaleId = 1030;
      TigerCommandLineParametersUnit.TTigerCommandLineParameters.GetInstance().UserName = "starttest";
      App = TWeltaTixAuditApp.Start(new string[0]);
    }

    public void Dispose()
    {
      if (App != null)
      {
        App.RemoveNetWorkFile();
        (AuditAppUnit.Units.AuditAppUnit.NewMainForm as Form)?.Dispose();
        App.Dispose();
      }
      try { Directory.Delete(Dir, true); } catch (IOException) { }
    }
  }

  public class AuditAppStartTests : IClassFixture<StartedAuditApp>
  {
    readonly string FDir;
    readonly TAuditApp FApp;

    public AuditAppStartTests(StartedAuditApp Started) { FApp = Started.App; FDir = Started.Dir; }

    /// <summary>Runs Action while a timer answers the first visible form For picks with Answer.</summary>
    static T WithDialog<T>(Func<Form, bool> For, Action<Form> Answer, Func<T> Action)
    {
      Timer Tm = new Timer { Interval = 200 };
      Tm.Tick += (s, e) =>
      {
        Form F = Application.OpenForms.Cast<Form>().FirstOrDefault(Fm => Fm.Visible && For(Fm));
        if (F == null) return;
        Tm.Stop();
        Answer(F);
      };
      Tm.Start();
      try { return Action(); } finally { Tm.Dispose(); }
    }

    /// <summary>Saves the open audit file under FileName through the save dialog's file name box and Save button.</summary>
    bool SaveAs(string FileName)
    {
      return WithDialog(F => F.Text == "Save As", F =>
      {
        F.Controls.OfType<ComboBox>().First(C => C.GetType() == typeof(ComboBox) && !C.Text.Contains("(*.")).Text = FileName;
        F.Controls.OfType<Button>().First(B => B.Text == "Save").PerformClick();
      }, () => FApp.WriteAll(false, false, FApp.ActiveStorageUnit, false));
    }

    [Fact]
    public void NewAuditFileIsSavedAndOpenedAgain()
    {
      Assert.IsType<TMainForm>(AuditAppUnit.Units.AuditAppUnit.NewMainForm);
      Assert.NotNull(FApp.ActiveStorageUnit);
      TCompData.SetFirmName(FApp.ActiveStorageUnit, "Revisionstest ApS");
      string FileName = Path.Combine(FDir, "Revisionstest.wka");

      Assert.True(SaveAs(FileName));
      Assert.True(File.Exists(FileName));

      AuditStorageUnit.TAuditStorageUnit Read = FApp.ReadAll(FileName);
      Assert.NotNull(Read);
      Assert.Equal(FileName, Read.FileName);
      Assert.Equal("Revisionstest ApS", TCompData.GetFirmName(Read));
    }

    [Fact]
    public void FileOfAnotherApplicationIsRefused()
    {
      CyveviaSystemTypes.TMEPGlobal Global = CyveviaSystemTypes.TMEPGlobal.GetInstance();
      CyveviaSystemTypes.TMEPApplicationId Own = Global.ApplicationId;
      string FileName = Path.Combine(FDir, "Anden.wka");
      try
      {
        Global.ApplicationId = new CyveviaSystemTypes.TMEPApplicationId("BK");
        Assert.True(SaveAs(FileName));
      }
      finally { Global.ApplicationId = Own; }

      string Message = null;
      AuditStorageUnit.TAuditStorageUnit Read = WithDialog(F => F.Text.Contains("(1451)"), F => { Message = F.Text; F.Close(); },
        () => FApp.ReadAll(FileName));
      Assert.Null(Read);
      Assert.NotNull(Message);
    }
  }
}
