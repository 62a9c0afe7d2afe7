// The unit class of NJServerConnectionUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace NJServerConnectionUnit.Units
{
	[Elrevia.Delphi.TUnitName("NJServerConnectionUnit")]
	public sealed partial class NJServerConnectionUnit
	{
	}
}
