// AuditWpRoutinesUnit.TWpRoutines.GetTemplateFromTemplateDocIdGuid (not in the tree): the document template of the file
// whose audit template attribute carries the given template id (the audit report frames list only the statement and company
// types whose template is installed).
using AuditWpTemplateAttributeUnit;
using BaseAppStorageUnit;
using DocumentGeneratorModelManagerUnit;
using DocumentGeneratorModelUnit;
using WordProcessorAttributes;

namespace AuditWpRoutinesUnit
{
	public partial class TWpRoutines
	{
		/// <summary>The template with this TemplateDocIdGuid, or null.</summary>
		public static TDocumentGeneratorModel GetTemplateFromTemplateDocIdGuid(TBaseAppStorageUnit AppStorageUnit, string TemplateDocIdGuid)
		{
			return GetTemplateFromTemplateDocIdGuid(((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).DgdModelManager, TemplateDocIdGuid);
		}

		public static TDocumentGeneratorModel GetTemplateFromTemplateDocIdGuid(TDocumentGeneratorModelManager DgdModelManager, string TemplateDocIdGuid)
		{
			for (int I = 0; I < DgdModelManager.ModelsCount; I++)
			{
				IWordProcessorAttribute Attribute = DgdModelManager[I].Attributes.Find(TAuditWpTemplateAttribute.cId);
				if (Attribute != null && string.Equals(((TAuditWpTemplateAttribute)Attribute.GetInstance()).TemplateDocIdGuid, TemplateDocIdGuid, System.StringComparison.OrdinalIgnoreCase))
					return DgdModelManager[I];
			}
			return null;
		}
	}
}
