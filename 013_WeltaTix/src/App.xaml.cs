using System.Windows;
using AuditAppUnit;
using CyveviaSystemTypes;

namespace WeltaTix
{
  // The start of the audit application: the WPF application creates the audit application and runs its
  // start-up in the order the core expects.
  public partial class App : Application
  {
    public static TAuditApp auditApp;

    protected override void OnStartup(StartupEventArgs e)
    {
      base.OnStartup(e);
      auditApp = new WeltaTix.Classes.TWeltaTixAuditApp();
      AuditAppUnit.Units.AuditAppUnit.AuditApp = auditApp;
      auditApp.InitParams();
      if (!auditApp.CheckForNetWorkUsers(TMEPGlobal.GetInstance().ApplicationId, false))
      {
        Shutdown();
        return;
      }
      auditApp.CreateLockDirFileAndRemoveOldDirs();
      tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger = auditApp.CreateTigerConnection();
      auditApp.ConnectTiger();
      auditApp.RegisterNeededClasses();
      AuditAppUnit.Units.AuditAppUnit.NewMainForm = auditApp.InitMainForm();
      if (e.Args.Length > 0)
        auditApp.ReadAll(e.Args[0]);
      else
        auditApp.NewAppDocument();
    }

    protected override void OnExit(ExitEventArgs e)
    {
      if (auditApp != null)
        auditApp.AppDone();
      base.OnExit(e);
    }
  }
}
