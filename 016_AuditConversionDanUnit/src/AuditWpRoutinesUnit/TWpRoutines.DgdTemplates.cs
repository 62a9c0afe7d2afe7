// AuditWpRoutinesUnit.TWpRoutines, the routines over the file's document templates (DgdModelManager) that came from a
// template archive (not in the tree): the template guide's deletions and the archive the file's templates came from.
// Each template carries its archive in its audit template attribute (TAuditWpTemplateAttribute, as
// TWpTemplateArchive.Extract sets it).
using AuditWpTemplateAttributeUnit;
using BaseAppStorageUnit;
using DocumentGeneratorModelManagerUnit;
using WordProcessorAttributes;

namespace AuditWpRoutinesUnit
{
	public partial class TWpRoutines
	{
		static TAuditWpTemplateAttribute FindWpTemplateAttribute(DocumentGeneratorModelUnit.TDocumentGeneratorModel DgdModel)
		{
			IWordProcessorAttribute Attribute = DgdModel.Attributes.Find(TAuditWpTemplateAttribute.cId);
			return Attribute == null ? null : (TAuditWpTemplateAttribute)Attribute.GetInstance();
		}

		/// <summary>Deletes the template the guide lists as Caption: "template caption  -  archive name"
		/// (TTemplateGuideDanForm.UpdateCurrentTemplatesList).</summary>
		public static void DeleteDgdTemplate(TBaseAppStorageUnit AppStorageUnit, string Caption)
		{
			TDocumentGeneratorModelManager DgdModelManager = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).DgdModelManager;
			for (int I = DgdModelManager.ModelsCount - 1; I >= 0; I--)
			{
				TAuditWpTemplateAttribute Attribute = GetWpTemplateAttribute(DgdModelManager[I]);
				if (Attribute.TemplateDocCaption + "  -  " + Attribute.TemplateArchiveName == Caption)
					DgdModelManager.DeleteModel(DgdModelManager[I].Identifier);
			}
		}

		/// <summary>Deletes the templates of the selection (by template id), before they are loaded again from the archive.</summary>
		public static void DeleteDgdTemplates(TBaseAppStorageUnit AppStorageUnit, WpSelectionListUnit.TWpSelectionList DocSelect)
		{
			for (int I = 0; I < DocSelect.Count(); I++)
			{
				DocumentGeneratorModelUnit.TDocumentGeneratorModel DgdModel = GetTemplateFromTemplateDocIdGuid(AppStorageUnit, DocSelect[I].Guid);
				if (DgdModel != null)
					((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).DgdModelManager.DeleteModel(DgdModel.Identifier);
			}
		}

		/// <summary>Whether the file has templates from an archive; then the archive's version, template type, name and
		/// file (of the first such template).</summary>
		public static bool WpTemplateExist(TBaseAppStorageUnit AppStorageUnit, out VersionUnit.TBuildVersion Version, out ReSimpleTypesUnit.TTemplateType TemplateType, out string MallName, out string FilePath)
		{
			Version = default(VersionUnit.TBuildVersion);
			Version.Init(-1, -1, -1, -1);
			TemplateType = ReSimpleTypesUnit.TTemplateType.ttNoType;
			MallName = "";
			FilePath = "";
			TDocumentGeneratorModelManager DgdModelManager = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).DgdModelManager;
			for (int I = 0; I < DgdModelManager.ModelsCount; I++)
			{
				TAuditWpTemplateAttribute Attribute = FindWpTemplateAttribute(DgdModelManager[I]);
				if (Attribute != null && !string.IsNullOrEmpty(Attribute.TemplateArchiveName))
				{
					Version = Attribute.TemplateArchiveVersion;
					TemplateType = Attribute.TemplateType;
					MallName = Attribute.TemplateArchiveName;
					FilePath = Attribute.TemplateArchiveFileName;
					return true;
				}
			}
			return false;
		}
	}
}
