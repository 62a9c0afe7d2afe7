// The unit class of FileImportManagerUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace FileImportManagerUnit.Units
{
	[Elrevia.Delphi.TUnitName("FileImportManagerUnit")]
	public sealed partial class FileImportManagerUnit
	{
	}
}
