// The unit class of CustomCompUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace CustomCompUnit.Units
{
	[Elrevia.Delphi.TUnitName("CustomCompUnit")]
	public sealed partial class CustomCompUnit
	{
	}
}
