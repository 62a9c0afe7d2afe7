// Replacement of the DevExpress spreadsheet (DevExpress.Spreadsheet.Workbook and what the shell's report export sets:
// worksheets, cells with value, number format, alignment and font, column widths, saving as xlsx or xltx), over
// ClosedXML. ClosedXML writes workbooks only: a template (DocumentFormat.Xltx) is saved as a workbook, which the
// spreadsheet program's Workbooks.Add takes as its template all the same. Undo history and batched updates
// (History.IsEnabled, BeginUpdate/EndUpdate) have nothing to do here.
using System;
using ClosedXML.Excel;

namespace DevExpress.Spreadsheet
{
	public enum DocumentFormat { Xlsx, Xltx }
	public enum SpreadsheetHorizontalAlignment { General, Left, Center, Right }
	public enum SpreadsheetFontStyle { Regular, Bold, Italic, BoldItalic }
	public enum UnderlineType { None, Single, Double }

	public class WorkbookHistory { public bool IsEnabled { get; set; } }

	public class Workbook : IDisposable
	{
		readonly XLWorkbook FWorkbook = new XLWorkbook();
		public Workbook() { FWorkbook.AddWorksheet("Sheet1"); Worksheets = new WorksheetCollection(FWorkbook); }
		public WorksheetCollection Worksheets { get; private set; }
		public WorkbookHistory History { get; } = new WorkbookHistory();
		public void BeginUpdate() { }
		public void EndUpdate() { }
		public void SaveDocument(string FileName, DocumentFormat Format) { FWorkbook.SaveAs(FileName, false, false); }
		public void Dispose() { FWorkbook.Dispose(); }
	}

	public class WorksheetCollection
	{
		readonly XLWorkbook FWorkbook;
		internal WorksheetCollection(XLWorkbook Workbook) { FWorkbook = Workbook; }
		public Worksheet this[int Index] { get { return new Worksheet(FWorkbook.Worksheet(Index + 1)); } }
	}

	public class Worksheet
	{
		readonly IXLWorksheet FSheet;
		internal Worksheet(IXLWorksheet Sheet) { FSheet = Sheet; Cells = new CellCollection(Sheet); Columns = new ColumnCollection(Sheet); }
		public CellCollection Cells { get; private set; }
		public ColumnCollection Columns { get; private set; }
	}

	public class CellCollection
	{
		readonly IXLWorksheet FSheet;
		internal CellCollection(IXLWorksheet Sheet) { FSheet = Sheet; }
		/// <summary>The cell at a row and column counted from 0.</summary>
		public Cell this[int Row, int Column] { get { return new Cell(FSheet.Cell(Row + 1, Column + 1)); } }
	}

	public class ColumnCollection
	{
		readonly IXLWorksheet FSheet;
		internal ColumnCollection(IXLWorksheet Sheet) { FSheet = Sheet; }
		/// <summary>Widens the columns from First to Last (from 0) to their contents.</summary>
		public void AutoFit(int First, int Last) { FSheet.Columns(First + 1, Last + 1).AdjustToContents(); }
	}

	/// <summary>A cell's value: a text or a number.</summary>
	public struct CellValue
	{
		internal XLCellValue FValue;
		public static implicit operator CellValue(string Value) { return new CellValue { FValue = Value }; }
		public static implicit operator CellValue(double Value) { return new CellValue { FValue = Value }; }
	}

	public class Cell
	{
		readonly IXLCell FCell;
		internal Cell(IXLCell XLCell) { FCell = XLCell; Alignment = new CellAlignment(XLCell); Font = new CellFont(XLCell); }
		public string NumberFormat { get { return FCell.Style.NumberFormat.Format; } set { FCell.Style.NumberFormat.Format = value; } }
		public CellValue Value { get { return new CellValue { FValue = FCell.Value }; } set { FCell.Value = value.FValue; } }
		public CellAlignment Alignment { get; private set; }
		public CellFont Font { get; private set; }
	}

	public class CellAlignment
	{
		readonly IXLCell FCell;
		internal CellAlignment(IXLCell XLCell) { FCell = XLCell; }
		public SpreadsheetHorizontalAlignment Horizontal
		{
			set
			{
				FCell.Style.Alignment.Horizontal = value == SpreadsheetHorizontalAlignment.Left ? XLAlignmentHorizontalValues.Left
					: value == SpreadsheetHorizontalAlignment.Center ? XLAlignmentHorizontalValues.Center
					: value == SpreadsheetHorizontalAlignment.Right ? XLAlignmentHorizontalValues.Right : XLAlignmentHorizontalValues.General;
			}
		}
	}

	public class CellFont
	{
		readonly IXLCell FCell;
		internal CellFont(IXLCell XLCell) { FCell = XLCell; }
		public double Size { get { return FCell.Style.Font.FontSize; } set { FCell.Style.Font.FontSize = value; } }
		public string Name { get { return FCell.Style.Font.FontName; } set { FCell.Style.Font.FontName = value; } }
		public bool Bold { get { return FCell.Style.Font.Bold; } set { FCell.Style.Font.Bold = value; } }
		public bool Italic { get { return FCell.Style.Font.Italic; } set { FCell.Style.Font.Italic = value; } }
		public SpreadsheetFontStyle FontStyle
		{
			set
			{
				FCell.Style.Font.Bold = value == SpreadsheetFontStyle.Bold || value == SpreadsheetFontStyle.BoldItalic;
				FCell.Style.Font.Italic = value == SpreadsheetFontStyle.Italic || value == SpreadsheetFontStyle.BoldItalic;
			}
		}
		public UnderlineType UnderlineType
		{
			set { FCell.Style.Font.Underline = value == UnderlineType.Single ? XLFontUnderlineValues.Single : value == UnderlineType.Double ? XLFontUnderlineValues.Double : XLFontUnderlineValues.None; }
		}
	}
}
