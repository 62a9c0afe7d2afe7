// ClosingOfBooksImportUnit.TStorageReadClosingOfBooks (not in the tree): reads an entry of a closing-of-books archive
// (the SIE export "BkSieExport", the accounts database "accounts-manager-package") into a temporary file, which the
// caller then imports and deletes.
using System.IO;
using CyveviaSystemUtils;
using Elrevia.Delphi;
using Elrevia.Vcl;
using StorageTypes;
using StorageXmlIndexUnit;

namespace ClosingOfBooksImportUnit
{
	public class TStorageReadClosingOfBooks : TStorageReadEntry
	{
		public string TempFileName = "";

		public TStorageReadClosingOfBooks(IXMLEntryType aIndexNode, TStorageMetaData MetaData) : base(aIndexNode, MetaData) { }

		/// <summary>Each data block of the entry is appended to the temporary file (made at the first block).</summary>
		public override void ReadData(ref TStream aStream, int aIndex, object aInfo)
		{
			if (TempFileName == "")
				TempFileName = TFileUtils.GetTempFileName(true);
			aStream.Position = 0;
			using (var F = new FileStream(TempFileName, FileMode.Append, FileAccess.Write))
				aStream.CopyTo(F);
		}
	}
}
