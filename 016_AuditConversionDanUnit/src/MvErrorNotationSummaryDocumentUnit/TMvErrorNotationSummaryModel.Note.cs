// TMvErrorNotationSummaryModel's note (not in the tree): the error summary page's "note" memo, which its printout
// (TPrintErrorNotationSummary) and the report generator's error summary print; and its kind under the name the report
// generator uses (ErrorNotationSummaryKind.Descriptor).
namespace MvErrorNotationSummaryDocumentUnit
{
	public partial class TMvErrorNotationSummaryModel
	{
		public partial class ErrorNotationSummaryKind
		{
			public static ErrorNotationSummaryKind Descriptor { get { return Instance; } }
		}

		public override void PageFactory(MvNavigationTreeUnit.TMvFormItemMd ItemMd, [System.Runtime.InteropServices.In] string FormCaption)
		{
			base.PageFactory(ItemMd, FormCaption);
			AddModel(new MvModelUnit.TStrMd("note", ""), true);
		}
	}
}
