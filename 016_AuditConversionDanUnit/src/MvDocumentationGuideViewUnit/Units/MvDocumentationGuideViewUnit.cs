// The unit class of MvDocumentationGuideViewUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace MvDocumentationGuideViewUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvDocumentationGuideViewUnit")]
	public sealed partial class MvDocumentationGuideViewUnit
	{
	}
}
