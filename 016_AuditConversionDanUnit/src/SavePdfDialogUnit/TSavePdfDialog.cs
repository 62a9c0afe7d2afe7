// SavePdfDialogUnit (not in the tree): the dialog of a PDF export of the print dialog: the file to write, and whether it
// is shown afterwards, e-mailed (and removed after) or, for a bureau file (IsBureauReady), saved to the bureau.
using System.IO;
using System.Windows.Forms;
using PdfExportSettingsUnit;

namespace SavePdfDialogUnit
{
	[Elrevia.Delphi.TUnitName("SavePdfDialogUnit")]
	public partial class TSavePdfDialog
	{
		/// <summary>Set by the caller while the audit file is a bureau file: the dialog offers to save to the bureau.</summary>
		public static bool IsBureauReady;

		/// <summary>
		/// Shows the dialog for ExportSettings (its FileName the suggested name, in InitialDir); ShowSendOptions offers
		/// viewing and e-mailing the file. True when the user chose a file: FileName (full path) and the choices are set.
		/// </summary>
		public static bool ShowDlg(TPdfExportSettings ExportSettings, string InitialDir, bool ShowSendOptions)
		{
			using (Form Dialog = new Form { Text = "Gem PDF", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen, MinimizeBox = false, MaximizeBox = false, Width = 460, Height = 230 })
			{
				TextBox FileEdit = new TextBox { Left = 12, Top = 12, Width = 330, Text = Path.Combine(InitialDir ?? "", Path.GetFileName(ExportSettings.FileName ?? "")) };
				Button Browse = new Button { Left = 350, Top = 10, Width = 80, Text = "Gennemse..." };
				CheckBox View = new CheckBox { Left = 12, Top = 44, Width = 400, Text = "Vis filen", Checked = ExportSettings.ViewFile, Visible = ShowSendOptions };
				CheckBox Mail = new CheckBox { Left = 12, Top = 70, Width = 400, Text = "Send filen som e-mail", Checked = ExportSettings.EMailFile, Visible = ShowSendOptions };
				CheckBox Remove = new CheckBox { Left = 32, Top = 96, Width = 380, Text = "Slet filen efter afsendelse", Checked = ExportSettings.RemoveFileAfterEMail, Visible = ShowSendOptions };
				CheckBox Bureau = new CheckBox { Left = 12, Top = 122, Width = 400, Text = "Gem hos bureau", Checked = ExportSettings.SaveToBureau, Visible = IsBureauReady };
				Button Ok = new Button { Left = 270, Top = 154, Width = 75, Text = "OK", DialogResult = DialogResult.OK };
				Button Cancel = new Button { Left = 355, Top = 154, Width = 75, Text = "Annuller", DialogResult = DialogResult.Cancel };
				Browse.Click += (s, e) =>
				{
					using (SaveFileDialog Save = new SaveFileDialog { Filter = "PDF fil|*.pdf", DefaultExt = "pdf", FileName = Path.GetFileName(FileEdit.Text), InitialDirectory = Path.GetDirectoryName(FileEdit.Text) })
						if (Save.ShowDialog(Dialog) == DialogResult.OK) FileEdit.Text = Save.FileName;
				};
				Dialog.Controls.AddRange(new Control[] { FileEdit, Browse, View, Mail, Remove, Bureau, Ok, Cancel });
				Dialog.AcceptButton = Ok;
				Dialog.CancelButton = Cancel;
				if (Dialog.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(FileEdit.Text.Trim())) return false;
				ExportSettings.FileName = FileEdit.Text.Trim();
				ExportSettings.ViewFile = View.Visible && View.Checked;
				ExportSettings.EMailFile = Mail.Visible && Mail.Checked;
				ExportSettings.RemoveFileAfterEMail = ExportSettings.EMailFile && Remove.Checked;
				ExportSettings.SaveToBureau = Bureau.Visible && Bureau.Checked;
				return true;
			}
		}
	}
}
