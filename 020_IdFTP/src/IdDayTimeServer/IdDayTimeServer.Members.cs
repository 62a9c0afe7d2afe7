// Replacement of the missing rest of the Indy unit IdDayTimeServer: the constructors and class-reference instances the class references above call.
namespace IdDayTimeServer
{
	partial class TIdDayTimeServer
	{
		public TIdDayTimeServer() { }
		public TIdDayTimeServer(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdDayTimeServer
		{
			public static MetaTIdDayTimeServer Instance;
		}
	}
}
