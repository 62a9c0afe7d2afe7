// Unit ExportToExcelUnit (not in the tree): what the audit application asks of the host's office export (the shell's
// OfficeExportImpl): a report's pages into the spreadsheet program, an RTF file into the word processor, and the
// setting that chooses the old export.
using ReportTypesUnit;

namespace ExportToExcelUnit
{
	[Elrevia.Delphi.TUnitName("ExportToExcelUnit")]
	public interface IOfficeExport
	{
		bool UseOldFunctionVersion();
		void ToggleUseOldFunctionVersion();
		void OpenRtfFile(string fileName);
		void SendAllPagesToExcelFile(IRendableReportContainer ReportContainer);
	}
}
