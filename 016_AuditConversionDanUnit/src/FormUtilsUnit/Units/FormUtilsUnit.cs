// The unit class of FormUtilsUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace FormUtilsUnit.Units
{
	[Elrevia.Delphi.TUnitName("FormUtilsUnit")]
	public sealed partial class FormUtilsUnit
	{
	}
}
