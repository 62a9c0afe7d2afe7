/*
 * Imports a SIE accounting file into an audit document. Import resolves which file to read: one
 * picked in a dialog, a plain SIE file, or the SIE export extracted from a closing-of-books
 * archive. Read then parses it into a TSieModel, checks company identity and financial years
 * against the stored document, and transfers accounts and company details. Stored financial years
 * are numbered from 1 for the newest and rise toward older years, and model years are walked
 * newest to oldest with GetLastFinancialYear and GetPreviousFinancialYear so both stay in step.
 * Journal helpers build per-journal summaries, including gaps and duplicates in the original entry
 * numbers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using AccountsManagerInterfaceUnit;
using AuditBasicUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using ISieImportControlServiceUnit;
using CYVEVIAMessagesUnit;
using Cyvevia.Security;
using SieFileSelectionUnit;
using SieModelPart2Unit;
using SieModelUnit;
using SieReaderMessagesUnit;
using SieReaderTypesUnit;
using SieReaderUnit;
using SieToAccountsManagerUnit;
using SortedObjectListUnit;
using static Elrevia.Vcl.Units.Forms;
using SRE = Elrevia.Delphi.Units;
/// <summary> Unit 'SieImportUnit' </summary>
namespace SieImportUnit
{
    
    ///<summary>Used in: SieImportUnit function GetDuplicateIds</summary>
    public struct SieImportContext
    {
        /// <summary>
        /// The list AddDuplicateId appends to. It is the caller's own list, so entries added
        /// through the context appear in the list passed to GetDuplicateIds.
        /// </summary>
        public List<string> AddToList;
    }
    
    /// <summary>
    /// Holds static helpers only and keeps no state of its own; every call works on the storage
    /// unit, model and lists passed in.
    /// </summary>
    public class TSieFileReader
    {

        #region Static methods

        ///<summary>Used in: SieImportUnit.GetJournalInfoList </summary>
        ///<param name="OrginalIds">(input) Const</param>
        internal static void GetMissingIds(List<string> AddToList, List<int> OrginalIds)
        {
            int i;
            int Difference;
            // Starts at index 1 so that every pair of neighbours is compared, which needs
            // ascending input. Equal neighbours give a difference of 0 and add nothing here;
            // duplicates are reported by GetDuplicateIds.
            for (i = 1; i <= OrginalIds.Count - 1; i++)
            {
                Difference = OrginalIds[i] - OrginalIds[i - 1];
                if (Difference > 1)
                {
                    // Three or more missing numbers are written as a range: ids 3 and 10 give
                    // "4-9", and ids 3 and 7 give "4-6".
                    if (Difference > 3)
                    {
                        AddToList.Add(SysUtils.IntToStr(OrginalIds[i - 1] + 1) + "-" + SysUtils.IntToStr(OrginalIds[i] - 1));
                    }
                    else
                    {
                        // A difference of 3 means exactly two missing numbers, listed separately:
                        // ids 3 and 6 give "4" and "5". A difference of 2, as with 3 and 5, gives
                        // the single entry "4".
                        if (Difference == 3)
                        {
                            AddToList.Add(SysUtils.IntToStr(OrginalIds[i - 1] + 1));
                            AddToList.Add(SysUtils.IntToStr(OrginalIds[i - 1] + 2));
                        }
                        else
                        {
                            AddToList.Add(SysUtils.IntToStr(OrginalIds[i - 1] + 1));
                        }
                    }
                }
            }
        }

        ///<summary>Used in: SieImportUnit.GetDuplicateIds</summary>
        private static void AddDuplicateId(ref SieImportContext Context, int Item, int Cnt)
        {
            // A pair is listed as the bare id, and larger counts carry the count in brackets, so 5
            // seen three times gives "5(3)".
            if (Cnt == 2)
            {
                Context.AddToList.Add(SysUtils.IntToStr(Item));
            }
            else
            {
                Context.AddToList.Add(SysUtils.IntToStr(Item) + "(" + SysUtils.IntToStr(Cnt) + ")");
            }
        }

        /// <summary>
        /// Counts each run of equal values in a sorted list and reports runs longer than one when
        /// the value changes, then once more after the loop. For 1, 2, 2, 5, 5, 5 the output is "2"
        /// and "5(3)". Unsorted input would split equal values into separate runs.
        /// </summary>
        internal static void GetDuplicateIds(List<string> AddToList, List<int> OrginalIds)
        {
            SieImportContext Context;
            Context.AddToList = AddToList;
            // -1 marks that no run has started yet. The Item >= 0 checks also keep -1 values,
            // which stand for unparsable ids, out of the report.
            int Item = -1;
            int Cnt = 0;
            int i;
            for (i = 0; i <= OrginalIds.Count - 1; i++)
            {
                if (Item != OrginalIds[i])
                {
                    if (Item >= 0 && Cnt > 1)
                    {
                        AddDuplicateId(ref Context, Item, Cnt);
                    }
                    Item = OrginalIds[i];
                    Cnt = 1;
                }
                else
                {
                    Cnt++;
                }
            }
            // Flushes the final run, which the loop never closes because no later value differs
            // from it.
            if (Item >= 0 && Cnt > 1)
            {
                AddDuplicateId(ref Context, Item, Cnt);
            }
        }

        /// <summary>
        /// Builds one IJournalImportInfo per journal of the model year whose unique id equals
        /// FinancialYearUniqueIdSM. It returns an empty list when the model has no year collection,
        /// no such year exists, or the year has no journals.
        /// </summary>
        internal static List<IJournalImportInfo> GetJournalInfoList(TSieModel SieModel, int FinancialYearUniqueIdSM)
        {
            List<IJournalImportInfo> result = new List<IJournalImportInfo>();

            TJournal AJournal;
            List<int> AOrginalIds;
            string IntervallStart = null;
            string IntervallEnd = null;

            if (SieModel.FinancialYearCollection != null)
            {
                TFinancialYear AFinancialYear = SieModel.FinancialYearCollection.FindFinancialYearByUniqueId(FinancialYearUniqueIdSM, false);
                if (AFinancialYear != null && AFinancialYear.JournalCollection != null)
                {
                    int JournalCount = AFinancialYear.JournalCollection.Count;
                    for (int i = 0; i <= JournalCount - 1; i++)
                    {
                        {
                            AJournal = AFinancialYear.JournalCollection.get_Items(i);
                            // Each info object comes from the SIE import control service, keyed by
                            // the journal's id.
                            IJournalImportInfo AJournalImportInfo = ServiceProviderUnit.TServiceProvider.GetInstance().SieImportControlServices.NewJournalImportInfo(AJournal.JournalId);
                            // IntervallStart and IntervallEnd are passed by reference and the same
                            // two variables are reused for every journal in the loop.
                            AJournal.GetOrginalJournalEntryIdIntervall(ref IntervallStart, ref IntervallEnd);
                            AJournalImportInfo.IntervallStart = IntervallStart;
                            AJournalImportInfo.IntervallEnd = IntervallEnd;
                            AJournalImportInfo.NoOfJournalEntries = AJournal.GetNoOfJournalEntries();
                            AJournalImportInfo.NoOfLedgerEntries = AJournal.GetNoOfLedgerEntries();
                            // The debit and credit sums are cast to double to fit the info object.
                            AJournalImportInfo.SumDebit = (double)AJournal.GetSumDebit();
                            AJournalImportInfo.SumCredit = (double)AJournal.GetSumCredit();
                            AOrginalIds = GetJournalEntriesOrginalIdsAsSortedList(AJournal);
                            // Ids are sorted ascending and unparsable ones are stored as -1, so a
                            // non-negative first element means every id parsed. Only then are gaps
                            // and duplicates computed; an empty list skips both.
                            if (AOrginalIds.Count > 0 && AOrginalIds[0] >= 0)
                            {
                                GetMissingIds(AJournalImportInfo.MissingJournalEntryIds, AOrginalIds);
                                GetDuplicateIds(AJournalImportInfo.DoubbleJournalEntryIds, AOrginalIds);
                            }
                            result.Add(AJournalImportInfo);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the journal's original entry ids as integers sorted ascending. Ids that do not
        /// parse become -1 and so sort to the front, and a journal without an entry collection
        /// gives an empty list.
        /// </summary>
        internal static List<int> GetJournalEntriesOrginalIdsAsSortedList(TJournal Journal)
        {
            List<int> result = new List<int>();

            if (Journal.JournalEntryCollection != null)
            {
                int EntryCount = Journal.JournalEntryCollection.Count;
                for (int i = 0; i <= EntryCount - 1; i++)
                {
                    result.Add(SysUtils.StrToIntDef(Journal.JournalEntryCollection.get_Items(i).JournalEntryOriginalId, -1));
                }
                result.Sort();
            }

            return result;
        }

        /// <summary>
        /// Probes stored financial years 1, 2, 3 and so on until a start date comes back empty,
        /// then steps back one. This gives the highest consecutively filled number: with years 1 to
        /// 3 stored it returns 3, and with none stored it returns 0.
        /// </summary>
        internal static int GetAuditMYearNumberForOldestExistingYear(TBaseAppStorageUnit AppStorageUnit)
        {
            int currentAMYear = 1;

            while (!string.IsNullOrEmpty(CompDataUnit.TCompData.GetStartFinancialYear(AppStorageUnit, currentAMYear)))
            {
                currentAMYear++;
            }

            currentAMYear--;

            return currentAMYear;
        }

        /// <summary>
        /// Decides whether the model's financial years must be added to storage and validates those
        /// years. ErrorDetected is set when a message has already been shown and the import must
        /// stop. The result starts true when stored year 1 is empty, that is when the document
        /// holds no years yet.
        /// </summary>
        internal static bool GetAutomaticallyAddNewFinancialYears(TSieModel ASieModel, TBaseAppStorageUnit AppStorageUnit, out bool ErrorDetected)
        {
            bool resultBool;
            TFinancialYear AFinancialYear;
            int currentAMYear;
            TDateTime OldestExisingFinancialYearStartDate;
            int oldestExistingAMYearNumber;

            resultBool = string.IsNullOrEmpty(CompDataUnit.TCompData.GetStartFinancialYear(AppStorageUnit, 1));
            ErrorDetected = false;

            AFinancialYear = ASieModel.FinancialYearCollection.GetLastFinancialYear();
            // Model years, newest first, are paired with stored years 1, 2 and onward. A pair with
            // differing dates stops the walk with false, and running out of stored years while
            // model years remain gives true. Example: stored year 1 is 2023 and the model holds
            // 2023, 2022 and 2021; 2023 matches year 1, year 2 is empty, so the result is true and
            // AFinancialYear is left on 2022.
            if (!resultBool)
            {
                currentAMYear = 1;
                while (AFinancialYear != null)
                {
                    if (string.IsNullOrEmpty(CompDataUnit.TCompData.GetStartFinancialYear(AppStorageUnit, currentAMYear)))
                    {
                        resultBool = true;
                        break;
                    }

                    if (AFinancialYear.BeginningDate != CompDataUnit.TCompData.GetStartFinancialYearTDateTime(AppStorageUnit, currentAMYear) ||
                        AFinancialYear.EndDate != CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AppStorageUnit, currentAMYear))
                    {
                        break;
                    }

                    AFinancialYear = ASieModel.FinancialYearCollection.GetPreviousFinancialYear(AFinancialYear);
                    currentAMYear++;
                }
            }

            if(resultBool)
            {
                oldestExistingAMYearNumber = GetAuditMYearNumberForOldestExistingYear(AppStorageUnit);

                OldestExisingFinancialYearStartDate = 0;
                if (oldestExistingAMYearNumber != 0)
                {
                    OldestExisingFinancialYearStartDate = CompDataUnit.TCompData.GetStartFinancialYearTDateTime(AppStorageUnit, oldestExistingAMYearNumber);
                }

                // The first model year not yet stored must end the day before the oldest stored
                // year starts; TDateTime counts in days, so subtracting 1 is one day earlier. A
                // 2022 year ending 31 Dec 2022 fits a stored 2023 starting 1 Jan 2023. With no
                // stored years this check is skipped.
                if (oldestExistingAMYearNumber != 0 && AFinancialYear.EndDate != OldestExisingFinancialYearStartDate - 1)
                {
                    TMEPMessages.ErrMsg(TErrMsgKind.ErrorMsg, 1397, TAuditBasic.GetMsgText(1397, SysUtils.DateToStr(AFinancialYear.BeginningDate), SysUtils.DateToStr(AFinancialYear.EndDate), SysUtils.DateToStr(OldestExisingFinancialYearStartDate), SysUtils.DateToStr(CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AppStorageUnit, oldestExistingAMYearNumber))), "", "");
                    resultBool = false;
                    ErrorDetected = true;
                }
                else
                {
                    // Each remaining model year, from AFinancialYear back to the oldest, must
                    // begin no later than it ends and last at most 18 months. The first failure
                    // shows its message and stops the walk.
                    while (AFinancialYear != null)
                    {
                        if (AFinancialYear.BeginningDate > AFinancialYear.EndDate)
                        {
                            TMEPMessages.ErrMsg(TErrMsgKind.ErrorMsg, 1398, TAuditBasic.GetMsgText(1398, SysUtils.DateToStr(AFinancialYear.BeginningDate), SysUtils.DateToStr(AFinancialYear.EndDate)), "", "");
                            resultBool = false;
                            ErrorDetected = true;

                            break;
                        }

                        // The latest allowed end is 18 months after the start, less one day: a
                        // year beginning 1 Jan 2020 may end on 30 Jun 2021 at the latest.
                        if (AFinancialYear.EndDate > SysUtils.IncMonth(AFinancialYear.BeginningDate, 18) - 1)
                        {
                            TMEPMessages.ErrMsg(TErrMsgKind.ErrorMsg, 1399, TAuditBasic.GetMsgText(1399, SysUtils.DateToStr(AFinancialYear.BeginningDate), SysUtils.DateToStr(AFinancialYear.EndDate)), "", "");
                            resultBool = false;
                            ErrorDetected = true;

                            break;
                        }

                        AFinancialYear = ASieModel.FinancialYearCollection.GetPreviousFinancialYear(AFinancialYear);
                    }
                }
            }

            return resultBool;
        }

        /// <summary>
        /// Writes model years into storage from newest to oldest, under rising year numbers. Read
        /// calls it only when GetAutomaticallyAddNewFinancialYears returned true.
        /// </summary>
        internal static void AddNewFinancialYears(TSieModel ASieModel, TBaseAppStorageUnit AppStorageUnit)
        {
            TFinancialYear AFinancialYear;
            int currentAMYear;


            int oldestExistingAMYearNumber = GetAuditMYearNumberForOldestExistingYear(AppStorageUnit);
            // With no stored years, numbering starts at 1 with the model's newest year. Otherwise
            // it starts at the model year looked up by the oldest stored year's start date and
            // reuses that year's number, so older model years follow as the next numbers.
            if (oldestExistingAMYearNumber == 0)
            {
                AFinancialYear = ASieModel.FinancialYearCollection.GetLastFinancialYear();
                currentAMYear = 1;
            }
            else
            {
                AFinancialYear = ASieModel.FinancialYearCollection.FindFinancialYearByDate(CompDataUnit.TCompData.GetStartFinancialYearTDateTime(AppStorageUnit, oldestExistingAMYearNumber));
                currentAMYear = oldestExistingAMYearNumber;
            }

            while (AFinancialYear != null)
            {
                // Each step back in time stores one model year under currentAMYear and raises the
                // number by one.
                CompDataUnit.TCompData.SetFinancialYear(AppStorageUnit, AFinancialYear.BeginningDate, AFinancialYear.EndDate, currentAMYear);
                AFinancialYear = ASieModel.FinancialYearCollection.GetPreviousFinancialYear(AFinancialYear);
                currentAMYear++;
            }
        }

        /// <summary>
        /// Returns true after showing message 1400 for the first model year whose dates match no
        /// stored financial year. It walks back from the model's newest year, or checks only the
        /// newest year when ALookOnlyAtLastYear is set.
        /// </summary>
        internal static bool IsFinancialYearsMissing(TSieModel ASieModel, TBaseAppStorageUnit AppStorageUnit, bool ALookOnlyAtLastYear)
        {
            bool resultBool = false;
            TFinancialYear AFinancialYear = ASieModel.FinancialYearCollection.GetLastFinancialYear();
            while (AFinancialYear != null)
            {
                if (CompDataUnit.TCompData.FindFinancialYearIndex(AppStorageUnit, AFinancialYear.BeginningDate, AFinancialYear.EndDate) == -1)
                {
                    resultBool = true;

                    break;
                }

                if (ALookOnlyAtLastYear)
                {
                    break;
                }

                AFinancialYear = ASieModel.FinancialYearCollection.GetPreviousFinancialYear(AFinancialYear);
            }

            // When the result is true, AFinancialYear still points at the unmatched year, because
            // the loop broke on it.
            if (resultBool)
            {
                TMEPMessages.ErrMsg(TErrMsgKind.ErrorMsg, 1400, TAuditBasic.GetMsgText(1400, SysUtils.DateToStr(AFinancialYear.BeginningDate), SysUtils.DateToStr(AFinancialYear.EndDate)), "", "");
            }

            return resultBool;
        }

        /// <summary>
        /// Upper-cases the text and removes every space and dash, so organisation numbers written
        /// in different ways compare equal: "556 123-4567" becomes "5561234567".
        /// </summary>
        internal static string RemoveSpacesAndDashs([In] string AString)
        {
            string result = SysUtils.StringReplace(SysUtils.StringReplace(SysUtils.AnsiUpperCase(AString), " ", SysUtils.EmptyStr, TReplaceFlags.rfReplaceAll), "-", SysUtils.EmptyStr, TReplaceFlags.rfReplaceAll);
            return result;
        }

        /// <summary>
        /// Shows each reader message in its own dialog: the first group of codes as errors and the
        /// second as warnings. Codes outside both groups are not shown here. The dialogs do not
        /// stop the import; whether reading goes on is decided by IsAllowedToUse in Read.
        /// </summary>
        internal static void ShowPossiblyErrorMessages(TSieReaderMessages ASieReaderMessages)
        {
            TSieMessageCode AMessageCode;
            int AMessageIndex;
            for (AMessageIndex = 0; AMessageIndex <= ASieReaderMessages.MessageCount - 1; AMessageIndex++)
            {
                AMessageCode = ASieReaderMessages.MessageCodeByMessageIndex(AMessageIndex);
                switch (AMessageCode)
                {
                    case TSieMessageCode.smcCyContMustNotBeZero:
                    case TSieMessageCode.smcCyContOnUnsupportedSieType:
                    case TSieMessageCode.smcPerContOnUnsupportedSieType:
                    case TSieMessageCode.smcPerContMustNotBeZero:
                    case TSieMessageCode.smcIllegalSieTypeForOrgRegNo:
                    case TSieMessageCode.smcUnsupportedOptionInSIE:
                    case TSieMessageCode.smcMissingFlagsInSieOptionsText:
                    case TSieMessageCode.smcIllegalFormatInSruFileText:
                    case TSieMessageCode.smcMixOfFixedAndRelativeKonto:
                    case TSieMessageCode.smcOtherErrorInSieFile:
                        {
                            AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(ASieReaderMessages.MessageTextByMessageIndex(AMessageIndex), TMsgDlgType.mtError, new[] { TMsgDlgBtn.mbOK }, 0);

                            break;
                        }
                    case TSieMessageCode.smcSumDebitUnbalanceWithSumCreditInSieFile:
                    case TSieMessageCode.smcUnbalanceInSieFile:
                    case TSieMessageCode.smcMoreThan18MonthsBetweenFirstAndLastJournalEntry:
                    case TSieMessageCode.smcNoAccountsInSieFile:
                    case TSieMessageCode.smcNoJournalEntriesInSieFile:
                        {
                            AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(ASieReaderMessages.MessageTextByMessageIndex(AMessageIndex), TMsgDlgType.mtWarning, new[] { TMsgDlgBtn.mbOK }, 0);

                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Splits a phone number on dashes, choosing the layout from the dash count. All four
        /// outputs start empty and every part is trimmed; Pos and MidStr use 1-based positions.
        /// </summary>
        internal static void SplitTelephoneNumber([In] string AWholeTelephoneNumber, out string CountryCode, out string AreaCode, out string Number, out string Extension)
        {
            CountryCode = SysUtils.EmptyStr;
            AreaCode = SysUtils.EmptyStr;
            Number = SysUtils.EmptyStr;
            Extension = SysUtils.EmptyStr;

            int FirstDashIndex;
            int SecondLastDashIndex;
            int LastDashIndex;
            int DashIndex = 0;

            switch (TStrUtils.CharCount(AWholeTelephoneNumber, '-'))
            {
                // With no dash, the whole text is the number.
                case 0:
                    Number = SysUtils.Trim(AWholeTelephoneNumber);

                    break;
                // With one dash, "08-123 45" gives area code "08" and number "123 45".
                case 1:
                    FirstDashIndex = SRE.System.Pos("-", AWholeTelephoneNumber);
                    AreaCode = SysUtils.Trim(StrUtils.MidStr(AWholeTelephoneNumber, 1, FirstDashIndex - 1));
                    Number = SysUtils.Trim(StrUtils.MidStr(AWholeTelephoneNumber, FirstDashIndex + 1, AWholeTelephoneNumber?.Length ?? 0));

                    break;
                // With two dashes, "46-8-12345" gives country code "46", area code "8" and number
                // "12345". StrWithin is used to locate the second dash by searching from just
                // after the first.
                case 2:
                    FirstDashIndex = SRE.System.Pos("-", AWholeTelephoneNumber);
                    TStrUtils.StrWithin(AWholeTelephoneNumber, "-", FirstDashIndex + 1, ref DashIndex);
                    SecondLastDashIndex = DashIndex;
                    CountryCode = SysUtils.Trim(StrUtils.MidStr(AWholeTelephoneNumber, 1, FirstDashIndex - 1));
                    AreaCode = SysUtils.Trim(StrUtils.MidStr(AWholeTelephoneNumber, FirstDashIndex + 1, SecondLastDashIndex - FirstDashIndex - 1));
                    Number = SysUtils.Trim(StrUtils.MidStr(AWholeTelephoneNumber, SecondLastDashIndex + 1, AWholeTelephoneNumber?.Length ?? 0));

                    break;
                // With three or more dashes, "46-8-123-45" gives country code "46", area code "8",
                // number "123" and extension "45". Beyond three dashes, the extension keeps
                // everything after the third dash, further dashes included.
                default:
                    FirstDashIndex = SRE.System.Pos("-", AWholeTelephoneNumber);
                    TStrUtils.StrWithin(AWholeTelephoneNumber, "-", FirstDashIndex + 1, ref DashIndex);
                    SecondLastDashIndex = DashIndex;
                    TStrUtils.StrWithin(AWholeTelephoneNumber, "-", SecondLastDashIndex + 1, ref DashIndex);
                    LastDashIndex = DashIndex;
                    CountryCode = SysUtils.Trim(StrUtils.MidStr(AWholeTelephoneNumber, 1, FirstDashIndex - 1));
                    AreaCode = SysUtils.Trim(StrUtils.MidStr(AWholeTelephoneNumber, FirstDashIndex + 1, SecondLastDashIndex - FirstDashIndex - 1));
                    Number = SysUtils.Trim(StrUtils.MidStr(AWholeTelephoneNumber, SecondLastDashIndex + 1, LastDashIndex - SecondLastDashIndex - 1));
                    Extension = SysUtils.Trim(StrUtils.MidStr(AWholeTelephoneNumber, LastDashIndex + 1, AWholeTelephoneNumber?.Length ?? 0));

                    break;
            }
        }

        /// <summary>
        /// Copies company and file details from the SIE model into the document's company data.
        /// Most fields take the SIE value when it is non-empty and OverwriteCompanyInfo is set, or
        /// when the stored value is empty. Because &amp;&amp; binds tighter than ||, an empty
        /// stored field is filled even from an empty SIE value. Client number, contact person and
        /// business code are only ever filled when empty.
        /// </summary>
        internal static void TransferInfoFromSieModelToAuditModel(string AFileName, TSieModel ASieModel, TBaseAppStorageUnit AppStorageUnit, bool OverwriteCompanyInfo, string OrginalFileName = "")
        {
            string AreaCode;
            string Telephone;
            string Extension;
            string CountryCode;
            string ASingle;
            TSieCompany ASieCompany;
            TSieFileInfo ASieFileInfo;

            TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)AppStorageUnit;

            ASieCompany = ASieModel.SieCompany;

            if (string.IsNullOrEmpty(CompDataUnit.TCompData.GetClientNo(AppStorageUnit)))
                CompDataUnit.TCompData.SetClientNo(AppStorageUnit, ASieCompany.Id);
            if ((!string.IsNullOrEmpty(ASieCompany.Name)) && OverwriteCompanyInfo
                || string.IsNullOrEmpty(CompDataUnit.TCompData.GetFirmName(AppStorageUnit)))
                CompDataUnit.TCompData.SetFirmName(AppStorageUnit, ASieCompany.Name);
            if ((!string.IsNullOrEmpty(ASieCompany.OrganizationalNumber)) && OverwriteCompanyInfo || string.IsNullOrEmpty(CompDataUnit.TCompData.GetCompanyIdNo(AppStorageUnit)))
                CompDataUnit.TCompData.SetCompanyIdNo(AppStorageUnit, ASieCompany.OrganizationalNumber);
            if (string.IsNullOrEmpty(CompDataUnit.TCompData.GetContactPerson(AppStorageUnit)))
                CompDataUnit.TCompData.SetContactPerson(AppStorageUnit, ASieCompany.Contact);
            if ((!string.IsNullOrEmpty(ASieCompany.AddressLine1)) && OverwriteCompanyInfo || string.IsNullOrEmpty(CompDataUnit.TCompData.GetFirmAddress_2_Street(AppStorageUnit)))
                CompDataUnit.TCompData.SetFirmAddress_2_Street(AppStorageUnit, ASieCompany.AddressLine1);
            if ((!string.IsNullOrEmpty(ASieCompany.PostCode)) && OverwriteCompanyInfo || string.IsNullOrEmpty(CompDataUnit.TCompData.GetFirmAddress_ZipCode(AppStorageUnit)))
                CompDataUnit.TCompData.SetFirmAddress_ZipCode(AppStorageUnit, ASieCompany.PostCode);
            if ((!string.IsNullOrEmpty(ASieCompany.City)) && OverwriteCompanyInfo || string.IsNullOrEmpty(CompDataUnit.TCompData.GetFirmAddress_Town(AppStorageUnit)))
                CompDataUnit.TCompData.SetFirmAddress_Town(AppStorageUnit, ASieCompany.City);
            // The split runs before the test, and all four telephone parts are written together,
            // so prefix, area code, number and extension always come from the same SIE value.
            SplitTelephoneNumber(ASieCompany.Telephone, out CountryCode, out AreaCode, out Telephone, out Extension);
            if ((!string.IsNullOrEmpty(ASieCompany.Telephone)) && OverwriteCompanyInfo
                || string.IsNullOrEmpty(CompDataUnit.TCompData.GetFirmTelephone_Number(AppStorageUnit)))
            {
                CompDataUnit.TCompData.SetFirmTelephone_Prefix(AppStorageUnit, CountryCode);
                CompDataUnit.TCompData.SetFirmTelephone_AC(AppStorageUnit, AreaCode);
                CompDataUnit.TCompData.SetFirmTelephone_Number(AppStorageUnit, Telephone);
                CompDataUnit.TCompData.SetFirmTelephone_Ext(AppStorageUnit, Extension);
            }

            if (string.IsNullOrEmpty(CompDataUnit.TCompData.GetBusinessCode(AppStorageUnit)))
                CompDataUnit.TCompData.SetBusinessCode(AppStorageUnit, SysUtils.IntToStr(ASieCompany.BranchCode));
            ASieFileInfo = ASieModel.SieFileInfo;
            // Product and version are joined with one space, and either may be empty: "Prog" and
            // "2.1" give "Prog 2.1", while a version alone gives "2.1".
            ASingle = ASieFileInfo.SoftwareProduct;
            if (!string.IsNullOrEmpty(ASieFileInfo.SoftwareVersion))
            {
                if (!string.IsNullOrEmpty(ASingle))
                    ASingle = ASingle + " ";
                ASingle = ASingle + ASieFileInfo.SoftwareVersion;
            }

            CompDataUnit.TCompData.SetFileImport_ApplicationName(AppStorageUnit, ASingle);

            AuditStorageUnit.SetMetadataValue(TReMetaData.mdChartOfAccounts, "{EBF2996E-9054-451D-B9DC-DF1B48886C00}");
            // The checksum is taken from AFileName, the file actually read, before that name is
            // replaced by OrginalFileName. In a closing-of-books import the stored name is
            // therefore the archive, while the checksum belongs to the extracted file.
            CompDataUnit.TCompData.SetFileImport_CheckSum(AppStorageUnit, Crc32.Crc(AFileName));
            if (!string.IsNullOrEmpty(OrginalFileName))
            {
                AFileName = OrginalFileName;
            }

            CompDataUnit.TCompData.SetFileImport_FileName(AppStorageUnit, AFileName);
            CompDataUnit.TCompData.SetFileImport_DateOfFileImport(AppStorageUnit, DateUtils.Today());
        }

        /// <summary>
        /// Reads one SIE file and imports it into the storage unit. It returns true only when the
        /// transfer and the company details have both completed. Every early return passes through
        /// the outer finally block, which clears the import status flag, restarts observers,
        /// restores the cursor and frees the reader messages and the model.
        /// </summary>
        internal static bool Read(TBaseAppStorageUnit AppStorageUnit, [In] string AFileName, string OrginalFileName = "", bool NewDoc = false)
        {
            TDateTime AMaxLedgerEntryDate = default(TDateTime);

            LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{18878F66-B416-4C26-8574-BDA9AD3D712D}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo,
                    "=> TSieFileReader.Read");

            TAuditStorageUnit tAuditStorageUnit = (TAuditStorageUnit)AppStorageUnit;
            TSieModel ASieModel = new TSieModel(null);
            TSieReaderMessages ASieReaderMessages = null;
            var ATempCursor = Screen.Cursor;

            TFinancialYear AFinancialYear;
            int AMYearIndex;
            IFinancialYear MiscEntryYear;
            bool FirstDefaultYearStartDate;
            bool ErrorDetected;

            bool optionsOk = false;
            bool guideExecuted = false;
            bool resultBool = false;
            // Account observers stay stopped for the whole import, early returns and exceptions
            // included, and are started again in finally.
            Screen.Cursor = TCursor.crHourGlass;
            tAuditStorageUnit.AccountsManager.StopObservers();
            AuditAppUnit.Units.AuditAppUnit.AuditApp.AppStatusSet = AuditAppUnit.Units.AuditAppUnit.AuditApp.AppStatusSet | AuditAppUnit.TAppStatusSet.asSieImport;

            bool LargeFile = false;
            string BackupFileName = "";

            try
            {
                TSieReader ASieReader = new TSieReader();
                try
                {
                    ASieReader.SieFileName = AFileName;
                    ASieReader.ExpectedSieTypes = TSieReaderTypes.Sie1xAnd2xAnd3xAnd4E;
                    // Clears the option to ignore illegal characters in single string text, so
                    // such characters are not ignored in this read.
                    ASieReader.SieReaderOptions &= ~TSieReaderOptions.sroIgnoreIllegalCharactersInSingleStringText;
                    ASieReader.Read(ref ASieModel, ref ASieReaderMessages);
                    // A cancel by the user returns false without showing the reader messages; the
                    // finally blocks still free the reader and restore state.
                    if(ASieReaderMessages.ReadingCancelledByUser())
                    {
                        return resultBool;
                    }

                    ShowPossiblyErrorMessages(ASieReaderMessages);
                }
                finally
                {
                    ASieReader.Free();
                }

                // Nothing is imported unless the reader messages allow the model to be used.
                // Otherwise Read returns false after the messages have been shown.
                if(ASieReaderMessages.IsAllowedToUse())
                {
                    ASieModel.ChartOfAccountsType = TChartOfAccountsType.catYearNumberAndSRU;
                    // These two flags test the document's stored company id and firm name, not
                    // values from the SIE model.
                    bool SieModelCompanyIdNoIsAssigned = !string.IsNullOrEmpty(SysUtils.Trim(CompDataUnit.TCompData.GetCompanyIdNo(AppStorageUnit)));
                    bool SieModelFirmNameIsAssigned = !string.IsNullOrEmpty(SysUtils.Trim(CompDataUnit.TCompData.GetFirmName(AppStorageUnit)));
                    // Ids are compared after RemoveSpacesAndDashs and names after trimming, so
                    // differences in spacing and dashes do not count as a mismatch.
                    bool Id_Match = ((RemoveSpacesAndDashs(ASieModel.SieCompany.OrganizationalNumber) ?? "") == (RemoveSpacesAndDashs(CompDataUnit.TCompData.GetCompanyIdNo(AppStorageUnit)) ?? ""));
                    bool Name_Match = ((SysUtils.Trim(ASieModel.SieCompany.Name) ?? "") == (SysUtils.Trim(CompDataUnit.TCompData.GetFirmName(AppStorageUnit)) ?? ""));
                    bool AllowContinue = true;
                    // Identity check. With no stored id, only a differing stored name asks a
                    // question (1385). With a differing stored id, the question is 1383 if no name
                    // is stored, 1381 if the name differs too, and 1382 otherwise. With matching
                    // ids, a differing stored name asks 1384. Answering No to any of them stops
                    // the import.
                    if (!SieModelCompanyIdNoIsAssigned)
                    {
                        if (SieModelFirmNameIsAssigned && !Name_Match)
                        {
                            AllowContinue = (TMEPMessages.AskMsg(1385, (TAuditBasic.GetMsgText(1385, CompDataUnit.TCompData.GetFirmName(AppStorageUnit), ASieModel.SieCompany.Name, ASieModel.SieCompany.OrganizationalNumber)), TAskMsgBtn.smbYesNo) == TAskMsgResult.smrYes);
                        }
                    }
                    else if (!Id_Match)
                    {
                        if (!SieModelFirmNameIsAssigned)
                        {
                            AllowContinue = (TMEPMessages.AskMsg(1383, (TAuditBasic.GetMsgText(1383, CompDataUnit.TCompData.GetCompanyIdNo(AppStorageUnit), ASieModel.SieCompany.OrganizationalNumber, ASieModel.SieCompany.Name)), TAskMsgBtn.smbYesNo) == TAskMsgResult.smrYes);
                        }
                        else if (!Name_Match)
                        {
                            AllowContinue = (TMEPMessages.AskMsg(1381, (TAuditBasic.GetMsgText(1381, CompDataUnit.TCompData.GetCompanyIdNo(AppStorageUnit), CompDataUnit.TCompData.GetFirmName(AppStorageUnit), ASieModel.SieCompany.OrganizationalNumber, ASieModel.SieCompany.Name)), TAskMsgBtn.smbYesNo) == TAskMsgResult.smrYes);
                        }
                        else
                        {
                            AllowContinue = (TMEPMessages.AskMsg(1382, (TAuditBasic.GetMsgText(1382, CompDataUnit.TCompData.GetCompanyIdNo(AppStorageUnit), ASieModel.SieCompany.OrganizationalNumber, ASieModel.SieCompany.Name)), TAskMsgBtn.smbYesNo) == TAskMsgResult.smrYes);
                        }
                    }
                    else if (SieModelFirmNameIsAssigned && !Name_Match)
                    {
                        AllowContinue = (TMEPMessages.AskMsg(1384, (TAuditBasic.GetMsgText(1384, CompDataUnit.TCompData.GetFirmName(AppStorageUnit), ASieModel.SieCompany.Name, ASieModel.SieCompany.OrganizationalNumber)), TAskMsgBtn.smbYesNo) == TAskMsgResult.smrYes);
                    }

                    if (!AllowContinue)
                    {
                        return resultBool;
                    }

                    // After any accepted mismatch, Yes/No/Cancel question 1416 decides whether SIE
                    // company details overwrite the stored ones: Cancel stops and Yes sets
                    // optionsOk. With no mismatch, overwriting is always allowed.
                    if ((SieModelCompanyIdNoIsAssigned && !Id_Match) || (SieModelFirmNameIsAssigned && !Name_Match))
                    {
                        var YesNoCancelResult = (TMEPMessages.AskMsg(1416, TAuditBasic.GetMsgText(1416), TAskMsgBtn.smbYesNoCancel));
                        if (YesNoCancelResult == TAskMsgResult.smrCancel)
                        {
                            return resultBool;
                        }

                        optionsOk = YesNoCancelResult == TAskMsgResult.smrYes;
                    }
                    else
                    {
                        optionsOk = true;
                    }

                    // Read before any financial year is cleared or added, so it reflects the
                    // document as it was before this import. It later decides whether only the
                    // newest model year must exist in storage.
                    bool ContainsOtherAccountsInfoThanYearsAndPeriods = tAuditStorageUnit.AccountsManager.ContainsOtherAccountsInfoThanYearsAndPeriods();
                    AFinancialYear = ASieModel.FinancialYearCollection.GetLastFinancialYear();
                    // True when the model's newest year starts on or after the start of stored
                    // year 1; the value is passed on to the transfer.
                    FirstDefaultYearStartDate = (AFinancialYear.BeginningDate >= CompDataUnit.TCompData.GetStartFinancialYearTDateTime(AppStorageUnit, 1));
                    // This call also validates the model years. On an error its message has
                    // already been shown and the import stops.
                    bool AutomaticallyAddNewFinancialYears = GetAutomaticallyAddNewFinancialYears(ASieModel, AppStorageUnit, out ErrorDetected);
                    if (ErrorDetected)
                    {
                        return resultBool;
                    }

                    // The position of the model's newest year among stored years, or -1 when it is
                    // not stored.
                    AMYearIndex = CompDataUnit.TCompData.FindFinancialYearIndex(AppStorageUnit, AFinancialYear.BeginningDate, AFinancialYear.EndDate);
                    // Re-importing a stored year that already has non-zero closing balances: above
                    // index 1 the import goes on without asking, otherwise question 1401 decides.
                    // On continue, that year is cleared and recreated with the same dates.
                    if (AMYearIndex != -1 && tAuditStorageUnit.AccountsManager.AnyNonZeroFinancialYearClosingBalancesExist(AFinancialYear.BeginningDate, AFinancialYear.EndDate))
                    {
                        AllowContinue = (AMYearIndex > 1)
                            || (TMEPMessages.AskMsg(1401, TAuditBasic.GetMsgText(1401, SysUtils.DateToStr(AFinancialYear.BeginningDate), SysUtils.DateToStr(AFinancialYear.EndDate)), TAskMsgBtn.smbYesNo) == TAskMsgResult.smrYes);

                        if (AllowContinue)
                        {
                            MiscEntryYear = AMUtilitiesUnit.TAMUtilities.GetFinancialYearByDates(AFinancialYear.BeginningDate, AFinancialYear.EndDate, tAuditStorageUnit.AccountsManager);
                            switch (ASieModel.ChartOfAccountsType)
                            {
                                case TChartOfAccountsType.catYearNumberAndSRUandKeyRatio:
                                case TChartOfAccountsType.catYearNumberAndKeyRatio:
                                    {
                                        if (tAuditStorageUnit.GetMetadataValue(TReMetaData.mdChartOfAccounts) == "{8B553F4E-3A1E-4A35-A598-23FE092199C4}")
                                        {
                                            // guideExecuted stops the template guide being offered
                                            // again further down. A guide that returns false stops
                                            // the import.
                                            guideExecuted = true;
                                            if (!TemplateGuideFormDanUnit.Units.TemplateGuideFormDanUnit.ExecTemplateGuide(AppStorageUnit, true, TemplateGuideTypeUnit.TCalledFromType.cftSieImport, ""))
                                            {
                                                return resultBool;
                                            }
                                        }

                                        break;
                                    }
                            }

                            /**
                             * do this to avoid that SaveArchiveChanges tries to save the closed view, which leads to an
                             * exception
                             */
                            ViewUtils.TViewUtils.CloseAllViews();
                            tAuditStorageUnit.AccountsManager.ClearAndNewFinancialYear(MiscEntryYear, AFinancialYear.BeginningDate, AFinancialYear.EndDate);
                        }
                        else
                        {
                            return resultBool;
                        }
                    }

                    LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{B2419A94-4F61-42EA-8A1B-03DACCD318AD}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo,
                        "GuidOk " + StrUtils.IfThen(guideExecuted, "t", "f"));

                    // Runs the same template guide check when the branch above did not, then
                    // closes all views before any years are written.
                    if (!guideExecuted)
                    {
                        switch (ASieModel.ChartOfAccountsType)
                        {
                            case TChartOfAccountsType.catYearNumberAndSRUandKeyRatio:
                            case TChartOfAccountsType.catYearNumberAndKeyRatio:
                                {
                                    if (tAuditStorageUnit.GetMetadataValue(TReMetaData.mdChartOfAccounts) == "{8B553F4E-3A1E-4A35-A598-23FE092199C4}"
                                     && !TemplateGuideFormDanUnit.Units.TemplateGuideFormDanUnit.ExecTemplateGuide(AppStorageUnit, true, TemplateGuideTypeUnit.TCalledFromType.cftSieImport, ""))
                                    {
                                        return resultBool;
                                    }

                                    break;
                                }
                        }

                        /**
                         * do this to avoid that SaveArchiveChanges tries to save the closed view, which leads to an
                         * exception
                         */
                        ViewUtils.TViewUtils.CloseAllViews();
                    }

                    // Stored years are added only after every question has been answered, so an
                    // earlier abort leaves the stored years unchanged.
                    if (AutomaticallyAddNewFinancialYears)
                    {
                        AddNewFinancialYears(ASieModel, AppStorageUnit);
                    }

                    var FinancialYearExist = ContainsOtherAccountsInfoThanYearsAndPeriods;
                    LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{5F435E5A-4D16-4930-9F17-C0551F1AD811}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo,
                        "After TTmpSieOptionsForm.ShowDlg");

                    // FinancialYearExist holds the value captured before clearing. When the
                    // document already had account data, only the newest model year must be
                    // stored; otherwise every model year must be.
                    if (IsFinancialYearsMissing(ASieModel, AppStorageUnit, FinancialYearExist))
                    {
                        return resultBool;
                    }

                    /**
                     * know we know that there won't be any problems with the file, we backup the database, so we can recover
                     * if something unforseen goes wrong
                     */
                    BackupFileName = tAuditStorageUnit.AccountsManager.CreateBackup();
                    // Everything from zeroing closing balances to the transfer runs under the
                    // backup. On any exception the database is restored and the exception is
                    // passed on. On success the backup file is deleted, and a failed delete is
                    // ignored.
                    try
                    {
                        LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{150DDB24-D438-437E-8371-5F1A742DBD6C}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo,
                            "Before SetFinancialYearClosingBalancesToZero");
                        AMUtilitiesUnit.TAMUtilities.SetFinancialYearClosingBalancesToZero(tAuditStorageUnit.AccountsManager, AFinancialYear.BeginningDate, AFinancialYear.EndDate);
                        LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{E4330728-3446-4B2B-A36D-EFCF961EC214}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo,
                            "Before TSieToAccountsManager.Transfer");
                        // LargeFile is true when ClosedFileSize reports more than 5000000 for the
                        // file being read, and it is passed to the transfer.
                        LargeFile = CyveviaSystemUtils.TFileUtils.ClosedFileSize(AFileName) > 5000000;
                        SieToAccountsManagerUnit.TSieToAccountsManager.Transfer(ASieModel, tAuditStorageUnit.AccountsManager, TCountry.coSweden, FinancialYearExist, FirstDefaultYearStartDate, LargeFile);
                        try
                        {
                            //Delete backup file if the import was succesful so we don't leave unwanted files behind
                            SysUtils.DeleteFile(BackupFileName);
                        }
                        catch(Exception) { }
                    }
                    catch (Exception)
                    {
                        /**
                         * if something unforseen goes wrong during the transfer, database is recovered from the
                         * backup file
                         */
                        tAuditStorageUnit.AccountsManager.RestoreBackup(BackupFileName);
                        throw;
                    }

                    LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{30B1310B-5191-4C23-AB1D-CDB5D58B9DC9}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo,
                        "Before TransferInfoFromSieModelToAuditModel");
                    // Company details are written only after the transfer has succeeded, with
                    // optionsOk deciding whether existing values are overwritten.
                    TransferInfoFromSieModelToAuditModel(AFileName, ASieModel, AppStorageUnit, optionsOk, OrginalFileName);
                    LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "[{CB73E526-24F8-4094-B704-A1A5055B3606}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo,
                        "After TransferInfoFromSieModelToAuditModel");
                    ASieModel.FindLastLedgerEntryDate(AFinancialYear.UniqueId2, ref AMaxLedgerEntryDate);
                    resultBool = true;
                }
            }
            finally
            {
                // Restores state even after an exception or early return. The import flag is
                // removed with a mask, so other status flags stay set.
                AuditAppUnit.Units.AuditAppUnit.AuditApp.AppStatusSet &= ~AuditAppUnit.TAppStatusSet.asSieImport;
                tAuditStorageUnit.AccountsManager.StartObservers();
                Screen.Cursor = ATempCursor;
                ASieReaderMessages.Free();
                ASieModel.Free();
                /**
                 * do it after Free so we don't get a blue in case of an exception
                 */
                LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{F6CBFF2D-3BF6-458A-85C3-064690803AAF}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo,
                    "TSieFileReader.Read =>" + StrUtils.IfThen(resultBool, "t", "f"));
            }
            return resultBool;
        }

        /// <summary>
        /// Opens a closing-of-books archive and extracts its SIE export entry. On success
        /// aSieFileName is replaced by the extracted entry's TempFileName and the method returns
        /// true. A locked archive, an archive without the entry, and any other status each show
        /// their own warning and return false. The entry list is freed in finally in every case.
        /// </summary>
        public static bool ExtractSieFromClosingOfBooks(ref string aSieFileName)
        {
            TObjectList EntryList = new TObjectList();
            try
            {
                //read Sie file from Archive
                bool BkSieFound = false;
                bool result = false;
                StorageTypes.IReadManager Reader = StorageManagerUnit.TStorageManager.GetReadManager(aSieFileName);
                // Only the ok, read-only and write-denied statuses are treated as readable here.
                switch (Reader.GetArchiveStatus())
                {
                    case StorageTypes.TArchiveStatus.asLocked:
                        {
                            CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.WarningMsg, 2237, "Filen er låst af en anden bruger.", "", "");

                            break;
                        }

                    case StorageTypes.TArchiveStatus.asOk:
                    case StorageTypes.TArchiveStatus.asReadOnly:
                    case StorageTypes.TArchiveStatus.asWriteDenied:
                        {
                            StorageXmlIndexUnit.IXMLFileType FileType;

                            // Entries named "BkSieExport" are created in EntryList as
                            // TStorageReadClosingOfBooks objects, and only the first of them is
                            // read.
                            Reader.CreateEntriesWithClass("BkSieExport", typeof(ClosingOfBooksImportUnit.TStorageReadClosingOfBooks), EntryList, out FileType);
                            if (EntryList.Count > 0)
                            {
                                Reader.ReadEntry((ClosingOfBooksImportUnit.TStorageReadClosingOfBooks)EntryList.get_Items(0), null);
                                aSieFileName = ((ClosingOfBooksImportUnit.TStorageReadClosingOfBooks)EntryList.get_Items(0)).TempFileName;
                                BkSieFound = true;
                                result = true;
                            }
                            else
                            {
                                CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.WarningMsg, 2238, "Filen mangler oplysninger. Gem Årsafslutning, og importere igen.", "", "");
                            }

                            break;
                        }
                    default:
                        {
                            CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.WarningMsg, 2239, "Filen er ikke en læsbar Årsafslutningsfil. Det er enten skadet eller det gamle format.", "", "");

                            break;
                        }
                }

                if (!BkSieFound) result = false;

                return result;
            }
            finally
            {
                EntryList.Free();
            }

        }

        /// <summary>
        /// Entry point for a SIE import. It resolves which file to read, extracts it from a
        /// closing-of-books archive when needed, calls Read, and records the form of import on
        /// success. It returns false when no file is chosen, extraction fails or Read fails.
        /// </summary>
        public static bool Import(TBaseAppStorageUnit AppStorageUnit, TSieImportType ASieImportType = TSieImportType.sitDefault, string aFileName = "", bool NewDoc = false)
        {
            bool resultBool;

            string iFileName = aFileName;
            string ResultMsg = "Error";
            string ClosingOfBooksFile = "";

            LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{D1363462-601F-45A1-BC93-11666B7F3653}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo,
                    "TSieFileReader.Import START [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.AuditBasicFactory.Full, AppStorageUnit) + "] [" + iFileName + "]");
            try
            {
                resultBool = true;
                // With no file name the closing archive is chosen first, so that the routing by
                // extension below also applies to the chosen file.
                if (ASieImportType == TSieImportType.sitBokslut && string.IsNullOrEmpty(iFileName))
                    iFileName = GetFileName(ASieImportType);
                // The extension, compared without case, overrides the requested type: .bks and
                // .pbs force a closing-of-books import and .00a forces the default one. For
                // example, "Year.BKS" requested as sitDefault is handled as sitBokslut.
                if (SysUtils.AnsiSameText(SysUtils.ExtractFileExt(iFileName), ".bks")
                        || SysUtils.AnsiSameText(SysUtils.ExtractFileExt(iFileName), ".pbs")
                        )
                {
                    LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{FFDD1AE2-2F3C-4107-96E0-0283F9123020}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo,
                        "TSieFileReader.Import Is ifInternalClosingOfBooks [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.AuditBasicFactory.Full, AppStorageUnit) + "] [" + iFileName + "]");
                    ASieImportType = TSieImportType.sitBokslut;

                }
                else if(SysUtils.AnsiSameText(SysUtils.ExtractFileExt(iFileName), ".00a"))
                    ASieImportType = TSieImportType.sitDefault;

                // ClosingOfBooksFile keeps the archive name so that Read stores it as the file
                // name, while after extraction iFileName names the temporary SIE file. On failure
                // it is cleared, so finally deletes nothing.
                if (ASieImportType == TSieImportType.sitBokslut)
                {
                    ClosingOfBooksFile = iFileName;
                    if (string.IsNullOrEmpty(iFileName) || !ExtractSieFromClosingOfBooks(ref iFileName))
                    {
                        ClosingOfBooksFile = "";
                        resultBool = false;
                        return resultBool;
                    }
                }

                // Non-archive imports without a name get the file dialog here, and an empty choice
                // ends with false.
                if (string.IsNullOrEmpty(iFileName))
                {
                    iFileName = GetFileName(ASieImportType);
                }

                if (!string.IsNullOrEmpty(iFileName))
                {
                    if (!Read(AppStorageUnit, iFileName, ClosingOfBooksFile, NewDoc))
                        resultBool = false;
                }
                else
                    resultBool = false;

                // Save info about importment type
                if (resultBool)
                {
                    ResultMsg = "Ok";
                    CompDataUnit.TCompData.SetAccImport_FormOfImport(AppStorageUnit, "ImportAccSIE");
                }
            }
            finally
            {
                LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{3ABB7ADE-B396-4D3B-B424-819152A381A4}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo,
                        "TSieFileReader.Import END [" + ResultMsg + "] [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.AuditBasicFactory.Full, AppStorageUnit) + "]");
                // The extracted temporary file is deleted after every closing-of-books import that
                // got past extraction, whether it succeeded or not.
                if (ASieImportType == TSieImportType.sitBokslut && !string.IsNullOrEmpty(ClosingOfBooksFile))
                    SysUtils.DeleteFile(iFileName);
            }

            return resultBool;
        }

        /// <summary>
        /// Shows the SIE file selection dialog set up for the import type and returns the chosen
        /// path, or an empty string when the user chose nothing. The start folder is the stored
        /// default path for that type. A new default path reported by the dialog is saved back for
        /// the type even when no file was chosen.
        /// </summary>
        public static string GetFileName(TSieImportType ASieImportType)
        {
            TSieFileSelection SieFileSelection;
            TBaseAppStorageUnit AuditStorageUnit;

            string fileName = "";
            SieFileSelection = new TSieFileSelection();
            try
            {
                switch (ASieImportType)
                {
                    case TSieImportType.sitBokslut:
                        {
                            SieFileSelection.Path = RePaths.Units.RePaths.GetBokslutImportPath(true);

                            break;
                        }
                    case TSieImportType.sitCompact:
                        {
                            SieFileSelection.Path = RePaths.Units.RePaths.GetCompactImportPath(true);

                            break;
                        }
                    default:
                        {
                            SieFileSelection.Path = RePaths.Units.RePaths.GetSIEPath(true);

                            break;
                        }
                }

                // Closing-of-books and compact imports get their own help header, help text and
                // file creation program filter; the default type keeps the dialog's own settings.
                SieFileSelection.WantedSieTypes = TSieReaderTypes.Sie1xAnd2xAnd3xAnd4E;
                switch (ASieImportType)
                {
                    case TSieImportType.sitBokslut:
                        {
                            SieFileSelection.CustomEmbeddedHelpHeader = "Import fra Årsafslutning";
                            SieFileSelection.CustomEmbeddedHelpText = "Vælg fil";
                            SieFileSelection.WantedSieFileCreationProgramsLookAtFileExtension = TSieFileCreationProgramsWhenLookingAtFileExtension.sfcpClosingOfBooks;
                            break;
                        }
                    case TSieImportType.sitCompact:
                        {
                            SieFileSelection.CustomEmbeddedHelpHeader = "Import fra Compact";
                            SieFileSelection.CustomEmbeddedHelpText = "Vælg fil";
                            SieFileSelection.WantedSieFileCreationProgramsLookAtFileExtension = TSieFileCreationProgramsWhenLookingAtFileExtension.sfcpCompact;

                            break;
                        }
                }
                // When the active document has a company id, it is passed to the dialog as the
                // wanted organisation number.
                AuditStorageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
                if (AuditStorageUnit != null && !string.IsNullOrEmpty(CompDataUnit.TCompData.GetCompanyIdNo(AuditStorageUnit)))
                {
                    SieFileSelection.WantedOrgRegNo = CompDataUnit.TCompData.GetCompanyIdNo(AuditStorageUnit);
                }

                SieFileSelection.ShowDialog();

                if (SieFileSelection.UserChosedAFile)
                {
                    fileName = SieFileSelection.FileNameInclusivePath;
                }

                if (!string.IsNullOrEmpty(SieFileSelection.NewDefaultPath))
                {
                    switch (ASieImportType)
                    {
                        case TSieImportType.sitBokslut:
                            {
                                RePaths.Units.RePaths.SetBokslutImportPath(SieFileSelection.NewDefaultPath);

                                break;
                            }
                        case TSieImportType.sitCompact:
                            {
                                RePaths.Units.RePaths.SetCompactImportPath(SieFileSelection.NewDefaultPath);

                                break;
                            }
                        default:
                            {
                                RePaths.Units.RePaths.SetSIEPath(SieFileSelection.NewDefaultPath);

                                break;
                            }
                    }
                }
            }
            finally
            {
                SieFileSelection.Free();
            }
            return fileName;
        }

        #endregion Static methods
    }
}
