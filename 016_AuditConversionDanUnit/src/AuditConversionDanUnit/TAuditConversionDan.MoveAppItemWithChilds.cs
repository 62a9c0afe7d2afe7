// TAuditConversionDan.MoveAppItemWithChilds (not in the tree): the conversion from the Win32 program to .NET
// (FromWIN32_TO_NET) moves the stages and groups of the work tree, each with the items under it, to the end of the
// tree, one after the other, so that they stand in the order of its calls. An item not found (null) is left out.
using MvNavigationTreeUnit;

namespace AuditConversionDanUnit
{
	public partial class TAuditConversionDan
	{
		private static void MoveAppItemWithChilds(TAuditConversionDan Self, TItemMd TreeModel, TItemMd Item, bool Notify)
		{
			if (TreeModel == null || Item == null) return;
			if (Item.Owner != null) Item.Owner.ExtractModel(Item);
			TreeModel.InsertModel(TreeModel.ModelCount(), Item, Notify);
		}
	}
}

namespace AuditConversionDanUnit
{
	// TAuditConversionDan.AddItemMd (not in the tree): the conversion to 2020.3 (ConvertFrom2020_2To2020_3) takes nine
	// items out of the tree and adds each again with it, one after the other: it appends the item, with the items under
	// it, to the end of the audit file's tree, as MoveAppItemWithChilds does.
	public partial class TAuditConversionDan
	{
		private void AddItemMd(bool Notify, TItemMd Item)
		{
			MoveAppItemWithChilds(this, ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).GetTreeModel(true), Item, Notify);
		}
	}
}
