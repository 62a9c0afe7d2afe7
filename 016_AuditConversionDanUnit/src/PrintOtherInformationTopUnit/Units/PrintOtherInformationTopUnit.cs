// The unit class of PrintOtherInformationTopUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrintOtherInformationTopUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrintOtherInformationTopUnit")]
	public sealed partial class PrintOtherInformationTopUnit
	{
	}
}
