// WeltaTix.Dialogs.AuditDocumentListDlg (the list of the audit file's documents, not in the tree): what the attached-files
// view asks of it when a reference is deleted with its document: the document of that file name taken out of the audit
// file's store, unless an item of the tree still has it attached.
using System;
using AttachedFileExtenderUnit;
using AuditStorageUnit;
using ExternalDocumentUnit;
using MvNavigationTreeUnit;

namespace WeltaTix.Dialogs.AuditDocumentListDlg
{
  public static class AuditDocumentListDlg
  {
    /// <summary>True when the document was taken out of the store.</summary>
    public static bool DeleteFile(TAuditStorageUnit storageUnit, TItemMd treeModel, string fileName)
    {
      TExternalDocument document = storageUnit.ExternalDocumentManager.Documents.Find(D => string.Equals(NameOf(D.OriginalFilename), fileName, StringComparison.OrdinalIgnoreCase));
      if (document == null || IsAttached(treeModel, document))
        return false;
      storageUnit.ExternalDocumentManager.Extract(document);
      return true;
    }

    /// <summary>The file name of a path written on Windows or here.</summary>
    private static string NameOf(string path)
    {
      return path.Substring(path.LastIndexOfAny(new[] { '\\', '/' }) + 1);
    }

    private static bool IsAttached(TItemMd item, TExternalDocument document)
    {
      if (item == null) return false;
      TAttachedFilesExtender files = MvUtilsUnit.TMvUtil.GetAttachedFilesExtender(item);
      if (files != null)
        for (int i = 0; i < files.Count; i++)
          if (files[i].GetExternalDocument() == document) return true;
      for (int i = 0; i < item.ModelCount(); i++)
        if (IsAttached(item.GetModel(i) as TItemMd, document)) return true;
      return false;
    }
  }
}
