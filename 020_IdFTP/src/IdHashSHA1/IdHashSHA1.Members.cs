// Replacement of the missing rest of the Indy unit IdHashSHA1: the constructors and class-reference instances the class references above call.
namespace IdHashSHA1
{
	partial class TIdHashSHA1
	{
		public TIdHashSHA1() { }

		partial class MetaTIdHashSHA1
		{
			public static MetaTIdHashSHA1 Instance;
		}
	}
}
