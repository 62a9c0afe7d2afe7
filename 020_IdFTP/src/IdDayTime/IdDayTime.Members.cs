// Replacement of the missing rest of the Indy unit IdDayTime: the constructors and class-reference instances the class references above call.
namespace IdDayTime
{
	partial class TIdDayTime
	{
		public TIdDayTime() { }
		public TIdDayTime(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdDayTime
		{
			public static MetaTIdDayTime Instance;
		}
	}
}
