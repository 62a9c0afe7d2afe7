// The unit class of MvUtilsUnit (its callers run its initialisation); the unit's class TMvUtil is in ../TMvUtil.cs.
namespace MvUtilsUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvUtilsUnit")]
	public sealed partial class MvUtilsUnit { }
}
