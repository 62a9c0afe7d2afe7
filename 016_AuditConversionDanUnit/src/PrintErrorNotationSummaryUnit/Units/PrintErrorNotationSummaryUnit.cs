// The unit class of PrintErrorNotationSummaryUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrintErrorNotationSummaryUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrintErrorNotationSummaryUnit")]
	public sealed partial class PrintErrorNotationSummaryUnit
	{
	}
}
