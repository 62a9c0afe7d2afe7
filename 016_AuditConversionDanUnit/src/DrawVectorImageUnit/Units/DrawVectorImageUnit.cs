// The unit class of DrawVectorImageUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace DrawVectorImageUnit.Units
{
	[Elrevia.Delphi.TUnitName("DrawVectorImageUnit")]
	public sealed partial class DrawVectorImageUnit
	{
	}
}
