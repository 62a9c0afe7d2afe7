// The unit class of SiChartOfAccount (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace SiChartOfAccount.Units
{
	[Elrevia.Delphi.TUnitName("SiChartOfAccount")]
	public sealed partial class SiChartOfAccount
	{
	}
}
