// Unit ReportGeneratorExportUnit (not in the tree): the report an export takes its pages from, the first report engine
// report of what was rendered (a report is its own container).
using CyveviaReportUnit;
using ReportTypesUnit;

namespace ReportGeneratorExportUnit
{
	[Elrevia.Delphi.TUnitName("ReportGeneratorExportUnit")]
	public static class TExportMethod
	{
		/// <summary>The report, laid out (its pages made) when it has none yet; null when the container is none.</summary>
		public static TCyveviaReport FindFirstCyveviaReport(IRendableReportContainer ReportContainer)
		{
			TCyveviaReport Report = ReportContainer as TCyveviaReport;
			if (Report != null && Report.PageColl.Count == 0)
				Report.InitReport();
			return Report;
		}
	}
}
