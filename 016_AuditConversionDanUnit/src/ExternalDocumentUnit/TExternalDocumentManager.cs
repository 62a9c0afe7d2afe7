// The external documents manager of unit ExternalDocumentUnit (not in the tree): the documents attached to an audit file;
// an embedded document opened in its program is extracted to a file, and is open while that program holds the file.
using System.Collections.Generic;
using System.IO;
using Elrevia.Delphi;
using CYVEVIAModelManagerUnit;

namespace ExternalDocumentUnit
{
	[TUnitName("ExternalDocumentUnit")]
	public partial class TExternalDocument
	{
		public string OriginalFilename = "";
		/// <summary>The file the embedded document was extracted to when opened; empty when it never was.</summary>
		public string OpenFileName = "";

		/// <summary>The extracted file is still held by the program it was opened in.</summary>
		public bool IsOpen()
		{
			if (string.IsNullOrEmpty(OpenFileName) || !File.Exists(OpenFileName))
				return false;
			try
			{
				using (new FileStream(OpenFileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
				return false;
			}
			catch (IOException)
			{
				return true;
			}
		}
	}

	[TUnitName("ExternalDocumentUnit")]
	public partial class TExternalDocumentManager : TMEPModelManager
	{
		readonly List<TExternalDocument> FDocuments = new List<TExternalDocument>();

		/// <summary>Open documents are checked for changes when the application is idle.</summary>
		public bool CheckForFileChangesInIdle { get; set; }

		public int Count { get { return FDocuments.Count; } }
		public TExternalDocument get_Documents(int Index) { return FDocuments[Index]; }
		public List<TExternalDocument> Documents { get { return FDocuments; } }

		/// <summary>True when some embedded document is open; FileName is then its name.</summary>
		public bool AnyEmbeddedFilesOpen(ref string FileName)
		{
			foreach (TExternalDocument Document in FDocuments)
				if (Document.IsOpen())
				{
					FileName = Document.OriginalFilename;
					return true;
				}
			return false;
		}

		/// <summary>The documents may all be deleted (closed with the file) only when none is open.</summary>
		public bool CanDeleteAll()
		{
			string FileName = null;
			return !AnyEmbeddedFilesOpen(ref FileName);
		}

		public partial class ExternalDocumentManagerClass : MEPModelManagerClassRef
		{
			public static readonly ExternalDocumentManagerClass Instance = new ExternalDocumentManagerClass { FInstanceTypeHandle = typeof(TExternalDocumentManager).TypeHandle };
		}
	}
}

namespace ExternalDocumentUnit.Units
{
	[TUnitName("ExternalDocumentUnit")]
	public sealed partial class ExternalDocumentUnit { }
}
