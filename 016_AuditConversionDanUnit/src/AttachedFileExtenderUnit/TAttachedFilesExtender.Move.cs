// TAttachedFilesExtender (not in the tree), the members the assignment page's merge of shared files calls: an item's
// attached files emptied, an attached file taken out of one item (not freed) and given to another.
namespace AttachedFileExtenderUnit
{
	public partial class TAttachedFilesExtender
	{
		/// <summary>Removes and frees every attached file.</summary>
		public void Clear()
		{
			for (int I = FAttachedFiles.Count - 1; I >= 0; I--)
				Delete(I);
		}

		public int IndexOf(TAttachedFile AttachedFile) { return FAttachedFiles.IndexOf(AttachedFile); }

		/// <summary>Takes the attached file out without freeing it.</summary>
		public TAttachedFile Extract(TAttachedFile AttachedFile)
		{
			if (FAttachedFiles.Remove(AttachedFile))
			{
				AttachedFile.FOwner = null;
				Changed = true;
			}
			return AttachedFile;
		}

		/// <summary>Attaches a file taken from another item.</summary>
		public int Add(TAttachedFile AttachedFile)
		{
			AttachedFile.FOwner = this;
			FAttachedFiles.Add(AttachedFile);
			Changed = true;
			return FAttachedFiles.Count - 1;
		}
	}
}
