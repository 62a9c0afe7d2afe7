// PdfGeneratorUnit (not in the tree): the PDF export generator of the report generator: the reports printed during an
// export job (TReportGeneratorManager.StartExportJob(TPdfGenerator.Id(), options) ... EndExportJob) become the pages of
// one PDF file (over the NuGet package PdfSharpCore), each report bookmarked by its outline path; the file is shown
// afterwards when the settings ask for it.
using System.Collections.Generic;
using System.Diagnostics;
using CyveviaReportUnit;
using FrameTypesUnit;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using ReportGeneratorManagerUnit;

namespace PdfGeneratorUnit
{
	[Elrevia.Delphi.TUnitName("PdfGeneratorUnit")]
	public partial class TPdfExportOptions
	{
		public PdfExportSettingsUnit.TPdfExportSettings ExportSettings;
		public TPdfExportOptions(PdfExportSettingsUnit.TPdfExportSettings ExportSettings) { this.ExportSettings = ExportSettings; }
		public void Free() { }
	}

	[Elrevia.Delphi.TUnitName("PdfGeneratorUnit")]
	public partial class TPdfGenerator : IReportExportGenerator
	{
		private TPdfExportOptions FOptions;
		private PdfDocument FDocument;

		static TPdfGenerator()
		{
			TReportGeneratorManager.RegisterGenerator(Id(), () => new TPdfGenerator());
		}

		/// <summary>The generator's id for TReportGeneratorManager.StartExportJob.</summary>
		public static string Id() { return "PDF"; }

		public bool StartJob(object Options)
		{
			FOptions = Options as TPdfExportOptions;
			if (FOptions == null || FOptions.ExportSettings == null || string.IsNullOrEmpty(FOptions.ExportSettings.FileName)) return false;
			FDocument = new PdfDocument();
			return true;
		}

		public void AddReport(TCyveviaReport Report)
		{
			PdfPage First = null;
			foreach (TPage Page in Report.PageColl)
			{
				PdfPage P = FDocument.AddPage();
				P.Width = XUnit.FromMillimeter(Page.Width);
				P.Height = XUnit.FromMillimeter(Page.Height);
				if (First == null) First = P;
				using (XGraphics G = XGraphics.FromPdfPage(P))
					DrawPage(G, Report, Page);
			}
			if (First == null) return;
			PdfOutlineCollection Outlines = FDocument.Outlines;
			foreach (string Caption in Report.get_OutlinePath())
			{
				PdfOutline Outline = null;
				foreach (PdfOutline O in Outlines) if (O.Title == Caption) Outline = O;
				if (Outline == null) Outline = Outlines.Add(Caption ?? "", First, false);
				Outlines = Outline.Outlines;
			}
		}

		public void EndJob()
		{
			string FileName = FOptions.ExportSettings.FileName;
			if (FDocument.PageCount > 0) FDocument.Save(FileName);
			FDocument.Dispose();
			FDocument = null;
			if (FOptions.ExportSettings.ViewFile && System.IO.File.Exists(FileName))
				Process.Start(new ProcessStartInfo(FileName) { UseShellExecute = true });
		}

		private static double Pt(double Mm) { return XUnit.FromMillimeter(Mm).Point; }

		/// <summary>Draws a laid-out page (mm from the paper's corner): frame cells, pictures, texts.</summary>
		private static void DrawPage(XGraphics G, TCyveviaReport Report, TPage Page)
		{
			XPen Pen = new XPen(XColors.Black, 0.5);
			foreach (List<TRowObj> Rows in new[] { Page.Header, Page.Body, Page.Footer })
				foreach (TRowObj Row in Rows)
					foreach (TPrnObj O in Row.ColumnColl)
					{
						TPrnFrameObj F = O as TPrnFrameObj;
						if (F != null)
						{
							double X = Pt(F.Left), Y = Pt(F.Top), W = Pt(F.Width), H = Pt(F.Height);
							if (F.GrayBackground > 0)
							{
								int Level = 255 - 255 * System.Math.Min(F.GrayBackground, 100) / 100;
								G.DrawRectangle(new XSolidBrush(XColor.FromArgb(Level, Level, Level)), X, Y, W, H);
							}
							if ((F.Borders & TBorderSet.brLeft) != 0) G.DrawLine(Pen, X, Y, X, Y + H);
							if ((F.Borders & TBorderSet.brTop) != 0) G.DrawLine(Pen, X, Y, X + W, Y);
							if ((F.Borders & TBorderSet.brRight) != 0) G.DrawLine(Pen, X + W, Y, X + W, Y + H);
							if ((F.Borders & TBorderSet.brBottom) != 0) G.DrawLine(Pen, X, Y + H, X + W, Y + H);
						}
						TPrnPictureObj Pic = O as TPrnPictureObj;
						if (Pic != null && Pic.Picture != null)
						{
							byte[] Png;
							using (System.IO.MemoryStream Stream = new System.IO.MemoryStream())
							{
								Pic.Picture.Save(Stream, System.Drawing.Imaging.ImageFormat.Png);
								Png = Stream.ToArray();
							}
							using (XImage Image = XImage.FromStream(() => new System.IO.MemoryStream(Png)))
								G.DrawImage(Image, Pt(Pic.Left), Pt(Pic.Top), Pt(Pic.Width), Pt(Pic.Height));
						}
						TPrnTextObj T = O as TPrnTextObj;
						if (T != null && T.Text.Length > 0)
						{
							ReportCommonUnit.TFontItem Item = Report.GetFont(T.Font);
							XFontStyle Style = ((Item.Style & Elrevia.Vcl.TFontStyles.fsBold) != 0 ? XFontStyle.Bold : 0) | ((Item.Style & Elrevia.Vcl.TFontStyles.fsItalic) != 0 ? XFontStyle.Italic : 0)
								| ((Item.Style & Elrevia.Vcl.TFontStyles.fsUnderline) != 0 ? XFontStyle.Underline : 0);
							int C = (int)Item.Color;
							XColor Color = C < 0 ? XColors.Black : XColor.FromArgb(C & 0xFF, (C >> 8) & 0xFF, (C >> 16) & 0xFF);
							G.DrawString(T.Text, new XFont(string.IsNullOrEmpty(Item.Name) ? "Arial" : Item.Name, Item.Size > 0 ? Item.Size : 10, Style), new XSolidBrush(Color), Pt(T.Left), Pt(T.Top), XStringFormats.TopLeft);
						}
					}
		}
	}
}
