/*
 * Initializes this unit's dependencies, registers Finalization to run at shutdown, then resets the
 * shared Factory field. Finalization looks up the address manager singleton and unregisters the
 * factory by its id, so that manager must still be reachable when shutdown handlers run.
 */
namespace ARM_RowToAddressFactoryUnit.Units
{
    public sealed class ARM_RowToAddressFactoryUnit
    {
        /// <summary>
        /// Shared within the assembly. It starts null and is set back to null at the end of the
        /// static constructor, so a value stored by a nested constructor before that point is
        /// discarded.
        /// </summary>
        internal static TARM_RowToAccountIdAddressFactory Factory;
        
        static ARM_RowToAddressFactoryUnit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ARM_RowToAddressFactoryUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressFactoryUnit.Units.CyveviaAddressFactoryUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressInterfaceUnit.Units.CyveviaAddressInterfaceUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AccountVisualRows.Units.AccountVisualRows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressManagerUnit.Units.CyveviaAddressManagerUnit).TypeHandle);
            // This unit and the frame unit on the next line both call back into this class. Those
            // inner calls return at once because this type's initialization is already under way
            // on the thread, so both finish before the finalizer is registered.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ARM_RowToAccountAddressUnit.Units.ARM_RowToAccountAddressUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ARM_RowToAddressFrameUnit.Units.ARM_RowToAddressFrameUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AppRegisterFieldUnit.Units.AppRegisterFieldUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AuditStrings.Units.AuditStrings).TypeHandle);
            // Hands Finalization to Elrevia.Delphi.Units.System as a _FinalizeHandler, so it runs
            // at shutdown rather than now.
            Elrevia.Delphi.Units.System.AddFinalizer(new Elrevia.Delphi._FinalizeHandler(Finalization));
            ClearFactory();
        }

        /// <summary>
        /// Takes the id from the factory type's static FactoryId rather than from the Factory
        /// field, so it works the same whether Factory is null at shutdown or not.
        /// </summary>
        public static void Finalization() => CyveviaAddressManagerUnit.TCyveviaAddressManager.GetInstance().UnregisterAddressFactory(TARM_RowToAccountIdAddressFactory.FactoryId());
        public static void ClearFactory() => Factory = null;
        private static class FactoryHolder
        {
            private static TOnGetVisualRowManager TOnGetVisualRowManager;
            private static TARM_RowToAccountIdAddressFactory TARM_RowToAccountIdAddressFactory;
        }
    }
}
