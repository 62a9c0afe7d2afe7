// The unit class of DockingFormsUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace DockingFormsUnit.Units
{
	[Elrevia.Delphi.TUnitName("DockingFormsUnit")]
	public sealed partial class DockingFormsUnit
	{
	}
}
