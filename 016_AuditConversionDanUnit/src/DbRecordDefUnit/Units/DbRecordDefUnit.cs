// The unit class of DbRecordDefUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace DbRecordDefUnit.Units
{
	[Elrevia.Delphi.TUnitName("DbRecordDefUnit")]
	public sealed partial class DbRecordDefUnit
	{
	}
}
