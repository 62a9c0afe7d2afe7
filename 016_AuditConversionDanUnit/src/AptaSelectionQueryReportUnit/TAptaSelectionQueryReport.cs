// Unit AptaSelectionQueryReportUnit (not in the tree): the report of a TA selection query, made by running the query over
// the file's ledger (the work paper's run / preview of a query). The TA query engine is not in the tree, so
// GenerateReport refuses.
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace AptaSelectionQueryReportUnit
{
	[TUnitName("AptaSelectionQueryReportUnit")]
	public partial class TAptaSelectionQueryReport
	{
		/// <summary>The class reference (the Self of GenerateReport).</summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MetaTAptaSelectionQueryReport : ClassReference
		{
			public static MetaTAptaSelectionQueryReport Instance = new MetaTAptaSelectionQueryReport();
			public MetaTAptaSelectionQueryReport() { FInstanceTypeHandle = typeof(TAptaSelectionQueryReport).TypeHandle; }
		}

		/// <summary>Runs Query over the data TaNotifyApp gives and makes its report (ReportToRender, ReportGUID); true when made.</summary>
		[TMethod(4)]
		public static bool GenerateReport(MetaTAptaSelectionQueryReport Self, TaStatementUnit.ITaNotifyApp TaNotifyApp, AptaSelectionTypesUnit.TAptaSelectionQuery Query,
			TaStatementUnit.TTaStatementExecuteOptions Options, ref ReportTypesUnit.IRendableReportData ReportToRender, ref string ReportGUID)
		{
			throw new NotSupportedException("The selection query can not be run: the TA query engine is not in this program.");
		}
	}
}
