// The instance field of TAuditStepHandler's class reference (MvAuditStepModelsUnit.ClassRefs.cs's static constructor sets it;
// the translator did not declare it), also under the name the handler's own calls use (bpu).
namespace MvAuditStepModelsUnit
{
	public partial class TAuditStepHandler
	{
		public partial class AuditStepHandlerFactory
		{
			public static AuditStepHandlerFactory Instance;
			public static AuditStepHandlerFactory bpu { get { return Instance; } }
		}
	}
}
