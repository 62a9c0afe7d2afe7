// Replacement of the missing rest of the Indy unit IdSASLSKey: the constructors and class-reference instances the class references above call.
namespace IdSASLSKey
{
	partial class TIdSASLSKey
	{
		public TIdSASLSKey() { }
		public TIdSASLSKey(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}
}
