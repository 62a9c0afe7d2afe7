// The unit class of MvViewUnit (its callers run its initialisation); the unit's classes are in ../MvViewUnit.cs.
namespace MvViewUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvViewUnit")]
	public sealed partial class MvViewUnit { }
}
