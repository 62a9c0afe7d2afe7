// MemoTextSplitUnit (not in the tree): the lines a memo text is split into to fit between two positions of a printout
// (made by the report engine's LongTextSplit); each line gives its text with JustGetText.
using System.Collections.Generic;

namespace MemoTextSplitUnit
{
	[Elrevia.Delphi.TUnitName("MemoTextSplitUnit")]
	public partial class TMemoLine
	{
		private readonly string FText;
		public TMemoLine(string Text) { FText = Text ?? ""; }
		/// <summary>The line's text, without the line break it was split at.</summary>
		public string JustGetText() { return FText; }
	}

	[Elrevia.Delphi.TUnitName("MemoTextSplitUnit")]
	public partial class TMemoLines
	{
		private readonly List<TMemoLine> FItems = new List<TMemoLine>();
		public int Count { get { return FItems.Count; } }
		public TMemoLine get_Items(int Index) { return FItems[Index]; }
		public TMemoLine this[int Index] { get { return FItems[Index]; } }
		/// <summary>The lines (Items[i] as get_Items(i)).</summary>
		public IList<TMemoLine> Items { get { return FItems; } }
		/// <summary>No line holds text.</summary>
		public bool IsEmpty() { return !FItems.Exists(L => L.JustGetText().Trim().Length > 0); }
		public void Add(string Text) { FItems.Add(new TMemoLine(Text)); }
		public void Free() { FItems.Clear(); }
	}
}
