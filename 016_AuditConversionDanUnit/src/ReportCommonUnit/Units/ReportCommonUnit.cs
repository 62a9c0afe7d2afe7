// The unit class of ReportCommonUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace ReportCommonUnit.Units
{
	[Elrevia.Delphi.TUnitName("ReportCommonUnit")]
	public sealed partial class ReportCommonUnit
	{
	}
}
