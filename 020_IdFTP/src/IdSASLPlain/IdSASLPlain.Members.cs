// Replacement of the missing rest of the Indy unit IdSASLPlain: the constructors and class-reference instances the class references above call.
namespace IdSASLPlain
{
	partial class TIdSASLPlain
	{
		public TIdSASLPlain() { }
		public TIdSASLPlain(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}
}
