/*
 * Forces static initialization of the runtime library, the XML units, the address interface and
 * address units, and the row-to-address factory unit when this class is first used, then runs its
 * own initialization hook. The factory unit also calls back into this class, so the two static
 * constructors nest.
 */
namespace ARM_RowToAccountAddressUnit.Units
{
    public sealed class ARM_RowToAccountAddressUnit
    {
        static ARM_RowToAccountAddressUnit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ARM_RowToAccountAddressUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDoc).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDom).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlIntf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressInterfaceUnit.Units.CyveviaAddressInterfaceUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressUnit.Units.CyveviaAddressUnit).TypeHandle);
            // If the factory unit's constructor is what brought this class in, this call returns
            // at once on the same thread, so that unit's finalizer is not yet registered while
            // this constructor runs.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ARM_RowToAddressFactoryUnit.Units.ARM_RowToAddressFactoryUnit).TypeHandle);
            InitializeRowToAccountUnit();
        }

        public static void InitializeRowToAccountUnit()
        {
        }
        private static class RowToAccountHolder
        {
            private static TARM_RowToAccountIdAddress TARM_RowToAccountIdAddress;
        }
    }
}
