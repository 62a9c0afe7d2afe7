// The unit class of UtExamUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace UtExamUnit.Units
{
	[Elrevia.Delphi.TUnitName("UtExamUnit")]
	public sealed partial class UtExamUnit
	{
	}
}
