// TCheckListItem of CheckListEditorFormUnit (not in the tree): one question row of the checklist editor, attached to a
// list-box entry as its object (like the generic checklist editor's item, without version and default flag). The form
// is responsible for freeing it.
using Elrevia.Delphi;

namespace CheckListEditorFormUnit
{
	internal class TCheckListItem
	{
		internal string FId;
		internal string FText;
		internal bool FIsMenu;

		public TCheckListItem(string Id, string Text, bool IsMenu)
		{
			FId = Id;
			FText = Text;
			FIsMenu = IsMenu;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}
}
