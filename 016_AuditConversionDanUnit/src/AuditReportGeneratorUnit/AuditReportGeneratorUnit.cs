/*
 * Declares a module whose only behaviour is ordered static initialization. The static constructor
 * forces each listed module's static constructor to complete, in the order written, and then calls
 * InitializeReportGenerator, whose body is empty. No other members are declared here, so touching
 * the type triggers this sequence once.
 */
using AuditStorageUnit.Units;
using BaseAppStorageUnit.Units;
using Elrevia.Delphi.Units;
using AuditFormMdUnit.Units;
using MvModelUnit.Units;
using MvNavigationTreeUnit.Units;
using MvAssignmentEntryUnit.Units;
using static MvAssignmentEntryUnit.Units.MvAssignmentEntryUnit;
using static MvNavigationTreeUnit.Units.MvNavigationTreeUnit;
using static MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit;
using MvAuditStepModelsUnit.Units;
using MvUtilsUnit.Units;
using static MvUtilsUnit.Units.MvUtilsUnit;
using static AuditStorageUnit.Units.AuditStorageUnit;
using static AuditAppUnit.Units.AuditAppUnit;
using static AuditConstUnit.Units.AuditConstUnit;
using static System.Runtime.CompilerServices.RuntimeHelpers;
using Elrevia.Vcl.Units;
using static AuditReportGeneratorUnit.Units.AuditReportGeneratorUnit;
using static Elrevia.Delphi.Units.System;
using static Elrevia.Vcl.Units.Classes;
using static Elrevia.Vcl.Units.SysUtils;
using static Elrevia.Vcl.Units.Controls;
using static MvModelUnit.Units.MvModelUnit;
using static Elrevia.Vcl.Units.Contnrs;
using static ReTypes.Units.ReTypes;
using static PrintOwnReportUnit.Units.PrintOwnReportUnit;
using static AuditReportGeneratorUnit.Units.AuditReportGeneratorUnit;
using static MvNavigationTreeUnit.Units.MvNavigationTreeUnit;
using static BaseAppStorageUnit.Units.BaseAppStorageUnit;
using static Elrevia.Vcl.Units.Dialogs;
using static CyveviaSystemTypes.Units.CyveviaSystemTypes;

namespace AuditReportGeneratorUnit
{
	namespace Units
	{
		public sealed partial class AuditReportGeneratorUnit  // a module
		{
    /// <summary>
    /// Runs once on first access; RunClassConstructor does nothing for a module whose static
    /// constructor has already completed, so modules that also appear in other modules' lists are
    /// not initialized twice.
    /// </summary>
    static AuditReportGeneratorUnit()
        {
            // Naming the type itself is harmless: its static constructor is already running on
            // this thread, so the runtime returns immediately.
            RunClassConstructor(typeof(AuditReportGeneratorUnit).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
            RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Vcl.Units.Contnrs).TypeHandle);
            RunClassConstructor(typeof(ReTypes.Units.ReTypes).TypeHandle);
            RunClassConstructor(typeof(PrintOwnReportUnit.Units.PrintOwnReportUnit).TypeHandle);
            RunClassConstructor(typeof(MvNavigationTreeUnit.Units.MvNavigationTreeUnit).TypeHandle);
            RunClassConstructor(typeof(BaseAppStorageUnit.Units.BaseAppStorageUnit).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
            RunClassConstructor(typeof(CyveviaSystemTypes.Units.CyveviaSystemTypes).TypeHandle);
            RunClassConstructor(typeof(MvAssignmentEntryUnit.Units.MvAssignmentEntryUnit).TypeHandle);
            RunClassConstructor(typeof(MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit).TypeHandle);
            RunClassConstructor(typeof(MvUtilsUnit.Units.MvUtilsUnit).TypeHandle);
            RunClassConstructor(typeof(AuditStorageUnit.Units.AuditStorageUnit).TypeHandle);
            RunClassConstructor(typeof(AuditAppUnit.Units.AuditAppUnit).TypeHandle);
            RunClassConstructor(typeof(AuditConstUnit.Units.AuditConstUnit).TypeHandle);
            // Last step, after every listed module has been initialized, so code placed in the
            // hook may depend on all of them.
            InitializeReportGenerator();
        }
   /// <summary>
   /// Empty hook; calling it directly has no effect beyond triggering the static constructor on
   /// first use.
   /// </summary>
   public static void InitializeReportGenerator()
  {
  }
 }
}
}
