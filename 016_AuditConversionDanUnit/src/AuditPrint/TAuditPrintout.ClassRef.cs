// The class reference of TAuditPrintout (not in the tree; TAuditPrintout.cs names it as the Self of its class methods).
namespace AuditPrint
{
	public partial class TAuditPrintout
	{
		[System.CLSCompliant(false)]
		public partial class PrintOwner : Elrevia.Delphi.ObjectClassRef
		{
			public static readonly PrintOwner Instance = new PrintOwner { FInstanceTypeHandle = typeof(TAuditPrintout).TypeHandle };
		}
	}
}
