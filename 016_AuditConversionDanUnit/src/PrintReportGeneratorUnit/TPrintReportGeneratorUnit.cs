/*
 * Prints two audit report sections onto the inherited printout by placing text at horizontal
 * positions and committing each row with NewRow and a bordered row frame. PrintRisks takes its
 * headings from "ReportGeneratorRisk.txt" and walks every data item in FList three times, printing
 * special risks, then ordinary risks, then controls. PrintControlGrid takes its headings from
 * "CompanyDescriptionCommon.txt" and prints the description, planned and posts columns of a model
 * grid fetched by address, with the headline kept free of a page break until the first row is out.
 * Both methods wrap long text with LongTextSplit into per-column line lists and print those lines
 * side by side, one printed row per wrapped line.
 */
namespace PrintReportGeneratorUnit
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;

	using ReportTypesUnit;
	using AuditStorageUnit;
	using AuditPrint;
	using AuditPrintUnit = AuditPrint.Units.AuditPrint;
	using BaseAppStorageUnit;
	using MemoTextSplitUnit;
	using CyveviaRowFrameUnit;
	using FrameTypesUnit;
	using MvModelUnit;

	using AuditReportGeneratorUnit;
	using MvUtilsUnit;

	public partial class TPrintReportGenerator : AuditPrint.TAuditPrintout
	{
		/// <summary>
		/// Runs three bordered sections in order: special risks, ordinary risks, then controls.
		/// Each section is wrapped in an AnythingInFieldsBegin/AnythingInFieldsEnd pair, and each
		/// pair is closed before the next is opened. TestIfOwnDoc adds the headline and per-section
		/// headings; without it, ordinary risk headings appear only above risks that have posts.
		/// </summary>
		internal void PrintRisks(bool TestIfOwnDoc)
		{
		
			int j = 0;
			TReportGeneratorData aData = null;
			TReportGeneratorRisk vRisk = null;
			TMemoLines aMemoLines;
			TMemoLines aMemoLines2;
			TMemoLines aMemoLines3;
			TCyveviaRowFrame vCyveviaRowFrame;
			TCyveviaRowFrame vCyveviaRowFrame2;

			vRisk = null;


			// Column edges 100, 140 and 160 put text at 1, 101 and 141. Wrapped text stops one
			// unit short of the next edge. Only the last cell draws a right border, so adjacent
			// cells share one line.
			vCyveviaRowFrame = new TCyveviaRowFrame();
			vCyveviaRowFrame.Columns = 3;
			vCyveviaRowFrame.Cells[0].EndPosition = 100;
			vCyveviaRowFrame.Cells[0].Borders = TBorderSet.bsLeft | TBorderSet.bsTop | TBorderSet.bsBottom;
			vCyveviaRowFrame.Cells[1].EndPosition = 140;
			vCyveviaRowFrame.Cells[1].Borders = TBorderSet.bsLeft | TBorderSet.bsTop | TBorderSet.bsBottom;
			vCyveviaRowFrame.Cells[2].EndPosition = 160;
			vCyveviaRowFrame.Cells[2].Borders = TBorderSet.bsLeft | TBorderSet.bsTop | TBorderSet.bsRight | TBorderSet.bsBottom;
			// A single full-width cell for the control list; its borders are rewritten for every
			// risk and on its last line.
			vCyveviaRowFrame2 = new TCyveviaRowFrame();
			vCyveviaRowFrame2.Columns = 1;
			vCyveviaRowFrame2.Cells[0].EndPosition = 160;
			vCyveviaRowFrame2.Cells[0].Borders = TBorderSet.bsLeft | TBorderSet.bsTop | TBorderSet.bsRight | TBorderSet.bsBottom;

			TStringList aStrList = new TStringList();
			try
			{

				AuditPrintUnit.FillStringListFromFile(aStrList, "ReportGeneratorRisk.txt");
				// Heading lines up to index 6 are read, so the file needs at least seven lines;
				// with fewer, nothing is printed and the frames are still freed.
				if (aStrList.Count > 6)
				{
					if (TestIfOwnDoc)
						PrintHeadline(aStrList[0]);
					AnythingInFieldsBegin();
					TextPrint(aStrList[1], 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrodtxt11), TTabAlignment.ttaLeft);
					TextPrint(aStrList[2], vCyveviaRowFrame.Cells[0].EndPosition + 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrodtxt11), TTabAlignment.ttaLeft);
					TextPrint(aStrList[6], vCyveviaRowFrame.Cells[1].EndPosition + 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrodtxt11), TTabAlignment.ttaLeft);
					// The heading row is drawn fully boxed whether or not FList has entries.
					if (FList.Count == 0)
					{
						vCyveviaRowFrame.Cells[0].Borders = TBorderSet.bsLeft | TBorderSet.bsTop | TBorderSet.bsBottom;
						vCyveviaRowFrame.Cells[1].Borders = TBorderSet.bsLeft | TBorderSet.bsTop | TBorderSet.bsBottom;
						vCyveviaRowFrame.Cells[2].Borders = TBorderSet.bsLeft | TBorderSet.bsTop | TBorderSet.bsRight | TBorderSet.bsBottom;
					}
					NewRow(0, vCyveviaRowFrame);
					bool FoundRiskRow = false;
					for (int i = 0, _stop = FList.Count - 1; i <= _stop; i++)
					{
						aData = (TReportGeneratorData)(FList[i]);
						for (int p = 0, _stop1 = aData.Risks.Count - 1; p <= _stop1; p++)
						{
							vRisk = ((TReportGeneratorRisk)(aData.Risks[p]));
							if (vRisk.Kind == TReportGeneratorRiskKind.rgrkSpecial)
							{
								// The first column holds "Header: Text" (header "Cash" and text
								// "Petty" wrap as "Cash: Petty" within 1..99), the second column
								// holds the posts.
								aMemoLines2 = LongTextSplit(aData.Header + ": " + vRisk.Text, 1, vCyveviaRowFrame.Cells[0].EndPosition - 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrod11), false);
								aMemoLines = LongTextSplit(vRisk.Posts, vCyveviaRowFrame.Cells[0].EndPosition + 1, vCyveviaRowFrame.Cells[1].EndPosition - 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrod11), false);
								try
								{
									// Printed before any NewRow, so the account claim references
									// land on the first row of this risk; the width runs from 141
									// up to the right margin.
									TextPrint(MakeShortValueCommaList(this, vRisk.AccountClaimRefs), vCyveviaRowFrame.Cells[1].EndPosition + 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrod11), TTabAlignment.ttaLeft, GlueToRightMargin() - vCyveviaRowFrame.Cells[1].EndPosition - 1);
									// The taller of the two wrapped columns sets the row count;
									// the shorter one is padded with empty text so its column
									// still gets a cell on every row.
									int l = Math.Max(aMemoLines2.Count, aMemoLines.Count);
									for (int i_g = 0, _stop2 = l - 1; i_g <= _stop2; i_g++)
									{
										if (i_g < aMemoLines2.Count)
											TextPrint(aMemoLines2[i_g].JustGetText(), 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrod11), TTabAlignment.ttaLeft, -1, null, true);
										else
											TextPrint("", 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrod11), TTabAlignment.ttaLeft, -1, null, false);
										double tValue = vCyveviaRowFrame.Cells[0].EndPosition + 1;
										if (i_g < aMemoLines.Count)
											TextPrint(aMemoLines[i_g].JustGetText(), tValue, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrod11), TTabAlignment.ttaLeft, -1, null, true);
										else
											TextPrint("", vCyveviaRowFrame.Cells[0].EndPosition + 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrod11), TTabAlignment.ttaLeft, -1, null, false);
										// Rows inside one risk drop the top border so its lines
										// read as one cell; the final row (index l-1) adds the
										// bottom border.
										vCyveviaRowFrame.Cells[0].Borders = TBorderSet.bsLeft;
										vCyveviaRowFrame.Cells[1].Borders = TBorderSet.bsLeft;
										vCyveviaRowFrame.Cells[2].Borders = TBorderSet.bsLeft | TBorderSet.bsRight;
										if (i_g == l - 1)
										{
											vCyveviaRowFrame.Cells[0].Borders = TBorderSet.bsLeft | TBorderSet.bsBottom;
											vCyveviaRowFrame.Cells[1].Borders = TBorderSet.bsLeft | TBorderSet.bsBottom;
											vCyveviaRowFrame.Cells[2].Borders = TBorderSet.bsLeft | TBorderSet.bsRight | TBorderSet.bsBottom;
										}
										NewRow(0, vCyveviaRowFrame);
										FoundRiskRow = true;
									}
								}
								finally
								{
									aMemoLines2.Free();
								}
							}
						}
					}
					// Borders go back to full boxes after the loop, so the empty placeholder row
					// below and the next section start boxed.
					vCyveviaRowFrame.Cells[0].Borders = TBorderSet.bsLeft | TBorderSet.bsTop | TBorderSet.bsBottom;
					vCyveviaRowFrame.Cells[1].Borders = TBorderSet.bsLeft | TBorderSet.bsTop | TBorderSet.bsBottom;
					vCyveviaRowFrame.Cells[2].Borders = TBorderSet.bsLeft | TBorderSet.bsTop | TBorderSet.bsRight | TBorderSet.bsBottom;
					// When no special risk was printed, one empty boxed row stands under the
					// heading so the table is not left open.
					if (!FoundRiskRow)
						NewRow(0, vCyveviaRowFrame);
					NewRow(TRowSpacing.rsCustom, 6, null);



					// Closes the special-risk field block and opens a separate one for ordinary
					// risks.
					AnythingInFieldsEnd();
					AnythingInFieldsBegin();
					vCyveviaRowFrame.Cells[0].Borders = TBorderSet.bsLeft | TBorderSet.bsTop | TBorderSet.bsBottom;
					vCyveviaRowFrame.Cells[1].Borders = TBorderSet.bsLeft | TBorderSet.bsTop | TBorderSet.bsBottom;
					vCyveviaRowFrame.Cells[2].Borders = TBorderSet.bsLeft | TBorderSet.bsTop | TBorderSet.bsRight | TBorderSet.bsBottom;
					// In an own document the ordinary-risk headings appear once here; otherwise
					// they are printed above each risk that has posts.
					if (TestIfOwnDoc)
					{
						TextPrint(aStrList[3], 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrodtxt11), TTabAlignment.ttaLeft);
						TextPrint(aStrList[2], vCyveviaRowFrame.Cells[0].EndPosition + 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrodtxt11), TTabAlignment.ttaLeft);
						TextPrint(aStrList[6], vCyveviaRowFrame.Cells[1].EndPosition + 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrodtxt11), TTabAlignment.ttaLeft);
					}
					if (FList.Count == 0)
					{
						vCyveviaRowFrame.Cells[0].Borders = TBorderSet.bsLeft | TBorderSet.bsTop | TBorderSet.bsBottom;
						vCyveviaRowFrame.Cells[1].Borders = TBorderSet.bsLeft | TBorderSet.bsTop | TBorderSet.bsBottom;
						vCyveviaRowFrame.Cells[2].Borders = TBorderSet.bsLeft | TBorderSet.bsTop | TBorderSet.bsRight | TBorderSet.bsBottom;
					}
					NewRow(0, vCyveviaRowFrame);
					FoundRiskRow = false;
					for (int i = 0, _stop3 = FList.Count - 1; i <= _stop3; i++)
					{
						aData = (TReportGeneratorData)(FList[i]);
						for (int p = 0, _stop4 = aData.Risks.Count - 1; p <= _stop4; p++)
						{
							vRisk = ((TReportGeneratorRisk)(aData.Risks[p]));
							if (vRisk.Kind == TReportGeneratorRiskKind.rgrkRisk)
							{
								aMemoLines2 = LongTextSplit(aData.Header + ": " + vRisk.Text, 1, vCyveviaRowFrame.Cells[0].EndPosition - 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrod11), false);
								aMemoLines = LongTextSplit(vRisk.Posts, vCyveviaRowFrame.Cells[0].EndPosition + 1, vCyveviaRowFrame.Cells[1].EndPosition - 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrod11), false);
								try
								{
									// Outside an own document, each ordinary risk with posts gets
									// its own "Annen iboende risiko" heading row first.
									if (vRisk.Posts != "" && !TestIfOwnDoc)
									{
										TextPrint("Annen iboende risiko", 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrodtxt11), TTabAlignment.ttaLeft);
										TextPrint(aStrList[2], vCyveviaRowFrame.Cells[0].EndPosition + 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrodtxt11), TTabAlignment.ttaLeft);
										TextPrint(aStrList[6], vCyveviaRowFrame.Cells[1].EndPosition + 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrodtxt11), TTabAlignment.ttaLeft);
										NewRow(0, vCyveviaRowFrame);
									}
									TextPrint(MakeShortValueCommaList(this, vRisk.AccountClaimRefs), vCyveviaRowFrame.Cells[1].EndPosition + 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrod11), TTabAlignment.ttaLeft);
									// Equivalent to TestIfOwnDoc or non-empty Posts; outside an
									// own document a risk with empty Posts gets no rows of its
									// own.
									if (TestIfOwnDoc || vRisk.Posts != "" && !TestIfOwnDoc)
									{
										int l = Math.Max(aMemoLines2.Count, aMemoLines.Count);
										for (int i_g = 0, _stop5 = l - 1; i_g <= _stop5; i_g++)
										{
											if (i_g < aMemoLines2.Count)
												TextPrint(aMemoLines2[i_g].JustGetText(), 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrod11), TTabAlignment.ttaLeft, -1, null, true);
											else
												TextPrint("", 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrod11), TTabAlignment.ttaLeft, -1, null, false);
											if (i_g < aMemoLines.Count)
												TextPrint(aMemoLines[i_g].JustGetText(), vCyveviaRowFrame.Cells[0].EndPosition + 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrod11), TTabAlignment.ttaLeft, -1, null, true);
											else
												TextPrint("", vCyveviaRowFrame.Cells[0].EndPosition + 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrod11), TTabAlignment.ttaLeft, -1, null, false);
											// All lines but the last are committed inside the loop
											// with open borders. The last line is committed after
											// the loop with bottom borders; with three lines, rows
											// 0 and 1 go out here and row 2 below.
											if (i_g < l - 1)
											{
												vCyveviaRowFrame.Cells[0].Borders = TBorderSet.bsLeft;
												vCyveviaRowFrame.Cells[1].Borders = TBorderSet.bsLeft;
												vCyveviaRowFrame.Cells[2].Borders = TBorderSet.bsLeft | TBorderSet.bsRight;
												NewRow(0, vCyveviaRowFrame);
											}
											FoundRiskRow = true;
										}
										vCyveviaRowFrame.Cells[0].Borders = TBorderSet.bsLeft | TBorderSet.bsBottom;
										vCyveviaRowFrame.Cells[1].Borders = TBorderSet.bsLeft | TBorderSet.bsBottom;
										vCyveviaRowFrame.Cells[2].Borders = TBorderSet.bsLeft | TBorderSet.bsRight | TBorderSet.bsBottom;
										NewRow(0, vCyveviaRowFrame);
									}
								}
								finally
								{
									aMemoLines2.Free();
								}
							}
						}
					}
					vCyveviaRowFrame.Cells[0].Borders = TBorderSet.bsLeft | TBorderSet.bsTop | TBorderSet.bsBottom;
					vCyveviaRowFrame.Cells[1].Borders = TBorderSet.bsLeft | TBorderSet.bsTop | TBorderSet.bsBottom;
					vCyveviaRowFrame.Cells[2].Borders = TBorderSet.bsLeft | TBorderSet.bsTop | TBorderSet.bsRight | TBorderSet.bsBottom;
					// vRisk still holds the last risk visited in the whole list, not the last
					// ordinary risk. The closing gap therefore depends on that risk's kind and
					// posts. When no item has any risks, vRisk stays null and the gap is added
					// only for an own document.
					if (vRisk != null)
					{
						if (vRisk.Kind == TReportGeneratorRiskKind.rgrkRisk && vRisk.Posts != "" && !TestIfOwnDoc)
						{
							if (!FoundRiskRow)
								NewRow(0, vCyveviaRowFrame);
							NewRow(TRowSpacing.rsCustom, 6, null);
						}
					}
					else if (TestIfOwnDoc)
					{
						if (!FoundRiskRow)
							NewRow(0, vCyveviaRowFrame);
						NewRow(TRowSpacing.rsCustom, 6, null);
					}


					AnythingInFieldsEnd();
					AnythingInFieldsBegin();
					// In an own document the control section gets a 14-unit gap and its own
					// headline.
					if (TestIfOwnDoc)
					{
						NewRow(TRowSpacing.rsCustom, 14, null);
						PrintHeadline(aStrList[4]);
					}
					// The control heading from index 5 is printed in every mode and committed in
					// the one-column frame.
					TextPrint(aStrList[5], 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrodtxt11), TTabAlignment.ttaLeft);
					NewRow(0, vCyveviaRowFrame2);

					for (int i = 0, _stop6 = FList.Count - 1; i <= _stop6; i++)
					{
						aData = (TReportGeneratorData)(FList[i]);
						for (int p = 0, _stop7 = aData.Risks.Count - 1; p <= _stop7; p++)
						{
							// Reset for every risk, including those that are not controls, so a
							// bottom border set on the previous control's last line never carries
							// into the next one.
							vCyveviaRowFrame2.Cells[0].Borders = TBorderSet.bsLeft | TBorderSet.bsRight;
							vRisk = ((TReportGeneratorRisk)(aData.Risks[p]));
							if (vRisk.Kind == TReportGeneratorRiskKind.rgrkControl)
							{
								// Controls use the whole width from 1 to 160, as one text column.
								aMemoLines3 = LongTextSplit(aData.Header + ": " + vRisk.Text, 1, 160, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrod11), false);
								try
								{
									for (j = 0; j < aMemoLines3.Count; j++)
									{
										TextPrint(aMemoLines3[j].JustGetText(), 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrod11), TTabAlignment.ttaLeft, -1, null, true);
										// Only the last wrapped line of each control closes the
										// box with a bottom border.
										if (j == aMemoLines3.Count - 1)
											vCyveviaRowFrame2.Cells[0].Borders = TBorderSet.bsLeft | TBorderSet.bsRight | TBorderSet.bsBottom;
										NewRow(0, vCyveviaRowFrame2);
									}
								}
								finally
								{
									aMemoLines3.Free();
								}
							}
						}
					}
					AnythingInFieldsEnd();
				}
			}
			finally
			{
				// Runs even when the file was too short, so both frames and the heading list are
				// always released.
				aStrList.Free();
				vCyveviaRowFrame.Free();
				vCyveviaRowFrame2.Free();
			}
		}

		/// <summary>
		/// Prints a three-column table (description, planned, posts) from the grid found at
		/// aGridAddress, using row 1's description to decide whether anything is printed. The
		/// headline, the headings and the first grid row sit inside a no-page-break region.
		/// </summary>
		internal void PrintControlGrid(TBaseAppStorageUnit AppStorageUnit, string aHeadline, string aGridAddress)
		{
			TGridMd MyGrid;
			TMemoLines aMemoLines = null;
			TMemoLines aMemoLines2 = null;
			TMemoLines aMemoLines3 = null;
			TStringList aStrList;
			bool first = true;
			TCyveviaRowFrame aFirstNoteCyveviaRowFrame = null;
			aStrList = new TStringList();
			try
			{
				// The load result is a bool; when it fails, no page-break region is opened and
				// nothing is printed.
				if (AuditPrintUnit.FillStringListFromFile(aStrList, "CompanyDescriptionCommon.txt"))
				{
					// Every path below ends this region once: after the first grid row, or in the
					// else branch when the table is skipped.
					NoPgBreakBegin();
					MyGrid = (TGridMd)(((TAuditStorageUnit)AppStorageUnit).ModelManager.GetModelWithAddress(aGridAddress));
					aFirstNoteCyveviaRowFrame = new TCyveviaRowFrame();
					// Only the first row's description decides whether the table is printed; later
					// rows are not checked here.
					string tValue = TMvUtil.GetGridCellStrValue(MyGrid, "description-edit", 1);
					string aStr = tValue;
					if (aStr != "")
					{
						TextPrint(aHeadline, 0, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrodtxt11), TTabAlignment.ttaLeft);
						NewRow(0);

						aFirstNoteCyveviaRowFrame = new TCyveviaRowFrame();
						try
						{
							MyGrid = (TGridMd)(((TAuditStorageUnit)AppStorageUnit).ModelManager.GetModelWithAddress(aGridAddress));
							// Columns are derived from the right margin with integer maths: a
							// margin of 160 gives edges 53, 106 and 160.
							InitRowFrame(OwnClassRef(), ref aFirstNoteCyveviaRowFrame, 3);
							aFirstNoteCyveviaRowFrame.Cells[2].EndPosition = GlueToRightMargin();
							aFirstNoteCyveviaRowFrame.Cells[0].EndPosition = aFirstNoteCyveviaRowFrame.Cells[2].EndPosition / 3;
							aFirstNoteCyveviaRowFrame.Cells[1].EndPosition = aFirstNoteCyveviaRowFrame.Cells[0].EndPosition << 1;
							// Heading texts up to index 16 are read, so at least seventeen lines
							// are needed; with fewer, the headings are skipped but the row below
							// is still committed.
							if (aStrList.Count > 16)
							{
								TextPrint(aStrList[12], 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrodtxt11), TTabAlignment.ttaLeft);
								TextPrint(aStrList[14], aFirstNoteCyveviaRowFrame.Cells[0].EndPosition + 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrodtxt11), TTabAlignment.ttaLeft);
								TextPrint(aStrList[15], aFirstNoteCyveviaRowFrame.Cells[1].EndPosition + 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrodtxt11), TTabAlignment.ttaLeft);
								NewRow(0, aFirstNoteCyveviaRowFrame);
								TextPrint(aStrList[13], 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrodtxt11), TTabAlignment.ttaLeft);
								TextPrint(aStrList[16], aFirstNoteCyveviaRowFrame.Cells[1].EndPosition + 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrodtxt11), TTabAlignment.ttaLeft);
							}
							NewRow(0, aFirstNoteCyveviaRowFrame);

							// Grid rows are read 1-based through RowCount inclusive.
							for (int i_g = 1, _stop = MyGrid.RowCount(); i_g <= _stop; i_g++)
							{
								tValue = TMvUtil.GetGridCellStrValue(MyGrid, "description-edit", i_g);
								aMemoLines = LongTextSplit(tValue, 1, aFirstNoteCyveviaRowFrame.Cells[0].EndPosition - 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrod11), false);
								tValue = TMvUtil.GetGridCellStrValue(MyGrid, "planned-edit", i_g);
								aMemoLines2 = LongTextSplit(tValue, aFirstNoteCyveviaRowFrame.Cells[0].EndPosition + 1, aFirstNoteCyveviaRowFrame.Cells[1].EndPosition - 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrod11), false);
								tValue = TMvUtil.GetGridCellStrValue(MyGrid, "posts-edit", i_g);
								// The posts column may run one unit past the last cell edge, to
								// the margin plus one.
								aMemoLines3 = LongTextSplit(tValue, aFirstNoteCyveviaRowFrame.Cells[1].EndPosition + 1, aFirstNoteCyveviaRowFrame.Cells[2].EndPosition - (-1), AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrod11), false);
								try
								{
									// Continues while any of the three columns still has a wrapped
									// line, so the tallest cell sets the row count.
									for (int j = 0; j < aMemoLines.Count || j < aMemoLines2.Count || j < aMemoLines3.Count; j++)
									{
										if (j < aMemoLines.Count)
											TextPrint(aMemoLines[j].JustGetText(), 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrod11), TTabAlignment.ttaLeft);
										if (j < aMemoLines2.Count)
											TextPrint(aMemoLines2[j].JustGetText(), aFirstNoteCyveviaRowFrame.Cells[0].EndPosition + 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrod11), TTabAlignment.ttaLeft);
										if (j < aMemoLines3.Count)
											TextPrint(aMemoLines3[j].JustGetText(), aFirstNoteCyveviaRowFrame.Cells[1].EndPosition + 1, AuditPrintUnit.CnvFontAlias(TAuditFontAlias.afaCyveviaBrod11), TTabAlignment.ttaLeft);
										// Lines after the first use the second-row frame style so
										// they continue the same cells.
										if (j > 0)
											SecondRowOfCellRowFrame(OwnClassRef(), ref aFirstNoteCyveviaRowFrame, 3);
										// A row is committed only if some column has a further
										// line; the final line of the grid row is committed below
										// with the 14 argument.
										if (j < aMemoLines.Count - 1 || j < aMemoLines2.Count - 1 || j < aMemoLines3.Count - 1)
											NewRow(0, aFirstNoteCyveviaRowFrame);
									}
									// The last grid row gets the closing frame style: the variant
									// without a top line when any cell wrapped, else the
									// single-row variant.
									if (i_g == MyGrid.RowCount())
									{
										if (aMemoLines.Count > 1 || aMemoLines2.Count > 1 || aMemoLines3.Count > 1)
											LastRowNoTopLineRowFrame(OwnClassRef(), ref aFirstNoteCyveviaRowFrame, 3);
										else
											LastRowRowFrame(OwnClassRef(), ref aFirstNoteCyveviaRowFrame, 3);
									}
									NewRow(0, 14, aFirstNoteCyveviaRowFrame);
									// Resets the frame so the next grid row starts from the
									// initial style instead of the second-row or closing style.
									InitRowFrame(OwnClassRef(), ref aFirstNoteCyveviaRowFrame, 3);
									// The no-page-break region ends after the first grid row,
									// keeping the headline and headings on the same page as it.
									if (first)
									{
										NoPgBreakEnd();
										first = false;
									}
								}
								finally
								{
									FreeAndNilMemoLines(ref aMemoLines);
									FreeAndNilMemoLines(ref aMemoLines2);
									// Nils each list so the outer finally does not free them a
									// second time.
									FreeAndNilMemoLines(ref aMemoLines3);
								}
							}
							// A closing gap with no frame after the last grid row.
							NewRow(0, 15, null);
						}
						finally
						{
							aFirstNoteCyveviaRowFrame.Free();
							// These cover lines created by a split that finished before the inner
							// try was entered.
							FreeAndNilMemoLines(ref aMemoLines);
							FreeAndNilMemoLines(ref aMemoLines2);
							FreeAndNilMemoLines(ref aMemoLines3);
						}
					}
					else
						NoPgBreakEnd();
				}
			}
			finally
			{
				aStrList.Free();
			}
		}

		/// <summary>
		/// Returns the runtime class of this instance as a PrintReportGeneratorClassRef, or null if
		/// the "as" cast does not match; the row-frame style helpers take it as their first
		/// argument.
		/// </summary>
		private PrintReportGeneratorClassRef OwnClassRef()
		{
			return TObjectHelper.ClassType(this) as PrintReportGeneratorClassRef;
		}

		private static void FreeAndNilMemoLines(ref TMemoLines aLines)
		{
			// The ref parameter of FreeAndNil is typed object, and C# needs an exactly typed
			// variable for ref. The list is moved into an object local, and the result is written
			// back so the caller's variable ends as whatever the call left there.
			object vObj = aLines;
			SysUtils.FreeAndNil(ref vObj);
			aLines = vObj as TMemoLines;
		}
	}
}
