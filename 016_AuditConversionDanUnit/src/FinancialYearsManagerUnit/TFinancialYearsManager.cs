// The financial years manager of unit FinancialYearsManagerUnit (not in the tree): the years of an audit file, kept in
// its own list or, with VirtualData, read from its owner through OnGetFinancialYearsCount/OnGetFinancialYear; a new
// year (or period) is announced to the observers as PRENEW, NEW, POSTNEW.
using System;
using System.Collections.Generic;
using Elrevia.Delphi;
using CYVEVIAModelManagerUnit;

namespace FinancialYearsManagerUnit
{
	[TUnitName("FinancialYearsManagerUnit")]
	public enum TFinancialYearsEventCommand
	{
		FINANCIALYEAR_ADDED, FINANCIALYEAR_CHANGED, FINANCIALYEAR_ALLCHANGED, FINANCIALYEAR_DELETED, FINANCIALYEAR_SETACTIVE,
		FINANCIALYEARORPERIOD_PRENEW, FINANCIALYEARORPERIOD_NEW, FINANCIALYEARORPERIOD_POSTNEW, PERIOD_PRENEW, PERIOD_POSTNEW
	}

	/// <summary>A financial year: its first and last day.</summary>
	[TUnitName("FinancialYearsManagerUnit")]
	public partial class TFinancialYear
	{
		readonly TDateTime FStartDate, FEndDate;
		public TFinancialYear(TDateTime StartDate, TDateTime EndDate) { FStartDate = StartDate; FEndDate = EndDate; }
		public TDateTime GetStartDate() { return FStartDate; }
		public TDateTime GetEndDate() { return FEndDate; }
	}

	[TUnitName("FinancialYearsManagerUnit")]
	public partial class TFinancialYearsEventData
	{
		public TFinancialYear FinancialYear;
		public TFinancialYear OldFinancialYear;
	}

	public delegate void TFinancialYearsEvent(TFinancialYearsManager Sender, TFinancialYearsEventCommand Command, TFinancialYearsEventData Data);
	public delegate int TOnGetFinancialYearsCount(TFinancialYearsManager aManager);
	public delegate void TOnGetFinancialYear(TFinancialYearsManager aManager, int Index, ref TDateTime StartDate, ref TDateTime EndDate);

	[TUnitName("FinancialYearsManagerUnit")]
	public partial class TFinancialYearsManager : TMEPModelManager
	{
		readonly List<TFinancialYear> FYears = new List<TFinancialYear>();
		readonly List<TFinancialYearsEvent> FObservers = new List<TFinancialYearsEvent>();

		/// <summary>Whether a new entry may be a period shorter than a year (PERIOD_* commands).</summary>
		public bool AllowPeriods { get; set; }
		/// <summary>The years are not kept here but read through OnGetFinancialYearsCount / OnGetFinancialYear.</summary>
		public bool VirtualData { get; set; }
		public TOnGetFinancialYearsCount OnGetFinancialYearsCount { get; set; }
		public TOnGetFinancialYear OnGetFinancialYear { get; set; }

		public void AddObserver(TFinancialYearsEvent Observer) { FObservers.Add(Observer); }

		public int Count
		{
			get
			{
				if (VirtualData)
					return OnGetFinancialYearsCount != null ? OnGetFinancialYearsCount(this) : 0;
				return FYears.Count;
			}
		}

		public TFinancialYear get_FinancialYears(int Index)
		{
			if (Index < 0 || Index >= Count)
				throw new ArgumentOutOfRangeException("Index");
			if (!VirtualData)
				return FYears[Index];
			TDateTime StartDate = TDateTime.Zero, EndDate = TDateTime.Zero;
			OnGetFinancialYear(this, Index, ref StartDate, ref EndDate);
			return new TFinancialYear(StartDate, EndDate);
		}

		void Notify(TFinancialYearsEventCommand Command, TFinancialYear Year, TFinancialYear OldYear)
		{
			TFinancialYearsEventData Data = new TFinancialYearsEventData { FinancialYear = Year, OldFinancialYear = OldYear };
			foreach (TFinancialYearsEvent Observer in FObservers.ToArray())
				Observer(this, Command, Data);
		}

		/// <summary>The index of the year with these dates, -1 when there is none.</summary>
		public int IndexOf(TDateTime StartDate, TDateTime EndDate)
		{
			for (int i = 0; i < Count; i++)
			{
				TFinancialYear Year = get_FinancialYears(i);
				if (Year.GetStartDate().Value == StartDate.Value && Year.GetEndDate().Value == EndDate.Value)
					return i;
			}
			return -1;
		}

		/// <summary>Adds a year (with VirtualData the observers store it: TAuditStorageUnit writes it to the company data).</summary>
		public void AddFinancialYear(TDateTime StartDate, TDateTime EndDate)
		{
			TFinancialYear Year = new TFinancialYear(StartDate, EndDate);
			if (!VirtualData)
				FYears.Add(Year);
			Notify(TFinancialYearsEventCommand.FINANCIALYEAR_ADDED, Year, null);
		}

		/// <summary>Gives the year at Index these dates.</summary>
		public void ChangeFinancialYear(TDateTime StartDate, TDateTime EndDate, int Index)
		{
			TFinancialYear OldYear = get_FinancialYears(Index);
			TFinancialYear Year = new TFinancialYear(StartDate, EndDate);
			if (!VirtualData)
				FYears[Index] = Year;
			Notify(TFinancialYearsEventCommand.FINANCIALYEAR_CHANGED, Year, OldYear);
		}

		/// <summary>Deletes the last year (an error when there is none).</summary>
		public void DeleteLastFinancialYear()
		{
			TFinancialYear Year = get_FinancialYears(Count - 1);
			if (!VirtualData)
				FYears.RemoveAt(FYears.Count - 1);
			Notify(TFinancialYearsEventCommand.FINANCIALYEAR_DELETED, Year, null);
		}

		/// <summary>
		/// Starts a new financial year (or, with AllowPeriods, a period) after the last one. Without dates the new year
		/// follows the last: it starts the day after the last year's end and is as many months long. Returns false when
		/// there is no year to follow, or the dates are not a span after the last year.
		/// </summary>
		public bool NewFinancialYearOrPeriod(CYVEVIADateUnit.TCyveviaDate StartDate, CYVEVIADateUnit.TCyveviaDate EndDate)
		{
			if (Count == 0)
				return false;
			TFinancialYear Last = get_FinancialYears(Count - 1);
			TDateTime NewStart, NewEnd;
			if (StartDate != null && EndDate != null)
			{
				NewStart = StartDate.DelphiDateFactor;
				NewEnd = EndDate.DelphiDateFactor;
			}
			else
			{
				DateTime LastStart = Last.GetStartDate().ToDateTime().Date, LastEnd = Last.GetEndDate().ToDateTime().Date;
				int Months = (LastEnd.Year - LastStart.Year) * 12 + LastEnd.Month - LastStart.Month + 1;
				DateTime Start = LastEnd.AddDays(1);
				NewStart = new TDateTime(Start);
				NewEnd = new TDateTime(Start.AddMonths(Months).AddDays(-1));
			}
			if (NewEnd.Value < NewStart.Value || NewStart.Value <= Last.GetEndDate().Value)
				return false;
			TFinancialYear NewYear = new TFinancialYear(NewStart, NewEnd);
			bool IsPeriod = AllowPeriods && ((DateTime)NewEnd).Date < ((DateTime)NewStart).Date.AddYears(1).AddDays(-1);
			Notify(IsPeriod ? TFinancialYearsEventCommand.PERIOD_PRENEW : TFinancialYearsEventCommand.FINANCIALYEARORPERIOD_PRENEW, NewYear, Last);
			if (!VirtualData)
				FYears.Add(NewYear);
			Notify(TFinancialYearsEventCommand.FINANCIALYEARORPERIOD_NEW, NewYear, Last);
			Notify(IsPeriod ? TFinancialYearsEventCommand.PERIOD_POSTNEW : TFinancialYearsEventCommand.FINANCIALYEARORPERIOD_POSTNEW, NewYear, Last);
			return true;
		}

		public partial class FinancialYearsManagerClass : MEPModelManagerClassRef
		{
			public static readonly FinancialYearsManagerClass Instance = new FinancialYearsManagerClass { FInstanceTypeHandle = typeof(TFinancialYearsManager).TypeHandle };
		}
	}
}
