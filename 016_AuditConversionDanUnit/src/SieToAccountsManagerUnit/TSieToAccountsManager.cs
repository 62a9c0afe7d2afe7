// SieToAccountsManagerUnit (not in the tree): moves what the SIE reader read (TSieModel) into the audit file's accounts
// manager: the financial years, the accounts, their opening and closing balances (#IB, #UB / #RES) and the journal
// entries (#VER with their #TRANS rows). Called by SieImportUnit.TSieFileReader.Read.
using AccountsManagerInterfaceUnit;
using AMUtilitiesUnit;
using Elrevia.Delphi;
using SieModelPart2Unit;
using SieModelUnit;

namespace SieToAccountsManagerUnit
{
	/// <summary>The country whose chart the file's accounts follow (SIE is the Swedish format).</summary>
	public enum TCountry : byte
	{
		coSweden,
		coSE = coSweden
	}

	[TUnitName("SieToAccountsManagerUnit")]
	public partial class TSieToAccountsManager
	{
		/// <summary>The journal entry origin the transferred entries get.</summary>
		public const string cSieOriginId = "SIE";

		/// <summary>
		/// Transfers the model into the accounts manager. FinancialYearExist (the audit file held accounts already):
		/// only the file's newest year is transferred, else every year of the file. FirstDefaultYearStartDate (the
		/// file's newest year is not older than the audit file's first year): the file's account names replace the
		/// stored ones; else only new accounts get theirs. A year of the file that the accounts manager lacks is added.
		/// LargeFile: the wait form is shown while the journal entries are transferred.
		/// </summary>
		public static void Transfer(TSieModel ASieModel, IAccountsManager AAccountsManager, TCountry ACountry, bool FinancialYearExist, bool FirstDefaultYearStartDate, bool LargeFile)
		{
			SieWaitFormUnit.TSieWaitForm WaitForm = null;
			if (LargeFile)
			{
				WaitForm = new SieWaitFormUnit.TSieWaitForm(null, ASieModel.SourceFileName);
				WaitForm.Show();
				WaitForm.Refresh();
			}
			try
			{
				for (int i = 0; i < ASieModel.AccountCollection.Count; i++)
					TransferAccount(ASieModel.AccountCollection.get_Items(i), AAccountsManager, FirstDefaultYearStartDate);

				TFinancialYear AFinancialYear = ASieModel.FinancialYearCollection.GetLastFinancialYear();
				while (AFinancialYear != null)
				{
					int YearUniqueId = FindOrAddFinancialYear(AAccountsManager, AFinancialYear);
					for (int i = 0; i < ASieModel.AccountCollection.Count; i++)
						TransferBalance(ASieModel.AccountCollection.get_Items(i), AFinancialYear.YearIndex, YearUniqueId, AAccountsManager);
					TransferJournals(AFinancialYear, AAccountsManager);
					if (FinancialYearExist)
						break;
					AFinancialYear = ASieModel.FinancialYearCollection.GetPreviousFinancialYear(AFinancialYear);
				}
			}
			finally
			{
				if (WaitForm != null)
					WaitForm.Free();
			}
		}

		internal static IAccount TransferAccount(TAccount ASieAccount, IAccountsManager AAccountsManager, bool ATakeName)
		{
			IAccount Account = AAccountsManager.GetAccount(ASieAccount.AccountId);
			if (Account == null)
			{
				Account = AAccountsManager.NewAccount();
				Account.AccountId = ASieAccount.AccountId;
				Account.SetAccountName(ASieAccount.AccountName);
				AAccountsManager.AddOrModifyAccount(Account);
			}
			else if (ATakeName && !string.IsNullOrEmpty(ASieAccount.AccountName) && Account.GetAccountName() != ASieAccount.AccountName)
			{
				Account.SetAccountName(ASieAccount.AccountName);
				AAccountsManager.AddOrModifyAccount(Account);
			}
			return Account;
		}

		/// <summary>The unique id of the accounts manager's year with the dates of the file's year (added when missing).</summary>
		internal static int FindOrAddFinancialYear(IAccountsManager AAccountsManager, TFinancialYear AFinancialYear)
		{
			if (TAMUtilities.GetFinancialYearByDates(AFinancialYear.BeginningDate, AFinancialYear.EndDate, AAccountsManager) == null)
				AAccountsManager.ClearAndNewFinancialYear(null, AFinancialYear.BeginningDate, AFinancialYear.EndDate);
			return TAMUtilities.GetFinancialYearUniqueIdByDates(AFinancialYear.BeginningDate, AFinancialYear.EndDate, AAccountsManager);
		}

		/// <summary>Opening balance from #IB; closing balance from #UB, or from #RES for a result account.</summary>
		internal static void TransferBalance(TAccount ASieAccount, int AYearIndex, int AYearUniqueId, IAccountsManager AAccountsManager)
		{
			TOpeningBalance Opening = ASieAccount.FindOpeningBalance(AYearIndex);
			TAccountBalance Closing = (TAccountBalance)ASieAccount.FindClosingBalance(AYearIndex) ?? ASieAccount.FindResult(AYearIndex);
			if (Opening == null && Closing == null)
				return;
			IBalance Balance = AAccountsManager.GetAccount(ASieAccount.AccountId).GetFinancialYearBalance(AYearUniqueId);
			if (Opening != null)
				Balance.SetOpening((Currency)Opening.Amount);
			if (Closing != null)
				Balance.SetClosing((Currency)Closing.Amount);
			AAccountsManager.AddOrModifyBalance(Balance);
		}

		internal static void TransferJournals(TFinancialYear AFinancialYear, IAccountsManager AAccountsManager)
		{
			if (AFinancialYear.JournalCollection.Count == 0)
				return;
			int OriginUniqueId = AAccountsManager.AddJournalEntryOriginIfNotExistsGetUniqueId(cSieOriginId, "SIE");
			for (int j = 0; j < AFinancialYear.JournalCollection.Count; j++)
			{
				TJournal SieJournal = AFinancialYear.JournalCollection.get_Items(j);
				IJournal Journal = FindOrAddJournal(AAccountsManager, SieJournal.JournalId);
				for (int e = 0; e < SieJournal.JournalEntryCollection.Count; e++)
				{
					TJournalEntry SieEntry = SieJournal.JournalEntryCollection.get_Items(e);
					IJournalEntry Entry = AAccountsManager.NewJournalEntry();
					Entry.SetJournalUniqueId(Journal.GetUniqueId());
					Entry.SetJournalEntryId(SieEntry.JournalEntryOriginalId);
					Entry.SetJournalEntryOriginUniqueId(OriginUniqueId);
					Entry.SetJournalEntryText(SieEntry.Text);
					Entry.SetJournalEntryDate(SieEntry.JournalEntryDate);
					AAccountsManager.AddOrModifyJournalEntry(Entry);
					for (int l = 0; l < SieEntry.LedgerEntries.Count; l++)
					{
						TLedgerEntry SieLedgerEntry = SieEntry.LedgerEntries[l];
						IAccount Account = AAccountsManager.GetAccount(SieLedgerEntry.AccountId)
							?? TransferAccount(new TAccount { AccountId = SieLedgerEntry.AccountId }, AAccountsManager, false);
						ILedgerEntry LedgerEntry = AAccountsManager.NewLedgerEntry(Entry);
						LedgerEntry.SetAccountUniqueId(Account.GetUniqueId());
						LedgerEntry.SetOrderNumberWithinJournalEntry(l + 1);
						LedgerEntry.SetLedgerEntryText(SieLedgerEntry.Text);
						// A #TRANS row without its own date has the date of its #VER.
						LedgerEntry.SetLedgerEntryDate((double)SieLedgerEntry.TransactionDate != 0 ? SieLedgerEntry.TransactionDate : SieEntry.JournalEntryDate);
						LedgerEntry.SetAmount((Currency)SieLedgerEntry.Amount);
						AAccountsManager.AddOrModifyLedgerEntry(LedgerEntry, l);
					}
				}
			}
		}

		static IJournal FindOrAddJournal(IAccountsManager AAccountsManager, string AJournalId)
		{
			IJournalList Journals = AAccountsManager.GetJournalList(AAccountsManager.NewJournalQuery());
			for (int i = 0; i < Journals.GetCount(); i++)
				if (Journals.GetJournal(i).GetJournalId() == AJournalId)
					return Journals.GetJournal(i);
			IJournal Journal = AAccountsManager.NewJournal(AJournalId);
			AAccountsManager.AddOrModifyJournal(Journal);
			return Journal;
		}
	}
}
