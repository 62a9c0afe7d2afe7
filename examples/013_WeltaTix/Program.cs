// The audit application started as the shell's App does (App.OnStartup / OnExit), for Mono where WPF does not run:
// arguments as the application takes them (/D<file> opens an audit file, /UserName=<name>).
using System;
using System.Windows.Forms;

static class Program
{
	[STAThread]
	static void Main(string[] Args)
	{
		AuditAppUnit.TAuditApp App = WeltaTix.Classes.TWeltaTixAuditApp.Start(Args);
		if (App == null)
			return;
		Application.Run((Form)AuditAppUnit.Units.AuditAppUnit.NewMainForm);
		App.AppDone();
	}
}
