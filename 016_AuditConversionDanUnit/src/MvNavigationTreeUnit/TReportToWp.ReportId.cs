// TReportToWp's constructor from a report id (not in the tree; its class reference ReportToWpFactory.CreateReport in
// MvAptaTestUnit/AptaTestConsiderUnit.cs calls it): a new item of the report, its caption set by whoever places it.
namespace MvNavigationTreeUnit
{
	public partial class TReportToWp
	{
		public TReportToWp(TReportId ReportId) : base() { FReportId = ReportId; }
	}
}
