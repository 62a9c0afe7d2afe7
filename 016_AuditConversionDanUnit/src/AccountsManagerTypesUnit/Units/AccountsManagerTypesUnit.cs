// The unit class of AccountsManagerTypesUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AccountsManagerTypesUnit.Units
{
	[Elrevia.Delphi.TUnitName("AccountsManagerTypesUnit")]
	public sealed partial class AccountsManagerTypesUnit
	{
	}
}
