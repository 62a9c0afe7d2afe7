// WpSelectionListUnit.TWpSelectionList (not in the tree): the document templates chosen from a template archive
// (TTemplateFileList_Frame puts copies of the archive's TWpFile entries in it; AllFiles = all of them), which
// TWpTemplateFunctions.LoadTemplatesFromArchive / TWpUtils.UseOnlyInCnv_DeleteWpTemplate go through by Guid.
using System.Collections.Generic;
using WpFileUnit;

namespace WpSelectionListUnit
{
	[Elrevia.Delphi.TUnitName("WpSelectionListUnit")]
	public partial class TWpSelectionList
	{
		readonly List<TWpFile> FItems = new List<TWpFile>();

		public bool AllFiles;

		public void Add(TWpFile Item) { FItems.Add(Item); }
		public int Count() { return FItems.Count; }
		public TWpFile this[int Index] { get { return FItems[Index]; } }
		public void Free() { FItems.Clear(); }
	}
}
