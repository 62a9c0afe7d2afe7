// The SIE model's parts (SieModelPart2Unit): company, file info, financial years, accounts with their
// balances (#IB, #UB, #RES, #PSALDO), journals (#VER series) with journal entries and ledger entries (#TRANS).
using System.Collections.Generic;
using Elrevia.Delphi;

namespace SieModelPart2Unit
{
	/// <summary>
	/// Chart-of-accounts type of the model. coaBas1/coaBas2 are the names the audit code uses for the
	/// old (BAS96) and the new (BAS 2000 and later) chart.
	/// </summary>
	public enum TChartOfAccountsType : byte
	{
		coatUnknown,
		coatOther,
		coatBAS96,
		coatBAS2000,
		coaBas1 = coatBAS96,
		coaBas2 = coatBAS2000,
		// The kinds of chart the audit program's import sets and asks for (SieImportUnit.TSieFileReader.Read).
		catYearNumberAndSRU,
		catYearNumberAndSRUandKeyRatio,
		catYearNumberAndKeyRatio
	}

	/// <summary>#FLAGGA, #PROGRAM, #FORMAT, #GEN, #SIETYP, #PROSA, #KSUMMA of a file.</summary>
	public class TSieFileInfo
	{
		public int Flag;
		public string SoftwareProduct = "";
		public string SoftwareVersion = "";
		public string Format = "";
		public TDateTime GeneratedDate;
		public string GeneratedBy = "";
		public string SieType = "";
		public string Comment = "";
		public string CurrencyCode = "";
		public bool HasChecksum;
	}

	/// <summary>#FNR, #FNAMN, #ORGNR, #ADRESS, #BKOD, #FTYP, #KPTYP, #TAXAR of a file.</summary>
	public class TSieCompany
	{
		public string Id = "";
		public string Name = "";
		public string OrganizationalNumber = "";
		public string Contact = "";
		public string AddressLine1 = "";
		public string PostCode = "";
		public string City = "";
		public string Telephone = "";
		public int BranchCode;
		public string CompanyType = "";
		public string ChartOfAccountsTypeRecord = "";
		public int TaxYear;
	}

	/// <summary>An amount of one account in one year (#IB, #UB, #RES) or period (#PSALDO).</summary>
	public class TAccountBalance
	{
		public int YearIndex;
		public decimal Amount;
		public double Quantity;
	}

	public class TOpeningBalance : TAccountBalance { }
	public class TClosingBalance : TAccountBalance { }
	public class TResultAccount : TAccountBalance { }
	public class TPeriodBalance : TAccountBalance
	{
		/// <summary>The period as YYYYMM.</summary>
		public int Period;
	}

	/// <summary>#KONTO with its #KTYP, #ENHET, #SRU and balances.</summary>
	public class TAccount
	{
		public string AccountId = "";
		public string AccountName = "";
		/// <summary>#KTYP: T (asset), S (liability), K (cost), I (income); empty when not given.</summary>
		public string AccountType = "";
		public string Unit = "";
		public List<int> SRUCodes = new List<int>();
		public List<TOpeningBalance> OpeningBalances = new List<TOpeningBalance>();
		public List<TClosingBalance> ClosingBalances = new List<TClosingBalance>();
		public List<TResultAccount> ResultBalances = new List<TResultAccount>();
		public List<TPeriodBalance> PeriodBalances = new List<TPeriodBalance>();

		private static T Find<T>(List<T> AList, int AYearIndex) where T : TAccountBalance
		{
			foreach (T B in AList)
				if (B.YearIndex == AYearIndex)
					return B;
			return null;
		}

		public TOpeningBalance FindOpeningBalance(int AYearIndex) { return Find(OpeningBalances, AYearIndex); }
		public TClosingBalance FindClosingBalance(int AYearIndex) { return Find(ClosingBalances, AYearIndex); }
		public TResultAccount FindResult(int AYearIndex) { return Find(ResultBalances, AYearIndex); }
	}

	public class TAccountCollection
	{
		private readonly List<TAccount> FItems = new List<TAccount>();
		private readonly Dictionary<string, TAccount> FById = new Dictionary<string, TAccount>();

		public int Count { get { return FItems.Count; } }
		public TAccount get_Items(int Index) { return FItems[Index]; }

		public TAccount FindAccountById(string AAccountId)
		{
			TAccount Account;
			return AAccountId != null && FById.TryGetValue(AAccountId, out Account) ? Account : null;
		}

		/// <summary>Returns the account with the id, adding it when it is not there yet.</summary>
		public TAccount FindOrAdd(string AAccountId)
		{
			TAccount Account = FindAccountById(AAccountId);
			if (Account == null)
			{
				Account = new TAccount { AccountId = AAccountId };
				FItems.Add(Account);
				FById.Add(AAccountId, Account);
			}
			return Account;
		}
	}

	/// <summary>A #TRANS row of a journal entry.</summary>
	public class TLedgerEntry
	{
		public string AccountId = "";
		public string Objects = "";
		public decimal Amount;
		public TDateTime TransactionDate;
		public string Text = "";
		public double Quantity;
		public string Signature = "";
	}

	/// <summary>A #VER record with its #TRANS rows.</summary>
	public class TJournalEntry
	{
		public string JournalEntryOriginalId = "";
		public TDateTime JournalEntryDate;
		public string Text = "";
		public TDateTime RegistrationDate;
		public string Signature = "";
		public List<TLedgerEntry> LedgerEntries = new List<TLedgerEntry>();
	}

	public class TJournalEntryCollection
	{
		private readonly List<TJournalEntry> FItems = new List<TJournalEntry>();
		public int Count { get { return FItems.Count; } }
		public TJournalEntry get_Items(int Index) { return FItems[Index]; }
		public void Add(TJournalEntry AJournalEntry) { FItems.Add(AJournalEntry); }
	}

	/// <summary>The journal entries of one #VER series within one financial year.</summary>
	public class TJournal
	{
		public string JournalId = "";
		public TJournalEntryCollection JournalEntryCollection = new TJournalEntryCollection();

		public int GetNoOfJournalEntries() { return JournalEntryCollection.Count; }

		public int GetNoOfLedgerEntries()
		{
			int Result = 0;
			for (int I = 0; I < JournalEntryCollection.Count; I++)
				Result += JournalEntryCollection.get_Items(I).LedgerEntries.Count;
			return Result;
		}

		private decimal Sum(bool ADebit)
		{
			decimal Result = 0;
			for (int I = 0; I < JournalEntryCollection.Count; I++)
				foreach (TLedgerEntry LedgerEntry in JournalEntryCollection.get_Items(I).LedgerEntries)
					if (LedgerEntry.Amount > 0 == ADebit && LedgerEntry.Amount != 0)
						Result += LedgerEntry.Amount;
			return ADebit ? Result : -Result;
		}

		public decimal GetSumDebit() { return Sum(true); }
		public decimal GetSumCredit() { return Sum(false); }

		/// <summary>The lowest and the highest voucher number of the journal, as written in the file.</summary>
		public void GetOrginalJournalEntryIdIntervall(ref string AStart, ref string AEnd)
		{
			AStart = "";
			AEnd = "";
			long Low = long.MaxValue, High = long.MinValue, Number;
			for (int I = 0; I < JournalEntryCollection.Count; I++)
			{
				string Id = JournalEntryCollection.get_Items(I).JournalEntryOriginalId;
				if (long.TryParse(Id, out Number))
				{
					if (Number < Low) { Low = Number; AStart = Id; }
					if (Number > High) { High = Number; AEnd = Id; }
				}
			}
		}
	}

	public class TJournalCollection
	{
		private readonly List<TJournal> FItems = new List<TJournal>();
		public int Count { get { return FItems.Count; } }
		public TJournal get_Items(int Index) { return FItems[Index]; }

		public TJournal FindOrAdd(string AJournalId)
		{
			foreach (TJournal Journal in FItems)
				if (Journal.JournalId == AJournalId)
					return Journal;
			TJournal NewJournal = new TJournal { JournalId = AJournalId };
			FItems.Add(NewJournal);
			return NewJournal;
		}
	}

	/// <summary>A #RAR record: year index 0 is the current year, -1 the one before and so on.</summary>
	public class TFinancialYear
	{
		public int YearIndex;
		public int UniqueId2;
		public TDateTime BeginningDate;
		public TDateTime EndDate;
		public TJournalCollection JournalCollection = new TJournalCollection();
	}

	public class TFinancialYearCollection
	{
		private readonly List<TFinancialYear> FItems = new List<TFinancialYear>();
		public int Count { get { return FItems.Count; } }
		public TFinancialYear get_Items(int Index) { return FItems[Index]; }

		public TFinancialYear Add(int AYearIndex, TDateTime ABeginningDate, TDateTime AEndDate)
		{
			TFinancialYear FinancialYear = new TFinancialYear { YearIndex = AYearIndex, UniqueId2 = FItems.Count + 1, BeginningDate = ABeginningDate, EndDate = AEndDate };
			FItems.Add(FinancialYear);
			return FinancialYear;
		}

		public TFinancialYear FindFinancialYearByYearIndex(int AYearIndex)
		{
			foreach (TFinancialYear FinancialYear in FItems)
				if (FinancialYear.YearIndex == AYearIndex)
					return FinancialYear;
			return null;
		}

		public TFinancialYear FindFinancialYearByUniqueId(int AUniqueId, bool ARaiseIfNotFound)
		{
			foreach (TFinancialYear FinancialYear in FItems)
				if (FinancialYear.UniqueId2 == AUniqueId)
					return FinancialYear;
			if (ARaiseIfNotFound)
				throw new KeyNotFoundException("Financial year " + AUniqueId + " not found");
			return null;
		}

		/// <summary>The year whose period holds the date.</summary>
		public TFinancialYear FindFinancialYearByDate(TDateTime ADate)
		{
			foreach (TFinancialYear FinancialYear in FItems)
				if ((double)FinancialYear.BeginningDate <= (double)ADate && (double)ADate <= (double)FinancialYear.EndDate)
					return FinancialYear;
			return null;
		}

		/// <summary>The newest year (the highest year index).</summary>
		public TFinancialYear GetLastFinancialYear()
		{
			TFinancialYear Result = null;
			foreach (TFinancialYear FinancialYear in FItems)
				if (Result == null || FinancialYear.YearIndex > Result.YearIndex)
					Result = FinancialYear;
			return Result;
		}

		/// <summary>The year just before the given one, or null.</summary>
		public TFinancialYear GetPreviousFinancialYear(TFinancialYear AFinancialYear)
		{
			return AFinancialYear == null ? null : FindFinancialYearByYearIndex(AFinancialYear.YearIndex - 1);
		}
	}
}
