// TCyveviaReport's short print calls the shell's import printouts make: a text in the default font (at the left margin
// or at a position), and a new row with only a row frame (the gray row under their headings).
using CyveviaRowFrameUnit;
using ReportTypesUnit;

namespace CyveviaReportUnit
{
	public partial class TCyveviaReport
	{
		public void TextPrint(string Text) { TextPrint(Text, 0, ""); }

		public void TextPrint(string Text, double Position) { TextPrint(Text, Position, ""); }

		public void NewRow(TCyveviaRowFrame RowFrame) { NewRow(TRowSpacing.rsSingle, 0, RowFrame); }
	}
}
