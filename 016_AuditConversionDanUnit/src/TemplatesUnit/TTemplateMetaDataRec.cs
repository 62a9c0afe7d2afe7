// TemplatesUnit (not in the tree), the types TTemplateHandler works with: the kinds of template (TTemplate) and the metadata
// of a template file (TTemplateMetaDataRec, written by TTemplateHandler.MetadataToZip).
using Elrevia.Delphi;

namespace TemplatesUnit
{
	public enum TTemplate : byte
	{
		tpAuditStepTemplate,
		tpAuditStepTemplateReview,
		tpAuditStepTemplateUtv,
		tpAuditStepTemplateAss,
		tpCheckList,
		ttcStd = tpAuditStepTemplate, // the WPF template guide's (013) name of the standard audit-step templates
	}

	public partial struct TTemplateMetaDataRec
	{
		public string AppVersion;
		public string Name;
		public TDateTime CreationDate;
		public string LawOfTemplate;
		public TTemplate TemplateType;
		public string Description;
	}
}
