// The unit class of AkRegUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AkRegUnit.Units
{
	[Elrevia.Delphi.TUnitName("AkRegUnit")]
	public sealed partial class AkRegUnit
	{
	}
}
