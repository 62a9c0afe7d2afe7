// The unit class of PrintoutGeneratorUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrintoutGeneratorUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrintoutGeneratorUnit")]
	public sealed partial class PrintoutGeneratorUnit
	{
	}
}
