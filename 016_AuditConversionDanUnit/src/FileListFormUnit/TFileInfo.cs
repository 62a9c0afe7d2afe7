// FileListFormUnit.TFileInfo (not in the tree): a file found by the file list's scan (folder, name, read-only, time);
// TOnInsertFileInfo makes one for each file the scan finds.
namespace FileListFormUnit
{
	[Elrevia.Delphi.TUnitName("FileListFormUnit")]
	public partial class TFileInfo
	{
		public string Path;
		public string Name;
		public bool ReadOnly;
		public Elrevia.Delphi.TDateTime Time;

		public TFileInfo(string Path, string Name, bool ReadOnly, Elrevia.Delphi.TDateTime Time)
		{
			this.Path = Path;
			this.Name = Name;
			this.ReadOnly = ReadOnly;
			this.Time = Time;
		}

		public string FilePath { get { return System.IO.Path.Combine(Path, Name); } }
	}
}
