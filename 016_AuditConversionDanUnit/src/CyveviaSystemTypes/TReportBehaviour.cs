// CyveviaSystemTypes.TReportBehaviour (not in the tree): what a report call does with the report: preview it, print
// it, or show it in a modal dialog (the translator's other spellings are aliases).
namespace CyveviaSystemTypes
{
	[Elrevia.Delphi.TUnitName("CyveviaSystemTypes")]
	public enum TReportBehaviour : byte
	{
		rbPreview = 0,
		rbPrint = 1,
		rbDisplayInModalDialog = 2,
		// the translator's other spellings in the printouts:
		apPreview = rbPreview, fsPreview = rbPreview, rrPreview = rbPreview, apPrinter = rbPrint, fsPrint = rbPrint, rrPrint = rbPrint,
		Preview = rbPreview, Print = rbPrint,
	}
}
