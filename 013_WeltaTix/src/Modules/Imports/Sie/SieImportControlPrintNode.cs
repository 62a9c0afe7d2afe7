/*
 * Print-tree node that produces the SIE import control report for a storage unit. Print reads the
 * global print-tree status to decide what to do. In element mode it builds a report and either
 * previews it once or prints it NumberOfPrintOuts times. In no-page-break mode it writes the
 * report body into the shared no-page-break report held by PrintDlgUnit. HasPrintoutsInStatus
 * tells the print tree which of these statuses the node takes part in.
 */
using System;
using Elrevia.Vcl;
using CyveviaSystemTypes;
using MvNavigationTreeUnit;
using RePrintTreeClassUnit;
using ReportGeneratorManagerUnit;
using BaseAppStorageUnit;
using PrintDlgUnit.Units;
using RePrintTreeClassUnit.Units;
using ReportTypesUnit;
using MvModelUnit;
using CyveviaDataClassUnit;

namespace WeltaTix.Modules.Imports.Sie
{
    public class SieImportControlPrintNode:TRePrintNode
    {
        TBaseAppStorageUnit AppStorageUnit;
        TCommandItemMd ItemMd;
        /// <summary>
        /// The command item's caption becomes the node's caption; the storage unit and item are
        /// kept for Print.
        /// </summary>
        public SieImportControlPrintNode(TBaseAppStorageUnit AppStorageUnit, TCommandItemMd ItemMd) : base(((TMd)ItemMd).Caption, false)
        {
            this.AppStorageUnit = AppStorageUnit;
            this.ItemMd = ItemMd;
        }

        public override void Print(bool IsPreview)
        {
            TReportBehaviour ReportBehaviour;
            // The report constructors need a TAuditStorageUnit; a storage unit of any other type
            // yields null from this cast.
            AuditStorageUnit.TAuditStorageUnit StorageUnit = AppStorageUnit as AuditStorageUnit.TAuditStorageUnit;
            // A node with zero print-outs does nothing, whatever the status.
            if (NumberOfPrintOuts > 0)
            {
                SieImportControlReport Report = null;
                switch (RePrintTreeClassUnit.Units.RePrintTreeClassUnit.PrintTreeStatus)
                {
                    case TPrintTreePrintingStatus.STPPS_ELEMENTS:
                        if (IsPreview)
                        {
                            ReportBehaviour = TReportBehaviour.Preview;
                        }
                        else
                        {
                            ReportBehaviour = TReportBehaviour.Print;
                        }
                        
                        Report = new SieImportControlReport(StorageUnit.GetDataProvider(), StorageUnit);
                        
                        if (ReportBehaviour == TReportBehaviour.Preview)
                        {
                            TReportGeneratorManager.GetInstance().Preview(Report);
                        }
                        else
                        {
                            // Preview ignores NumberOfPrintOuts; printing sends the same report
                            // instance once per requested copy, for example three times for a
                            // count of 3.
                            for (int i = 0; i < NumberOfPrintOuts; i++)
                            {
                                TReportGeneratorManager.GetInstance().Print(Report);
                            }
                        }
                        break;
                    case TPrintTreePrintingStatus.STPPS_NO_PAGE_BREAK_PART:
                        // With no shared report available, an exception is raised instead of
                        // silently skipping this part.
                        if (PrintDlgUnit.Units.PrintDlgUnit.NoPageBreakReport != null)
                        {
                            Report = new SieImportControlReport(StorageUnit.GetDataProvider(), StorageUnit);
                            Report.PrintNoPageBreakReportPart(ItemMd, PrintDlgUnit.Units.PrintDlgUnit.NoPageBreakReport);
                        }
                        else
                        {
                            throw new Exception("TNoPageBreakReport of wrong type");
                        }
                        break;
                    // Form status produces no output, and HasPrintoutsInStatus also leaves it out.
                    case TPrintTreePrintingStatus.STPPS_FORM:
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The non-short-circuit | on two bools gives the same result as ||: true for element and
        /// no-page-break status only.
        /// </summary>
        public override bool HasPrintoutsInStatus(TPrintTreePrintingStatus Status)
        {
            return (Status == TPrintTreePrintingStatus.STPPS_ELEMENTS | Status == TPrintTreePrintingStatus.STPPS_NO_PAGE_BREAK_PART);
        }
    }
}
