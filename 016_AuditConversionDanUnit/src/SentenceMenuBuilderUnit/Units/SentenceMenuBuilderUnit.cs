/*
 * Fixes the start-up order for the sentence menu builder unit. Its static constructor clears the
 * shared builder, forces the platform, sentence handler and sentence-edit form units in listed
 * order, then calls InitializeMenuBuilderUnit.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;

namespace SentenceMenuBuilderUnit.Units
{
    public sealed class SentenceMenuBuilderUnit
    {
        /// <summary>
        /// Cleared to null at the start of the static constructor, before any dependency runs, so
        /// readers must allow for null.
        /// </summary>
        internal static TSentenceMenuBuilder SentenceMenuBuilder = null;

        static SentenceMenuBuilderUnit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SentenceMenuBuilderUnit).TypeHandle);
            SentenceMenuBuilder = null;
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Menus).TypeHandle);
            // The sentence handler is forced before the sentence-edit form unit. When that form
            // unit reaches its own call for the handler, the call therefore returns at once.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SentenceHandlerUnit.Units.SentenceHandlerUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SentenceEditFormUnit.Units.SentenceEditFormUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            InitializeMenuBuilderUnit();
        }

        public static void InitializeMenuBuilderUnit()
        {
        }

        #region Types
        /// <summary>
        /// Private nested class whose single field is both typed and named TSentenceMenuBuilder.
        /// </summary>
        class MenuBuilderHolder
        {
            TSentenceMenuBuilder TSentenceMenuBuilder;
        }
        #endregion
    }
}
