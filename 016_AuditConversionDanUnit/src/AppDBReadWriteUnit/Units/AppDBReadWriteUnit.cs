// The unit class of AppDBReadWriteUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AppDBReadWriteUnit.Units
{
	[Elrevia.Delphi.TUnitName("AppDBReadWriteUnit")]
	public sealed partial class AppDBReadWriteUnit
	{
	}
}
