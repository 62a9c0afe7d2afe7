// ExportAsRtfUnit (not in the tree): a laid-out report (InitReport done) written as an RTF file, e.g. to become a word
// processor document: the first page's header, the rows of every page's body, the first page's footer (as the tree's
// spreadsheet export does); each row a paragraph of its row height, its texts at tab stops where they were printed
// (left, right or centred), in their fonts. Row frames are not written.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using CyveviaReportUnit;
using ReportCommonUnit;
using ReportTypesUnit;

namespace ExportAsRtfUnit
{
	[Elrevia.Delphi.TUnitName("ExportAsRtfUnit")]
	public static partial class TExportRtf
	{
		private const double cTwipsPerMm = 1440 / 25.4;

		public static void SendAllPagesToRtfFile(IRendableReportContainer ReportContainer, string FileName)
		{
			TCyveviaReport Report = ReportContainer as TCyveviaReport;
			List<TRowObj> Rows = new List<TRowObj>();
			if (Report != null && Report.PageColl.Count > 0)
			{
				Rows.AddRange(Report.PageColl[0].Header);
				foreach (TPage Page in Report.PageColl) Rows.AddRange(Page.Body);
				Rows.AddRange(Report.PageColl[0].Footer);
			}
			List<string> Fonts = new List<string>();
			StringBuilder Body = new StringBuilder();
			foreach (TRowObj Row in Rows)
			{
				List<TPrnTextObj> Texts = new List<TPrnTextObj>();
				foreach (TPrnObj O in Row.ColumnColl)
					if (O is TPrnTextObj && ((TPrnTextObj)O).Text.Length > 0) Texts.Add((TPrnTextObj)O);
				Texts.Sort((a, b) => a.Position.CompareTo(b.Position));
				Body.Append(@"\pard\sl-").Append(Twips(Row.Height));
				foreach (TPrnTextObj T in Texts)
					if (T.Position > 0 || T.TabAlignment != TTabAlignment.taLeft)
						Body.Append(T.TabAlignment == TTabAlignment.taRight ? @"\tqr" : T.TabAlignment == TTabAlignment.taCenter ? @"\tqc" : "").Append(@"\tx").Append(Twips(T.Position));
				Body.Append(' ');
				foreach (TPrnTextObj T in Texts)
				{
					TFontItem F = Report.GetFont(T.Font);
					int FontNo = Fonts.IndexOf(F.Name);
					if (FontNo < 0) { Fonts.Add(F.Name); FontNo = Fonts.Count - 1; }
					if (T.Position > 0 || T.TabAlignment != TTabAlignment.taLeft) Body.Append(@"\tab");
					Body.Append(@"{\f").Append(FontNo).Append(@"\fs").Append(F.Size * 2);
					if ((F.Style & Elrevia.Vcl.TFontStyles.fsBold) != 0) Body.Append(@"\b");
					if ((F.Style & Elrevia.Vcl.TFontStyles.fsItalic) != 0) Body.Append(@"\i");
					if ((F.Style & Elrevia.Vcl.TFontStyles.fsUnderline) != 0) Body.Append(@"\ul");
					Body.Append(' ').Append(Escape(T.Text)).Append('}');
				}
				Body.Append(@"\par").AppendLine();
			}
			StringBuilder Rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl");
			if (Fonts.Count == 0) Fonts.Add("Arial");
			for (int i = 0; i < Fonts.Count; i++) Rtf.Append(@"{\f").Append(i).Append(' ').Append(Escape(Fonts[i])).Append(";}");
			Rtf.Append('}').AppendLine();
			if (Report != null)
				Rtf.Append(@"\margl").Append(Twips(Report.DefaultUserLeftMargin)).Append(@"\margr").Append(Twips(Report.DefaultUserRightMargin))
					.Append(@"\margt").Append(Twips(Report.DefaultUserTopMargin)).Append(@"\margb").Append(Twips(Report.DefaultUserBottomMargin)).AppendLine();
			Rtf.Append(Body).Append('}');
			File.WriteAllText(FileName, Rtf.ToString(), Encoding.ASCII);
		}

		private static int Twips(double Mm) { return (int)Math.Round(Mm * cTwipsPerMm); }

		/// <summary>RTF text: \ { } escaped, characters beyond ASCII as \uN?.</summary>
		private static string Escape(string S)
		{
			StringBuilder B = new StringBuilder();
			foreach (char C in S)
			{
				if (C == '\\' || C == '{' || C == '}') B.Append('\\').Append(C);
				else if (C > 127) B.Append(@"\u").Append((short)C).Append('?');
				else B.Append(C);
			}
			return B.ToString();
		}
	}
}
