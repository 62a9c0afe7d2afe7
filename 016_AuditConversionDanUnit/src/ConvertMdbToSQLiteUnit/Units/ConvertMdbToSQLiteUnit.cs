// The unit class of ConvertMdbToSQLiteUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace ConvertMdbToSQLiteUnit.Units
{
	[Elrevia.Delphi.TUnitName("ConvertMdbToSQLiteUnit")]
	public sealed partial class ConvertMdbToSQLiteUnit
	{
	}
}
