// The class reference of TAuditModelManagerCreator that its class methods take (not in the tree).
using Elrevia.Delphi;

namespace AuditModelManagerUnit
{
	internal partial class TAuditModelManagerCreator
	{
		public partial class MetaTAuditModelManagerCreator : ObjectClassRef
		{
			public static readonly MetaTAuditModelManagerCreator Instance = new MetaTAuditModelManagerCreator { FInstanceTypeHandle = typeof(TAuditModelManagerCreator).TypeHandle };
		}
	}
}
