// TSeparatedStringList of unit SeparatedStringList (not in the tree): a string list read from a text file whose lines
// are rows of fields split by Separator (";", "," or a tab); a field may stand within QuoteChar, and then holds the
// separator, a doubled QuoteChar standing for one. The CSV import (TCSVTextDataTransferManager) and the text import
// form (TNoTextImportForm) read field Col of row Row through Strings[Row, Col] (get_Strings), the number of fields of
// a row through the list's index (FData[Row]), and the whole line through Lines.
using System.Collections.Generic;
using System.Text;
using Elrevia.Vcl;

namespace SeparatedStringList
{
	[Elrevia.Delphi.TUnitName("SeparatedStringList")]
	public partial class TSeparatedStringList : TStringList
	{
		string FSeparator = ";";

		public string Separator { get { return FSeparator; } set { FSeparator = value ?? ""; } }

		public string get_Lines(int Row) { return Get(Row); }
		public void set_Lines(int Row, string Value) { Put(Row, Value); }

		/// <summary>Field Col (from 0) of row Row, without its quotes; "" past the row's last field.</summary>
		public string get_Strings(int Row, int Col)
		{
			List<string> Fields = SplitLine(Get(Row));
			return Col >= 0 && Col < Fields.Count ? Fields[Col] : "";
		}

		/// <summary>The number of fields of row Row.</summary>
		public new int this[int Row] { get { return SplitLine(Get(Row)).Count; } }

		List<string> SplitLine(string Line)
		{
			List<string> Result = new List<string>();
			if (string.IsNullOrEmpty(Line)) return Result;
			if (FSeparator.Length == 0) { Result.Add(Line); return Result; }
			char Quote = QuoteChar;
			StringBuilder Field = new StringBuilder();
			bool InQuotes = false;
			int I = 0;
			while (I < Line.Length)
			{
				char C = Line[I];
				if (InQuotes)
				{
					if (C == Quote)
					{
						if (I + 1 < Line.Length && Line[I + 1] == Quote) { Field.Append(Quote); I += 2; continue; }
						InQuotes = false; I++; continue;
					}
					Field.Append(C); I++;
				}
				else if (Quote != '\0' && C == Quote) { InQuotes = true; I++; }
				else if (string.CompareOrdinal(Line, I, FSeparator, 0, FSeparator.Length) == 0)
				{
					Result.Add(Field.ToString()); Field.Clear(); I += FSeparator.Length;
				}
				else { Field.Append(C); I++; }
			}
			Result.Add(Field.ToString());
			return Result;
		}
	}
}
