// The unit class of ApplicationConnectionUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace ApplicationConnectionUnit.Units
{
	[Elrevia.Delphi.TUnitName("ApplicationConnectionUnit")]
	public sealed partial class ApplicationConnectionUnit
	{
	}
}
