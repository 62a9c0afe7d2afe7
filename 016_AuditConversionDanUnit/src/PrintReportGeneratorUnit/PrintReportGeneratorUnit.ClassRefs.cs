// The class references of PrintReportGeneratorUnit's classes (not in the tree): the Self their class methods take
// (TPrintReportGenerator.Print/CreateRtf, TBuildReport.Build) and the one the report passes to the row-frame helpers.
namespace PrintReportGeneratorUnit
{
	public partial class TPrintReportGenerator
	{
		[System.CLSCompliant(false)]
		public partial class PrintReportGeneratorClassRef : AuditPrint.TAuditPrintout.PrintOwner
		{
			public static readonly PrintReportGeneratorClassRef Instance = new PrintReportGeneratorClassRef { FInstanceTypeHandle = typeof(TPrintReportGenerator).TypeHandle, FClassParent = AuditPrint.TAuditPrintout.PrintOwner.Instance };
		}
	}

	public partial class TBuildReport
	{
		[System.CLSCompliant(false)]
		public partial class BuildReportClassRef : Elrevia.Delphi.ObjectClassRef
		{
			public static readonly BuildReportClassRef Instance = new BuildReportClassRef { FInstanceTypeHandle = typeof(TBuildReport).TypeHandle };
		}
	}
}
