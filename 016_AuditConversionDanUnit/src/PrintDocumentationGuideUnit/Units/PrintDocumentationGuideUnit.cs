// The unit class of PrintDocumentationGuideUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrintDocumentationGuideUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrintDocumentationGuideUnit")]
	public sealed partial class PrintDocumentationGuideUnit
	{
	}
}
