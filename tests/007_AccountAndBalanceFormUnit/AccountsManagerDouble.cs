using System;
using System.Collections.Generic;
using AccountsManagerInterfaceUnit;
using Elrevia.Delphi;

namespace AccountAndBalanceFormUnit.Tests
{
	/// <summary>An accounts manager holding its accounts and balances in memory, for the dialog's tests.</summary>
	internal class AccountsManagerDouble : IAccountsManager
	{
		internal class Account : IAccount
		{
			public int UniqueId = -1;
			public string Name = "";
			public TAccountType Type;
			public bool Internal;
			public string AccountId { get; set; }
			public int GetUniqueId() { return UniqueId; }
			public string GetAccountName() { return Name; }
			public void SetAccountName(string AAccountName) { Name = AAccountName; }
			public TAccountType GetAccountType() { return Type; }
			public void SetAccountType(TAccountType AAccountType) { Type = AAccountType; }
			public bool GetInternal() { return Internal; }
			public void SetInternal(bool AInternal) { Internal = AInternal; }
			public IBalance GetFinancialYearBalance(int AFinancialYearUniqueId) { throw new NotSupportedException(); }
		}

		internal class Balance : IBalance
		{
			public int AccountUniqueId, FinancialYearUniqueId;
			public Currency Opening, Closing;
			public int GetUniqueId() { return 0; }
			public int GetAccountUniqueId() { return AccountUniqueId; }
			public int GetFinancialYearUniqueId() { return FinancialYearUniqueId; }
			public int GetPeriodUniqueId() { return -1; }
			public Currency GetOpening() { return Opening; }
			public void SetOpening(Currency AOpening) { Opening = AOpening; }
			public Currency GetClosing() { return Closing; }
			public void SetClosing(Currency AClosing) { Closing = AClosing; }
			public Currency GetUnknownLedgerEntries() { throw new NotSupportedException(); }
		}

		private class BalanceQuery : IBalanceQuery
		{
			public int AccountUniqueId, FinancialYearUniqueId;
			public void SetAccountUniqueId(int A) { AccountUniqueId = A; }
			public void SetFinancialYearUniqueId(int A) { FinancialYearUniqueId = A; }
			public int GetFinancialYearUniqueId() { return FinancialYearUniqueId; }
			public void SetPeriodUniqueId(int A) { throw new NotSupportedException(); }
		}

		private class BalanceList : IBalanceList
		{
			public List<Balance> Items = new List<Balance>();
			public int GetCount() { return Items.Count; }
			public IBalance GetBalance(int AIndex) { return Items[AIndex]; }
			public IBalance GetFinancialYearBalance(int A, int B) { throw new NotSupportedException(); }
		}

		public readonly List<Account> Accounts = new List<Account>();
		public readonly List<Balance> Balances = new List<Balance>();
		public readonly List<Balance> SavedBalances = new List<Balance>();
		public int FinancialYearUniqueId = 1;

		public IAccount NewAccount() { return new Account(); }
		public IAccount GetAccount(string AAccountId) { return Accounts.Find(A => A.AccountId == AAccountId); }
		public bool AccountExists(string AAccountId) { return GetAccount(AAccountId) != null; }
		public bool AccountIdIsValid(string AAccountId) { return AAccountId.Length == 4 && int.TryParse(AAccountId, out int N); }
		public bool AccountIdHasValidLength(string AAccountId) { return AAccountId.Length == 4; }

		/// <summary>A new account gets its unique id and an empty balance in the financial year, as the store gives it.</summary>
		public void AddOrModifyAccount(IAccount AAccount)
		{
			Account A = (Account)AAccount;
			if (A.UniqueId == -1)
			{
				A.UniqueId = Accounts.Count + 1;
				Accounts.Add(A);
				Balances.Add(new Balance { AccountUniqueId = A.UniqueId, FinancialYearUniqueId = FinancialYearUniqueId });
			}
		}

		public IBalanceQuery NewBalanceQuery() { return new BalanceQuery(); }
		public IBalanceList GetBalanceList(IBalanceQuery AQuery)
		{
			BalanceQuery Q = (BalanceQuery)AQuery;
			return new BalanceList { Items = Balances.FindAll(B => B.AccountUniqueId == Q.AccountUniqueId && B.FinancialYearUniqueId == Q.FinancialYearUniqueId) };
		}
		public void AddOrModifyBalance(IBalance ABalance) { SavedBalances.Add((Balance)ABalance); }
		public int LastFinancialYearUniqueId() { return FinancialYearUniqueId; }
		public object GetLedgerEntryInfoArray(int APeriodOrFinancialYearUniqueId, bool AIsPeriod, int AAccountUniqueId) { return DBNull.Value; }

		public IAccountQuery NewAccountQuery() { throw new NotSupportedException(); }
		public IAccountList GetAccountList(IAccountQuery AQuery) { throw new NotSupportedException(); }
		public bool AnyBalancesExist(int A) { throw new NotSupportedException(); }
		public bool AnyNonZeroFinancialYearClosingBalancesExist(TDateTime A, TDateTime B) { throw new NotSupportedException(); }
		public bool AnyUnknownLedgerEntriesBalancesExist(int A) { throw new NotSupportedException(); }
		public IFinancialYearQuery NewFinancialYearQuery() { throw new NotSupportedException(); }
		public IFinancialYearList GetFinancialYearList(IFinancialYearQuery A) { throw new NotSupportedException(); }
		public IFinancialYearList GetLastXFinancialYearList(int A) { throw new NotSupportedException(); }
		public void DeleteFinancialYear(IFinancialYear A) { throw new NotSupportedException(); }
		public void ClearAndNewFinancialYear(IFinancialYear A, TDateTime B, TDateTime C) { throw new NotSupportedException(); }
		public bool FinancialYearContainsAccountsInfo(TDateTime A, TDateTime B) { throw new NotSupportedException(); }
		public bool ContainsOtherAccountsInfoThanYearsAndPeriods() { throw new NotSupportedException(); }
		public IJournal NewJournal(string A) { throw new NotSupportedException(); }
		public void AddOrModifyJournal(IJournal A) { throw new NotSupportedException(); }
		public IJournalQuery NewJournalQuery() { throw new NotSupportedException(); }
		public IJournalList GetJournalList(IJournalQuery A) { throw new NotSupportedException(); }
		public IJournalEntry NewJournalEntry() { throw new NotSupportedException(); }
		public void AddOrModifyJournalEntry(IJournalEntry A) { throw new NotSupportedException(); }
		public void CancelJournalEntry(IJournalEntry A) { throw new NotSupportedException(); }
		public void DeleteJournalEntry(IJournalEntry A) { throw new NotSupportedException(); }
		public IJournalEntryQuery NewJournalEntryQuery() { throw new NotSupportedException(); }
		public IJournalEntryList GetJournalEntryList(IJournalEntryQuery A) { throw new NotSupportedException(); }
		public bool AnyJournalEntriesExist(int A) { throw new NotSupportedException(); }
		public int AddJournalEntryOriginIfNotExistsGetUniqueId(string A, string B) { throw new NotSupportedException(); }
		public ILedgerEntry NewLedgerEntry(IJournalEntry A) { throw new NotSupportedException(); }
		public void AddOrModifyLedgerEntry(ILedgerEntry A, int B) { throw new NotSupportedException(); }
		public void DeleteLedgerEntry(ILedgerEntry A) { throw new NotSupportedException(); }
		public ILedgerEntryQuery NewLedgerEntryQuery() { throw new NotSupportedException(); }
		public ILedgerEntryList GetLedgerEntryList(ILedgerEntryQuery A) { throw new NotSupportedException(); }
		public void StopObservers() { }
		public void StartObservers() { }
		public string CreateBackup() { throw new NotSupportedException(); }
		public void RestoreBackup(string A) { throw new NotSupportedException(); }
		public string GetDatabaseFilename() { throw new NotSupportedException(); }
		public void CloseDB() { }
		public void ReadFromStream(Elrevia.Vcl.TStream A) { throw new NotSupportedException(); }
		public IRepairDbResult RepairAMDatabase() { throw new NotSupportedException(); }
	}
}
