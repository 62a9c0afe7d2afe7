// The class reference of TEnumControls (not in the tree; TEnumControls's class methods take it as Self).
using System.Runtime.InteropServices;

namespace AuditBasicUnit
{
	public partial class TEnumControls
	{
		[ComVisible(false)]
		public partial class MetaTEnumControls : Elrevia.Delphi.ClassReference
		{
			public static readonly MetaTEnumControls Instance = new MetaTEnumControls();
			public MetaTEnumControls() { FInstanceTypeHandle = typeof(TEnumControls).TypeHandle; }
		}
	}
}
