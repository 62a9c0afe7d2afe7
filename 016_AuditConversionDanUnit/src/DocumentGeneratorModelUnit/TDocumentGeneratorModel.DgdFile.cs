// The pieces of the document template model and its manager that the template archive (AuditWpTemplateArchive.cs)
// uses (units DocumentGeneratorModelUnit, DocumentGeneratorModelManagerUnit, DGDStreamUnit: not in the tree): the
// template's .dgd file (DgdFileName, a file of the temporary folder, one per model) which the archive writes an
// extracted template into and DGDStream (the template itself) is loaded from; SaveXMLFile writes the template to a file;
// AnythingChanged: the template was edited since it was last saved; Models: the manager's templates; SaveAllViews: the edits of the view open on one of the
// manager's templates go into it.
using System.IO;
using Elrevia.Vcl;

namespace DGDStreamUnit { }

namespace DocumentGeneratorModelUnit
{
	public partial class TDocumentGeneratorModel
	{
		public bool AnythingChanged;

		public TMemoryStream DGDStream => Template;

		public string DgdFileName => Path.Combine(Path.GetTempPath(), "dgd_" + System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(FModelManager) + "_" + FIdentifier + ".dgd");

		public bool HasDGDStream(object Unused) { return Template.Size > 0; }

		public void SaveXMLFile(string FileName) { Template.SaveToFile(FileName); }
	}
}

namespace DocumentGeneratorModelManagerUnit
{
	public partial class TDocumentGeneratorModelManager
	{
		/// <summary>A new empty template with the Identifier and the Title.</summary>
		public DocumentGeneratorModelUnit.TDocumentGeneratorModel InsertModel(int Identifier, string Title)
		{
			DocumentGeneratorModelUnit.TDocumentGeneratorModel Result = InsertModel(Identifier);
			Result.Title = Title;
			return Result;
		}

		/// <summary>The templates in their order (the shell's SelectWpModelsDlg reads the first).</summary>
		public System.Collections.Generic.IReadOnlyList<DocumentGeneratorModelUnit.TDocumentGeneratorModel> Models => FModels.ConvertAll(M => (DocumentGeneratorModelUnit.TDocumentGeneratorModel)M);

		public void SaveAllViews()
		{
			DataModelTypes.IMEPView View = CYVEVIAViewManagerUnit.TMEPViewManager.ActiveView;
			if (View != null && View.GetModel() is DocumentGeneratorModelUnit.TDocumentGeneratorModel && FModels.Contains((DataModelTypes.IMEPModel)View.GetModel()))
				View.SaveDataToModel();
		}
	}
}
