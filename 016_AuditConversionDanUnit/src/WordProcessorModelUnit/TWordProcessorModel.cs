// The unit WordProcessorModelUnit (not in the tree): a word processor document of the audit file (a work paper or
// report), known by its Identifier in its manager, with a title, its attributes and the document itself.
using Elrevia.Vcl;
using WordProcessorAttributes;

namespace WordProcessorModelUnit
{
	[Elrevia.Delphi.TUnitName("WordProcessorModelUnit")]
	public partial class TWordProcessorModel : CYVEVIAModelUnit.TMEPModel
	{
		internal int FIdentifier;
		internal readonly TWordProcessorAttributeList FAttributes = new TWordProcessorAttributeList();
		public string Title = "";
		/// <summary>The document is not compiled from its template again.</summary>
		public bool DoNotCompile;
		public int NrOfPagesInDocument;
		/// <summary>The document (as the word processor saves it).</summary>
		public readonly TMemoryStream Document = new TMemoryStream();
		/// <summary>The document's RTF file when the word processor keeps it on disk (the shell's conversion takes the
		/// bookmarks out of it); empty while the document is kept in Document.</summary>
		public string RTFFileName = "";

		public TWordProcessorModel(DataModelTypes.IMEPModelManager ModelManager, int Identifier) : base(ModelManager)
		{
			FIdentifier = Identifier;
		}

		public int Identifier => FIdentifier;
		public new WordProcessorModelManagerUnit.TWordProcessorModelManager ModelManager => (WordProcessorModelManagerUnit.TWordProcessorModelManager)FModelManager;
		public TWordProcessorAttributeList Attributes => FAttributes;

		/// <summary>The attribute of the id, or null.</summary>
		public IWordProcessorAttribute GetAttribute(string Id) => FAttributes.Find(Id);

		public void DeleteAttribute(string Id) { FAttributes.Delete(Id); }

		/// <summary>Takes the title, flags, page count, document and attributes (each a new one of its class, read from
		/// the stream the original writes) of Source; the Identifier stays.</summary>
		public void Assign(TWordProcessorModel Source)
		{
			Title = Source.Title;
			DoNotCompile = Source.DoNotCompile;
			NrOfPagesInDocument = Source.NrOfPagesInDocument;
			Document.Clear();
			Source.Document.Position = 0;
			Document.CopyFrom(Source.Document, 0);
			FAttributes.Clear();
			for (int I = 0; I < Source.FAttributes.Count; I++)
			{
				IWordProcessorAttribute A = Source.FAttributes.get_Items(I);
				IWordProcessorAttribute Copy = (IWordProcessorAttribute)System.Activator.CreateInstance(A.GetType(), true);
				TStream S = A.Write();
				S.Position = 0;
				Copy.Read(S);
				FAttributes.Add(Copy);
			}
		}
	}
}

namespace WordProcessorModelUnit.Units
{
	[Elrevia.Delphi.TUnitName("WordProcessorModelUnit")]
	public sealed partial class WordProcessorModelUnit { }
}
