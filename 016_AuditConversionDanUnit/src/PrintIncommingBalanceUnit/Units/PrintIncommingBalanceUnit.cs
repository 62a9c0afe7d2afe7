// The unit class of PrintIncommingBalanceUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrintIncommingBalanceUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrintIncommingBalanceUnit")]
	public sealed partial class PrintIncommingBalanceUnit
	{
	}
}
