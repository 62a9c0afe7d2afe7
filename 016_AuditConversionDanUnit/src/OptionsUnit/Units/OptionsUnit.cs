// The unit class of OptionsUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace OptionsUnit.Units
{
	[Elrevia.Delphi.TUnitName("OptionsUnit")]
	public sealed partial class OptionsUnit
	{
	}
}
