// The SIE model (SieModelUnit.TSieModel): everything the SIE reader takes from a file.
using System.ComponentModel;
using Elrevia.Delphi;
using SieModelPart2Unit;

namespace SieModelUnit
{
	public class TSieModel
	{
		public string SourceFileName = "";
		public TSieFileInfo SieFileInfo = new TSieFileInfo();
		public TSieCompany SieCompany = new TSieCompany();
		public TFinancialYearCollection FinancialYearCollection = new TFinancialYearCollection();
		public TAccountCollection AccountCollection = new TAccountCollection();
		public TChartOfAccountsType ChartOfAccountsType = TChartOfAccountsType.coatUnknown;

		public TSieModel(Component AOwner)
		{
		}

		public void Free()
		{
		}

		private TFinancialYear YearOf(int AFinancialYearUniqueId)
		{
			return FinancialYearCollection.FindFinancialYearByUniqueId(AFinancialYearUniqueId, false);
		}

		public int GetJournalEntryCount(int AFinancialYearUniqueId)
		{
			int Result = 0;
			TFinancialYear FinancialYear = YearOf(AFinancialYearUniqueId);
			if (FinancialYear != null)
				for (int I = 0; I < FinancialYear.JournalCollection.Count; I++)
					Result += FinancialYear.JournalCollection.get_Items(I).GetNoOfJournalEntries();
			return Result;
		}

		public int GetLedgerEntryCount(int AFinancialYearUniqueId)
		{
			int Result = 0;
			TFinancialYear FinancialYear = YearOf(AFinancialYearUniqueId);
			if (FinancialYear != null)
				for (int I = 0; I < FinancialYear.JournalCollection.Count; I++)
					Result += FinancialYear.JournalCollection.get_Items(I).GetNoOfLedgerEntries();
			return Result;
		}

		/// <summary>
		/// The latest date of a journal entry in the year; ALastDate is left as it is when the year has none.
		/// </summary>
		public bool FindLastLedgerEntryDate(int AFinancialYearUniqueId, ref TDateTime ALastDate)
		{
			bool Found = false;
			TFinancialYear FinancialYear = YearOf(AFinancialYearUniqueId);
			if (FinancialYear != null)
				for (int I = 0; I < FinancialYear.JournalCollection.Count; I++)
				{
					TJournalEntryCollection Entries = FinancialYear.JournalCollection.get_Items(I).JournalEntryCollection;
					for (int J = 0; J < Entries.Count; J++)
						if (!Found || (double)Entries.get_Items(J).JournalEntryDate > (double)ALastDate)
						{
							ALastDate = Entries.get_Items(J).JournalEntryDate;
							Found = true;
						}
				}
			return Found;
		}
	}
}
