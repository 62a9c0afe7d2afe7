/*
 * Declares two plain records of option settings, one for materiality and one for inherent risk.
 * Each holds a use flag, a CustomerOverridesUse flag and a text, and has no behavior beyond
 * running the unit class's static constructor.
 */
using ElreviaSysUtils = Elrevia.Delphi.SysUtils;
using ElreviaCyveviaGui = Elrevia.Delphi.CyveviaGui;
using ElreviaCyveviaTree = Elrevia.Delphi.CyveviaTree;
using ElreviaSystem = Elrevia.Delphi.System;
using ElreviaSysInit = Elrevia.Delphi.SysInit;
using Elrevia.Vcl;
namespace MvAuditStepModelsUnit
{
  using ElreviaCyveviaContainers = Elrevia.Delphi.CyveviaContainers;
  using ElreviaCyveviaExpressions = Elrevia.Delphi.CyveviaExpressions;
  using ElreviaCyveviaLicense = Elrevia.Delphi.CyveviaLicense;
  using ElreviaCyveviaMessages = Elrevia.Delphi.CyveviaMessages;
  using ElreviaCyveviaObjectList = Elrevia.Delphi.CyveviaObjectList;
  using ElreviaCyveviaResources = Elrevia.Delphi.CyveviaResources;
  using ElreviaCyveviaVE = Elrevia.Delphi.CyveviaVE;
  using StorageAssembly;

  /// <summary>
  /// LayoutKind.Auto lets the runtime choose the field order, so this struct cannot be marshaled to
  /// native code that expects a fixed layout.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  [Elrevia.Delphi.TUnitName("MvAuditStepModelsUnit")]
  public struct TMaterialityOptionRec
  {
    public bool UseMateriality;
    public bool CustomerOverridesUse;
    public string Text;

    /// <summary>
    /// Runs the unit class's static constructor before the struct is first used.
    /// </summary>
    static TMaterialityOptionRec()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit).TypeHandle);

    }
  }


  /// <summary>
  /// Same shape as TMaterialityOptionRec, with UseRisk in place of UseMateriality.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  [Elrevia.Delphi.TUnitName("MvAuditStepModelsUnit")]
  public struct TInherentRiskOptionRec
  {
    public bool UseRisk;
    public bool CustomerOverridesUse;
    public string Text;

    static TInherentRiskOptionRec()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit).TypeHandle);

    }
  }
}
