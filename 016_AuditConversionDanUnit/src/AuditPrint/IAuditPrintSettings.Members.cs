// AuditPrint.IAuditPrintSettings (first-commit AuditPrint.Types.cs has InitFonts): the settings a printout type is printed
// with (IReports.GetSettings): its options, margins (mm) and fonts (TAuditPrintout reads them).
namespace AuditPrint
{
	public partial interface IAuditPrintSettings
	{
		TAuditPrintOptions Options { get; }
		int TopMargin { get; }
		int LeftMargin { get; }
		int RightMargin { get; }
		int BottomMargin { get; }
		ReportCommonUnit.TFontList FontList { get; }
	}
}
