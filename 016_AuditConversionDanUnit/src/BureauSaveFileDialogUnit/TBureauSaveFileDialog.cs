// Stand-in of the bureau's save dialog (unit BureauSaveFileDialogUnit, not in the tree): it chooses the folder and
// name of an audit file in the bureau's folders of the client and period. There is no bureau server here (the
// connection never reports connected, so TAuditApp never opens it): no folder can be chosen, the dialog answers
// as cancelled and the file is saved as a local file. OnGetPdfFileDataEvent is the handler the connection sets
// for the client, period and folder of a PDF put into the client.
using Elrevia.Delphi;

namespace BureauSaveFileDialogUnit
{
	public delegate void TGetPdfFileDataEvent(out string ClientId, out string PeriodId, out string FolderPath);

	[TUnitName("BureauSaveFileDialogUnit")]
	public partial class TBureauSaveFileDialog
	{
		public static TGetPdfFileDataEvent OnGetPdfFileDataEvent;

		/// <summary>The dialog's class reference (the Self of its class function ShowDlg).</summary>
		public partial class MetaTBureauSaveFileDialog : ClassReference
		{
			public static readonly MetaTBureauSaveFileDialog Instance = new MetaTBureauSaveFileDialog();
			public MetaTBureauSaveFileDialog() { FInstanceTypeHandle = typeof(TBureauSaveFileDialog).TypeHandle; }
		}

		/// <summary>False (cancelled): FileName is left as it was.</summary>
		public static bool ShowDlg(MetaTBureauSaveFileDialog Self, string ClientId, string PeriodId, string FilePath, ref string FileName)
		{
			return false;
		}
	}
}
