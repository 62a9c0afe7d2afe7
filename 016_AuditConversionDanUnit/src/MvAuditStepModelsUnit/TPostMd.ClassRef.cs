// The instance of TPostMd's class reference under the names its callers use (MvAuditStepModelsUnit.ClassRefs.cs's static
// constructor sets Instance; the callers pass PostMdClassInfo.Instance as the Self of TPostMd's class methods).
namespace MvAuditStepModelsUnit
{
	public partial class TPostMd
	{
		public partial class PostMdClassInfo
		{
			public static new PostMdClassInfo Instance;
		}
	}
}
