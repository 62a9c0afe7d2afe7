// The unit class of ReTypes (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace ReTypes.Units
{
	[Elrevia.Delphi.TUnitName("ReTypes")]
	public sealed partial class ReTypes
	{
	}
}
