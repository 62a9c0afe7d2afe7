// The unit class of NjConstUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace NjConstUnit.Units
{
	[Elrevia.Delphi.TUnitName("NjConstUnit")]
	public sealed partial class NjConstUnit
	{
	}
}
