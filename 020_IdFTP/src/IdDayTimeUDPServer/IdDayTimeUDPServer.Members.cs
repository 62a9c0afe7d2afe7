// Replacement of the missing rest of the Indy unit IdDayTimeUDPServer: the constructors and class-reference instances the class references above call.
namespace IdDayTimeUDPServer
{
	partial class TIdDayTimeUDPServer
	{
		public TIdDayTimeUDPServer() { }
		public TIdDayTimeUDPServer(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdDayTimeUDPServer
		{
			public static MetaTIdDayTimeUDPServer Instance;
		}
	}
}
