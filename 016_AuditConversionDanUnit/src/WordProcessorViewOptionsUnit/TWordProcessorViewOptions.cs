// Unit WordProcessorViewOptionsUnit (not in the tree): the options a word-processor document is shown with
// (TWpItemMd.Execute passes them to the view manager): read-only, and whether the do-not-compile choice is offered
// (a document made from a template).
namespace WordProcessorViewOptionsUnit
{
	[Elrevia.Delphi.TUnitName("WordProcessorViewOptionsUnit")]
	public partial class TWordProcessorViewOptions
	{
		public bool ReadOnly;
		public bool ShowDoNotCompileOption;
	}
}
