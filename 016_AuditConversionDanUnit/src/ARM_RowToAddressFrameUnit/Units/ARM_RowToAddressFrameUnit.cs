/*
 * Forces static initialization of the runtime library; the window, message, control and dialog
 * units; the address frame and address interface units; the visual row units; the row-to-address
 * factory and row-to-account units; and the address unit. It then runs its own hook. The factory
 * unit lists this unit too, so the two constructors nest, and which one finishes first depends on
 * which type is used first.
 */
namespace ARM_RowToAddressFrameUnit.Units
{
    public sealed class ARM_RowToAddressFrameUnit
    {
        static ARM_RowToAddressFrameUnit()
        {
            // Calling RunClassConstructor on the type being initialized returns at once, because
            // this thread already holds that type's initialization. It does not run the
            // constructor a second time.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ARM_RowToAddressFrameUnit).TypeHandle);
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
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AddressFrameInterfaceUnit.Units.AddressFrameInterfaceUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressInterfaceUnit.Units.CyveviaAddressInterfaceUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AccountVisualRows.Units.AccountVisualRows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomVisualRows.Units.CustomVisualRows).TypeHandle);
            // If this unit is used first, this call runs the factory unit's whole constructor, and
            // that constructor's call back into this class returns immediately. The factory's
            // finalizer is then registered and Factory cleared before RowUnit is loaded. If the
            // factory unit came first, this call returns at once instead.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ARM_RowToAddressFactoryUnit.Units.ARM_RowToAddressFactoryUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RowUnit.Units.RowUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ARM_RowToAccountAddressUnit.Units.ARM_RowToAccountAddressUnit).TypeHandle);
            // CyveviaAddressUnit is listed after the row-to-account unit, which already loads it.
            // Listing it again does not run its constructor twice.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressUnit.Units.CyveviaAddressUnit).TypeHandle);
            // Runs after every listed type, so code in the hook can rely on those static
            // constructors having finished. The exception is a type whose constructor is still on
            // the call stack in a cycle.
            InitializeRowToAddressFrameUnit();
        }

        public static void InitializeRowToAddressFrameUnit()
        {
        }
        private static class RowToAddressFrameHolder
        {
            private static TARM_RowToAccountIdAddressFrame TARM_RowToAccountIdAddressFrame;
        }
    }
}
