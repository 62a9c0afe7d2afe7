// Replacement of the missing rest of the Indy unit IdEchoServer: the constructors and class-reference instances the class references above call.
namespace IdEchoServer
{
	partial class TIdECHOServer
	{
		public TIdECHOServer() { }
		public TIdECHOServer(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdECHOServer
		{
			public static MetaTIdECHOServer Instance;
		}
	}
}
