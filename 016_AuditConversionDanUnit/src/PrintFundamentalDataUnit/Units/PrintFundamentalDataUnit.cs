// The unit class of PrintFundamentalDataUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrintFundamentalDataUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrintFundamentalDataUnit")]
	public sealed partial class PrintFundamentalDataUnit
	{
	}
}
