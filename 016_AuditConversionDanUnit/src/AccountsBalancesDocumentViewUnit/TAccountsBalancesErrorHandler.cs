// The error seeker of unit AccountsBalancesDocumentViewUnit (not in the tree; the unit registers it at its start): the
// opening/closing balance check of the audit file's trial balance. In the last financial year of the accounts the
// opening balances of all accounts, and the closing balances, each sum to 0; a sum that does not is a warning
// (CheckOpeningS, CheckClosingS) in the error register, on the balances page, removed when the sums agree again.
using Elrevia.Delphi;
using AccountsManagerInterfaceUnit;
using ErrorRegistrationUnit;

namespace AccountsBalancesDocumentViewUnit
{
	[TUnitName("AccountsBalancesDocumentViewUnit")]
	public partial class TAccountsBalancesErrorHandler : IErrorSeeker
	{
		const string cFormId = "accountsbalancesmodel";
		/// <summary>The balances item of the Danish tree ("Saldobalance").</summary>
		const string cBalancesItemGuid = "{9670A748-99F2-4020-98D3-1C708B217446}";

		public void SeekErrors(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TTimePoint TimePoint)
		{
			decimal OpeningSum = 0, ClosingSum = 0;
			AuditStorageUnit.TAuditStorageUnit AuditStorageUnit = AppStorageUnit as AuditStorageUnit.TAuditStorageUnit;
			IAccountsManager AccountsManager = AuditStorageUnit == null ? null : AuditStorageUnit.AccountsManager;
			int YearId = AccountsManager == null ? -1 : AccountsManager.LastFinancialYearUniqueId();
			if (YearId != -1)
			{
				IBalanceQuery Query = AccountsManager.NewBalanceQuery();
				Query.SetFinancialYearUniqueId(YearId);
				IBalanceList Balances = AccountsManager.GetBalanceList(Query);
				for (int I = 0; I < Balances.GetCount(); I++)
				{
					OpeningSum += (decimal)Balances.GetBalance(I).GetOpening();
					ClosingSum += (decimal)Balances.GetBalance(I).GetClosing();
				}
			}
			NavigationViewTypesUnit.TExecuteMvForm ExecuteMvForm = new NavigationViewTypesUnit.TExecuteMvForm(cBalancesItemGuid);
			TRegisterError.GetInstance().UpdateErrorStatus(AppStorageUnit, "{5C0F3E61-2B8A-4D57-9E1C-7A40D3B29F15}", cFormId,
				OpeningSum != 0, TValidationControlType.vcWarning, Units.AccountsBalancesDocumentViewUnit.CheckOpeningS,
				Units.AccountsBalancesDocumentViewUnit.CheckOpeningS, ExecuteMvForm);
			TRegisterError.GetInstance().UpdateErrorStatus(AppStorageUnit, "{A8D27C94-61F0-4B3E-8C5D-0E9B4F73A216}", cFormId,
				ClosingSum != 0, TValidationControlType.vcWarning, Units.AccountsBalancesDocumentViewUnit.CheckClosingS,
				Units.AccountsBalancesDocumentViewUnit.CheckClosingS, ExecuteMvForm);
		}
	}
}
