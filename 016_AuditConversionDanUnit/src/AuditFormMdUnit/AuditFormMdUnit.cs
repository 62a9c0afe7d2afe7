/*
 * Forces a fixed list of other modules to finish their static initialization before this module's
 * own initialization hook runs. The static constructor walks that list in order through
 * RunClassConstructor and then calls InitializeUnit, whose body is empty. No fields or other
 * members are declared, so touching the type in any way triggers exactly this sequence, once per
 * application domain.
 */
using AuditBasicUnit.Units;
using AuditReportGeneratorUnit.Units;
using AuditStorageUnit.Units;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using BaseAppStorageUnit.Units;
using MvModelUnit.Units;
using MvNavigationTreeUnit.Units;
using static MvNavigationTreeUnit.Units.MvNavigationTreeUnit;
using static System.Runtime.CompilerServices.RuntimeHelpers;
using static BaseAppStorageUnit.Units.BaseAppStorageUnit;
using static AuditFormMdUnit.Units.AuditFormMdUnit;
using static Elrevia.Delphi.Units.System;
using static Elrevia.Vcl.Units.Classes;
using static MvModelUnit.Units.MvModelUnit;
using static PrintTreeUnit.Units.PrintTreeUnit;
using static MvNavigationTreeUnit.Units.MvNavigationTreeUnit;
using static BaseAppStorageUnit.Units.BaseAppStorageUnit;
using static CyveviaSystemTypes.Units.CyveviaSystemTypes;
using static PrintOwnReportUnit.Units.PrintOwnReportUnit;
using static ReTypes.Units.ReTypes;
using static AuditReportGeneratorUnit.Units.AuditReportGeneratorUnit;
using static AuditPrint.Units.AuditPrint;
using static Elrevia.Vcl.Units.XmlIntf;
using static Elrevia.Vcl.Units.SysUtils;
using static AuditStorageUnit.Units.AuditStorageUnit;
using static LogNetUnit.Units.LogNetUnit;
using static AuditAppUnit.Units.AuditAppUnit;
using static MvUtilsUnit.Units.MvUtilsUnit;
using static Elrevia.Vcl.Units.Dialogs;
using static RePrintTreeClassUnit.Units.RePrintTreeClassUnit;
using static AuditBasicUnit.Units.AuditBasicUnit;
using static AuditMvViewUnit.Units.AuditMvViewUnit;
using static TopPanelFrameUnit.Units.TopPanelFrameUnit;
using static CustMsgUnit.Units.CustMsgUnit;
using static MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit;
using static OptionsUnit.Units.OptionsUnit;
using static AuditPrint_FormToReport.Units.AuditPrint_FormToReport;

namespace AuditFormMdUnit
{
	namespace Units
	{
		/// <summary>
		/// Sealed and holding only static members, the class acts as a module: its only effect is
		/// the initialization order started by its static constructor.
		/// </summary>
		public sealed class AuditFormMdUnit  // a module
		{
    /// <summary>
    /// Runs once, the first time the type is touched. RunClassConstructor returns at once for a
    /// type whose static constructor has already completed, so a module named here and in other
    /// modules' lists is still initialized only once.
    /// </summary>
    static AuditFormMdUnit()
        {
            // This call names the type itself while its own static constructor is already running
            // on this thread, so the runtime returns without running it again.
            RunClassConstructor(typeof(AuditFormMdUnit).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
            RunClassConstructor(typeof(PrintTreeUnit.Units.PrintTreeUnit).TypeHandle);
            RunClassConstructor(typeof(MvNavigationTreeUnit.Units.MvNavigationTreeUnit).TypeHandle);
            RunClassConstructor(typeof(BaseAppStorageUnit.Units.BaseAppStorageUnit).TypeHandle);
            RunClassConstructor(typeof(CyveviaSystemTypes.Units.CyveviaSystemTypes).TypeHandle);
            RunClassConstructor(typeof(PrintOwnReportUnit.Units.PrintOwnReportUnit).TypeHandle);
            RunClassConstructor(typeof(ReTypes.Units.ReTypes).TypeHandle);
            RunClassConstructor(typeof(AuditReportGeneratorUnit.Units.AuditReportGeneratorUnit).TypeHandle);
            RunClassConstructor(typeof(AuditPrint.Units.AuditPrint).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlIntf).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RunClassConstructor(typeof(AuditStorageUnit.Units.AuditStorageUnit).TypeHandle);
            RunClassConstructor(typeof(LogNetUnit.Units.LogNetUnit).TypeHandle);
            RunClassConstructor(typeof(AuditAppUnit.Units.AuditAppUnit).TypeHandle);
            RunClassConstructor(typeof(MvUtilsUnit.Units.MvUtilsUnit).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
            RunClassConstructor(typeof(RePrintTreeClassUnit.Units.RePrintTreeClassUnit).TypeHandle);
            RunClassConstructor(typeof(AuditBasicUnit.Units.AuditBasicUnit).TypeHandle);
            RunClassConstructor(typeof(AuditMvViewUnit.Units.AuditMvViewUnit).TypeHandle);
            RunClassConstructor(typeof(TopPanelFrameUnit.Units.TopPanelFrameUnit).TypeHandle);
            RunClassConstructor(typeof(CustMsgUnit.Units.CustMsgUnit).TypeHandle);
            RunClassConstructor(typeof(MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit).TypeHandle);
            RunClassConstructor(typeof(OptionsUnit.Units.OptionsUnit).TypeHandle);
            RunClassConstructor(typeof(AuditPrint_FormToReport.Units.AuditPrint_FormToReport).TypeHandle);
            // Called last, so code placed in InitializeUnit can rely on every module listed above
            // having completed its static initialization.
            InitializeUnit();
        }
   /// <summary>
   /// Empty hook; being public it can also be called directly, which does nothing beyond triggering
   /// the static constructor if that has not yet run.
   /// </summary>
   public static void InitializeUnit()
  {
  }
 }
}
}
