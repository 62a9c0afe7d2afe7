// The unit class of AddPositionDlgUnit (its form's class constructor runs its initialisation).
namespace AddPositionDlgUnit.Units
{
	[Elrevia.Delphi.TUnitName("AddPositionDlgUnit")]
	public sealed partial class AddPositionDlgUnit { }
}
