/*
 * Holds the string names used by the error-notation summary document and fixes the order in which
 * the units it depends on are initialized. The static constructor forces each listed unit's type
 * initializer in turn and then calls InitializeDocumentUnit, so that call comes after every
 * dependency has either finished or is already in progress on the same thread. The nested holder
 * class declares a field typed as the summary model.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;

namespace MvErrorNotationSummaryDocumentUnit.Units
{
    /// <summary>
    /// It has no instance members; everything in it is reached through the type itself.
    /// </summary>
    public sealed class MvErrorNotationSummaryDocumentUnit
    {
        /// <summary>
        /// These are const fields, so each value is copied into every caller when that caller
        /// compiles. Changing a value means rebuilding every assembly that reads it. Reading one of
        /// these constants does not run the static constructor.
        /// </summary>
        public const string CErrorBaseModel = "error-notation";

        public const string CCaption_label = "caption-label";

        public const string CHelptext_memo = "helptext-memo";

        public const string CDescriptiontext_memo = "descriptiontext-memo";

        public const string CNote_memo = "note";

        public const string CAdd_to_pm_conclusion = "add-to-pm-conclusion";

        public const string CAdd_to_letter_conclusion = "add-to-letter-conclusion";

        public const string CAdd_to_modified_conclusion = "add-to-modified-conclusion";

        /// <summary>
        /// Each RunClassConstructor call runs the named type's static constructor if it has not run
        /// yet, and otherwise returns at once. The listing order therefore decides which unit
        /// initializes first.
        /// </summary>
        static MvErrorNotationSummaryDocumentUnit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvErrorNotationSummaryDocumentUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvNavigationTreeUnit.Units.MvNavigationTreeUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AuditReportGeneratorUnit.Units.AuditReportGeneratorUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintOwnReportUnit.Units.PrintOwnReportUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ReTypes.Units.ReTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AuditFormMdUnit.Units.AuditFormMdUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BaseAppStorageUnit.Units.BaseAppStorageUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlIntf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvUtilsUnit.Units.MvUtilsUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TopPanelFrameUnit.Units.TopPanelFrameUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HelpSystemUnit.Units.HelpSystemUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CompDataUnit.Units.CompDataUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustMsgUnit.Units.CustMsgUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintErrorNotationSummaryUnit.Units.PrintErrorNotationSummaryUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvSummaryReviewUnit.Units.MvSummaryReviewUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DateUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SignatureFrameUnit.Units.SignatureFrameUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RePaths.Units.RePaths).TypeHandle);
            // This unit and the frame unit force each other. When this constructor starts first,
            // the frame unit initializes fully here. Its own call back to this type returns at
            // once, because this initializer is already running on the thread. The frame unit
            // therefore sees this type partly initialized.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvErrorNotationSummaryFrameUnit.Units.MvErrorNotationSummaryFrameUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
            // Runs only after every forced initializer above has returned.
            InitializeDocumentUnit();
        }

        public static void InitializeDocumentUnit()
        {
        }

        #region Types
        /// <summary>
        /// Private nested class whose single field is both typed and named
        /// TMvErrorNotationSummaryModel.
        /// </summary>
        class ModelHolder
        {
            TMvErrorNotationSummaryModel TMvErrorNotationSummaryModel;
        }
        #endregion
    }
}
