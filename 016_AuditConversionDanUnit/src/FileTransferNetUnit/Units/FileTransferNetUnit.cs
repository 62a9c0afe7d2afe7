// The unit class of FileTransferNetUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace FileTransferNetUnit.Units
{
	[Elrevia.Delphi.TUnitName("FileTransferNetUnit")]
	public sealed partial class FileTransferNetUnit
	{
	}
}
