// The unit class of MvErrorNotationFormUnit (not in the tree): the units that use it run its class constructor first; the
// unit's globals the tree uses are not written here.
namespace MvErrorNotationFormUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvErrorNotationFormUnit")]
	public sealed partial class MvErrorNotationFormUnit
	{
	}
}
