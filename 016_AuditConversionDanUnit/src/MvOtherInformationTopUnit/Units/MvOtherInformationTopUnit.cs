// The unit class of MvOtherInformationTopUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace MvOtherInformationTopUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvOtherInformationTopUnit")]
	public sealed partial class MvOtherInformationTopUnit
	{
	}
}
