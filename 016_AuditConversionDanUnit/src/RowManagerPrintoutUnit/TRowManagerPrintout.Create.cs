// TRowManagerPrintout's constructor and class reference (not in the tree): the printout of a visual row manager's rows (the
// captions and the two amount columns) for the storage unit's data; Print (a class method) takes the class reference as Self.
// The report's name is a guess (the statements the row manager holds).
using AccountVisualRows;
using AuditStorageUnit;

namespace RowManagerPrintoutUnit
{
	public partial class TRowManagerPrintout
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class MetaTRowManagerPrintout : AuditPrint.TAuditPrintout.PrintOwner
		{
			public static readonly MetaTRowManagerPrintout Instance = new MetaTRowManagerPrintout { FInstanceTypeHandle = typeof(TRowManagerPrintout).TypeHandle, FClassParent = AuditPrint.TAuditPrintout.PrintOwner.Instance };
		}

		public TRowManagerPrintout(TAuditStorageUnit AuditStorageUnit, TVisualRowManager RowManager)
			: base(AuditStorageUnit.GetDataProvider(), "Regnskab", "", AuditStorageUnit)
		{
			FRowManager = RowManager;
		}
	}
}
