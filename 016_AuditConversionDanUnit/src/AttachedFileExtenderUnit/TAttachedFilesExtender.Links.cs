// TAttachedFilesExtender (not in the tree): its attached files as a list (the shell's attached-files view lists them), a
// URL attached to the item, and the check of every file's link (whether its document is still in the store).
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace AttachedFileExtenderUnit
{
	public partial class TAttachedFilesExtender
	{
		public IList<TAttachedFile> AttachedFiles { get { return FAttachedFiles; } }

		public TAttachedFile AddUrl([In] string Url, [In] string Description)
		{
			TAttachedFile AttachedFile = new TAttachedFile(this, Url, Description, TAttachedFile.UrlOptions.None);
			Add(AttachedFile);
			return AttachedFile;
		}

		public void ValidateLinks()
		{
			foreach (TAttachedFile AttachedFile in FAttachedFiles)
				AttachedFile.ValidateLink();
		}
	}
}
