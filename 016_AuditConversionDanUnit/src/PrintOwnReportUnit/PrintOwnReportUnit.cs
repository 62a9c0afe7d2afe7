/*
 * Builds the data for an own report by walking the navigation tree and adding one page for each
 * selected audit form. TraverseTree hands a node to CheckMd and then recurses into each child in
 * index order, so pages are added depth-first, parent before children. CheckMd drops nodes that
 * are not form items, are switched off, or fall outside the requested page group. It then resolves
 * the form's model through the storage unit's model manager, lets that model fill a fresh page,
 * and discards the page again if nothing was written. ReportData collects the pages across the
 * whole walk.
 */
using System.Runtime.InteropServices;
using static System.Runtime.CompilerServices.RuntimeHelpers;
using Elrevia.Delphi.Units;
using static Elrevia.Delphi.Units.System;
using Elrevia.Vcl.Units;
using static Elrevia.Vcl.Units.Classes;
using static Elrevia.Vcl.Units.Contnrs;
using static Elrevia.Vcl.Units.SysUtils;
using ReTypes;
using ReTypes.Units;
using static ReTypes.Units.ReTypes;
using static ReportTypesUnit.Units.ReportTypesUnit;
using static PrintOwnReportUnit.Units.PrintOwnReportUnit;
using MvNavigationTreeUnit;
using MvNavigationTreeUnit.Units;
using static MvNavigationTreeUnit.Units.MvNavigationTreeUnit;
using static PrintTreeUnit.Units.PrintTreeUnit;
using AuditPrint.Units;
using static AuditPrint.Units.AuditPrint;
using BaseAppStorageUnit;
using static BaseAppStorageUnit.Units.BaseAppStorageUnit;
using MvModelUnit;
using MvModelUnit.Units;
using static MvModelUnit.Units.MvModelUnit;
using static CyveviaSystemTypes.Units.CyveviaSystemTypes;
using static CompDataUnit.Units.CompDataUnit;
using static Elrevia.Vcl.Units.Windows;
using static CyveviaSystemUtils.Units.CyveviaSystemUtils;
using static MvWorkPaperUnit.Units.MvWorkPaperUnit;
using static MvDescriptionListUnit.Units.MvDescriptionListUnit;
using static MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit;
using static AccountUnit.Units.AccountUnit;
using static MvUtilsUnit.Units.MvUtilsUnit;
using static PrintoutGeneratorUnit.Units.PrintoutGeneratorUnit;
using static RenderOptionsUnit.Units.RenderOptionsUnit;
using static PrinterDeviceUnit.Units.PrinterDeviceUnit;
using static FormatListUnit.Units.FormatListUnit;
using static CyveviaFormattingUnit.Units.CyveviaFormattingUnit;
using static OwnReportOptionsFormUnit.Units.OwnReportOptionsFormUnit;
using static PrinterSettingsUnit.Units.PrinterSettingsUnit;
using AuditStorageUnit;
using static AuditStorageUnit.Units.AuditStorageUnit;
using AuditFormMdUnit;
using static AuditFormMdUnit.Units.AuditFormMdUnit;
using static ReportGeneratorManagerUnit.Units.ReportGeneratorManagerUnit;
using static DataProviderInterfaceUnit.Units.DataProviderInterfaceUnit;
using static CYVEVIAMessagesUnit.Units.CYVEVIAMessagesUnit;
using static AuditStrings.Units.AuditStrings;
using static ExportAsRtfUnit.Units.ExportAsRtfUnit;
using static CountrySpecificBaseUnit.Units.CountrySpecificBaseUnit;
using static AuditWpRoutinesUnit.Units.AuditWpRoutinesUnit;
using static AccountClaimConnectionUnit.Units.AccountClaimConnectionUnit;
using static CyveviaReportUnit.Units.CyveviaReportUnit;
using static CyveviaReportFrameUnit.Units.CyveviaReportFrameUnit;

namespace PrintOwnReportUnit
{
	namespace Units
	{
		public sealed partial class PrintOwnReportUnit  // a module
		{
    /// <summary>
    /// Runs once on first use and forces the listed modules to initialize, in order, before
    /// InitializePrintOwnReport.
    /// </summary>
    static PrintOwnReportUnit()
        {
            RunClassConstructor(typeof(PrintOwnReportUnit).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Vcl.Units.Contnrs).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RunClassConstructor(typeof(ReTypes.Units.ReTypes).TypeHandle);
            RunClassConstructor(typeof(ReportTypesUnit.Units.ReportTypesUnit).TypeHandle);
            RunClassConstructor(typeof(MvNavigationTreeUnit.Units.MvNavigationTreeUnit).TypeHandle);
            RunClassConstructor(typeof(AuditPrint.Units.AuditPrint).TypeHandle);
            RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
            RunClassConstructor(typeof(CyveviaSystemTypes.Units.CyveviaSystemTypes).TypeHandle);
            RunClassConstructor(typeof(BaseAppStorageUnit.Units.BaseAppStorageUnit).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RunClassConstructor(typeof(CyveviaSystemUtils.Units.CyveviaSystemUtils).TypeHandle);
            RunClassConstructor(typeof(MvWorkPaperUnit.Units.MvWorkPaperUnit).TypeHandle);
            RunClassConstructor(typeof(MvDescriptionListUnit.Units.MvDescriptionListUnit).TypeHandle);
            RunClassConstructor(typeof(MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit).TypeHandle);
            RunClassConstructor(typeof(AccountUnit.Units.AccountUnit).TypeHandle);
            RunClassConstructor(typeof(MvUtilsUnit.Units.MvUtilsUnit).TypeHandle);
            RunClassConstructor(typeof(PrintoutGeneratorUnit.Units.PrintoutGeneratorUnit).TypeHandle);
            RunClassConstructor(typeof(RenderOptionsUnit.Units.RenderOptionsUnit).TypeHandle);
            RunClassConstructor(typeof(PrinterDeviceUnit.Units.PrinterDeviceUnit).TypeHandle);
            RunClassConstructor(typeof(FormatListUnit.Units.FormatListUnit).TypeHandle);
            RunClassConstructor(typeof(CyveviaFormattingUnit.Units.CyveviaFormattingUnit).TypeHandle);
            RunClassConstructor(typeof(OwnReportOptionsFormUnit.Units.OwnReportOptionsFormUnit).TypeHandle);
            RunClassConstructor(typeof(PrinterSettingsUnit.Units.PrinterSettingsUnit).TypeHandle);
            RunClassConstructor(typeof(CompDataUnit.Units.CompDataUnit).TypeHandle);
            RunClassConstructor(typeof(AuditStorageUnit.Units.AuditStorageUnit).TypeHandle);
            RunClassConstructor(typeof(AuditFormMdUnit.Units.AuditFormMdUnit).TypeHandle);
            RunClassConstructor(typeof(ReportGeneratorManagerUnit.Units.ReportGeneratorManagerUnit).TypeHandle);
            RunClassConstructor(typeof(DataProviderInterfaceUnit.Units.DataProviderInterfaceUnit).TypeHandle);
            RunClassConstructor(typeof(CYVEVIAMessagesUnit.Units.CYVEVIAMessagesUnit).TypeHandle);
            RunClassConstructor(typeof(AuditStrings.Units.AuditStrings).TypeHandle);
            RunClassConstructor(typeof(ExportAsRtfUnit.Units.ExportAsRtfUnit).TypeHandle);
            RunClassConstructor(typeof(CountrySpecificBaseUnit.Units.CountrySpecificBaseUnit).TypeHandle);
            RunClassConstructor(typeof(AuditWpRoutinesUnit.Units.AuditWpRoutinesUnit).TypeHandle);
            RunClassConstructor(typeof(AccountClaimConnectionUnit.Units.AccountClaimConnectionUnit).TypeHandle);
            RunClassConstructor(typeof(CyveviaReportUnit.Units.CyveviaReportUnit).TypeHandle);
            RunClassConstructor(typeof(CyveviaReportFrameUnit.Units.CyveviaReportFrameUnit).TypeHandle);
            InitializePrintOwnReport();
        }
        /// <summary>
        /// Adds at most one page for a single tree node; a null node, or one that fails any check
        /// below, is skipped silently and leaves ReportData unchanged.
        /// </summary>
        internal static void CheckMd([In] TItemMd TreeMd, [In] TBaseAppStorageUnit AppStorageUnit, TOwnReportOptions ReportOptions, TOwnReportData ReportData)
        {
            // Three checks: the node is not null, it is a TMvFormItemMd, and ManuallyChecked is
            // anything except vsOff, so every other TVisible value passes.
            if (TreeMd!=null && TreeMd is TMvFormItemMd && TreeMd.ManuallyChecked != TVisible.vsOff)
            {
                // The storage unit is cast directly, so a TBaseAppStorageUnit that is not a
                // TAuditStorageUnit throws InvalidCastException here rather than the node being
                // skipped.
                TAuditStorageUnit AuditStorageUnit= ((TAuditStorageUnit)AppStorageUnit);
                // The country-specific rule decides whether this form belongs to the page group
                // chosen in ReportOptions; forms outside it add no page.
                if (AuditStorageUnit.CountrySpecific.IsFormInPageGroup(TreeMd, ReportOptions))
                {
                    // The model is looked up by the form item's address; "as TMd" yields null when
                    // the lookup returns some other type, and the next check then skips the node.
                    TMd Md = AuditStorageUnit.ModelManager.GetModelWithAddress(((TMvFormItemMd)TreeMd).GetMvAddress()) as TMd;
                    if (Md!=null && Md is TAuditFormMd)
                    {
                        TAuditFormMd AuditMd= (TAuditFormMd)Md;
                        // The page is added before the form fills it, because AddOwnReportData
                        // writes into that page object; the node caption is passed as the page
                        // caption.
                        TOwnReportPage ReportPage = ReportData.AddPage(TreeMd.Caption, TreeMd);
                        AuditMd.AddOwnReportData(AuditStorageUnit, TreeMd, ReportOptions, ReportPage);
                        // Called right after filling, while the new page is still the last one, so
                        // a form that contributed nothing leaves no empty page; this relies on
                        // nothing else adding a page between AddPage and this call.
                        ReportData.RemoveLastPageIfNoData();
                    }
                }
            }
        }
        /// <summary>
        /// Recursive pre-order walk over Md and all its descendants. Md itself must not be null,
        /// since ModelCount is called on it even though CheckMd tolerates null. Recursion depth
        /// equals the depth of the tree.
        /// </summary>
        internal static void TraverseTree(TItemMd Md, [In] TBaseAppStorageUnit AppStorageUnit, TOwnReportOptions ReportOptions, TOwnReportData ReportData)
        {
            CheckMd(Md, AppStorageUnit, ReportOptions, ReportData);
            // stop is evaluated once, before the first pass; a node with no children gives stop =
            // -1, so the body never runs, and children added or removed during the walk do not
            // change the bound.
            for (int i = 0, stop = Md.ModelCount() - 1; i <= stop; i++)
            {
                // Each child is cast to TItemMd, so a child of any other type throws
                // InvalidCastException and ends the walk.
                TraverseTree((TItemMd)Md.GetModel(i), AppStorageUnit, ReportOptions, ReportData);
            }
        }
   /// <summary>
   /// Empty hook that the static constructor calls last.
   /// </summary>
   public static void InitializePrintOwnReport()
  {
  }
 }
}
}
