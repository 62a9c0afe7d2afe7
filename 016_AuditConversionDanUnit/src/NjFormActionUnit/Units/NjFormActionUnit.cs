// The unit class of NjFormActionUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace NjFormActionUnit.Units
{
	[Elrevia.Delphi.TUnitName("NjFormActionUnit")]
	public sealed partial class NjFormActionUnit
	{
	}
}
