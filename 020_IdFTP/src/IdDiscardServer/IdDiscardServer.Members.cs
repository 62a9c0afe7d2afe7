// Replacement of the missing rest of the Indy unit IdDiscardServer: the constructors and class-reference instances the class references above call.
namespace IdDiscardServer
{
	partial class TIdDISCARDServer
	{
		public TIdDISCARDServer() { }
		public TIdDISCARDServer(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdDISCARDServer
		{
			public static MetaTIdDISCARDServer Instance;
		}
	}
}
