// CYVEVIAZipFileUnit (not in the tree): the framework's zip archive (a file of named entries, optionally password
// protected), here over SharpZipLib. The archive is read into memory when opened, so no file stays open.
// Written: what the units that build call (AuditPrint.FillStringListFromFile: Password, Open, Count, Entry, UnZip).
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace CYVEVIAZipFileUnit
{
	[Elrevia.Delphi.TUnitName("CYVEVIAZipFileUnit")]
	public partial interface IZipEntry
	{
		string Name { get; }
	}

	[Elrevia.Delphi.TUnitName("CYVEVIAZipFileUnit")]
	public partial interface IZipFile
	{
		string Password { get; set; }
		/// <summary>Opens the archive FileName; Create starts an empty one instead of reading it.</summary>
		void Open(string FileName, bool Create);
		int Count { get; }
		IZipEntry get_Entry(int Index);
		/// <summary>Writes the entry EntryName into Stream (from its position on; the position is left after it).</summary>
		void UnZip(Stream Stream, string EntryName);
	}

	[Elrevia.Delphi.TUnitName("CYVEVIAZipFileUnit")]
	public static partial class TZipFileFactory
	{
		public static IZipFile GetZipFile() { return new TZipFile(); }
	}

	internal sealed partial class TZipFile : IZipFile
	{
		private sealed class TEntry : IZipEntry
		{
			public string Name { get; set; }
		}

		private ZipFile FZip;

		public string Password { get; set; } = "";

		public void Open(string FileName, bool Create)
		{
			FZip = OpenArchive(FileName, Create);
			if (!string.IsNullOrEmpty(Password)) FZip.Password = Password;
		}

		public int Count { get { return FZip == null ? 0 : (int)FZip.Count; } }

		public IZipEntry get_Entry(int Index) { return new TEntry { Name = FZip[Index].Name }; }

		public void UnZip(Stream Stream, string EntryName)
		{
			ZipEntry Entry = FZip.GetEntry(EntryName);
			if (Entry == null) throw new FileNotFoundException("No entry " + EntryName + " in the archive");
			using (Stream Input = FZip.GetInputStream(Entry)) Input.CopyTo(Stream);
		}
	}
}
