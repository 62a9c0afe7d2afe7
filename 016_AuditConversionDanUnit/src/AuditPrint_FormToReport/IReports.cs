/*
 * Declares a printing contract. It prints a form item, or a word-processor model with its storage
 * unit, using a report behaviour and a print-out count. It also prints a form item into a given
 * report without page breaks, and returns print settings for a printout Type.
 */
using System;
using MvNavigationTreeUnit;
using CyveviaSystemTypes;

namespace AuditPrint_FormToReport
{
	#region AuditPrint_FormToReport.IReports
	[Elrevia.Delphi.TUnitName("AuditPrint_FormToReport")]
	public interface IReports
	{
		void Print(TMvFormItemMd MvFormItemMd, TReportBehaviour ReportBehaviour, int NoOfPrintOuts);
		void Print(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, WordProcessorModelUnit.TWordProcessorModel WpModel, TReportBehaviour ReportBehaviour, int NoOfPrintOuts);
		void PrintNoPageBreakReportPart(TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report);
		AuditPrint.IAuditPrintSettings GetSettings(Type AnyAuditPrintout);
	}
	
	#endregion
	
} /* namespace AuditPrint_FormToReport */
