// Replacement of the missing rest of the Indy unit IdZLibCompressorBase: the constructors and class-reference instances the class references above call.
namespace IdZLibCompressorBase
{
	partial class TIdZLibCompressorBase
	{
		public TIdZLibCompressorBase() { }
		public TIdZLibCompressorBase(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdZLibCompressorBase
		{
			public static MetaTIdZLibCompressorBase Instance;
		}
	}
}
