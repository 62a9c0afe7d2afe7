// The unit class of PdfExportSettingsUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PdfExportSettingsUnit.Units
{
	[Elrevia.Delphi.TUnitName("PdfExportSettingsUnit")]
	public sealed partial class PdfExportSettingsUnit
	{
	}
}
