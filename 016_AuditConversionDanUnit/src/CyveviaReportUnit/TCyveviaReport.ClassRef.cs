// The class reference of CyveviaReportUnit.TCyveviaReport (not in the tree): the parent of the report factories
// (AptaTestConsiderUnit.cs: OverallAuditPlanFactory, TotalAuditPlanFactory).
namespace CyveviaReportUnit
{
	public partial class TCyveviaReport
	{
		[System.CLSCompliant(false)]
		public partial class CyveviaReportClassBase : Elrevia.Delphi.ObjectClassRef
		{
			public static readonly CyveviaReportClassBase Instance = new CyveviaReportClassBase { FInstanceTypeHandle = typeof(TCyveviaReport).TypeHandle };
		}
	}
}
