// The Mv framework unit MvUtilsUnit (not in the tree): the attached-files extender of a navigation item, made (as one of
// the item's extenders) when the item has none yet.
using AttachedFileExtenderUnit;

namespace MvUtilsUnit
{
	public partial class TMvUtil
	{
		public static TAttachedFilesExtender GetOrCreateAttachedFilesExtender(MvModelUnit.ModelNode ItemMd) { return GetOrCreateAttachedFilesExtender(ItemMd as MvNavigationTreeUnit.TItemMd); }

		public static TAttachedFilesExtender GetOrCreateAttachedFilesExtender(MvNavigationTreeUnit.TItemMd ItemMd)
		{
			TAttachedFilesExtender Result = GetAttachedFilesExtender(ItemMd);
			if (Result == null && ItemMd != null)
			{
				Result = new TAttachedFilesExtender();
				Result.FItemMd = ItemMd;
				ItemMd.FExtenders.Add(Result);
				ItemMd.Changed = true;
			}
			return Result;
		}
	}
}
