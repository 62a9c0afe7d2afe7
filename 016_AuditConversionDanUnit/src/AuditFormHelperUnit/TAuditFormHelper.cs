/*
 * Walks the audit navigation tree depth-first and passes each audit form model it finds to a
 * callback, optionally with one extra argument that is handed unchanged to every call. The public
 * entry points get the tree root from the audit storage unit's manager and start the recursion
 * there. The two internal recursions differ only in the callback signature.
 */
using System.Windows.Forms;

namespace AuditFormHelperUnit
{
	[Elrevia.Delphi.TUnitNameAttribute("AuditFormHelperUnit")]
	public class TAuditFormHelper
	{
		internal static void CallbackOnSubtreeWithParam(MvNavigationTreeUnit.TItemMd StartItem, TFormParamCallback Callback, object Param)
		{
			if (StartItem != null)
			{
				if (StartItem is MvNavigationTreeUnit.TMvFormItemMd)
				{
					// Only form items carry a form model. A form item whose model is null is
					// skipped, but its children are still walked, as are the children of non-form
					// items.
					AuditFormMdUnit.TAuditFormMd AuditForm    = (AuditFormMdUnit.TAuditFormMd)((MvNavigationTreeUnit.TMvFormItemMd)StartItem).GetAuditFormMd();
					if (AuditForm != null)
						Callback(AuditForm, Param);
				}

				// Children are visited after their parent, in index order, so forms arrive in
				// pre-order. With ModelCount() = 3, lastIndex is 2, the guard passes, it is raised
				// to 3, and the loop runs for 0, 1 and 2. With no children the guard skips the
				// do-while.
				int firstIndex = 0;
				int lastIndex = StartItem.ModelCount() - 1;
				int tmpCount = firstIndex;
				if (lastIndex >= tmpCount)
				{
					lastIndex++;
					do
					{
						MvNavigationTreeUnit.TItemMd CurrModel   = (MvNavigationTreeUnit.TItemMd)StartItem.GetModel(tmpCount);
						CallbackOnSubtreeWithParam(CurrModel, Callback, Param);
						tmpCount++;
					} 
					while (!(tmpCount == lastIndex));
				}
			}
		}
		internal static void CallbackOnSubtree(MvNavigationTreeUnit.TItemMd StartItem, TFormCallback Callback)
		{
			if (StartItem != null)
			{
				if (StartItem is MvNavigationTreeUnit.TMvFormItemMd)
				{
					AuditFormMdUnit.TAuditFormMd AuditForm    = (AuditFormMdUnit.TAuditFormMd)((MvNavigationTreeUnit.TMvFormItemMd)StartItem).GetAuditFormMd();
					if (AuditForm != null)
						Callback(AuditForm);
				}

				int firstIndex = 0;
				int lastIndex = StartItem.ModelCount() - 1;
				int tmpCount = firstIndex;
				if (lastIndex >= tmpCount)
				{
					lastIndex++;
					do
					{
						MvNavigationTreeUnit.TItemMd CurrModel   = (MvNavigationTreeUnit.TItemMd)StartItem.GetModel(tmpCount);
						CallbackOnSubtree(CurrModel, Callback);
						tmpCount++;
					} 
					while (!(tmpCount == lastIndex));
				}
			}
		}
		public static void CallbackOnAllForms(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TFormCallback Callback)
		{
			// The explicit cast throws if the storage unit is not a TAuditStorageUnit. A null root
			// means no callback is made.
			MvNavigationTreeUnit.TItemMd TreeRoot     = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).AuditManager.GetTreeModel(true);
			if (TreeRoot != null)
				CallbackOnSubtree(TreeRoot, Callback);
		}
		public static void CallbackOnAllFormsWithParam(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TFormParamCallback Callback, object Param)
		{
			MvNavigationTreeUnit.TItemMd TreeRoot     = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).AuditManager.GetTreeModel(true);
			if (TreeRoot != null)
				CallbackOnSubtreeWithParam(TreeRoot, Callback, Param);
		}
	}
}
