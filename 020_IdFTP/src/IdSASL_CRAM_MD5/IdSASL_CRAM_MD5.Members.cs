// Replacement of the missing rest of the Indy unit IdSASL_CRAM_MD5: the constructors and class-reference instances the class references above call.
namespace IdSASL_CRAM_MD5
{
	partial class TIdSASLCRAMMD5
	{
		public TIdSASLCRAMMD5() { }
		public TIdSASLCRAMMD5(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}
}
