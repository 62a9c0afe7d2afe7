// Replacement of the missing rest of the Indy unit IdMappedTelnet: the constructors and class-reference instances the class references above call.
namespace IdMappedTelnet
{
	partial class TIdCustomMappedTelnet
	{
		public TIdCustomMappedTelnet() { }
		public TIdCustomMappedTelnet(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdCustomMappedTelnet
		{
			public static MetaTIdCustomMappedTelnet Instance;
		}
	}

	partial class TIdMappedTelnet
	{
		public TIdMappedTelnet() { }
		public TIdMappedTelnet(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdMappedTelnet
		{
			public static MetaTIdMappedTelnet Instance;
		}
	}

	partial class TIdMappedTelnetThread
	{
		public TIdMappedTelnetThread(IdTCPConnection.TIdTCPConnection AConnection, IdYarn.TIdYarn AYarn, Elrevia.Vcl.TThreadList AList) : base(AConnection, AYarn, AList) { }

		partial class MetaTIdMappedTelnetThread
		{
			public static MetaTIdMappedTelnetThread Instance;
		}
	}
}
