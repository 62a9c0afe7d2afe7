// What the report engine gives an export (the shell's spreadsheet export): a page's rows as a VCL object list, a row's
// print objects as its sorted list, a printed number's value read back from its unformatted text, and the font styles
// by their report names.
using System.Collections.Generic;
using System.Globalization;
using Elrevia.Vcl;

namespace CyveviaReportUnit
{
	/// <summary>The header, body or footer rows of a page.</summary>
	public partial class TRowObjList : List<TRowObj>
	{
		public static implicit operator TObjectList(TRowObjList Rows)
		{
			TObjectList Result = new TObjectList(false);
			foreach (TRowObj Row in Rows) Result.Add(Row);
			return Result;
		}
	}

	/// <summary>The print objects of a row, in the order they were printed.</summary>
	public partial class TPsSortedRowItemsList
	{
		readonly List<TPrnObj> FItems;
		TPsSortedRowItemsList(List<TPrnObj> Items) { FItems = Items; }
		public int Count { get { return FItems.Count; } }
		public TPrnObj this[int Index] { get { return FItems[Index]; } }
		public static implicit operator TPsSortedRowItemsList(List<TPrnObj> Items) { return new TPsSortedRowItemsList(Items); }
	}
}

namespace CyveviaReportUnit.Units
{
	public sealed partial class CyveviaReportUnit
	{
		/// <summary>The value of a printed number from its unformatted text (invariant, as NumberPrint keeps it); false when it is none.</summary>
		public static bool GetUnformatedValue(string UnformatedValue, ref double Value)
		{
			return double.TryParse(UnformatedValue, NumberStyles.Float, CultureInfo.InvariantCulture, out Value);
		}
	}
}

namespace ReportCommonUnit
{
	/// <summary>The font styles of a report font (TFontItem.Style) by the names the exports test them with.</summary>
	public enum TfsStyle : byte { Bold = (byte)TFontStyles.fsBold, Italic = (byte)TFontStyles.fsItalic, Underline = (byte)TFontStyles.fsUnderline }
}
