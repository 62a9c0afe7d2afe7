// Replacement of the missing rest of the Indy unit IdSMTPBase: the constructors and class-reference instances the class references above call.
namespace IdSMTPBase
{
	partial class TIdSMTPBase
	{
		public TIdSMTPBase() { }
		public TIdSMTPBase(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}
}
