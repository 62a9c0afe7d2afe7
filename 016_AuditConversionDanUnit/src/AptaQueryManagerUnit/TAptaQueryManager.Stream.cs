// TAptaQueryManager (not in the tree), the APTA test questions (the test page's list, one for the manager's life) as
// the assignment page's merge of shared files carries them from a user's copy to the main file: written to a stream and
// read from one.
using Elrevia.Vcl;

namespace AptaQueryManagerUnit
{
	public partial class TAptaQueryManager
	{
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
	}
}
