// The unit class of VersionValidationUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace VersionValidationUnit.Units
{
	[Elrevia.Delphi.TUnitName("VersionValidationUnit")]
	public sealed partial class VersionValidationUnit
	{
	}
}
