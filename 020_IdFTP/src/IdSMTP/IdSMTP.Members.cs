// Replacement of the missing rest of the Indy unit IdSMTP: the constructors and class-reference instances the class references above call.
namespace IdSMTP
{
	partial class TIdSMTP
	{
		public TIdSMTP() { }
		public TIdSMTP(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}
}
