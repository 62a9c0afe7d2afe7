namespace PrintPlanningUnit.Units
{
/// <summary>
/// Empty holder type whose class constructor both printouts run before first use, so its static
/// setup happens once.
/// </summary>
public class PrintPlanningUnit
{
} // class PrintPlanningUnit
}
