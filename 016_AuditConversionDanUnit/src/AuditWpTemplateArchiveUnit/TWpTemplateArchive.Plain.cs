// AuditWpTemplateArchiveUnit.TWpTemplateArchive in the plain form its callers in the build use (the template guide:
// TTemplateFileList_Frame, TWpTemplateFunctions.AddMallToCollection / LoadTemplatesFromArchive). The first-commit
// AuditWpTemplateArchive.cs (with TBaseWpTemplateArchive: saving, renaming, the connected documents, the save dialog)
// stays out of the build: it needs UiInput, DGDStreamUnit, the unit's globals and class references and much of the
// document generator that the tree does not have. When it comes in, this file goes.
// A document template archive is a zip of document templates (*.dgd entries) with a metadata.xml naming them
// (WpMetadataUnit.TWpMetadata). LoadMetadata reads that and keeps the zip open for Extract.
using CYVEVIAZipFileUnit;
using DocumentGeneratorModelManagerUnit;
using DocumentGeneratorModelUnit;
using WpFileUnit;
using WpMetadataUnit;
using WpSelectionListUnit;

namespace AuditWpTemplateArchiveUnit
{
	[Elrevia.Delphi.TUnitName("AuditWpTemplateArchiveUnit")]
	public partial class TWpTemplateArchive
	{
		readonly TWpMetadata FMetadata = new TWpMetadata();
		IZipFile FUnZip;

		public TWpMetadata Metadata { get { return FMetadata; } }

		/// <summary>Reads the archive's metadata.xml; the zip stays open for Extract. A file that is no zip throws.</summary>
		public void LoadMetadata(string TemplateArchiveFile)
		{
			FMetadata.Clear();
			FUnZip = TZipFileFactory.GetZipFile();
			FUnZip.Open(TemplateArchiveFile, false);
			System.IO.MemoryStream Stream = new System.IO.MemoryStream();
			FUnZip.UnZip(Stream, "metadata.xml");
			Stream.Position = 0;
			FMetadata.Load(Stream);
			FMetadata.FileName = TemplateArchiveFile;
		}

		/// <summary>The template Guid of the archive into the file's templates: the template with that id is reused, else
		/// one is inserted at the first free id; it gets the archive's template and its audit template attribute.</summary>
		public TDocumentGeneratorModel Extract(string Guid, TDocumentGeneratorModelManager TemplateDgdManager)
		{
			int FileIndex = FMetadata.FileList.Find(Guid);
			if (FileIndex < 0) return null;
			TWpFile WpFile = FMetadata.FileList[FileIndex];
			TDocumentGeneratorModel Result = null;
			for (int I = 0; I < TemplateDgdManager.ModelsCount && Result == null; I++)
				if (string.Equals(AuditWpRoutinesUnit.TWpRoutines.GetWpTemplateAttribute(TemplateDgdManager[I]).TemplateDocIdGuid, Guid, System.StringComparison.OrdinalIgnoreCase))
					Result = TemplateDgdManager[I];
			if (Result == null)
			{
				int Id = 0;
				while (TemplateDgdManager.FindModel(Id) != null) Id++;
				Result = TemplateDgdManager.InsertModel(Id);
			}
			Result.Template.Clear();
			FUnZip.UnZip(Result.Template, WpFile.FileName);
			Result.Template.Position = 0;
			Result.UsePreCompile = true;
			Result.Title = WpFile.TemplateName + "-" + FMetadata.Name;
			AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute Attribs = AuditWpRoutinesUnit.TWpRoutines.GetWpTemplateAttribute(Result);
			Attribs.TemplateArchiveName = FMetadata.Name;
			Attribs.TemplateArchiveFileName = FMetadata.FileName;
			Attribs.TemplateArchiveVersion = FMetadata.Version;
			Attribs.TemplateType = FMetadata.TemplateType;
			Attribs.FileNameInArchive = WpFile.FileName;
			Attribs.TemplateDocCaption = WpFile.Caption;
			Attribs.Lang = WpFile.Language;
			Attribs.LangText = WpFile.LanguageText;
			Attribs.TemplateDocIdGuid = WpFile.Guid;
			Attribs.MakePureWp = WpFile.PureWp;
			Attribs.Category = WpFile.Category;
			return Result;
		}

		/// <summary>Every template of the archive (AllFiles) or those of the selection.</summary>
		public void ExtractSelectedTemplates(TWpSelectionList WpSelectionList, TDocumentGeneratorModelManager TemplateDgdManager)
		{
			if (WpSelectionList.AllFiles)
				for (int I = 0; I < FMetadata.FileList.Count; I++)
					Extract(FMetadata.FileList[I].Guid, TemplateDgdManager);
			else
				for (int I = 0; I < WpSelectionList.Count(); I++)
					Extract(WpSelectionList[I].Guid, TemplateDgdManager);
		}

		public void Free()
		{
			if (FUnZip != null) FUnZip.Close();
			FUnZip = null;
			FMetadata.Free();
		}
	}
}
