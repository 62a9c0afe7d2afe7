// The class reference of TCustomerOverrideMsg (the translator did not emit it): the Self of its class methods; the
// callers pass its instance GuideTextMessage.
using Elrevia.Delphi;

namespace CustMsgUnit
{
	public partial class TCustomerOverrideMsg
	{
		public partial class CustomerOverrideMsgClassRef : ObjectClassRef
		{
			public static readonly CustomerOverrideMsgClassRef GuideTextMessage = new CustomerOverrideMsgClassRef { FInstanceTypeHandle = typeof(TCustomerOverrideMsg).TypeHandle };
		}
	}
}
