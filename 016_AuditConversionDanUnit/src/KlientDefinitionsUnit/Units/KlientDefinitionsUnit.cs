// The unit class of KlientDefinitionsUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace KlientDefinitionsUnit.Units
{
	[Elrevia.Delphi.TUnitName("KlientDefinitionsUnit")]
	public sealed partial class KlientDefinitionsUnit
	{
	}
}
