// The unit class of PeriodDescriptionUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PeriodDescriptionUnit.Units
{
	[Elrevia.Delphi.TUnitName("PeriodDescriptionUnit")]
	public sealed partial class PeriodDescriptionUnit
	{
	}
}
