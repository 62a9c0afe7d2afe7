// Replacement of the missing rest of the Indy unit IdSASLOTP: the constructors and class-reference instances the class references above call.
namespace IdSASLOTP
{
	partial class EIdOTPSASLException
	{
		public EIdOTPSASLException(string AMsg) : base(AMsg) { }
		public EIdOTPSASLException() { }
		public EIdOTPSASLException(string message, System.Exception innerException) : base(message, innerException) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}
}
