// The class reference of TAuditApplicationConnection (not in the tree): the Self its class methods take. Callers name
// it ObjectReference (instances Instance, bpf) and hb (instance bqc): hb is the same reference under that name.
using Elrevia.Delphi;

namespace AppConnectionUnit
{
	public partial class TAuditApplicationConnection
	{
		public partial class ObjectReference : ClassReference
		{
			public static readonly ObjectReference Instance = new ObjectReference();
			public static readonly ObjectReference bpf = Instance;
			public ObjectReference() { FInstanceTypeHandle = typeof(TAuditApplicationConnection).TypeHandle; }
		}

		public partial class hb : ObjectReference
		{
			public static readonly ObjectReference bqc = Instance;
		}
	}
}
