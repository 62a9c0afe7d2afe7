// The instance field of TProcessMd's class reference (TProcessMd.Factory.cs's static constructor sets it; the translator did
// not declare it).
namespace MvAuditStepModelsUnit
{
	public partial class TProcessMd
	{
		public partial class ProcessHandles { public static ProcessHandles ProcessMdFactoryInstance; }
	}
}
