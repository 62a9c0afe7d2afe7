// ShowPathUnit (not in the tree): the folder dialog that the copy-all, file-list and shared-file-list dialogs open from
// their browse buttons. It is the folder dialog of EditPathDlgUnit (004) under the name these callers give it.
namespace ShowPathUnit
{
	public static class TShowPath
	{
		/// <summary>
		/// Lets the user pick a folder, starting at Path; true and the folder in Path when the user confirms.
		/// HelpKeyword is the help topic of the dialog (the callers give none).
		/// </summary>
		public static bool ShowPathDlgBox(ref string Path, string HelpKeyword)
		{
			return EditPathDlgUnit.TChangePathForm.Execute(ref Path, null, false, HelpKeyword);
		}
	}
}
