// The class reference of TFundamentalDataErrorHandler (the translator did not emit it): the Self of its class methods.
using Elrevia.Delphi;

namespace MvFundamentalDataUnit
{
	public partial class TFundamentalDataErrorHandler
	{
		public partial class FundamentalDataErrorHandlerClassRef : ObjectClassRef
		{
			public static readonly FundamentalDataErrorHandlerClassRef Instance = new FundamentalDataErrorHandlerClassRef { FInstanceTypeHandle = typeof(TFundamentalDataErrorHandler).TypeHandle };
		}
	}
}
