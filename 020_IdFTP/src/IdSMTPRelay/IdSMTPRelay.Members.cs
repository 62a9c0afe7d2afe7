// Replacement of the missing rest of the Indy unit IdSMTPRelay: the constructors and class-reference instances the class references above call.
namespace IdSMTPRelay
{
	partial class EIdDirectSMTPCannotAssignHost
	{
		public EIdDirectSMTPCannotAssignHost(string AMsg) : base(AMsg) { }
		public EIdDirectSMTPCannotAssignHost() { }
		public EIdDirectSMTPCannotAssignHost(string message, System.Exception innerException) : base(message, innerException) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}

	partial class EIdDirectSMTPCannotResolveMX
	{
		public EIdDirectSMTPCannotResolveMX(string AMsg) : base(AMsg) { }
		public EIdDirectSMTPCannotResolveMX() { }
		public EIdDirectSMTPCannotResolveMX(string message, System.Exception innerException) : base(message, innerException) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}

	partial class TIdSMTPRelayStatusItem
	{
		public TIdSMTPRelayStatusItem(Elrevia.Vcl.TCollection Collection) : base(Collection) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}

	partial class TIdSSLSupportOptions
	{
		public TIdSSLSupportOptions(TIdSMTPRelay AOwner) : base(AOwner) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}

	partial class TIdSMTPRelay
	{
		public TIdSMTPRelay() { }
		public TIdSMTPRelay(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}
}
