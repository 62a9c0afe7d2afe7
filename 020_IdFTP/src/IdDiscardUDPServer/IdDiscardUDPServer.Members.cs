// Replacement of the missing rest of the Indy unit IdDiscardUDPServer: the constructors and class-reference instances the class references above call.
namespace IdDiscardUDPServer
{
	partial class TIdDiscardUDPServer
	{
		public TIdDiscardUDPServer() { }
		public TIdDiscardUDPServer(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdDiscardUDPServer
		{
			public static MetaTIdDiscardUDPServer Instance;
		}
	}
}
