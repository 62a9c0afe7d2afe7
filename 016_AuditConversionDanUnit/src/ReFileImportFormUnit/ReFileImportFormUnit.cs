/*
 * Drives a file import into an audit storage unit and supplies the form that starts it.
 * TReFileImportManager hooks the import steps of its base manager. ImportPrepare totals the
 * journals of one financial year and runs a balance check, leaving FAborted set when that check
 * fails. ImportCompleted then either just clears the flag, or copies company details into client
 * data, records the import in the import history and shows the result dialog. TReFileImportForm,
 * built by GetFormClass, hands the file name to the manager, warns when the file belongs to
 * another client, and disables importing while no financial year is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.InteropServices;
using AuditStorageUnit;
using CyveviaImportFormUnit;
using ReFileImportFormUnit.Units;

namespace ReFileImportFormUnit
{
    [Elrevia.Delphi.TUnitName("ReFileImportFormUnit")]
    public partial class TReFileImportManager : FileImportFormUnit.TFileImportManager
    {
        /// <summary>
        /// Number of remote financial years, set in ImportPrepare only when the balance check
        /// passes, and passed to CheckBalanceError.
        /// </summary>
        internal int FNoOfYears;
        internal TAuditStorageUnit FAuditStorageUnit;
        /// <summary>
        /// Full path of the loaded file, set by the form's Load before base loading. It is stored
        /// in client data without its directory.
        /// </summary>
        internal string FFileName;
        /// <summary>
        /// Created anew by each ImportPrepare and filled by the balance checks. ImportCompleted
        /// stores it in the import history and shows it.
        /// </summary>
        internal List<ISieImportControlServiceUnit.TSieImportError> FTotalErrorList;
        internal ISaftImportControlServiceUnit.ISaftImportControlService FService;
        /// <summary>
        /// These two dates are the start and end of the year picked by FindLastYearIndex, filled by
        /// CollectJournalInfoData.
        /// </summary>
        internal Elrevia.Delphi.TDateTime FImportStartDate;
        internal Elrevia.Delphi.TDateTime FImportEndDate;
        /// <summary>
        /// Totals over that year's journals, rebuilt from zero by CollectJournalInfoData and passed
        /// to GetJournalInfoList and the import history.
        /// </summary>
        internal double FImportSumDebit;
        internal double FImportSumCredit;
        internal int FImportJournalEntryCount;
        internal int FImportLedgerEntryCount;
        internal Elrevia.Delphi.TDateTime FLastJournalEntryDate;
        /// <summary>
        /// JournalEntryNo of each journal of that year, in order, with duplicates kept.
        /// </summary>
        internal List<string> FImportOrginalIds;
        /// <summary>
        /// Set true at the start of ImportPrepare and cleared only when the balance check passes.
        /// While it is true, ImportCompleted skips all its work and just resets it.
        /// </summary>
        internal bool FAborted;

        /// <summary>
        /// Returns the dates of the in-range remote year with the latest start, or zero dates when
        /// no year lies between EarliestYear and LatestYear. The list is scanned from the end, and
        /// a year replaces the pick only when its start is strictly later. Among equal starts, the
        /// one nearer the end wins. E.g. for year Y without dates and year Y+1 with its own dates,
        /// Y becomes 1 Jan–31 Dec of Y, Y+1 starts later and is returned.
        /// </summary>
        internal void GetFinancialYear(ref Elrevia.Delphi.TDateTime StartDate, 
                                       ref Elrevia.Delphi.TDateTime EndDate)
        {
            // A zero start lets the first in-range year replace it below.
            StartDate = (Elrevia.Delphi.TDateTime)(0d);
            EndDate = (Elrevia.Delphi.TDateTime)(0d);
            int IdentifierConst;
            Cyvevia.Utils.Exchange.Interfaces.IExchangeFinancialYear Year0;
            Cyvevia.Utils.Exchange.Interfaces.IExchangeFinancialYears TempList = this.GetRemoteFinancialYears();
            for (IdentifierConst = TempList.Count - 1; IdentifierConst >= 0; IdentifierConst--)
            {
                Year0 = TempList[IdentifierConst];
                if
                (
                Year0.Year >= EarliestYear && Year0.Year <= LatestYear
                )
                {
                    Elrevia.Delphi.TDateTime TempStDate;
                    Elrevia.Delphi.TDateTime TempEndDate;
                    TempStDate = (Elrevia.Delphi.TDateTime)Year0.StartDate;
                    TempEndDate = (Elrevia.Delphi.TDateTime)Year0.EndDate;
                    // If either date is zero or less, both are replaced by the calendar year of
                    // Year0.Year.
                    if (!(TempStDate > (Elrevia.Delphi.TDateTime)0) || !(TempEndDate > (Elrevia.Delphi.TDateTime)0))
                    {
                        TempStDate = Elrevia.Vcl.Units.SysUtils.EncodeDate((ushort)Year0.Year, 
                          (ushort)1, 
                          (ushort)1);
                        TempEndDate = Elrevia.Vcl.Units.SysUtils.EncodeDate((ushort)Year0.Year, 
                          (ushort)12, 
                          (ushort)31);
                    }
                    if (StartDate < TempStDate)
                    {
                        StartDate = TempStDate;
                        EndDate = TempEndDate;
                    }
                }
            }
        }
        
        /// <summary>
        /// Totals the journals first, then checks their balances against the file. Base preparation
        /// runs only when that check returns true, so a failed check skips it and leaves FAborted
        /// set for ImportCompleted.
        /// </summary>
        protected internal override void ImportPrepare()
        {
            // Failure is assumed until the balance check passes.
            FAborted = true;
            FTotalErrorList = new List
              <
              ISieImportControlServiceUnit.TSieImportError
              >();
            Cyvevia.Utils.Exchange.Interfaces.IExchangeFinancialYears TempList;
            Cyvevia.Utils.Exchange.Interfaces.IExchangeFinancialYears RemoteFinancialYears;
            Cyvevia.Utils.Exchange.Interfaces.IExchangeFinancialYears TempList2;
            Cyvevia.Utils.Exchange.Interfaces.IExchangeFinancialYears RemoteFinancialYears2;
            Cyvevia.Utils.Exchange.Interfaces.IExchangeJournals RemoteJournals;
            TempList = this.GetRemoteFinancialYears();
            this.CollectJournalInfoData();
            RemoteFinancialYears = TempList;
            RemoteFinancialYears2 = RemoteFinancialYears;
            TempList2 = TempList;
            // Only the journals of the year chosen by FindLastYearIndex are checked, the same year
            // CollectJournalInfoData has just totalled.
            RemoteJournals = this.GetRemoteJournals(TempList2[this.FindLastYearIndex(RemoteFinancialYears2)]);
            if
            (
            FService.CheckJournalEntriesBalances(FFileName, FTotalErrorList, FAuditStorageUnit, RemoteJournals)
            )
            {
                FNoOfYears = TempList.Count;
                FAborted = false; 
                base.ImportPrepare();
            }
        }
        
        /// <summary>
        /// Base completion runs first. In client data, ID number, firm name, client number and
        /// address are written only when empty. Import date, application name and file name are
        /// overwritten on every completed import that has a company. Order matters: the module
        /// header may replace the application name, and the stored value is what the import history
        /// records.
        /// </summary>
        protected internal override void ImportCompleted()
        {
            base.ImportCompleted();
            List
              <
              ISieImportControlServiceUnit.IJournalImportInfo
              >
              TotalJournalInfoList;
            bool UsingResult_2;
            object UsingObject_3;
            Cyvevia.Utils.Exchange.Interfaces.IExchangeSaftModule UsingResult_3;
            Cyvevia.Utils.Exchange.Interfaces.IExchangeSaftHeader TempHeader;
            Elrevia.Delphi.TDateTime EarliestFYearStartDate = default(Elrevia.Delphi.TDateTime);
            Elrevia.Delphi.TDateTime LatestFYearEndDate = default(Elrevia.Delphi.TDateTime);
            // After a failed prepare only the flag is cleared, so the next run starts as not
            // aborted, and nothing is recorded.
            if (FAborted)
              FAborted = false;
            else
              {
                if (this.Company != null)
                  {
                    // The org number passes through StripOrgNo before it is stored, matching the
                    // comparison made in the form's Load.
                    if
                    (
                    string.IsNullOrEmpty(CompDataUnit.TCompData.GetCompanyIdNo(
                        FAuditStorageUnit))
                    )
                      CompDataUnit.TCompData.SetCompanyIdNo(FAuditStorageUnit, 
                        TCyveviaImportManager.StripOrgNo(
                          Elrevia.Delphi.TObjectHelper.ClassType(this) as ReFileImportManagerClassRef, 
                          this.Company.OrgNo));
                    if
                    (
                    string.IsNullOrEmpty(CompDataUnit.TCompData.GetFirmName(
                        FAuditStorageUnit))
                    )
                      CompDataUnit.TCompData.SetFirmName(FAuditStorageUnit, this.Company.Name);
                    // A company number of "0" counts as absent and is not stored.
                    if
                    (
                    string.IsNullOrEmpty(CompDataUnit.TCompData.GetClientNo(
                        FAuditStorageUnit)) && !string.IsNullOrEmpty(this.Company.CompanyNo) && this.Company.CompanyNo != "0"
                    )
                      CompDataUnit.TCompData.SetClientNo(FAuditStorageUnit, this.Company.CompanyNo);
                    // The first address is used only when street, zip code and town are all empty,
                    // so a partly filled address is never mixed with file data.
                    if
                    (
                    this.Company.Addresses.Count > 0 && (string.IsNullOrEmpty(
                      CompDataUnit.TCompData.GetFirmAddress_2_Street(FAuditStorageUnit)) && string.IsNullOrEmpty(
                      CompDataUnit.TCompData.GetFirmAddress_ZipCode(FAuditStorageUnit)) && string.IsNullOrEmpty(
                      CompDataUnit.TCompData.GetFirmAddress_Town(FAuditStorageUnit)))
                    )
                      {
                        CompDataUnit.TCompData.SetFirmAddress_2_Street(FAuditStorageUnit, 
                          this.Company.Addresses[0].StreetName);
                        CompDataUnit.TCompData.SetFirmAddress_ZipCode(FAuditStorageUnit, 
                          this.Company.Addresses[0].PostalCode);
                        CompDataUnit.TCompData.SetFirmAddress_Town(FAuditStorageUnit, 
                          this.Company.Addresses[0].City);
                      }
                    CompDataUnit.TCompData.SetFileImport_DateOfFileImport(FAuditStorageUnit, 
                      Elrevia.Vcl.Units.DateUtils.Today());
                    CompDataUnit.TCompData.SetFileImport_ApplicationName(FAuditStorageUnit, 
                      ModuleEnumItem.Name);
                    CompDataUnit.TCompData.SetFileImport_FileName(FAuditStorageUnit, 
                      Elrevia.Vcl.Units.SysUtils.ExtractFileName(FFileName));
                  }
                // If the module implements IExchangeSaftModule and its header is not null, the
                // application name becomes SoftwareID and SoftwareVersion joined by a space,
                // replacing the module name set above.
                UsingResult_2 = Elrevia.Vcl.Units.SysUtils.Supports(Module, 
                  typeof(Cyvevia.Utils.Exchange.Interfaces.IExchangeSaftModule).TypeHandle, 
                  out UsingObject_3);
                UsingResult_3 = UsingObject_3 as Cyvevia.Utils.Exchange.Interfaces.IExchangeSaftModule;
                if(UsingResult_2)
                  {
                    TempHeader = UsingResult_3.ReadHeader();
                    if
                    (
                    TempHeader != null
                    )
                      CompDataUnit.TCompData.SetFileImport_ApplicationName
                        (
                        FAuditStorageUnit, TempHeader.SoftwareID + " " + TempHeader.SoftwareVersion);
                  }
                // Both dates come from the single in-range year with the latest start, as computed
                // by GetFinancialYear.
                this.GetFinancialYear(ref EarliestFYearStartDate, ref LatestFYearEndDate);
                // Builds the journal summary from the totals CollectJournalInfoData gathered
                // during ImportPrepare.
                TotalJournalInfoList = FService.GetJournalInfoList("I", 
                  FImportSumDebit, 
                  FImportSumCredit, 
                  FImportJournalEntryCount, 
                  FImportLedgerEntryCount, 
                  FImportOrginalIds);
                
                // Runs before the error list is stored and shown, so whatever it adds to
                // FTotalErrorList is included.
                FService.CheckBalanceError(FTotalErrorList, FAuditStorageUnit, FNoOfYears);
                FAuditStorageUnit.AuditManager
                  .ImportHistory.Add(FTotalErrorList, ImportEarliestYearOpeningBalance, 
                  FFileName, 
                  CyveviaSystemTypes.TMEPGlobal.GetInstance().UserName, 
                  CompDataUnit.TCompData.GetFileImport_ApplicationName(FAuditStorageUnit), 
                  ISieImportControlServiceUnit.TImportMethod.Standard, 
                  "", 
                  EarliestFYearStartDate, 
                  LatestFYearEndDate, 
                  FImportJournalEntryCount, 
                  FImportLedgerEntryCount, 
                  FLastJournalEntryDate, 
                  TotalJournalInfoList);
                FService.ShowImportInfoDlg(FAuditStorageUnit, 
                  FTotalErrorList, 
                  FFileName, 
                  TotalJournalInfoList);
              }
        }
        
        /// <summary>
        /// Makes sure there is at least one remote financial year so the form has a year to list.
        /// If the file has none, one is added. Its year is taken from the end date of the accounts
        /// manager's latest financial year. If there is no such year, it comes from the first four
        /// characters of the application's visual version. If those don't parse, the current year
        /// is used. Only Year is set on the new entry.
        /// </summary>
        protected internal void EnsureFinancialYear()
        {
            int Year;
            Cyvevia.Utils.Exchange.Interfaces.IExchangeFinancialYear TempFinance;
            if
            (
            this.GetRemoteFinancialYears().Count == 0
            )
              {
                AccountsManagerInterfaceUnit.IFinancialYearList FinList;
                FinList = this.AccountsManager.GetLastXFinancialYearList
                          (
                          1);
                if
                (
                FinList.GetCount() > 0
                )
                  Year = Elrevia.Vcl.Units.DateUtils.YearOf
                         
                         ((Elrevia.Delphi.TDateTime)FinList.GetFinancialYear(0).GetEndDate())
                           ;
                else
                  {
                    // A null version becomes empty, and Math.Min keeps Substring in range for
                    // versions shorter than four characters.
                    string VisualVersion = AuditAppUnit.Units.AuditAppUnit.AuditApp.Version.Visual ?? "";
                    Year = Elrevia.Vcl.Units.SysUtils.StrToIntDef(
                        VisualVersion.Substring(0, Math.Min(4, VisualVersion.Length)), 
                      (int)Elrevia.Vcl.Units.DateUtils.YearOf
                             
                             (Elrevia.Vcl.Units.SysUtils.Now()));
                  }
                TempFinance = FRemoteFinancialYears.Add();
                TempFinance.Year = Year;
              }
        }
        
        protected internal void CollectJournalInfoData()
        {
            FImportSumDebit = (double)(0);
            FImportSumCredit = (double)(0);
            FImportJournalEntryCount = 0;
            FImportLedgerEntryCount = 0;
            FLastJournalEntryDate = (Elrevia.Delphi.TDateTime)(0.0d);
            FImportOrginalIds = new List
              <
              string
              >();
            int ID;
            Cyvevia.Utils.Exchange.Interfaces.IExchangeLedgerEntry Ledger;
            int TempcseFrom0;
            Cyvevia.Utils.Exchange.Interfaces.IExchangeJournalEntry Journal;
            Cyvevia.Utils.Exchange.Interfaces.IExchangeFinancialYear TempFinance;
            Cyvevia.Utils.Exchange.Interfaces.IExchangeFinancialYears CoreTempList;
            Cyvevia.Utils.Exchange.Interfaces.IExchangeJournals TempList;
            CoreTempList = this.GetRemoteFinancialYears();
            TempFinance = CoreTempList[this.FindLastYearIndex(CoreTempList)];
            this.GetFinancialYearDatesFromIndex(TempFinance, out FImportStartDate, out FImportEndDate);
            TempList = this.GetRemoteJournals(TempFinance);
            int ItemsConst = 0;
            for (TempcseFrom0 = ItemsConst; TempcseFrom0 <= TempList.Count - 1; TempcseFrom0++)
              {
                Journal = TempList[TempcseFrom0];
                for (ID = 0; ID <= Journal.Count - 1; ID++)
                  {
                    Ledger = Journal[ID];
                    // Zero amounts fall to the credit branch and add nothing.
                    if
                    (
                    Ledger.Amount > 0
                    )
                      FImportSumDebit = (double)(FImportSumDebit + Ledger.Amount);
                    else
                      FImportSumCredit = (double)(FImportSumCredit - Ledger.Amount);
                    FImportLedgerEntryCount = FImportLedgerEntryCount + 1;
                  }
                // Starting from zero, the first journal with any later date replaces it.
                if
                (
                Journal.Date > (DateTime)FLastJournalEntryDate
                )
                  FLastJournalEntryDate = (Elrevia.Delphi.TDateTime)Journal.Date;
                FImportOrginalIds.Add(Journal.JournalEntryNo);
                FImportJournalEntryCount = FImportJournalEntryCount + 1;
              }
        }
        
        /// <summary>
        /// Scans from the end to the start and overwrites Result at every in-range year. It
        /// therefore returns the lowest index whose Year lies between EarliestYear and LatestYear,
        /// or -1 if none does. E.g. with in-range years at indexes 2 and 0 and an out-of-range year
        /// at 1, it visits 2, then 0, and returns 0.
        /// </summary>
        protected internal int FindLastYearIndex
        (
        Cyvevia.Utils.Exchange.Interfaces.IExchangeFinancialYears RemoteFinancialYears
        )
        {
            int MinValConst;
            int Result;
            Cyvevia.Utils.Exchange.Interfaces.IExchangeFinancialYear Year;
            Result = -1;
            for (MinValConst = RemoteFinancialYears.Count - 1; MinValConst >= 0; MinValConst--)
              {
                Year = RemoteFinancialYears[MinValConst];
                if
                (
                Year.Year >= EarliestYear && Year.Year <= LatestYear)
                  Result = MinValConst;
              }
            return Result;
        }
        
        /// <summary>
        /// The year's own dates are used only when both are later than DateTime.MinValue. Otherwise
        /// both become 1 January and 31 December of its Year.
        /// </summary>
        protected internal void GetFinancialYearDatesFromIndex
        (
        Cyvevia.Utils.Exchange.Interfaces.IExchangeFinancialYear ExchangeFinancial,
        out Elrevia.Delphi.TDateTime StartDate,
        out Elrevia.Delphi.TDateTime EndDate
        )
        {
            if
            (
            ExchangeFinancial.StartDate > DateTime.MinValue && ExchangeFinancial.EndDate > DateTime.MinValue
            )
              {
                StartDate = (Elrevia.Delphi.TDateTime)ExchangeFinancial.StartDate;
                EndDate = (Elrevia.Delphi.TDateTime)ExchangeFinancial.EndDate;
              }
            else
              {
                StartDate = Elrevia.Vcl.Units.SysUtils.EncodeDate((ushort)ExchangeFinancial.Year, 
                  (ushort)1, 
                  (ushort)1);
                EndDate = Elrevia.Vcl.Units.SysUtils.EncodeDate((ushort)ExchangeFinancial.Year, 
                  (ushort)12, 
                  (ushort)31);
              }
        }
        /// <summary>
        /// Creates the form bound to this manager and gives it the same storage unit, so both read
        /// and write the same client data.
        /// </summary>
        public override Elrevia.Vcl.TForm GetFormClass()
        {
            TReFileImportForm Result;
            Result = new TReFileImportForm(this);
            Result.AuditStorageUnit = this.FAuditStorageUnit;
            return Result;
        }
        
        static TReFileImportManager()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
              typeof(ReFileImportFormUnit.Units.ReFileImportFormUnit).TypeHandle);
        }
    }

    /// <summary>
    /// Import form that shows the picked financial year in FinancialYearEdit and keeps the import
    /// action off while that edit is empty.
    /// </summary>
    [Elrevia.Delphi.TUnitName("ReFileImportFormUnit")]
    public class TReFileImportForm : FileImportFormUnit.TFileImportForm
    {
        public TAuditStorageUnit FAuditStorageUnit;
        public Elrevia.Vcl.TEdit FinancialYearEdit;

        /// <summary>
        /// With no year shown, the base handler is not run and the action is disabled. After the
        /// base handler runs, the action may stay enabled only while a year is still shown.
        /// </summary>
        public void ImportActionExecute(object Sender)
        {
            if (string.IsNullOrEmpty(FinancialYearEdit.Text))
            {
                ImportAction.Enabled = false;
                return;
            }
            base.ImportActionExecute(Sender);
            if (ImportAction.Enabled)
                ImportAction.Enabled = !string.IsNullOrEmpty(FinancialYearEdit.Text);
        }

        /// <summary>
        /// Also blanks the year edit, which keeps the import action from running until years are
        /// repopulated.
        /// </summary>
        protected internal override void Clear()
        {
            base.Clear();
            FinancialYearEdit.Text = "";
        }

        /// <summary>
        /// EnsureFinancialYear runs before the base fills the list, so a file without years still
        /// offers one. When the list has entries, the first is checked and its caption is copied to
        /// FinancialYearEdit. When it is empty, an error dialog says the client information periods
        /// don't match the file, naming the file's first year if there is one, and false is
        /// returned.
        /// </summary>
        protected internal override bool PopulateFinancialYears()
        {
            TReFileImportManager Manager;
            bool Result;
            Manager = base.Manager as TReFileImportManager;
            Manager.EnsureFinancialYear();
            Result = base.PopulateFinancialYears();
            if
            (
            FinancialYearsListView.Items.Count > 0
            )
              {
                FinancialYearsListView.Items[0].Checked = true;
                FinancialYearEdit.Text = FinancialYearsListView.Items[0].Caption;
              }
            else
              {
                string ErrorStr;
                ErrorStr = "Regnskapsperiodene i klientinformasjonen stemmer ikke med innholdet i filen.";
                if
                (
                Manager.GetRemoteFinancialYears().Count > 0
                )
                  ErrorStr = ErrorStr + "\r\n" + "Filen inneholder regnskapsdata for " + Elrevia.Vcl.Units.SysUtils.IntToStr(Manager.GetRemoteFinancialYears()[0].Year) + ".";
                Elrevia.Vcl.Units.Dialogs.MessageDlg(ErrorStr, 
                  Elrevia.Vcl.TMsgDlgType.mtError, 
                  (Elrevia.Vcl.TMsgDlgButtons)(1 << (int)Elrevia.Vcl.TMsgDlgBtn.mbOK), 
                  0);
                Result = false;
              }
            return Result;
        }
        
        /// <summary>
        /// The manager receives the file name before base loading. After a successful load, the
        /// client number and company ID in client data are compared case-insensitively with those
        /// from the file. Each comparison is made only when both sides are non-empty. On any
        /// mismatch the user is warned, and answering No returns false and clears the form.
        /// </summary>
        public override bool Load([In] string AFileName)
        {
            const int mrNo = 7;
            bool Result;
            bool TempResult;
            try
            {
                ((TReFileImportManager)this.Manager).FFileName = AFileName;
                FinancialYearEdit.Text = "";
                Result = TempResult = base.Load
                         
                         (AFileName);
            }
            finally
            {
            }
            if
            (
            TempResult
            )
              {
                string OrgNo;
                // Stripped with StripOrgNo, as ImportCompleted does before storing the ID, so the
                // comparison below uses the same form.
                OrgNo = TCyveviaImportManager.StripOrgNo(TReFileImportManager.ReFileImportManagerClassRef.Instance, Manager.Company.OrgNo);
                if
                (
                !string.IsNullOrEmpty(CompDataUnit.TCompData.GetClientNo(FAuditStorageUnit)) && !string.IsNullOrEmpty(this.Manager.Company.CompanyNo) && !Elrevia.Vcl.Units.SysUtils.AnsiSameText(CompDataUnit.TCompData.GetClientNo(FAuditStorageUnit), this.Manager.Company.CompanyNo) || !string.IsNullOrEmpty(CompDataUnit.TCompData.GetCompanyIdNo(FAuditStorageUnit)) && !string.IsNullOrEmpty(OrgNo) && !Elrevia.Vcl.Units.SysUtils.AnsiSameText(CompDataUnit.TCompData.GetCompanyIdNo(FAuditStorageUnit), OrgNo))
                if
                (
                Elrevia.Vcl.Units.Dialogs.MessageDlg("Du har valgt en annen klient enn den spesifisert i klientinformasjonen! Ønsker du å fortsette?", 
                    Elrevia.Vcl.TMsgDlgType.mtWarning, 
                    (Elrevia.Vcl.TMsgDlgButtons)((1 << (int)Elrevia.Vcl.TMsgDlgBtn.mbYes) | (1 << (int)Elrevia.Vcl.TMsgDlgBtn.mbNo)), 
                    0) == mrNo
                )
                  {
                    Result = false;
                    this.Clear();
                  }
              }
            return Result;
        }
        /// <summary>
        /// Assigned by GetFormClass. Load reads client data through the field behind it.
        /// </summary>
        [Browsable(false)]
        public TAuditStorageUnit AuditStorageUnit
        {
            get {
                return FAuditStorageUnit;
            }
            set {
                FAuditStorageUnit = value;
            }
        }
        
        static TReFileImportForm()
        {
            // Runs the unit's static constructor before this form class is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
              typeof(ReFileImportFormUnit.Units.ReFileImportFormUnit).TypeHandle);
        }
        
        public TReFileImportForm(TCyveviaImportManager AManager): base(AManager)
        {
        }

        /// <summary>
        /// Creates the form from an owner component instead of a manager, passing Dummy and
        /// CreateOption to the base.
        /// </summary>
        [Elrevia.Delphi.TIdentifier("CreateNew")]
        public TReFileImportForm(Component AOwner, 
                                 int Dummy = 0, 
                                 [In] Elrevia.Vcl.TCustomForm.CustomFormCreateOption CreateOption = default(Elrevia.Vcl.TCustomForm.CustomFormCreateOption)): 
        base(AOwner, Dummy, CreateOption)
        {
        }
    }
}
