// CYVEVIAZipFileUnit (not in the tree): adding a file from disk under its own name, and closing the archive (the
// shell's send-to-support zip). Each change is written to the archive's file at once (IZipFile.Write.cs), so Close
// only lets the archive go.
using System.IO;

namespace CYVEVIAZipFileUnit
{
	public partial interface IZipFile
	{
		/// <summary>Adds the file FileName as an entry named by its file name (without the folder).</summary>
		void Zip(string FileName);
		void Close();
	}

	internal sealed partial class TZipFile
	{
		public void Zip(string FileName) { Update(() => FZip.Add(FileName, Path.GetFileName(FileName))); }

		public void Close()
		{
			if (FZip != null) FZip.Close();
			FZip = null;
		}
	}
}
