// PrintTreeUnit.TPrintTreeRoot (not in the tree), before the print dialog shows the tree: headlines with no page below
// them are taken out (TPrintDlgForm.ShowDlg).
using System.Collections.Generic;

namespace PrintTreeUnit
{
	public partial class TPrintNode
	{
		/// <summary>Removes (and frees) the headlines below this node that have no page below them.</summary>
		internal void RemoveEmptyHeadlinesBelow()
		{
			for (int i = FNodes.Count - 1; i >= 0; i--)
			{
				TPrintNode N = FNodes[i];
				N.RemoveEmptyHeadlinesBelow();
				List<TPrintNode> Pages = new List<TPrintNode>();
				N.CollectPages(Pages);
				if (N.FIsHeadline && Pages.Count == 0)
				{
					FNodes.RemoveAt(i);
					if (FOwnsObjects) N.Dispose();
				}
			}
		}
	}

	public partial class TPrintTreeRoot
	{
		public void RemoveEmptyHeadlines() { RemoveEmptyHeadlinesBelow(); }
	}
}
