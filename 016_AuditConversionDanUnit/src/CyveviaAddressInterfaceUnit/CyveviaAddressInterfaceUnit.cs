// Unit CyveviaAddressInterfaceUnit (not in the tree): the address of a value a report or document asks a data
// provider for, and the kinds of value an address holds (a data provider item's ValueType answers with one).
namespace CyveviaAddressInterfaceUnit
{
	[Elrevia.Delphi.TUnitName("CyveviaAddressInterfaceUnit")]
	public enum TAddressType { atUnknown, atString, atDateTime, atBoolean, atNoChange }

	/// <summary>An address; GetAsObject gives the address object of its factory (TNaCyveviaAddress...).</summary>
	[Elrevia.Delphi.TUnitName("CyveviaAddressInterfaceUnit")]
	public interface ICyveviaAddress
	{
		object GetAsObject();
	}
}
