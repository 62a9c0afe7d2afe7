// The unit class of ReSRegnskap (not in the tree): the unit's globals the specified-accounts report reads: the accounts
// manager of the audit file, its financial years newest first, and per year (0 = this year, up to 5 years back) the
// year's balances and the balance last looked up. TSRegnskapReport's constructor sets them.
using AccountsManagerInterfaceUnit;

namespace ReSRegnskap.Units
{
	[Elrevia.Delphi.TUnitName("ReSRegnskap")]
	public sealed partial class ReSRegnskap
	{
		public static IAccountsManager AM;
		public static IFinancialYearList FinancialYears;
		public static IBalanceList Balances0, Balances1, Balances2, Balances3, Balances4, Balances5;
		public static IBalance Balance0, Balance1, Balance2, Balance3, Balance4, Balance5;
	}
}
