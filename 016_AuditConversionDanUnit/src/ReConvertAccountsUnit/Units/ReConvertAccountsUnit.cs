// The unit class of ReConvertAccountsUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace ReConvertAccountsUnit.Units
{
	[Elrevia.Delphi.TUnitName("ReConvertAccountsUnit")]
	public sealed partial class ReConvertAccountsUnit
	{
	}
}
