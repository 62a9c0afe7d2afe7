// Unit DocumentGeneratorViewOptionsUnit (not in the tree): the options a document template's view is shown with
// (TAuditApp.ShowDgd passes them to the view manager); the code sets none.
using Elrevia.Delphi;

namespace DocumentGeneratorViewOptionsUnit
{
	[TUnitName("DocumentGeneratorViewOptionsUnit")]
	public partial class TDocumentGeneratorViewOptions
	{
	}
}
