// ReSRegnskap's missing pieces (not in the tree): TSRegnskapReport's constructor, which reads the audit file's accounts
// (the unit's globals, the account list and the report lines of the row manager) before the report prints; the class
// references of the unit's classes; a balance's ledger entries (the additional postings the report prints).
using AccountsManagerInterfaceUnit;
using Elrevia.Delphi;
using R = ReSRegnskap.Units.ReSRegnskap;

namespace ReSRegnskap
{
	public partial class TSRegnskapReport
	{
		public partial class ReportContext : ObjectClassRef
		{
			public static readonly ReportContext Instance = new ReportContext();
			public ReportContext() { FInstanceTypeHandle = typeof(TSRegnskapReport).TypeHandle; }
		}

		/// <summary>
		/// Reads the accounts manager's financial years (newest first) and, for this year and up to five years back, their
		/// balances; lists every account (StoreAccountList), then collects the report lines and their accounts from the
		/// rows of RowManager (FindRowForReport). ShowUB prints the closing balances of NumOfYears + 1 years; otherwise
		/// this year's figures with the additional postings and last year's. CallInitPrint and the fourth flag are the
		/// caller's (Print passes them); what they selected in the report engine is not in the tree.
		/// </summary>
		public TSRegnskapReport(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AccountVisualRows.TVisualRowManager RowManager, bool CallInitPrint, bool Flag, bool ShowUB, int NumOfYears)
			: base(((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).GetDataProvider(), "Specificeret regnskab", "", AppStorageUnit)
		{
			FAppStorageUnit = AppStorageUnit;
			FRowManager = RowManager;
			FShowUB = ShowUB;
			FNumOfYears = NumOfYears;
			FLineList = new Elrevia.Vcl.TList();
			// PrintRow increments it after adding a line, so the first line gets index 0.
			CurrentParentIndex = -1;
			ScreenCursorStackUnit.TScreenCursorStack.PushScreenCursor(Elrevia.Vcl.Units.Controls.crHourGlass);
			R.AM = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).AccountsManager;
			IFinancialYearQuery Query = R.AM.NewFinancialYearQuery();
			Query.SetSortOrder(TFinancialYearSortOrder.fysStartDate);
			Query.SetSortDirection(TSortDirection.sdDescend);
			R.FinancialYears = R.AM.GetFinancialYearList(Query);
			IBalanceList[] Balances = new IBalanceList[6];
			for (int I = 0; I < 6 && I < R.FinancialYears.GetCount(); I++)
			{
				IBalanceQuery BalanceQuery = R.AM.NewBalanceQuery();
				BalanceQuery.SetFinancialYearUniqueId(R.FinancialYears.GetFinancialYear(I).GetUniqueId());
				Balances[I] = R.AM.GetBalanceList(BalanceQuery);
			}
			R.Balances0 = Balances[0]; R.Balances1 = Balances[1]; R.Balances2 = Balances[2];
			R.Balances3 = Balances[3]; R.Balances4 = Balances[4]; R.Balances5 = Balances[5];
			if (R.FinancialYears.GetCount() > 0)
				FThisYear = R.FinancialYears.GetFinancialYear(0).GetEndDate().ToDateTime().Year;
			StoreAccountList(this, R.AM);
			if (R.Balances0 != null)
				FindRowForReport(this, RowManager);
		}
	}

	public partial class TAccountLedgerItem
	{
		public partial class AccountLedgerItemMeta : ObjectClassRef
		{
			public static readonly AccountLedgerItemMeta Instance = new AccountLedgerItemMeta();
			public AccountLedgerItemMeta() { FInstanceTypeHandle = typeof(TAccountLedgerItem).TypeHandle; }
		}
	}

	public partial class TSRegnskapReportItem
	{
		public partial class SRegnskapReportItemMeta : ObjectClassRef
		{
			public static readonly SRegnskapReportItemMeta Instance = new SRegnskapReportItemMeta();
			public SRegnskapReportItemMeta() { FInstanceTypeHandle = typeof(TSRegnskapReportItem).TypeHandle; }
		}
	}

	public partial class TAccountItem
	{
		public partial class AccountItemMeta : ObjectClassRef
		{
			public static readonly AccountItemMeta Instance = new AccountItemMeta();
			public AccountItemMeta() { FInstanceTypeHandle = typeof(TAccountItem).TypeHandle; }
		}
	}

	internal static class TBalanceLedgerEntries
	{
		/// <summary>The sum of the account's ledger entries of kinds 2 and 3 in the balance's financial year (as the
		/// account dialog's GetBkLedgerEntries); 0 when there are none.</summary>
		public static Currency GetLedgerEntries(this IBalance Balance)
		{
			decimal Total = 0;
			object Entries = R.AM.GetLedgerEntryInfoArray(Balance.GetFinancialYearUniqueId(), false, Balance.GetAccountUniqueId());
			if (!Elrevia.Vcl.Units.Variants.VarIsNull(Entries))
			{
				for (int Index = Elrevia.Vcl.Units.Variants.VarArrayLowBound(Entries, 1); Index <= Elrevia.Vcl.Units.Variants.VarArrayHighBound(Entries, 1); Index++)
				{
					int EntryKind = System.Convert.ToInt32(Elrevia.Vcl.VariantHelper.get_Items(Entries, new int[] { Index, 2 }));
					if (EntryKind == 2 || EntryKind == 3)
						Total = Total + System.Convert.ToDecimal(Elrevia.Vcl.VariantHelper.get_Items(Entries, new int[] { Index, 1 }));
				}
			}
			return Total;
		}
	}
}
