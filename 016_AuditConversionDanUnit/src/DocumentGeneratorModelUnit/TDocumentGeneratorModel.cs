// The unit DocumentGeneratorModelUnit (not in the tree): a document template of the audit file from which the
// document generator compiles a word processor document; the word processor model names it by its Identifier
// (DocumentGeneratorModelManagerUnit.TDocumentGeneratorWordProcessorAttribute).
using Elrevia.Vcl;

namespace DocumentGeneratorModelUnit
{
	[Elrevia.Delphi.TUnitName("DocumentGeneratorModelUnit")]
	public partial class TDocumentGeneratorModel : CYVEVIAModelUnit.TMEPModel
	{
		internal int FIdentifier;
		public string Title = "";
		/// <summary>The connected document is not compiled from this template again.</summary>
		public bool DoNotCompile;
		/// <summary>The connected document has been compiled from this template.</summary>
		public bool DocumentCompiled;
		/// <summary>The template is precompiled when the document is compiled.</summary>
		public bool UsePreCompile;
		/// <summary>The template (as the document generator saves it).</summary>
		public readonly TMemoryStream Template = new TMemoryStream();

		public TDocumentGeneratorModel(DataModelTypes.IMEPModelManager ModelManager, int Identifier) : base(ModelManager)
		{
			FIdentifier = Identifier;
		}

		public int Identifier => FIdentifier;
		public new DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager ModelManager => (DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager)FModelManager;

		/// <summary>Takes the title, flags and template of Source; the Identifier stays.</summary>
		public void Assign(TDocumentGeneratorModel Source)
		{
			Title = Source.Title;
			DoNotCompile = Source.DoNotCompile;
			DocumentCompiled = Source.DocumentCompiled;
			UsePreCompile = Source.UsePreCompile;
			Template.Clear();
			Template.CopyFrom(Source.Template, 0);
		}
	}
}
