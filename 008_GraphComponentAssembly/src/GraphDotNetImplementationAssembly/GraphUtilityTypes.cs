// The graph's option types (GraphUtilityTypesUnit) and the colour conversion of the graph component.
namespace GraphUtilityTypesUnit
{
	public enum TGraphStyle
	{
		gtBar, gtGroupBar, gtStackBar, gtStackBar100, gtBarBehind, gtBarCilinder, gtBarCone, gtBarPyramid,
		gtGroupColumn, gtStackColumn, gtStackColumn100, gtHistogram, gtLine, gtLineSymbol, gtSmoothLine,
		gtSmoothLineSymbol, gtStackLine, gtStackLine100, gtStackLineSymbol, gtStackLineSymbol100, gtStepLine,
		gtStepArea, gtStepSymbol, gtArea, gtPoint, gtPie, gtHalfPie, gtExplodedPie, gtDonut, gtHalfDonut,
		gtExplodedDonut, gtRadar, gtRadarSymbol, gtRadarFilled, gtHalfRadar, gtSpider, gtPolar, gtPolarLine,
		gtPolarSymbol, gtBubble, gtCandleStick, gtHiLoOpenClose, gtHighLow, gtGantt, gtXYPlot, gtLineBar,
		gtLineCandle, gtLineHist
	}

	public enum TColorSet
	{
		csDefault, csStandard, csOffice, csGrayScale, csApex, csAspect, csCivic, csConcourse, csEquity, csFlow,
		csFoundry, csMedian, csMetro, csModule, csOpulent, csOriel, csOrigin, csPaper, csSolstice, csTechnic,
		csTrek, csUrban, csVerve
	}

	public enum TLegendPos { lpNone, lpTop, lpBottom, lpLeft, lpRight }
	public enum TTitlePos { tpTop, tpBottom, tpAutomatic, ptNone }
	public enum TYAxisPos { yapLeft, yapRight }
	public enum TGradientDirection { gdHorizontal, gdVertical }
	public enum TGradientType { g4Solid, g4Horizontal, g4Vertical, g4ForwardDiagonal, g4BackwardDiagonal, g4Center, g4Hatch, g4Path, g4Texture }
}

namespace GraphDotNetImplementationAssembly
{
	public static class GraphUtils
	{
		public static System.Windows.Media.Color ColorToColor(System.Drawing.Color AColor)
		{
			return System.Windows.Media.Color.FromArgb(AColor.A, AColor.R, AColor.G, AColor.B);
		}
	}
}
