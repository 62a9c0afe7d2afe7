// The unit class of AccountRowModelCollectUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AccountRowModelCollectUnit.Units
{
	[Elrevia.Delphi.TUnitName("AccountRowModelCollectUnit")]
	public sealed partial class AccountRowModelCollectUnit
	{
	}
}
