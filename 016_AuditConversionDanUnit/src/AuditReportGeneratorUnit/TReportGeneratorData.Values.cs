// AuditReportGeneratorUnit (not in the tree): the account sums a work paper page gives the report generator
// (TMvWorkPaperModel.GenerateReport: the closing balances of this year and last year).
using Elrevia.Delphi;

namespace AuditReportGeneratorUnit
{
	public partial class TReportGeneratorData
	{
		public Currency ValueThisYear;
		public Currency ValueLastYear;
	}
}
