// The unit class of SruRowAttributeUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace SruRowAttributeUnit.Units
{
	[Elrevia.Delphi.TUnitName("SruRowAttributeUnit")]
	public sealed partial class SruRowAttributeUnit
	{
	}
}
