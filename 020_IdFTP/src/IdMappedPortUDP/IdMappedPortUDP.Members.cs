// Replacement of the missing rest of the Indy unit IdMappedPortUDP: the constructors and class-reference instances the class references above call.
namespace IdMappedPortUDP
{
	partial class TIdMappedPortUDP
	{
		public TIdMappedPortUDP() { }
		public TIdMappedPortUDP(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdMappedPortUDP
		{
			public static MetaTIdMappedPortUDP Instance;
		}
	}
}
