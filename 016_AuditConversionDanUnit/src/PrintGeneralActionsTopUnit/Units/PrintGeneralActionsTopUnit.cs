// The unit class of PrintGeneralActionsTopUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrintGeneralActionsTopUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrintGeneralActionsTopUnit")]
	public sealed partial class PrintGeneralActionsTopUnit
	{
	}
}
