// The class reference of TAuditKeyRatioManager (its static methods take it as Self).
using Elrevia.Delphi;

namespace AuditKeyRatioUnit
{
	public partial class TAuditKeyRatioManager
	{
		public partial class ManagerClassRef : ClassReference
		{
			public static readonly ManagerClassRef Instance = new ManagerClassRef { FInstanceTypeHandle = typeof(TAuditKeyRatioManager).TypeHandle };
		}
	}
}
