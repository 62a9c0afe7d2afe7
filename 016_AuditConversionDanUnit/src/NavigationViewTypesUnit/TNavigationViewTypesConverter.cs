// The converter of unit NavigationViewTypesUnit (not in the tree): the text of a stage, as a stage node of the navigation
// tree stores it (ActiveStageStr; the country trees build the stage nodes with it and TItemMd.FindProgramOrStageItemFromText
// finds them by it): the stage's name, as Delphi's GetEnumName gives it.
namespace NavigationViewTypesUnit
{
	[Elrevia.Delphi.TUnitName("NavigationViewTypesUnit")]
	public static partial class TNavigationViewTypesConverter
	{
		public static string ConvertToStr(TActiveStage Stage) { return Stage.ToString(); }
	}
}
