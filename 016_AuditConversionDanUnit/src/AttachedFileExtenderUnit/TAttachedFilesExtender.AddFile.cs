// TAttachedFilesExtender.AddFile (not in the tree): a file dropped on the shell's navigation tree or info view is
// attached to the item, as a link to the file where it lies (AsLink) or embedded in the audit file's document store.
using System.Runtime.InteropServices;

namespace AttachedFileExtenderUnit
{
	public partial class TAttachedFilesExtender
	{
		public TAttachedFile AddFile([In] string FilePath, [In] string Description, bool AsLink)
		{
			TAttachedFile AttachedFile = AsLink
				? new TAttachedFile(this, FilePath, Description, TAttachedFile.LinkOptions.None)
				: new TAttachedFile(this, FilePath, Description, 0, "", TAttachedFile.ExternalFileOptions.None);
			FAttachedFiles.Add(AttachedFile);
			Changed = true;
			return AttachedFile;
		}
	}
}
