// The unit class of PrintCommonUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrintCommonUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrintCommonUnit")]
	public sealed partial class PrintCommonUnit
	{
	}
}
