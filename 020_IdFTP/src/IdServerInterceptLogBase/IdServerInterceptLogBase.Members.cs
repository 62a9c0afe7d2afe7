// Replacement of the missing rest of the Indy unit IdServerInterceptLogBase: the constructors and class-reference instances the class references above call.
namespace IdServerInterceptLogBase
{
	partial class TIdServerInterceptLogBase
	{
		public TIdServerInterceptLogBase() { }
		public TIdServerInterceptLogBase(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}

	partial class TIdServerInterceptLogFileConnection
	{
		public TIdServerInterceptLogFileConnection() { }
		public TIdServerInterceptLogFileConnection(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}
}
