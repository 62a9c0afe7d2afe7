// AMUtilitiesUnit (not in the tree): the accounts manager's last financial year (the one ending last) with its closing
// balances set to zero, called by the year conversion (TAuditConversion.ConvertFinancialYear) after the new year is made.
using AccountsManagerInterfaceUnit;

namespace AMUtilitiesUnit
{
	public static partial class TAMUtilities
	{
		public static void SetLastFinancialYearClosingBalancesToZero(IAccountsManager AAccountsManager)
		{
			IFinancialYearList Years = AAccountsManager.GetFinancialYearList(AAccountsManager.NewFinancialYearQuery());
			IFinancialYear Last = null;
			for (int i = 0; i < Years.GetCount(); i++)
			{
				IFinancialYear Year = Years.GetFinancialYear(i);
				if (Last == null || (System.DateTime)Year.GetEndDate() > (System.DateTime)Last.GetEndDate())
					Last = Year;
			}
			if (Last != null)
				SetFinancialYearClosingBalancesToZero(AAccountsManager, Last.GetStartDate(), Last.GetEndDate());
		}
	}
}
