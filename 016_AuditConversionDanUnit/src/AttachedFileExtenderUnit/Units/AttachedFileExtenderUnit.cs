// The unit class of AttachedFileExtenderUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AttachedFileExtenderUnit.Units
{
	[Elrevia.Delphi.TUnitName("AttachedFileExtenderUnit")]
	public sealed partial class AttachedFileExtenderUnit
	{
	}
}
