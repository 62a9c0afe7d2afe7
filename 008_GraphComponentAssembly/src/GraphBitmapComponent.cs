// Stand-in of the WPF chart component (GraphComponent over ComponentOne's C1Chart) where WPF cannot run (Mono): the
// graph module's carrier drawn with System.Drawing into a PNG or BMP file: the title, the series as lines over the x
// values, the trend lines through their points, the axis titles and, when shown, the legend.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using GraphDotNetImplementationAssembly;

namespace GraphComponentAssembly
{
	internal class GraphBitmapComponent : IGraphComponent
	{
		static readonly Color[] Colors = { Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.DarkOrange, Color.MediumPurple, Color.Gray };
		GraphDataCarrier FData;

		/// <summary>Whether WPF's assemblies can be loaded here (the WPF component draws then).</summary>
		public static bool WpfMissing { get { return Type.GetType("System.Windows.Controls.Canvas, PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35") == null; } }

		public void SetData(GraphDataCarrier dataCarrier) { FData = dataCarrier; }

		public bool GetChartAsFile(string fileName, GraphFileFormat fileFormat)
		{
			using (Bitmap Bmp = (Bitmap)GetChartAsImageObject())
				Bmp.Save(fileName, fileFormat == GraphFileFormat.gffBMP ? ImageFormat.Bmp : ImageFormat.Png);
			return true;
		}

		public object GetChartAsCanvas() { return GetChartAsImageObject(); }

		public object GetChartAsImageObject()
		{
			double Scale = FData.Dpi / 96;
			int W = Math.Max(1, (int)Math.Round(FData.GraphWidth * Scale)), H = Math.Max(1, (int)Math.Round(FData.GraphHeight * Scale));
			Bitmap Result = new Bitmap(W, H);
			Result.SetResolution((float)FData.Dpi, (float)FData.Dpi);
			using (Graphics G = Graphics.FromImage(Result))
			using (Font Small = new Font("Arial", 8f))
			{
				G.Clear(FData.BackgrColor);
				G.DrawString(FData.GraphTitle, FData.GraphTitleFont, new SolidBrush(FData.TitleColor), 4, 2);
				Rectangle Plot = new Rectangle(W / 10, H / 8, W * 8 / 10, H * 6 / 10);
				double Min = 0, Max = 0;
				int Points = FData.XAxisValues.Length;
				for (int S = 0; S < FData.NoOfSeries(); S++)
					foreach (double V in ((GraphSeries)FData.GetSerie(S)).YData) { Min = Math.Min(Min, V); Max = Math.Max(Max, V); Points = Math.Max(Points, ((GraphSeries)FData.GetSerie(S)).YData.Length); }
				for (int T = 0; T < FData.GetNumberOfSpecialCurves(); T++)
					foreach (double V in ((GraphTrend)FData.GetSpecialCurve(T)).YValues) { Min = Math.Min(Min, V); Max = Math.Max(Max, V); }
				if (Max == Min) Max = Min + 1;
				Func<double, float> X = I => Plot.Left + (float)(Points > 1 ? I * Plot.Width / (Points - 1) : Plot.Width / 2);
				Func<double, float> Y = V => Plot.Bottom - (float)((V - Min) * Plot.Height / (Max - Min));
				G.DrawRectangle(Pens.Black, Plot);
				G.DrawLine(Pens.Gray, Plot.Left, Y(0), Plot.Right, Y(0));
				G.DrawString(Max.ToString("0.##"), Small, Brushes.Black, 2, Plot.Top);
				G.DrawString(Min.ToString("0.##"), Small, Brushes.Black, 2, Plot.Bottom - 12);
				for (int I = 0; I < FData.XAxisValues.Length; I++)
					G.DrawString(FData.XAxisValues[I], Small, Brushes.Black, X(I) - 12, Plot.Bottom + 2);
				G.DrawString(FData.XAxisTitle, FData.XAxisTitleFont, Brushes.Black, Plot.Left, Plot.Bottom + 18);
				G.DrawString(FData.YAxisTitle, FData.YAxisTitleFont, Brushes.Black, 2, Plot.Top - 16);
				for (int S = 0; S < FData.NoOfSeries(); S++)
				{
					GraphSeries Series = (GraphSeries)FData.GetSerie(S);
					using (Pen P = new Pen(Colors[S % Colors.Length], 2))
						for (int I = 1; I < Series.YData.Length; I++)
							G.DrawLine(P, X(I - 1), Y(Series.YData[I - 1]), X(I), Y(Series.YData[I]));
					if (FData.ShowLegend)
						G.DrawString(Series.Description, Small, new SolidBrush(Colors[S % Colors.Length]), Plot.Left + S * 120, H - 16);
				}
				for (int T = 0; T < FData.GetNumberOfSpecialCurves(); T++)
				{
					GraphTrend Trend = (GraphTrend)FData.GetSpecialCurve(T);
					for (int I = 1; I < Math.Min(Trend.XValues.Length, Trend.YValues.Length); I++)
						G.DrawLine(Pens.DimGray, X(Trend.XValues[I - 1]), Y(Trend.YValues[I - 1]), X(Trend.XValues[I]), Y(Trend.YValues[I]));
				}
			}
			return Result;
		}

		public void ShowGraphAsDlg() { }
	}
}
