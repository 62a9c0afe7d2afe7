// The unit class of AccountUnit (not in the tree; its classes are in AccountUnit/): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AccountUnit.Units
{
	[Elrevia.Delphi.TUnitName("AccountUnit")]
	public sealed partial class AccountUnit
	{
	}
}
