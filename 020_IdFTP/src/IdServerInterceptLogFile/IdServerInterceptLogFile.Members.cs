// Replacement of the missing rest of the Indy unit IdServerInterceptLogFile: the constructors and class-reference instances the class references above call.
namespace IdServerInterceptLogFile
{
	partial class TIdServerInterceptLogFile
	{
		public TIdServerInterceptLogFile() { }
		public TIdServerInterceptLogFile(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}
}
