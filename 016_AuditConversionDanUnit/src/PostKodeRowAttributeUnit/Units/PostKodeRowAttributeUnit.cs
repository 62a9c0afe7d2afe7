// The unit class of PostKodeRowAttributeUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PostKodeRowAttributeUnit.Units
{
	[Elrevia.Delphi.TUnitName("PostKodeRowAttributeUnit")]
	public sealed partial class PostKodeRowAttributeUnit
	{
	}
}
