// ExternalDocumentUnit.TExternalDocument (not in the tree), the temp file of a document: the file a printout hands on as
// the document's attachment (an embedded document extracted once, a link its own file).
using System;
using System.IO;

namespace ExternalDocumentUnit
{
	public partial class TExternalDocument
	{
		private string FTempFile = "";

		/// <summary>The document as a file: a link's file; an embedded one extracted (once) to a file of its name in a temp folder.</summary>
		public string TempFile
		{
			get
			{
				if (IsLink) return OriginalFilename;
				if (string.IsNullOrEmpty(FTempFile) || !File.Exists(FTempFile))
				{
					string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
					Directory.CreateDirectory(Folder);
					FTempFile = Path.Combine(Folder, Path.GetFileName(OriginalFilename));
					File.WriteAllBytes(FTempFile, Data);
				}
				return FTempFile;
			}
		}
	}
}
