// The folder dialog of EditPathDlgUnit: lets the user change a folder path.
using System.Windows.Forms;

namespace EditPathDlgUnit
{
	public partial class TChangePathForm
	{
		/// <summary>
		/// Lets the user pick a folder, starting at APath; true and the new folder in APath when the user
		/// confirms. AAllowNewFolder offers a button for a new folder.
		/// </summary>
		public static bool Execute(ref string APath, IWin32Window AOwner, bool AAllowNewFolder, string AHelpTopic)
		{
			using (var Dialog = new FolderBrowserDialog())
			{
				Dialog.SelectedPath = APath ?? "";
				Dialog.ShowNewFolderButton = AAllowNewFolder;
				if (Dialog.ShowDialog(AOwner) != DialogResult.OK)
					return false;
				APath = Dialog.SelectedPath;
				return true;
			}
		}
	}
}
