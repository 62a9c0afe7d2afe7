// The unit class of DocumentGeneratorUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace DocumentGeneratorUnit.Units
{
	[Elrevia.Delphi.TUnitName("DocumentGeneratorUnit")]
	public sealed partial class DocumentGeneratorUnit
	{
	}
}
