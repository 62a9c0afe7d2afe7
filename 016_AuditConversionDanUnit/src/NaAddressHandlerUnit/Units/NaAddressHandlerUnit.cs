// The unit class of NaAddressHandlerUnit (its TNaAddr is in NaAddressHandlerUnit/): the units that use it run its class
// constructor first; the unit's globals the tree uses are not written here.
namespace NaAddressHandlerUnit.Units
{
	[Elrevia.Delphi.TUnitName("NaAddressHandlerUnit")]
	public sealed partial class NaAddressHandlerUnit
	{
	}
}
