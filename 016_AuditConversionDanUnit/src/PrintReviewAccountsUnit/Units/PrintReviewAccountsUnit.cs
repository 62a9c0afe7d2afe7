// The unit class of PrintReviewAccountsUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrintReviewAccountsUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrintReviewAccountsUnit")]
	public sealed partial class PrintReviewAccountsUnit
	{
	}
}
