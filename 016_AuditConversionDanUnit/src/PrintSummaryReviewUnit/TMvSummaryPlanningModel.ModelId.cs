// The class reference of the summary planning form (MvPlanningUnit.TMvSummaryPlanningModel.SummaryPlanningKind) under the name
// the summary review printout reads it by (SummaryPlanningModelId, as PlanningKind.PlanningModelId); not in the tree.
namespace MvPlanningUnit
{
	public partial class TMvSummaryPlanningModel
	{
		public partial class SummaryPlanningKind
		{
			public static SummaryPlanningKind SummaryPlanningModelId { get { return Instance; } }
		}
	}
}
