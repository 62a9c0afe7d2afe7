// The unit class of UpdateSignAndDateFormUnit (the form's class constructor runs it; the unit has no globals).
namespace UpdateSignAndDateFormUnit.Units
{
	public static partial class UpdateSignAndDateFormUnit
	{
	}
}
