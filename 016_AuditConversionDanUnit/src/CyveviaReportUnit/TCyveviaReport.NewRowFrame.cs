// TCyveviaReport.NewRow with only a row frame (the shell's import printouts draw a gray row under their headings).
using CyveviaRowFrameUnit;
using ReportTypesUnit;

namespace CyveviaReportUnit
{
	public partial class TCyveviaReport
	{
		public void NewRow(TCyveviaRowFrame RowFrame) { NewRow(TRowSpacing.rsSingle, 0, RowFrame); }
	}
}
