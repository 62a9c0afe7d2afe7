/*
 * Runs the start-up for the application-connection unit and holds four resource keys for its
 * messages. The static constructor forces the class constructors of every unit this one depends
 * on, in the order listed, and then calls InitializeAppConnection.
 * RuntimeHelpers.RunClassConstructor runs a type's static constructor only if it has not run yet,
 * so naming a unit that is already initialized costs nothing. TigerConnectionUnit's static
 * constructor forces this one, and this one forces TigerConnectionUnit's. The runtime returns at
 * once from a nested request for a type that is already being initialized on the same thread, so
 * whichever of the two is touched first finishes last.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using CyveviaSystemTypes;
using AppCommandInstanceUnit;
using CyveviaSystemStyleUnit;
using AppCommandsUnit;
using SwedishCyveviaApplicationInfoUnit;
using NorwegianCyveviaApplicationInfoUnit;
using DanishCyveviaApplicationInfoUnit;
using AppConnectionManagerUnit;
using AppConnectionUtilsUnit;
using KlientDefinitionsUnit;
using CyveviaSystemUtils;
using ExternalDocumentUnit;
using tiTigerConnectionUnit;
using PeriodDescriptionUnit;
using CyveviaUtilsUnit;
using CYVEVIADateUnit;
using GraphPostProcessingUnit;
using AuditAppUnit;
using CyveviaConnectionUnit;
using AuditStorageUnit;
using MvUtilsUnit;
using MvNavigationTreeUnit;
using ItemMdQueueCommand;
using RePaths;
using CYVEVIAMessagesUnit;
using MvFundamentalDataUnit;
using CommandQueueUnit;
using NJOverviewUnit;
using MvControls;
using MvWinControls;
using TigerConnectionUnit;
using CYVEVIASettingsUnit;
using CustomerInfoUnit;
using CompDataUnit;
using MvControlsInterfaceUnit;
using StorageQueueCommandsUnit;
using MvModelUnit;

namespace AppConnectionUnit.Units
{
  public sealed class AppConnectionUnit
  {
  
    #region AutoLoader
  
    /// <summary>
    /// Each constant in this region holds a key made of 'AppConnectionUnit:' and the constant's own
    /// name, not the message text, and carries TResourceKeyString. If a constant is renamed without
    /// changing its string, the name and the key no longer match.
    /// </summary>
    [TResourceKeyString]
    public const string CouldNotLoadFileErrMsg = "AppConnectionUnit:CouldNotLoadFileErrMsg";

    [TResourceKeyString]
    public const string CouldNotExecuteCommandErrMsg = "AppConnectionUnit:CouldNotExecuteCommandErrMsg";

    [TResourceKeyString]
    public const string OperationClosedForNewFileErrMsg = "AppConnectionUnit:OperationClosedForNewFileErrMsg";

    [TResourceKeyString]
    public const string AutoStoredFileWasFound = "AppConnectionUnit:AutoStoredFileWasFound";

    #endregion AutoLoader 
    
    /// <summary>
    /// The runtime runs this static constructor once, before the first use of a static member of
    /// this class. Elrevia.Delphi.Units.System is forced first and the other units follow, so
    /// InitializeAppConnection on the last line runs only after each of them has at least started
    /// initializing. If an entry is removed, that unit may stay uninitialized until other code
    /// touches it.
    /// </summary>
    static AppConnectionUnit()
    {
      // main body of unit AppConnectionUnit
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(AppCommandsUnit.Units.AppCommandsUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(AppCommandInstanceUnit.Units.AppCommandInstanceUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnList).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(SwedishCyveviaApplicationInfoUnit.Units.SwedishCyveviaApplicationInfoUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(NorwegianCyveviaApplicationInfoUnit.Units.NorwegianCyveviaApplicationInfoUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DanishCyveviaApplicationInfoUnit.Units.DanishCyveviaApplicationInfoUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(AppConnectionManagerUnit.Units.AppConnectionManagerUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(AppConnectionUtilsUnit.Units.AppConnectionUtilsUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(KlientDefinitionsUnit.Units.KlientDefinitionsUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(CYVEVIADateUnit.Units.CYVEVIADateUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(CyveviaSystemUtils.Units.CyveviaSystemUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ExternalDocumentUnit.Units.ExternalDocumentUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(CYVEVIAMessagesUnit.Units.CYVEVIAMessagesUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(tiTigerConnectionUnit.Units.tiTigerConnectionUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(PeriodDescriptionUnit.Units.PeriodDescriptionUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(CyveviaSystemTypes.Units.CyveviaSystemTypes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(AuditStorageUnit.Units.AuditStorageUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(AuditAppUnit.Units.AuditAppUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(MvNavigationTreeUnit.Units.MvNavigationTreeUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(MvFundamentalDataUnit.Units.MvFundamentalDataUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StrUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(CommandQueueUnit.Units.CommandQueueUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ItemMdQueueCommand.Units.ItemMdQueueCommand).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(MvUtilsUnit.Units.MvUtilsUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(TigerConnectionUnit.Units.TigerConnectionUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(CompDataUnit.Units.CompDataUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(CYVEVIASettingsUnit.Units.CYVEVIASettingsUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(CustomerInfoUnit.Units.CustomerInfoUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
      // This call runs last, so every dependency above has been forced first. The method body is
      // empty, so this call and any direct call to the public method change no state.
      InitializeAppConnection();
    }
    
    public static void InitializeAppConnection()
    {
    }
    
    /// <summary>
    /// This private nested holder declares one static field of type TAuditApplicationConnection,
    /// named after the type. It gives the unit a reference to that type without exposing anything
    /// outside the class.
    /// </summary>
    private static class AppConnectionTypeHolder
    {
      private static TAuditApplicationConnection TAuditApplicationConnection;
    }
  }
}
