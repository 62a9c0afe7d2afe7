/*
 * Defines eight string constants, 'key-ratio', 'year-data', 'id', 'text' and 'year1' to 'year4',
 * and runs the unit's static start-up. The static constructor forces the dependency units,
 * including the four AuditKeyRatio units, and then calls the empty InitializeAuditKeyRatios.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using RowAttributeInterfaceUnit;
using RowAttributeNorUnit;
using RowAttributeEnuInterfaceUnit;
using RowAttributeDanUnit;
using SruRowAttributeUnit;
using AuditKeyRatioNorUnit;
using AuditKeyRatioSveUnit;
using AuditKeyRatioDanUnit;
using AuditKeyRatioEnuUnit;
using AuditStorageUnit;
using CountryBaseLabelSetManagerUnit;
using CompDataUnit;
using AuditConstUnit;
using BaseAppStorageUnit;
using MvModelUnit;
using SimpleObjects;
using MvCompanyDescriptionUnit;

namespace AuditKeyRatioUnit.Units
{
  public sealed class AuditKeyRatioUnit
  {
    public const string cKeyRatio_KeyRatio = "key-ratio";
    
    public const string cKeyRatioYearGrid = "year-data";
    
    public const string cKeyRatioId = "id";
    
    public const string cKeyRatioText = "text";
    
    /// <summary>
    /// The year keys run from 'year1' to 'year4', with no 'year0' or 'year5', so any additional
    /// year column needs a new constant.
    /// </summary>
    public const string cKeyRatioYear1 = "year1";
    
    public const string cKeyRatioYear2 = "year2";
    
    public const string cKeyRatioYear3 = "year3";
    
    public const string cKeyRatioYear4 = "year4";
    
    /// <summary>
    /// AuditKeyRatioEnuUnit's static constructor forces this one, and this one forces it back. The
    /// runtime returns at once from the nested request, so whichever type is touched first
    /// completes after the other.
    /// </summary>
    static AuditKeyRatioUnit()
    {
      // main body of unit AuditKeyRatioUnit
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(BaseAppStorageUnit.Units.BaseAppStorageUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(SimpleObjects.Units.SimpleObjects).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(MvCompanyDescriptionUnit.Units.MvCompanyDescriptionUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(AuditKeyRatioSveUnit.Units.AuditKeyRatioSveUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(AuditKeyRatioNorUnit.Units.AuditKeyRatioNorUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(AuditKeyRatioDanUnit.Units.AuditKeyRatioDanUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(AuditKeyRatioEnuUnit.Units.AuditKeyRatioEnuUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(CompDataUnit.Units.CompDataUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(AuditStorageUnit.Units.AuditStorageUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(AuditConstUnit.Units.AuditConstUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(KeyRatioModelManagerClassUnit.Units.KeyRatioModelManagerClassUnit).TypeHandle);
      InitializeAuditKeyRatios();
    }
    
    public static void InitializeAuditKeyRatios()
    {
    }
    
    /// <summary>
    /// This private holder has static fields typed TCountryKeyRatio and TAuditKeyRatioManager. It
    /// refers to both types without exposing them outside this class.
    /// </summary>
    private static class AuditKeyRatioTypeHolder
    {
      private static TCountryKeyRatio TCountryKeyRatio;
      private static TAuditKeyRatioManager TAuditKeyRatioManager;
    }
  }
}
