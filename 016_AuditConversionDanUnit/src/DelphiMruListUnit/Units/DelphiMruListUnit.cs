// The unit class of DelphiMruListUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace DelphiMruListUnit.Units
{
	[Elrevia.Delphi.TUnitName("DelphiMruListUnit")]
	public sealed partial class DelphiMruListUnit
	{
	}
}
