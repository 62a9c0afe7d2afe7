// The constructors and the class reference (AuditMvPrintoutClassBase) of AuditPrint.TAuditMvPrintout and the class reference of PrintDlgUnit.TNoPageBreakReport (not in the
// tree; the printouts of a page call base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress), PrintDlg.cs names the
// class reference as the Self of TNoPageBreakReport.Print).
namespace AuditPrint
{
	public abstract partial class TAuditMvPrintout
	{
		/// <summary>A printout of the page MvFormItemMd (at FormAddress in the model tree): the header's group text is the page's place in the tree.</summary>
		public TAuditMvPrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			: base(((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).GetDataProvider(), ReportName, MvFormItemMd != null ? GetHeaderGroupText(null, MvFormItemMd) : "", AppStorageUnit)
		{
			FMvFormItemMd = MvFormItemMd;
			FFormAddress = FormAddress;
		}
	}

	/// <summary>The class reference of TAuditMvPrintout: the parent of the page printouts' factories, which create their printout with CreatePrintout.</summary>
	[System.CLSCompliant(false)]
	public partial class AuditMvPrintoutClassBase : TAuditPrintout.PrintOwner
	{
		public static readonly AuditMvPrintoutClassBase Instance = new AuditMvPrintoutClassBase { FInstanceTypeHandle = typeof(TAuditMvPrintout).TypeHandle, FClassParent = TAuditPrintout.PrintOwner.Instance };

		/// <summary>A printout of the class this reference stands for (TAuditMvPrintout itself is abstract: its factories override this).</summary>
		public virtual object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
		{
			throw new System.NotSupportedException("TAuditMvPrintout is abstract");
		}
	}
}

namespace PrintDlgUnit
{
	public partial class TNoPageBreakReport
	{
		[System.CLSCompliant(false)]
		public partial class MetaTNoPageBreakReport : Elrevia.Delphi.ObjectClassRef
		{
			public static readonly MetaTNoPageBreakReport Instance = new MetaTNoPageBreakReport { FInstanceTypeHandle = typeof(TNoPageBreakReport).TypeHandle };
		}
	}
}
