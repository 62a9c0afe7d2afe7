// The unit class of DataModelManagerUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace DataModelManagerUnit.Units
{
	[Elrevia.Delphi.TUnitName("DataModelManagerUnit")]
	public sealed partial class DataModelManagerUnit
	{
	}
}
