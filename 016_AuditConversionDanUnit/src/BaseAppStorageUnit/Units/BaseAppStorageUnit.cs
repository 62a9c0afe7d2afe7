/*
 * Holds three short code constants. At static start-up it forces its storage and application
 * dependency units and then sets TBaseAppStorageUnit.FNextId back to 0 through ResetNextId.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using DataModelTypes;
using CYVEVIAStorageUnitUnit;
using CYVEVIAStorageUnitManagerUnit;
using AuditStorageUnit;
using AuditAppUnit;

namespace BaseAppStorageUnit.Units
{
  public sealed class BaseAppStorageUnit
  {
    public const string cSVE_RS = "RS";
    
    public const string cSVE_ISA = "ISA";
    
    public const string cDAN_ISA = "DISA";
    
    static BaseAppStorageUnit()
    {
      // main body of unit BaseAppStorageUnit
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(CYVEVIAStorageUnitUnit.Units.CYVEVIAStorageUnitUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DataModelTypes.Units.DataModelTypes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(CYVEVIAStorageUnitManagerUnit.Units.CYVEVIAStorageUnitManagerUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(AuditAppUnit.Units.AuditAppUnit).TypeHandle);
      ResetNextId();
    }
    
    /// <summary>
    /// The method is public, so any later call also sets the shared counter back to 0. The static
    /// constructor calls it only after all four dependencies have been forced.
    /// </summary>
    public static void ResetNextId()
    {
      TBaseAppStorageUnit.FNextId = 0;
    }
    
    private static class StorageTypeHolder
    {
      private static TReMetaData TReMetaData;
      private static TBaseAppStorageUnit TBaseAppStorageUnit;
    }
  }
}
