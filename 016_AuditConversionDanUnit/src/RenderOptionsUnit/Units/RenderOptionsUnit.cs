// The unit class of RenderOptionsUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace RenderOptionsUnit.Units
{
	[Elrevia.Delphi.TUnitName("RenderOptionsUnit")]
	public sealed partial class RenderOptionsUnit
	{
	}
}
