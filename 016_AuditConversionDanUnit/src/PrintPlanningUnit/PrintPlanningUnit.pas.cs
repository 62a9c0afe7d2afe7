/*
 * Prints a selection-planning form's body into an audit report. The instance override passes the
 * shared PrintSelectionState instance to a static routine, which prints the form's description as
 * a memo and then the form's attachment list.
 */
namespace PrintPlanningUnit
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using AuditPrint;

	public partial class TPrintSelectionPlanning : TAuditMvPrintout
	{
		[TMethod(4U)]
		internal static void PrintBodyContentToReport(TPrintSelectionPlanning.PrintSelectionState Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			// The model address is the form address plus "/descript", so "forms/7" reads
			// "forms/7/descript".
			string description = (((MvModelUnit.TStrMd)(Report.ModelManager.GetModelWithAddress(BasicAddress + "/" + "descript"))).Value);
			TStringList lines;
			lines = new TStringList();
			try
			{
				// The memo is printed only if the text file loads and the description is
				// non-empty; the file's first line is passed as the memo's first argument.
				if (AuditPrint.Units.AuditPrint.FillStringListFromFile(lines, "SelectionPlanning.txt")
					&& !string.IsNullOrEmpty(description))
				{
					Report.PrintMemo(lines.get_Strings(0), description);
				};
			}
			finally
			{
				lines.Free();
			};
			// Attachments print even when the memo was skipped.
			Report.PrintAttachmentList(MvFormItemMd);
		}

		public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			TPrintSelectionPlanning.PrintBodyContentToReport(PrintSelectionState.Instance, BasicAddress, MvFormItemMd, Report);
		}

		public TPrintSelectionPlanning(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			: base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
		{
		}
	}
}
