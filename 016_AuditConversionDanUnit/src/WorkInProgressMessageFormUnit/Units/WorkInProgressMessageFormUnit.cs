// The unit class of WorkInProgressMessageFormUnit (its form's class constructor runs its initialisation).
namespace WorkInProgressMessageFormUnit.Units
{
	[Elrevia.Delphi.TUnitName("WorkInProgressMessageFormUnit")]
	public sealed partial class WorkInProgressMessageFormUnit { }
}
