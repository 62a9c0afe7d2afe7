// Replacement of the missing rest of the Indy unit IdDayTimeUDP: the constructors and class-reference instances the class references above call.
namespace IdDayTimeUDP
{
	partial class TIdDayTimeUDP
	{
		public TIdDayTimeUDP() { }
		public TIdDayTimeUDP(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdDayTimeUDP
		{
			public static MetaTIdDayTimeUDP Instance;
		}
	}
}
