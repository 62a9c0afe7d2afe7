// The accounts manager's records, queries and lists (unit AccountsManagerUnit): what IAccountsManager hands out.
using System.Collections.Generic;
using Elrevia.Delphi;
using AccountsManagerInterfaceUnit;

namespace AccountsManagerUnit
{
	internal class TAMAccount : IAccount
	{
		readonly TAccountsManager FManager;
		internal int FUniqueId = -1;
		internal string FName = "";
		internal TAccountType FType;
		internal bool FInternal;
		internal TAMAccount(TAccountsManager Manager) { FManager = Manager; AccountId = ""; }
		public string AccountId { get; set; }
		public int GetUniqueId() { return FUniqueId; }
		public string GetAccountName() { return FName; }
		public void SetAccountName(string AAccountName) { FName = AAccountName ?? ""; }
		public TAccountType GetAccountType() { return FType; }
		public void SetAccountType(TAccountType AAccountType) { FType = AAccountType; }
		public bool GetInternal() { return FInternal; }
		public void SetInternal(bool AInternal) { FInternal = AInternal; }
		public IBalance GetFinancialYearBalance(int AFinancialYearUniqueId) { return FManager.GetFinancialYearBalance(FUniqueId, AFinancialYearUniqueId); }
	}

	internal class TAMBalance : IBalance
	{
		internal int FUniqueId = -1, FAccountUniqueId, FFinancialYearUniqueId, FPeriodUniqueId = -1;
		internal Currency FOpening, FClosing;
		internal TAccountsManager FManager;
		public int GetUniqueId() { return FUniqueId; }
		public int GetAccountUniqueId() { return FAccountUniqueId; }
		public int GetFinancialYearUniqueId() { return FFinancialYearUniqueId; }
		public int GetPeriodUniqueId() { return FPeriodUniqueId; }
		public Currency GetOpening() { return FOpening; }
		public void SetOpening(Currency AOpening) { FOpening = AOpening; }
		public Currency GetClosing() { return FClosing; }
		public void SetClosing(Currency AClosing) { FClosing = AClosing; }
		public Currency GetUnknownLedgerEntries() { return FManager == null ? new Currency(0m) : FManager.GetUnknownLedgerEntries(this); }
	}

	internal class TAMFinancialYear : IFinancialYear
	{
		internal int FUniqueId;
		internal TDateTime FStartDate, FEndDate;
		public int GetUniqueId() { return FUniqueId; }
		public TDateTime GetStartDate() { return FStartDate; }
		public TDateTime GetBeginDate() { return FStartDate; }
		public TDateTime GetEndDate() { return FEndDate; }
	}

	internal class TAMJournal : IJournal
	{
		internal int FUniqueId = -1;
		internal string FJournalId = "";
		public int GetUniqueId() { return FUniqueId; }
		public string GetJournalId() { return FJournalId; }
	}

	internal class TAMJournalEntry : IJournalEntry
	{
		internal int FUniqueId = -1, FJournalUniqueId = -1, FOriginUniqueId = -1;
		internal string FJournalEntryId = "", FText = "";
		internal TDateTime FDate;
		internal bool FCancelled;
		public int GetUniqueId() { return FUniqueId; }
		public void SetJournalUniqueId(int AJournalUniqueId) { FJournalUniqueId = AJournalUniqueId; }
		public string GetJournalEntryId() { return FJournalEntryId; }
		public void SetJournalEntryId(string AJournalEntryId) { FJournalEntryId = AJournalEntryId ?? ""; }
		public void SetJournalEntryOriginUniqueId(int AOriginUniqueId) { FOriginUniqueId = AOriginUniqueId; }
		public string GetJournalEntryText() { return FText; }
		public void SetJournalEntryText(string AText) { FText = AText ?? ""; }
		public TDateTime GetJournalEntryDate() { return FDate; }
		public void SetJournalEntryDate(TDateTime ADate) { FDate = ADate; }
		public bool GetCancelled() { return FCancelled; }
	}

	internal class TAMLedgerEntry : ILedgerEntry
	{
		internal int FUniqueId = -1, FJournalEntryUniqueId, FAccountUniqueId, FOrderNumber;
		internal string FText = "";
		internal TDateTime FDate;
		internal Currency FAmount;
		public int GetUniqueId() { return FUniqueId; }
		public int GetAccountUniqueId() { return FAccountUniqueId; }
		public void SetAccountUniqueId(int AAccountUniqueId) { FAccountUniqueId = AAccountUniqueId; }
		public void SetOrderNumberWithinJournalEntry(int AOrderNumber) { FOrderNumber = AOrderNumber; }
		public string GetLedgerEntryText() { return FText; }
		public void SetLedgerEntryText(string AText) { FText = AText ?? ""; }
		public TDateTime GetLedgerEntryDate() { return FDate; }
		public void SetLedgerEntryDate(TDateTime ADate) { FDate = ADate; }
		public Currency GetAmount() { return FAmount; }
		public void SetAmount(Currency AAmount) { FAmount = AAmount; }
	}

	internal class TAMAccountQuery : IAccountQuery
	{
		internal int AccountUniqueId = -1;
		internal string AccountId = "";
		internal TAccountSortOrder SortOrder;
		internal int FinancialYearUniqueId = -1;
		public void SetAccountUniqueId(int AAccountUniqueId) { AccountUniqueId = AAccountUniqueId; }
		/// <summary>Only the accounts with a balance in this year (-1: all).</summary>
		public void SetFinancialYearUniqueId(int AFinancialYearUniqueId) { FinancialYearUniqueId = AFinancialYearUniqueId; }
		public void SetAccountId(string AAccountId) { AccountId = AAccountId ?? ""; }
		public void SetSortOrder(TAccountSortOrder ASortOrder) { SortOrder = ASortOrder; }
	}

	internal class TAMBalanceQuery : IBalanceQuery
	{
		internal int AccountUniqueId = -1, FinancialYearUniqueId = -1, PeriodUniqueId = -1;
		public void SetAccountUniqueId(int AAccountUniqueId) { AccountUniqueId = AAccountUniqueId; }
		public void SetFinancialYearUniqueId(int AFinancialYearUniqueId) { FinancialYearUniqueId = AFinancialYearUniqueId; }
		public int GetFinancialYearUniqueId() { return FinancialYearUniqueId; }
		public void SetPeriodUniqueId(int APeriodUniqueId) { PeriodUniqueId = APeriodUniqueId; }
	}

	internal class TAMFinancialYearQuery : IFinancialYearQuery
	{
		internal TFinancialYearSortOrder SortOrder = TFinancialYearSortOrder.fysStartDate;
		internal TSortDirection SortDirection;
		public void SetSortOrder(TFinancialYearSortOrder ASortOrder) { SortOrder = ASortOrder; }
		public void SetSortDirection(TSortDirection ASortDirection) { SortDirection = ASortDirection; }
	}

	internal class TAMJournalQuery : IJournalQuery { }

	internal class TAMJournalEntryQuery : IJournalEntryQuery
	{
		internal TExtendedBoolean Cancelled = TExtendedBoolean.bUndefined;
		internal int FinancialYearUniqueId = -1, JournalUniqueId = -1;
		internal int[] OriginUniqueIds;
		public void SetCancelled(TExtendedBoolean ACancelled) { Cancelled = ACancelled; }
		public void SetFinancialYearUniqueId(int AFinancialYearUniqueId) { FinancialYearUniqueId = AFinancialYearUniqueId; }
		public void SetJournalUniqueId(int AJournalUniqueId) { JournalUniqueId = AJournalUniqueId; }
		public void SetArrayOfJournalEntryOriginUniqueId(int[] AOriginUniqueIds) { OriginUniqueIds = AOriginUniqueIds; }
	}

	internal class TAMLedgerEntryQuery : ILedgerEntryQuery
	{
		internal int JournalEntryUniqueId = -1;
		public void SetJournalEntryUniqueId(int AJournalEntryUniqueId) { JournalEntryUniqueId = AJournalEntryUniqueId; }
	}

	internal class TAMRepairDbResult : IRepairDbResult
	{
		internal TRepairDbStages FStage;
		public TRepairDbStages GetRepairStage() { return FStage; }
	}

	/// <summary>The lists IAccountsManager returns.</summary>
	internal class TAMList<T> : IAccountList, IBalanceList, IJournalList, IJournalEntryList, ILedgerEntryList
	{
		protected readonly List<T> FItems;
		internal TAMList(List<T> Items) { FItems = Items; }
		public int GetCount() { return FItems.Count; }
		public IAccount GetAccount(int AIndex) { return (IAccount)FItems[AIndex]; }
		public IAccount GetAccountById(string AAccountId) { return (IAccount)FItems.Find(I => ((IAccount)I).AccountId == AAccountId); }
		public IBalance GetBalance(int AIndex) { return (IBalance)FItems[AIndex]; }
		public IBalance GetFinancialYearBalance(int AAccountUniqueId, int AFinancialYearUniqueId)
		{
			return (IBalance)FItems.Find(I => ((IBalance)I).GetAccountUniqueId() == AAccountUniqueId && ((IBalance)I).GetFinancialYearUniqueId() == AFinancialYearUniqueId);
		}
		public IJournal GetJournal(int AIndex) { return (IJournal)FItems[AIndex]; }
		public IJournalEntry GetJournalEntry(int AIndex) { return (IJournalEntry)FItems[AIndex]; }
		public ILedgerEntry GetLedgerEntry(int AIndex) { return (ILedgerEntry)FItems[AIndex]; }
	}

	internal class TAMFinancialYearList : TAMList<TAMFinancialYear>, IFinancialYearList
	{
		internal TAMFinancialYearList(List<TAMFinancialYear> Items) : base(Items) { }
		public IFinancialYear GetFinancialYear(int AIndex) { return FItems[AIndex]; }
		public IFinancialYear GetLastFinancialYear()
		{
			TAMFinancialYear Result = null;
			foreach (TAMFinancialYear Y in FItems) if (Result == null || Y.FStartDate > Result.FStartDate) Result = Y;
			return Result;
		}
		public IFinancialYear GetPreviousFinancialYear(IFinancialYear AFinancialYear)
		{
			TAMFinancialYear Result = null;
			foreach (TAMFinancialYear Y in FItems)
				if (Y.FStartDate < AFinancialYear.GetStartDate() && (Result == null || Y.FStartDate > Result.FStartDate)) Result = Y;
			return Result;
		}
		public IFinancialYear FindFinancialYearByUniqueId(int AUniqueId) { return FItems.Find(Y => Y.FUniqueId == AUniqueId); }
		public IFinancialYear FindFinancialYearByDate(TDateTime ADate) { return FItems.Find(Y => ADate >= Y.FStartDate && ADate <= Y.FEndDate); }
	}
}
