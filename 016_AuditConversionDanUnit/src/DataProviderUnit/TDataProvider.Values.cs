// TDataProvider (not in the tree): a value read at a report address. A named address (TNaCyveviaAddress: "name",
// "arbeidsvesentlighet"...) is answered by the provider's TNaAddr item.
namespace DataProviderUnit
{
	public partial class TDataProvider
	{
		public double ValueAsFloat(object Address)
		{
			foreach (var Item in FItems)
				if (Address is NaCyveviaAddressUnit.TNaCyveviaAddress && Item.Value.GetAsObject() is NaAddressHandlerUnit.TNaAddr)
					return ((NaAddressHandlerUnit.TNaAddr)Item.Value.GetAsObject()).ValueAsFloat(null, null, (CyveviaAddressInterfaceUnit.ICyveviaAddress)Address);
			return 0;
		}
	}
}
