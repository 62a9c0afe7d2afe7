// PdfExportSettingsUnit (not in the tree): the settings of one PDF export of the print tree (TPrintDlgForm.ExportPdf):
// the file, whether it is shown, mailed (and removed after), saved to the bureau, and how attached external documents
// go in (embedded as attachments with bookmarks, converted to PDF, or as part of the document).
namespace PdfExportSettingsUnit
{
	[Elrevia.Delphi.TUnitName("PdfExportSettingsUnit")]
	public partial class TPdfExportSettings
	{
		public string FileName = "";
		public bool ViewFile;
		public bool EMailFile;
		public bool RemoveFileAfterEMail;
		public bool SaveToBureau;
		public bool EmbeddAttachments;
		public bool AddBookmarkToAttachments;
		public bool ConvertToPdf;
		public bool EmbeddAsPartOfDocument;

		public void Free() { }
	}
}
