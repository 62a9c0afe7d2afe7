// The unit AppLogUnit (not in the tree): five model files of 016 import it and use none of its names; its unit class.
namespace AppLogUnit.Units
{
	[Elrevia.Delphi.TUnitName("AppLogUnit")]
	public static partial class AppLogUnit
	{
	}
}
