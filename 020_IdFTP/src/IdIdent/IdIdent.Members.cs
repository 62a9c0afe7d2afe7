// Replacement of the missing rest of the Indy unit IdIdent: the constructors and class-reference instances the class references above call.
namespace IdIdent
{
	partial class TIdIdent
	{
		public TIdIdent() { }
		public TIdIdent(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdIdent
		{
			public static MetaTIdIdent Instance;
		}
	}

	partial class EIdIdentUnknownError
	{
		public EIdIdentUnknownError(string AMsg) : base(AMsg) { }
		public EIdIdentUnknownError() { }
		public EIdIdentUnknownError(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdIdentUnknownError
		{
			public static MetaEIdIdentUnknownError Instance;
		}
	}

	partial class EIdIdentQueryTimeOut
	{
		public EIdIdentQueryTimeOut(string AMsg) : base(AMsg) { }
		public EIdIdentQueryTimeOut() { }
		public EIdIdentQueryTimeOut(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdIdentQueryTimeOut
		{
			public static MetaEIdIdentQueryTimeOut Instance;
		}
	}
}
