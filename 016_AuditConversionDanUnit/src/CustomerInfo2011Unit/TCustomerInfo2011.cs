// Unit CustomerInfo2011Unit (not in the tree): the 2011 form of the customer's licence information, which also carries
// the licence's material number (shown in the demo and licence dialogs).
using Elrevia.Delphi;

namespace CustomerInfo2011Unit
{
	[TUnitName("CustomerInfo2011Unit")]
	public partial class TCustomerInfo2011 : CustomerInfoUnit.TCustomerInfo
	{
		public string MaterialNum = "";
	}
}
