// The instance field of TReRowManagerModel's class reference (MvAuditStepModelsUnit.ClassRefs.cs's static constructor sets it;
// the translator did not declare it).
namespace ReRowManagerDocumentUnit
{
	public partial class TReRowManagerModel
	{
		public partial class ReRowManagerModelFactory { public static ReRowManagerModelFactory Instance; }
	}
}
