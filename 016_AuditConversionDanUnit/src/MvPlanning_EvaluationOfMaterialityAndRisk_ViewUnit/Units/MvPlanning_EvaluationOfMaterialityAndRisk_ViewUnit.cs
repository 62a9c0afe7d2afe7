// The unit class of MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit (not in the tree): the frame runs its class
// constructor first; it holds the unit's filter flags, which the frame's check boxes set (hide the posts without
// balance, show only the essential posts).
namespace MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit")]
	public sealed partial class MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit
	{
		public static bool HideRowsWithoutBalance;
		public static bool ShowEssentialPost;
	}
}
