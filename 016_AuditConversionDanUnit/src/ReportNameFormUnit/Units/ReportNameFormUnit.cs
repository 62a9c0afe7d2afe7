/*
 * Fixes the start-up order for the report-name form unit. Its static constructor forces, one at a
 * time, the platform units (including CheckLst and Math), the storage, help and company-data
 * units, and the word-processor and CYVEVIA units. It then calls InitializeReportNameUnit. The
 * nested holder declares fields typed as the form, its option and options types, and
 * TReportDeleted.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;

namespace ReportNameFormUnit.Units
{
    public sealed class ReportNameFormUnit
    {
        /// <summary>
        /// Forcing an initializer that has already run does nothing. Moving an entry earlier
        /// therefore only matters when no other unit has pulled it in before.
        /// </summary>
        static ReportNameFormUnit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ReportNameFormUnit).TypeHandle);
            // Dependent units are initialised in listed order before InitializeReportNameUnit; the
            // word-processor model manager is initialised before CYVEVIAModelManagerUnit.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CheckLst).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
            // The storage, help and company-data units are forced before the word-processor units
            // below. Each of them has run, or is running on this thread, by the time the
            // word-processor model unit initializes.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BaseAppStorageUnit.Units.BaseAppStorageUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HelpSystemUnit.Units.HelpSystemUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CompDataUnit.Units.CompDataUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AuditStorageUnit.Units.AuditStorageUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
            // In this list, the word-processor model unit comes before the routines, attribute and
            // manager units that share its prefix.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WordProcessorModelUnit.Units.WordProcessorModelUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AuditWpRoutinesUnit.Units.AuditWpRoutinesUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AuditAppUnit.Units.AuditAppUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CYVEVIAMessagesUnit.Units.CYVEVIAMessagesUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AuditStrings.Units.AuditStrings).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AuditWpAttributeUnit.Units.AuditWpAttributeUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WordProcessorModelManagerUnit.Units.WordProcessorModelManagerUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CYVEVIAModelManagerUnit.Units.CYVEVIAModelManagerUnit).TypeHandle);
            // Reached only after the CYVEVIA model manager, the last forced unit, has returned.
            InitializeReportNameUnit();
        }

        public static void InitializeReportNameUnit()
        {
        }

        #region Types
        /// <summary>
        /// Private nested class with one field for each type of this unit; each field's name
        /// matches its type.
        /// </summary>
        class ReportNameFormHolder
        {
            TReportNameFormOption TReportNameFormOption;
            TReportNameFormOptions TReportNameFormOptions;
            TReportDeleted TReportDeleted;
            TReportNameForm TReportNameForm;
        }
        #endregion
    }
}
