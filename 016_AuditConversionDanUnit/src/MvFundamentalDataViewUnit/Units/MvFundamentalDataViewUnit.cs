// The unit class of MvFundamentalDataViewUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace MvFundamentalDataViewUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvFundamentalDataViewUnit")]
	public sealed partial class MvFundamentalDataViewUnit
	{
	}
}
