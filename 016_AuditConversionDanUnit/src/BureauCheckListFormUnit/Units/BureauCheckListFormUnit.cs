// The unit class of BureauCheckListFormUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace BureauCheckListFormUnit.Units
{
	[Elrevia.Delphi.TUnitName("BureauCheckListFormUnit")]
	public sealed partial class BureauCheckListFormUnit
	{
	}
}
