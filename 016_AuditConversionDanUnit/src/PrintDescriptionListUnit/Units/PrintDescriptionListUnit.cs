// The unit class of PrintDescriptionListUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrintDescriptionListUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrintDescriptionListUnit")]
	public sealed partial class PrintDescriptionListUnit
	{
	}
}
