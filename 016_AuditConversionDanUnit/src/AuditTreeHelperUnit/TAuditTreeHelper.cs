/*
 * Calls a callback on every node of the audit navigation tree, form or not, recursing through each
 * node's children in index order.
 */
using System.Windows.Forms;

namespace AuditTreeHelperUnit
{
	[Elrevia.Delphi.TUnitNameAttribute("AuditTreeHelperUnit")]
	public class TAuditTreeHelper
	{
		public static void CallbackOnSubtree(MvNavigationTreeUnit.TItemMd StartItem, TTreeItemCallback Callback)
		{
			if (StartItem != null)
			{
				// The parent is passed to the callback before any of its children, so nodes arrive
				// in pre-order. A null child from GetModel ends that branch quietly through the
				// null check above.
				Callback(StartItem);
				int firstIndex = 0;
				int lastIndex = StartItem.ModelCount() - 1;
				int i = firstIndex;
				if (lastIndex >= i)
				{
					lastIndex++;
					do
					{
						MvNavigationTreeUnit.TItemMd CurrModel   = (MvNavigationTreeUnit.TItemMd)StartItem.GetModel(i);
						CallbackOnSubtree(CurrModel, Callback);
						i++;
					} 
					while (!(i == lastIndex));
				}
			}
		}
		public static void CallbackOnAllTreeNodes(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TTreeItemCallback Callback)
		{
			MvNavigationTreeUnit.TItemMd TreeRoot     = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).AuditManager.GetTreeModel(true);
			if (TreeRoot != null)
				CallbackOnSubtree(TreeRoot, Callback);
		}
	}
}
