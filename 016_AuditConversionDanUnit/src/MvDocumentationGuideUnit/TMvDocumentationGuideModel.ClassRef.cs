// The instance field of TMvDocumentationGuideModel's class reference DocumentationGuideClassRef (MvAuditStepModelsUnit.ClassRefs.cs's
// static constructor sets it; the callers pass GuideInstance; the translator did not declare it).
namespace MvDocumentationGuideUnit
{
	public partial class TMvDocumentationGuideModel
	{
		public partial class DocumentationGuideClassRef { public static DocumentationGuideClassRef GuideInstance; }
	}
}
