// Replacement of the missing rest of the Indy unit IdMappedPortTCP: the constructors and class-reference instances the class references above call.
namespace IdMappedPortTCP
{
	partial class TIdMappedPortContext
	{
		public TIdMappedPortContext(IdTCPConnection.TIdTCPConnection AConnection, IdYarn.TIdYarn AYarn, Elrevia.Vcl.TThreadList AList) : base(AConnection, AYarn, AList) { }

		partial class MetaTIdMappedPortContext
		{
			public static MetaTIdMappedPortContext Instance;
		}
	}
}
