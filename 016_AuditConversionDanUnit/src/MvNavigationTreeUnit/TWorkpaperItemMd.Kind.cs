// TWorkpaperItemMd's constructor from a post's form id and the work paper's kind (not in the tree; the conversions and its
// class reference WorkpaperClassRef.Create call it): a navigation item of the work paper form (TMvWorkPaperModel) of the
// post FormId, not a menu; its caption is the post's (GetCaption).
using System.Runtime.InteropServices;

namespace MvNavigationTreeUnit
{
	public partial class TWorkpaperItemMd
	{
		public TWorkpaperItemMd([In] string FormId, ReTypes.TMvWorkPaperKind Kind, int GuideTextNumber, string Guid, bool IsDefault = false, TItemType ItemType = TItemType.itForm, bool Signable = true)
			: base(nameof(MvWorkPaperUnit.TMvWorkPaperModel), FormId, "", GuideTextNumber, Guid, false, IsDefault, ItemType, Signable, TVisible.vsNotSet)
		{
			FKind = Kind;
		}
	}
}
