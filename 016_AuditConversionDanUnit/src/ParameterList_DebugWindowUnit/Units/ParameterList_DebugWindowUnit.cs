/*
 * Forces static initialization of the runtime library and the window, message, control, form,
 * dialog and standard-control units, then runs its own hook. No application units are loaded from
 * here.
 */
namespace ParameterList_DebugWindowUnit.Units
{
    public sealed class ParameterList_DebugWindowUnit
    {
        static ParameterList_DebugWindowUnit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ParameterList_DebugWindowUnit).TypeHandle);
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
            // Runs only after the listed types' constructors have completed, so the hook can use
            // the framework units above.
            InitializeParameterListUnit();
        }

        /// <summary>
        /// Public and shared across the process. Nothing in this class assigns it, so it holds null
        /// until other code stores a form, and callers must handle null before using it.
        /// </summary>
        public static TParameterListForm ParameterListForm;
        public static void InitializeParameterListUnit()
        {
        }
        private static class ParameterListHolder
        {
            private static TParameterListForm TParameterListForm;
        }
    }
}
