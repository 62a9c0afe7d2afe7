// TAttachedFilesExtender's adds (not in the tree): a file put into the audit file's document store as a reference of the
// item (TAttachedFile's CreateExternalFileReference), as the qualified-opinion handler attaches its document.
using System.Runtime.InteropServices;

namespace AttachedFileExtenderUnit
{
	public partial class TAttachedFilesExtender
	{
		public TAttachedFile AddFileReference([In] string FilePath, [In] string Description, int Year)
		{
			TAttachedFile AttachedFile = new TAttachedFile(this, FilePath, Description, Year, "", TAttachedFile.ExternalReferenceOptions.None);
			FAttachedFiles.Add(AttachedFile);
			Changed = true;
			return AttachedFile;
		}
	}
}
