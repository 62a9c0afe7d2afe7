// Types of TPrintDlgForm's PDF export (not in the tree): the class reference its class methods take as Self, and the
// record CreateFullDokPDF fills for TryGetBureauPdfFileName (the audit file and the export's settings).
namespace PrintDlgUnit
{
	public partial class TPrintDlgForm
	{
		[System.CLSCompliant(false)]
		public partial class PdfExportHelpers : Elrevia.Delphi.ObjectClassRef
		{
			public static readonly PdfExportHelpers Instance = new PdfExportHelpers { FInstanceTypeHandle = typeof(TPrintDlgForm).TypeHandle };
		}

		public struct PdfExportContext
		{
			public AuditStorageUnit.TAuditStorageUnit AuditStorageUnit;
			public PdfExportSettingsUnit.TPdfExportSettings ExportSettings;
		}
	}
}
