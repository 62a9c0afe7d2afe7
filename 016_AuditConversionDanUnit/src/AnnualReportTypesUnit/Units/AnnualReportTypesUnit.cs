// The unit class of AnnualReportTypesUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AnnualReportTypesUnit.Units
{
	[Elrevia.Delphi.TUnitName("AnnualReportTypesUnit")]
	public sealed partial class AnnualReportTypesUnit
	{
	}
}
