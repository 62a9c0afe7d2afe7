/*
 * Forces the class constructors of the system unit, the DBX common, trace, pool and dynamic-link
 * units, and each per-database read-only metadata unit to run before the empty InitializeDrivers
 * is called.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi.Units;
namespace Elrevia.Vcl.Units
{
  public sealed class DbxDefaultDrivers
  {
    static DbxDefaultDrivers()
    {
      // RunClassConstructor on a type whose static constructor is already running on this thread
      // returns without rerunning it, so this self-reference does not recurse.
      RuntimeHelpers.RunClassConstructor(typeof(DbxDefaultDrivers).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Data.Units.DBXCommon).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Data.Units.DBXTrace).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Data.Units.DBXPool).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Data.Units.DBXDynalink).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Data.Units.DBXInformixReadOnlyMetaData).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Data.Units.DBXInterbaseReadOnlyMetaData).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Data.Units.DBXDb2ReadOnlyMetaData).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Data.Units.DBXMsSqlReadOnlyMetaData).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Data.Units.DBXMySqlReadOnlyMetaData).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Data.Units.DBXOracleReadOnlyMetaData).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Data.Units.DBXSybaseASAReadOnlyMetaData).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Data.Units.DBXSybaseASEReadOnlyMetaData).TypeHandle);
      // Runs last, after every dependency listed above has been initialized.
      InitializeDrivers();
    }

    public static void InitializeDrivers()
    {
    }
  }
}
