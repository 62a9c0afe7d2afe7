// CyveviaReportUnit (not in the tree): the report engine the printouts derive from. A printout prints row by row: the
// print calls (TextPrint, NumberPrint, DateTimePrint, PageNumberPrint, LongTextPrint, DrawPicture) put items on the current row at a
// position in mm from the left margin, NewRow closes the row (its height from the spacing and the fonts, its frame cells
// drawn around it) and places it on the page, starting a new page (Header ... Footer) when the body is full. InitReport
// lays out the whole report into PageColl (pages of header, body and footer rows of print objects in mm on the page),
// which the report generator prints, previews or exports.
using System;
using System.Collections.Generic;
using System.Drawing;
using CyveviaRowFrameUnit;
using Elrevia.Vcl;
using FrameTypesUnit;
using ReportCommonUnit;
using ReportTypesUnit;

namespace CyveviaReportUnit
{
	/// <summary>What a printed text came from (an exported page keeps numbers as numbers).</summary>
	public enum TTextObjType { TextObjType_String, TextObjType_Double, TextObjType_DateTime, TextObjType_Boolean }

	/// <summary>An object printed on a page: its box in mm from the page's top left corner.</summary>
	[Elrevia.Delphi.TUnitName("CyveviaReportUnit")]
	public partial class TPrnObj
	{
		public double Left, Top, Width, Height;
	}

	/// <summary>A text: Position is where it was printed (its left, right or centre by TabAlignment), Font the font id.</summary>
	[Elrevia.Delphi.TUnitName("CyveviaReportUnit")]
	public partial class TPrnTextObj : TPrnObj
	{
		public string Text = "";
		public string Font = "";
		public TTabAlignment TabAlignment;
		public double Position;
		public TTextObjType FTextObjType;
		/// <summary>The value before formatting (numbers as "R" text), for exports.</summary>
		public string FUnformatedValueStr = "";
		/// <summary>A page number text (%P page, %T pages), filled in when the report is laid out.</summary>
		internal string FPageNumberFormat;
	}

	/// <summary>A cell of a row frame: its gray background (percent, 0 none) and the borders drawn around it.</summary>
	[Elrevia.Delphi.TUnitName("CyveviaReportUnit")]
	public partial class TPrnFrameObj : TPrnObj
	{
		public TBorderSet Borders;
		public int GrayBackground;
	}

	/// <summary>A picture (its image) drawn into its box.</summary>
	[Elrevia.Delphi.TUnitName("CyveviaReportUnit")]
	public partial class TPrnPictureObj : TPrnObj
	{
		public Image Picture;
	}

	/// <summary>A row of a page: its top and height in mm and the objects on it (frame cells first, then texts).</summary>
	[Elrevia.Delphi.TUnitName("CyveviaReportUnit")]
	public partial class TRowObj
	{
		public double Top, Height;
		public readonly List<TPrnObj> ColumnColl = new List<TPrnObj>();
		public bool EmptyRow() { return !ColumnColl.Exists(o => o is TPrnTextObj && ((TPrnTextObj)o).Text.Length > 0); }
		internal void MoveTo(double NewTop)
		{
			foreach (TPrnObj O in ColumnColl) O.Top += NewTop - Top;
			Top = NewTop;
		}
	}

	/// <summary>A page: its number, orientation and size in mm, and its header, body and footer rows.</summary>
	[Elrevia.Delphi.TUnitName("CyveviaReportUnit")]
	public partial class TPage
	{
		public int Number;
		public TPrinterOrientation Orientation;
		public double Width, Height;
		public readonly TRowObjList Header = new TRowObjList();
		public readonly TRowObjList Body = new TRowObjList();
		public readonly TRowObjList Footer = new TRowObjList();
	}

	[Elrevia.Delphi.TUnitName("CyveviaReportUnit")]
	public partial class TCyveviaReport : RendableReportUnit.TRendableReport
	{
		private enum TSection { Header, Body, Footer }

		public const double cA4Width = 210, cA4Height = 297;
		/// <summary>The font printed with when a print call names a font id the font list does not hold.</summary>
		public static readonly TFontItem DefaultFont = new TFontItem("", "Arial", 10, 0, TColor.clBlack, "");

		private static Graphics FMeasure;

		internal DataProviderInterfaceUnit.IDataProvider FDataProvider;
		internal string FTitle;
		private readonly List<TPage> FPageColl = new List<TPage>();
		private readonly List<TPrnObj> FRowItems = new List<TPrnObj>();
		private readonly List<TRowObj> FHeldRows = new List<TRowObj>();
		private TPage FPage;
		private TSection FSection = TSection.Body;
		private double FY, FBodyBottom;
		private int FNoPgBreakDepth;
		private string FLastFont = "";
		private readonly Stack<bool> FAnythingInFields = new Stack<bool>();

		/// <summary>Margins in mm (top, left, right, bottom of the page).</summary>
		public double DefaultUserTopMargin = 15, DefaultUserLeftMargin = 15, DefaultUserRightMargin = 15, DefaultUserBottomMargin = 15;
		public TPrinterOrientation DefaultPageOrientation = TPrinterOrientation.poPortrait;
		public readonly TFontList FontList = new TFontList();

		public TCyveviaReport(DataProviderInterfaceUnit.IDataProvider DataProvider, string ReportName)
		{
			FDataProvider = DataProvider;
			FTitle = ReportName ?? "";
		}

		public DataProviderInterfaceUnit.IDataProvider DataProvider { get { return FDataProvider; } }
		/// <summary>The report's name as given to the constructor (the print job's name).</summary>
		public string Title { get { return FTitle; } }
		/// <summary>The pages laid out by InitReport.</summary>
		public List<TPage> PageColl { get { return FPageColl; } }

		// ---- the passes a printout overrides ----

		/// <summary>Called by InitReport before the first page: a printout sets up its fonts here.</summary>
		public virtual void InitializeBeforePrint() { }
		/// <summary>Prints the header of page aPage (1-based) at its top.</summary>
		public virtual void Header(int aPage) { }
		/// <summary>Prints the footer of page aPage at its bottom.</summary>
		public virtual void Footer(int aPage) { }
		/// <summary>Prints the body of the report.</summary>
		public virtual void Body() { }
		/// <summary>The captions from the report's root down to it (for the outline of an exported document); none here.</summary>
		public virtual List<string> get_OutlinePath() { return new List<string>(); }
		/// <summary>The files attached to the report (exported with it); none here.</summary>
		public virtual List<IAttachment> GetAttachedFiles() { return null; }

		/// <summary>Lays out the report into PageColl: InitializeBeforePrint, then Body from the first page on, then the page numbers.</summary>
		public override void InitReport()
		{
			FPageColl.Clear();
			FRowItems.Clear();
			FHeldRows.Clear();
			FNoPgBreakDepth = 0;
			FAnythingInFields.Clear();
			InitializeBeforePrint();
			BeginPage(DefaultPageOrientation);
			Body();
			if (FRowItems.Count > 0) NewRow(TRowSpacing.rsSingle);
			FlushHeldRows();
			EndPage();
			foreach (TPage P in FPageColl)
				foreach (TRowObj R in AllRows(P))
					foreach (TPrnObj O in R.ColumnColl)
					{
						TPrnTextObj T = O as TPrnTextObj;
						if (T != null && T.FPageNumberFormat != null)
						{
							T.Text = T.FPageNumberFormat.Replace("%P", P.Number.ToString()).Replace("%T", FPageColl.Count.ToString());
							PlaceText(T, T.Position, 0);
						}
					}
		}

		public override void Destroy()
		{
			FPageColl.Clear();
			base.Destroy();
		}

		// ---- the page ----

		/// <summary>The right margin's position, in mm from the left margin (the width the body can print on).</summary>
		public int GlueToRightMargin()
		{
			double W = (FPage != null ? FPage.Width : PageWidth(DefaultPageOrientation));
			return (int)Math.Round(W - DefaultUserLeftMargin - DefaultUserRightMargin);
		}

		/// <summary>Ends the current page (unless it is still empty) and goes on on a new page in the given orientation.</summary>
		public void NewPage(TPrinterOrientation Orientation)
		{
			if (FRowItems.Count > 0) NewRow(TRowSpacing.rsSingle);
			FlushHeldRows();
			if (FPage != null && FPage.Body.Count == 0 && FPage.Orientation == Orientation) return;
			if (FPage != null && FPage.Body.Count == 0)
			{
				FPageColl.Remove(FPage);
				FPage = null;
			}
			else
				EndPage();
			BeginPage(Orientation);
		}

		public void NewPage() { NewPage(FPage != null ? FPage.Orientation : DefaultPageOrientation); }

		/// <summary>The rows printed between NoPgBreakBegin and NoPgBreakEnd stay on one page: if they do not fit on the rest of the page they start on the next (nested pairs count as one).</summary>
		public void NoPgBreakBegin() { FNoPgBreakDepth++; }

		public void NoPgBreakEnd()
		{
			if (FNoPgBreakDepth > 0 && --FNoPgBreakDepth == 0) FlushHeldRows();
		}

		/// <summary>Starts a block whose printing AnythingInFieldsEnd tells of (blocks nest).</summary>
		public void AnythingInFieldsBegin() { FAnythingInFields.Push(false); }

		/// <summary>Ends the block AnythingInFieldsBegin started: whether anything (a text that is not empty) was printed in it.</summary>
		public bool AnythingInFieldsEnd()
		{
			bool Result = FAnythingInFields.Count > 0 && FAnythingInFields.Pop();
			if (Result) MarkAnything();
			return Result;
		}

		// ---- printing on the current row ----

		/// <summary>A text on the current row; CountsAsAnything false: it does not count as printed for AnythingInFieldsEnd.</summary>
		public void TextPrint(string Text, double Position, string Font, TTabAlignment Alignment = TTabAlignment.taLeft, double MaxWidth = -1, CyveviaFrameUnit.TCyveviaFrame Frame = null, bool CountsAsAnything = true)
		{
			AddText(Text ?? "", Position, Font, Alignment, MaxWidth, TTextObjType.TextObjType_String, Text ?? "", CountsAsAnything);
		}

		/// <summary>A number, formatted by Format (or as is with two decimals when none).</summary>
		public void NumberPrint(double Value, double Position, string Font, TTabAlignment Alignment, FormatListUnit.TFormatFloat Format, CyveviaFrameUnit.TCyveviaFrame Frame = null)
		{
			string Text = Format != null ? Format.Format(Value) : Value.ToString("N2");
			AddText(Text, Position, Font, Alignment, -1, TTextObjType.TextObjType_Double, Value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
		}

		/// <summary>The time of printing, formatted by Format.</summary>
		public void DateTimePrint(double Position, string Font, TTabAlignment Alignment, FormatListUnit.TFormatDateTime Format, CyveviaFrameUnit.TCyveviaFrame Frame = null)
		{
			DateTime Now = DateTime.Now;
			string Text = Format != null ? Format.Format(Now) : Now.ToString("g");
			AddText(Text, Position, Font, Alignment, -1, TTextObjType.TextObjType_DateTime, Text);
		}

		/// <summary>The page number: %P in Format becomes the page's number, %T the number of pages.</summary>
		public void PageNumberPrint(string Format, double Position, string Font, TTabAlignment Alignment, CyveviaFrameUnit.TCyveviaFrame Frame = null)
		{
			TPrnTextObj T = AddText(Format ?? "", Position, Font, Alignment, -1, TTextObjType.TextObjType_String, Format ?? "");
			T.FPageNumberFormat = Format ?? "";
		}

		/// <summary>A picture on the current row at Position, Width x Height in 1/300 inch (the row is at least as high).</summary>
		public void DrawPicture(TPicture Picture, double Position, int Width, int Height)
		{
			Image Copy;
			using (System.IO.MemoryStream Stream = new System.IO.MemoryStream())
			{
				Picture.Bitmap.SaveToStream(Stream);
				Stream.Position = 0;
				using (Image Saved = Image.FromStream(Stream)) Copy = new Bitmap(Saved);
			}
			FRowItems.Add(new TPrnPictureObj { Picture = Copy, Left = DefaultUserLeftMargin + Position, Width = Width * 25.4 / 300, Height = Height * 25.4 / 300 });
		}

		/// <summary>
		/// Splits Text into the lines that fit between StartPosition and EndPosition (mm; an end at or before the start means
		/// the right margin) in the font: at line breaks, then between words; a word longer than the width is broken only
		/// when BreakWords is set (else it runs over).
		/// </summary>
		public MemoTextSplitUnit.TMemoLines LongTextSplit(string Text, double StartPosition, double EndPosition, string Font = "", bool BreakWords = false)
		{
			MemoTextSplitUnit.TMemoLines Lines = new MemoTextSplitUnit.TMemoLines();
			if (string.IsNullOrEmpty(Text)) return Lines;
			if (EndPosition <= StartPosition) EndPosition = GlueToRightMargin();
			double Width = EndPosition - StartPosition;
			TFontItem F = GetFont(Font);
			foreach (string Paragraph in Text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
			{
				string Line = "";
				foreach (string Word in Paragraph.Split(' '))
				{
					string Candidate = Line.Length == 0 ? Word : Line + " " + Word;
					if (Line.Length == 0 || TextWidth(Candidate, F) <= Width)
						Line = Candidate;
					else
					{
						Lines.Add(Line);
						Line = Word;
					}
					while (BreakWords && Line.Length > 1 && TextWidth(Line, F) > Width)
					{
						int n = Line.Length - 1;
						while (n > 1 && TextWidth(Line.Substring(0, n), F) > Width) n--;
						Lines.Add(Line.Substring(0, n));
						Line = Line.Substring(n);
					}
				}
				Lines.Add(Line);
			}
			return Lines;
		}

		/// <summary>Prints Text split as by LongTextSplit, each line on a row of its own closed with Spacing (CustomSpacing as for NewRow).</summary>
		public void LongTextPrint(string Text, double StartPosition, double EndPosition, string Font, TRowSpacing Spacing = TRowSpacing.rsSingle, int CustomSpacing = 0)
		{
			MemoTextSplitUnit.TMemoLines Lines = LongTextSplit(Text, StartPosition, EndPosition, Font, true);
			for (int i = 0; i < Lines.Count; i++)
			{
				TextPrint(Lines.get_Items(i).JustGetText(), StartPosition, Font, TTabAlignment.taLeft);
				NewRow(Spacing, CustomSpacing);
			}
		}

		// ---- rows ----

		/// <summary>
		/// Closes the current row and places it on the page. Its height: rsCustom CustomSpacing points; the other spacings
		/// one line (of the largest font on the row, else of the last font printed) times 1 (rsSingle), 1.2 (rsNormal),
		/// 1.5, 1.75 or 2 (rsLarge), at least CustomSpacing points. The frame's cells (from the left margin, or the previous
		/// cell's end, to their EndPosition) are drawn around the row with their borders and gray background.
		/// </summary>
		public void NewRow(TRowSpacing Spacing = TRowSpacing.rsSingle, int CustomSpacing = 0, TCyveviaRowFrame RowFrame = null)
		{
			double LineHeight = 0;
			foreach (TPrnObj O in FRowItems) LineHeight = Math.Max(LineHeight, O.Height);
			if (LineHeight == 0) LineHeight = FontLineHeight(GetFont(FLastFont));
			double Height;
			double Custom = CustomSpacing * 25.4 / 72;
			switch (Spacing)
			{
				case TRowSpacing.rsCustom: Height = Custom; break;
				case TRowSpacing.rsNormal: Height = Math.Max(LineHeight * 1.2, Custom); break;
				case TRowSpacing.rsOneAndHalf: Height = Math.Max(LineHeight * 1.5, Custom); break;
				case TRowSpacing.rsOneAndThreeQuarters: Height = Math.Max(LineHeight * 1.75, Custom); break;
				case TRowSpacing.rsLarge: Height = Math.Max(LineHeight * 2, Custom); break;
				default: Height = Math.Max(LineHeight, Custom); break;
			}
			TRowObj Row = new TRowObj { Top = 0, Height = Height };
			if (RowFrame != null)
			{
				double Start = 0;
				for (int i = 0; i < RowFrame.Columns; i++)
				{
					TCyveviaFrameCell Cell = RowFrame.get_Cells(i);
					Row.ColumnColl.Add(new TPrnFrameObj { Left = DefaultUserLeftMargin + Start, Top = 0, Width = Math.Max(0, Cell.EndPosition - Start), Height = Height, Borders = Cell.Borders, GrayBackground = Cell.GrayBackground });
					Start = Cell.EndPosition;
				}
			}
			foreach (TPrnObj O in FRowItems) O.Top = 0;
			Row.ColumnColl.AddRange(FRowItems);
			FRowItems.Clear();
			PlaceRow(Row);
		}

		public void NewRow(TRowSpacing Spacing, TCyveviaRowFrame RowFrame) { NewRow(Spacing, 0, RowFrame); }

		// ---- internals ----

		/// <summary>The innermost AnythingInFields block has had something printed.</summary>
		internal void MarkAnything()
		{
			if (FAnythingInFields.Count > 0 && !FAnythingInFields.Peek()) { FAnythingInFields.Pop(); FAnythingInFields.Push(true); }
		}

		internal TPrnTextObj AddText(string Text, double Position, string Font, TTabAlignment Alignment, double MaxWidth, TTextObjType Kind, string Unformatted, bool CountsAsAnything = true)
		{
			TFontItem F = GetFont(Font);
			if (MaxWidth > 0 && TextWidth(Text, F) > MaxWidth)
			{
				int n = Text.Length;
				while (n > 0 && TextWidth(Text.Substring(0, n), F) > MaxWidth) n--;
				Text = Text.Substring(0, n);
			}
			TPrnTextObj T = new TPrnTextObj { Text = Text, Font = Font ?? "", TabAlignment = Alignment, Position = Position, FTextObjType = Kind, FUnformatedValueStr = Unformatted };
			if (CountsAsAnything && Text.Trim().Length > 0) MarkAnything();
			PlaceText(T, Position, 0);
			FRowItems.Add(T);
			FLastFont = Font ?? "";
			return T;
		}

		private void PlaceText(TPrnTextObj T, double Position, double Top)
		{
			TFontItem F = GetFont(T.Font);
			T.Width = TextWidth(T.Text, F);
			T.Height = FontLineHeight(F);
			double X = DefaultUserLeftMargin + Position;
			if (T.TabAlignment == TTabAlignment.taRight) X -= T.Width;
			else if (T.TabAlignment == TTabAlignment.taCenter) X -= T.Width / 2;
			T.Left = X;
		}

		private void PlaceRow(TRowObj Row)
		{
			if (FPage == null) BeginPage(DefaultPageOrientation);
			switch (FSection)
			{
				case TSection.Header:
					Row.MoveTo(FY); FY += Row.Height; FPage.Header.Add(Row); return;
				case TSection.Footer:
					Row.MoveTo(FY); FY += Row.Height; FPage.Footer.Add(Row); return;
			}
			if (FNoPgBreakDepth > 0)
			{
				FHeldRows.Add(Row);
				return;
			}
			if (FY + Row.Height > FBodyBottom && FPage.Body.Count > 0)
			{
				EndPage();
				BeginPage(FPage.Orientation);
			}
			Row.MoveTo(FY);
			FY += Row.Height;
			FPage.Body.Add(Row);
		}

		private void FlushHeldRows()
		{
			if (FHeldRows.Count == 0) return;
			double Height = 0;
			foreach (TRowObj R in FHeldRows) Height += R.Height;
			if (FPage != null && FY + Height > FBodyBottom && FPage.Body.Count > 0)
			{
				EndPage();
				BeginPage(FPage.Orientation);
			}
			List<TRowObj> Rows = new List<TRowObj>(FHeldRows);
			FHeldRows.Clear();
			foreach (TRowObj R in Rows) PlaceRow(R);
		}

		private void BeginPage(TPrinterOrientation Orientation)
		{
			FPage = new TPage { Number = FPageColl.Count + 1, Orientation = Orientation, Width = PageWidth(Orientation), Height = Orientation == TPrinterOrientation.poLandscape ? cA4Width : cA4Height };
			FPageColl.Add(FPage);
			List<TPrnObj> Pending = new List<TPrnObj>(FRowItems);
			FRowItems.Clear();
			// The footer's height: it is printed once aside (its rows dropped) to find where the body must end.
			FSection = TSection.Footer;
			FY = 0;
			Footer(FPage.Number);
			if (FRowItems.Count > 0) NewRow(TRowSpacing.rsSingle);
			double FooterHeight = FY;
			FPage.Footer.Clear();
			FSection = TSection.Header;
			FY = DefaultUserTopMargin;
			Header(FPage.Number);
			if (FRowItems.Count > 0) NewRow(TRowSpacing.rsSingle);
			FSection = TSection.Body;
			FBodyBottom = FPage.Height - DefaultUserBottomMargin - FooterHeight;
			FRowItems.AddRange(Pending);
		}

		private void EndPage()
		{
			if (FPage == null) return;
			List<TPrnObj> Pending = new List<TPrnObj>(FRowItems);
			FRowItems.Clear();
			FSection = TSection.Footer;
			FY = FBodyBottom;
			Footer(FPage.Number);
			if (FRowItems.Count > 0) NewRow(TRowSpacing.rsSingle);
			FSection = TSection.Body;
			FRowItems.AddRange(Pending);
		}

		private static IEnumerable<TRowObj> AllRows(TPage P)
		{
			foreach (TRowObj R in P.Header) yield return R;
			foreach (TRowObj R in P.Body) yield return R;
			foreach (TRowObj R in P.Footer) yield return R;
		}

		private static double PageWidth(TPrinterOrientation Orientation)
		{
			return Orientation == TPrinterOrientation.poLandscape ? cA4Height : cA4Width;
		}

		/// <summary>The font with this id in the font list, else DefaultFont.</summary>
		public TFontItem GetFont(string Id)
		{
			return FontList.Find(Id ?? "") ?? DefaultFont;
		}

		/// <summary>A System.Drawing font of the font item (its size in points, its styles).</summary>
		public static Font MakeFont(TFontItem F)
		{
			FontStyle S = ((F.Style & TFontStyles.fsBold) != 0 ? FontStyle.Bold : 0) | ((F.Style & TFontStyles.fsItalic) != 0 ? FontStyle.Italic : 0)
				| ((F.Style & TFontStyles.fsUnderline) != 0 ? FontStyle.Underline : 0) | ((F.Style & TFontStyles.fsStrikeOut) != 0 ? FontStyle.Strikeout : 0);
			return new Font(string.IsNullOrEmpty(F.Name) ? "Arial" : F.Name, F.Size > 0 ? F.Size : 10, S, GraphicsUnit.Point);
		}

		private static Graphics Measure
		{
			get
			{
				if (FMeasure == null)
				{
					FMeasure = Graphics.FromImage(new Bitmap(1, 1));
					FMeasure.PageUnit = GraphicsUnit.Pixel;
				}
				return FMeasure;
			}
		}

		/// <summary>The width of Text in the font, in mm.</summary>
		public static double TextWidth(string Text, TFontItem F)
		{
			if (string.IsNullOrEmpty(Text)) return 0;
			using (Font Fnt = MakeFont(F))
				return Measure.MeasureString(Text, Fnt, PointF.Empty, StringFormat.GenericTypographic).Width * 25.4 / Measure.DpiX;
		}

		/// <summary>The line height of the font, in mm.</summary>
		public static double FontLineHeight(TFontItem F)
		{
			using (Font Fnt = MakeFont(F))
				return Fnt.GetHeight(Measure) * 25.4 / Measure.DpiY;
		}
	}
}
