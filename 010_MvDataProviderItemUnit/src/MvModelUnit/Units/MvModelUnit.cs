// The unit class of MvModelUnit (its callers import it and run its initialisation); the unit's classes are in ../MvModelUnit.cs.
namespace MvModelUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvModelUnit")]
	public sealed partial class MvModelUnit { }
}
