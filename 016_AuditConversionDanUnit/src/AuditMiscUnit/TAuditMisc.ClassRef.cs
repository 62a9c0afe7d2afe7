// The class reference of TAuditMisc (not in the tree; TAuditMisc's class methods take it as Self).
using System.Runtime.InteropServices;

namespace AuditMiscUnit
{
	public partial class TAuditMisc
	{
		[ComVisible(false)]
		public partial class MiscClassHandle : Elrevia.Delphi.ClassReference
		{
			public static readonly MiscClassHandle Instance = new MiscClassHandle();
			public MiscClassHandle() { FInstanceTypeHandle = typeof(TAuditMisc).TypeHandle; }
		}
	}
}
