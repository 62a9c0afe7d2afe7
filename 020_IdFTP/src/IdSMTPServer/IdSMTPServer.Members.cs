// Replacement of the missing rest of the Indy unit IdSMTPServer: the constructors and class-reference instances the class references above call.
namespace IdSMTPServer
{
	partial class EIdSMTPServerError
	{
		public EIdSMTPServerError(string AMsg) : base(AMsg) { }
		public EIdSMTPServerError() { }
		public EIdSMTPServerError(string message, System.Exception innerException) : base(message, innerException) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}

	partial class EIdSMTPServerNoRcptTo
	{
		public EIdSMTPServerNoRcptTo(string AMsg) : base(AMsg) { }
		public EIdSMTPServerNoRcptTo() { }
		public EIdSMTPServerNoRcptTo(string message, System.Exception innerException) : base(message, innerException) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}

	partial class TIdSMTPServerContext
	{
		public TIdSMTPServerContext(IdTCPConnection.TIdTCPConnection AConnection, IdYarn.TIdYarn AYarn, Elrevia.Vcl.TThreadList AList) : base(AConnection, AYarn, AList) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}

	partial class TIdSMTPServer
	{
		public TIdSMTPServer() { }
		public TIdSMTPServer(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}
}
