// The unit class of GetStaffForSigningFormUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace GetStaffForSigningFormUnit.Units
{
	[Elrevia.Delphi.TUnitName("GetStaffForSigningFormUnit")]
	public sealed partial class GetStaffForSigningFormUnit
	{
	}
}
