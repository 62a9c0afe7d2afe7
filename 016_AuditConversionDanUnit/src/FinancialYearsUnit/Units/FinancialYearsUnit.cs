// The unit class of FinancialYearsUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace FinancialYearsUnit.Units
{
	[Elrevia.Delphi.TUnitName("FinancialYearsUnit")]
	public sealed partial class FinancialYearsUnit
	{
	}
}
