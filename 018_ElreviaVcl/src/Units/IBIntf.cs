/*
 * Holds the process-wide client library object and availability flags, and builds that object
 * lazily on first request. A factory can be registered through RegisterGDSLibraryFactory before
 * the first GetGDSLibrary call; otherwise a DefaultGDSLibrary is created. The static constructor
 * forces the class constructors of the units it depends on to run first and registers
 * Finalization, which drops the cached object so that a later call builds a new one.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Units {
    /// <summary>IBIntf - client library interface support.</summary>
    public sealed class IBIntf {
        internal static bool IBLibraryAvailable = false;
        internal static bool IBXMLLibraryAvailable = false;
        internal static Elrevia.Delphi.Currency IBClientVersion = default(Elrevia.Delphi.Currency);
        internal static IGDSLibrary GDSLibrary = default(IGDSLibrary);
        internal static TRegisterGDSLibrary FRegisterGDSLibrary = default(TRegisterGDSLibrary);

        static IBIntf() {
            RuntimeHelpers.RunClassConstructor(typeof(IBIntf).TypeHandle);
            IBLibraryAvailable = false;
            IBXMLLibraryAvailable = false;
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(IBHeader).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(IBInstallHeader).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(IBExternals).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(IB).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(IBXMLHeader).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(IBXConst).TypeHandle);

            Elrevia.Delphi.Units.System.AddFinalizer(new _FinalizeHandler(Finalization));

            RunLibraryInit();
        }

        // procedure RegisterGDSLibraryFactory(const ARegisterGDSLibrary: TRegisterGDSLibrary);
        public static void RegisterGDSLibraryFactory(TRegisterGDSLibrary ARegisterGDSLibrary) {
            // Takes effect only while nothing is cached: once GetGDSLibrary has stored an
            // instance, a factory registered later is not used until Finalization clears the
            // cache.
            FRegisterGDSLibrary = ARegisterGDSLibrary;
        }

        // function GetGDSLibrary: IGDSLibrary;
        public static IGDSLibrary GetGDSLibrary() {
            // If the factory returns null, null is stored and returned, so the next call runs the
            // factory again instead of falling back to the default.
            if (GDSLibrary == null) {
                if (FRegisterGDSLibrary != null) {
                    GDSLibrary = FRegisterGDSLibrary();
                }
                else {
                    GDSLibrary = new DefaultGDSLibrary();
                }
            }
            IGDSLibrary result = GDSLibrary;
            return result;
        }

        // Unit finalization:
        public static void Finalization() {
            GDSLibrary = null;
        }

        public static void RunLibraryInit() { }
    }
}
