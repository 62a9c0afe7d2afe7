// Replacement of the missing rest of the Indy unit IdIdentServer: the constructors and class-reference instances the class references above call.
namespace IdIdentServer
{
	partial class TIdIdentServer
	{
		public TIdIdentServer() { }
		public TIdIdentServer(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdIdentServer
		{
			public static MetaTIdIdentServer Instance;
		}
	}
}
