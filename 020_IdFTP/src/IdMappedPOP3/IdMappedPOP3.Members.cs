// Replacement of the missing rest of the Indy unit IdMappedPOP3: the constructors and class-reference instances the class references above call.
namespace IdMappedPOP3
{
	partial class TIdMappedPOP3
	{
		public TIdMappedPOP3() { }
		public TIdMappedPOP3(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdMappedPOP3
		{
			public static MetaTIdMappedPOP3 Instance;
		}
	}

	partial class TIdMappedPOP3Thread
	{
		public TIdMappedPOP3Thread(IdTCPConnection.TIdTCPConnection AConnection, IdYarn.TIdYarn AYarn, Elrevia.Vcl.TThreadList AList) : base(AConnection, AYarn, AList) { }

		partial class MetaTIdMappedPOP3Thread
		{
			public static MetaTIdMappedPOP3Thread Instance;
		}
	}
}
