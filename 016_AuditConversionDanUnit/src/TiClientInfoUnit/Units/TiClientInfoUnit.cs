// The unit class of TiClientInfoUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace TiClientInfoUnit.Units
{
	[Elrevia.Delphi.TUnitName("TiClientInfoUnit")]
	public sealed partial class TiClientInfoUnit
	{
	}
}
