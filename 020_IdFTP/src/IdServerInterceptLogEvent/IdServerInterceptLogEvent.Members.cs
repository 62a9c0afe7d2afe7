// Replacement of the missing rest of the Indy unit IdServerInterceptLogEvent: the constructors and class-reference instances the class references above call.
namespace IdServerInterceptLogEvent
{
	partial class TIdServerInterceptLogEvent
	{
		public TIdServerInterceptLogEvent() { }
		public TIdServerInterceptLogEvent(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}
}
