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
      auditApp = WeltaTix.Classes.TWeltaTixAuditApp.Start(e.Args);
      if (auditApp == null)
        Shutdown();
    }

    protected override void OnExit(ExitEventArgs e)
    {
      if (auditApp != null)
        auditApp.AppDone();
      base.OnExit(e);
    }
  }
}
