// The class reference of TEnumControls (not in the tree; TEnumControls's class methods take it as Self).
using System.Runtime.InteropServices;

namespace AuditBasicUnit
{
	public partial class TEnumControls
	{
		[ComVisible(false)]
		public partial class yb : Elrevia.Delphi.ClassReference
		{
			public static readonly yb Instance = new yb();
			public yb() { FInstanceTypeHandle = typeof(TEnumControls).TypeHandle; }
		}
	}
}
