// An error found by the SIE import control (the unit ISieImportControlServiceUnit: its interfaces stand in
// CheckListFrameUnit/AuditDelphiAssembly.cs). The error kinds (account, balance, journal entry...) derive from it in the
// .NET import control; the audit application only keeps and passes the lists.
namespace ISieImportControlServiceUnit
{
	[Elrevia.Delphi.TUnitName("ISieImportControlServiceUnit")]
	public partial class TSieImportError
	{
	}
}
