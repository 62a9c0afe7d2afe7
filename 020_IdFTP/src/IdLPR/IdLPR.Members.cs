// Replacement of the missing rest of the Indy unit IdLPR: the constructors and class-reference instances the class references above call.
namespace IdLPR
{
	partial class TIdLPR
	{
		public TIdLPR() { }
		public TIdLPR(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdLPR
		{
			public static MetaTIdLPR Instance;
		}
	}

	partial class EIdLPRErrorException
	{
		public EIdLPRErrorException(string AMsg) : base(AMsg) { }
		public EIdLPRErrorException() { }
		public EIdLPRErrorException(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdLPRErrorException
		{
			public static MetaEIdLPRErrorException Instance;
		}
	}
}
