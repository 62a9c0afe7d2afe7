// Replacement of the missing rest of the Indy unit IdSysLogMessage: the constructors and class-reference instances the class references above call.
namespace IdSysLogMessage
{
	partial class TIdSysLogMessage
	{
		public TIdSysLogMessage() { }
		public TIdSysLogMessage(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}
}
