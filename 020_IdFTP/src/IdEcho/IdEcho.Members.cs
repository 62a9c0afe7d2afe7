// Replacement of the missing rest of the Indy unit IdEcho: the constructors and class-reference instances the class references above call.
namespace IdEcho
{
	partial class TIdEcho
	{
		public TIdEcho() { }
		public TIdEcho(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdEcho
		{
			public static MetaTIdEcho Instance;
		}
	}
}
