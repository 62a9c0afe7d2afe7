// The unit class of tiPhoneNumberUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace tiPhoneNumberUnit.Units
{
	[Elrevia.Delphi.TUnitName("tiPhoneNumberUnit")]
	public sealed partial class tiPhoneNumberUnit
	{
	}
}
