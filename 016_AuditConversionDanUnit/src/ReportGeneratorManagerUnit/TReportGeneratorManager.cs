// ReportGeneratorManagerUnit (not in the tree): the report generator the application prints and previews its reports
// with. A report (IRendableReportData: a CyveviaReportUnit.TCyveviaReport) is laid out (InitReport) and its pages drawn
// on the chosen printer (System.Drawing.Printing) or in a print preview; between StartExportJob and EndExportJob the
// reports printed go to the export generator instead (e.g. PdfGeneratorUnit.TPdfGenerator, one file for the job).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using CyveviaReportUnit;
using FrameTypesUnit;
using ReportTypesUnit;

namespace ReportGeneratorManagerUnit
{
	/// <summary>A generator reports can be exported with (StartExportJob names it by its Id).</summary>
	public interface IReportExportGenerator
	{
		/// <summary>Starts a job with the generator's options; false when the job cannot start (e.g. no file chosen).</summary>
		bool StartJob(object Options);
		void AddReport(TCyveviaReport Report);
		void EndJob();
	}

	[Elrevia.Delphi.TUnitName("ReportGeneratorManagerUnit")]
	public partial class TReportGeneratorManager
	{
		private static TReportGeneratorManager FInstance;
		private static readonly Dictionary<string, Func<IReportExportGenerator>> FGenerators = new Dictionary<string, Func<IReportExportGenerator>>();
		private readonly PrinterSettings FPrinterSettings = new PrinterSettings();
		private IReportExportGenerator FExportJob;

		public static TReportGeneratorManager GetInstance()
		{
			return FInstance ?? (FInstance = new TReportGeneratorManager());
		}

		/// <summary>Makes a generator known under its id (the generators register themselves).</summary>
		public static void RegisterGenerator(string Id, Func<IReportExportGenerator> Create)
		{
			FGenerators[Id] = Create;
		}

		/// <summary>The name of the printer reports are printed on.</summary>
		public string GetPrinterName()
		{
			return FPrinterSettings.PrinterName;
		}

		/// <summary>Lets the user choose the printer (and its settings) reports are printed on.</summary>
		public void DoShowPrinterSettingsDialogEvent()
		{
			using (PrintDialog Dialog = new PrintDialog { PrinterSettings = FPrinterSettings, UseEXDialog = true })
				Dialog.ShowDialog();
		}

		/// <summary>Starts an export job with the generator of that id: the reports printed until EndExportJob go to it.</summary>
		public bool StartExportJob(string GeneratorId, object Options)
		{
			Func<IReportExportGenerator> Create;
			if (!FGenerators.TryGetValue(GeneratorId, out Create)) return false;
			IReportExportGenerator Job = Create();
			if (!Job.StartJob(Options)) return false;
			FExportJob = Job;
			return true;
		}

		public void EndExportJob()
		{
			IReportExportGenerator Job = FExportJob;
			FExportJob = null;
			if (Job != null) Job.EndJob();
		}

		/// <summary>Lays the report out and prints it on the printer (or adds it to the export job running).</summary>
		public void Print(IRendableReportData Report, Type Generator = null)
		{
			TCyveviaReport R = Layout(Report);
			if (R == null) return;
			if (FExportJob != null)
			{
				FExportJob.AddReport(R);
				return;
			}
			using (PrintDocument Document = MakeDocument(R))
				Document.Print();
		}

		/// <summary>Lays the report out and shows it in a print preview (from which the user can print it).</summary>
		public void Preview(IRendableReportData Report)
		{
			TCyveviaReport R = Layout(Report);
			if (R == null) return;
			using (PrintDocument Document = MakeDocument(R))
			using (PrintPreviewDialog Dialog = new PrintPreviewDialog { Document = Document, UseAntiAlias = true, Text = R.Title })
			{
				Dialog.WindowState = FormWindowState.Maximized;
				Dialog.ShowDialog();
			}
		}

		private static TCyveviaReport Layout(IRendableReportData Report)
		{
			if (Report == null) return null;
			Report.InitReport();
			return Report as TCyveviaReport;
		}

		private PrintDocument MakeDocument(TCyveviaReport Report)
		{
			PrintDocument Document = new PrintDocument { PrinterSettings = (PrinterSettings)FPrinterSettings.Clone(), DocumentName = Report.Title };
			int PageIndex = 0;
			Document.BeginPrint += (s, e) => PageIndex = 0;
			Document.QueryPageSettings += (s, e) =>
			{
				if (PageIndex < Report.PageColl.Count)
					e.PageSettings.Landscape = Report.PageColl[PageIndex].Orientation == Elrevia.Vcl.TPrinterOrientation.poLandscape;
			};
			Document.PrintPage += (s, e) =>
			{
				if (PageIndex < Report.PageColl.Count)
				{
					// The page's coordinates are from the paper's corner; the printer's graphics start at its printable area.
					e.Graphics.PageUnit = GraphicsUnit.Pixel;
					if (!Document.PrintController.IsPreview)
						e.Graphics.TranslateTransform(-e.PageSettings.HardMarginX * e.Graphics.DpiX / 100, -e.PageSettings.HardMarginY * e.Graphics.DpiY / 100);
					DrawPage(e.Graphics, Report, Report.PageColl[PageIndex]);
				}
				PageIndex++;
				e.HasMorePages = PageIndex < Report.PageColl.Count;
			};
			return Document;
		}

		/// <summary>Draws a laid-out page on G (in pixels of its resolution, origin the paper's corner): frame cells, pictures, texts.</summary>
		public static void DrawPage(Graphics G, TCyveviaReport Report, TPage Page)
		{
			G.PageUnit = GraphicsUnit.Pixel;
			float Kx = G.DpiX / 25.4f, Ky = G.DpiY / 25.4f;
			foreach (List<TRowObj> Rows in new[] { Page.Header, Page.Body, Page.Footer })
				foreach (TRowObj Row in Rows)
					foreach (TPrnObj O in Row.ColumnColl)
					{
						float X = (float)O.Left * Kx, Y = (float)O.Top * Ky, W = (float)O.Width * Kx, H = (float)O.Height * Ky;
						TPrnFrameObj F = O as TPrnFrameObj;
						if (F != null)
						{
							if (F.GrayBackground > 0)
							{
								int Level = 255 - 255 * Math.Min(F.GrayBackground, 100) / 100;
								using (SolidBrush B = new SolidBrush(Color.FromArgb(Level, Level, Level))) G.FillRectangle(B, X, Y, W, H);
							}
							using (Pen P = new Pen(Color.Black, Math.Max(1, 0.2f * Kx)))
							{
								if ((F.Borders & TBorderSet.brLeft) != 0) G.DrawLine(P, X, Y, X, Y + H);
								if ((F.Borders & TBorderSet.brTop) != 0) G.DrawLine(P, X, Y, X + W, Y);
								if ((F.Borders & TBorderSet.brRight) != 0) G.DrawLine(P, X + W, Y, X + W, Y + H);
								if ((F.Borders & TBorderSet.brBottom) != 0) G.DrawLine(P, X, Y + H, X + W, Y + H);
							}
						}
						TPrnPictureObj Pic = O as TPrnPictureObj;
						if (Pic != null && Pic.Picture != null)
							G.DrawImage(Pic.Picture, X, Y, W, H);
						TPrnTextObj T = O as TPrnTextObj;
						if (T != null && T.Text.Length > 0)
						{
							ReportCommonUnit.TFontItem Item = Report.GetFont(T.Font);
							int C = (int)Item.Color;
							using (Font Pt = TCyveviaReport.MakeFont(Item))
							using (Font Fnt = new Font(Pt.FontFamily, Pt.SizeInPoints * G.DpiY / 72, Pt.Style, GraphicsUnit.Pixel))
							using (SolidBrush B = new SolidBrush(C < 0 ? Color.Black : Color.FromArgb(C & 0xFF, (C >> 8) & 0xFF, (C >> 16) & 0xFF)))
								G.DrawString(T.Text, Fnt, B, X, Y, StringFormat.GenericTypographic);
						}
					}
		}
	}
}
