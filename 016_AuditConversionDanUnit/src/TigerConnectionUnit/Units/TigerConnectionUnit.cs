/*
 * Holds revision service, stage and status ids, two text constants, three message keys and the
 * shared ReTiger connection. It also provides a helper that picks the list index of a bureau
 * operation type. The static constructor forces the dependency units, hands Finalization to
 * AddFinalizer and calls InitializeTigerConnection. Finalization releases whatever ReTiger holds
 * and writes the result back into it. SelectSelectedOperationTypeEvent reads values from
 * AuditAppUnit's AuditApp, so AuditApp, its CurrentClientIDS and its AppUtils must be set before
 * the helper is called.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using tiTigerConnectionUnit;
using BureauCheckListFormUnit;
using BureauCheckListFrameUnit;
using NjConstUnit;
using FileImportManagerUnit;
using SSNNumberUnit;
using CYVEVIADateUnit;
using BureauSaveFileDialogUnit;
using tiCustomClientUnit;
using tiAddressUnit;
using TiClientInfoUnit;
using TiCompanyRoleUnit;
using tiPhoneNumberUnit;
using tiStatusListUnit;
using ScreenCursorStackUnit;
using tiCustomPersonUnit;
using tiTigerUtilsUnit;
using tiPersonLightListUnit;
using tiDateUtilsUnit;
using AppCommandsUnit;
using BasInfoObjUnit;
using RePaths;
using CYVEVIAMessagesUnit;
using AuditAppUnit;
using AppConnectionUnit;
using AuditStorageUnit;
using AuditConstUnit;
using AuditStrings;
using AuditModelManagerUnit;
using MvNavigationTreeUnit;
using MvFundamentalDataUnit;
using VersionUnit;
using MvAssignmentEntryUnit;
using CountryAppSpecificBaseUnit;
using CompDataUnit;
using CyveviaSystemTypes;
using MvUtilsUnit;
using MvModelUnit;

namespace TigerConnectionUnit.Units
{
  public sealed class TigerConnectionUnit
  {
    /// <summary>
    /// All the ids are negative sbyte values, from -1 down to -38. Any new id must fit the sbyte
    /// range of -128 to 127.
    /// </summary>
    public const sbyte cRevisionServiceId = -3;
    
    public const string cRevisionService = "Revision";
    public const sbyte cRevisionPrepStageId = -6;
    public const sbyte cRevisionExamStageId = -37;
    public const sbyte cRevisionReportStageId = -38;
    public const sbyte cRevisionStatusNotStartId = -1;
    public const sbyte cRevisionStatusStartedId = -10;
    public const string cStartedStatus = "Påbörjad";
    public const sbyte cRevisionStatusFinishedId = -5;
    public const sbyte cRevisionStatusFinishAppId = -7;
    public const sbyte cRevisionStatusNApplicableId = -20;
    public const string cPostAddressTypeText = "Postadress";

    #region AutoLoader
  
    /// <summary>
    /// Each key is the unit name, a colon and the constant's own name, and is marked with
    /// TResourceKeyString.
    /// </summary>
    [TResourceKeyString]
    public const string NJBureauAddClientErrMsg = "TigerConnectionUnit:NJBureauAddClientErrMsg";

    [TResourceKeyString]
    public const string NJBureauAddPersonErrMsg = "TigerConnectionUnit:NJBureauAddPersonErrMsg";

    [TResourceKeyString]
    public const string NJBureauAddFiscalYearErrMsg = "TigerConnectionUnit:NJBureauAddFiscalYearErrMsg";
    
    #endregion AutoLoader 
    
    /// <summary>
    /// This field is shared by all callers. Finalization releases it and writes back whatever the
    /// release leaves, so code that runs afterwards must not assume it still refers to a live
    /// connection.
    /// </summary>
    public static TReTigerConnection ReTiger;
    
    static TigerConnectionUnit()
    {
      // main body of unit TigerConnectionUnit
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Contnrs).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComObj).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(NjConstUnit.Units.NjConstUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(SSNNumberUnit.Units.SSNNumberUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(CYVEVIADateUnit.Units.CYVEVIADateUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(BaseAppStorageUnit.Units.BaseAppStorageUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(TiClientInfoUnit.Units.TiClientInfoUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(tiTigerConnectionUnit.Units.tiTigerConnectionUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(tiCustomClientUnit.Units.tiCustomClientUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(TiCompanyRoleUnit.Units.TiCompanyRoleUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(tiPhoneNumberUnit.Units.tiPhoneNumberUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(tiAddressUnit.Units.tiAddressUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(FileImportManagerUnit.Units.FileImportManagerUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ScreenCursorStackUnit.Units.ScreenCursorStackUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StrUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(CYVEVIAMessagesUnit.Units.CYVEVIAMessagesUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(CyveviaSystemTypes.Units.CyveviaSystemTypes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DateUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(tiStatusListUnit.Units.tiStatusListUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(tiTigerUtilsUnit.Units.tiTigerUtilsUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(BureauSaveFileDialogUnit.Units.BureauSaveFileDialogUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(BureauCheckListFormUnit.Units.BureauCheckListFormUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(BureauCheckListFrameUnit.Units.BureauCheckListFrameUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(AppConnectionUnit.Units.AppConnectionUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(tiPersonLightListUnit.Units.tiPersonLightListUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(AuditStorageUnit.Units.AuditStorageUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(AuditAppUnit.Units.AuditAppUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RePaths.Units.RePaths).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(CompDataUnit.Units.CompDataUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(AuditStrings.Units.AuditStrings).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(MvUtilsUnit.Units.MvUtilsUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(AuditConstUnit.Units.AuditConstUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(MvAssignmentEntryUnit.Units.MvAssignmentEntryUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(MvNavigationTreeUnit.Units.MvNavigationTreeUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(MvFundamentalDataUnit.Units.MvFundamentalDataUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(VersionUnit.Units.VersionUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(AuditModelManagerUnit.Units.AuditModelManagerUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(CountryAppSpecificBaseUnit.Units.CountryAppSpecificBaseUnit).TypeHandle);
      // Finalization is registered before InitializeTigerConnection is called.
      Elrevia.Delphi.Units.System.AddFinalizer(new _FinalizeHandler(Finalization));
      InitializeTigerConnection();
    }
    
    /// <summary>
    /// Returns the index of the operation type to select, using two passes over List. The first
    /// pass returns the first index whose Id equals
    /// AuditApp.CurrentClientIDS.TgBureauOperationTypeId. If none matches, the second pass takes
    /// the first index whose Name equals AuditApp.AppUtils.UpdateAppId() under WStrCmp. With no
    /// match, or an empty List where loopEnd is -1, the result is 0, which looks the same as a
    /// match at index 0. Example: Ids 5, 7, 9 with current id 7 give 1; current id 4 and Names 'A',
    /// 'B', 'C' with UpdateAppId 'C' give 2.
    /// </summary>
    public static int SelectSelectedOperationTypeEvent(Elrevia.Vcl.TObjectList List)
    {
      int resultValue = 0;
      BureauCheckListFrameUnit.TOperationType OperationType;
      int loopCnt, loopEnd;
      resultValue =  0;
      // The id pass finishes before any name is compared, so an id match at a later index wins
      // over a name match at an earlier one.
      for (loopCnt = 0, loopEnd = List.Count - 1; loopCnt <= loopEnd; loopCnt++)
      {
        OperationType = (BureauCheckListFrameUnit.TOperationType) List[loopCnt];
        if (OperationType.Id == AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgBureauOperationTypeId)
        {
          resultValue = loopCnt;
          return resultValue;
        }
      }
      for (loopCnt = 0, loopEnd = List.Count - 1; loopCnt <= loopEnd; loopCnt++)
      {
        OperationType = List[loopCnt] as BureauCheckListFrameUnit.TOperationType;
        // UpdateAppId() is evaluated again for each element compared. A WStrCmp result of 0 counts
        // as equal names.
        if (Elrevia.Delphi.Units.System.WStrCmp(OperationType.Name, AuditAppUnit.Units.AuditAppUnit.AuditApp.AppUtils.UpdateAppId()) 
                       == 0)
        {
          resultValue = loopCnt;
          // break keeps the first name match, so a later element with the same Name is never
          // chosen.
          break;
        }
      }
      
      return resultValue;
    }
    
    /// <summary>
    /// FreeAndNil takes a ref object parameter, and C# requires a ref argument to match that type
    /// exactly, so ReTiger is copied into an object local, passed in, and read back with as. The as
    /// cast turns null, or anything that is not a TReTigerConnection, into null.
    /// </summary>
    public static void Finalization()
    {
      object tempObject1 = ReTiger;
      Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tempObject1);
      ReTiger = tempObject1 as TReTigerConnection;
    }
    
    public static void InitializeTigerConnection()
    {
    }
    
    /// <summary>
    /// This private holder has static fields typed TCompanyObj, TCurrentClientIDS, TBasInfoObj and
    /// TReTigerConnection. These are fields inside the holder, whereas the ReTiger declaration
    /// above refers to the TReTigerConnection type itself.
    /// </summary>
    private static class TigerConnectionTypeHolder
    {
      private static TCompanyObj TCompanyObj;
      private static TCurrentClientIDS TCurrentClientIDS;
      private static TBasInfoObj TBasInfoObj;
      private static TReTigerConnection TReTigerConnection;
    }
  }
}
