// Unit NaCyveviaAddressUnit (not in the tree): a named address ("name", "ssn", "today", "user-adr[2]"...), the
// address NaAddressHandlerUnit.TNaAddr answers for an audit file.
namespace NaCyveviaAddressUnit
{
	[Elrevia.Delphi.TUnitName("NaCyveviaAddressUnit")]
	public partial class TNaCyveviaAddress : CyveviaAddressInterfaceUnit.ICyveviaAddress
	{
		public string Address;

		public TNaCyveviaAddress(string Address) { this.Address = Address; }

		public object GetAsObject() { return this; }
	}
}
