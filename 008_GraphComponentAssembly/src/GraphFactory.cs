/*
 * Implements the graph factory interface, handing out chart-backed graph components on request.
 */
using System.Windows.Controls;
using C1.WPF.C1Chart;

namespace GraphComponentAssembly
{
    public class GraphFactory : GraphDotNetImplementationAssembly.IGraphFactory
    {
        public GraphDotNetImplementationAssembly.IGraphComponent NewGraphInstance()
        {
            // Each call builds a separate instance; nothing is cached or shared.
            return new GraphComponent();
        }
    }
}
