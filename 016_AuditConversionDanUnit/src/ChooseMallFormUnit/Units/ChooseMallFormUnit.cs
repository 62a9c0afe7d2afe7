// The unit class of ChooseMallFormUnit (the form's class constructor runs it; the unit has no globals).
namespace ChooseMallFormUnit.Units
{
	public static partial class ChooseMallFormUnit
	{
	}
}
