// The accounts manager's interfaces (AccountsManagerInterfaceUnit): accounts, balances per financial year
// or period, financial years, journals, journal entries and ledger entries, with their queries and lists.
using Elrevia.Delphi;

namespace AccountsManagerInterfaceUnit
{
	/// <summary>
	/// How an account's balances are kept: atRealOrNominal (a real, i.e. balance sheet, or a nominal, i.e.
	/// income statement account) takes its opening balance from the previous year's closing balance,
	/// atPersonal keeps it on its own balance record. The charts that name balance sheet and income accounts
	/// apart (atAsset, atBalance, atIncome...) name real or nominal accounts.
	/// </summary>
	public enum TAccountType : byte
	{
		atRealOrNominal,
		atPersonal,
		atAsset = atRealOrNominal,
		atBalance = atRealOrNominal,
		fsBalance = atRealOrNominal,
		atIncome = atRealOrNominal,
		atIncomeOrYear = atRealOrNominal
	}

	public enum TAccountSortOrder : byte { soAccountId, soAccountName, soUniqueId }
	public enum TFinancialYearSortOrder : byte { fysID, fysStartDate }
	public enum TSortDirection : byte { sdAscend, sdDescend }
	public enum TExtendedBoolean : byte { bFalse, bTrue, bUndefined }

	public interface IAccount
	{
		string AccountId { get; set; }
		int GetUniqueId();
		string GetAccountName();
		void SetAccountName(string AAccountName);
		TAccountType GetAccountType();
		void SetAccountType(TAccountType AAccountType);
		bool GetInternal();
		void SetInternal(bool AInternal);
		IBalance GetFinancialYearBalance(int AFinancialYearUniqueId);
	}

	public interface IBalance
	{
		int GetUniqueId();
		int GetAccountUniqueId();
		int GetFinancialYearUniqueId();
		int GetPeriodUniqueId();
		Currency GetOpening();
		void SetOpening(Currency AOpening);
		Currency GetClosing();
		void SetClosing(Currency AClosing);
		/// <summary>The part of the year's change (closing - opening) that the year's ledger entries of the account do not give.</summary>
		Currency GetUnknownLedgerEntries();
	}

	public interface IAccountQuery
	{
		void SetAccountUniqueId(int AAccountUniqueId);
		void SetAccountId(string AAccountId);
		void SetSortOrder(TAccountSortOrder ASortOrder);
		void SetFinancialYearUniqueId(int AFinancialYearUniqueId);
	}

	public interface IAccountList
	{
		int GetCount();
		IAccount GetAccount(int AIndex);
		IAccount GetAccountById(string AAccountId);
	}

	public interface IBalanceQuery
	{
		void SetAccountUniqueId(int AAccountUniqueId);
		void SetFinancialYearUniqueId(int AFinancialYearUniqueId);
		int GetFinancialYearUniqueId();
		void SetPeriodUniqueId(int APeriodUniqueId);
	}

	public interface IBalanceList
	{
		int GetCount();
		IBalance GetBalance(int AIndex);
		IBalance GetFinancialYearBalance(int AAccountUniqueId, int AFinancialYearUniqueId);
	}

	public interface IFinancialYear
	{
		int GetUniqueId();
		TDateTime GetStartDate();
		/// <summary>The start date under the name the import checks use.</summary>
		TDateTime GetBeginDate();
		TDateTime GetEndDate();
	}

	public interface IFinancialYearQuery
	{
		void SetSortOrder(TFinancialYearSortOrder ASortOrder);
		void SetSortDirection(TSortDirection ASortDirection);
	}

	public interface IFinancialYearList
	{
		int GetCount();
		IFinancialYear GetFinancialYear(int AIndex);
		IFinancialYear GetLastFinancialYear();
		IFinancialYear GetPreviousFinancialYear(IFinancialYear AFinancialYear);
		IFinancialYear FindFinancialYearByUniqueId(int AUniqueId);
		IFinancialYear FindFinancialYearByDate(TDateTime ADate);
	}

	public interface IJournal
	{
		int GetUniqueId();
		string GetJournalId();
	}

	public interface IJournalQuery
	{
	}

	public interface IJournalList
	{
		int GetCount();
		IJournal GetJournal(int AIndex);
	}

	public interface IJournalEntry
	{
		int GetUniqueId();
		void SetJournalUniqueId(int AJournalUniqueId);
		string GetJournalEntryId();
		void SetJournalEntryId(string AJournalEntryId);
		void SetJournalEntryOriginUniqueId(int AOriginUniqueId);
		string GetJournalEntryText();
		void SetJournalEntryText(string AText);
		TDateTime GetJournalEntryDate();
		void SetJournalEntryDate(TDateTime ADate);
		bool GetCancelled();
	}

	public interface IJournalEntryQuery
	{
		void SetCancelled(TExtendedBoolean ACancelled);
		void SetFinancialYearUniqueId(int AFinancialYearUniqueId);
		void SetJournalUniqueId(int AJournalUniqueId);
		void SetArrayOfJournalEntryOriginUniqueId(int[] AOriginUniqueIds);
	}

	public interface IJournalEntryList
	{
		int GetCount();
		IJournalEntry GetJournalEntry(int AIndex);
	}

	public interface ILedgerEntry
	{
		int GetUniqueId();
		int GetAccountUniqueId();
		void SetAccountUniqueId(int AAccountUniqueId);
		void SetOrderNumberWithinJournalEntry(int AOrderNumber);
		string GetLedgerEntryText();
		void SetLedgerEntryText(string AText);
		TDateTime GetLedgerEntryDate();
		void SetLedgerEntryDate(TDateTime ADate);
		Currency GetAmount();
		void SetAmount(Currency AAmount);
	}

	public interface ILedgerEntryQuery
	{
		void SetJournalEntryUniqueId(int AJournalEntryUniqueId);
	}

	public interface ILedgerEntryList
	{
		int GetCount();
		ILedgerEntry GetLedgerEntry(int AIndex);
	}

	public enum TRepairDbStages : byte { NotRepaired, Done }

	/// <summary>The outcome of repairing the accounts database.</summary>
	public interface IRepairDbResult
	{
		TRepairDbStages GetRepairStage();
	}

	public interface IAccountsManager
	{
		// accounts
		IAccount NewAccount();
		IAccount GetAccount(string AAccountId);
		bool AccountExists(string AAccountId);
		bool AccountIdIsValid(string AAccountId);
		bool AccountIdHasValidLength(string AAccountId);
		void AddOrModifyAccount(IAccount AAccount);
		IAccountQuery NewAccountQuery();
		IAccountList GetAccountList(IAccountQuery AQuery);
		// balances
		IBalanceQuery NewBalanceQuery();
		IBalanceList GetBalanceList(IBalanceQuery AQuery);
		void AddOrModifyBalance(IBalance ABalance);
		bool AnyBalancesExist(int AFinancialYearUniqueId);
		bool AnyNonZeroFinancialYearClosingBalancesExist(TDateTime AStartDate, TDateTime AEndDate);
		bool AnyUnknownLedgerEntriesBalancesExist(int AFinancialYearUniqueId);
		/// <summary>The posted ledger entries of the account in the year or period: rows of [amount, kind] (index 1, 2), or Null (DBNull.Value) when there are none.</summary>
		object GetLedgerEntryInfoArray(int APeriodOrFinancialYearUniqueId, bool AIsPeriod, int AAccountUniqueId);
		// financial years
		int LastFinancialYearUniqueId();
		IFinancialYearQuery NewFinancialYearQuery();
		IFinancialYearList GetFinancialYearList(IFinancialYearQuery AQuery);
		IFinancialYearList GetLastXFinancialYearList(int ACount);
		void DeleteFinancialYear(IFinancialYear AFinancialYear);
		void ClearAndNewFinancialYear(IFinancialYear AFinancialYear, TDateTime AStartDate, TDateTime AEndDate);
		bool FinancialYearContainsAccountsInfo(TDateTime AStartDate, TDateTime AEndDate);
		bool ContainsOtherAccountsInfoThanYearsAndPeriods();
		// journals
		IJournal NewJournal(string AJournalId);
		void AddOrModifyJournal(IJournal AJournal);
		IJournalQuery NewJournalQuery();
		IJournalList GetJournalList(IJournalQuery AQuery);
		IJournalEntry NewJournalEntry();
		void AddOrModifyJournalEntry(IJournalEntry AJournalEntry);
		void CancelJournalEntry(IJournalEntry AJournalEntry);
		void DeleteJournalEntry(IJournalEntry AJournalEntry);
		IJournalEntryQuery NewJournalEntryQuery();
		IJournalEntryList GetJournalEntryList(IJournalEntryQuery AQuery);
		bool AnyJournalEntriesExist(int AFinancialYearUniqueId);
		int AddJournalEntryOriginIfNotExistsGetUniqueId(string AOriginId, string AOriginName);
		ILedgerEntry NewLedgerEntry(IJournalEntry AJournalEntry);
		void AddOrModifyLedgerEntry(ILedgerEntry ALedgerEntry, int AIndex);
		void DeleteLedgerEntry(ILedgerEntry ALedgerEntry);
		ILedgerEntryQuery NewLedgerEntryQuery();
		ILedgerEntryList GetLedgerEntryList(ILedgerEntryQuery AQuery);
		// the store
		void StopObservers();
		void StartObservers();
		string CreateBackup();
		void RestoreBackup(string ABackupFileName);
		string GetDatabaseFilename();
		void CloseDB();
		void ReadFromStream(Elrevia.Vcl.TStream AStream);
		IRepairDbResult RepairAMDatabase();
	}
}
