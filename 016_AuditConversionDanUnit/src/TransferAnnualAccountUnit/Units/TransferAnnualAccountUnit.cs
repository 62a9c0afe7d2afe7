// The unit class of TransferAnnualAccountUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace TransferAnnualAccountUnit.Units
{
	[Elrevia.Delphi.TUnitName("TransferAnnualAccountUnit")]
	public sealed partial class TransferAnnualAccountUnit
	{
	}
}
