// The unit class of InfoConfigUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace InfoConfigUnit.Units
{
	[Elrevia.Delphi.TUnitName("InfoConfigUnit")]
	public sealed partial class InfoConfigUnit
	{
	}
}
