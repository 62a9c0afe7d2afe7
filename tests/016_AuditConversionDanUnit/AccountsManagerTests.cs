// The audit file's accounts: accounts, balances per financial year and journal entries kept by the accounts manager in
// its SQLite database, written into the audit file and read back with it.
using System;
using System.IO;
using AccountsManagerInterfaceUnit;
using AccountsManagerUnit;
using CYVEVIAStorageUnitManagerUnit;
using CYVEVIAStorageUnitUnit;
using Elrevia.Delphi;
using StorageTypes;
using Xunit;

namespace AuditConversionDanUnit.Tests
{
	[Collection("storage units")]
	public class AccountsManagerTests : IDisposable
	{
		readonly string FDir = Path.Combine(Path.GetTempPath(), "am_" + Guid.NewGuid().ToString("N"));

		public AccountsManagerTests()
		{
			Directory.CreateDirectory(FDir);
			TMEPStorageUnitManager.GetInstance().FileStorageOptions = new FileStorageOptionsComponentUnit.TFileStorageOptionsComponent();
		}
		public void Dispose() { try { Directory.Delete(FDir, true); } catch (IOException) { } }

		static TAccountsManager Accounts(TMEPStorageUnit Unit) { return (TAccountsManager)Unit.InsertModelManager(TAccountsManager.AccountsManagerClass.Instance); }

		static IAccount AddAccount(IAccountsManager AM, string Id, string Name)
		{
			IAccount A = AM.NewAccount();
			A.AccountId = Id;
			A.SetAccountName(Name);
			AM.AddOrModifyAccount(A);
			return A;
		}

		[Fact]
		public void AccountsAndBalancesAreAddedChangedAndSummed()
		{
			TAccountsManager AM = new TAccountsManager();
			AM.Init(Path.Combine(FDir, "am.db"), true, 1030, "");
			AM.ClearAndNewFinancialYear(null, (TDateTime)new DateTime(2023, 1, 1), (TDateTime)new DateTime(2023, 12, 31));
			AM.ClearAndNewFinancialYear(null, (TDateTime)new DateTime(2024, 1, 1), (TDateTime)new DateTime(2024, 12, 31));
			int Year = AM.LastFinancialYearUniqueId();
			Assert.False(AM.AccountIdIsValid("12a4"));
			Assert.True(AM.AccountIdIsValid("1910"));

			IAccount Cash = AddAccount(AM, "1910", "Kasse");
			IAccount Bank = AddAccount(AM, "1930", "Bank");
			Assert.NotEqual(Cash.GetUniqueId(), Bank.GetUniqueId());
			// A new account has an empty balance in each year.
			Assert.Equal(0m, (decimal)Cash.GetFinancialYearBalance(Year).GetClosing());

			IBalance B = Cash.GetFinancialYearBalance(Year);
			B.SetOpening(1000.50m);
			B.SetClosing(1250.25m);
			AM.AddOrModifyBalance(B);
			B = Bank.GetFinancialYearBalance(Year);
			B.SetClosing(99999.9999m);
			AM.AddOrModifyBalance(B);
			Cash.SetAccountName("Kassebeholdning");
			AM.AddOrModifyAccount(Cash);

			Assert.Equal("Kassebeholdning", AM.GetAccount("1910").GetAccountName());
			Assert.Equal(2, AM.GetAccountList(AM.NewAccountQuery()).GetCount());
			IBalanceQuery Q = AM.NewBalanceQuery();
			Q.SetFinancialYearUniqueId(Year);
			IBalanceList Balances = AM.GetBalanceList(Q);
			decimal Sum = 0;
			for (int I = 0; I < Balances.GetCount(); I++) Sum += Balances.GetBalance(I).GetClosing();
			Assert.Equal(101250.2499m, Sum);
			Assert.True(AM.AnyNonZeroFinancialYearClosingBalancesExist((TDateTime)new DateTime(2024, 1, 1), (TDateTime)new DateTime(2024, 12, 31)));
			Assert.False(AM.AnyBalancesExist(AM.GetFinancialYearList(AM.NewFinancialYearQuery()).GetFinancialYear(0).GetUniqueId()));

			// A journal entry's ledger entries count for the account in their year, unless it is cancelled.
			IJournal J = AM.NewJournal("A");
			AM.AddOrModifyJournal(J);
			IJournalEntry E = AM.NewJournalEntry();
			E.SetJournalUniqueId(J.GetUniqueId());
			E.SetJournalEntryDate((TDateTime)new DateTime(2024, 3, 1));
			AM.AddOrModifyJournalEntry(E);
			ILedgerEntry L = AM.NewLedgerEntry(E);
			L.SetAccountUniqueId(Cash.GetUniqueId());
			L.SetAmount(-250.25m);
			AM.AddOrModifyLedgerEntry(L, 0);
			object Entries = AM.GetLedgerEntryInfoArray(Year, false, Cash.GetUniqueId());
			Assert.Equal(-250.25m, Convert.ToDecimal(((Array)Entries).GetValue(1, 1)));
			AM.CancelJournalEntry(E);
			Assert.Equal(DBNull.Value, AM.GetLedgerEntryInfoArray(Year, false, Cash.GetUniqueId()));
			AM.Destroy();
		}

		[Fact]
		public void PreservedJournalEntryOnTheFirstDayOfTheYearIsWrittenBack()
		{
			TAccountsManager AM = new TAccountsManager();
			AM.Init(Path.Combine(FDir, "am.db"), true, 1030, "");
			AM.ClearAndNewFinancialYear(null, (TDateTime)new DateTime(2024, 1, 1), (TDateTime)new DateTime(2024, 12, 31));
			IAccount Cash = AddAccount(AM, "1910", "Kasse");
			IJournal J = AM.NewJournal("A");
			AM.AddOrModifyJournal(J);
			IJournalEntry E = AM.NewJournalEntry();
			E.SetJournalUniqueId(J.GetUniqueId());
			E.SetJournalEntryOriginUniqueId(AM.AddJournalEntryOriginIfNotExistsGetUniqueId("Re", "Revision"));
			E.SetJournalEntryDate((TDateTime)new DateTime(2024, 1, 1));
			AM.AddOrModifyJournalEntry(E);
			ILedgerEntry L = AM.NewLedgerEntry(E);
			L.SetAccountUniqueId(Cash.GetUniqueId());
			L.SetAmount(100m);
			AM.AddOrModifyLedgerEntry(L, 0);

			// As the text import keeps the file's own entries while it replaces the year's balances.
			Elrevia.Vcl.TList Kept = PreserveBKJournalInfoUnit.TPreserveInfo.GetCurrentJournalEntryInfo(PreserveBKJournalInfoUnit.TPreserveInfo.PreserveInfoRef.Instance, AM, AM.AddJournalEntryOriginIfNotExistsGetUniqueId("Re", "Revision"), true, false);
			Assert.Equal(0, AM.GetJournalEntryList(AM.NewJournalEntryQuery()).GetCount());
			PreserveBKJournalInfoUnit.TPreserveInfo.SetCurrentJournalEntryInfo(PreserveBKJournalInfoUnit.TPreserveInfo.PreserveInfoRef.Instance, AM, Kept);
			Assert.Equal(1, AM.GetJournalEntryList(AM.NewJournalEntryQuery()).GetCount());
			AM.Destroy();
		}

		[Fact]
		public void TheAccountsAreWrittenIntoTheAuditFileAndReadBack()
		{
			TMEPStorageUnit Unit = TMEPStorageUnitManager.GetInstance().InsertStorageUnit(null);
			TAccountsManager AM = Accounts(Unit);
			AM.DeleteDBFileOnDestroy = true;
			AM.Init(Path.Combine(FDir, "first.db"), true, 1030, "");
			AM.ClearAndNewFinancialYear(null, (TDateTime)new DateTime(2024, 1, 1), (TDateTime)new DateTime(2024, 12, 31));
			IBalance B = AddAccount(AM, "3000", "Salg").GetFinancialYearBalance(AM.LastFinancialYearUniqueId());
			B.SetClosing(-5000m);
			AM.AddOrModifyBalance(B);
			Assert.True(Unit.GetAnythingChanged());
			string FileName = Path.Combine(FDir, "client.wka");
			Unit.FileStorage.FileName = FileName;
			Assert.True(Unit.FileStorage.Save(Unit, new TWriteSettings(), false));
			Unit.Free();

			TMEPStorageUnit Opened = TMEPStorageUnitManager.GetInstance().InsertStorageUnit(null);
			Accounts(Opened).Init(Path.Combine(FDir, "second.db"), true, 1030, "");
			string Name = FileName;
			Assert.True(Opened.FileStorage.Open(ref Name));
			IAccountsManager Read = Accounts(Opened);
			IAccount Sales = Read.GetAccount("3000");
			Assert.Equal("Salg", Sales.GetAccountName());
			Assert.Equal(-5000m, (decimal)Sales.GetFinancialYearBalance(Read.LastFinancialYearUniqueId()).GetClosing());
			Opened.Free();
		}
	}
}
