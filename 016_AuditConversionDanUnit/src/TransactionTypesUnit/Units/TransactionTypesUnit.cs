// The unit class of TransactionTypesUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace TransactionTypesUnit.Units
{
	[Elrevia.Delphi.TUnitName("TransactionTypesUnit")]
	public sealed partial class TransactionTypesUnit
	{
	}
}
