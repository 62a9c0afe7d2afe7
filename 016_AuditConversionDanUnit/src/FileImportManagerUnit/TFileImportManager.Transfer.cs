// The members of the bureau's file import (stand-in, see TFileImportManager.cs) that TransferToKlientDataModule uses: the
// import is a component of the data module; FiscalYearLimit: how many fiscal years of a company are created at most; and
// the last fiscal year to create for a file (its own period).
using System.ComponentModel;
using Elrevia.Delphi;
using FileImportTypesUnit;

namespace FileImportManagerUnit
{
	public partial class TFileImportManager
	{
		public int FiscalYearLimit = 2;

		public TFileImportManager(Component AOwner) { }

		/// <summary>The period text of the file's own fiscal year; WarningLastFY: the older year created before it is
		/// not a whole year, which the file's log tells.</summary>
		public string GetLastFiscalYearToCreate(TDateTime StartDate, TDateTime EndDate, bool WarningLastFY, TImportFileInfoItem ImportFileInfoItem)
		{
			if (WarningLastFY)
				ImportFileInfoItem.WriteToImportInfoLog("Det äldre räkenskapsåret före " + PeriodDescriptionUnit.TPeriodDescriptionHelper.ToPeriodDescription(StartDate, EndDate) + " är inte ett helt år.", TMsgState.msWarning);
			return PeriodDescriptionUnit.TPeriodDescriptionHelper.ToPeriodDescription(StartDate, EndDate);
		}
	}
}
