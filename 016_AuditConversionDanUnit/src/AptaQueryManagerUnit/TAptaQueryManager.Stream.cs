// TAptaQueryManager (not in the tree), the APTA test questions as the assignment page's merge of shared files carries them
// from a user's copy to the main file: the questions read (null while none are), written to a stream and read from one.
using System.Xml;
using Elrevia.Vcl;

namespace AptaQueryManagerUnit
{
	public partial class TAptaQueryManager
	{
		public XmlDocument TestQuestions { get { return FTestQuestions; } }

		/// <summary>The questions as XML in a new stream (at its start); the caller frees it.</summary>
		public TStream SaveTestQuestionsToStream()
		{
			TMemoryStream Stream = new TMemoryStream();
			if (FTestQuestions != null)
				FTestQuestions.Save(Stream);
			Stream.Position = 0;
			return Stream;
		}

		/// <summary>Takes the questions written by SaveTestQuestionsToStream in place of its own.</summary>
		public void LoadTestQuestionsFromStream(TStream Stream)
		{
			Stream.Position = 0;
			if (Stream.Length == 0)
				return;
			XmlDocument Doc = new XmlDocument();
			Doc.Load(Stream);
			FTestQuestions = Doc;
		}
	}
}
