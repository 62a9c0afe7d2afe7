// Replacement of the missing rest of the Indy unit IdDateTimeStamp: the constructors and class-reference instances the class references above call.
namespace IdDateTimeStamp
{
	partial class TIdDateTimeStamp
	{
		public TIdDateTimeStamp() { }
		public TIdDateTimeStamp(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdDateTimeStamp
		{
			public static MetaTIdDateTimeStamp Instance;
		}
	}
}
