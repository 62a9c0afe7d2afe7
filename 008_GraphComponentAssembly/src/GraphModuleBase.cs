// GraphModuleBaseUnit (not in the tree): the base of a graph module as the Delphi side sees it: it is handed the carrier
// of what to draw (TNetGraphFrame draws a key ratio's graph through a GraphModule).
namespace GraphModuleBaseUnit
{
	public abstract partial class TGraphModuleBase
	{
		/// <summary>The module draws DataCarrier; with CallerOwnsCarrier the caller keeps and frees it.</summary>
		public abstract void SetDataCarrier(GraphDataCarrierBaseUnit.TDataCarrierForGraph DataCarrier, bool CallerOwnsCarrier);
	}
}
