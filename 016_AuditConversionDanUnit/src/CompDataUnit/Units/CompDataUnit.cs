// The unit class of CompDataUnit (not in the tree): the units that use it run its class constructor first; the unit
// has no globals of its own.
namespace CompDataUnit.Units
{
	[Elrevia.Delphi.TUnitName("CompDataUnit")]
	public sealed partial class CompDataUnit
	{
	}
}
