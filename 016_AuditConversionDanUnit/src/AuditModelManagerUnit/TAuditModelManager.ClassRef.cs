// The class reference of TAuditModelManager that TAuditStorageUnit passes to InsertModelManager (not in the tree).
namespace AuditModelManagerUnit
{
	public partial class TAuditModelManager
	{
		public partial class AuditModelManagerClass : MEPModelManagerClassRef
		{
			public static readonly AuditModelManagerClass Instance = new AuditModelManagerClass { FInstanceTypeHandle = typeof(TAuditModelManager).TypeHandle };
		}
	}
}
