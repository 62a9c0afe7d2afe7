// The unit class of ColorStyleUnit (TColorStyle's class constructor runs its initialisation).
namespace ColorStyleUnit.Units
{
	[Elrevia.Delphi.TUnitName("ColorStyleUnit")]
	public sealed partial class ColorStyleUnit { }
}
