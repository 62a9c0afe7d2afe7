// The instance field of TAuditStepHandler's class reference (MvAuditStepModelsUnit.ClassRefs.cs's static constructor sets it;
// the translator did not declare it).
namespace MvAuditStepModelsUnit
{
	public partial class TAuditStepHandler
	{
		public partial class AuditStepHandlerFactory
		{
			public static AuditStepHandlerFactory Instance;
		}
	}
}
