// The unit class of XmlUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace XmlUnit.Units
{
	[Elrevia.Delphi.TUnitName("XmlUnit")]
	public sealed partial class XmlUnit
	{
	}
}
