// The unit class of CyveviaDotNetConversion (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace CyveviaDotNetConversion.Units
{
	[Elrevia.Delphi.TUnitName("CyveviaDotNetConversion")]
	public sealed partial class CyveviaDotNetConversion
	{
	}
}
