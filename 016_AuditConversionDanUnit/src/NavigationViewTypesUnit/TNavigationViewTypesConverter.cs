// The converter of unit NavigationViewTypesUnit (not in the tree): the text of a stage, as a stage node of the navigation
// tree stores it (ActiveStageStr; the country trees build the stage nodes with it and TItemMd.FindProgramOrStageItemFromText
// finds them by it). The callers give three of them as text where others convert the stage (TAuditConversionDan and the
// assignment page: "planning", "examening", "conclusion"; the report generator: asPlane, asExamening, asConclusion):
// the stage's name without its "as", in lower case, the plan stage "planning".
namespace NavigationViewTypesUnit
{
	[Elrevia.Delphi.TUnitName("NavigationViewTypesUnit")]
	public static partial class TNavigationViewTypesConverter
	{
		public static string ConvertToStr(TActiveStage Stage)
		{
			return Stage == TActiveStage.asPlane ? "planning" : Stage.ToString().Substring(2).ToLowerInvariant();
		}
	}
}
