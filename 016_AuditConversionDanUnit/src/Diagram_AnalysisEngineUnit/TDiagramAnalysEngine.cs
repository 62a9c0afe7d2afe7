/*
 * Builds monthly chart data for a set of accounts from per-financial-year balance sums and turns
 * lists of those points into chart model trees. The public Gather methods check their inputs and
 * call GetDataObjetsDifference or GetDataObjetsTotal. These parse a comma-separated account id
 * list, resolve each id to a unique id through the account manager's account list, and run one
 * aggregate query over FinancialYears joined with Balances. They then walk each year's Credit,
 * Debit and Unknown column triples month by month to produce TDiagramData entries in chronological
 * order. GetFirstPeriod finds the first month with a nonzero credit or debit, which callers can
 * pass in as FirstPeriod. Create12MonthChartModelList and CreatePeriodChartModelList convert the
 * entry list into "diagram-data" model nodes, while the date helpers create and free their own
 * TCyveviaDate objects inside each call.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Reflection;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Diagram_AnalysisEngineUnit
{
	[Elrevia.Delphi.TUnitNameAttribute("Diagram_AnalysisEngineUnit")]
	public partial class TDiagramAnalysEngine
	{
		/// <summary>
		/// Wraps one period's date and amount in a TDiagramData and appends it to
		/// accumulator.Result, so entries keep the order in which the caller visits periods.
		/// </summary>
		private static void AddTotalData([System.Runtime.InteropServices.In] ref TotalAccumulator accumulator, Elrevia.Delphi.TDateTime PeriodDate, Elrevia.Delphi.Currency Sum)
		{
			// Var
			// Begin
			TDiagramData data;
			// TCyveviaDate is created here and released in the finally block, so it is freed even if a
			// property read throws.
			CYVEVIADateUnit.TCyveviaDate date = new CYVEVIADateUnit.TCyveviaDate();
			try
			{
				date.DelphiDateFactor = PeriodDate;
				ushort year;
				string monthName = date.ShortMonthName(false);
				year = date.Year;
				data = new TDiagramData();
				// Keeps the last two digits of the year by 1-based position: year 2023 becomes
				// "2023", and characters 3 and 4 give "23".
				data.Year = CopyStr(SysUtils.IntToStr(year), 3, 2);
				data.Month = monthName;
				data.MonthNo = date.Month;
				data.Date = PeriodDate;
				data.AccSummary = Sum;
				// The chart builders index this list by position, so they rely on this append
				// order being chronological.
				accumulator.Result.Add(data);
			}
			finally
			{
				date.Free();
			}
		}
		/// <summary>
		/// Finds the unique id for an account id by a linear scan of accumulator.AccountList, with
		/// an ordinal, case-sensitive comparison. The search string is trimmed first, but the
		/// stored ids are compared as they are.
		/// </summary>
		private static int GetTotalAccountUniqueId([System.Runtime.InteropServices.In] ref TotalAccumulator accumulator, string AccountId)
		{
			// Var
			int first;
			int index, last;
			// Begin
			AccountId = SysUtils.Trim(AccountId);
			first = 0;
			index = first;
			last = accumulator.AccountList.GetCount() - 1;
			while (true)
			{
				if (index > last)
				{
					break;
				}
				if (StrEquals(accumulator.AccountList.GetAccount(index).AccountId, AccountId))
				{
					return accumulator.AccountList.GetAccount(index).GetUniqueId();
				}
				index++;
			}
			// Reaching this line means no account matched; the exception propagates out of the
			// calling GetDataObjets or GetFirstPeriod after their finally blocks free the string
			// lists.
			throw new Exception("Account should be in list");
		}
		/// <summary>
		/// Same lookup as GetTotalAccountUniqueId, but over the FirstPeriodAccumulator's account
		/// list.
		/// </summary>
		private static int GetFirstPeriodAccountUniqueId([System.Runtime.InteropServices.In] ref FirstPeriodAccumulator accumulator, string AccountId)
		{
			// Var
			int first;
			int index, last;
			// Begin
			AccountId = SysUtils.Trim(AccountId);
			first = 0;
			index = first;
			last = accumulator.AccountList.GetCount() - 1;
			while (true)
			{
				if (index > last)
				{
					break;
				}
				if (StrEquals(accumulator.AccountList.GetAccount(index).AccountId, AccountId))
				{
					return accumulator.AccountList.GetAccount(index).GetUniqueId();
				}
				index++;
			}
			throw new Exception("Account should be in list");
		}
		/// <summary>
		/// Same construction as AddTotalData: a two-digit year, a short month name, a month number,
		/// the date and the amount, appended to the DifferenceAccumulator's result list.
		/// </summary>
		private static void AddDifferenceData([System.Runtime.InteropServices.In] ref DifferenceAccumulator accumulator, Elrevia.Delphi.TDateTime PeriodDate, Elrevia.Delphi.Currency Sum)
		{
			// Var
			// Begin
			TDiagramData data;
			CYVEVIADateUnit.TCyveviaDate date = new CYVEVIADateUnit.TCyveviaDate();
			try
			{
				date.DelphiDateFactor = PeriodDate;
				ushort year;
				string monthName = date.ShortMonthName(false);
				year = date.Year;
				data = new TDiagramData();
				data.Year = CopyStr(SysUtils.IntToStr(year), 3, 2);
				data.Month = monthName;
				data.MonthNo = date.Month;
				data.Date = PeriodDate;
				data.AccSummary = Sum;
				accumulator.Result.Add(data);
			}
			finally
			{
				date.Free();
			}
		}
		/// <summary>
		/// Same linear, trimmed, ordinal lookup as the other two helpers, throwing when the account
		/// id is absent.
		/// </summary>
		private static int GetDifferenceAccountUniqueId([System.Runtime.InteropServices.In] ref DifferenceAccumulator accumulator, string AccountId)
		{
			// Var
			int first;
			int index, last;
			// Begin
			AccountId = SysUtils.Trim(AccountId);
			first = 0;
			index = first;
			last = accumulator.AccountList.GetCount() - 1;
			while (true)
			{
				if (index > last)
				{
					break;
				}
				if (StrEquals(accumulator.AccountList.GetAccount(index).AccountId, AccountId))
				{
					return accumulator.AccountList.GetAccount(index).GetUniqueId();
				}
				index++;
			}
			throw new Exception("Account should be in list");
		}
		/// <summary>
		/// Produces one TDiagramData per month holding that month's summed Credit, Debit and
		/// Unknown movement for the given accounts, starting at the first month dated on or after
		/// FirstPeriod. It returns null when the parsed list is empty.
		/// </summary>
		internal static TObjectList GetDataObjetsDifference(TDiagramAnalysEngine.DiagramAnalysEngineFactory Self, AccountsManagerInterfaceUnit.IAccountsManager aAccountsManager, string aAccountList, Elrevia.Delphi.TDateTime FirstPeriod)
		{
			// Var
			DifferenceAccumulator accumulator = default;
			accumulator.Result = null;
			int column;
			System.Data.Common.DbDataReader reader;
			bool started;
			int index;
			TStringList accounts = new TStringList();
			// Begin
			try
			{
				// With StrictDelimiter set, CommaText splits on commas only, so spaces inside an
				// entry do not start a new item.
				accounts.StrictDelimiter = true;
				accounts.CommaText = aAccountList;
				accounts.Sort();
				if (accounts.Count > 0)
				{
					// The result list exists only when at least one id was parsed, so an empty
					// parse leaves the method returning null.
					accumulator.Result = new TObjectList();
					AccountsManagerInterfaceUnit.IAccountQuery query;
					TStringList uniqueIds = new TStringList();
					try
					{
						// Both direct casts throw InvalidCastException if the manager or its
						// database is not of the expected type.
						AMTaDbQueryUnit.ITaDbQuery taDbQuery = (AMTaDbQueryUnit.ITaDbQuery)(aAccountsManager);
						AccountsDbUnit.TAccountsDatabase database = (AccountsDbUnit.TAccountsDatabase)(taDbQuery.GetAccountsDatabase());
						query = aAccountsManager.NewAccountQuery();
						query.SetSortOrder(AccountsManagerInterfaceUnit.TAccountSortOrder.soAccountId);
						// The lookup helpers read this list through the accumulator, so it must be
						// set before any id is resolved.
						accumulator.AccountList = aAccountsManager.GetAccountList(query);
						int first = 0;
						int lastPeriod;
						Elrevia.Delphi.Currency sum;
						int last;
						last = accounts.Count - 1;
						index = first;
						while (true)
						{
							if (index > last)
							{
								break;
							}
							// Each account id becomes its integer unique id as text. CommaText
							// then joins them for the IN clause: ids 12 and 45 give "in (12,45)".
							uniqueIds.Add(SysUtils.IntToStr(GetDifferenceAccountUniqueId(ref accumulator, accounts[index])));
							index++;
						}
						// Columns 0–2 are the year's UniqueId, BeginDate and EndDate. From index 3
						// each period contributes a Credit, Debit, Unknown triple, for 18 periods,
						// with rows ordered by BeginDate.
						reader = database.InitDataReader(string.Concat("SELECT FinancialYears.UniqueId, FinancialYears.BeginDate, FinancialYears.EndDate, Sum(Balances.Credit1) AS C1, Sum(Balances.Debit1) AS D1, Sum(Balances.Unknown1) AS U1, Sum(Balances.Credit2) AS C2, Sum(Balances.Debit2) AS D2, Sum(Balances.Unknown2) AS U2, Sum(Balances.Credit3) AS C3, Sum(Balances.Debit3) AS D3, Sum(Balances.Unknown3) AS U3, Sum(Balances.Credit4) AS C4, Sum(Balances.Debit4) AS D4, Sum(Balances.Unknown4) AS U4, Sum(Balances.Credit5) AS C5, Sum(Balances.Debit5) AS D5, Sum(Balances.Unknown5) AS U5, Sum(Balances.Credit6) AS C6, Sum(Balances.Debit6) AS D6, Sum(Balances.Unknown6) AS U6, Sum(Balances.Credit7) AS C7, Sum(Balances.Debit7) AS D7, Sum(Balances.Unknown7) AS U7, Sum(Balances.Credit8) AS C8, Sum(Balances.Debit8) AS D8, Sum(Balances.Unknown8) AS U8, Sum(Balances.Credit9) AS C9, Sum(Balances.Debit9) AS D9, Sum(Balances.Unknown9) AS U9, Sum(Balances.Credit10) AS C10, Sum(Balances.Debit10) AS D10, Sum(Balances.Unknown10) AS U10, Sum(Balances.Credit11) AS C11, Sum(Balances.Debit11) AS D11, Sum(Balances.Unknown11) AS U11, Sum(Balances.Credit12) AS C12, Sum(Balances.Debit12) AS D12, Sum(Balances.Unknown12) AS U12, Sum(Balances.Credit13) AS C13, Sum(Balances.Debit13) AS D13, Sum(Balances.Unknown13) AS U13, Sum(Balances.Credit14) AS C14, Sum(Balances.Debit14) AS D14, Sum(Balances.Unknown14) AS U14, Sum(Balances.Credit15) AS C15, Sum(Balances.Debit15) AS D15, Sum(Balances.Unknown15) AS U15, Sum(Balances.Credit16) AS C16, Sum(Balances.Debit16) AS D16, Sum(Balances.Unknown16) AS U16, Sum(Balances.Credit17) AS C17, Sum(Balances.Debit17) AS D17, Sum(Balances.Unknown17) AS U17, Sum(Balances.Credit18) AS C18, Sum(Balances.Debit18) AS D18, Sum(Balances.Unknown18) AS U18 FROM FinancialYears INNER JOIN Balances ON Balances.FinancialYearUniqueId = FinancialYears.UniqueId WHERE Balances.AccountUniqueId in (", uniqueIds.CommaText, ") GROUP BY FinancialYears.UniqueId, FinancialYears.BeginDate, FinancialYears.EndDate ORDER BY FinancialYears.BeginDate;"));
						try
						{
							column = 0;
							// started is set once, outside the row loop, so after the first
							// qualifying month every later month of every later year is emitted.
							started = false;
							while (reader.Read())
							{
								// Converts the year's month count to the last zero-based period
								// index, for example 12 months giving 11.
								lastPeriod = NoOfPeriods(Self, (Elrevia.Delphi.TDateTime)reader.GetDateTime(1), (Elrevia.Delphi.TDateTime)reader.GetDateTime(2)) - 1;
								while (true)
								{
									// column steps 0, 3, …, 33 for lastPeriod 11, so column / 3 is
									// the zero-based period index.
									if (column > lastPeriod * 3)
									{
										break;
									}
									// The first period whose start date is on or after FirstPeriod
									// switches on output; earlier months of the first years are
									// skipped.
									if (started || GetPeriodDate(Self, (Elrevia.Delphi.TDateTime)reader.GetDateTime(1), column / 3) >= FirstPeriod) started = true;
									if (started)
									{
										// For column 6, meaning period index 2, this adds C3, D3
										// and U3 at indexes 9, 10 and 11.
										sum = (Elrevia.Delphi.Currency)reader.GetDecimal(column + 3) + (Elrevia.Delphi.Currency)reader.GetDecimal(column + 4) + (Elrevia.Delphi.Currency)reader.GetDecimal(column + 5);
										AddDifferenceData(ref accumulator, GetPeriodDate(Self, (Elrevia.Delphi.TDateTime)reader.GetDateTime(1), column / 3), sum);
									}
									column += 3;
								}
								// Resetting column here makes each financial year start again from
								// its first period.
								column = 0;
							}
						}
						finally
						{
							// Closing the reader in finally releases it even when a row read or a
							// period calculation throws.
							reader.Close();
							reader = null;
						}
					}
					finally
					{
						object freed = uniqueIds;
						SysUtils.FreeAndNil(ref freed);
						uniqueIds = freed as TStringList;
					}
				}
			}
			finally
			{
				accounts.Free();
			}
			return accumulator.Result;
		}
		/// <summary>
		/// Produces one TDiagramData per month holding the running balance at the end of that
		/// month. It starts from the summed opening balance of each financial year and emits only
		/// months on or after FirstPeriod.
		/// </summary>
		internal static TObjectList GetDataObjetsTotal(TDiagramAnalysEngine.DiagramAnalysEngineFactory Self, AccountsManagerInterfaceUnit.IAccountsManager aAccountsManager, string aAccountList, Elrevia.Delphi.TDateTime FirstPeriod)
		{
			// Var
			TotalAccumulator accumulator = default;
			accumulator.Result = null;
			int column;
			System.Data.Common.DbDataReader reader;
			bool started;
			int index;
			TStringList accounts = new TStringList();
			// Begin
			try
			{
				accounts.StrictDelimiter = true;
				accounts.CommaText = aAccountList;
				accounts.Sort();
				if (accounts.Count > 0)
				{
					accumulator.Result = new TObjectList();
					AccountsManagerInterfaceUnit.IAccountQuery query;
					TStringList uniqueIds = new TStringList();
					try
					{
						AMTaDbQueryUnit.ITaDbQuery taDbQuery = (AMTaDbQueryUnit.ITaDbQuery)(aAccountsManager);
						AccountsDbUnit.TAccountsDatabase database = (AccountsDbUnit.TAccountsDatabase)(taDbQuery.GetAccountsDatabase());
						query = aAccountsManager.NewAccountQuery();
						query.SetSortOrder(AccountsManagerInterfaceUnit.TAccountSortOrder.soAccountId);
						accumulator.AccountList = aAccountsManager.GetAccountList(query);
						int first = 0;
						int lastPeriod;
						Elrevia.Delphi.Currency sum, balance;
						int last;
						last = accounts.Count - 1;
						index = first;
						while (true)
						{
							if (index > last)
							{
								break;
							}
							uniqueIds.Add(SysUtils.IntToStr(GetTotalAccountUniqueId(ref accumulator, accounts[index])));
							index++;
						}
						// This query inserts O1, the summed OpeningBalance, at index 3, so each
						// period's triple sits one column later than in the difference query.
						reader = database.InitDataReader(string.Concat("SELECT FinancialYears.UniqueId, FinancialYears.BeginDate, FinancialYears.EndDate, Sum(Balances.OpeningBalance) AS O1, Sum(Balances.Credit1) AS C1, Sum(Balances.Debit1) AS D1, Sum(Balances.Unknown1) AS U1, Sum(Balances.Credit2) AS C2, Sum(Balances.Debit2) AS D2, Sum(Balances.Unknown2) AS U2, Sum(Balances.Credit3) AS C3, Sum(Balances.Debit3) AS D3, Sum(Balances.Unknown3) AS U3, Sum(Balances.Credit4) AS C4, Sum(Balances.Debit4) AS D4, Sum(Balances.Unknown4) AS U4, Sum(Balances.Credit5) AS C5, Sum(Balances.Debit5) AS D5, Sum(Balances.Unknown5) AS U5, Sum(Balances.Credit6) AS C6, Sum(Balances.Debit6) AS D6, Sum(Balances.Unknown6) AS U6, Sum(Balances.Credit7) AS C7, Sum(Balances.Debit7) AS D7, Sum(Balances.Unknown7) AS U7, Sum(Balances.Credit8) AS C8, Sum(Balances.Debit8) AS D8, Sum(Balances.Unknown8) AS U8, Sum(Balances.Credit9) AS C9, Sum(Balances.Debit9) AS D9, Sum(Balances.Unknown9) AS U9, Sum(Balances.Credit10) AS C10, Sum(Balances.Debit10) AS D10, Sum(Balances.Unknown10) AS U10, Sum(Balances.Credit11) AS C11, Sum(Balances.Debit11) AS D11, Sum(Balances.Unknown11) AS U11, Sum(Balances.Credit12) AS C12, Sum(Balances.Debit12) AS D12, Sum(Balances.Unknown12) AS U12, Sum(Balances.Credit13) AS C13, Sum(Balances.Debit13) AS D13, Sum(Balances.Unknown13) AS U13, Sum(Balances.Credit14) AS C14, Sum(Balances.Debit14) AS D14, Sum(Balances.Unknown14) AS U14, Sum(Balances.Credit15) AS C15, Sum(Balances.Debit15) AS D15, Sum(Balances.Unknown15) AS U15, Sum(Balances.Credit16) AS C16, Sum(Balances.Debit16) AS D16, Sum(Balances.Unknown16) AS U16, Sum(Balances.Credit17) AS C17, Sum(Balances.Debit17) AS D17, Sum(Balances.Unknown17) AS U17, Sum(Balances.Credit18) AS C18, Sum(Balances.Debit18) AS D18, Sum(Balances.Unknown18) AS U18 FROM FinancialYears INNER JOIN Balances ON Balances.FinancialYearUniqueId = FinancialYears.UniqueId WHERE Balances.AccountUniqueId in (", uniqueIds.CommaText, ") GROUP BY FinancialYears.UniqueId, FinancialYears.BeginDate, FinancialYears.EndDate ORDER BY FinancialYears.BeginDate;"));
						try
						{
							column = 0;
							started = false;
							while (reader.Read())
							{
								lastPeriod = NoOfPeriods(Self, (Elrevia.Delphi.TDateTime)reader.GetDateTime(1), (Elrevia.Delphi.TDateTime)reader.GetDateTime(2)) - 1;
								// The running balance restarts from each year's own opening sum
								// rather than carrying over from the previous row.
								balance = (Elrevia.Delphi.Currency)reader.GetDecimal(3);
								while (true)
								{
									if (column > lastPeriod * 3)
									{
										break;
									}
									if (started || GetPeriodDate(Self, (Elrevia.Delphi.TDateTime)reader.GetDateTime(1), column / 3) >= FirstPeriod) started = true;
									if (started)
									{
										// With opening 100 and first-month C1 −30, D1 50, U1 0,
										// the first point is 120. Credits and debits are simply
										// added, so their signs come from the stored data.
										sum = balance + (Elrevia.Delphi.Currency)reader.GetDecimal(column + 4) + (Elrevia.Delphi.Currency)reader.GetDecimal(column + 5) + (Elrevia.Delphi.Currency)reader.GetDecimal(column + 6);
										AddTotalData(ref accumulator, GetPeriodDate(Self, (Elrevia.Delphi.TDateTime)reader.GetDateTime(1), column / 3), sum);
									}
									// The balance advances even before started is true, so the
									// first emitted month already includes all earlier movements
									// of that year.
									balance = balance + (Elrevia.Delphi.Currency)reader.GetDecimal(column + 4) + (Elrevia.Delphi.Currency)reader.GetDecimal(column + 5) + (Elrevia.Delphi.Currency)reader.GetDecimal(column + 6);
									column += 3;
								}
								column = 0;
							}
						}
						finally
						{
							reader.Close();
							reader = null;
						}
					}
					finally
					{
						object freed = uniqueIds;
						SysUtils.FreeAndNil(ref freed);
						uniqueIds = freed as TStringList;
					}
				}
			}
			finally
			{
				accounts.Free();
			}
			return accumulator.Result;
		}
		/// <summary>
		/// Returns the number of months that TCyveviaDate.MonthInPeriod reports between the year's
		/// begin and end dates. Both temporary date objects are freed before returning.
		/// </summary>
		internal static int NoOfPeriods(TDiagramAnalysEngine.DiagramAnalysEngineFactory Self, Elrevia.Delphi.TDateTime StartDate, Elrevia.Delphi.TDateTime EndDate)
		{
			// Var
			// Begin
			CYVEVIADateUnit.TCyveviaDate startDate = new CYVEVIADateUnit.TCyveviaDate();
			CYVEVIADateUnit.TCyveviaDate endDate = new CYVEVIADateUnit.TCyveviaDate();
			try
			{
				startDate.DelphiDateFactor = StartDate;
				endDate.DelphiDateFactor = EndDate;
				return startDate.MonthInPeriod(endDate);
			}
			finally
			{
				startDate.Free();
				endDate.Free();
			}
		}
		/// <summary>
		/// Returns the first day of the month lying Period months after StartDate's month, ignoring
		/// StartDate's day.
		/// </summary>
		internal static Elrevia.Delphi.TDateTime GetPeriodDate(TDiagramAnalysEngine.DiagramAnalysEngineFactory Self, Elrevia.Delphi.TDateTime StartDate, int Period)
		{
			// Var
			CYVEVIADateUnit.TCyveviaDate periodDate;
			CYVEVIADateUnit.TCyveviaDate startDate = new CYVEVIADateUnit.TCyveviaDate();
			// Begin
			periodDate = new CYVEVIADateUnit.TCyveviaDate();
			try
			{
				startDate.DelphiDateFactor = StartDate;
				periodDate.Day = 1;
				// Month can exceed 12 here and is folded below: start month 11 with Period 3 gives
				// 14, which becomes month 2 of the next year.
				periodDate.Month = (ushort)(startDate.Month + Period);
				periodDate.Year = startDate.Year;
				while (periodDate.Month > 12)
				{
					periodDate.Year = (ushort)(periodDate.Year + 1);
					periodDate.Month = (ushort)(periodDate.Month - 12);
				}
				return periodDate.DelphiDateFactor;
			}
			finally
			{
				startDate.Free();
				periodDate.Free();
			}
		}
		/// <summary>
		/// Builds a chart model where each point is the sum of 12 consecutive entries ending at
		/// that entry, negated when ChangeSign is set. The first point sits at index 11.
		/// </summary>
		public static MvModelUnit.ModelNode Create12MonthChartModelList(TDiagramAnalysEngine.DiagramAnalysEngineFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TGraphSetting GraphSetting, TObjectList DiagramDataList)
		{
			// Var
			int first, index, current;
			MvModelUnit.ModelNode coordinate, result, coordinateList;
			string dateCaption;
			Elrevia.Delphi.Currency sum;
			// Begin
			result = null;
			// A null or empty list gives null; the null-conditional makes a null list compare as
			// false.
			if (DiagramDataList?.Count > 0)
			{
				result = new MvModelUnit.ModelNode("diagram-data");
				result.AddModel(new MvModelUnit.TStrMd("diagram-data-create-date", string.Concat(GraphSetting.DiagramName, CompDataUnit.TCompData.GetStandardDateName())), true);
				result.AddModel(new MvModelUnit.TStrMd("graph-name", GraphSetting.GraphName), true);
				// The header fields are added in this order: date name, graph name, error value,
				// axis caption, then trend type.
				InsertErrorMd(Self, AppStorageUnit, ref result);
				result.AddModel(new MvModelUnit.TStrMd("yax-caption", GraphSetting.YAxCaption), true);
				result.AddModel(new MvModelUnit.TStrMd("trend-type", TrendToStr(Self, GraphSetting.Trend)), true);
				coordinateList = result.AddModel(new MvModelUnit.ModelNode("coordinate-list"), true);
				// With fewer than 12 entries no full window exists, so the header is returned with
				// an empty coordinate-list.
				if (DiagramDataList.Count >= 12)
				{
					int start = 11;
					int last = DiagramDataList.Count - 1;
					current = start;
					while (true)
					{
						if (current > last)
						{
							break;
						}
						dateCaption = string.Concat(((TDiagramData)(DiagramDataList[current])).Month, " ", ((TDiagramData)(DiagramDataList[current])).Year);
						sum = (Elrevia.Delphi.Currency)0;
						int end = current;
						// For current 13, the window is entries 2 through 13. It is labelled with
						// entry 13's month and date.
						first = current - 11;
						index = end;
						if (first <= index)
						{
							// Lowering first by one lets the do-while stop after index reaches the
							// window's start, covering exactly 12 entries.
							first--;
							do
							{
								// Each entry's amount is negated when ChangeSign is set, so the
								// window total changes sign as a whole.
								if (GraphSetting.ChangeSign) sum += -((TDiagramData)(DiagramDataList[index])).AccSummary;
								else sum += ((TDiagramData)(DiagramDataList[index])).AccSummary;
								index--;
							}
							while (!(index == first));
						}
						coordinate = new MvModelUnit.ModelNode("coordinate");
						coordinate.AddModel(new MvModelUnit.TStrMd("coordinate-date", dateCaption), true);
						coordinate.AddModel(new MvModelUnit.TDateMd("coordinate-datetime", ((TDiagramData)(DiagramDataList[current])).Date), true);
						coordinate.AddModel(new MvModelUnit.TFloatMd("coordinate-value", (double)sum), true);
						coordinateList.AddModel(coordinate, true);
						current++;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Builds a chart model with one point per entry, carrying that entry's amount, negated
		/// when ChangeSign is set.
		/// </summary>
		public static MvModelUnit.ModelNode CreatePeriodChartModelList(TDiagramAnalysEngine.DiagramAnalysEngineFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TGraphSetting GraphSetting, TObjectList DiagramDataList)
		{
			// Var
			int index;
			MvModelUnit.ModelNode coordinate;
			int last;
			MvModelUnit.ModelNode coordinateList, result;
			string dateCaption;
			Elrevia.Delphi.Currency value;
			// Begin
			result = null;
			if (DiagramDataList?.Count > 0)
			{
				result = new MvModelUnit.ModelNode("diagram-data");
				result.AddModel(new MvModelUnit.TStrMd("diagram-data-create-date", string.Concat(GraphSetting.DiagramName, CompDataUnit.TCompData.GetStandardDateName())), true);
				result.AddModel(new MvModelUnit.TStrMd("graph-name", GraphSetting.GraphName), true);
				InsertErrorMd(Self, AppStorageUnit, ref result);
				result.AddModel(new MvModelUnit.TStrMd("yax-caption", GraphSetting.YAxCaption), true);
				result.AddModel(new MvModelUnit.TStrMd("trend-type", TrendToStr(Self, GraphSetting.Trend)), true);
				coordinateList = result.AddModel(new MvModelUnit.ModelNode("coordinate-list"), true);
				// The same 12-entry minimum applies here even though each point uses a single
				// entry. Shorter lists produce an empty coordinate-list.
				if (DiagramDataList.Count >= 12)
				{
					int first = 0;
					last = DiagramDataList.Count - 1;
					index = first;
					while (true)
					{
						if (index > last)
						{
							break;
						}
						dateCaption = string.Concat(((TDiagramData)(DiagramDataList[index])).Month, " ", ((TDiagramData)(DiagramDataList[index])).Year);
						value = (Elrevia.Delphi.Currency)0;
						// The initial zero is always overwritten by one of the two branches.
						if (GraphSetting.ChangeSign) value = -((TDiagramData)(DiagramDataList[index])).AccSummary;
						else value = +((TDiagramData)(DiagramDataList[index])).AccSummary;
						coordinate = new MvModelUnit.ModelNode("coordinate");
						coordinate.AddModel(new MvModelUnit.TStrMd("coordinate-date", dateCaption), true);
						coordinate.AddModel(new MvModelUnit.TDateMd("coordinate-datetime", ((TDiagramData)(DiagramDataList[index])).Date), true);
						coordinate.AddModel(new MvModelUnit.TFloatMd("coordinate-value", (double)value), true);
						coordinateList.AddModel(coordinate, true);
						index++;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Returns null without querying when the manager is null or the account list is null or
		/// empty. Otherwise it returns the per-month movement list.
		/// </summary>
		public static TObjectList GatherData_Difference_ToDiagram(TDiagramAnalysEngine.DiagramAnalysEngineFactory Self, AccountsManagerInterfaceUnit.IAccountsManager aAccountsManager, string AccountList, Elrevia.Delphi.TDateTime FirstPeriod)
		{
			// Var
			// Begin
			TObjectList result = null;
			if (aAccountsManager != null && !string.IsNullOrEmpty(AccountList)) result = GetDataObjetsDifference(Self, aAccountsManager, AccountList, FirstPeriod);
			return result;
		}
		/// <summary>
		/// Returns null without querying when the manager is null or the account list is null or
		/// empty. Otherwise it returns the running-balance list.
		/// </summary>
		public static TObjectList GatherData_Total_ToDiagram(TDiagramAnalysEngine.DiagramAnalysEngineFactory Self, AccountsManagerInterfaceUnit.IAccountsManager aAccountsManager, string AccountList, Elrevia.Delphi.TDateTime FirstPeriod)
		{
			// Var
			// Begin
			TObjectList result = null;
			if (aAccountsManager != null && !string.IsNullOrEmpty(AccountList)) result = GetDataObjetsTotal(Self, aAccountsManager, AccountList, FirstPeriod);
			return result;
		}
		/// <summary>
		/// Returns the first day of the earliest month in which the summed Credit or Debit of the
		/// given accounts is nonzero. It scans years in BeginDate order and months in column order.
		/// </summary>
		public static Elrevia.Delphi.TDateTime GetFirstPeriod(TDiagramAnalysEngine.DiagramAnalysEngineFactory Self, AccountsManagerInterfaceUnit.IAccountsManager aAccountsManager, string aAccountList)
		{
			// Var
			FirstPeriodAccumulator accumulator = default;
			int column;
			System.Data.Common.DbDataReader reader;
			bool found;
			// MaxDateTime is the value returned when the list is empty or no month qualifies.
			Elrevia.Delphi.TDateTime firstPeriod = SysUtils.MaxDateTime;
			int index;
			TStringList accounts = new TStringList();
			// Begin
			try
			{
				accounts.StrictDelimiter = true;
				accounts.CommaText = aAccountList;
				accounts.Sort();
				if (accounts.Count > 0)
				{
					AccountsManagerInterfaceUnit.IAccountQuery query;
					TStringList uniqueIds = new TStringList();
					try
					{
						AMTaDbQueryUnit.ITaDbQuery taDbQuery = (AMTaDbQueryUnit.ITaDbQuery)(aAccountsManager);
						AccountsDbUnit.TAccountsDatabase database = (AccountsDbUnit.TAccountsDatabase)(taDbQuery.GetAccountsDatabase());
						query = aAccountsManager.NewAccountQuery();
						query.SetSortOrder(AccountsManagerInterfaceUnit.TAccountSortOrder.soAccountId);
						accumulator.AccountList = aAccountsManager.GetAccountList(query);
						int first = 0;
						int lastPeriod;
						int last;
						last = accounts.Count - 1;
						index = first;
						while (true)
						{
							if (index > last)
							{
								break;
							}
							uniqueIds.Add(SysUtils.IntToStr(GetFirstPeriodAccountUniqueId(ref accumulator, accounts[index])));
							index++;
						}
						reader = database.InitDataReader(string.Concat("SELECT FinancialYears.UniqueId, FinancialYears.BeginDate, FinancialYears.EndDate, Sum(Balances.Credit1) AS C1, Sum(Balances.Debit1) AS D1, Sum(Balances.Unknown1) AS U1, Sum(Balances.Credit2) AS C2, Sum(Balances.Debit2) AS D2, Sum(Balances.Unknown2) AS U2, Sum(Balances.Credit3) AS C3, Sum(Balances.Debit3) AS D3, Sum(Balances.Unknown3) AS U3, Sum(Balances.Credit4) AS C4, Sum(Balances.Debit4) AS D4, Sum(Balances.Unknown4) AS U4, Sum(Balances.Credit5) AS C5, Sum(Balances.Debit5) AS D5, Sum(Balances.Unknown5) AS U5, Sum(Balances.Credit6) AS C6, Sum(Balances.Debit6) AS D6, Sum(Balances.Unknown6) AS U6, Sum(Balances.Credit7) AS C7, Sum(Balances.Debit7) AS D7, Sum(Balances.Unknown7) AS U7, Sum(Balances.Credit8) AS C8, Sum(Balances.Debit8) AS D8, Sum(Balances.Unknown8) AS U8, Sum(Balances.Credit9) AS C9, Sum(Balances.Debit9) AS D9, Sum(Balances.Unknown9) AS U9, Sum(Balances.Credit10) AS C10, Sum(Balances.Debit10) AS D10, Sum(Balances.Unknown10) AS U10, Sum(Balances.Credit11) AS C11, Sum(Balances.Debit11) AS D11, Sum(Balances.Unknown11) AS U11, Sum(Balances.Credit12) AS C12, Sum(Balances.Debit12) AS D12, Sum(Balances.Unknown12) AS U12, Sum(Balances.Credit13) AS C13, Sum(Balances.Debit13) AS D13, Sum(Balances.Unknown13) AS U13, Sum(Balances.Credit14) AS C14, Sum(Balances.Debit14) AS D14, Sum(Balances.Unknown14) AS U14, Sum(Balances.Credit15) AS C15, Sum(Balances.Debit15) AS D15, Sum(Balances.Unknown15) AS U15, Sum(Balances.Credit16) AS C16, Sum(Balances.Debit16) AS D16, Sum(Balances.Unknown16) AS U16, Sum(Balances.Credit17) AS C17, Sum(Balances.Debit17) AS D17, Sum(Balances.Unknown17) AS U17, Sum(Balances.Credit18) AS C18, Sum(Balances.Debit18) AS D18, Sum(Balances.Unknown18) AS U18 FROM FinancialYears INNER JOIN Balances ON Balances.FinancialYearUniqueId = FinancialYears.UniqueId WHERE Balances.AccountUniqueId in (", uniqueIds.CommaText, ") GROUP BY FinancialYears.UniqueId, FinancialYears.BeginDate, FinancialYears.EndDate ORDER BY FinancialYears.BeginDate;"));
						try
						{
							column = 0;
							// found is not reset per row, but the method returns as soon as it
							// becomes true, so it never carries across rows.
							found = false;
							while (reader.Read())
							{
								lastPeriod = NoOfPeriods(Self, (Elrevia.Delphi.TDateTime)reader.GetDateTime(1), (Elrevia.Delphi.TDateTime)reader.GetDateTime(2)) - 1;
								while (true)
								{
									if (column > lastPeriod * 3)
									{
										break;
									}
									// Only the Credit and Debit columns are tested; a month with
									// only Unknown amounts is passed over.
									if (reader.GetDecimal(column + 3) != 0 || reader.GetDecimal(column + 4) != 0) found = true;
									if (found)
									{
										firstPeriod = GetPeriodDate(Self, (Elrevia.Delphi.TDateTime)reader.GetDateTime(1), column / 3);
										// Returning from inside the try still runs all three
										// finally blocks: the reader closes, then the id list and
										// the account list are freed.
										return firstPeriod;
									}
									column += 3;
								}
								column = 0;
							}
						}
						finally
						{
							reader.Close();
							reader = null;
						}
					}
					finally
					{
						object freed = uniqueIds;
						SysUtils.FreeAndNil(ref freed);
						uniqueIds = freed as TStringList;
					}
				}
			}
			finally
			{
				accounts.Free();
			}
			return firstPeriod;
		}
		/// <summary>
		/// Adds a "result-error" float node with the IntValue of the box from
		/// GetTotResErrMaterialNum, or 0 when that box is null.
		/// </summary>
		public static void InsertErrorMd(TDiagramAnalysEngine.DiagramAnalysEngineFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ref MvModelUnit.ModelNode BaseMd)
		{
			// Var
			// Begin
			ReTypes.TCaptionValueBox errorBox = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetTotResErrMaterialNum(AppStorageUnit);
			Elrevia.Delphi.Currency errorValue;
			if (errorBox != null) errorValue = (Elrevia.Delphi.Currency)errorBox.IntValue;
			else errorValue = (Elrevia.Delphi.Currency)0;
			BaseMd.AddModel(new MvModelUnit.TFloatMd("result-error", (double)errorValue), true);
		}
		/// <summary>
		/// Maps a trend to its stored text. Any value outside the three listed cases gives an empty
		/// string.
		/// </summary>
		public static string TrendToStr(TDiagramAnalysEngine.DiagramAnalysEngineFactory Self, Diagram_AnalysisEngineUnit.TTrend aTrend)
		{
			// Var
			// Begin
			switch (aTrend)
			{
				case Diagram_AnalysisEngineUnit.TTrend.ttNo:
					return "ttNo";
				case Diagram_AnalysisEngineUnit.TTrend.tt1:
					return "tt1";
				case Diagram_AnalysisEngineUnit.TTrend.tt2:
					return "tt2";
			}
			return "";
		}
		/// <summary>
		/// Inverse of TrendToStr with a case-sensitive comparison. An unrecognised or null string
		/// falls back to ttNo.
		/// </summary>
		public static Diagram_AnalysisEngineUnit.TTrend TrendStrToTrend(TDiagramAnalysEngine.DiagramAnalysEngineFactory Self, string aTrendStr)
		{
			// Var
			// Begin
			if (StrEquals(aTrendStr, "ttNo")) return Diagram_AnalysisEngineUnit.TTrend.ttNo;
			else if (StrEquals(aTrendStr, "tt1")) return Diagram_AnalysisEngineUnit.TTrend.tt1;
			else if (StrEquals(aTrendStr, "tt2")) return Diagram_AnalysisEngineUnit.TTrend.tt2;
			else return Diagram_AnalysisEngineUnit.TTrend.ttNo;
		}
		/// <summary>
		/// This and the following instance and static members delegate directly to TObjectHelper,
		/// passing either this instance or the Self factory.
		/// </summary>
		public void Free()
		{
			// Var
			// Begin
			TObjectHelper.Free(this);
		}
		public Elrevia.Delphi.ObjectClassRef ClassType()
		{
			// Var
			// Begin
			return TObjectHelper.ClassType(this);
		}
		public static string ClassName(TDiagramAnalysEngine.DiagramAnalysEngineFactory Self)
		{
			// Var
			// Begin
			return TObjectHelper.ClassName(Self);
		}
		public static bool ClassNameIs(TDiagramAnalysEngine.DiagramAnalysEngineFactory Self, [System.Runtime.InteropServices.In] string Name)
		{
			// Var
			// Begin
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		public static Elrevia.Delphi.ObjectClassRef ClassParent(TDiagramAnalysEngine.DiagramAnalysEngineFactory Self)
		{
			// Var
			// Begin
			return TObjectHelper.ClassParent(Self);
		}
		public static System.Type ClassInfo(TDiagramAnalysEngine.DiagramAnalysEngineFactory Self)
		{
			// Var
			// Begin
			return TObjectHelper.ClassInfo(Self);
		}
		public static bool InheritsFrom(TDiagramAnalysEngine.DiagramAnalysEngineFactory Self, Elrevia.Delphi.ObjectClassRef AClass)
		{
			// Var
			// Begin
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			// Var
			// Begin
			return TObjectHelper.FieldAddress(this, AName);
		}
		public static MemberInfo MethodAddress(TDiagramAnalysEngine.DiagramAnalysEngineFactory Self, [System.Runtime.InteropServices.In] string AName)
		{
			// Var
			// Begin
			return TObjectHelper.MethodAddress(Self, AName);
		}
		public static string MethodName(TDiagramAnalysEngine.DiagramAnalysEngineFactory Self, MemberInfo ACode)
		{
			// Var
			// Begin
			return TObjectHelper.MethodName(Self, ACode);
		}
		public void Dispatch(ref object Message)
		{
			// Var
			// Begin
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Treats null as an empty string and compares ordinally, so case differences count as
		/// unequal.
		/// </summary>
		private static bool StrEquals(string left, string right)
		{
			return string.CompareOrdinal(left ?? "", right ?? "") == 0;
		}
		/// <summary>
		/// Returns a substring by 1-based index. It yields an empty string for a null value, a
		/// non-positive count or an index past the end, and trims count to the characters
		/// available.
		/// </summary>
		private static string CopyStr(string value, int index, int count)
		{
			if (value == null || count <= 0) return "";
			if (index < 1) index = 1;
			if (index > value.Length) return "";
			count = System.Math.Min(count, value.Length - index + 1);
			return value.Substring(index - 1, count);
		}
	}
}
