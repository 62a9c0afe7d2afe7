// The unit class of StructuredInfo_sveUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace StructuredInfo_sveUnit.Units
{
	[Elrevia.Delphi.TUnitName("StructuredInfo_sveUnit")]
	public sealed partial class StructuredInfo_sveUnit
	{
	}
}
