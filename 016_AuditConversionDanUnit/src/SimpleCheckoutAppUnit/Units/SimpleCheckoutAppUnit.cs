// The unit class of SimpleCheckoutAppUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace SimpleCheckoutAppUnit.Units
{
	[Elrevia.Delphi.TUnitName("SimpleCheckoutAppUnit")]
	public sealed partial class SimpleCheckoutAppUnit
	{
	}
}
