// The class reference of TAuditApplicationConnection (not in the tree): the Self its class methods take. Callers name
// it ObjectReference (instance Instance).
using Elrevia.Delphi;

namespace AppConnectionUnit
{
	public partial class TAuditApplicationConnection
	{
		public partial class ObjectReference : ClassReference
		{
			public static readonly ObjectReference Instance = new ObjectReference();
			public ObjectReference() { FInstanceTypeHandle = typeof(TAuditApplicationConnection).TypeHandle; }
		}
	}
}
