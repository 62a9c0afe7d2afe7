// Replacement of the missing rest of the Indy unit IdOTPCalculator: the class-reference instance the class reference above sets.
namespace IdOTPCalculator
{
	partial class TIdOTPCalculator
	{
		partial class MetaTIdOTPCalculator
		{
			public static MetaTIdOTPCalculator Instance;
		}
	}
}
