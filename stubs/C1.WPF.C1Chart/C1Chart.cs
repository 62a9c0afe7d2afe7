// Plain stand-in of the ComponentOne WPF chart (C1.WPF.C1Chart): the chart, its legend, data, axes, series
// and options as the graph component sets them; values are kept, nothing is drawn.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace C1.WPF.C1Chart
{
	public enum ChartType
	{
		Column = 0, Bar = 14, Bubble = 24
	}

	public enum ColorGeneration
	{
		Default, Standard, Office, GrayScale, Apex, Aspect, Civic, Concourse, Equity, Flow, Foundry, Median, Metro,
		Module, Opulent, Oriel, Origin, Paper, Solstice, Technic, Trek, Urban, Verve
	}

	public enum BubbleScale { Area, Radius }
	public enum AxisPosition { Near, Far }
	public enum FitType { Polynom, Exponent, Logarithmic, Power, Fourier, MinX, MinY, MaxX, MaxY, AverageX, AverageY }

	/// <summary>The chart: a dock panel holding its legend; the chart type, palette, data and view are kept.</summary>
	public class C1Chart : DockPanel
	{
		public ChartType ChartType { get; set; }
		public ColorGeneration Palette { get; set; }
		public ChartData Data { get; } = new ChartData();
		public ChartView View { get; } = new ChartView();
	}

	public class C1ChartLegend : ContentControl { }

	public class ChartData
	{
		public object ItemNames { get; set; }
		public ObservableCollection<DataSeries> Children { get; } = new ObservableCollection<DataSeries>();
	}

	public class ChartView
	{
		public Axis AxisX { get; } = new Axis();
		public Axis AxisY { get; } = new Axis();
	}

	public class Axis : Control
	{
		public object Title { get; set; }
		public double MajorGridStrokeThickness { get; set; }
		public AxisPosition Position { get; set; }
	}

	/// <summary>A drawn element of a series (a bar, a point...).</summary>
	public class PlotElement : FrameworkElement
	{
		public Brush Fill { get; set; }
	}

	public class DataSeries : DependencyObject
	{
		public IEnumerable ValuesSource { get; set; }
		public string Label { get; set; }
		/// <summary>Raised when an element of the series is created (never here: nothing is drawn).</summary>
		public event EventHandler PlotElementLoaded;

		protected void OnPlotElementLoaded(PlotElement AElement)
		{
			if (PlotElementLoaded != null)
				PlotElementLoaded(AElement, EventArgs.Empty);
		}
	}

	public class XYDataSeries : DataSeries
	{
		public IEnumerable XValuesSource { get; set; }
	}

	public class BubbleSeries : XYDataSeries
	{
		public IEnumerable SizeValuesSource { get; set; }
	}

	public class HighLowSeries : XYDataSeries
	{
		public IEnumerable HighValuesSource { get; set; }
		public IEnumerable LowValuesSource { get; set; }
	}

	public class HighLowOpenCloseSeries : HighLowSeries
	{
		public IEnumerable OpenValuesSource { get; set; }
		public IEnumerable CloseValuesSource { get; set; }
	}

	public static class BarColumnOptions
	{
		public static readonly DependencyProperty RadiusXProperty = DependencyProperty.RegisterAttached("RadiusX", typeof(double), typeof(BarColumnOptions));
		public static readonly DependencyProperty RadiusYProperty = DependencyProperty.RegisterAttached("RadiusY", typeof(double), typeof(BarColumnOptions));
		public static void SetRadiusX(DependencyObject AObject, double AValue) { AObject.SetValue(RadiusXProperty, AValue); }
		public static void SetRadiusY(DependencyObject AObject, double AValue) { AObject.SetValue(RadiusYProperty, AValue); }
	}

	public static class BubbleOptions
	{
		public static readonly DependencyProperty MaxSizeProperty = DependencyProperty.RegisterAttached("MaxSize", typeof(Size), typeof(BubbleOptions));
		public static readonly DependencyProperty MinSizeProperty = DependencyProperty.RegisterAttached("MinSize", typeof(Size), typeof(BubbleOptions));
		public static readonly DependencyProperty ScaleProperty = DependencyProperty.RegisterAttached("Scale", typeof(BubbleScale), typeof(BubbleOptions));
		public static void SetMaxSize(DependencyObject AObject, Size AValue) { AObject.SetValue(MaxSizeProperty, AValue); }
		public static void SetMinSize(DependencyObject AObject, Size AValue) { AObject.SetValue(MinSizeProperty, AValue); }
		public static void SetScale(DependencyObject AObject, BubbleScale AValue) { AObject.SetValue(ScaleProperty, AValue); }
	}
}

namespace C1.WPF.C1Chart.Extended
{
	/// <summary>A trend line fitted through the given points.</summary>
	public class TrendLine : XYDataSeries
	{
		public int Order { get; set; }
		public FitType FitType { get; set; }
	}
}
