// The class reference of TAuditModelManagerCreator that its class methods take (not in the tree).
using Elrevia.Delphi;

namespace AuditModelManagerUnit
{
	internal partial class TAuditModelManagerCreator
	{
		public partial class yd : ObjectClassRef
		{
			public static readonly yd Instance = new yd { FInstanceTypeHandle = typeof(TAuditModelManagerCreator).TypeHandle };
		}
	}
}
