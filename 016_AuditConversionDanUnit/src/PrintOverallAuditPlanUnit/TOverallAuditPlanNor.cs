/*
 * Prints a report page header and a three-column grid taken from the audit model, and builds text
 * blocks from the model's string nodes. Header writes the name and ssn fields, the page number and
 * a heading with the financial year range. PrintControlGrid reads column labels from a text file
 * and grid cells from the model, wraps each cell to its column, and prints them side by side
 * inside row frames. The string helpers each take the text built so far and return it extended, or
 * unchanged when there is nothing to add. All of them reach the model through the storage unit
 * given to the constructor and cast it to the audit storage type.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
namespace PrintOverallAuditPlanUnit
{
	[Elrevia.Delphi.TUnitName("PrintOverallAuditPlanUnit")]
	public partial class TOverallAuditPlanNor : CyveviaReportUnit.TCyveviaReport {
		
		internal Elrevia.Vcl.TObjectList FList;
		
		internal MvRoutineDescriptionUnit.TMvRoutineDescriptionModel FFormData;
		
		/// <summary>
		/// Set once in the constructor. The helpers cast it to TAuditStorageUnit, so it must hold
		/// that type.
		/// </summary>
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		
		/// <summary>
		/// Font size aliases passed by Header to its print calls.
		/// </summary>
		internal const string cFontSizeNormal = "NM";
		
		internal const string cFontSizeCaption = "BM";

		internal const string cCrLf = "\r\n";

		internal const char cSpace = ' ';
		internal bool CheckTreeItem([System.Runtime.InteropServices.In] string Guid)
		{
			// True only when an item with this Guid is found through the storage unit and is
			// visible there. A missing item gives false.
			bool Result = false;
			MvNavigationTreeUnit.TItemMd tItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(Guid, FAppStorageUnit);
			if (tItemMd != null && tItemMd.GetVisible(FAppStorageUnit))
				Result = true;
			return Result;
		}		internal string AddCheckListFields(string Header, string TreeGuid, string NoteAddress, string ConclusionAddress, string TotalTextSoFar)
		{
			// Appends the note and then the conclusion, each trimmed, but only when the tree item
			// exists and is visible. Each added piece is preceded by three spaces when text
			// already exists, and the header goes only before the first piece. Example: empty
			// text, note "A", conclusion "B" gives "\r\nH\r\nA", then "   B", so "\r\nH\r\nA   B".
			string Result;
			AuditStorageUnit.TAuditStorageUnit AuditStorage = (AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit;
			bool TextFieldUsed = false;
			// The item is looked up in the tree model, not in the storage unit as CheckTreeItem
			// does.
			MvNavigationTreeUnit.TItemMd tItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(TreeGuid, AuditStorage.GetTreeModel(false));
			if (tItemMd != null && tItemMd.GetVisible(AuditStorage))
			{
				if (!string.IsNullOrEmpty(NoteAddress))
				{
					MvModelUnit.ModelNode md1 = AuditStorage.ModelManager.GetModelWithAddress(NoteAddress);
					// Nodes that are missing, are not TStrMd, or hold only whitespace are skipped.
					if (md1 != null && md1 is MvModelUnit.TStrMd && !string.IsNullOrEmpty(SysUtils.Trim(((MvModelUnit.TStrMd)(md1)).Value)))
					{
						if (!string.IsNullOrEmpty(TotalTextSoFar))
							TotalTextSoFar = TotalTextSoFar + "   ";
						TotalTextSoFar = TotalTextSoFar + cCrLf + Header + cCrLf + SysUtils.Trim(((MvModelUnit.TStrMd)(md1)).Value);
						// Makes the conclusion join the note's block rather than repeat the
						// header.
						TextFieldUsed = true;
					}
				}
				if (!string.IsNullOrEmpty(ConclusionAddress))
				{
					MvModelUnit.ModelNode md2 = AuditStorage.ModelManager.GetModelWithAddress(ConclusionAddress);
					if (md2 != null && md2 is MvModelUnit.TStrMd && !string.IsNullOrEmpty(SysUtils.Trim(((MvModelUnit.TStrMd)(md2)).Value)))
					{
						if (!string.IsNullOrEmpty(TotalTextSoFar))
							TotalTextSoFar = TotalTextSoFar + "   ";
						if (TextFieldUsed)
							TotalTextSoFar = TotalTextSoFar + SysUtils.Trim(((MvModelUnit.TStrMd)(md2)).Value);
						else
							TotalTextSoFar = TotalTextSoFar + cCrLf + Header + cCrLf + SysUtils.Trim(((MvModelUnit.TStrMd)(md2)).Value);
					}
				}
			}
			// Returns the input unchanged when the item is hidden or both fields are empty.
			Result = TotalTextSoFar;
			return Result;
		}		internal string AddFieldText([System.Runtime.InteropServices.In] string Header, [System.Runtime.InteropServices.In] string StrMdAddress, [System.Runtime.InteropServices.In] string PreFieldText, [System.Runtime.InteropServices.In] string TotalTextSoFar)
		{
			// Returns the text so far, then PreFieldText, then Header plus a line break when
			// Header is not blank, then the trimmed value. Example: "X", "; ", blank header and
			// value " v " give "X; v". The header is checked trimmed but is added untrimmed.
			string Result;
			MvModelUnit.ModelNode md;
			AuditStorageUnit.TAuditStorageUnit AuditStorage = (AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit;
			md = AuditStorage.ModelManager.GetModelWithAddress(StrMdAddress);
			if (md != null && md is MvModelUnit.TStrMd)
				if (!string.IsNullOrEmpty(SysUtils.Trim(((MvModelUnit.TStrMd)(md)).Value)))
					if (!string.IsNullOrEmpty(SysUtils.Trim(Header)))
						Result = TotalTextSoFar + PreFieldText + Header + cCrLf + SysUtils.Trim(((MvModelUnit.TStrMd)(md)).Value);
					else
						Result = TotalTextSoFar + PreFieldText + SysUtils.Trim(((MvModelUnit.TStrMd)(md)).Value);
				else
					Result = TotalTextSoFar;
			else
				Result = TotalTextSoFar;
			return Result;
		}		internal string AddHeader([System.Runtime.InteropServices.In] string Header, [System.Runtime.InteropServices.In] string TextBlock, [System.Runtime.InteropServices.In] string TotalTextSoFar)
		{
			// With a non-blank TextBlock it adds Header and the block on new lines. A
			// whitespace-only total is dropped rather than kept. With a blank TextBlock it returns
			// the total with a line break put in front.
			string Result = "";
			if (!string.IsNullOrEmpty(SysUtils.Trim(TextBlock)))
				if (!string.IsNullOrEmpty(SysUtils.Trim(TotalTextSoFar)))
					Result = TotalTextSoFar + cCrLf + Header + cCrLf + TextBlock;
				else
					Result = Header + cCrLf + TextBlock;
			else
				Result = cCrLf + TotalTextSoFar;
			return Result;
		}		internal void PrintRisks([System.Runtime.InteropServices.In] bool TestIfOwnDoc)
		{
		}
		/// <summary>
		/// FreeAndNil takes a ref object, so the list goes through a local and is written back.
		/// This way the caller's variable matches what FreeAndNil left in it.
		/// </summary>
		private static void FreeLines(ref MemoTextSplitUnit.TMemoLines Lines)
		{
			object obj = Lines;
			SysUtils.FreeAndNil(ref obj);
			Lines = obj as MemoTextSplitUnit.TMemoLines;
		}
		/// <summary>
		/// Prints nothing unless the label file loads and the first grid row has a description.
		/// </summary>
		internal void PrintControlGrid([System.Runtime.InteropServices.In] BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [System.Runtime.InteropServices.In] string aHeadline, [System.Runtime.InteropServices.In] string aGridAddress)
		{
			int i;
			MvModelUnit.TGridMd GridMd;
			int a;
			int k;
			Elrevia.Vcl.TStringList sl;
			CyveviaRowFrameUnit.TCyveviaRowFrame rowFrame;
			MemoTextSplitUnit.TMemoLines planedLines = null;
			MemoTextSplitUnit.TMemoLines descriptionLines = null;
			MemoTextSplitUnit.TMemoLines postsLines = null;
			sl = new Elrevia.Vcl.TStringList();
			try
			{
				if (AuditPrint.Units.AuditPrint.FillStringListFromFile(sl, "CompanyDescriptionCommon.txt"))
				{
					string stGrid;
					bool ab = true;
					GridMd = (MvModelUnit.TGridMd)(((AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit)).ModelManager.GetModelWithAddress(aGridAddress));
					rowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
					// Grid rows are read as 1-based, from 1 up to RowCount.
					stGrid = MvUtilsUnit.TMvUtil.GetGridCellStrValue(GridMd, "description-edit", 1);
					if (!string.IsNullOrEmpty(stGrid))
					{
						// Holds the headline, the labels and the first grid row on one page. This
						// is released after the first row is printed.
						NoPgBreakBegin();
						TextPrint(aHeadline, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fonth2), ReportTypesUnit.TTabAlignment.taLeftAligned);
						NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
						rowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
						try
						{
							GridMd = (MvModelUnit.TGridMd)(((AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit)).ModelManager.GetModelWithAddress(aGridAddress));
							AuditPrint.TAuditPrintout.InitRowFrame(AuditPrint.TAuditPrintout.PrintOwner.Instance, ref rowFrame, 3);
							// Column ends: cell 2 at the right margin, cell 0 at a third of it,
							// cell 1 at twice that. Example: margin 900 gives 300, 600, 900.
							rowFrame.get_Cells(2).EndPosition = GlueToRightMargin();
							rowFrame.get_Cells(0).EndPosition = rowFrame.get_Cells(2).EndPosition / 3;
							rowFrame.get_Cells(1).EndPosition = rowFrame.get_Cells(0).EndPosition << 1;
							if (sl.Count > 16)
							{
								// First label row holds strings 12, 14 and 15. The second holds 13
								// and 16, with no entry in the middle column.
								TextPrint(sl.get_Strings(12), 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fonth2), ReportTypesUnit.TTabAlignment.taLeftAligned);
								TextPrint(sl.get_Strings(14), rowFrame.get_Cells(0).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fonth2), ReportTypesUnit.TTabAlignment.taLeftAligned);
								TextPrint(sl.get_Strings(15), rowFrame.get_Cells(1).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fonth2), ReportTypesUnit.TTabAlignment.taLeftAligned);
								NewRow(ReportTypesUnit.TRowSpacing.rsSingle, rowFrame);
								TextPrint(sl.get_Strings(13), 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fonth2), ReportTypesUnit.TTabAlignment.taLeftAligned);
								TextPrint(sl.get_Strings(16), rowFrame.get_Cells(1).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fonth2), ReportTypesUnit.TTabAlignment.taLeftAligned);
							}
							NewRow(ReportTypesUnit.TRowSpacing.rsSingle, rowFrame);
							// Acts as a loop from 1 to RowCount inclusive. i is raised by one so
							// the do/while stops after the last row, and zero rows skip the loop.
							a = 1;
							i = GridMd.RowCount();
							k = a;
							if (k <= i)
							{
								i++;
								do
								{
									stGrid = MvUtilsUnit.TMvUtil.GetGridCellStrValue(GridMd, "description-edit", k);
									// Each cell is wrapped to fit between its column's start and
									// end positions.
									descriptionLines = LongTextSplit(stGrid, 1, rowFrame.get_Cells(0).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fontnorm), false);
									stGrid = MvUtilsUnit.TMvUtil.GetGridCellStrValue(GridMd, "planned-edit", k);
									planedLines = LongTextSplit(stGrid, rowFrame.get_Cells(0).EndPosition + 1, rowFrame.get_Cells(1).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fontnorm), false);
									stGrid = MvUtilsUnit.TMvUtil.GetGridCellStrValue(GridMd, "posts-edit", k);
									postsLines = LongTextSplit(stGrid, rowFrame.get_Cells(1).EndPosition + 1, rowFrame.get_Cells(2).EndPosition - -1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fontnorm), false);
									try
									{
										// Runs as many times as the longest of the three wrapped
										// cells. Shorter columns print nothing on the extra lines.
										for (int j = 0; j < descriptionLines.Count || j < planedLines.Count || j < postsLines.Count; j++)
										{
											if (j < descriptionLines.Count)
												TextPrint(descriptionLines.get_Items(j).JustGetText(), 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fontnorm), ReportTypesUnit.TTabAlignment.taLeftAligned);
											if (j < planedLines.Count)
												TextPrint(planedLines.get_Items(j).JustGetText(), rowFrame.get_Cells(0).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fontnorm), ReportTypesUnit.TTabAlignment.taLeftAligned);
											if (j < postsLines.Count)
												TextPrint(postsLines.get_Items(j).JustGetText(), rowFrame.get_Cells(1).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fontnorm), ReportTypesUnit.TTabAlignment.taLeftAligned);
											// From the second printed line on, the frame switches
											// to the continuation layout.
											if (j > 0)
												AuditPrint.TAuditPrintout.SecondRowOfCellRowFrame(AuditPrint.TAuditPrintout.PrintOwner.Instance, ref rowFrame, 3);
											// Moves down only between lines. The row's final
											// NewRow comes after the loop.
											if (j < descriptionLines.Count - 1 || j < planedLines.Count - 1 || j < postsLines.Count - 1)
												NewRow(ReportTypesUnit.TRowSpacing.rsSingle, rowFrame);
										}
										// The last grid row gets a closing frame. The no-top-line
										// variant is used when any of its cells wrapped onto
										// several lines.
										if (k == GridMd.RowCount())
											if (descriptionLines.Count > 1 || planedLines.Count > 1 || postsLines.Count > 1)
												AuditPrint.TAuditPrintout.LastRowNoTopLineRowFrame(AuditPrint.TAuditPrintout.PrintOwner.Instance, ref rowFrame, 3);
											else
												AuditPrint.TAuditPrintout.LastRowRowFrame(AuditPrint.TAuditPrintout.PrintOwner.Instance, ref rowFrame, 3);
										NewRow(ReportTypesUnit.TRowSpacing.rsSingle, 14, rowFrame);
										// Resets the frame so the next grid row starts with the
										// first-line layout.
										AuditPrint.TAuditPrintout.InitRowFrame(AuditPrint.TAuditPrintout.PrintOwner.Instance, ref rowFrame, 3);
										if (ab)
										{
											NoPgBreakEnd();
											ab = false;
										}
									}
									finally
									{
										// Frees each row's lists on every pass. The outer finally
										// frees them again in case an error happens before this
										// try is entered.
										FreeLines(ref descriptionLines);
										FreeLines(ref planedLines);
										FreeLines(ref postsLines);
									}
									k++;
								}
								while (k != i);
							}
							// Adds spacing after the grid.
							NewRow(ReportTypesUnit.TRowSpacing.rsSingle, 15, null);
						}
						finally
						{
							rowFrame.Free();
							FreeLines(ref descriptionLines);
							FreeLines(ref planedLines);
							FreeLines(ref postsLines);
						}
					}
				}
			}
			finally
			{
				sl.Free();
			}
		}		public TOverallAuditPlanNor(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) : 
				base(((AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit)).GetDataProvider(), "Revisjonsplan")
		{
			// The base constructor has already used this unit's data provider, which needs the
			// audit storage type.
			FAppStorageUnit = AppStorageUnit;
		}
		public override void Destroy()
		{
			// The Disposed_ flag makes the base teardown run only once.
			if (!Disposed_)
			{
				base.Destroy();
				Disposed_ = true;
			}
		}
		public override void Header(int aPage)
		{
			TextFieldPrint(new NaCyveviaAddressUnit.TNaCyveviaAddress("name"), 0, cFontSizeCaption, ReportTypesUnit.TTabAlignment.taLeftAligned, false, -1, null);
			// Page number pattern, right-aligned at the right margin.
			PageNumberPrint("%P (%T)", GlueToRightMargin(), cFontSizeNormal, ReportTypesUnit.TTabAlignment.taRightAligned, null);
			NewRow();
			TextFieldPrint(new NaCyveviaAddressUnit.TNaCyveviaAddress("ssn"), 0, cFontSizeCaption, ReportTypesUnit.TTabAlignment.taLeftAligned, false, -1, null);
			NewRow();
			NewRow();
			// The heading shows the financial year's start and end, read from company data.
			TextPrint(SysUtils.Format("Overordnet revisjonsplan for regnskapsåret %s - %s", new object[] { CompDataUnit.TCompData.GetStartFinancialYear(FAppStorageUnit, 1), CompDataUnit.TCompData.GetEndFinancialYear(FAppStorageUnit, 1) }), 0, "H2", ReportTypesUnit.TTabAlignment.taLeftAligned);
			NewRow();
			NewRow();
		}		public override void Body()
		{
		}		public override void Footer(int aPage)
		{
			// The footer is the base report's footer unchanged.
			base.Footer(aPage);
		}
	}
}
