/*
 * Builds a chart image from a GraphDataCarrier using the C1Chart library and offers it as a PNG or
 * BMP file, a bitmap, a canvas, or a window. The constructor builds a fixed element tree: a
 * one-column, three-row grid holding the title, the subtitle and the chart, placed inside a canvas
 * that serves as the root for layout and rendering. SetData should run before any export method,
 * because it sets the fonts, the title heights, the chart size, the chart type and the series. The
 * export methods read the size back from chart.Width, chart.Height and the two title heights. The
 * graph3D and dpi fields carry settings from SetData to SetGraphStyle and CreateBitmap.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.IO;
using GraphDataCarrierBaseUnit;
using GraphDotNetImplementationAssembly;
using GraphUtilityTypesUnit;
using GraphSeriesBaseUnit;
using C1.WPF.C1Chart;
using C1.WPF.C1Chart.Extended;

namespace GraphComponentAssembly
{
    /// <summary>
    /// Implements IGraphComponent by turning the settings and series of one data carrier into a
    /// single C1Chart, then rendering the canvas that holds it.
    /// </summary>
    public class GraphComponent : IGraphComponent
    {
        // members
        private C1Chart chart = new C1Chart();
        /// <summary>
        /// Added to the chart in the constructor, so the legend is shown until SetData turns it
        /// off. SetData removes it from the chart or adds it back; the object itself is reused.
        /// </summary>
        private C1ChartLegend legend = new C1ChartLegend();
        /// <summary>
        /// Root element for export. It holds only the grid and is measured, arranged and rendered
        /// directly, without ever being shown in a window unless ShowGraphAsDlg moves it into one.
        /// </summary>
        private Canvas canvas = new Canvas();
        /// <summary>
        /// One column and three rows; SetTitlePositions decides which row holds the title, the
        /// subtitle and the chart.
        /// </summary>
        private Grid grid = new Grid();
        private TextBlock title = new TextBlock();
        private TextBlock subTitle = new TextBlock();
        /// <summary>
        /// Must be set before SetGraphStyle runs, since that method reads it to pick the 3D or flat
        /// chart type for the styles that have both.
        /// </summary>
        private bool graph3D = false;
        /// <summary>
        /// Output resolution for CreateBitmap; the default of 96 gives one pixel per
        /// device-independent unit.
        /// </summary>
        private double dpi = 96;

        // constructors
        public GraphComponent()
        {
            // The legend starts inside the chart, so SetData's ShowLegend check only has to add or
            // remove it.
            chart.Children.Add(legend);
            // Gives bars and columns rounded corners with radius 2 on both axes.
            C1.WPF.C1Chart.BarColumnOptions.SetRadiusX(chart, 2);
            C1.WPF.C1Chart.BarColumnOptions.SetRadiusY(chart, 2);
            ColumnDefinition col0 = new ColumnDefinition();
            grid.ColumnDefinitions.Add(col0);
            RowDefinition row0 = new RowDefinition();
            grid.RowDefinitions.Add(row0);
            RowDefinition row1 = new RowDefinition();
            grid.RowDefinitions.Add(row1);
            RowDefinition row2 = new RowDefinition();
            grid.RowDefinitions.Add(row2);

            // The starting rows (title 0, subtitle 1, chart 2) match the top/top layout that
            // SetTitlePositions would set.
            grid.Children.Add(chart);
            Grid.SetColumn(chart, 0); Grid.SetRow(chart, 2);
            // A zero height and empty text keep an unused title from taking space before SetData
            // runs. The background is the chart brush as it is at this moment, not the one SetData
            // sets later.
            title.Background = chart.Background; title.Height = 0; title.Text = string.Empty;
            grid.Children.Add(title);
            Grid.SetColumn(title, 0); Grid.SetRow(title, 0);
            subTitle.Background = chart.Background; subTitle.Height = 0; subTitle.Text = string.Empty;
            grid.Children.Add(subTitle);
            Grid.SetColumn(subTitle, 0); Grid.SetRow(subTitle, 1);

            canvas.Children.Add(grid);
        }

		// methods (public)
		public void SetData(GraphDataCarrier dataCarrier)
        {
            // graph
			title.Text = dataCarrier.GraphTitle;
			// The font must be applied before SetHeightTextblock, which measures the text in the
			// block's current typeface and size.
			SetFont(dataCarrier.GraphTitleFont, title);
			SetHeightTextblock(title);
			title.TextAlignment = dataCarrier.TitleAlignment;
			title.Foreground = SetSuitableBrush(dataCarrier.TitleColor, dataCarrier.TitleColorTo, dataCarrier.TitleGradientDirection);
            subTitle.Text = dataCarrier.GraphFootTitle;
			SetFont(dataCarrier.GraphFootTitleFont, subTitle);
			SetHeightTextblock(subTitle);
			subTitle.TextAlignment = dataCarrier.SubTitleAlignment;
			subTitle.Foreground = SetSuitableBrush(dataCarrier.SubTitleColor, dataCarrier.SubTitleColorTo, dataCarrier.SubTitleGradientDirection);
			// Rows are rearranged only after both titles have their heights, though the order here
			// only matters for the chart height computed next.
			SetTitlePositions(dataCarrier.TitlePosition, dataCarrier.SubTitlePosition);

			// set chart
			chart.Width = dataCarrier.GraphWidth;
			// The titles share the total graph height with the chart. For example, GraphHeight
			// 600, a title 34 high and an empty subtitle give a chart 600 - 34 - 0 = 566 high.
			chart.Height = dataCarrier.GraphHeight - title.Height - subTitle.Height;
			chart.Background = new SolidColorBrush(GraphUtils.ColorToColor(System.Drawing.Color.Empty));
			// The grid brush fills the area behind all three rows, so it forms the visible
			// background of the chart and the titles together.
			grid.Background = SetSuitableBrush(dataCarrier.BackgrColor, dataCarrier.BackgrColorTo, dataCarrier.BackgrGrType);
			chart.View.AxisX.Title = dataCarrier.XAxisTitle;
			chart.View.AxisY.Title = dataCarrier.YAxisTitle;
			chart.Data.ItemNames = dataCarrier.XAxisValues;
			SetFont(dataCarrier.XAxisTitleFont, chart.View.AxisX);
			SetFont(dataCarrier.YAxisTitleFont, chart.View.AxisY);
			// A thickness of 0.5 shows the major grid lines and 0 hides them; vertical lines
			// belong to the X axis and horizontal ones to the Y axis.
			chart.View.AxisX.MajorGridStrokeThickness = dataCarrier.ShowVGrid ? 0.5 : 0;
			chart.View.AxisY.MajorGridStrokeThickness = dataCarrier.ShowHGrid ? 0.5 : 0;
			// The Contains checks keep the legend from being added twice or removed when it is
			// absent.
			if (dataCarrier.ShowLegend && !chart.Children.Contains(legend)) 
			{ //add legend to chart
				chart.Children.Add(legend);
			} 
			else if (!dataCarrier.ShowLegend && chart.Children.Contains(legend))
			{ //remove legend from chart
				chart.Children.Remove(legend);
			}
			// The dock value is set even when the legend was just removed, because the attached
			// property stays on the legend and applies if it is added back later. Values not
			// listed leave the previous dock in place.
			switch (dataCarrier.LegendPos) 
			{
				case TLegendPos.lpBottom:
					DockPanel.SetDock(legend, Dock.Bottom); break;
				case TLegendPos.lpLeft:
					DockPanel.SetDock(legend, Dock.Left); break;
				case TLegendPos.lpRight:
					DockPanel.SetDock(legend, Dock.Right); break;
				case TLegendPos.lpTop:
					DockPanel.SetDock(legend, Dock.Top); break;
			}
			// Must come before SetGraphStyle, which reads graph3D to choose between the 3D and
			// flat type.
			graph3D = dataCarrier.GraphIn3D;
			SetGraphStyle(dataCarrier.GraphStyle);
			// Depends on SetGraphStyle having already set ChartType, so the bubble sizes apply
			// only when the chosen style maps to the Bubble type.
			if (chart.ChartType == ChartType.Bubble)
			{
				// Minimum and maximum bubble sizes are square, and BubbleScale.Radius scales
				// bubbles by radius rather than by area.
				C1.WPF.C1Chart.BubbleOptions.SetMaxSize(chart, new Size(dataCarrier.BubbleSizeMax, dataCarrier.BubbleSizeMax));
				C1.WPF.C1Chart.BubbleOptions.SetMinSize(chart, new Size(dataCarrier.BubbleSizeMin, dataCarrier.BubbleSizeMin));
				C1.WPF.C1Chart.BubbleOptions.SetScale(chart, BubbleScale.Radius);
			}
			SetColorSet(dataCarrier.ColorSet);
			// Only yapRight changes the axis position; any other value leaves the Y axis where it
			// currently is.
			if (dataCarrier.YAxisPosition == TYAxisPos.yapRight) { chart.View.AxisY.Position = AxisPosition.Far; }
			// set data
			for (int s = 0; s < dataCarrier.NoOfSeries(); s++) 
			{
				// Each series must be the subclass that matches GraphStyle, since the as-cast
				// gives null otherwise. Candle and high-low-open-close styles share one builder.
				if (dataCarrier.GraphStyle == TGraphStyle.gtBubble)
				{
					SetBubbleSeries(dataCarrier.GetSerie(s) as GraphSeriesBubble);
				} 
				else if (dataCarrier.GraphStyle == TGraphStyle.gtCandleStick || dataCarrier.GraphStyle == TGraphStyle.gtHiLoOpenClose) 
				{
					SetCandleSeries(dataCarrier.GetSerie(s) as GraphSeriesCandle);
				} 
				else if (dataCarrier.GraphStyle == TGraphStyle.gtGantt) 
				{
					SetGanttSeries(dataCarrier.GetSerie(s) as GraphSeriesGantt);
				} 
				else 
				{
					SetSeries(dataCarrier.GetSerie(s) as GraphSeries);
				}
				if (dataCarrier.UseGradient)
				{
					// Index s refers to the series just added only when Data.Children held no
					// entries before this loop. The handler replaces each plot element's solid
					// fill once the element is loaded.
					chart.Data.Children[s].PlotElementLoaded += new EventHandler(SetBrushForElement);
				}
			}
			// Only GraphTrend entries become trend lines; other special curves are skipped. The
			// trends are added after the data series, so they follow them in Data.Children.
			if (dataCarrier.GetNumberOfSpecialCurves() > 0)
			{
				for (int index = 0; index < dataCarrier.GetNumberOfSpecialCurves(); index++)
				{
					if (dataCarrier.GetSpecialCurve(index) is GraphTrend)
					{
						GraphTrend graphTrend = dataCarrier.GetSpecialCurve(index) as GraphTrend;
						AddTrend(graphTrend.Order, graphTrend.XValues, graphTrend.YValues, graphTrend.Description, GetFitType(graphTrend.TrendType));
					}
				}
			}

            // Stored for later use by CreateBitmap, which scales the pixel size by it.
            dpi = dataCarrier.Dpi;

            legend.LayoutUpdated += new EventHandler(DependencyPropertyChangedEventHandler);
		}
        /// <summary>
        /// Returns true after writing the file, or false for any format other than PNG or BMP, in
        /// which case no file is opened or created.
        /// </summary>
        public bool GetChartAsFile(string fileName, GraphFileFormat fileFormat)
        {
            // The bitmap is rendered before the format is checked, so the canvas layout runs even
            // when the method returns false.
            RenderTargetBitmap bmp = CreateBitmap();
            if (fileFormat != GraphFileFormat.gffPNG && fileFormat != GraphFileFormat.gffBMP)
            {
                return false;
            }
            // FileMode.Create replaces an existing file of the same name. The using block disposes
            // the stream even if encoding throws.
            using (FileStream graphFile = new FileStream(fileName, FileMode.Create))
            {
                if (fileFormat == GraphFileFormat.gffPNG)
                {
                    PngBitmapEncoder encoder = new PngBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(bmp));
                    encoder.Save(graphFile);
                }
                else if (fileFormat == GraphFileFormat.gffBMP)
                {
                    BmpBitmapEncoder encoder = new BmpBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(bmp));
                    encoder.Save(graphFile);
                }
                else
                {
                    return false;
                }
                graphFile.Close();
            }
            return true;
        }
        public object GetChartAsCanvas()
        {
            // Arranges the canvas to the full graph size: the chart width, and the chart height
            // plus both title heights. The canvas returned is the shared field, so every call
            // returns the same element.
            canvas.Arrange(new Rect(0, 0, chart.Width, chart.Height + title.Height + subTitle.Height));
            canvas.UpdateLayout();
            return (canvas);
        }
        public object GetChartAsImageObject()
        {
            // Returns a RenderTargetBitmap sized by the dpi set through SetData.
            return CreateBitmap();
        }
        /// <summary>
        /// Shows the chart in a fixed-size window, with the graph in row 0 and a Close button in
        /// row 1. Show returns at once, so the window is modeless.
        /// </summary>
        public void ShowGraphAsDlg() 
        {
            Grid container = new Grid();
            //create one column in container
            ColumnDefinition col0 = new ColumnDefinition();
            container.ColumnDefinitions.Add(col0);
            //create two rows in container
            RowDefinition row0 = new RowDefinition();
            container.RowDefinitions.Add(row0);
            RowDefinition row1 = new RowDefinition();
            container.RowDefinitions.Add(row1);
            //putting graph content into container
            Canvas canvasContent = GetChartAsCanvas() as Canvas;
            // A WPF element can have only one parent panel, so the shared canvas is detached from
            // a window shown earlier before it is added to the new container.
            if (canvasContent.Parent is Panel)
            {
                ((Panel)canvasContent.Parent).Children.Remove(canvasContent);
            }
            container.Children.Add(canvasContent);
            Grid.SetColumn(canvasContent, 0);
            Grid.SetRow(canvasContent, 0);
            //putting close button into container
            Button closeButton = new Button();
            closeButton.Content = "Close";
            // IsCancel and IsDefault let both Escape and Enter activate the button.
            closeButton.IsCancel = true;
            closeButton.IsDefault = true;
            closeButton.Height = 25;
            closeButton.Width = 75;
            container.Children.Add(closeButton);
            Grid.SetColumn(closeButton, 0);
            Grid.SetRow(closeButton, 1);
            //set full size of container
            col0.Width = new GridLength(chart.Width);
            row0.Height = new GridLength(chart.Height + title.Height + subTitle.Height);
            // Twice the button height, which gives a 50-unit row for the 25-unit button.
            row1.Height = new GridLength(closeButton.Height * 2);
            //put container into a window and show
            Window win = new Window();
            win.ResizeMode = ResizeMode.NoResize;
            win.Title = title.Text;
            win.Width = col0.Width.Value + 6; //6 : for borders(the widths have to compared)
            // The extra 20 is added to the height for the window frame. For example, a 566-unit
            // chart, a 34-unit title and the 50-unit button row give 566 + 34 + 50 + 20 = 670.
            win.Height = row0.Height.Value + row1.Height.Value + 20;
            win.Content = container;
            win.Show();
        }

		// methods (private)
		void SetBrushForElement(object sender, EventArgs e)
		{
			// Attached in SetData only when UseGradient is set. The cast assumes the element's
			// Fill is a SolidColorBrush at load time.
			PlotElement pe = (PlotElement)sender;
			Color color = ((SolidColorBrush)pe.Fill).Color;
			// Replaces the solid fill with a horizontal gradient (angle 0) from white to the
			// element's original palette color.
			pe.Fill = new LinearGradientBrush(Color.FromRgb(255, 255, 255), color, 0);
		}
		void DependencyPropertyChangedEventHandler(object sender, EventArgs e)
		{
		}
        /// <summary>
        /// Adds a fitted trend line over the given X and Y arrays. Order is passed to the TrendLine
        /// unchanged, and fitType comes from GetFitType.
        /// </summary>
        private void AddTrend(int order, double[] x, double[] y, string description, FitType fitType)
		{
			TrendLine series = new TrendLine();
			series.XValuesSource = x;
			series.ValuesSource = y;
			series.Label = description;
			series.Order = order;
			series.FitType = fitType;
			chart.Data.Children.Add(series);
		}
		/// <summary>
		/// Bubble series carry only Y values and sizes; X positions come from the chart's item
		/// names set in SetData.
		/// </summary>
		private void SetBubbleSeries(GraphSeriesBubble data)
		{
			BubbleSeries series = new BubbleSeries();
			series.ValuesSource = data.YData;
			series.SizeValuesSource = data.BubbleSizeData;
			series.Label = data.Description;
			chart.Data.Children.Add(series);
		}
		/// <summary>
		/// Takes explicit X values plus four parallel arrays for high, low, open and close, one
		/// entry per point.
		/// </summary>
		private void SetCandleSeries(GraphSeriesCandle data)
		{
			HighLowOpenCloseSeries series = new HighLowOpenCloseSeries();
			series.XValuesSource = data.XValues;
			series.HighValuesSource = data.CandleHiData;
			series.LowValuesSource = data.CandleLowData;
			series.OpenValuesSource = data.CandleOpenData;
			series.CloseValuesSource = data.CandleCloseData;
			series.Label = data.Description;
			chart.Data.Children.Add(series);
		}
		/// <summary>
		/// Gantt bars are drawn as a high-low series; each bar's extent is taken from the
		/// GanttHiData and GanttLowData arrays.
		/// </summary>
		private void SetGanttSeries(GraphSeriesGantt data)
		{
			HighLowSeries series = new HighLowSeries();
			series.HighValuesSource = data.GanttHiData;
			series.LowValuesSource = data.GanttLowData;
			series.Label = data.Description;
			chart.Data.Children.Add(series);
		}
		private void SetSeries(GraphSeries data)
		{
			// Used for every style not handled by the bubble, candle or Gantt builders. Only the Y
			// values and the label are set; X positions follow the item names.
			C1.WPF.C1Chart.DataSeries series = new DataSeries();
			series.ValuesSource = data.YData;
			series.Label = data.Description;
			chart.Data.Children.Add(series);
		}
		private double GetStringHeight(TextBlock label)
		{
			// Lays out the text with the block's own typeface and size in the current culture. The
			// brush has no effect on the measured height.
			FormattedText formattedText = new FormattedText(
				label.Text.ToString(),
				System.Globalization.CultureInfo.CurrentCulture,
				System.Windows.FlowDirection.LeftToRight,
				new Typeface(label.FontFamily, label.FontStyle, label.FontWeight, label.FontStretch),
				label.FontSize,
				Brushes.Black
				);
			// The height of the laid-out text, which covers every line if the text contains line
			// breaks.
			return formattedText.Height;
		}
		private void SetFont(System.Drawing.Font font, TextBlock text)
		{
			text.FontFamily = new FontFamily(font.FontFamily.Name);
			text.FontWeight = font.Bold ? FontWeights.Bold : FontWeights.Regular;
			text.FontStyle = font.Italic ? FontStyles.Italic : FontStyles.Normal;
			text.FontSize = font.Size;
			// Underline wins when both flags are set. If neither is set, the decorations from an
			// earlier call are left unchanged.
			if (font.Underline) { text.TextDecorations = TextDecorations.Underline; }
			else if (font.Strikeout) { text.TextDecorations = TextDecorations.Strikethrough; }
		}
		/// <summary>
		/// The axis overload copies family, weight, style and size only; underline and strikeout
		/// are not carried over to axis titles.
		/// </summary>
		private void SetFont(System.Drawing.Font font, Axis text)
		{
			text.FontFamily = new FontFamily(font.FontFamily.Name);
			text.FontWeight = font.Bold ? FontWeights.Bold : FontWeights.Regular;
			text.FontStyle = font.Italic ? FontStyles.Italic : FontStyles.Normal;
			text.FontSize = font.Size;
		}
		private void SetHeightTextblock(TextBlock text)
		{
			if (text.Text != string.Empty)
			{
				// Adds space around the text: text 20 units high gives a block 20 * 1.7 = 34 high.
				// Empty text gives 0, so the title takes no height and the chart gets the full
				// graph height.
				text.Height = GetStringHeight(text) * 1.7;
			}
			else
			{
				text.Height = 0;
			}
		}
		private FitType GetFitType(GraphTrendTypes trendType)
		{
			// The Polynom starting value is always replaced or the method throws; any trend type
			// not listed raises an exception.
			FitType fitType = FitType.Polynom;
			switch (trendType)
			{
				case GraphTrendTypes.gttAverageX:
					fitType = FitType.AverageX; break;
				case GraphTrendTypes.gttAverageY:
					fitType = FitType.AverageY; break;
				case GraphTrendTypes.gttExponent:
					fitType = FitType.Exponent; break;
				case GraphTrendTypes.gttFourier:
					fitType = FitType.Fourier; break;
				case GraphTrendTypes.gttLogarithmic:
					fitType = FitType.Logarithmic; break;
				case GraphTrendTypes.gttMaxX:
					fitType = FitType.MaxX; break;
				case GraphTrendTypes.gttMaxY:
					fitType = FitType.MaxY; break;
				case GraphTrendTypes.gttMinX:
					fitType = FitType.MinX; break;
				case GraphTrendTypes.gttMinY:
					fitType = FitType.MinY; break;
				case GraphTrendTypes.gttPolynom:
					fitType = FitType.Polynom; break;
				case GraphTrendTypes.gttPower:
					fitType = FitType.Power; break;
				default:
					throw new System.Exception("GraphTrendType is not supported");
			}
			return fitType;
		}
		/// <summary>
		/// Maps each graph style to a C1Chart ChartType by its numeric enum value. Styles with a 3D
		/// form choose it when graph3D is set, and the others ignore graph3D. Styles with no
		/// mapping throw, which stops SetData before any series are added.
		/// </summary>
		private void SetGraphStyle(TGraphStyle graphStyle)
		{
			switch (graphStyle)
			{
				case TGraphStyle.gtBarCilinder:
					if (graph3D) { chart.ChartType = (C1.WPF.C1Chart.ChartType)45; }
					else { chart.ChartType = (C1.WPF.C1Chart.ChartType)14; }
					break;
				case TGraphStyle.gtBarCone:
					if (graph3D) { chart.ChartType = (C1.WPF.C1Chart.ChartType)46; }
					else { chart.ChartType = (C1.WPF.C1Chart.ChartType)15; }
					break;
				case TGraphStyle.gtBarPyramid:
					if (graph3D) { chart.ChartType = (C1.WPF.C1Chart.ChartType)47; }
					else { chart.ChartType = (C1.WPF.C1Chart.ChartType)16; }
					break;
				case TGraphStyle.gtBarBehind:
					throw new System.Exception("Bar Behind is not supported");
				case TGraphStyle.gtGroupBar:
					if (graph3D) { chart.ChartType = (C1.WPF.C1Chart.ChartType)39; }
					else { chart.ChartType = 0; }
					break;
				case TGraphStyle.gtStackBar:
					if (graph3D) { chart.ChartType = (C1.WPF.C1Chart.ChartType)40; }
					else { chart.ChartType = (C1.WPF.C1Chart.ChartType)1; }
					break;
				case TGraphStyle.gtStackBar100:
					if (graph3D) { chart.ChartType = (C1.WPF.C1Chart.ChartType)41; }
					else { chart.ChartType = (C1.WPF.C1Chart.ChartType)2; }
					break;
				case TGraphStyle.gtBubble:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)24;
					break;
				case TGraphStyle.gtCandleStick:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)29;
					break;
				case TGraphStyle.gtDonut:
					if (graph3D) { chart.ChartType = (C1.WPF.C1Chart.ChartType)51; }
					else { chart.ChartType = (C1.WPF.C1Chart.ChartType)20; }
					break;
				case TGraphStyle.gtHalfDonut:
					throw new System.Exception("Half Donut is not supported");
				case TGraphStyle.gtHalfPie:
					throw new System.Exception("Half Pie is not supported");
				case TGraphStyle.gtHalfRadar:
					throw new System.Exception("Half Spider is not supported");
				case TGraphStyle.gtHistogram:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)3;
					break;
				case TGraphStyle.gtLine:
					if (graph3D) { chart.ChartType = (C1.WPF.C1Chart.ChartType)53; }
					else { chart.ChartType = (C1.WPF.C1Chart.ChartType)6; }
					break;
				case TGraphStyle.gtLineBar:
					throw new System.Exception("Line Bar is not supported");
				case TGraphStyle.gtLineCandle:
					throw new System.Exception("Line Candlestick is not supported");
				case TGraphStyle.gtLineHist:
					throw new System.Exception("Line Histogram is not supported");
				case TGraphStyle.gtPie:
					if (graph3D) { chart.ChartType = (C1.WPF.C1Chart.ChartType)49; }
					else { chart.ChartType = (C1.WPF.C1Chart.ChartType)18; }
					break;
				case TGraphStyle.gtPoint:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)23;
					break;
				case TGraphStyle.gtSpider:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)27;
					break;
				case TGraphStyle.gtArea:
					if (graph3D) { chart.ChartType = (C1.WPF.C1Chart.ChartType)48; }
					else { chart.ChartType = (C1.WPF.C1Chart.ChartType)17; }
					break;
				case TGraphStyle.gtGroupColumn:
					if (graph3D) { chart.ChartType = (C1.WPF.C1Chart.ChartType)42; }
					else { chart.ChartType = (C1.WPF.C1Chart.ChartType)3; }
					break;
				case TGraphStyle.gtStackColumn:
					if (graph3D) { chart.ChartType = (C1.WPF.C1Chart.ChartType)43; }
					else { chart.ChartType = (C1.WPF.C1Chart.ChartType)4; }
					break;
				case TGraphStyle.gtStackColumn100:
					if (graph3D) { chart.ChartType = (C1.WPF.C1Chart.ChartType)44; }
					else { chart.ChartType = (C1.WPF.C1Chart.ChartType)5; }
					break;
				case TGraphStyle.gtGantt:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)30; 
					break;
				case TGraphStyle.gtHiLoOpenClose:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)28;
					break;
				case TGraphStyle.gtSmoothLine:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)7;
					break;
				case TGraphStyle.gtStackLine:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)8;
					break;
				case TGraphStyle.gtStackLine100:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)9;
					break;
				case TGraphStyle.gtLineSymbol:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)10;
					break;
				case TGraphStyle.gtStackLineSymbol100:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)13;
					break;
				case TGraphStyle.gtSmoothLineSymbol:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)11;
					break;
				case TGraphStyle.gtStackLineSymbol:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)12;
					break;
				case TGraphStyle.gtExplodedPie:
					if (graph3D) { chart.ChartType = (C1.WPF.C1Chart.ChartType)50; }
					else { chart.ChartType = (C1.WPF.C1Chart.ChartType)19; }
					break;
				case TGraphStyle.gtExplodedDonut:
					if (graph3D) { chart.ChartType = (C1.WPF.C1Chart.ChartType)52; }
					else { chart.ChartType = (C1.WPF.C1Chart.ChartType)21; }
					break;
				case TGraphStyle.gtStepLine:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)34;
					break;
				case TGraphStyle.gtStepArea:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)36;
					break;
				case TGraphStyle.gtStepSymbol:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)35;
					break;
				case TGraphStyle.gtPolarLine:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)37;
					break;
				case TGraphStyle.gtPolarSymbol:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)38;
					break;
				case TGraphStyle.gtHighLow:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)25;
					break;
				case TGraphStyle.gtRadar:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)27;
					break;
				case TGraphStyle.gtRadarSymbol:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)26;
					break;
				case TGraphStyle.gtXYPlot:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)31;
					break;
				case TGraphStyle.gtRadarFilled:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)33;
					break;
				case TGraphStyle.gtPolar:
					chart.ChartType = (C1.WPF.C1Chart.ChartType)32;
					break;
				default:
					throw new System.Exception("Graph type is not supported");
			}
		}
		/// <summary>
		/// Each color set maps by name to one C1Chart palette, and an unlisted value throws. The
		/// palette decides the series colors that SetBrushForElement later reads from each plot
		/// element.
		/// </summary>
		private void SetColorSet(TColorSet colorSet)
		{
			switch (colorSet)
			{
				case TColorSet.csApex:
					chart.Palette = ColorGeneration.Apex; break;
				case TColorSet.csAspect:
					chart.Palette = ColorGeneration.Aspect; break;
				case TColorSet.csCivic:
					chart.Palette = ColorGeneration.Civic; break;
				case TColorSet.csConcourse:
					chart.Palette = ColorGeneration.Concourse; break;
				case TColorSet.csDefault:
					chart.Palette = ColorGeneration.Default; break;
				case TColorSet.csEquity:
					chart.Palette = ColorGeneration.Equity; break;
				case TColorSet.csFlow:
					chart.Palette = ColorGeneration.Flow; break;
				case TColorSet.csFoundry:
					chart.Palette = ColorGeneration.Foundry; break;
				case TColorSet.csGrayScale:
					chart.Palette = ColorGeneration.GrayScale; break;
				case TColorSet.csMedian:
					chart.Palette = ColorGeneration.Median; break;
				case TColorSet.csMetro:
					chart.Palette = ColorGeneration.Metro; break;
				case TColorSet.csModule:
					chart.Palette = ColorGeneration.Module; break;
				case TColorSet.csOffice:
					chart.Palette = ColorGeneration.Office; break;
				case TColorSet.csOpulent:
					chart.Palette = ColorGeneration.Opulent; break;
				case TColorSet.csOriel:
					chart.Palette = ColorGeneration.Oriel; break;
				case TColorSet.csOrigin:
					chart.Palette = ColorGeneration.Origin; break;
				case TColorSet.csPaper:
					chart.Palette = ColorGeneration.Paper; break;
				case TColorSet.csSolstice:
					chart.Palette = ColorGeneration.Solstice; break;
				case TColorSet.csStandard:
					chart.Palette = ColorGeneration.Standard; break;
				case TColorSet.csTechnic:
					chart.Palette = ColorGeneration.Technic; break;
				case TColorSet.csTrek:
					chart.Palette = ColorGeneration.Trek; break;
				case TColorSet.csUrban:
					chart.Palette = ColorGeneration.Urban; break;
				case TColorSet.csVerve:
					chart.Palette = ColorGeneration.Verve; break;
				default:
					throw new System.Exception("Color set is not supported");
			}
		}
		/// <summary>
		/// Each of the four title/subtitle combinations puts the title, the subtitle and the chart
		/// in three different rows. A position value outside these combinations leaves the rows as
		/// they were.
		/// </summary>
		private void SetTitlePositions(TTitlePos titlePos, TTitlePos subTitlePos)
		{
			if (titlePos == TTitlePos.tpBottom && subTitlePos == TTitlePos.tpBottom)
			{
				Grid.SetRow(chart, 0);
				Grid.SetRow(title, 1);
				Grid.SetRow(subTitle, 2);
			}
			else if (titlePos == TTitlePos.tpTop && subTitlePos == TTitlePos.tpBottom)
			{
				Grid.SetRow(title, 0);
				Grid.SetRow(chart, 1);
				Grid.SetRow(subTitle, 2);
			}
			else if (titlePos == TTitlePos.tpTop && subTitlePos == TTitlePos.tpTop)
			{
				Grid.SetRow(title, 0);
				Grid.SetRow(subTitle, 1);
				Grid.SetRow(chart, 2);
			}
			else if (titlePos == TTitlePos.tpBottom && subTitlePos == TTitlePos.tpTop)
			{
				Grid.SetRow(subTitle, 0);
				Grid.SetRow(chart, 1);
				Grid.SetRow(title, 2);
			}
		}
		/// <summary>
		/// The canvas is never shown on screen, so it must be measured, arranged and updated here
		/// before ActualWidth and ActualHeight hold real values for the bitmap size.
		/// </summary>
		private RenderTargetBitmap CreateBitmap()
		{
			canvas.Measure(new Size(chart.Width, chart.Height + title.Height + subTitle.Height));
			canvas.Arrange(new Rect(0, 0, chart.Width, chart.Height + title.Height + subTitle.Height));
			canvas.UpdateLayout();
			// Converts device-independent units to pixels: a 400 by 600 canvas at dpi 192 gives an
			// 800 by 1200 bitmap in premultiplied 32-bit BGRA.
			RenderTargetBitmap bmp = new RenderTargetBitmap(
					 				(int)(canvas.ActualWidth / 96 * dpi), 
									(int)(canvas.ActualHeight / 96 * dpi), 
									dpi, dpi, 
									PixelFormats.Pbgra32);
			bmp.Render(canvas);
			return bmp;
		}
		/// <summary>
		/// Gives a solid brush when both colors are equal. Otherwise it returns a gradient at 0
		/// degrees (left to right) for horizontal, and at 90 degrees (top to bottom) for any other
		/// direction.
		/// </summary>
		private Brush SetSuitableBrush(System.Drawing.Color colorFrom, System.Drawing.Color colorTo, TGradientDirection direction)
		{
			if (colorFrom.Equals(colorTo))
			{
				return new SolidColorBrush(GraphUtils.ColorToColor(colorFrom));
			}
			else
			{
				return new LinearGradientBrush(GraphUtils.ColorToColor(colorFrom), GraphUtils.ColorToColor(colorTo), (direction == TGradientDirection.gdHorizontal ? 0 : 90));
			}
		}
		/// <summary>
		/// Equal colors always give a solid brush, whatever the gradient type. Otherwise the type
		/// picks the angle: forward diagonal and center both run from the first color to the second
		/// at 45 degrees.
		/// </summary>
		private Brush SetSuitableBrush(System.Drawing.Color colorFrom, System.Drawing.Color colorTo, TGradientType gradientType)
		{
			if (colorFrom.Equals(colorTo))
			{
				return new SolidColorBrush(GraphUtils.ColorToColor(colorFrom));
			}
			else
			{
				Brush brush = null;
				switch (gradientType)
				{
					case TGradientType.g4ForwardDiagonal:
						brush = new LinearGradientBrush(GraphUtils.ColorToColor(colorFrom), GraphUtils.ColorToColor(colorTo), 45); break;
					case TGradientType.g4BackwardDiagonal:
						// The backward diagonal keeps the 45-degree angle but swaps the colors, so
						// the gradient runs the other way.
						brush = new LinearGradientBrush(GraphUtils.ColorToColor(colorTo), GraphUtils.ColorToColor(colorFrom), 45); break;
					case TGradientType.g4Center:
						brush = new LinearGradientBrush(GraphUtils.ColorToColor(colorFrom), GraphUtils.ColorToColor(colorTo), 45); break;
					case TGradientType.g4Hatch:
						throw new System.Exception("Hatch is not supported");
					case TGradientType.g4Horizontal:
						brush = new LinearGradientBrush(GraphUtils.ColorToColor(colorFrom), GraphUtils.ColorToColor(colorTo), 0); break;
					case TGradientType.g4Path:
						throw new System.Exception("Path is not supported");
					case TGradientType.g4Solid:
						// g4Solid uses only the first color and ignores the second, even though
						// the colors differ.
						brush = new SolidColorBrush(GraphUtils.ColorToColor(colorFrom)); break;
					case TGradientType.g4Texture:
						throw new System.Exception("Texture is not supported");
					case TGradientType.g4Vertical:
						brush = new LinearGradientBrush(GraphUtils.ColorToColor(colorFrom), GraphUtils.ColorToColor(colorTo), 90); break;
					default:
						new SolidColorBrush(GraphUtils.ColorToColor(colorFrom)); break;
				}
				return brush;
			}
		}
    }
}
