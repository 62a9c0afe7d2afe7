// The Mv framework unit MvUtilsUnit (not in the tree), attached files: the attached-files extender of a navigation item,
// and the deletes the year conversion calls (an embedded document of the audit file; an item's attached files).
using System.Runtime.InteropServices;
using AttachedFileExtenderUnit;
using BaseAppStorageUnit;
using MvModelUnit;

namespace MvUtilsUnit
{
	public partial class TMvUtil
	{
		/// <summary>The item's attached-files extender; null when it has none.</summary>
		public static TAttachedFilesExtender GetAttachedFilesExtender(MvNavigationTreeUnit.TItemMd ItemMd)
		{
			if (ItemMd == null) return null;
			foreach (ModelNode Extender in ItemMd.FExtenders)
			{
				TAttachedFilesExtender Result = Extender as TAttachedFilesExtender;
				if (Result != null)
				{
					Result.FItemMd = ItemMd;
					return Result;
				}
			}
			return null;
		}

		public static TAttachedFilesExtender GetAttachedFilesExtender(ModelNode ItemMd) { return GetAttachedFilesExtender(ItemMd as MvNavigationTreeUnit.TItemMd); }

		/// <summary>Removes the embedded document from the audit file (its stored file goes with it).</summary>
		public static void DeleteAttachedPhysicalFile(ExternalDocumentUnit.TExternalDocument ExternalDocument, TBaseAppStorageUnit AppStorageUnit)
		{
			AuditStorageUnit.TAuditStorageUnit Storage = AppStorageUnit as AuditStorageUnit.TAuditStorageUnit;
			if (ExternalDocument != null && Storage != null)
				Storage.ExternalDocumentManager.Delete(ExternalDocument, true);
		}

		/// <summary>Removes every file attached to the item.</summary>
		public static void DeleteAttachedLinks(MvNavigationTreeUnit.TItemMd ItemMd)
		{
			TAttachedFilesExtender Extender = GetAttachedFilesExtender(ItemMd);
			if (Extender != null)
				for (int I = Extender.Count - 1; I >= 0; I--)
					Extender.Delete(I);
		}
	}
}
