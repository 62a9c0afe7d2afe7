// The unit class of CyveviaAddressInterfaceUnit (not in the tree): the units that use it run its class constructor first.
namespace CyveviaAddressInterfaceUnit.Units
{
	[Elrevia.Delphi.TUnitName("CyveviaAddressInterfaceUnit")]
	public sealed partial class CyveviaAddressInterfaceUnit
	{
	}
}
