// What a file selection dialog (TFileSelectionForm) lists and offers: TFileSelectionSettings, TFileType.
using System;
using CyveviaFileInfoListUnit;
using Elrevia.Vcl;

namespace FileSelectionDlgUnit
{
	/// <summary>The kind of file listed; it decides which columns and filters the dialog shows (see GetMask).</summary>
	public enum TFileType : byte
	{
		ftOpenFile,
		ftAudit,
		ftClosingOfBooks,
		ftCompanyGroup,
		ftDocument,
		ftTax,
		ftTransactionAnalysis,
		fitBokslutsFiles = ftClosingOfBooks
	}

	public delegate void TFileContentOutlineEvent(string AFileName, string ADescription, TOutline AOutline, ref string AVisualVersion, ref bool AIsTaxReport);

	public partial class TFileSelectionSettings
	{
		public TStrings FileExtensions;
		public int FileExtensionIndex;
		public TFileType FFileType;
		/// <summary>The files are the bureau's (listed by Guid) rather than the local ones of LocalPath.</summary>
		public bool IsBureauUsed = tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed();
		public string LocalPath = Environment.CurrentDirectory;
		public string Guid = "";
		public bool FDirectSearch;
		public bool MultiSelect;
		public string OkButtonStr = "";
		public string Ssn = "";
		public int FTaxIncomeYear;
		/// <summary>The period to list as year * 100 + month; 0: all.</summary>
		public int FiscalYearEndMonth;

		public Func<TCyveviaFileInfoQueryArgs, TCyveviaFileInfoList> OnGetFileInfoList;
		public Func<string, string, string, bool> OnFillList1;
		public Func<string, bool, bool, bool> OnFillList2;
		public Func<string, int, int, bool> OnFillList3;
		public Func<string, bool, bool> OnFillList4;
		public Action OnConvertAll;
		public Action<string, string, string> OnOpenSingleForm;
		public Func<string, bool> OnOpenSingleFormDlg;
		public Action<TStringList> OnAnalysisReport;
		public Func<bool> OnAnalysisReportEnabled;
		public Action<string> OnEmailAction;
		public Action<TListView> OnPrint;
		public TFileContentOutlineEvent FOnFileContentOutline;

		public TFileSelectionSettings(TStrings AFileExtensions, TFileType AFileType)
		{
			FileExtensions = AFileExtensions;
			FFileType = AFileType;
		}

		public int TaxIncomeYear { get { return FTaxIncomeYear; } set { FTaxIncomeYear = value; } }

		public void Free()
		{
		}
	}
}
