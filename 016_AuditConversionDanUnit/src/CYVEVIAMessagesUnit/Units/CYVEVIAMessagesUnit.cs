// The unit class of CYVEVIAMessagesUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace CYVEVIAMessagesUnit.Units
{
	[Elrevia.Delphi.TUnitName("CYVEVIAMessagesUnit")]
	public sealed partial class CYVEVIAMessagesUnit
	{
	}
}
