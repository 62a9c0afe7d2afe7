// What a graph shows (GraphDataCarrierBaseUnit.TDataCarrierForGraph, GraphDotNetImplementationAssembly
// GraphDataCarrier): titles, sizes, colours, style, the data series and the trend lines.
// The title alignments (WPF's TextAlignment) are kept as numbers: where WPF is missing (Mono) the carrier still loads.
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using GraphDotNetImplementationAssembly;
using GraphUtilityTypesUnit;

namespace GraphDataCarrierBaseUnit
{
	public partial class TDataCarrierForGraph
	{
		public string GraphTitle = "";
		public Font GraphTitleFont = new Font("Arial", 12, System.Drawing.FontStyle.Bold);
		int FTitleAlignment = (int)TextAlignment.Center;
		public TextAlignment TitleAlignment { get { return (TextAlignment)FTitleAlignment; } set { FTitleAlignment = (int)value; } }
		public System.Drawing.Color TitleColor = System.Drawing.Color.Black;
		public System.Drawing.Color TitleColorTo = System.Drawing.Color.Black;
		public TGradientDirection TitleGradientDirection;
		public TTitlePos TitlePosition = TTitlePos.tpTop;
		public string GraphFootTitle = "";
		public Font GraphFootTitleFont = new Font("Arial", 9);
		int FSubTitleAlignment = (int)TextAlignment.Center;
		public TextAlignment SubTitleAlignment { get { return (TextAlignment)FSubTitleAlignment; } set { FSubTitleAlignment = (int)value; } }
		public System.Drawing.Color SubTitleColor = System.Drawing.Color.Black;
		public System.Drawing.Color SubTitleColorTo = System.Drawing.Color.Black;
		public TGradientDirection SubTitleGradientDirection;
		public TTitlePos SubTitlePosition = TTitlePos.tpBottom;
		public int GraphWidth = 600;
		public int GraphHeight = 400;
		public double Dpi = 96;
		public System.Drawing.Color BackgrColor = System.Drawing.Color.White;
		public System.Drawing.Color BackgrColorTo = System.Drawing.Color.White;
		public TGradientType BackgrGrType;
		public string XAxisTitle = "";
		public string YAxisTitle = "";
		public Font XAxisTitleFont = new Font("Arial", 9);
		public Font YAxisTitleFont = new Font("Arial", 9);
		public string[] XAxisValues = new string[0];
		public TYAxisPos YAxisPosition;
		public bool ShowVGrid;
		public bool ShowHGrid = true;
		public bool ShowLegend = true;
		public TLegendPos LegendPos = TLegendPos.lpBottom;
		public bool GraphIn3D;
		public TGraphStyle GraphStyle = TGraphStyle.gtGroupColumn;
		public TColorSet ColorSet;
		public bool UseGradient = true;
		public double BubbleSizeMin = 5;
		public double BubbleSizeMax = 30;

		protected readonly List<object> FSeries = new List<object>();
		protected readonly List<object> FSpecialCurves = new List<object>();

		public int NoOfSeries() { return FSeries.Count; }
		public object GetSerie(int AIndex) { return FSeries[AIndex]; }
		public int GetNumberOfSpecialCurves() { return FSpecialCurves.Count; }
		public object GetSpecialCurve(int AIndex) { return FSpecialCurves[AIndex]; }
	}

	public static class TDataCarrierForGraphHelper
	{
		/// <summary>Delphi's Free: nothing to release, and a nil carrier may be freed too (TKeyRatio_Frame frees the
		/// graph frame's carrier, none the first time, before it gives a new one).</summary>
		public static void Free(this TDataCarrierForGraph Self)
		{
		}
	}
}

namespace GraphSeriesBaseUnit
{
	/// <summary>A series of a graph, named by its description in the legend.</summary>
	public class GraphSeriesBase
	{
		public string Name = "";
		public string Description = "";
	}
}

namespace GraphDotNetImplementationAssembly
{
	public enum GraphFileFormat { gffPNG, gffBMP }

	public enum GraphTrendTypes { gttPolynom, gttExponent, gttLogarithmic, gttPower, gttFourier, gttMinX, gttMinY, gttMaxX, gttMaxY, gttAverageX, gttAverageY, Wave }

	public class GraphSeries : GraphSeriesBaseUnit.GraphSeriesBase
	{
		public double[] YData = new double[0];
	}

	public class GraphSeriesBubble : GraphSeries
	{
		public double[] BubbleSizeData = new double[0];
	}

	public class GraphSeriesCandle : GraphSeriesBaseUnit.GraphSeriesBase
	{
		public double[] XValues = new double[0];
		public double[] CandleHiData = new double[0];
		public double[] CandleLowData = new double[0];
		public double[] CandleOpenData = new double[0];
		public double[] CandleCloseData = new double[0];
	}

	public class GraphSeriesGantt : GraphSeriesBaseUnit.GraphSeriesBase
	{
		public double[] GanttHiData = new double[0];
		public double[] GanttLowData = new double[0];
	}

	/// <summary>A trend line through the points (XValues, YValues), fitted as TrendType says with Order.</summary>
	public class GraphTrend
	{
		public string Description = "";
		public int Order;
		public double[] XValues = new double[0];
		public double[] YValues = new double[0];
		public GraphTrendTypes TrendType;
	}

	public class GraphDataCarrier : GraphDataCarrierBaseUnit.TDataCarrierForGraph
	{
		/// <summary>Sets the values of the series named AName, adding it when new; the legend shows ADescription, or the name when that is blank.</summary>
		public void SetDataSerie(string AName, string ADescription, double[] AValues)
		{
			GraphSeries Series = (GraphSeries)FSeries.Find(S => S is GraphSeries && ((GraphSeries)S).Name == AName);
			if (Series == null)
			{
				Series = new GraphSeries { Name = AName };
				FSeries.Add(Series);
			}
			Series.Description = string.IsNullOrWhiteSpace(ADescription) ? AName : ADescription;
			Series.YData = AValues ?? new double[0];
		}

		/// <summary>Adds a trend line through AYValues at x = 0, 1, 2...; ASerieIndex is the series it belongs to.</summary>
		public void AddTrend(string ADescription, int ASerieIndex, double[] AYValues, int AOrder, GraphTrendTypes ATrendType)
		{
			double[] X = new double[AYValues == null ? 0 : AYValues.Length];
			for (int I = 0; I < X.Length; I++)
				X[I] = I;
			FSpecialCurves.Add(new GraphTrend { Description = ADescription, Order = AOrder, XValues = X, YValues = AYValues ?? new double[0], TrendType = ATrendType });
		}

		/// <summary>Adds a trend line through the points (AXValues, AYValues).</summary>
		public void AddTrend(string ADescription, double[] AXValues, double[] AYValues, int AOrder, GraphTrendTypes ATrendType)
		{
			FSpecialCurves.Add(new GraphTrend { Description = ADescription, Order = AOrder, XValues = AXValues ?? new double[0], YValues = AYValues ?? new double[0], TrendType = ATrendType });
		}

		/// <summary>Whether the legend is drawn (the carrier's ShowLegend).</summary>
		public bool LegendVisible { get { return ShowLegend; } set { ShowLegend = value; } }
	}

	public interface IGraphComponent
	{
		void SetData(GraphDataCarrier dataCarrier);
		bool GetChartAsFile(string fileName, GraphFileFormat fileFormat);
		object GetChartAsCanvas();
		object GetChartAsImageObject();
		void ShowGraphAsDlg();
	}

	public interface IGraphFactory
	{
		IGraphComponent NewGraphInstance();
	}

	/// <summary>A graph: its data carrier and the component that draws it to a file.</summary>
	public class GraphModule : GraphModuleBaseUnit.TGraphModuleBase
	{
		private IGraphComponent FComponent;
		private GraphDataCarrier FDataCarrier;
		protected override GraphDataCarrierBaseUnit.TDataCarrierForGraph Carrier { get { return FDataCarrier; } }

		public void Init()
		{
			FComponent = GraphComponentAssembly.GraphBitmapComponent.WpfMissing ? new GraphComponentAssembly.GraphBitmapComponent() : WpfComponent();
			FDataCarrier = new GraphDataCarrier();
		}

		/// <summary>The WPF component (made apart, so that where WPF is missing nothing loads it).</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static IGraphComponent WpfComponent() { return new GraphComponentAssembly.GraphFactory().NewGraphInstance(); }

		public GraphDataCarrier GetDataCarrier() { return FDataCarrier; }
		public void SetDataCarrier(GraphDataCarrier ADataCarrier) { FDataCarrier = ADataCarrier; }
		public override void SetDataCarrier(GraphDataCarrierBaseUnit.TDataCarrierForGraph ADataCarrier, bool CallerOwnsCarrier) { FDataCarrier = (GraphDataCarrier)ADataCarrier; }

		public void AddDataSerie(string AName, string ADescription, double[] AValues)
		{
			FDataCarrier.SetDataSerie(AName, ADescription, AValues);
		}

		/// <summary>Draws the graph into the file: a .bmp file as a bitmap, any other as PNG.</summary>
		public bool GetGraphAsFile(string AFileName)
		{
			FComponent.SetData(FDataCarrier);
			bool Bmp = string.Equals(System.IO.Path.GetExtension(AFileName), ".bmp", System.StringComparison.OrdinalIgnoreCase);
			return FComponent.GetChartAsFile(AFileName, Bmp ? GraphFileFormat.gffBMP : GraphFileFormat.gffPNG);
		}
	}
}
