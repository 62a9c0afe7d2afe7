// The unit class of BasicFunctionsUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace BasicFunctionsUnit.Units
{
	[Elrevia.Delphi.TUnitName("BasicFunctionsUnit")]
	public sealed partial class BasicFunctionsUnit
	{
	}
}
