// The unit class of BureauSaveFileDialogUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace BureauSaveFileDialogUnit.Units
{
	[Elrevia.Delphi.TUnitName("BureauSaveFileDialogUnit")]
	public sealed partial class BureauSaveFileDialogUnit
	{
	}
}
