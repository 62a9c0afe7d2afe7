/*
 * Prints an error-notation summary into an audit report. Fixed labels are read by index from a
 * text file, per-row error data comes from a TTotalErrorOnPosts grid built on the report's storage
 * unit, and totals come from that object's sum properties. PrintBodyContent passes everything to
 * the static PrintBodyContentToReport, which prints a column header, then one row per grid record
 * grouped by post with a bold subtotal after each group, then a bordered table of summed errors
 * laid out with two row frames, and finally an optional note and the attachment list. The label
 * list, both frames, the number format and the totals object are created up front and freed
 * together in one finally block.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using AuditPrint;
using BaseAppStorageUnit;
using CompDataUnit;
using FormatListUnit;
using FrameTypesUnit;
using MemoTextSplitUnit;
using CyveviaFormattingUnit;
using CyveviaRowFrameUnit;
using MvErrorOnPostUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using ReportTypesUnit;

namespace PrintErrorNotationSummaryUnit
{
	[Elrevia.Delphi.TUnitNameAttribute("PrintErrorNotationSummaryUnit")]
	public partial class TPrintErrorNotationSummary : TAuditMvPrintout
	{
		/// <summary>
		/// Builds the flag set that row-frame cells expect by setting bit (1 &lt;&lt; ordinal) for
		/// each side passed. Passing no sides gives 0, which is how cells are cleared to no borders
		/// further down. Repeating a side changes nothing because the bits are OR-ed.
		/// </summary>
		private static TBorderSet BorderSet(params TCellBorder[] Sides)
		{
			int Bits = 0;
			foreach (TCellBorder Side in Sides)
			{
				Bits |= 1 << (int)Side;
			}
			return (TBorderSet)Bits;
		}

		/// <summary>
		/// Prints the whole summary body in one pass over the report cursor. Each TextPrint or
		/// NumberPrint places text at an x position in the current row, and NewRow moves to the
		/// next row. Rows passed a row frame are ended with that frame's cell borders, so the
		/// frame's state at that NewRow call decides the lines that are drawn.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4u)]
		internal static void PrintBodyContentToReport(SummaryContext Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			// Holds each integer cell as a double so it can go to NumberPrint and be added to the
			// running group sums.
			double l;
			TStringList Lines = new TStringList();
			TCyveviaRowFrame AccGroupRowFrame = new TCyveviaRowFrame();
			// Holds the wrapped pieces of one row's text. It is re-created for every grid row and
			// freed at the end of that row's iteration.
			TMemoLines CLines;
			TCyveviaRowFrame ConsideringYearFrame = new TCyveviaRowFrame();
			// Built from the report's storage unit; its AllErrorsGrid supplies the detail rows and
			// its Sum… properties supply the summary table.
			TTotalErrorOnPosts TotalErrorOnPosts = new TTotalErrorOnPosts(Report.AppStorageUnit, null);
			// One shared number format used for every figure in this printout, the bold subtotals
			// included.
			TFormatFloat GMFormatFieldData = new TFormatFloat(TShowZero.No, TShowThousandOptions.Always, "", false, TDecimalSeparator.Default, 0, 0, TFormatFloat.FloatFormatKind.Standard);
			try
			{
				// Label texts are taken from this list by index: 0–12, 20 and 21 label the summary
				// table, 13–17, 23 and 24 the column headings, 18 the intro line, 19 the subtotal
				// label and 22 the note heading.
				AuditPrint.Units.AuditPrint.FillStringListFromFile(Lines, "ErrorNotationSummary.txt");
				// Column anchors are laid out leftwards from the right margin, so the columns stay
				// flush right whatever the page width. With a margin of 500 they come to CorrClass
				// 500, Class 483, CorrDeviation 464, Deviation 447, Population 430, SelectionSize
				// 413 and ValueDiff 388. The text column starts at 0.
				int CorrClassPos = Report.GlueToRightMargin();
				int ClassPos = CorrClassPos - 17;
				int CorrDeviationPos = ClassPos - 19;
				int DeviationPos = CorrDeviationPos - 17;
				int PopulationPos = DeviationPos - 17;
				int SelectionSizePos = PopulationPos - 17;
				int ValueDiffPos = SelectionSizePos - 25;
				int TextPos = 0;
				// The intro line is printed only when the file has a line at index 18.
				if (Lines.Count > 18)
				{
					Report.TextPrint(Lines.get_Strings(18), TextPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Left);
					Report.NewRow(TRowSpacing.Normal);
				}
				if (Lines.Count > 17)
				{
					// Headings for the text and value-difference columns are left-aligned. The
					// numeric headings are right-aligned on the same anchors the numbers use
					// below, so each heading lines up with its figures.
					Report.TextPrint(Lines.get_Strings(13), TextPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Bold), TTabAlignment.Left);
					Report.TextPrint(Lines.get_Strings(14), ValueDiffPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Bold), TTabAlignment.Left);
					Report.TextPrint(Lines.get_Strings(23), SelectionSizePos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Bold), TTabAlignment.Right);
					Report.TextPrint(Lines.get_Strings(24), PopulationPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Bold), TTabAlignment.Right);
					Report.TextPrint(Lines.get_Strings(15), DeviationPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Bold), TTabAlignment.Right);
					Report.TextPrint(Lines.get_Strings(16), CorrDeviationPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Bold), TTabAlignment.Right);
					Report.TextPrint(Lines.get_Strings(17), ClassPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Bold), TTabAlignment.Right);
					// The corrected-class heading uses label 16, the same text as the
					// corrected-deviation heading.
					Report.TextPrint(Lines.get_Strings(16), CorrClassPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Bold), TTabAlignment.Right);
					Report.NewRow(TRowSpacing.Normal, null);
				}
				// Current group key and the group's running sums. They are reset each time the
				// post changes, so every subtotal covers one post only.
				string CPost = "";
				double dDev = 0d;
				double dClass = 0d;
				double dCDev = 0d;
				double dCClass = 0d;
				// Rows are read in grid order. Grouping only merges rows that are next to each
				// other, so a post that appears again after another post starts a new group and
				// gets its own subtotal.
				int RowEnd = TotalErrorOnPosts.AllErrorsGrid.RowCount() - 1;
				for (int i = 0; i <= RowEnd; i++)
				{
					string Post = ((TStrMd)((TColMd)TotalErrorOnPosts.AllErrorsGrid.GetModelWithAddress("post")).get_Value(i)).Value;
					// Ordinal comparison with null mapped to an empty string. A null post
					// therefore counts as equal to an empty one and never raises an exception.
					if (string.CompareOrdinal(CPost ?? "", Post ?? "") != 0)
					{
						// A post change on the first row only opens a group. On later rows it
						// first closes the previous group with its subtotal line.
						if (i != 0)
						{
							if (Lines.Count > 19)
							{
								Report.TextPrint(Lines.get_Strings(19), TextPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Left);
							}
							// Subtotals are net values: summed deviation minus summed corrected
							// deviation, and summed class minus summed corrected class. They are
							// printed in bold under the Deviation and Class columns only. Rows 5,
							// 3 and 1 sum to 9, and corrected rows 2, 0 and 1 sum to 3, so the
							// line shows 6.
							Report.NumberPrint(dDev - dCDev, DeviationPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Bold), TTabAlignment.Right, GMFormatFieldData);
							Report.NumberPrint(dClass - dCClass, ClassPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Bold), TTabAlignment.Right, GMFormatFieldData);
							Report.NewRow(TRowSpacing.Normal);
							// Adds an extra gap of custom height 6 between groups.
							Report.NewRow(TRowSpacing.Custom, 6);
							dClass = 0d;
							dDev = 0d;
							dCDev = 0d;
							dCClass = 0d;
						}
						CPost = Post;
						// The group heading shows the post as resolved by TAccountConnections from
						// the storage unit, not the raw grid value.
						Report.TextPrint(TAccountConnections.GetVisualPostAndName(Report.AppStorageUnit, CPost), TextPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Bold), TTabAlignment.Left);
						Report.NewRow(TRowSpacing.Normal);
					}
					string s = ((TStrMd)((TColMd)TotalErrorOnPosts.AllErrorsGrid.GetModelWithAddress("text")).get_Value(i)).Value;
					// The description is wrapped to the width from the text column up to two units
					// short of the value-difference column, so it never runs into the figures.
					CLines = Report.LongTextSplit(s, TextPos, ValueDiffPos - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), false);
					// The first wrapped line shares the row with the figures. When there is
					// nothing to wrap, an empty string is printed so the row still starts in the
					// text column.
					if (CLines.Count > 0)
					{
						Report.TextPrint(CLines.get_Items(0).JustGetText(), TextPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Left);
					}
					else
					{
						Report.TextPrint("", TextPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Left);
					}
					// The value-difference flag is a boolean column shown as an X, or as a blank
					// when it is false.
					if (((TBoolMd)((TColMd)TotalErrorOnPosts.AllErrorsGrid.GetModelWithAddress("value-diff")).get_Value(i)).Value)
					{
						Report.TextPrint("X", ValueDiffPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Left);
					}
					else
					{
						Report.TextPrint(" ", ValueDiffPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Left);
					}
					// Selection size and population are printed but not summed. Only the four
					// deviation and class columns go into the group sums.
					l = ((TIntMd)((TColMd)TotalErrorOnPosts.AllErrorsGrid.GetModelWithAddress("sizeofsel")).get_Value(i)).Value;
					Report.NumberPrint(l, SelectionSizePos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right, GMFormatFieldData);
					l = ((TIntMd)((TColMd)TotalErrorOnPosts.AllErrorsGrid.GetModelWithAddress("population")).get_Value(i)).Value;
					Report.NumberPrint(l, PopulationPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right, GMFormatFieldData);
					l = ((TIntMd)((TColMd)TotalErrorOnPosts.AllErrorsGrid.GetModelWithAddress("deviation")).get_Value(i)).Value;
					dDev = dDev + l;
					Report.NumberPrint(l, DeviationPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right, GMFormatFieldData);
					l = ((TIntMd)((TColMd)TotalErrorOnPosts.AllErrorsGrid.GetModelWithAddress("corr-deviation")).get_Value(i)).Value;
					dCDev = dCDev + l;
					Report.NumberPrint(l, CorrDeviationPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right, GMFormatFieldData);
					l = ((TIntMd)((TColMd)TotalErrorOnPosts.AllErrorsGrid.GetModelWithAddress("class")).get_Value(i)).Value;
					dClass = dClass + l;
					Report.NumberPrint(l, ClassPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right, GMFormatFieldData);
					l = ((TIntMd)((TColMd)TotalErrorOnPosts.AllErrorsGrid.GetModelWithAddress("corr-class")).get_Value(i)).Value;
					dCClass = dCClass + l;
					Report.NumberPrint(l, CorrClassPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right, GMFormatFieldData);
					// Ends the figure row. Any further wrapped text lines follow on their own rows
					// below it.
					Report.NewRow(TRowSpacing.Normal);
					int LineEnd = CLines.Count - 1;
					for (int j = 1; j <= LineEnd; j++)
					{
						Report.TextPrint(CLines.get_Items(j).JustGetText(), TextPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Left);
						Report.NewRow(TRowSpacing.Normal);
					}
					CLines.Free();
					CLines = null;
				}
				// Closes the last group, which the loop never closes itself. This subtotal is
				// printed even when the grid has no rows, and then both values are 0.
				if (Lines.Count > 19)
				{
					Report.TextPrint(Lines.get_Strings(19), TextPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Left);
				}
				Report.NumberPrint(dDev - dCDev, DeviationPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Bold), TTabAlignment.Right, GMFormatFieldData);
				Report.NumberPrint(dClass - dCClass, ClassPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Bold), TTabAlignment.Right, GMFormatFieldData);
				Report.NewRow(TRowSpacing.Normal);
				Report.NewRow(TRowSpacing.Custom, 14);
				// Five columns: a label column ending at 35% of the right margin, then four equal
				// columns share what is left. With a margin of 500 the label column ends at 175
				// and ColumnWidth is (500 − 175) / 4 = 81 by integer division. The cells then end
				// at 256, 337, 418 and 499, so the remainder of the division is left unused at the
				// right.
				AccGroupRowFrame.Columns = 5;
				AccGroupRowFrame.get_Cells(0).EndPosition = (int)Math.Round(Report.GlueToRightMargin() * 0.35);
				int ColumnWidth = (Report.GlueToRightMargin() - AccGroupRowFrame.get_Cells(0).EndPosition) / 4;
				AccGroupRowFrame.get_Cells(1).EndPosition = AccGroupRowFrame.get_Cells(0).EndPosition + ColumnWidth;
				AccGroupRowFrame.get_Cells(2).EndPosition = AccGroupRowFrame.get_Cells(1).EndPosition + ColumnWidth;
				AccGroupRowFrame.get_Cells(3).EndPosition = AccGroupRowFrame.get_Cells(2).EndPosition + ColumnWidth;
				AccGroupRowFrame.get_Cells(4).EndPosition = AccGroupRowFrame.get_Cells(3).EndPosition + ColumnWidth;
				// Each value cell gets a left and top line, and the last one also a right line, so
				// each row printed with this frame reads as a row of boxes.
				AccGroupRowFrame.get_Cells(1).Borders = BorderSet(TCellBorder.LeftBorder, TCellBorder.TopBorder);
				AccGroupRowFrame.get_Cells(2).Borders = BorderSet(TCellBorder.LeftBorder, TCellBorder.TopBorder);
				AccGroupRowFrame.get_Cells(3).Borders = BorderSet(TCellBorder.LeftBorder, TCellBorder.TopBorder);
				AccGroupRowFrame.get_Cells(4).Borders = BorderSet(TCellBorder.LeftBorder, TCellBorder.TopBorder,
				                                                  TCellBorder.RightBorder);
				// A second frame with the same edges for the label column and the first two value
				// columns. Its left line on cell 3 and the lines on cells 1 and 2 draw only the
				// current-year part of the table, for the rows that have no previous-year values.
				ConsideringYearFrame.Columns = 4;
				ConsideringYearFrame.get_Cells(0).EndPosition = AccGroupRowFrame.get_Cells(0).EndPosition;
				ConsideringYearFrame.get_Cells(1).EndPosition = AccGroupRowFrame.get_Cells(1).EndPosition;
				ConsideringYearFrame.get_Cells(2).EndPosition = AccGroupRowFrame.get_Cells(2).EndPosition;
				ConsideringYearFrame.get_Cells(3).Borders = BorderSet(TCellBorder.LeftBorder);
				ConsideringYearFrame.get_Cells(2).Borders = BorderSet(TCellBorder.LeftBorder, TCellBorder.RightBorder);
				ConsideringYearFrame.get_Cells(1).Borders = BorderSet(TCellBorder.LeftBorder, TCellBorder.RightBorder);
				ConsideringYearFrame.get_Cells(0).Borders = BorderSet(TCellBorder.RightBorder);
				// Each group heading is centred on the end of cell 1 or cell 3, which is the
				// boundary between two value columns, so it sits over that pair. Labels 0 and 1
				// head the current-year and previous-year pairs.
				Report.TextPrint(Lines.get_Strings(0), AccGroupRowFrame.get_Cells(1).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Center);
				Report.TextPrint(Lines.get_Strings(1), AccGroupRowFrame.get_Cells(3).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Center);
				Report.NewRow(TRowSpacing.Normal);
				// Sub-headings are wrapped to one column width, so long labels take several rows
				// instead of spilling into the next cell.
				TMemoLines DevLines = Report.LongTextSplit(Lines.get_Strings(2), 0d, ColumnWidth, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), false);
				TMemoLines ClassLines = Report.LongTextSplit(Lines.get_Strings(3), 0d, ColumnWidth, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), false);
				try
				{
					int n = 0;
					// Runs for as many rows as the longer of the two wrapped labels. On rows the
					// shorter label does not reach, only the other one prints.
					for (; n < DevLines.Count || n < ClassLines.Count; n = n + 1)
					{
						if (n < DevLines.Count)
						{
							// Each position is a cell's left edge plus half a column, which is the
							// cell's centre. Label 2 goes in cells 1 and 3 and label 3 in cells 2
							// and 4, repeating the same pair under both group headings.
							Report.TextPrint(DevLines.get_Items(n).JustGetText(), AccGroupRowFrame.get_Cells(0).EndPosition + ColumnWidth / 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Center);
							Report.TextPrint(DevLines.get_Items(n).JustGetText(), AccGroupRowFrame.get_Cells(2).EndPosition + ColumnWidth / 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Center);
						}
						if (n < ClassLines.Count)
						{
							Report.TextPrint(ClassLines.get_Items(n).JustGetText(), AccGroupRowFrame.get_Cells(1).EndPosition + ColumnWidth / 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Center);
							Report.TextPrint(ClassLines.get_Items(n).JustGetText(), AccGroupRowFrame.get_Cells(3).EndPosition + ColumnWidth / 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Center);
						}
						Report.NewRow(TRowSpacing.Normal);
					}
				}
				finally
				{
					DevLines.Free();
					ClassLines.Free();
				}
				Report.TextPrint(Lines.get_Strings(4), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Left);
				// Numbers are right-aligned one unit inside each cell's end, so they do not touch
				// the right border line. The four cells hold current-year deviation, current-year
				// class, previous-years deviation and previous-years class.
				Report.NumberPrint(TotalErrorOnPosts.SumConfirmedDevError.Value, AccGroupRowFrame.get_Cells(1).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NumberPrint(TotalErrorOnPosts.SumConfirmedClassError.Value, AccGroupRowFrame.get_Cells(2).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NumberPrint(TotalErrorOnPosts.SumConfirmedDevError_PrevYears.Value, AccGroupRowFrame.get_Cells(3).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NumberPrint(TotalErrorOnPosts.SumConfirmedClassError_PrevYears.Value, AccGroupRowFrame.get_Cells(4).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				// The first of five full-width rows, for labels 4 to 8, each ended with the
				// five-column boxed frame.
				Report.NewRow(TRowSpacing.Normal, AccGroupRowFrame);
				Report.TextPrint(Lines.get_Strings(5), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Left);
				Report.NumberPrint(TotalErrorOnPosts.SumCorrectedDevError.Value, AccGroupRowFrame.get_Cells(1).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NumberPrint(TotalErrorOnPosts.SumCorrectedClassError.Value, AccGroupRowFrame.get_Cells(2).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NumberPrint(TotalErrorOnPosts.SumCorrectedDevError_PrevYears.Value, AccGroupRowFrame.get_Cells(3).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NumberPrint(TotalErrorOnPosts.SumCorrectedClassError_PrevYears.Value, AccGroupRowFrame.get_Cells(4).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NewRow(TRowSpacing.Normal, AccGroupRowFrame);
				Report.TextPrint(Lines.get_Strings(6), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Left);
				Report.NumberPrint(TotalErrorOnPosts.SumValueDifferencesDevError.Value, AccGroupRowFrame.get_Cells(1).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NumberPrint(TotalErrorOnPosts.SumValueDifferencesClassError.Value, AccGroupRowFrame.get_Cells(2).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NumberPrint(TotalErrorOnPosts.SumValueDifferencesDevError_PrevYears.Value, AccGroupRowFrame.get_Cells(3).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NumberPrint(TotalErrorOnPosts.SumValueDifferencesClassError_PrevYears.Value, AccGroupRowFrame.get_Cells(4).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NewRow(TRowSpacing.Normal, AccGroupRowFrame);
				Report.TextPrint(Lines.get_Strings(7), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Left);
				Report.NumberPrint(TotalErrorOnPosts.SumCorrectedValueDifferencesDevError.Value, AccGroupRowFrame.get_Cells(1).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NumberPrint(TotalErrorOnPosts.SumCorrectedValueDifferencesClassError.Value, AccGroupRowFrame.get_Cells(2).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NumberPrint(TotalErrorOnPosts.SumCorrectedValueDifferencesDevError_PrevYears.Value, AccGroupRowFrame.get_Cells(3).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NumberPrint(TotalErrorOnPosts.SumCorrectedValueDifferencesClassError_PrevYears.Value, AccGroupRowFrame.get_Cells(4).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NewRow(TRowSpacing.Normal, AccGroupRowFrame);
				Report.TextPrint(Lines.get_Strings(8), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Left);
				Report.NumberPrint(TotalErrorOnPosts.SumRemainingDevError.Value, AccGroupRowFrame.get_Cells(1).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NumberPrint(TotalErrorOnPosts.SumRemainingClassError.Value, AccGroupRowFrame.get_Cells(2).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NumberPrint(TotalErrorOnPosts.SumRemainingDevError_PrevYears.Value, AccGroupRowFrame.get_Cells(3).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NumberPrint(TotalErrorOnPosts.SumRemainingClassError_PrevYears.Value, AccGroupRowFrame.get_Cells(4).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NewRow(TRowSpacing.Normal, AccGroupRowFrame);
				// Leaves only a top line on the previous-year cells, then prints a short spacer
				// row with it, which closes the bottom of the previous-year boxes.
				AccGroupRowFrame.get_Cells(3).Borders = BorderSet(TCellBorder.TopBorder);
				AccGroupRowFrame.get_Cells(4).Borders = BorderSet(TCellBorder.TopBorder);
				Report.NewRow(TRowSpacing.Custom, 9, AccGroupRowFrame);
				// The estimated-error row has a value only in the first value column.
				Report.TextPrint(Lines.get_Strings(20), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Left);
				Report.NumberPrint(TotalErrorOnPosts.SumEstimatedDevError.Value, AccGroupRowFrame.get_Cells(1).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				// The borders are changed before this row is ended, so the estimated row is drawn
				// with cell 1 boxed on its sides only and with no lines on the other value cells.
				AccGroupRowFrame.get_Cells(3).Borders = BorderSet();
				AccGroupRowFrame.get_Cells(4).Borders = BorderSet();
				AccGroupRowFrame.get_Cells(2).Borders = BorderSet();
				AccGroupRowFrame.get_Cells(1).Borders = BorderSet(TCellBorder.LeftBorder, TCellBorder.RightBorder);
				Report.NewRow(TRowSpacing.Normal, AccGroupRowFrame);
				AccGroupRowFrame.get_Cells(3).Borders = BorderSet();
				AccGroupRowFrame.get_Cells(4).Borders = BorderSet();
				// Boxes only the two current-year cells for the row before last year's errors are
				// considered. The previous-year cells stay empty from here on.
				AccGroupRowFrame.get_Cells(2).Borders = BorderSet(TCellBorder.LeftBorder, TCellBorder.TopBorder, TCellBorder.RightBorder);
				AccGroupRowFrame.get_Cells(1).Borders = BorderSet(TCellBorder.LeftBorder, TCellBorder.TopBorder, TCellBorder.RightBorder);
				Report.TextPrint(Lines.get_Strings(21), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Left);
				Report.NumberPrint(TotalErrorOnPosts.SumDevErrorBeforeConsideringLastYear.Value, AccGroupRowFrame.get_Cells(1).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NumberPrint(TotalErrorOnPosts.SumClassErrorBeforeConsideringLastYear.Value, AccGroupRowFrame.get_Cells(2).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NewRow(TRowSpacing.Normal, AccGroupRowFrame);
				Report.NewRow(TRowSpacing.Custom, 9, AccGroupRowFrame);
				Report.TextPrint(Lines.get_Strings(9), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Left);
				Report.NumberPrint(TotalErrorOnPosts.SumDevErrorsFromPrevYear.Value, AccGroupRowFrame.get_Cells(1).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NumberPrint(TotalErrorOnPosts.SumClassErrorsFromPrevYear.Value, AccGroupRowFrame.get_Cells(2).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				// The previous-year and total rows use ConsideringYearFrame, whose cells 1 and 2
				// have side lines but no top line, so these rows join into one open-sided block.
				Report.NewRow(TRowSpacing.Normal, ConsideringYearFrame);
				Report.NewRow(TRowSpacing.Custom, 9, AccGroupRowFrame);
				Report.TextPrint(Lines.get_Strings(10), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Left);
				Report.NumberPrint(TotalErrorOnPosts.SumDevError.Value, AccGroupRowFrame.get_Cells(1).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NumberPrint(TotalErrorOnPosts.SumClassError.Value, AccGroupRowFrame.get_Cells(2).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NewRow(TRowSpacing.Normal, ConsideringYearFrame);
				Report.TextPrint(Lines.get_Strings(11), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Left);
				Report.NumberPrint(TotalErrorOnPosts.AcceptedDevError.Value, AccGroupRowFrame.get_Cells(1).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NumberPrint(TotalErrorOnPosts.AcceptedClassError.Value, AccGroupRowFrame.get_Cells(2).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				// The accepted-error row goes back to the boxed frame, so it gets top lines of its
				// own.
				Report.NewRow(TRowSpacing.Normal, AccGroupRowFrame);
				Report.NewRow(TRowSpacing.Custom, 9, AccGroupRowFrame);
				// Adding bottom lines to cells 1 and 2 makes the margin row below close off the
				// current-year block.
				ConsideringYearFrame.get_Cells(1).Borders = BorderSet(TCellBorder.LeftBorder, TCellBorder.BotBorder);
				ConsideringYearFrame.get_Cells(2).Borders = BorderSet(TCellBorder.LeftBorder, TCellBorder.RightBorder,
				                                                      TCellBorder.BotBorder);
				Report.TextPrint(Lines.get_Strings(12), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Left);
				Report.NumberPrint(TotalErrorOnPosts.MarginDevError.Value, AccGroupRowFrame.get_Cells(1).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NumberPrint(TotalErrorOnPosts.MarginClassError.Value, AccGroupRowFrame.get_Cells(2).EndPosition - 1,
				                   AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.Normal), TTabAlignment.Right,
				                   GMFormatFieldData);
				Report.NewRow(TRowSpacing.Normal, ConsideringYearFrame);
				Report.NewRow(TRowSpacing.Normal, null);
				// The note is read from the model at the form's address plus "/note". It is
				// printed under heading 22 only when that label exists and the note is not empty.
				string mm = ((TStrMd)Report.ModelManager.GetModelWithAddress(BasicAddress + "/" + "note")).Value;
				if (Lines.Count > 22 && !string.IsNullOrEmpty(mm))
				{
					Report.PrintMemo(Lines.get_Strings(22), mm);
				}
				// A custom gap of height 23 separates the attachment list from the table and note
				// above it.
				Report.NewRow(TRowSpacing.Custom, 23);
				Report.PrintAttachmentList(MvFormItemMd);
			}
			finally
			{
				// Frees every helper created before the try, even when printing throws part-way
				// through.
				GMFormatFieldData.Free();
				Lines.Free();
				AccGroupRowFrame.Free();
				ConsideringYearFrame.Free();
				TotalErrorOnPosts.Free();
			}
		}

		/// <summary>
		/// Report hook that the base printout calls. It delegates to the static printer with
		/// SummaryContext.Default and passes its arguments through unchanged.
		/// </summary>
		public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			PrintBodyContentToReport(SummaryContext.Default, BasicAddress, MvFormItemMd, Report);
		}

		/// <summary>
		/// Makes sure the static constructor of the matching Units class has run before this class
		/// is used. RunClassConstructor does nothing if it has already run.
		/// </summary>
		static TPrintErrorNotationSummary()
		{
			RuntimeHelpers
				.RunClassConstructor(typeof(global::PrintErrorNotationSummaryUnit.Units.PrintErrorNotationSummaryUnit)
				                     .TypeHandle);
		}

		/// <summary>
		/// Passes all arguments to TAuditMvPrintout. This class only adds the body printing above.
		/// </summary>
		public TPrintErrorNotationSummary(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
		{
		}
	}
}
