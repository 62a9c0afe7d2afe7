// Replacement of the missing rest of the Indy unit IdEchoUDP: the constructors and class-reference instances the class references above call.
namespace IdEchoUDP
{
	partial class TIdEchoUDP
	{
		public TIdEchoUDP() { }
		public TIdEchoUDP(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdEchoUDP
		{
			public static MetaTIdEchoUDP Instance;
		}
	}
}
