// Replacement of the missing rest of the Indy unit IdEchoUDPServer: the constructors and class-reference instances the class references above call.
namespace IdEchoUDPServer
{
	partial class TIdEchoUDPServer
	{
		public TIdEchoUDPServer() { }
		public TIdEchoUDPServer(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdEchoUDPServer
		{
			public static MetaTIdEchoUDPServer Instance;
		}
	}
}
