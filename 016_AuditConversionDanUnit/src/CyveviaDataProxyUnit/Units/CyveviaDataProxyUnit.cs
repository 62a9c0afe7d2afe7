// The unit class of CyveviaDataProxyUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace CyveviaDataProxyUnit.Units
{
	[Elrevia.Delphi.TUnitName("CyveviaDataProxyUnit")]
	public sealed partial class CyveviaDataProxyUnit
	{
	}
}
