// The text edit's conversion of its model's text for showing (MvModelViewControlsUnit, not in the tree): with
// OnConvertMdTextToUiText set, the edit (and the Mv grid column it edits) shows the converted text, and the edit writes
// nothing back (its model is set by the page, as the account-claim dialogs do).
namespace MvModelViewControlsUnit
{
	public delegate string TConvertMdTextToUiTextEvent(string ModelText);

	public partial class TStrMvEdit
	{
		public TConvertMdTextToUiTextEvent OnConvertMdTextToUiText;
	}
}
