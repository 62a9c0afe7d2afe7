// The unit class of XmlDefUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace XmlDefUnit.Units
{
	[Elrevia.Delphi.TUnitName("XmlDefUnit")]
	public sealed partial class XmlDefUnit
	{
	}
}
