// Replacement of the missing rest of the Indy unit IdIrcServer: the constructors and class-reference instances the class references above call.
namespace IdIrcServer
{
	partial class TIdIRCServer
	{
		public TIdIRCServer() { }
		public TIdIRCServer(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdIRCServer
		{
			public static MetaTIdIRCServer Instance;
		}
	}
}
