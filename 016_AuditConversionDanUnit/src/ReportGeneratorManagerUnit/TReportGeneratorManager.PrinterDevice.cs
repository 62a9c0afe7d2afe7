// TReportGeneratorManager.PrinterDevice (not in the tree): the printer reports are printed on, whose paper orientation a
// printout may set before printing (the shell's unknown-ledger-entries report turns it to landscape).
using System.Drawing.Printing;
using Elrevia.Vcl;
using ReportTypesUnit;

namespace ReportGeneratorManagerUnit
{
	public partial class TReportGeneratorManager
	{
		public TPrinterDevice PrinterDevice { get { return new TPrinterDevice(FPrinterSettings); } }
	}

	[Elrevia.Delphi.TUnitName("ReportGeneratorManagerUnit")]
	public partial class TPrinterDevice
	{
		readonly PrinterSettings FPrinterSettings;
		internal TPrinterDevice(PrinterSettings PrinterSettings) { FPrinterSettings = PrinterSettings; }

		public void SetPaperOrientation(TPrinterOrientation Orientation)
		{
			FPrinterSettings.DefaultPageSettings.Landscape = Orientation == TPrinterOrientation.poLandscape;
		}
	}
}

namespace ReportGeneratorManagerUnit
{
	public partial class TReportGeneratorManager
	{
		/// <summary>The preview of a report with the copies and the owner window the print calls give (a preview shows it once).</summary>
		public void Preview(IRendableReportData Report, int NoOfCopies, object Owner) { Preview(Report); }
	}
}
