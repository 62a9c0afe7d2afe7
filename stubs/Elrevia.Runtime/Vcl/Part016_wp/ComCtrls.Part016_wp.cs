// Replacement of the VCL unit ComCtrls: TListItems.BeginUpdate/EndUpdate (the list view is not redrawn while its items
// are rebuilt), which 016's TOpenWordProcessorTemplateForm calls.
namespace Elrevia.Vcl
{
	public partial class TListItems
	{
		public void BeginUpdate() { FListView.BeginUpdate(); }
		public void EndUpdate() { FListView.EndUpdate(); }
	}
}
