// The unit class of KeyRatioDlgUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace KeyRatioDlgUnit.Units
{
	[Elrevia.Delphi.TUnitName("KeyRatioDlgUnit")]
	public sealed partial class KeyRatioDlgUnit
	{
	}
}
