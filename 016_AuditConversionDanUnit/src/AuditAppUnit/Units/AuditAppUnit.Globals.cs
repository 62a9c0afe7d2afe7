// The globals of unit AuditAppUnit (not in the tree): the application object (set by the shell's start, 013 App) and
// the main window's interface.
namespace AuditAppUnit.Units
{
	public partial class AuditAppUnit
	{
		public static TAuditApp AuditApp;
		public static MainFormInterface.IMainForm NewMainForm;
	}
}
