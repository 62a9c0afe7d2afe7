// The unit class of EditSignFormUnit (not in the tree), whose class constructor TEditSignForm runs before its first use;
// the unit has no initialization of its own.
namespace EditSignFormUnit.Units
{
	public sealed class EditSignFormUnit
	{
	}
}
