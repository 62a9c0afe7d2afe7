// The unit class of SSNNumberUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace SSNNumberUnit.Units
{
	[Elrevia.Delphi.TUnitName("SSNNumberUnit")]
	public sealed partial class SSNNumberUnit
	{
	}
}
