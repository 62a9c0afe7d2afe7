/*
 * Fixes the start-up order for the sentence-edit form unit. The static constructor forces the
 * platform units, ComCtrls, the sentence handler, the help system and the screen-cursor stack in
 * listed order, then calls InitializeSentenceEditUnit. The nested holder declares a field typed as
 * TSentenceEditForm.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;

namespace SentenceEditFormUnit.Units
{
    public sealed class SentenceEditFormUnit
    {
        static SentenceEditFormUnit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SentenceEditFormUnit).TypeHandle);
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
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
            // If not already done, forcing the sentence handler unit here runs its shared-handler
            // reset and its own dependencies before the entries below. Those dependencies include
            // Forms, Contnrs, the XML units, MvModelUnit, OptionsUnit, AuditAppUnit and
            // AuditStrings.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SentenceHandlerUnit.Units.SentenceHandlerUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HelpSystemUnit.Units.HelpSystemUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ScreenCursorStackUnit.Units.ScreenCursorStackUnit).TypeHandle);
            // Runs after the screen-cursor stack unit, the last forced entry, has returned.
            InitializeSentenceEditUnit();
        }

        public static void InitializeSentenceEditUnit()
        {
        }

        #region Types
        /// <summary>
        /// Private nested class whose single field is both typed and named TSentenceEditForm.
        /// </summary>
        class SentenceEditFormHolder
        {
            TSentenceEditForm TSentenceEditForm;
        }
        #endregion
    }
}
