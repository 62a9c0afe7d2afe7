// TExternalDocumentManager (not in the tree), the members the assignment page's merge of shared files calls: a document
// taken out of one audit file's manager without being freed, added to another's, and found by its original file name.
using System.Runtime.InteropServices;

namespace ExternalDocumentUnit
{
	public partial class TExternalDocumentManager
	{
		/// <summary>Takes the document out of the manager; it is not freed (its content stays with it).</summary>
		public TExternalDocument Extract(TExternalDocument Document)
		{
			FDocuments.Remove(Document);
			return Document;
		}

		/// <summary>Adds a document taken from another manager, with its metadata (its unique id) unchanged.</summary>
		public TExternalDocument AddDocument(TExternalDocument Document)
		{
			FDocuments.Add(Document);
			return Document;
		}

		/// <summary>The document embedded from the file OriginalFilename (case ignored), or null.</summary>
		public TExternalDocument Find([In] string OriginalFilename)
		{
			return FDocuments.Find(D => Elrevia.Vcl.Units.SysUtils.AnsiSameText(D.OriginalFilename, OriginalFilename));
		}
	}
}
