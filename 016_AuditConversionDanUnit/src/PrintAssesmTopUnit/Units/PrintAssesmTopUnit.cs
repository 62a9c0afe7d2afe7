// The unit class of PrintAssesmTopUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrintAssesmTopUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrintAssesmTopUnit")]
	public sealed partial class PrintAssesmTopUnit
	{
	}
}
