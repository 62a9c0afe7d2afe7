// The accounts manager of an audit file (unit AccountsManagerUnit, not in the tree): accounts, their balances per
// financial year, financial years, journals, journal entries and ledger entries, kept in the file's own SQLite
// database (the form IConvertMdbToSQLite names; this machine has no Access) through Microsoft.Data.Sqlite. As a model
// manager of the audit file's storage unit it writes the database into the file as the "accounts-manager-package"
// entry and TAMStorageReadEntry reads it back. Amounts are kept exactly, in 1/10000 (Currency).
using System;
using System.Collections.Generic;
using System.IO;
using Elrevia.Delphi;
using Elrevia.Vcl;
using AccountsManagerInterfaceUnit;
using CYVEVIAModelManagerUnit;
using Microsoft.Data.Sqlite;
using StorageTypes;
using StorageXmlIndexUnit;

namespace AccountsManagerUnit
{
	/// <summary>The kind of database an accounts-manager-package entry holds.</summary>
	public enum TAMDbType : byte { atAccessDB, atSQLite }

	[TUnitName("AccountsManagerUnit")]
	public partial class TAccountsManager : TMEPModelManager, IAccountsManager, IStorageWriter
	{
		public const string cEntryType = "accounts-manager-package";
		const string cSchema =
			"create table if not exists FinancialYears(UniqueId integer primary key autoincrement, StartDate real, EndDate real);" +
			"create table if not exists Accounts(UniqueId integer primary key autoincrement, AccountId text unique, Name text, Type integer, Internal integer);" +
			"create table if not exists Balances(UniqueId integer primary key autoincrement, AccountUniqueId integer, FinancialYearUniqueId integer, PeriodUniqueId integer, Opening integer, Closing integer);" +
			"create table if not exists Journals(UniqueId integer primary key autoincrement, JournalId text);" +
			"create table if not exists JournalEntryOrigins(UniqueId integer primary key autoincrement, OriginId text, Name text);" +
			"create table if not exists JournalEntries(UniqueId integer primary key autoincrement, JournalUniqueId integer, JournalEntryId text, OriginUniqueId integer, Text text, Date real, Cancelled integer);" +
			"create table if not exists LedgerEntries(UniqueId integer primary key autoincrement, JournalEntryUniqueId integer, AccountUniqueId integer, OrderNumber integer, Text text, Date real, Amount integer);";
		/// <summary>The length of an account number.</summary>
		public const int cAccountIdLength = 4;

		SqliteConnection FDB;
		string FFileName = "";
		int FStopCount;
		public bool DeleteDBFileOnDestroy;

		static TAccountsManager() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.AccountsManagerUnit).TypeHandle); }

		/// <summary>Opens (creating it when new) the database in DBFileName; ReInit empties an existing one.</summary>
		public void Init(string DBFileName, bool CreateNew, uint LanguageId, string DescriptionFileName, bool ReInit = false)
		{
			CloseDB();
			FFileName = DBFileName;
			if ((CreateNew || ReInit) && File.Exists(DBFileName) && new FileInfo(DBFileName).Length == 0) File.Delete(DBFileName);
			Open();
			if (ReInit)
				Exec("delete from LedgerEntries; delete from JournalEntries; delete from JournalEntryOrigins; delete from Journals; delete from Balances; delete from Accounts; delete from FinancialYears;");
		}

		void Open()
		{
			FDB = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = FFileName, Pooling = false }.ToString());
			FDB.Open();
			Exec(cSchema);
		}

		SqliteCommand Cmd(string Sql, params object[] Args)
		{
			if (FDB == null) throw new InvalidOperationException("The accounts database is not open.");
			SqliteCommand Result = FDB.CreateCommand();
			Result.CommandText = Sql;
			for (int I = 0; I < Args.Length; I++) Result.Parameters.AddWithValue("@p" + I, Args[I] ?? DBNull.Value);
			return Result;
		}

		int Exec(string Sql, params object[] Args) { using (SqliteCommand C = Cmd(Sql, Args)) return C.ExecuteNonQuery(); }
		long Scalar(string Sql, params object[] Args) { using (SqliteCommand C = Cmd(Sql, Args)) { object R = C.ExecuteScalar(); return R == null || R is DBNull ? -1 : Convert.ToInt64(R); } }
		int LastId() { return (int)Scalar("select last_insert_rowid()"); }

		List<T> Rows<T>(Func<SqliteDataReader, T> Make, string Sql, params object[] Args)
		{
			var Result = new List<T>();
			using (SqliteCommand C = Cmd(Sql, Args))
			using (SqliteDataReader R = C.ExecuteReader())
				while (R.Read()) Result.Add(Make(R));
			return Result;
		}

		static long Units(Currency C) { return (long)(C.Value * 10000m); }
		static Currency Money(long Units) { return new Currency(Units / 10000m); }

		// ------------------------------------------------------------ accounts
		public IAccount NewAccount() { return new TAMAccount(this); }

		TAMAccount ReadAccount(SqliteDataReader R)
		{
			return new TAMAccount(this) { FUniqueId = R.GetInt32(0), AccountId = R.GetString(1), FName = R.GetString(2), FType = (TAccountType)R.GetInt32(3), FInternal = R.GetInt32(4) != 0 };
		}

		const string cAccountColumns = "select UniqueId, AccountId, Name, Type, Internal from Accounts";

		public IAccount GetAccount(string AAccountId)
		{
			List<TAMAccount> Found = Rows(ReadAccount, cAccountColumns + " where AccountId = @p0", AAccountId);
			return Found.Count > 0 ? Found[0] : null;
		}

		public bool AccountExists(string AAccountId) { return GetAccount(AAccountId) != null; }
		public bool AccountIdHasValidLength(string AAccountId) { return AAccountId != null && AAccountId.Length == cAccountIdLength; }

		public bool AccountIdIsValid(string AAccountId)
		{
			if (!AccountIdHasValidLength(AAccountId)) return false;
			foreach (char C in AAccountId) if (C < '0' || C > '9') return false;
			return true;
		}

		/// <summary>Adds a new account (it gets its unique id and an empty balance in each financial year) or
		/// changes an existing one.</summary>
		public void AddOrModifyAccount(IAccount AAccount)
		{
			TAMAccount A = (TAMAccount)AAccount;
			if (A.FUniqueId == -1)
			{
				Exec("insert into Accounts(AccountId, Name, Type, Internal) values(@p0, @p1, @p2, @p3)", A.AccountId, A.FName, (int)A.FType, A.FInternal ? 1 : 0);
				A.FUniqueId = LastId();
				Exec("insert into Balances(AccountUniqueId, FinancialYearUniqueId, PeriodUniqueId, Opening, Closing) select @p0, UniqueId, -1, 0, 0 from FinancialYears", A.FUniqueId);
			}
			else
				Exec("update Accounts set AccountId = @p0, Name = @p1, Type = @p2, Internal = @p3 where UniqueId = @p4", A.AccountId, A.FName, (int)A.FType, A.FInternal ? 1 : 0, A.FUniqueId);
			Changed();
		}

		public IAccountQuery NewAccountQuery() { return new TAMAccountQuery(); }

		public IAccountList GetAccountList(IAccountQuery AQuery)
		{
			TAMAccountQuery Q = (TAMAccountQuery)AQuery;
			string[] Order = { "AccountId", "Name", "UniqueId" };
			return new TAMList<TAMAccount>(Rows(ReadAccount, cAccountColumns + " where (@p0 = -1 or UniqueId = @p0) and (@p1 = '' or AccountId = @p1) and (@p2 = -1 or UniqueId in (select AccountUniqueId from Balances where FinancialYearUniqueId = @p2)) order by " + Order[(int)Q.SortOrder], Q.AccountUniqueId, Q.AccountId, Q.FinancialYearUniqueId));
		}

		// ------------------------------------------------------------ balances
		TAMBalance ReadBalance(SqliteDataReader R)
		{
			return new TAMBalance { FUniqueId = R.GetInt32(0), FAccountUniqueId = R.GetInt32(1), FFinancialYearUniqueId = R.GetInt32(2), FPeriodUniqueId = R.GetInt32(3), FOpening = Money(R.GetInt64(4)), FClosing = Money(R.GetInt64(5)), FManager = this };
		}

		public IBalanceQuery NewBalanceQuery() { return new TAMBalanceQuery(); }

		/// <summary>The balances the query selects (an id left at -1 selects all); the period is -1 for a year's balances.</summary>
		public IBalanceList GetBalanceList(IBalanceQuery AQuery)
		{
			TAMBalanceQuery Q = (TAMBalanceQuery)AQuery;
			return new TAMList<TAMBalance>(Rows(ReadBalance, "select UniqueId, AccountUniqueId, FinancialYearUniqueId, PeriodUniqueId, Opening, Closing from Balances where (@p0 = -1 or AccountUniqueId = @p0) and (@p1 = -1 or FinancialYearUniqueId = @p1) and PeriodUniqueId = @p2 order by AccountUniqueId", Q.AccountUniqueId, Q.FinancialYearUniqueId, Q.PeriodUniqueId));
		}

		internal IBalance GetFinancialYearBalance(int AAccountUniqueId, int AFinancialYearUniqueId)
		{
			TAMBalanceQuery Q = new TAMBalanceQuery();
			Q.SetAccountUniqueId(AAccountUniqueId);
			Q.SetFinancialYearUniqueId(AFinancialYearUniqueId);
			IBalanceList L = GetBalanceList(Q);
			return L.GetCount() > 0 ? L.GetBalance(0) : null;
		}

		/// <summary>Stores the balance of its account in its year (or period): a new one or the one that is there.</summary>
		public void AddOrModifyBalance(IBalance ABalance)
		{
			TAMBalance B = (TAMBalance)ABalance;
			long Id = Scalar("select UniqueId from Balances where AccountUniqueId = @p0 and FinancialYearUniqueId = @p1 and PeriodUniqueId = @p2", B.FAccountUniqueId, B.FFinancialYearUniqueId, B.FPeriodUniqueId);
			if (Id == -1)
			{
				Exec("insert into Balances(AccountUniqueId, FinancialYearUniqueId, PeriodUniqueId, Opening, Closing) values(@p0, @p1, @p2, @p3, @p4)", B.FAccountUniqueId, B.FFinancialYearUniqueId, B.FPeriodUniqueId, Units(B.FOpening), Units(B.FClosing));
				B.FUniqueId = LastId();
			}
			else
			{
				Exec("update Balances set Opening = @p0, Closing = @p1 where UniqueId = @p2", Units(B.FOpening), Units(B.FClosing), Id);
				B.FUniqueId = (int)Id;
			}
			Changed();
		}

		/// <summary>A new balance of an account in a financial year (stored by AddOrModifyBalance).</summary>
		public IBalance NewBalance(int AAccountUniqueId, int AFinancialYearUniqueId)
		{
			return new TAMBalance { FUniqueId = -1, FAccountUniqueId = AAccountUniqueId, FFinancialYearUniqueId = AFinancialYearUniqueId, FPeriodUniqueId = -1, FManager = this };
		}

		public bool AnyBalancesExist(int AFinancialYearUniqueId)
		{
			return Scalar("select count(*) from Balances where FinancialYearUniqueId = @p0 and (Opening <> 0 or Closing <> 0)", AFinancialYearUniqueId) > 0;
		}

		public bool AnyNonZeroFinancialYearClosingBalancesExist(TDateTime AStartDate, TDateTime AEndDate)
		{
			return Scalar("select count(*) from Balances b join FinancialYears y on y.UniqueId = b.FinancialYearUniqueId where y.StartDate = @p0 and y.EndDate = @p1 and b.Closing <> 0", (double)AStartDate, (double)AEndDate) > 0;
		}

		const string cPostedInYear = "select coalesce(sum(l.Amount), 0) from LedgerEntries l join JournalEntries e on e.UniqueId = l.JournalEntryUniqueId join FinancialYears y on e.Date between y.StartDate and y.EndDate where y.UniqueId = @p0 and l.AccountUniqueId = @p1 and e.Cancelled = 0";

		/// <summary>Closing - opening - the posted ledger entries of the balance's account in its year.</summary>
		internal Currency GetUnknownLedgerEntries(TAMBalance B)
		{
			return B.FClosing - B.FOpening - Money(Scalar(cPostedInYear, B.FFinancialYearUniqueId, B.FAccountUniqueId));
		}

		public bool AnyUnknownLedgerEntriesBalancesExist(int AFinancialYearUniqueId)
		{
			return Scalar("select count(*) from Balances b where b.FinancialYearUniqueId = @p0 and b.PeriodUniqueId = -1 and b.Closing - b.Opening <> (" + cPostedInYear.Replace("@p0", "b.FinancialYearUniqueId").Replace("@p1", "b.AccountUniqueId") + ")", AFinancialYearUniqueId) > 0;
		}

		/// <summary>The account's ledger entries in the year (of journal entries not cancelled): rows [amount, kind]
		/// (kind 2 = a posted entry), from index 1; Null when there are none.</summary>
		public object GetLedgerEntryInfoArray(int APeriodOrFinancialYearUniqueId, bool AIsPeriod, int AAccountUniqueId)
		{
			List<long> Amounts = Rows(R => R.GetInt64(0), "select l.Amount from LedgerEntries l join JournalEntries e on e.UniqueId = l.JournalEntryUniqueId join FinancialYears y on e.Date between y.StartDate and y.EndDate where y.UniqueId = @p0 and l.AccountUniqueId = @p1 and e.Cancelled = 0", APeriodOrFinancialYearUniqueId, AAccountUniqueId);
			if (Amounts.Count == 0) return DBNull.Value;
			object Result = Elrevia.Vcl.Units.Variants.VarArrayCreate(new int[] { 1, Amounts.Count, 1, 2 }, 12);
			for (int I = 0; I < Amounts.Count; I++)
			{
				Elrevia.Vcl.Units.Variants.VarArrayPut(ref Result, Money(Amounts[I]).Value, new int[] { I + 1, 1 });
				Elrevia.Vcl.Units.Variants.VarArrayPut(ref Result, 2, new int[] { I + 1, 2 });
			}
			return Result;
		}

		// ------------------------------------------------------------ financial years
		TAMFinancialYear ReadYear(SqliteDataReader R)
		{
			return new TAMFinancialYear { FUniqueId = R.GetInt32(0), FStartDate = (TDateTime)R.GetDouble(1), FEndDate = (TDateTime)R.GetDouble(2) };
		}

		public int LastFinancialYearUniqueId() { return (int)Scalar("select UniqueId from FinancialYears order by StartDate desc limit 1"); }
		public IFinancialYearQuery NewFinancialYearQuery() { return new TAMFinancialYearQuery(); }

		public IFinancialYearList GetFinancialYearList(IFinancialYearQuery AQuery)
		{
			TAMFinancialYearQuery Q = (TAMFinancialYearQuery)AQuery;
			return new TAMFinancialYearList(Rows(ReadYear, "select UniqueId, StartDate, EndDate from FinancialYears order by " + (Q.SortOrder == TFinancialYearSortOrder.fysID ? "UniqueId" : "StartDate") + (Q.SortDirection == TSortDirection.sdDescend ? " desc" : "")));
		}

		public IFinancialYearList GetLastXFinancialYearList(int ACount)
		{
			List<TAMFinancialYear> Years = Rows(ReadYear, "select UniqueId, StartDate, EndDate from FinancialYears order by StartDate desc limit @p0", ACount);
			Years.Reverse();
			return new TAMFinancialYearList(Years);
		}

		/// <summary>Deletes the year with its balances and its journal entries.</summary>
		public void DeleteFinancialYear(IFinancialYear AFinancialYear)
		{
			ClearYear(AFinancialYear);
			Exec("delete from FinancialYears where UniqueId = @p0", AFinancialYear.GetUniqueId());
			Changed();
		}

		void ClearYear(IFinancialYear Y)
		{
			Exec("delete from Balances where FinancialYearUniqueId = @p0", Y.GetUniqueId());
			Exec("delete from LedgerEntries where JournalEntryUniqueId in (select UniqueId from JournalEntries where Date between @p0 and @p1)", (double)Y.GetStartDate(), (double)Y.GetEndDate());
			Exec("delete from JournalEntries where Date between @p0 and @p1", (double)Y.GetStartDate(), (double)Y.GetEndDate());
		}

		/// <summary>Clears the year (when given: its balances and journal entries go) and makes it the year from
		/// AStartDate to AEndDate, with an empty balance for each account; without a year a new one is added.</summary>
		public void ClearAndNewFinancialYear(IFinancialYear AFinancialYear, TDateTime AStartDate, TDateTime AEndDate)
		{
			int Id;
			if (AFinancialYear != null)
			{
				ClearYear(AFinancialYear);
				Id = AFinancialYear.GetUniqueId();
				Exec("update FinancialYears set StartDate = @p0, EndDate = @p1 where UniqueId = @p2", (double)AStartDate, (double)AEndDate, Id);
			}
			else
			{
				Exec("insert into FinancialYears(StartDate, EndDate) values(@p0, @p1)", (double)AStartDate, (double)AEndDate);
				Id = LastId();
			}
			Exec("insert into Balances(AccountUniqueId, FinancialYearUniqueId, PeriodUniqueId, Opening, Closing) select UniqueId, @p0, -1, 0, 0 from Accounts", Id);
			Changed();
		}

		public bool FinancialYearContainsAccountsInfo(TDateTime AStartDate, TDateTime AEndDate)
		{
			return Scalar("select count(*) from Balances b join FinancialYears y on y.UniqueId = b.FinancialYearUniqueId where y.StartDate = @p0 and y.EndDate = @p1 and (b.Opening <> 0 or b.Closing <> 0)", (double)AStartDate, (double)AEndDate) > 0
				|| Scalar("select count(*) from JournalEntries where Date between @p0 and @p1", (double)AStartDate, (double)AEndDate) > 0;
		}

		public bool ContainsOtherAccountsInfoThanYearsAndPeriods()
		{
			return Scalar("select (select count(*) from Accounts) + (select count(*) from Journals) + (select count(*) from JournalEntries)") > 0;
		}

		// ------------------------------------------------------------ journals
		public IJournal NewJournal(string AJournalId) { return new TAMJournal { FUniqueId = -1, FJournalId = AJournalId }; }

		public void AddOrModifyJournal(IJournal AJournal)
		{
			TAMJournal J = (TAMJournal)AJournal;
			if (J.FUniqueId == -1)
			{
				Exec("insert into Journals(JournalId) values(@p0)", J.FJournalId);
				J.FUniqueId = LastId();
			}
			else Exec("update Journals set JournalId = @p0 where UniqueId = @p1", J.FJournalId, J.FUniqueId);
			Changed();
		}

		public IJournalQuery NewJournalQuery() { return new TAMJournalQuery(); }
		public IJournalList GetJournalList(IJournalQuery AQuery) { return new TAMList<TAMJournal>(Rows(R => new TAMJournal { FUniqueId = R.GetInt32(0), FJournalId = R.GetString(1) }, "select UniqueId, JournalId from Journals order by JournalId")); }

		public IJournalEntry NewJournalEntry() { return new TAMJournalEntry { FUniqueId = -1 }; }

		public void AddOrModifyJournalEntry(IJournalEntry AJournalEntry)
		{
			TAMJournalEntry E = (TAMJournalEntry)AJournalEntry;
			if (E.FUniqueId == -1)
			{
				Exec("insert into JournalEntries(JournalUniqueId, JournalEntryId, OriginUniqueId, Text, Date, Cancelled) values(@p0, @p1, @p2, @p3, @p4, @p5)", E.FJournalUniqueId, E.FJournalEntryId, E.FOriginUniqueId, E.FText, (double)E.FDate, E.FCancelled ? 1 : 0);
				E.FUniqueId = LastId();
			}
			else
				Exec("update JournalEntries set JournalUniqueId = @p0, JournalEntryId = @p1, OriginUniqueId = @p2, Text = @p3, Date = @p4, Cancelled = @p5 where UniqueId = @p6", E.FJournalUniqueId, E.FJournalEntryId, E.FOriginUniqueId, E.FText, (double)E.FDate, E.FCancelled ? 1 : 0, E.FUniqueId);
			Changed();
		}

		public void CancelJournalEntry(IJournalEntry AJournalEntry)
		{
			((TAMJournalEntry)AJournalEntry).FCancelled = true;
			AddOrModifyJournalEntry(AJournalEntry);
		}

		public void DeleteJournalEntry(IJournalEntry AJournalEntry)
		{
			Exec("delete from LedgerEntries where JournalEntryUniqueId = @p0", AJournalEntry.GetUniqueId());
			Exec("delete from JournalEntries where UniqueId = @p0", AJournalEntry.GetUniqueId());
			Changed();
		}

		public IJournalEntryQuery NewJournalEntryQuery() { return new TAMJournalEntryQuery(); }

		public IJournalEntryList GetJournalEntryList(IJournalEntryQuery AQuery)
		{
			TAMJournalEntryQuery Q = (TAMJournalEntryQuery)AQuery;
			string Sql = "select e.UniqueId, e.JournalUniqueId, e.JournalEntryId, e.OriginUniqueId, e.Text, e.Date, e.Cancelled from JournalEntries e left join FinancialYears y on y.UniqueId = @p0 where (@p0 = -1 or e.Date between y.StartDate and y.EndDate) and (@p1 = -1 or e.JournalUniqueId = @p1) and (@p2 = 2 or e.Cancelled = @p2)";
			if (Q.OriginUniqueIds != null) Sql += " and e.OriginUniqueId in (" + string.Join(",", Array.ConvertAll(Q.OriginUniqueIds, I => I.ToString())) + ")";
			return new TAMList<TAMJournalEntry>(Rows(R => new TAMJournalEntry { FUniqueId = R.GetInt32(0), FJournalUniqueId = R.GetInt32(1), FJournalEntryId = R.GetString(2), FOriginUniqueId = R.GetInt32(3), FText = R.GetString(4), FDate = (TDateTime)R.GetDouble(5), FCancelled = R.GetInt32(6) != 0 }, Sql + " order by e.Date, e.UniqueId", Q.FinancialYearUniqueId, Q.JournalUniqueId, (int)Q.Cancelled));
		}

		public bool AnyJournalEntriesExist(int AFinancialYearUniqueId)
		{
			TAMJournalEntryQuery Q = new TAMJournalEntryQuery();
			Q.SetFinancialYearUniqueId(AFinancialYearUniqueId);
			return GetJournalEntryList(Q).GetCount() > 0;
		}

		public int AddJournalEntryOriginIfNotExistsGetUniqueId(string AOriginId, string AOriginName)
		{
			long Id = Scalar("select UniqueId from JournalEntryOrigins where OriginId = @p0", AOriginId);
			if (Id != -1) return (int)Id;
			Exec("insert into JournalEntryOrigins(OriginId, Name) values(@p0, @p1)", AOriginId, AOriginName);
			return LastId();
		}

		public ILedgerEntry NewLedgerEntry(IJournalEntry AJournalEntry) { return new TAMLedgerEntry { FUniqueId = -1, FJournalEntryUniqueId = AJournalEntry.GetUniqueId() }; }

		public void AddOrModifyLedgerEntry(ILedgerEntry ALedgerEntry, int AIndex)
		{
			TAMLedgerEntry L = (TAMLedgerEntry)ALedgerEntry;
			if (AIndex >= 0) L.FOrderNumber = AIndex;
			if (L.FUniqueId == -1)
			{
				Exec("insert into LedgerEntries(JournalEntryUniqueId, AccountUniqueId, OrderNumber, Text, Date, Amount) values(@p0, @p1, @p2, @p3, @p4, @p5)", L.FJournalEntryUniqueId, L.FAccountUniqueId, L.FOrderNumber, L.FText, (double)L.FDate, Units(L.FAmount));
				L.FUniqueId = LastId();
			}
			else
				Exec("update LedgerEntries set AccountUniqueId = @p0, OrderNumber = @p1, Text = @p2, Date = @p3, Amount = @p4 where UniqueId = @p5", L.FAccountUniqueId, L.FOrderNumber, L.FText, (double)L.FDate, Units(L.FAmount), L.FUniqueId);
			Changed();
		}

		public void DeleteLedgerEntry(ILedgerEntry ALedgerEntry)
		{
			Exec("delete from LedgerEntries where UniqueId = @p0", ALedgerEntry.GetUniqueId());
			Changed();
		}

		public ILedgerEntryQuery NewLedgerEntryQuery() { return new TAMLedgerEntryQuery(); }

		public ILedgerEntryList GetLedgerEntryList(ILedgerEntryQuery AQuery)
		{
			TAMLedgerEntryQuery Q = (TAMLedgerEntryQuery)AQuery;
			return new TAMList<TAMLedgerEntry>(Rows(R => new TAMLedgerEntry { FUniqueId = R.GetInt32(0), FJournalEntryUniqueId = R.GetInt32(1), FAccountUniqueId = R.GetInt32(2), FOrderNumber = R.GetInt32(3), FText = R.GetString(4), FDate = (TDateTime)R.GetDouble(5), FAmount = Money(R.GetInt64(6)) }, "select UniqueId, JournalEntryUniqueId, AccountUniqueId, OrderNumber, Text, Date, Amount from LedgerEntries where (@p0 = -1 or JournalEntryUniqueId = @p0) order by JournalEntryUniqueId, OrderNumber", Q.JournalEntryUniqueId));
		}

		// ------------------------------------------------------------ the store
		/// <summary>A change of the accounts marks the audit file changed (unless the observers are stopped).</summary>
		void Changed()
		{
			if (FStopCount == 0 && StorageUnit != null) StorageUnit.SetAnythingChanged(true);
		}

		public void StopObservers() { FStopCount++; }
		public void StartObservers() { if (FStopCount > 0) FStopCount--; }

		/// <summary>A copy of the database in the temp folder; its name.</summary>
		public string CreateBackup()
		{
			string Result = CyveviaSystemUtils.TFileUtils.GetTempFileName("~b", "db", false);
			using (var Backup = new SqliteConnection("Data Source=" + Result + ";Pooling=False"))
			{
				Backup.Open();
				FDB.BackupDatabase(Backup);
			}
			return Result;
		}

		public void RestoreBackup(string ABackupFileName)
		{
			using (var Backup = new SqliteConnection("Data Source=" + ABackupFileName + ";Pooling=False"))
			{
				Backup.Open();
				Backup.BackupDatabase(FDB);
			}
			Changed();
		}

		public string GetDatabaseFilename() { return FFileName; }

		public void CloseDB()
		{
			if (FDB != null) FDB.Dispose();
			FDB = null;
		}

		/// <summary>Replaces the database with the one in the stream (an accounts-manager-package entry).</summary>
		public void ReadFromStream(TStream AStream)
		{
			CloseDB();
			using (FileStream F = new FileStream(FFileName, FileMode.Create, FileAccess.Write)) AStream.CopyTo(F);
			Open();
		}

		public IRepairDbResult RepairAMDatabase()
		{
			using (SqliteCommand C = Cmd("pragma integrity_check"))
				return new TAMRepairDbResult { FStage = Convert.ToString(C.ExecuteScalar()) == "ok" ? TRepairDbStages.NotRepaired : TRepairDbStages.Done };
		}

		/// <summary>Writes the database into the audit file.</summary>
		public void Write(IWriteManager WriteManager, IXMLEntryType ParentEntry = null)
		{
			if (FDB != null) WriteManager.AddEntry(new TAMStorageWriteEntry(this), ParentEntry);
		}

		internal TStream DatabaseStream()
		{
			string Copy = CreateBackup();
			TMemoryStream Result = new TMemoryStream();
			Result.LoadFromFile(Copy);
			File.Delete(Copy);
			return Result;
		}

		public override void Destroy()
		{
			if (!Disposed_)
			{
				CloseDB();
				if (DeleteDBFileOnDestroy && File.Exists(FFileName)) File.Delete(FFileName);
				base.Destroy();
			}
		}

		public partial class AccountsManagerClass : MEPModelManagerClassRef
		{
			public static readonly AccountsManagerClass Instance = new AccountsManagerClass { FInstanceTypeHandle = typeof(TAccountsManager).TypeHandle };
		}
	}

	/// <summary>The accounts-manager-package entry: the SQLite database file.</summary>
	internal class TAMStorageWriteEntry : IStorageWriteEntry
	{
		readonly TAccountsManager FManager;
		public TAMStorageWriteEntry(TAccountsManager Manager) { FManager = Manager; }
		public string GetDescription() { return ""; }
		public string GetEntryType() { return TAccountsManager.cEntryType; }
		public bool OkToWrite() { return true; }
		public void WriteChildren(IWriteManager aWriteManager, IXMLEntryType aParentEntry, TWriteSettings aSettings) { }
		public TStream WriteFirst(TWriteSettings aSettings) { return FManager.DatabaseStream(); }
		public TStream WriteNext(TWriteSettings aSettings) { return null; }
		public void WriteToIndex(IXMLNode aNode, TWriteSettings aSettings) { aNode.SetAttribute("db-type", "sqlite"); }
	}

	/// <summary>Reads an accounts-manager-package entry into the accounts manager of the storage unit given as aInfo.
	/// An entry of an Access database (the older files) names its database by GUID_DB.</summary>
	[TUnitName("AccountsManagerUnit")]
	public class TAMStorageReadEntry : TStorageReadEntry
	{
		public TAMStorageReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData) : base(aIndexNode, MetaData) { }

		public TAMDbType StoredDBType
		{
			get { return IndexNode.GetNode().HasAttribute("db-type") && Convert.ToString(IndexNode.GetNode().GetAttribute("db-type")) == "sqlite" ? TAMDbType.atSQLite : TAMDbType.atAccessDB; }
		}

		public string GUID_DB
		{
			get { return IndexNode.GetNode().HasAttribute("guid-db") ? Convert.ToString(IndexNode.GetNode().GetAttribute("guid-db")) : ""; }
		}

		public override void ReadData(ref TStream aStream, int aIndex, object aInfo)
		{
			CYVEVIAStorageUnitUnit.TMEPStorageUnit Unit = (CYVEVIAStorageUnitUnit.TMEPStorageUnit)aInfo;
			((TAccountsManager)Unit.InsertModelManager(TAccountsManager.AccountsManagerClass.Instance)).ReadFromStream(aStream);
		}
	}
}
