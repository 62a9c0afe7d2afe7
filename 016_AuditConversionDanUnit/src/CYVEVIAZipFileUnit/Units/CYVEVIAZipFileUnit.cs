// The unit class of CYVEVIAZipFileUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace CYVEVIAZipFileUnit.Units
{
	[Elrevia.Delphi.TUnitName("CYVEVIAZipFileUnit")]
	public sealed partial class CYVEVIAZipFileUnit
	{
	}
}
