// PrintTotalAuditPlanUnit.TTotalAuditPlanNor (its unit is not in the tree; the class reference stands in
// MvAptaTestUnit/AptaTestConsiderUnit.cs): the Norwegian total audit plan report (TReportId.riTotalAuditPlan). Only the
// constructor its class reference calls is written: the report's header and body are not in the tree, and
// TReportToWp.GenerateReport builds no other report than the overall audit strategy.
namespace PrintTotalAuditPlanUnit
{
	public partial class TTotalAuditPlanNor
	{
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;

		public TTotalAuditPlanNor(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
			: base(((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).GetDataProvider(), "Total revisjonsplan")
		{
			FAppStorageUnit = AppStorageUnit;
		}
	}
}
