// TAptaQueryManager (not in the tree), the APTA test questions (the test page's list, one for the manager's life) as
// the assignment page's merge of shared files carries them from a user's copy to the main file: written to a stream and
// read from one; in that form they are the audit file's entry "apta-test-questions" (its name is this tree's own: the
// original's is not in the tree).
using Elrevia.Vcl;
using StorageTypes;

namespace AptaQueryManagerUnit
{
	public partial class TAptaQueryManager : IStorageWriter
	{
		public const string cEntryType = "apta-test-questions";

		static TAptaQueryManager() { StorageManagerUnit.TStorageManager.RegisterReadEntryClass(cEntryType, typeof(TAptaTestQuestionsReadEntry)); }

		public AptaTestTypesUnit.TAptaTestQueries TestQuestions { get { return FTestQuestions; } }

		/// <summary>The questions as XML in a new stream (at its start); the caller frees it.</summary>
		public TStream SaveTestQuestionsToStream()
		{
			TMemoryStream Stream = new TMemoryStream();
			FTestQuestions.SaveToStream(Stream);
			Stream.Position = 0;
			return Stream;
		}

		/// <summary>Takes the questions written by SaveTestQuestionsToStream in place of its own.</summary>
		public void LoadTestQuestionsFromStream(TStream Stream)
		{
			Stream.Position = 0;
			if (Stream.Length == 0)
				return;
			FTestQuestions.LoadFromStream(Stream);
		}

		public void Write(IWriteManager WriteManager, StorageXmlIndexUnit.IXMLEntryType ParentEntry = null)
		{
			WriteManager.AddEntry(new TStorageBlocksWriteEntry(cEntryType, new[] { SaveTestQuestionsToStream() }), ParentEntry);
		}
	}

	/// <summary>Reads the entry "apta-test-questions" into the questions of the storage unit given as aInfo.</summary>
	internal class TAptaTestQuestionsReadEntry : TStorageReadEntry
	{
		public TAptaTestQuestionsReadEntry(StorageXmlIndexUnit.IXMLEntryType aIndexNode, TStorageMetaData MetaData) : base(aIndexNode, MetaData) { }

		public override void ReadData(ref TStream aStream, int aIndex, object aInfo)
		{
			((TAptaQueryManager)((CYVEVIAStorageUnitUnit.TMEPStorageUnit)aInfo).InsertModelManager(TAptaQueryManager.AptaQueryManagerClass.Instance)).LoadTestQuestionsFromStream(aStream);
		}
	}
}
