// StdDialogUnit.TStdDialog (not in the tree): the application's file open/save dialogs. The path and the file name go in
// and come back apart (the path with its trailing separator); the kind, help context and option numbers the callers pass
// are not used here.
using Elrevia.Vcl;

namespace StdDialogUnit
{
	[Elrevia.Delphi.TUnitName("StdDialogUnit")]
	public partial class TStdDialog
	{
		public enum FileDialogKind
		{
			fdkImport,
			TiSIE,
			Instance
		}

		public static bool FileSaveDlg(FileDialogKind Kind, string Title, string DefaultExt, string Filter, int HelpContext, int Options, ref string Path, ref string FileName)
		{
			return Execute(new TSaveDialog(null), Title, DefaultExt, Filter, ref Path, ref FileName);
		}

		public static bool FileOpenDlg(FileDialogKind Kind, string Title, string DefaultExt, string Filter, int HelpContext, int Options, ref string Path, ref string FileName, ref int FilterIndex)
		{
			return Execute(new TOpenDialog(null), Title, DefaultExt, Filter, ref Path, ref FileName);
		}

		static bool Execute(TOpenDialog Dlg, string Title, string DefaultExt, string Filter, ref string Path, ref string FileName)
		{
			Dlg.Title = Title;
			Dlg.DefaultExt = DefaultExt;
			Dlg.Filter = Filter;
			Dlg.InitialDir = Path;
			Dlg.FileName = FileName;
			if (!Dlg.Execute())
				return false;
			Path = Elrevia.Vcl.Units.SysUtils.ExtractFilePath(Dlg.FileName);
			FileName = Elrevia.Vcl.Units.SysUtils.ExtractFileName(Dlg.FileName);
			return true;
		}
	}
}
