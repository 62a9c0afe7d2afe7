// The unit class of ExportServiceWebBugFix (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace ExportServiceWebBugFix.Units
{
	[Elrevia.Delphi.TUnitName("ExportServiceWebBugFix")]
	public sealed partial class ExportServiceWebBugFix
	{
	}
}
