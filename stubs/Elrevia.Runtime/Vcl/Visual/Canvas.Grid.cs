// Replacement of the VCL units Windows and Graphics, what 016's APTA test page draws its grid with: the DrawText flag
// DT_LEFT (the default, left-aligned), and a control canvas on a grid drawing on the surface the grid paints.
namespace Elrevia.Vcl.Units
{
	public static partial class Windows
	{
		public const uint DT_LEFT = 0x0;
	}
}

namespace Elrevia.Vcl
{
	public partial class TCanvas
	{
		/// <summary>The surface being painted that this canvas draws on, if any (none: it makes its own).</summary>
		protected virtual System.Drawing.Graphics PaintGraphics() { return null; }
	}

	/// <summary>A canvas on a grid draws on the grid's surface while the grid paints (the APTA test page paints its cells
	/// with a canvas of its own bound to the grid; a surface of its own would be painted over by the grid's buffer).</summary>
	public partial class TControlCanvas
	{
		protected override System.Drawing.Graphics PaintGraphics() { return Control is TCustomDrawGrid ? ((TCustomDrawGrid)Control).Canvas.FGraphics : null; }
	}
}
