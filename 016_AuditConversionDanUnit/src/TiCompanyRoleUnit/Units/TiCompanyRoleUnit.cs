// The unit class of TiCompanyRoleUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace TiCompanyRoleUnit.Units
{
	[Elrevia.Delphi.TUnitName("TiCompanyRoleUnit")]
	public sealed partial class TiCompanyRoleUnit
	{
	}
}
