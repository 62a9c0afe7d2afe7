/*
 * Drives a batch import of storage files into the client system through two TFileImportManager
 * instances whose event handlers live on this data module. Before a transfer the shared
 * TBaseInfoList is rebuilt; each validated file is opened, checked and summarised as a
 * TBaseInfoObj by AddOneFile. After validation, Validate groups files of the same company so that
 * older periods become extra fiscal years for the group's head entry. Later callbacks read
 * FBaseInfo to supply client data, the fiscal years to create and the service stage, using
 * FReturnStage and the FLastOldFY dates as state carried between successive calls.
 */
using System;
using System.Runtime.InteropServices;
using AddressRowAttributeUnit;
using AuditAppUnit;
using AuditStorageUnit;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using CompDataUnit;
using DataModelAssembly;
using DBTypesUnit;
using DelfModelManagerBusObjectUnit;
using FileImportManagerUnit;
using FileImportStrings.Units;
using FileImportTypesUnit;
using FileImportWizardFormUnit;
using FileTransferWizardFormUnit;
using LimitationUnit;
using CYVEVIADateUnit;
using MultiTable;
using NJServerConnectionStrings.Units;
using NJServerConnectionUnit;
using PeriodDescriptionUnit;
using SortedObjectListUnit;
using StorageTypes;
using StructuredInfo_sve;
using TigerConnectionUnit;
using tiCustomClientUnit;
using tiCustomCurrencyUnit;
using UISettings;
using COMCompDataUnit;

namespace TransferToKlientDataModuleUnit
{
    [TUnitName("TransferToKlientDataModuleUnit")]
    public class TTransferToKlientDataModule : TDataModule
    {
        /// <summary>
        /// Both managers are created in the constructor with this module as owner; the two wizard
        /// handlers below show a different wizard form for each.
        /// </summary>
        public TFileImportManager KlientImportManager;
        public TFileImportManager StorageImportManager;
        /// <summary>
        /// Set by ImportManagerGetClientData and consumed by the next ImportManagerGetServiceStage
        /// call, which returns stage data once and then clears it.
        /// </summary>
        internal bool FReturnStage;
        internal TBaseInfoList FBaseInfoList;
        internal TAuditStorageUnit FLoadedAppStorage;
        /// <summary>
        /// Dates of the last older fiscal year handed out by ImportManagerGetFiscalYearToCreate;
        /// zero means none has been handed out since the last reset.
        /// </summary>
        internal TDateTime FLastOldFYStartDate;
        internal TDateTime FLastOldFYEndDate;
        /// <summary>
        /// The entry that the client-data, fiscal-year and service-stage callbacks read and update.
        /// </summary>
        internal TBaseInfoObj FBaseInfo;

        public void KlientImportManagerOpenWizard(TFileImportManager FileImportManager)
        {
            TFileTransferWizardForm.OpenWizard(TFileTransferWizardForm.FormClassRef.Instance, FileImportManager);
        }

        public void StorageImportManagerOpenWizard(TFileImportManager FileImportManager)
        {
            TFileImportWizardForm.OpenWizard(TFileImportWizardForm.FormClassRef.Instance, FileImportManager);
        }

        public void ImportManagerBeforeTransfer(TFileImportManager Sender, ref bool Quit)
        {
            // FreeAndNil takes a ref object, so the field goes through a temporary; the old list
            // is released before a fresh one is created.
            object tempObject = FBaseInfoList;
            SysUtils.FreeAndNil(ref tempObject);
            FBaseInfoList = tempObject as TBaseInfoList;
            FBaseInfoList = new TBaseInfoList();
        }

        public TFileImportStatus ImportManagerValidateFile(TFileImportManager Sender, string FileName,
                                                          TImportFileInfoItem ImportFileInfoItem)
        {
            TFileImportStatus result = TFileImportStatus.fisError;
            try
            {
                string tempStr = SysUtils.ExtractFileName(FileName) ?? "";
                // Drops the last four characters, taken as the extension: abc.mdb (7 characters)
                // gives abc, while a name of four characters or fewer gives an empty string and
                // the file is rejected.
                tempStr = tempStr.Substring(0, System.Math.Max(tempStr.Length - 4, 0));
                if (string.CompareOrdinal(tempStr, "") == 0)
                {
                    ImportFileInfoItem.WriteToImportInfoLog("The file has not a correct name, it may be a empty string", TMsgState.msError);
                    result = TFileImportStatus.fisError;
                }
                else
                {
                    // AddOneFile throws EBaseInfoException for any file it rejects, so reaching
                    // the next line means the file was added to the list.
                    FBaseInfoList.AddOneFile(FileName);
                    result = TFileImportStatus.fisOk;
                }
            }
            catch (EBaseInfoException e)
            {
                // Any exception leaves result at fisError; only the log text differs by exception
                // type.
                EBaseInfoException EBasInfoExp = e;
                ImportFileInfoItem.WriteToImportInfoLog(EBasInfoExp.Message, TMsgState.msError);
            }
            catch (EStorageException e)
            {
                EStorageException EStExp = e;
                ImportFileInfoItem.WriteToImportInfoLog(NJServerConnectionStrings.Units.NJServerConnectionStrings.ReadFileValidateErrorStr, TMsgState.msError);
                ImportFileInfoItem.WriteToImportInfoLog(EStExp.Message, TMsgState.msError);
            }
            catch (Exception e)
            {
                Exception ex = e;
                ImportFileInfoItem.WriteExceptionErrorToImportInfoLog(NJServerConnectionStrings.Units.NJServerConnectionStrings.ReadFileValidateErrorStr,
                                                                     ex.Message);
            }
            return result;
        }

        public void ImportManagerAfterValidateFiles(object Sender)
        {
            // Grouping runs while the list is still ordered by BaseInfoCompare; only afterwards is
            // the comparison switched to file names with duplicates ignored. The manager's
            // FiscalYearLimit becomes Validate's MaxFYToCreate.
            FBaseInfoList.Validate((Sender as TFileImportManager).FiscalYearLimit);
            FBaseInfoList.CompareEvent = TransferToKlientDataModuleUnit.Units.TransferToKlientDataModuleUnit.BaseInfoFileNameCompare;
            FBaseInfoList.Duplicates = TDuplicates.dupIgnore;
            FBaseInfoList.Sorted = true;
        }

        public void ImportManagerGetClientData(TFileImportManager Sender, TtiCustomClient Person, TImportFileInfoItem ImportFileInfoItem, ref bool QuitLoop,
                                              ref TFileImportStatus FileImportStatus)
        {
            // Copies the whole client record, then for a natural person overwrites the name with
            // the juridical name.
            Person.Assign(FBaseInfo.Client);
            if (Person is TtiNaturalPerson)
                Person.SetName(FBaseInfo.Client.JuridicalName);

            ImportFileInfoItem.FileDescription = FBaseInfo.Client.JuridicalName;
            ImportFileInfoItem.PeriodDescription =
                PeriodDescriptionUnit.TPeriodDescriptionHelper.ToPeriodDescription(FBaseInfo.PeriodStartDate,
                                                                                   FBaseInfo.PeriodEndDate);
            // Arms the one-shot stage reply in ImportManagerGetServiceStage.
            FReturnStage = true;
        }

        public bool ImportManagerGetFiscalYearToCreate(TFileImportManager Sender, string FileName,
                                                      TImportFileInfoItem ImportFileInfoItem,
                                                      out string FiscalYearDescription)
        {
            TDateTime LastOldFYStartDate;
            TDateTime LastOldFYEndDate;
            bool result = false;
            FiscalYearDescription = "";
            // Counters live on the group head: a file that Validate linked to a head entry uses
            // that entry's FYToCreate and periods.
            TBaseInfoObj LFY = FBaseInfo;
            if (LFY.Reference != null)
                LFY = LFY.Reference;
            // Each call consumes one year. While more than one remains, the next older fiscal year
            // is described and remembered; the final call describes the head's own period. Once
            // the counter is zero the method returns false with an empty description.
            if (LFY.FYToCreate > 1)
            {
                result = true;
                LFY.FYToCreate--;
                LFY.GetNextOldFY(out LastOldFYStartDate, out LastOldFYEndDate);
                FLastOldFYStartDate = LastOldFYStartDate;
                FLastOldFYEndDate = LastOldFYEndDate;
                FiscalYearDescription = TPeriodDescriptionHelper.ToPeriodDescription(LastOldFYStartDate, LastOldFYEndDate);
            }
            else
                if (LFY.FYToCreate == 1)
                {
                    result = true;
                    LFY.FYToCreate--;
                    bool vWarningLastFY = false;
                    // Warns when the previously handed-out older year is not exactly one year
                    // long: its start plus one year minus one day must equal its stored end,
                    // otherwise the warning flag is passed on. No check is made when no older year
                    // was handed out (start is zero).
                    if (FLastOldFYStartDate != 0)
                    {
                        TDateTime LFirstDayNextFY = DateUtils.IncYear(FLastOldFYStartDate, 1);
                        TDateTime LLastDayOlderFY = DateUtils.IncDay(LFirstDayNextFY, -1);
                        vWarningLastFY = LLastDayOlderFY != FLastOldFYEndDate;
                    }
                    FiscalYearDescription = Sender.GetLastFiscalYearToCreate(LFY.PeriodStartDate,
                                                                            LFY.PeriodEndDate, vWarningLastFY,
                                                                            ImportFileInfoItem);
                    // Reset so the next company's sequence starts without a remembered older year.
                    FLastOldFYStartDate = 0;
                    FLastOldFYEndDate = 0;
                }
            return result;
        }

        public bool ImportManagerGetServiceStage(TFileImportManager Sender, TImportFileInfoItem ImportFileInfoItem, string ClientGuid, ref string Filename,
                                                out string PeriodId,
                                                out int ServiceId, out int StageId,
                                                out int StatusId, out string ServiceAdmin, out string StageAdmin,
                                                out string ClientAdmin)
        {
            // Two-phase reply: right after GetClientData it returns the stage fields and is true
            // only when a period description exists. On the next call it returns false with empty
            // outputs and records the assigned client GUID and file name on FBaseInfo, which
            // StorageImportManagerGetOlderFiscalYearFile later reads from group heads.
            bool result = FReturnStage;
            if (FReturnStage)
            {
                FReturnStage = false;
                PeriodId = ImportFileInfoItem.PeriodDescription;
                // The fixed service and stage ids here match those returned for older fiscal-year
                // files below.
                ServiceId = -3;
                StageId = -6;
                StatusId = TReTigerConnection.GetDefaultStatusId(TReTigerConnection.TReTigerConnectionMethods.Instance);
                ServiceAdmin = FBaseInfo.Client.Admin;
                StageAdmin = FBaseInfo.Client.Admin;
                ClientAdmin = FBaseInfo.Client.Admin;
                result = string.CompareOrdinal(PeriodId ?? "", "") != 0;
            }
            else
            {
                PeriodId = "";
                ServiceId = 0;
                StageId = 0;
                StatusId = 0;
                ServiceAdmin = "";
                StageAdmin = "";
                ClientAdmin = "";
                FBaseInfo.ClientGuid = ClientGuid;
                FBaseInfo.NewFileName = Filename;
            }
            return result;
        }

        public bool StorageImportManagerGetOlderFiscalYearFile(TFileImportManager Sender, TImportFileInfoItem ImportFileInfoItem,
                                                              ref string NewFilename, out string ClientGuid,
                                                              out int ServiceId, out int StageId,
                                                              out string ClientAdminSign)
        {
            bool result = false;
            ClientGuid = "";
            ServiceId = 0;
            StageId = 0;
            ClientAdminSign = "";
            TBaseInfoObj LFY = GetBaseInfo(ImportFileInfoItem.FileName);
            // Only files linked to a head entry whose new file name has already been recorded
            // qualify; others return false with empty outputs.
            if (((LFY != null) && (LFY.Reference != null)) &&
                (string.CompareOrdinal(LFY.Reference.NewFileName ?? "", SysUtils.EmptyStr ?? "") != 0))
            {
                NewFilename = LFY.Reference.NewFileName;
                // Pos is one-based, so LPos - 1 is the length of the prefix before the
                // year-documents folder: a match at position 6 keeps the first 5 characters.
                // Without a match Pos gives 0 and the name becomes empty.
                int LPos = Elrevia.Delphi.Units.System.Pos(NJServerConnectionStrings.Units.NJServerConnectionStrings.YearDocumentsFolderStr,
                                      NewFilename);
                NewFilename = NewFilename.Substring(0, System.Math.Max(LPos - 1, 0));
                ClientGuid = LFY.Reference.ClientGuid;
                ServiceId = -3;
                StageId = -6;
                // The admin sign comes from this file's own client, while the GUID comes from the
                // head entry.
                ClientAdminSign = LFY.Client.Admin;
                result = true;
            }
            return result;
        }

        internal TBaseInfoObj GetBaseInfo(string FileName)
        {
            int Index;
            TBaseInfoObj result = null;
            TBaseInfoObj ReferenceFileName = new TBaseInfoObj("", FileName, "");
            int LowIdx = 0;
            int HighIdx = FBaseInfoList.Count - 1;
            // Linear scan by exact ordinal file path; the first match is returned, or null when
            // none matches.
            for (Index = LowIdx; Index <= HighIdx; Index++)
            {
                if (string.CompareOrdinal((FBaseInfoList[Index] as TBaseInfoObj).FilePath ?? "", FileName ?? "") ==
                    0)
                {
                    result = (TBaseInfoObj) FBaseInfoList[Index];
                    break;
                }
            }
            ReferenceFileName.Free();
            return result;
        }

        public override void Destroy()
        {
            // Disposed_ guards against freeing the list twice when Destroy is called again.
            if (!Disposed_)
            {
                FBaseInfoList.Free();
                base.Destroy();
                Disposed_ = true;
            }
        }

        static TTransferToKlientDataModule()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                typeof (TransferToKlientDataModuleUnit.Units.TransferToKlientDataModuleUnit).TypeHandle);
        }

        public TTransferToKlientDataModule(TComponent AOwner)
            : base(AOwner)
        {
            // Owned by this module, so they are released along with it.
            KlientImportManager = new TFileImportManager(this);
            StorageImportManager = new TFileImportManager(this);
        }

        [TIdentifier("CreateNew")]
        public TTransferToKlientDataModule(TComponent AOwner, [Optional] int Dummy, [In] [Optional] TDataModule.DataModuleCreateOption AOption)
            : base(AOwner, Dummy, AOption)
        {
        }
    }

    [TUnitName("TransferToKlientDataModuleUnit")]
    public class TBaseInfoList : TSortedObjectList
    {
        /// <summary>
        /// Creating a list clears all storages loaded in AuditApp before any file is read.
        /// </summary>
        public TBaseInfoList()
            : base(TransferToKlientDataModuleUnit.Units.TransferToKlientDataModuleUnit.BaseInfoCompare)
        {
            AuditAppUnit.Units.AuditAppUnit.AuditApp.DeleteAll(false);
        }

        public void AddOneFile(string FileName)
        {
            TCyveviaDate From;
            TCyveviaDate Tom;
            int vOldFINo;
            try
            {
                TAuditStorageUnit ImportStorageUnit;
                // The file is opened exclusively; failure to open, a missing access manager, a
                // shared file, or an empty company id, firm name or company type each rejects it
                // with EBaseInfoException.
                bool vResult = AuditAppUnit.Units.AuditAppUnit.AuditApp.ReadExclusiveStorage(FileName, out ImportStorageUnit, true);
                if ((!vResult) || (ImportStorageUnit.AccessManager == null))
                    throw new
                        EBaseInfoException(
                            NJServerConnectionStrings.Units.NJServerConnectionStrings.ReadFileValidateErrorStr);
                if (ImportStorageUnit.AccessManager.FileShared())
                    throw new EBaseInfoException("Filen är delad och kommer inte att importeras.");
                if (((string.CompareOrdinal(TCompData.GetCompanyIdNo(ImportStorageUnit) ?? "", "") == 0) ||
                      (string.CompareOrdinal(TCompData.GetFirmName(ImportStorageUnit) ?? "", "") == 0)) ||
                     (string.CompareOrdinal(TCompData.GetCompanyType(ImportStorageUnit) ?? "", "") == 0))
                    throw
                        new
                            EBaseInfoException("Selskapsform, " +
                                               NJServerConnectionStrings.Units.NJServerConnectionStrings.
                                                   MissingClientSsnOrNameErrorStr);
                TBaseInfoObj BaseInfo =
                    new TBaseInfoObj(TCompData.GetCompanyIdNo(ImportStorageUnit), FileName,
                                     TCompData.GetFirmName(ImportStorageUnit));
                From = new TCyveviaDate();
                Tom = new TCyveviaDate();
                // Financial year 1 is taken as the file's own period; if its dates are invalid the
                // entry is freed and the file rejected.
                From.DelphiDateFactor = TCompData.GetStartFinancialYearTDateTime(ImportStorageUnit, 1);
                Tom.DelphiDateFactor = TCompData.GetEndFinancialYearTDateTime(ImportStorageUnit, 1);
                if ((From.IsValidDate()) && (Tom.IsValidDate()))
                {
                    BaseInfo.PeriodStartDate = From.DelphiDateFactor;
                    BaseInfo.PeriodEndDate = Tom.DelphiDateFactor;
                    int LrFYCount = TCompData.GetFinancialYearCount(ImportStorageUnit);
                    // Years 2 up to the year count become older fiscal years; any with an invalid
                    // start or end date is skipped without error.
                    for (vOldFINo = 2;
                         vOldFINo <= LrFYCount;
                         vOldFINo++)
                    {
                        From.DelphiDateFactor =
                            TCompData.GetStartFinancialYearTDateTime(ImportStorageUnit, vOldFINo);
                        Tom.DelphiDateFactor =
                            TCompData.GetEndFinancialYearTDateTime(ImportStorageUnit, vOldFINo);
                        if ((From.IsValidDate()) && (Tom.IsValidDate()))
                            BaseInfo.OldFiscalYears.Add(new TFiscalYearInfo(From.DelphiDateFactor,
                                                                            Tom.DelphiDateFactor));
                    }
                    BaseInfo.ReadClientData(ImportStorageUnit);
                    Add(BaseInfo);
                }
                else
                {
                    BaseInfo.Free();
                    throw new EBaseInfoException(
                        NJServerConnectionStrings.Units.NJServerConnectionStrings.FilePeriodErrorStr);
                }
                From.Free();
                Tom.Free();
            }
            finally
            {
                // Runs on success and failure alike, so no storage opened for validation stays
                // loaded.
                AuditAppUnit.Units.AuditAppUnit.AuditApp.DeleteAll(false);
            }
        }

        public void Validate([Optional] [DefaultParameterValue(2)] int MaxFYToCreate)
        {
            int Index;
            // An empty list is left unchanged.
            if (Count > 0)
            {
                TBaseInfoObj BaseInfo;
                BaseInfo = this[0] as TBaseInfoObj;
                TBaseInfoObj LastBaseInfo = BaseInfo;
                // Entries form runs of adjacent items with equal org number and,
                // case-insensitively, equal company name; the first of each run is the head and
                // counts one fiscal year for itself.
                BaseInfo.FYToCreate++;
                for (Index = 1; Index <= Count - 1; Index++)
                {
                    TBaseInfoObj Current = this[Index] as TBaseInfoObj;
                    if ((string.CompareOrdinal(BaseInfo.OrgNumber ?? "", Current.OrgNumber ?? "") == 0) &&
                        (SysUtils.AnsiSameText(BaseInfo.CompanyName, Current.CompanyName)))
                    {
                        // Every later member of the run points to the head. A member starting
                        // before the head adds its period as an older year while the head is below
                        // MaxFYToCreate; past that limit, members older than the last accepted one
                        // are only flagged IsOlderFY.
                        Current.Reference = BaseInfo;
                        if (Current.PeriodStartDate < BaseInfo.PeriodStartDate)
                        {
                            if (BaseInfo.FYToCreate < MaxFYToCreate)
                            {
                                BaseInfo.SetOldFYToCreate(Current.PeriodStartDate, Current.PeriodEndDate);
                                LastBaseInfo = Current;
                            }
                            else
                                if (Current.PeriodStartDate < LastBaseInfo.PeriodStartDate)
                                    Current.IsOlderFY = true;
                        }
                    }
                    else
                    {
                        // A differing entry starts a new run and becomes its head.
                        BaseInfo = Current;
                        LastBaseInfo = BaseInfo;
                        BaseInfo.FYToCreate++;
                    }
                }
            }
        }

        static TBaseInfoList()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                typeof (TransferToKlientDataModuleUnit.Units.TransferToKlientDataModuleUnit).TypeHandle);
        }
    }
}
