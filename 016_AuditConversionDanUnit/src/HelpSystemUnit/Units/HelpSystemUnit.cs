// The unit class of HelpSystemUnit (its THelpSystem is in 007): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace HelpSystemUnit.Units
{
	[Elrevia.Delphi.TUnitName("HelpSystemUnit")]
	public sealed partial class HelpSystemUnit
	{
	}
}
