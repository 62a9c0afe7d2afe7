/*
 * Forces static initialization, in a fixed order, of the runtime library and the window, message,
 * control, menu, application-event and common-control units. It then does the same for the endless
 * control, sentence menu builder, audit app and basic units, the main form interface and the data
 * model types, and runs its own hook last. Each call returns only after that type's static
 * constructor has finished, unless the type has already run or is still running on this thread.
 */
namespace AuditDelphiContentViewFrameUnit.Units
{
    public sealed class AuditDelphiContentViewFrameUnit
    {
        static AuditDelphiContentViewFrameUnit()
        {
            // Refers to this class itself. The runtime treats its initialization as already under
            // way on this thread and returns without effect.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AuditDelphiContentViewFrameUnit).TypeHandle);
            // If a listed static constructor throws, RunClassConstructor throws
            // TypeInitializationException, which also escapes this constructor. Every later use of
            // this class then throws the same way, and the lines after the failing one are never
            // reached from here.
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
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.AppEvnts).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Menus).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Types).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
            // The application units follow the library units, so by the time their constructors
            // run, the library types listed above have already finished, whatever order those
            // units list their own dependencies in.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvEndlessControlUnit.Units.MvEndlessControlUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SentenceMenuBuilderUnit.Units.SentenceMenuBuilderUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AuditAppUnit.Units.AuditAppUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AuditBasicUnit.Units.AuditBasicUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MainFormInterface.Units.MainFormInterface).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DataModelTypes.Units.DataModelTypes).TypeHandle);
            InitializeAuditDelphiUnit();
        }

        public static void InitializeAuditDelphiUnit()
        {
        }
        private static class ContentViewHolder
        {
            private static TLastScrolledControl TLastScrolledControl;
            private static TAuditDelphiContentViewFrame TAuditDelphiContentViewFrame;
        }
    }
}
