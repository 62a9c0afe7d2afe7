// The unit class of ExportAsRtfUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace ExportAsRtfUnit.Units
{
	[Elrevia.Delphi.TUnitName("ExportAsRtfUnit")]
	public sealed partial class ExportAsRtfUnit
	{
	}
}
