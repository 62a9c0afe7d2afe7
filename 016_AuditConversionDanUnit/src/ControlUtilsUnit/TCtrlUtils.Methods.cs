// The control helpers of unit ControlUtilsUnit (not in the tree; TCtrlUtils.cs holds only its class reference): fitting a
// grid's columns to a new width, and showing the small HTML of the checklist answers (<b>, <i>, <u>, <br>) in a rich edit.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlUtilsUnit
{
	public partial class TCtrlUtils
	{
		public partial class CtrlUtilsFactory
		{
			/// <summary>The class reference the callers pass as Self.</summary>
			public static CtrlUtilsFactory Endless2;
		}

		/// <summary>The width of a vertical scroll bar.</summary>
		public static int GetScrollWidth(CtrlUtilsFactory Self)
		{
			return SystemInformation.VerticalScrollBarWidth;
		}

		/// <summary>The grid gets NewWidth; column StretchCol takes what the other visible columns and a scroll bar leave.</summary>
		public static void UpdateEndlessControlWidth(CtrlUtilsFactory Self, MvEndlessControlUnit.TMvEndless Endless, int NewWidth, int StretchCol)
		{
			Endless.Width = NewWidth;
			if (StretchCol >= Endless.Columns.Count) return;
			int Rest = Endless.ClientSize.Width - GetScrollWidth(Self);
			for (int I = 0; I < Endless.Columns.Count; I++)
				if (I != StretchCol && Endless.Columns.get_List(I).Visible) Rest -= Endless.Columns.get_List(I).Width + 1;
			Endless.Columns.get_List(StretchCol).Width = Math.Max(0, Rest - 1);
			Endless.Invalidate();
		}

		/// <summary>As UpdateEndlessControlWidth for a string grid (its column widths, one pixel of grid line each).</summary>
		public static void UpdateStringGridControlWidth(CtrlUtilsFactory Self, Elrevia.Vcl.TStringGrid Grid, int NewWidth, int StretchCol)
		{
			Grid.Width = NewWidth;
			if (StretchCol >= Grid.ColCount) return;
			int Rest = Grid.ClientSize.Width - GetScrollWidth(Self);
			for (int I = 0; I < Grid.ColCount; I++)
				if (I != StretchCol) Rest -= Grid.get_ColWidths(I) + 1;
			Grid.set_ColWidths(StretchCol, Math.Max(0, Rest - 1));
		}

		/// <summary>The rich edit shows Html in FontSize points: <b>, <i>, <u> switch bold, italic, underline; <br> and
		/// line ends break the line; other tags are dropped, &amp;lt; &amp;gt; &amp;amp; &amp;nbsp; are read.</summary>
		public static void SetRichEditFromHtml(CtrlUtilsFactory Self, Elrevia.Vcl.TCustomRichEdit RichEdit, int FontSize, string Html)
		{
			RichEdit.Clear();
			FontStyle Style = FontStyle.Regular;
			string S = (Html ?? "").Replace("\r\n", "\n");
			int I = 0;
			while (I < S.Length)
			{
				int Tag = S.IndexOf('<', I);
				int End = Tag < 0 ? -1 : S.IndexOf('>', Tag);
				if (Tag < 0 || End < 0) { Append(RichEdit, S.Substring(I), FontSize, Style); break; }
				Append(RichEdit, S.Substring(I, Tag - I), FontSize, Style);
				string Name = S.Substring(Tag + 1, End - Tag - 1).Trim().ToLowerInvariant();
				bool Closing = Name.StartsWith("/");
				if (Closing) Name = Name.Substring(1);
				FontStyle F = Name == "b" || Name == "strong" ? FontStyle.Bold : Name == "i" || Name == "em" ? FontStyle.Italic : Name == "u" ? FontStyle.Underline : FontStyle.Regular;
				if (F != FontStyle.Regular) Style = Closing ? Style & ~F : Style | F;
				else if (Name.TrimEnd('/', ' ') == "br") Append(RichEdit, "\n", FontSize, Style);
				I = End + 1;
			}
			RichEdit.SelectionStart = 0;
		}

		static void Append(Elrevia.Vcl.TCustomRichEdit RichEdit, string Text, int FontSize, FontStyle Style)
		{
			if (Text.Length == 0) return;
			Text = Text.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&nbsp;", " ").Replace("&amp;", "&");
			RichEdit.SelectionStart = RichEdit.TextLength;
			RichEdit.SelectionLength = 0;
			RichEdit.SelectionFont = new Font(((RichTextBox)RichEdit).Font.FontFamily, FontSize, Style);
			RichEdit.SelectedText = Text;
		}
	}
}
