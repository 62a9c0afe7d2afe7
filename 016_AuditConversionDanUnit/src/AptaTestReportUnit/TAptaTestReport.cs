// Unit AptaTestReportUnit (not in the tree): the APTA test questions (AptaTestTypesUnit) run on the audit file's
// accounts (the TA query manager's application data: the accounts manager, the first financial year of the file) and
// their report. A run looks at the year's journal entries that are not cancelled, in the question's journals and
// periods (months from the year's start), whose amount on the base accounts (on the question's side: debit positive,
// credit negative) is at least SmallestSumBaseAccount; it rejects those whose amount on the contra accounts is outside
// FromPercentage..ToPercentage of it by at least SmallestSumDifference, or, without percentages, those that post on no
// contra account (no contra accounts: every entry looked at). Accounts and journals are given as lists ("1000,1100",
// ranges "3000-3999"). The counts become the question's result; the report lists the rejected entries per question.
using System.Collections.Generic;
using System.Globalization;
using AccountsManagerInterfaceUnit;
using AptaTestTypesUnit;
using CyveviaReportUnit;
using Elrevia.Delphi;
using Elrevia.Vcl;
using ReportTypesUnit;
using TaExpressionUnit;

namespace AptaTestReportUnit
{
	[TUnitName("AptaTestReportUnit")]
	public partial class TAptaTestReport : TCyveviaReport
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class MetaTAptaTestReport : ClassReference
		{
			public static readonly MetaTAptaTestReport Instance = new MetaTAptaTestReport();
			public MetaTAptaTestReport() { FInstanceTypeHandle = typeof(TAptaTestReport).TypeHandle; }
		}

		/// <summary>A rejected journal entry: its journal, id, date, text and its amounts on the base and contra accounts.</summary>
		internal class THit
		{
			public string JournalId, JournalEntryId, Text;
			public TDateTime Date;
			public decimal BaseAmount, ContraAmount;
		}

		internal readonly TAptaTestQueries FQueries;
		internal readonly List<List<THit>> FHits;

		internal TAptaTestReport(DataProviderInterfaceUnit.IDataProvider DataProvider, TAptaTestQueries Queries, List<List<THit>> Hits)
			: base(DataProvider, "Test rapport")
		{
			FQueries = Queries;
			FHits = Hits;
		}

		/// <summary>Runs the questions (their results updated) and gives the report of their rejected entries.</summary>
		public static IRendableReportData GenerateAptaTestReport(MetaTAptaTestReport Self, TaQueryManagerUnit.TTaQueryManager TaQueryManager, TAptaTestQueries Queries)
		{
			return new TAptaTestReport(TaQueryManager.GetDataProvider(), Queries, Run(TaQueryManager, Queries));
		}

		/// <summary>Runs the questions: each gets the entries looked at and rejected as its result.</summary>
		public static void GenerateAptaTestHits(MetaTAptaTestReport Self, TaQueryManagerUnit.TTaQueryManager TaQueryManager, TAptaTestQueries Queries)
		{
			Run(TaQueryManager, Queries);
		}

		internal static List<List<THit>> Run(TaQueryManagerUnit.TTaQueryManager TaQueryManager, TAptaTestQueries Queries)
		{
			AuditStorageUnit.TAuditStorageUnit Storage = (AuditStorageUnit.TAuditStorageUnit)TaQueryManager.AppData;
			IAccountsManager AM = Storage.AccountsManager;
			TDateTime Start = CompDataUnit.TCompData.GetStartFinancialYearTDateTime(Storage, 1);
			IFinancialYear Year = AMUtilitiesUnit.TAMUtilities.GetFinancialYearByDates(Start, CompDataUnit.TCompData.GetEndFinancialYearTDateTime(Storage, 1), AM);
			Dictionary<int, string> AccountIds = new Dictionary<int, string>();
			IAccountList Accounts = AM.GetAccountList(AM.NewAccountQuery());
			for (int I = 0; I < Accounts.GetCount(); I++)
				AccountIds[Accounts.GetAccount(I).GetUniqueId()] = Accounts.GetAccount(I).AccountId;
			IJournalList Journals = AM.GetJournalList(AM.NewJournalQuery());
			bool NewCoat = TaQueryManager.NewChartOfAccountsTypeActive();
			List<List<THit>> Result = new List<List<THit>>();
			for (int Q = 0; Q < Queries.Count; Q++)
			{
				TAptaTestQuery Query = Queries.get_Items(Q);
				List<THit> Hits = new List<THit>();
				TAptaTestQueryResult QueryResult = default(TAptaTestQueryResult);
				string BaseAccounts = (NewCoat ? Query.BaseAccountsNewCOAT : Query.BaseAccountsOldCOAT).GetAsText();
				string ContraAccounts = (NewCoat ? Query.ContraAccountsNewCOAT : Query.ContraAccountsOldCOAT).GetAsText();
				for (int J = 0; Year != null && J < Journals.GetCount(); J++)
				{
					IJournal Journal = Journals.GetJournal(J);
					if (Query.JournalIdExpression.Text != "" && !InList(Journal.GetJournalId(), Query.JournalIdExpression.Text))
						continue;
					IJournalEntryQuery EntryQuery = AM.NewJournalEntryQuery();
					EntryQuery.SetFinancialYearUniqueId(Year.GetUniqueId());
					EntryQuery.SetJournalUniqueId(Journal.GetUniqueId());
					EntryQuery.SetCancelled(TExtendedBoolean.bFalse);
					IJournalEntryList Entries = AM.GetJournalEntryList(EntryQuery);
					for (int E = 0; E < Entries.GetCount(); E++)
					{
						IJournalEntry Entry = Entries.GetJournalEntry(E);
						THit Hit = Test(AM, Query, Entry, Start, BaseAccounts, ContraAccounts, AccountIds, TaQueryManager.GetDataProvider(), ref QueryResult);
						if (Hit == null) continue;
						Hit.JournalId = Journal.GetJournalId();
						Hits.Add(Hit);
					}
				}
				Query.SetResult(QueryResult);
				Result.Add(Hits);
			}
			return Result;
		}

		/// <summary>Counts the entry when the question looks at it; the entry when it is rejected, else null.</summary>
		static THit Test(IAccountsManager AM, TAptaTestQuery Query, IJournalEntry Entry, TDateTime Start, string BaseAccounts, string ContraAccounts,
			Dictionary<int, string> AccountIds, DataProviderInterfaceUnit.IDataProvider DataProvider, ref TAptaTestQueryResult QueryResult)
		{
			System.DateTime YearStart = (System.DateTime)Start, Date = (System.DateTime)Entry.GetJournalEntryDate();
			int Period = (Date.Year - YearStart.Year) * 12 + Date.Month - YearStart.Month + 1;
			if (Query.FromPeriod != 0 && (Period < Query.FromPeriod || Period > (Query.ToPeriod != 0 ? Query.ToPeriod : Query.FromPeriod)))
				return null;
			ILedgerEntryQuery LedgerQuery = AM.NewLedgerEntryQuery();
			LedgerQuery.SetJournalEntryUniqueId(Entry.GetUniqueId());
			ILedgerEntryList Ledger = AM.GetLedgerEntryList(LedgerQuery);
			decimal Base = 0, Contra = 0;
			bool OnBase = false, OnContra = false;
			for (int L = 0; L < Ledger.GetCount(); L++)
			{
				decimal Amount = Ledger.GetLedgerEntry(L).GetAmount();
				string AccountId;
				AccountIds.TryGetValue(Ledger.GetLedgerEntry(L).GetAccountUniqueId(), out AccountId);
				if (InList(AccountId, BaseAccounts) && (Query.DebitOrCredit == TBothDebitCreditChoice.bdccToIgnore
					|| (Query.DebitOrCredit == TBothDebitCreditChoice.bdccDebit && Amount > 0) || (Query.DebitOrCredit == TBothDebitCreditChoice.bdccCredit && Amount < 0)))
				{
					Base += Amount;
					OnBase = true;
				}
				else if (InList(AccountId, ContraAccounts))
				{
					Contra += Amount;
					OnContra = true;
				}
			}
			Base = System.Math.Abs(Base);
			Contra = System.Math.Abs(Contra);
			if (!OnBase || (!Query.SmallestSumBaseAccount.IsNothing && Base < Query.SmallestSumBaseAccount.AmmountToUseInQuestion(DataProvider)))
				return null;
			QueryResult.NumberOfJournalEntries++;
			bool Rejected;
			if (!Query.FromPercentage.IsNothing)
			{
				decimal Low = Base * Query.FromPercentage.Amount / 100;
				decimal High = Base * (Query.ToPercentage.IsNothing ? Query.FromPercentage.Amount : Query.ToPercentage.Amount) / 100;
				decimal Deviation = Contra < Low ? Low - Contra : Contra > High ? Contra - High : 0;
				Rejected = Deviation > 0 && (Query.SmallestSumDifference.IsNothing || Deviation >= Query.SmallestSumDifference.AmmountToUseInQuestion(DataProvider));
			}
			else
				Rejected = ContraAccounts == "" || !OnContra;
			if (!Rejected)
				return null;
			QueryResult.NumberOfJournalEntriesAfterSampling++;
			return new THit { JournalEntryId = Entry.GetJournalEntryId(), Text = Entry.GetJournalEntryText(), Date = Entry.GetJournalEntryDate(), BaseAmount = Base, ContraAmount = Contra };
		}

		/// <summary>Id is one of the list's ids or within one of its ranges ("a-b", numbers compared as numbers).</summary>
		internal static bool InList(string Id, string List)
		{
			if (string.IsNullOrEmpty(Id)) return false;
			foreach (string Item in List.Split(',', ';'))
			{
				string[] Range = Item.Trim().Split('-');
				if (Range.Length == 1 && Range[0] == Id) return true;
				if (Range.Length == 2 && Compare(Id, Range[0].Trim()) >= 0 && Compare(Id, Range[1].Trim()) <= 0) return true;
			}
			return false;
		}

		static int Compare(string A, string B)
		{
			long X, Y;
			return long.TryParse(A, out X) && long.TryParse(B, out Y) ? X.CompareTo(Y) : string.CompareOrdinal(A, B);
		}

		public override void InitializeBeforePrint()
		{
			FontList.Add(new ReportCommonUnit.TFontItem("N", "Arial", 9, 0, TColor.clBlack, ""));
			FontList.Add(new ReportCommonUnit.TFontItem("B", "Arial", 9, TFontStyles.fsBold, TColor.clBlack, ""));
			FontList.Add(new ReportCommonUnit.TFontItem("H", "Arial", 12, TFontStyles.fsBold, TColor.clBlack, ""));
		}

		public override void Body()
		{
			TextPrint(Title, 0, "H");
			NewRow(TRowSpacing.rsNormal);
			for (int Q = 0; Q < FQueries.Count; Q++)
			{
				TAptaTestQuery Query = FQueries.get_Items(Q);
				TAptaTestQueryResult QueryResult = default(TAptaTestQueryResult);
				Query.GetResult(ref QueryResult);
				NewRow(TRowSpacing.rsNormal);
				TextPrint(Query.Caption, 0, "B");
				NewRow();
				if (Query.Description != "") LongTextPrint(Query.Description, 0, GlueToRightMargin(), "N");
				TextPrint("Bilag gennemgået: " + QueryResult.NumberOfJournalEntries + "   Afviste bilag: " + QueryResult.NumberOfJournalEntriesAfterSampling, 0, "N");
				NewRow();
				foreach (THit Hit in FHits[Q])
				{
					TextPrint(Hit.JournalId, 0, "N");
					TextPrint(Hit.JournalEntryId, 15, "N");
					TextPrint(Elrevia.Vcl.Units.SysUtils.DateToStr(Hit.Date), 35, "N");
					TextPrint(Hit.Text, 55, "N", TTabAlignment.taLeft, 70);
					TextPrint(Hit.BaseAmount.ToString("N2", CultureInfo.CurrentCulture), 150, "N", TTabAlignment.taRight);
					TextPrint(Hit.ContraAmount.ToString("N2", CultureInfo.CurrentCulture), GlueToRightMargin(), "N", TTabAlignment.taRight);
					NewRow();
				}
			}
		}
	}
}
