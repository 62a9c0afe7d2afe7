// The SIE file choice dialog (SieFileSelectionUnit, not in the tree): the user picks a file of the wanted kind in the
// folder the caller names; the folder the file came from becomes the new default when it differs.
using System;
using System.IO;
using Elrevia.Vcl;
using SieReaderTypesUnit;

namespace SieFileSelectionUnit
{
	/// <summary>Which program's files are offered, told by their extensions.</summary>
	public enum TSieFileCreationProgramsWhenLookingAtFileExtension
	{
		sfcpAll,
		/// <summary>The closing-of-books program's archives (.bks, .pbs).</summary>
		sfcpClosingOfBooks,
		/// <summary>Compact's export files (.00a) besides SIE files.</summary>
		sfcpCompact
	}

	public class TSieFileSelection
	{
		public string Path = "";
		public TSetOfSieTypes WantedSieTypes = TSieReaderTypes.Sie1xAnd2xAnd3xAnd4E;
		public string WantedOrgRegNo = "";
		public string CustomEmbeddedHelpHeader = "";
		public string CustomEmbeddedHelpText = "";
		public TSieFileCreationProgramsWhenLookingAtFileExtension WantedSieFileCreationProgramsLookAtFileExtension;
		public bool UserChosedAFile;
		public string FileNameInclusivePath = "";
		public string NewDefaultPath = "";

		public void ShowDialog()
		{
			TOpenDialog Dlg = new TOpenDialog(null);
			Dlg.Title = CustomEmbeddedHelpHeader.Length > 0 ? CustomEmbeddedHelpHeader : "SIE";
			Dlg.InitialDir = Path;
			switch (WantedSieFileCreationProgramsLookAtFileExtension)
			{
				case TSieFileCreationProgramsWhenLookingAtFileExtension.sfcpClosingOfBooks:
					Dlg.Filter = "Årsafslutning (*.bks;*.pbs)|*.bks;*.pbs|*.*|*.*";
					break;
				case TSieFileCreationProgramsWhenLookingAtFileExtension.sfcpCompact:
					Dlg.Filter = "Compact (*.00a;*.se;*.si)|*.00a;*.se;*.si|*.*|*.*";
					break;
				default:
					Dlg.Filter = "SIE (*.se;*.si;*.sie)|*.se;*.si;*.sie|*.*|*.*";
					break;
			}
			UserChosedAFile = Dlg.Execute();
			if (!UserChosedAFile)
				return;
			FileNameInclusivePath = Dlg.FileName;
			string Folder = System.IO.Path.GetDirectoryName(FileNameInclusivePath) + System.IO.Path.DirectorySeparatorChar;
			if (!string.Equals(Folder.TrimEnd('\\', '/'), Path.TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase))
				NewDefaultPath = Folder;
		}

		public void Free()
		{
		}
	}
}
