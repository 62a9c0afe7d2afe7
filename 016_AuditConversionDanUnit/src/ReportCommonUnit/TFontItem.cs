// ReportCommonUnit (not in the tree): the fonts of the report engine. A font item is named by its id (the style key
// AuditPrint.CnvFontAlias gives, e.g. "_Normal" or "NM"); TextPrint and the other print calls name the font by that id.
using System.Collections.Generic;
using Elrevia.Vcl;

namespace ReportCommonUnit
{
	[Elrevia.Delphi.TUnitName("ReportCommonUnit")]
	public partial class TFontItem
	{
		public string Id = "";
		public string Name = "Arial";
		/// <summary>The size in points.</summary>
		public int Size = 10;
		public TFontStyles Style;
		public TColor Color = TColor.clBlack;
		public string Caption = "";

		public TFontItem() { }

		public TFontItem(string Id, string Name, int Size, TFontStyles Style, TColor Color, string Caption)
		{
			this.Id = Id; this.Name = Name; this.Size = Size; this.Style = Style; this.Color = Color; this.Caption = Caption;
		}

		public void Free() { }
	}

	/// <summary>The fonts of a report (or of the print settings), found by id; a font added with an id already in the list replaces it.</summary>
	[Elrevia.Delphi.TUnitName("ReportCommonUnit")]
	public partial class TFontList
	{
		private readonly List<TFontItem> FItems = new List<TFontItem>();

		public int Count { get { return FItems.Count; } }
		public TFontItem get_Items(int Index) { return FItems[Index]; }

		public void Add(TFontItem Item)
		{
			int i = FItems.FindIndex(f => f.Id == Item.Id);
			if (i >= 0) FItems[i] = Item; else FItems.Add(Item);
		}

		/// <summary>The font with this id, or null.</summary>
		public TFontItem Find(string Id) { return FItems.Find(f => f.Id == Id); }

		public void Clear() { FItems.Clear(); }
		public void Free() { FItems.Clear(); }
	}
}
