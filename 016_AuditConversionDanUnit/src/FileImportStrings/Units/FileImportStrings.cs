// The unit class of FileImportStrings (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace FileImportStrings.Units
{
	[Elrevia.Delphi.TUnitName("FileImportStrings")]
	public sealed partial class FileImportStrings
	{
	}
}
