// The graph settings the printouts of 016 set on a graph module and its carrier (GraphModuleBaseUnit, GraphDataCarrierBaseUnit:
// not in the tree): the module's title, legend and size stand for its carrier's; TitleTitleFont is the title's font.
namespace GraphModuleBaseUnit
{
	public abstract partial class TGraphModuleBase
	{
		/// <summary>The carrier the module draws (a module without one has none).</summary>
		protected virtual GraphDataCarrierBaseUnit.TDataCarrierForGraph Carrier { get { return null; } }

		public string GraphTitle { get { return Carrier.GraphTitle; } set { Carrier.GraphTitle = value; } }
		public bool ShowLegend { get { return Carrier.ShowLegend; } set { Carrier.ShowLegend = value; } }
		public int GraphWidth { get { return Carrier.GraphWidth; } set { Carrier.GraphWidth = value; } }
		public int GraphHeight { get { return Carrier.GraphHeight; } set { Carrier.GraphHeight = value; } }

		/// <summary>Delphi's Free: the module holds nothing to release.</summary>
		public void Free()
		{
		}
	}
}

namespace GraphDataCarrierBaseUnit
{
	public partial class TDataCarrierForGraph
	{
		public System.Drawing.Font TitleTitleFont { get { return GraphTitleFont; } set { GraphTitleFont = value; } }
	}
}
