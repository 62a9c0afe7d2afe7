/*
 * Imports an accounting data file chosen by the user, or extracted from a closing-of-books
 * archive, into the audit storage of the current document. Import picks or derives the file and
 * calls Read. Read parses it into a SIE model, asks the user about company identity clashes and
 * about closing balances it would overwrite, then checks the financial years against the stored
 * ones. The accounts transfer runs under a backup, and after it company data, import history and a
 * journal summary are written. The other methods are helpers for Read: financial-year matching and
 * validation, journal-entry id gap and duplicate detection, telephone splitting and message
 * display. Read clears the asSieImport status flag, restarts observers and frees the model even
 * when it returns early or throws.
 */
using System.Collections.Generic;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace SieImportUnit
{
  [Elrevia.Delphi.TUnitNameAttribute("SieImportUnit")]
  public class TSieFileReader
  {
    /// <summary>
    /// Builds one import-info record per journal of the model's financial year with the given
    /// unique id. It returns an empty list when the model has no year collection, the year is not
    /// found or it has no journals.
    /// </summary>
    internal static List<ISieImportControlServiceUnit.IJournalImportInfo> GetJournalInfoList(SieModelUnit.TSieModel SieModel, int FinancialYearUniqueIdSM)
    {
      SieModelPart2Unit.TJournal Journal;
      List<int> OrginalIds;
      SieModelPart2Unit.TFinancialYear FinancialYear;
      int Indx;
      var Rslt = new List<ISieImportControlServiceUnit.IJournalImportInfo>();
      int A1;
      ISieImportControlServiceUnit.IJournalImportInfo ImportInfo;
      string IntervallStart = null;
      string IntervallEnd = null;
      if ((SieModel.FinancialYearCollection != null))
      {
        FinancialYear = SieModel.FinancialYearCollection.FindFinancialYearByUniqueId(FinancialYearUniqueIdSM, false);
        if (((FinancialYear != null) && (FinancialYear.JournalCollection != null)))
        {
          {
            A1 = FinancialYear.JournalCollection.Count - 1;
            for (Indx = 0; Indx <= A1; Indx++)
            {
              Journal = FinancialYear.JournalCollection.get_Items(Indx);
              ImportInfo = ServiceProviderUnit.TServiceProvider.GetInstance().SieImportControlServices.NewJournalImportInfo(Journal.JournalId);
              // The interval start and end are filled by reference from the journal's own original
              // entry ids, independently of the sorted list built below.
              Journal.GetOrginalJournalEntryIdIntervall(ref IntervallStart, ref IntervallEnd);
              ImportInfo.IntervallStart = IntervallStart;
              ImportInfo.IntervallEnd = IntervallEnd;
              ImportInfo.NoOfJournalEntries = Journal.GetNoOfJournalEntries();
              ImportInfo.NoOfLedgerEntries = Journal.GetNoOfLedgerEntries();
              ImportInfo.SumDebit = (double)Journal.GetSumDebit();
              ImportInfo.SumCredit = (double)Journal.GetSumCredit();
              // The list is sorted, and any id that is not an integer appears as -1 at its front.
              OrginalIds = GetJournalEntriesOrginalIdsAsSortedList(Journal);
              // Gap and duplicate reporting only runs when the smallest id is non-negative, which,
              // after sorting, means every original id parsed as an integer. One unparsable id
              // therefore suppresses both lists for that journal.
              if (((OrginalIds.Count > 0)
                          && (OrginalIds[0] >= 0)))
              {
                GetMissingIds(ImportInfo.MissingJournalEntryIds, OrginalIds);
                GetDuplicateIds(ImportInfo.DoubbleJournalEntryIds, OrginalIds);
              }

              Rslt.Add(ImportInfo);
            }
          }
        }
      }

      return Rslt;
    }

    /// <summary>
    /// Walks consecutive pairs of a sorted id list and appends each gap as text to AddToList. A
    /// list of fewer than two ids adds nothing. Equal neighbours give a difference of 0 and are
    /// ignored here, since GetDuplicateIds reports them.
    /// </summary>
    internal static void GetMissingIds(List<string> AddToList, List<int> OrginalIds)
    {
      int T;
      int I;
      for (I = 1; I <= OrginalIds.Count - 1; I++)
      {
        // Example: for ids 4, 5, 9 the pair (5, 9) gives T = 4, so the range "6-8" is added. For
        // the pair (5, 7), T = 2 and only "7 - 1", i.e. "6", is added.
        T = OrginalIds[I] - OrginalIds[I - 1];
        if ((T > 1))
        {
          // Any difference above 2 is written as a from-to range of the missing ids. A difference
          // of exactly 2 falls through to the single-id branch at the end.
          if ((T > 2))
          {
            AddToList.Add(SysUtils.IntToStr(OrginalIds[I - 1] + 1) + "-" + SysUtils.IntToStr(OrginalIds[I] - 1));
          }
          else if ((T == 3))
          {
            AddToList.Add(SysUtils.IntToStr(OrginalIds[I - 1] + 1));
            AddToList.Add(SysUtils.IntToStr(OrginalIds[I - 1] + 2));
          }
          else
          {
            AddToList.Add(SysUtils.IntToStr(OrginalIds[I - 1] + 1));
          }
        }
      }
    }

    /// <summary>
    /// Reports every value that occurs more than once in a sorted id list. Since the list is
    /// sorted, equal ids sit next to each other, so a single pass counting runs is enough.
    /// </summary>
    internal static void GetDuplicateIds(List<string> AddToList, List<int> OrginalIds)
    {
      // A value seen twice is written bare; a value seen three or more times carries its count,
      // e.g. 3 seen three times gives "3(3)".
      void AddDuplicate(int Item, int Cnt)
      {
        if ((Cnt == 2))
        {
          AddToList.Add(SysUtils.IntToStr(Item));
        }
        else
        {
          AddToList.Add(SysUtils.IntToStr(Item) + "(" + SysUtils.IntToStr(Cnt) + ")");
        }
      }

      // The -1 start means the first id always opens a new run. It also means runs of negative ids
      // are never reported, because a run is only flushed while LastA >= 0.
      int LastA = -1;
      int Cnt = 0;
      {
        for (int I = 0; I <= OrginalIds.Count - 1; I++)
        {
          // A new value closes the previous run. That run is reported if it was longer than one,
          // and counting restarts at 1 for the new value.
          if ((LastA != OrginalIds[I]))
          {
            if (((LastA >= 0)
                        && (Cnt > 1)))
            {
              AddDuplicate(LastA, Cnt);
            }

            LastA = OrginalIds[I];
            Cnt = 1;
          }
          else
          {
            ++Cnt;
          }
        }

      }
      // The last run has no following value to close it, so it is flushed here. Example: 3, 3, 3,
      // 5, 5, 7 reports "3(3)" inside the loop and "5" at the value 7; 7 itself has count 1 and is
      // not reported.
      if (((LastA >= 0)
                  && (Cnt > 1)))
      {
        AddDuplicate(LastA, Cnt);
      }

    }

    /// <summary>
    /// Collects the journal's original entry ids as integers in ascending order. A journal without
    /// an entry collection yields an empty list.
    /// </summary>
    internal static List<int> GetJournalEntriesOrginalIdsAsSortedList(SieModelPart2Unit.TJournal Journal)
    {
      var Rslt = new List<int>();
      int A1;
      int I;
      if ((Journal.JournalEntryCollection != null))
      {
        {
          A1 = Journal.JournalEntryCollection.Count - 1;
          for (I = 0; I <= A1; I++)
          {
            // Ids that are not integers become -1, so after sorting they come first.
            // GetJournalInfoList relies on this to detect them by looking only at element 0.
            Rslt.Add(SysUtils.StrToIntDef(Journal.JournalEntryCollection.get_Items(I).JournalEntryOriginalId, -1));
          }
        }

        Rslt.Sort();
      }

      return Rslt;
    }

    // ---------------------------------------------------------------------------
    internal static int GetAuditMYearNumberForOldestExistingYear(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
    {
      int I;
      // Counts stored financial years by probing indexes 1, 2, 3, … until one has no start date.
      // The loop stops one past the last filled index, so the decrement returns that last index.
      // Example: years stored at 1 to 3 stop the loop at 4 and return 3; an empty store returns 0.
      // AddNewFinancialYears writes older years at higher indexes, so this is the index of the
      // oldest stored year.
      for (I = 1; !string.IsNullOrEmpty(CompDataUnit.TCompData.GetStartFinancialYear(AppStorageUnit, I)); I++)
      {
      }

      --I;
      return I;
    }

    /// <summary>
    /// Decides whether the model's financial years should be written into storage, and validates
    /// the years that would be added. It returns true when nothing is stored yet, or when the
    /// stored years match the model's newest years date for date and the model holds older years
    /// beyond them. ErrorDetected is set only when a validation message was shown, so the caller
    /// can tell a stop apart from "nothing to add".
    /// </summary>
    internal static bool GetAutomaticallyAddNewFinancialYears(SieModelUnit.TSieModel ASieModel, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, out bool ErrorDetected)
    {
      SieModelPart2Unit.TFinancialYear FinancialYear;
      int I;
      // Without a stored year 1 the store is empty, so every model year counts as new and the
      // matching walk is skipped.
      bool Rslt = string.IsNullOrEmpty(CompDataUnit.TCompData.GetStartFinancialYear(AppStorageUnit, 1));
      ErrorDetected = false;
      FinancialYear = ASieModel.FinancialYearCollection.GetLastFinancialYear();
      if (!Rslt)
      {
        // Walks model years from the newest backwards alongside stored indexes 1, 2, …. Running
        // out of stored years while all have matched means the model has older years to add. A
        // date mismatch stops with false. Running out of model years also leaves false.
        I = 1;
        if ((FinancialYear != null))
                do
        {
          if (string.IsNullOrEmpty(CompDataUnit.TCompData.GetStartFinancialYear(AppStorageUnit, I)))
          {
            Rslt = true;
            break;
          }
          else if (((FinancialYear.BeginningDate != CompDataUnit.TCompData.GetStartFinancialYearTDateTime(AppStorageUnit, I)) 
                      || (FinancialYear.EndDate != CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AppStorageUnit, I))))
          {
            break;
          }

          FinancialYear = ASieModel.FinancialYearCollection.GetPreviousFinancialYear(FinancialYear);
          ++I;
        }
        while (!((FinancialYear == null)));
      }

      if (Rslt)
      {
        // When years are to be added, FinancialYear is the first model year not matched by
        // storage: the newest one if the store was empty, otherwise the one just older than the
        // matched years. EndDate becomes the start date of the oldest stored year.
        I = GetAuditMYearNumberForOldestExistingYear(AppStorageUnit);
        TDateTime EndDate = default(TDateTime);
        if ((I != 0))
        {
          EndDate = CompDataUnit.TCompData.GetStartFinancialYearTDateTime(AppStorageUnit, I);
        }

        // The first unmatched model year must end exactly one day before the oldest stored year
        // starts; otherwise error 1397 is shown with both periods. This check is skipped when
        // nothing is stored (I = 0).
        if (((I > 0) 
                    && (FinancialYear.EndDate != (EndDate - 1))))
        {
          CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.EkError, 1397, AuditBasicUnit.TAuditBasic.GetMsgText(1397, new string[] { SysUtils.DateToStr(FinancialYear.BeginningDate), SysUtils.DateToStr(FinancialYear.EndDate), SysUtils.DateToStr(EndDate), SysUtils.DateToStr(CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AppStorageUnit, I)) }), "", "");
          Rslt = false;
          ErrorDetected = true;
        }
        else if ((FinancialYear != null))
                  do
          {
            // Every remaining model year, from the first unmatched one backwards, must begin no
            // later than it ends (error 1398).
            if ((FinancialYear.BeginningDate > FinancialYear.EndDate))
            {
              CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.EkError, 1398, AuditBasicUnit.TAuditBasic.GetMsgText(1398, new string[] { SysUtils.DateToStr(FinancialYear.BeginningDate), SysUtils.DateToStr(FinancialYear.EndDate) }), "", "");
              Rslt = false;
              ErrorDetected = true;
              break;
            }
            else if ((FinancialYear.EndDate > (SysUtils.IncMonth(FinancialYear.BeginningDate, 18) - 1)))
            {
              // An end date later than IncMonth(begin, 18) - 1 raises error 1399. A year starting
              // on the first of a month may therefore end at the latest on the last day of its
              // eighteenth month.
              CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.EkError, 1399, AuditBasicUnit.TAuditBasic.GetMsgText(1399, new string[] { SysUtils.DateToStr(FinancialYear.BeginningDate), SysUtils.DateToStr(FinancialYear.EndDate) }), "", "");
              Rslt = false;
              ErrorDetected = true;
              break;
            }

            FinancialYear = ASieModel.FinancialYearCollection.GetPreviousFinancialYear(FinancialYear);
          }
          while (!((FinancialYear == null)));
      }

      return Rslt;
    }

    /// <summary>
    /// Writes model financial years into storage, newest first at increasing indexes. It is only
    /// called when GetAutomaticallyAddNewFinancialYears returned true, so the dates have already
    /// been validated.
    /// </summary>
    internal static void AddNewFinancialYears(SieModelUnit.TSieModel ASieModel, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
    {
      SieModelPart2Unit.TFinancialYear FinancialYear;
      int I = GetAuditMYearNumberForOldestExistingYear(AppStorageUnit);
      // With an empty store the newest model year goes into index 1.
      if ((I == 0))
      {
        FinancialYear = ASieModel.FinancialYearCollection.GetLastFinancialYear();
        I = 1;
      }
      else
      {
        // Otherwise writing restarts at the oldest stored index with the model year starting on
        // that stored year's start date, so that slot is rewritten with the same dates. Older
        // model years then fill the following indexes. If no model year starts on that date,
        // nothing is written.
        FinancialYear = ASieModel.FinancialYearCollection.FindFinancialYearByDate(CompDataUnit.TCompData.GetStartFinancialYearTDateTime(AppStorageUnit, I));
      }

      if ((FinancialYear != null))
          do
      {
        CompDataUnit.TCompData.SetFinancialYear(AppStorageUnit, FinancialYear.BeginningDate, FinancialYear.EndDate, I);
        FinancialYear = ASieModel.FinancialYearCollection.GetPreviousFinancialYear(FinancialYear);
        ++I;
      }
      while (!((FinancialYear == null)));
    }

    /// <summary>
    /// Returns true and shows error 1400 for the first model year, newest first, whose exact begin
    /// and end dates have no stored financial year. A model without years returns false.
    /// </summary>
    internal static bool IsFinancialYearsMissing(SieModelUnit.TSieModel ASieModel, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, bool ALookOnlyAtLastYear)
    {
      SieModelPart2Unit.TFinancialYear FinancialYear;
      bool Rslt = false;
      FinancialYear = ASieModel.FinancialYearCollection.GetLastFinancialYear();
      if ((FinancialYear != null))
          do
      {
        if ((CompDataUnit.TCompData.FindFinancialYearIndex(AppStorageUnit, FinancialYear.BeginningDate, FinancialYear.EndDate) == -1))
        {
          Rslt = true;
          break;
        }

        // When only the newest year matters, the walk ends after one check. Read passes true here
        // when the accounts manager already holds more than years and periods.
        if (ALookOnlyAtLastYear)
        {
          break;
        }

        FinancialYear = ASieModel.FinancialYearCollection.GetPreviousFinancialYear(FinancialYear);
      }
      while (!((FinancialYear == null)));
      if (Rslt)
      {
        // FinancialYear still refers to the missing year, because the loop broke before stepping
        // back, so the message names that year.
        CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.EkError, 1400, AuditBasicUnit.TAuditBasic.GetMsgText(1400, new string[] { SysUtils.DateToStr(FinancialYear.BeginningDate), SysUtils.DateToStr(FinancialYear.EndDate) }), "", "");
      }

      return Rslt;
    }

    // ---------------------------------------------------------------------------
    internal static string RemoveSpacesAndDashs(string AString)
      => SysUtils.StringReplace(SysUtils.StringReplace(SysUtils.AnsiUpperCase(AString), " ", SysUtils.EmptyStr, Elrevia.Vcl.TReplaceFlags.rfReplaceAll), "-", SysUtils.EmptyStr, Elrevia.Vcl.TReplaceFlags.rfReplaceAll);

    /// <summary>
    /// Shows one dialog per reader message whose code is in one of the two groups below: the first
    /// group as errors, the second as warnings. Codes in neither group show nothing. Displaying a
    /// message does not stop the import; Read decides that through IsAllowedToUse.
    /// </summary>
    internal static void ShowPossiblyErrorMessages(SieReaderMessagesUnit.TSieReaderMessages ASieReaderMessages)
    {
      int I;
      for (I = 0; I <= ASieReaderMessages.MessageCount - 1; I++)
      {
        switch (ASieReaderMessages.MessageCodeByMessageIndex(I))
        {
          case SieReaderMessagesUnit.TSieMessageCode.InternalClosingOfBooksFile_Wrong:
          case SieReaderMessagesUnit.TSieMessageCode.InternalClosingOfBooksFileSchema_Wrong:
          case SieReaderMessagesUnit.TSieMessageCode.TRSieExportXmlHowItWasCreatedCompInfoHowCreatedSchemaVersionWrong:
          case SieReaderMessagesUnit.TSieMessageCode.TRSieExportXmlHowItWasCreatedCompInfoHowValidatedSchemaVersionWrong:
          case SieReaderMessagesUnit.TSieMessageCode.TRSieExportXmlHowItWasCreatedTransactionInfoHowCreatedSchemaVersionWrong:
          case SieReaderMessagesUnit.TSieMessageCode.TRSieExportXmlHowItWasCreatedTransactionInfoHowValidatedSchemaVersionWrong:
          case SieReaderMessagesUnit.TSieMessageCode.DifferentVersionInAccountLimitationsManager2:
          case SieReaderMessagesUnit.TSieMessageCode.SieFileNotFound:
          case SieReaderMessagesUnit.TSieMessageCode.SieFileTypeNotExpected:
          case SieReaderMessagesUnit.TSieMessageCode.SieFileChecksumWrong:
            {
              var argsMsgText = ASieReaderMessages.MessageTextByMessageIndex(I);
              var argsMsgType = Elrevia.Vcl.TMsgDlgType.mtError;
              var argsMsgDlgButtons = new[] { Elrevia.Vcl.TMsgDlgBtn.mbOK };
              AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(argsMsgText, argsMsgType, argsMsgDlgButtons, 0);
              break;
            }

          case SieReaderMessagesUnit.TSieMessageCode.DifferentVersionInExtendedInfo:
          case SieReaderMessagesUnit.TSieMessageCode.DifferentVersionInAccountsManager:
          case SieReaderMessagesUnit.TSieMessageCode.DifferentVersionInStructuredInfo:
          case SieReaderMessagesUnit.TSieMessageCode.DifferentVersionInKeyRatios:
          case SieReaderMessagesUnit.TSieMessageCode.DifferentVersionInWorkpages:
            {
              var argsMsgText1 = ASieReaderMessages.MessageTextByMessageIndex(I);
              var argsMsgType1 = Elrevia.Vcl.TMsgDlgType.mtWarning;
              var argsMsgDlgButtons1 = new[] { Elrevia.Vcl.TMsgDlgBtn.mbOK };
              AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(argsMsgText1, argsMsgType1, argsMsgDlgButtons1, 0);
              break;
            }
        }
      }

    }
    // ---------------------------------------------------------------------------

    internal static void SplitTelephoneNumber(string AWholeTelephoneNumber, out string CountryCode, out string AreaCode, out string Number, out string Extension)
    {
      // Splits a telephone string on '-' by the number of dashes: none gives only a number, one
      // gives area-number, two gives country-area-number, three or more gives
      // country-area-number-extension. Every part is trimmed, and parts not present stay empty.
      int p;
      int p2 = 0;
      int p3;
      CountryCode = SysUtils.EmptyStr;
      AreaCode = SysUtils.EmptyStr;
      Number = SysUtils.EmptyStr;
      Extension = SysUtils.EmptyStr;
      int argAStartIndex;
      switch (AuditBasicUnit.TStrUtils.CharCount(AWholeTelephoneNumber, '-'))
      {
        case 0:
          Number = SysUtils.Trim(AWholeTelephoneNumber);

          break;
        case 1:
          // p is the one-based position of the first dash, so Substring(0, p - 1) is the text
          // before it and Substring(p) the text after it. Example: "08-123456" gives area code
          // "08" and number "123456".
          p = AWholeTelephoneNumber.IndexOf('-') + 1;
          AreaCode = SysUtils.Trim(AWholeTelephoneNumber.Substring(0, p - 1));
          Number = SysUtils.Trim(AWholeTelephoneNumber.Substring(p));

          break;
        case 2:
          p = AWholeTelephoneNumber.IndexOf('-') + 1;
          argAStartIndex = p + 1;
          // The substrings treat p2 as the one-based position of the next dash after the first.
          // Example: "46-8-123456" gives country code "46", area code "8" and number "123456".
          AuditBasicUnit.TStrUtils.StrWithin(AWholeTelephoneNumber, "-", argAStartIndex, ref p2);
          CountryCode = SysUtils.Trim(AWholeTelephoneNumber.Substring(0, p - 1));
          AreaCode = SysUtils.Trim(AWholeTelephoneNumber.Substring(p, p2 - p - 1));
          Number = SysUtils.Trim(AWholeTelephoneNumber.Substring(p2));

          break;
        default:
          p = AWholeTelephoneNumber.IndexOf('-') + 1;
          argAStartIndex = p + 1;
          AuditBasicUnit.TStrUtils.StrWithin(AWholeTelephoneNumber, "-", argAStartIndex, ref p2);
          argAStartIndex = p2 + 1;
          p3 = p2;
          // With more than three dashes, the extension keeps everything after the third dash,
          // including any further dashes.
          AuditBasicUnit.TStrUtils.StrWithin(AWholeTelephoneNumber, "-", argAStartIndex, ref p3);
          CountryCode = SysUtils.Trim(AWholeTelephoneNumber.Substring(0, p - 1));
          AreaCode = SysUtils.Trim(AWholeTelephoneNumber.Substring(p, p2 - p - 1));
          Number = SysUtils.Trim(AWholeTelephoneNumber.Substring(p2, p3 - p2 - 1));
          Extension = SysUtils.Trim(AWholeTelephoneNumber.Substring(p3));

          break;
      }
    }

    //---------------------------------------------------------------------------

    internal static void TransferInfoFromSieModelToAuditModel(string AFileName, SieModelUnit.TSieModel ASieModel, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, bool OverwriteCompanyInfo, string OrginalFileName = "")
    {
      SieModelPart2Unit.TSieCompany SieCompany;
      SieModelPart2Unit.TSieFileInfo SieFileInfo;
      string PostProduct;
      // Copies company, source-program and file data from the model into the company data of the
      // storage unit. The client number, contact person and business code are only filled when
      // empty. Name, organisation number, address, post code, town and telephone are also
      // overwritten when OverwriteCompanyInfo is set and the model value is not empty.
      var AuditStorage = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
      SieCompany = ASieModel.SieCompany;
      if (string.IsNullOrEmpty(CompDataUnit.TCompData.GetClientNo(AppStorageUnit)))
        CompDataUnit.TCompData.SetClientNo(AppStorageUnit, SieCompany.Id);
      // The rule reads: replace when the model has a value and overwriting is allowed, or when
      // nothing is stored. Note that in the second case an empty model value is also written.
      if ((!string.IsNullOrEmpty(SieCompany.Name) & OverwriteCompanyInfo) 
          || string.IsNullOrEmpty(CompDataUnit.TCompData.GetFirmName(AppStorageUnit)))
        CompDataUnit.TCompData.SetFirmName(AppStorageUnit, SieCompany.Name);
      if ((!string.IsNullOrEmpty(SieCompany.OrganizationalNumber) & OverwriteCompanyInfo) 
          || string.IsNullOrEmpty(CompDataUnit.TCompData.GetCompanyIdNo(AppStorageUnit)))
        CompDataUnit.TCompData.SetCompanyIdNo(AppStorageUnit, SieCompany.OrganizationalNumber);
      if (string.IsNullOrEmpty(CompDataUnit.TCompData.GetContactPerson(AppStorageUnit)))
        CompDataUnit.TCompData.SetContactPerson(AppStorageUnit, SieCompany.Contact);
      if ((!string.IsNullOrEmpty(SieCompany.AddressLine1) & OverwriteCompanyInfo) 
          || string.IsNullOrEmpty(CompDataUnit.TCompData.GetFirmAddress_2_Street(AppStorageUnit)))
        CompDataUnit.TCompData.SetFirmAddress_2_Street(AppStorageUnit, SieCompany.AddressLine1);
      if ((!string.IsNullOrEmpty(SieCompany.PostCode) & OverwriteCompanyInfo) 
          || string.IsNullOrEmpty(CompDataUnit.TCompData.GetFirmAddress_ZipCode(AppStorageUnit)))
        CompDataUnit.TCompData.SetFirmAddress_ZipCode(AppStorageUnit, SieCompany.PostCode);
      if ((!string.IsNullOrEmpty(SieCompany.City) & OverwriteCompanyInfo) 
          || string.IsNullOrEmpty(CompDataUnit.TCompData.GetFirmAddress_Town(AppStorageUnit)))
        CompDataUnit.TCompData.SetFirmAddress_Town(AppStorageUnit, SieCompany.City);
        {
          string argWholeTelephoneNumber;
          string argCountryCode;
          string argAreaCode;
          string argNumber;
          string argExtension;
          argWholeTelephoneNumber = SieCompany.Telephone;
          // The split is always computed, but all four telephone parts are written together only
          // under the same rule. That rule is decided by the stored number part alone.
          SplitTelephoneNumber(argWholeTelephoneNumber, out argCountryCode, out argAreaCode, out argNumber, out argExtension);
          if ((!string.IsNullOrEmpty(SieCompany.Telephone) & OverwriteCompanyInfo) || string.IsNullOrEmpty(CompDataUnit.TCompData.GetFirmTelephone_Number(AppStorageUnit)))
          {
            CompDataUnit.TCompData.SetFirmTelephone_Prefix(AppStorageUnit, argCountryCode);
            CompDataUnit.TCompData.SetFirmTelephone_AC(AppStorageUnit, argAreaCode);
            CompDataUnit.TCompData.SetFirmTelephone_Number(AppStorageUnit, argNumber);
            CompDataUnit.TCompData.SetFirmTelephone_Ext(AppStorageUnit, argExtension);
          }
        }

      // BranchCode is stored as its decimal text.
      if (string.IsNullOrEmpty(CompDataUnit.TCompData.GetBusinessCode(AppStorageUnit)))
        CompDataUnit.TCompData.SetBusinessCode(AppStorageUnit, SysUtils.IntToStr(SieCompany.BranchCode));
      SieFileInfo = ASieModel.SieFileInfo;
      // The application name becomes product and version joined by a single space, and either may
      // be missing. Example: product "P" with version "2" gives "P 2", and version "2" alone gives
      // "2".
      PostProduct = SieFileInfo.SoftwareProduct;
      if (!string.IsNullOrEmpty(SieFileInfo.SoftwareVersion))
      {
        if (!string.IsNullOrEmpty(PostProduct))
          PostProduct += " ";
        PostProduct += SieFileInfo.SoftwareVersion;
      }

      CompDataUnit.TCompData.SetFileImport_ApplicationName(AppStorageUnit, PostProduct);
      AuditStorage.SetMetadataValue(BaseAppStorageUnit.TReMetaData.mdChartOfAccounts, "NS4102");
      // ---------------------------------------------------------------------------
      CompDataUnit.TCompData.SetFileImport_CheckSum(AppStorageUnit, Cyvevia.Security.Crc32.Crc(AFileName));
      // The checksum above is taken over the file that was actually read, which for an archive
      // import is the extracted temp file. Only after that is the stored file name switched to the
      // original name.
      if (!string.IsNullOrEmpty(OrginalFileName))
        AFileName = OrginalFileName;
      CompDataUnit.TCompData.SetFileImport_FileName(AppStorageUnit, AFileName);
      CompDataUnit.TCompData.SetFileImport_DateOfFileImport(AppStorageUnit, DateUtils.Today());
    }

    // ---------------------------------------------------------------------------

    internal static bool Read(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string AFileName, string OrginalFileName = "", bool NewDoc = false)
    {
      // Reads the SIE file at AFileName and, after checks and user confirmations, transfers it
      // into the accounts manager and company data of AppStorageUnit. It returns true only when
      // the whole import finished. Every early return, whether a cancel, a refusal or a failed
      // check, yields false. The finally block below runs on all of them and undoes the UI and
      // observer state set up here.
      TDateTime LastLedgerEntryDate = default(TDateTime);
      LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.boc, "{18878F66-B416-4C26-8574-BDA9AD3D712D}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "=> TSieFileReader.Read");
      SieModelPart2Unit.TFinancialYear FinancialYear;
      bool Rslt = false;
      SieReaderUnit.TSieReader M;
      var AuditStorage = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
      SieModelUnit.TSieModel SieModel = new SieModelUnit.TSieModel(null);
      SieReaderMessagesUnit.TSieReaderMessages SieReaderMessages = null;
      AccountsManagerInterfaceUnit.IFinancialYear DestFinancialYear = null;
      bool ClearDestFinancialYear = false;
      int CurrFinancialYearDesignation;
      bool UPTransferObject;
      bool SetFinancialYearsCBsToZero;
      CYVEVIAMessagesUnit.TAskMsgResult AskResult;
      bool UPMergeCompanyInfo;
      bool TransferFinancialYears;
      bool ErrorDetected;
      bool ContinueImport;
      bool SieImportedBasAccounts = false;
      // The hourglass cursor, stopped observers and the asSieImport status flag are all reset in
      // the outer finally block, whichever way the method leaves.
      Elrevia.Vcl.TCursor OldCursor = Elrevia.Vcl.Units.Forms.Screen.Cursor;
      Elrevia.Vcl.Units.Forms.Screen.Cursor = Elrevia.Vcl.Units.Controls.crHourGlass;
      AuditStorage.AccountsManager.StopObservers();
      AuditAppUnit.Units.AuditAppUnit.AuditApp.AppStatusSet = AuditAppUnit.Units.AuditAppUnit.AuditApp.AppStatusSet | AuditAppUnit.TAppStatusSet.asSieImport;
      var SieImportErrorList = new List<ISieImportControlServiceUnit.TSieImportError>();
      ISieImportControlServiceUnit.ISieImportControlService SieImportControlService;
      string BackupAccFileName;

      try
      {
        M = new SieReaderUnit.TSieReader();
        try
        {
          SieImportControlService = ServiceProviderUnit.TServiceProvider.GetInstance().SieImportControlServices;
          M.SieFileName = AFileName;
          M.ExpectedSieTypes = SieReaderTypesUnit.TSetOfSieTypes.stInternal | SieReaderTypesUnit.TSetOfSieTypes.stStandard | SieReaderTypesUnit.TSetOfSieTypes.steE | SieReaderTypesUnit.TSetOfSieTypes.stxE;
          // Parsing errors are not shown as dialogs by the reader; they come back in
          // SieReaderMessages and are displayed by ShowPossiblyErrorMessages.
          M.SieReaderOptions = M.SieReaderOptions & ~SieReaderTypesUnit.TSieReaderOptions.ViewParsingErrorsInDlgs;
          M.Read(ref SieModel, ref SieReaderMessages);
          // A user cancel leaves before any message is shown; the inner finally block still frees
          // the reader.
          if (SieReaderMessages.ReadingCancelledByUser())
          {
            return Rslt;
          }

          ShowPossiblyErrorMessages(SieReaderMessages);
        }
        finally
        {
          M.Free();
        }

        // Only when the reader's messages allow use does the import go further; otherwise the
        // method falls through with false after the messages were shown.
        if (SieReaderMessages.IsAllowedToUse())
        {
          // The chart type is set to coaBas2 here, so both chart-type switches below always take
          // their coaBas1/coaBas2 case.
          SieModel.ChartOfAccountsType = SieModelPart2Unit.TChartOfAccountsType.coaBas2;
          bool IsCompanyIdNoStored;
          bool IsFirmNameStored;
          bool IsSieOrgNoEqualToStoredCompanyIdNo;
          bool IsSieNameEqualToStoredCompanyName;
          IsCompanyIdNoStored = !string.IsNullOrEmpty(SysUtils.Trim(CompDataUnit.TCompData.GetCompanyIdNo(AppStorageUnit)));
          IsFirmNameStored = !string.IsNullOrEmpty(SysUtils.Trim(CompDataUnit.TCompData.GetFirmName(AppStorageUnit)));
          // Organisation numbers are compared after upper-casing and stripping spaces and dashes,
          // so "12-34 ab" equals "1234AB". Names are compared only after trimming, so they stay
          // case-sensitive.
          IsSieOrgNoEqualToStoredCompanyIdNo = RemoveSpacesAndDashs(SieModel.SieCompany.OrganizationalNumber) == RemoveSpacesAndDashs(CompDataUnit.TCompData.GetCompanyIdNo(AppStorageUnit));
          IsSieNameEqualToStoredCompanyName = SysUtils.Trim(SieModel.SieCompany.Name) == SysUtils.Trim(CompDataUnit.TCompData.GetFirmName(AppStorageUnit));
          ContinueImport = true;
          // Chooses one yes/no question by the identity clash. With no stored number, 1385 is
          // asked if the stored name differs. When the stored number differs, 1383 is asked if no
          // name is stored, 1381 if the name also differs, 1382 otherwise. With a matching number,
          // 1384 is asked if the stored name differs. Answering anything but yes stops the import.
          if (!IsCompanyIdNoStored)
          {
            if ((IsFirmNameStored) && (!IsSieNameEqualToStoredCompanyName))
            {
              ContinueImport = CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1385, AuditBasicUnit.TAuditBasic.GetMsgText(1385, new string[] { CompDataUnit.TCompData.GetFirmName(AppStorageUnit), SieModel.SieCompany.Name, SieModel.SieCompany.OrganizationalNumber }), CYVEVIAMessagesUnit.TAskMsgBtn.abYes_No) == CYVEVIAMessagesUnit.TAskMsgResult.arYes;
            }
          }
          else if (!IsSieOrgNoEqualToStoredCompanyIdNo)
          {
            if (!IsFirmNameStored)
            {
              ContinueImport = CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1383, AuditBasicUnit.TAuditBasic.GetMsgText(1383, new string[] { CompDataUnit.TCompData.GetCompanyIdNo(AppStorageUnit), SieModel.SieCompany.OrganizationalNumber, SieModel.SieCompany.Name }), CYVEVIAMessagesUnit.TAskMsgBtn.abYes_No) == CYVEVIAMessagesUnit.TAskMsgResult.arYes;
            }
            else if (!IsSieNameEqualToStoredCompanyName)
            {
              ContinueImport = CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1381, AuditBasicUnit.TAuditBasic.GetMsgText(1381, new string[] { CompDataUnit.TCompData.GetCompanyIdNo(AppStorageUnit), CompDataUnit.TCompData.GetFirmName(AppStorageUnit), SieModel.SieCompany.OrganizationalNumber, SieModel.SieCompany.Name }), CYVEVIAMessagesUnit.TAskMsgBtn.abYes_No) == CYVEVIAMessagesUnit.TAskMsgResult.arYes;
            }
            else
            {
              ContinueImport = CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1382, AuditBasicUnit.TAuditBasic.GetMsgText(1382, new string[] { CompDataUnit.TCompData.GetCompanyIdNo(AppStorageUnit), SieModel.SieCompany.OrganizationalNumber, SieModel.SieCompany.Name }), CYVEVIAMessagesUnit.TAskMsgBtn.abYes_No) == CYVEVIAMessagesUnit.TAskMsgResult.arYes;
            }
          }
          else if ((IsFirmNameStored) && (!IsSieNameEqualToStoredCompanyName))
          {
            ContinueImport = CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1384, AuditBasicUnit.TAuditBasic.GetMsgText(1384, new string[] { CompDataUnit.TCompData.GetFirmName(AppStorageUnit), SieModel.SieCompany.Name, SieModel.SieCompany.OrganizationalNumber }), CYVEVIAMessagesUnit.TAskMsgBtn.abYes_No) == CYVEVIAMessagesUnit.TAskMsgResult.arYes;
          }

          if (!ContinueImport)
          {
            return Rslt;
          }

          // Only after an accepted clash does a second question decide whether model company data
          // may overwrite stored data. Yes merges, No keeps stored values and Cancel stops.
          // Without a clash, overwriting is always allowed.
          if ((IsCompanyIdNoStored && !IsSieOrgNoEqualToStoredCompanyIdNo)
                      || (IsFirmNameStored && !IsSieNameEqualToStoredCompanyName))
          {
            AskResult = CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1416, AuditBasicUnit.TAuditBasic.GetMsgText(1416), CYVEVIAMessagesUnit.TAskMsgBtn.abYes_No_Cancel);
            if (AskResult == CYVEVIAMessagesUnit.TAskMsgResult.arCancel)
            {
              return Rslt;
            }

            UPMergeCompanyInfo = AskResult == CYVEVIAMessagesUnit.TAskMsgResult.arYes;
          }
          else
          {
            UPMergeCompanyInfo = true;
          }

          // True when the accounts manager already holds more than years and periods. It narrows
          // the missing-year check to the newest year and is passed to the transfer. The import
          // history receives the negated value.
          UPTransferObject = AuditStorage.AccountsManager.ContainsOtherAccountsInfoThanYearsAndPeriods();
          FinancialYear = SieModel.FinancialYearCollection.GetLastFinancialYear();
          // Compares the newest model year with stored year 1. True when the model year starts on
          // or after it, i.e. the model is not older than the newest stored year.
          SetFinancialYearsCBsToZero = FinancialYear.BeginningDate >= CompDataUnit.TCompData.GetStartFinancialYearTDateTime(AppStorageUnit, 1);
          TransferFinancialYears = GetAutomaticallyAddNewFinancialYears(SieModel, AppStorageUnit, out ErrorDetected);
          if (ErrorDetected)
          {
            return Rslt;
          }

          // Index of the stored year with exactly the newest model year's dates, or -1. Only an
          // existing year that already has non-zero closing balances needs the confirmation and
          // clearing below.
          CurrFinancialYearDesignation = CompDataUnit.TCompData.FindFinancialYearIndex(AppStorageUnit, FinancialYear.BeginningDate, FinancialYear.EndDate);
          if ((CurrFinancialYearDesignation != -1)
                      && AuditStorage.AccountsManager.AnyNonZeroFinancialYearClosingBalancesExist(FinancialYear.BeginningDate, FinancialYear.EndDate))
          {
            ContinueImport = true;
            // Question 1401 is asked only when that year sits at stored index 1 or lower; older
            // stored years are replaced without asking.
            if ((CurrFinancialYearDesignation <= 1)
                        && (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1401, AuditBasicUnit.TAuditBasic.GetMsgText(1401, new string[] { SysUtils.DateToStr(FinancialYear.BeginningDate), SysUtils.DateToStr(FinancialYear.EndDate) }), CYVEVIAMessagesUnit.TAskMsgBtn.abYes_No) != CYVEVIAMessagesUnit.TAskMsgResult.arYes))
              ContinueImport = false;

            if (ContinueImport)
            {
              DestFinancialYear = AMUtilitiesUnit.TAMUtilities.GetFinancialYearByDates(FinancialYear.BeginningDate, FinancialYear.EndDate, AuditStorage.AccountsManager);
              switch (SieModel.ChartOfAccountsType)
              {
                case SieModelPart2Unit.TChartOfAccountsType.coaBas1:
                case SieModelPart2Unit.TChartOfAccountsType.coaBas2:
                  {
                    // The template guide runs only when the stored chart-of-accounts metadata
                    // equals this fixed identifier; leaving the guide stops the import.
                    // SieImportedBasAccounts records that this check was already done, so the
                    // block after the logging does not repeat it.
                    if (AuditStorage.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdChartOfAccounts) == "{8B553F4E-3A1E-4A35-A598-23FE092199C4}")
                    {
                      SieImportedBasAccounts = true;
                      if (!TemplateGuideFormUnit.Units.TemplateGuideFormUnit.ExecTemplateGuide(AppStorageUnit, true, TemplateGuideTypeUnit.TCalledFromType.cftSieImport, ""))
                      {
                        return Rslt;
                      }
                    }

                    break;
                  }
              }

              ViewUtils.TViewUtils.CloseAllViews();
              // Clearing waits until the KTYP and balance checks below have passed, and is done
              // under the backup.
              ClearDestFinancialYear = true;
            }
            else
            {
              return Rslt;
            }
          }

          LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.boc, "{B2419A94-4F61-42EA-8A1B-03DACCD318AD}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "GuidOk " + StrUtils.IfThen(SieImportedBasAccounts, "t", "f"));
          // This path covers imports where no existing year is being replaced, so the same
          // template-guide check happens here instead, followed by closing all views.
          if (!SieImportedBasAccounts)
          {
            switch (SieModel.ChartOfAccountsType)
            {
              case SieModelPart2Unit.TChartOfAccountsType.coaBas1:
              case SieModelPart2Unit.TChartOfAccountsType.coaBas2:
                {
                  if ((AuditStorage.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdChartOfAccounts) == "{8B553F4E-3A1E-4A35-A598-23FE092199C4}")
                              && (!TemplateGuideFormUnit.Units.TemplateGuideFormUnit.ExecTemplateGuide(AppStorageUnit, true, TemplateGuideTypeUnit.TCalledFromType.cftSieImport, "")))
                  {
                    return Rslt;
                  }

                  break;
                }
            }

            ViewUtils.TViewUtils.CloseAllViews();
          }

          // New years are written before the missing-year check, so years just added count as
          // present there.
          if (TransferFinancialYears)
          {
            AddNewFinancialYears(SieModel, AppStorageUnit);
          }

          LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.boc, "{5F435E5A-4D16-4930-9F17-C0551F1AD811}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "After TTmpSieOptionsForm.ShowDlg");
          // Any model year (or only the newest, see UPTransferObject) without a matching stored
          // year stops the import, after IsFinancialYearsMissing showed message 1400.
          if (IsFinancialYearsMissing(SieModel, AppStorageUnit, UPTransferObject))
          {
            return Rslt;
          }

          // Each check can add entries to SieImportErrorList, which is later stored in the import
          // history and shown in the info dialog. A false result stops the import before any
          // account data is changed.
          if (!SieImportControlService.CheckSIEModelKTYP(SieImportErrorList, AppStorageUnit, SieModel))
          {
            return Rslt;
          }

          if (!SieImportControlService.CheckSieModelBalance(SieImportErrorList, AppStorageUnit, SieModel))
          {
            return Rslt;
          }

          if (!SieImportControlService.CheckJournalEntriesBalances(SieImportErrorList, AppStorageUnit, SieModel))
          {
            return Rslt;
          }

          // The backup covers the clearing of the year, the zeroing of closing balances and the
          // transfer. Any exception restores it and is rethrown. A failed delete of the backup is
          // swallowed, so it never triggers a restore.
          BackupAccFileName = AuditStorage.AccountsManager.CreateBackup();
          try
          {
            if (ClearDestFinancialYear)
              AuditStorage.AccountsManager.ClearAndNewFinancialYear(DestFinancialYear, FinancialYear.BeginningDate, FinancialYear.EndDate);
            LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.boc, "{150DDB24-D438-437E-8371-5F1A742DBD6C}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "Before SetFinancialYearClosingBalancesToZero");
            AMUtilitiesUnit.TAMUtilities.SetFinancialYearClosingBalancesToZero(AuditStorage.AccountsManager, FinancialYear.BeginningDate,
                        FinancialYear.EndDate);
            LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.boc, "{E4330728-3446-4B2B-A36D-EFCF961EC214}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "Before TSieToAccountsManager.Transfer");
            // Files above 5,000,000 bytes, measured on the file that was read, are flagged to the
            // transfer.
            bool FileSizeIsLargerThen5MB = CyveviaSystemUtils.TFileUtils.ClosedFileSize(AFileName) > 5000000;
            SieToAccountsManagerUnit.TSieToAccountsManager.Transfer(SieModel, AuditStorage.AccountsManager, SieToAccountsManagerUnit.TCountry.coSE, UPTransferObject, SetFinancialYearsCBsToZero,
                        FileSizeIsLargerThen5MB, false, null);
            try
            {
              SysUtils.DeleteFile(BackupAccFileName);
            }
            catch
            {
            }
          }
          catch
          {
            AuditStorage.AccountsManager.RestoreBackup(BackupAccFileName);
            throw;
          }

          // ---------------------------------------------------------------------------
          LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.boc, "{30B1310B-5191-4C23-AB1D-CDB5D58B9DC9}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "Before TransferInfoFromSieModelToAuditModel");
          // Company data and the file checksum are only written after the transfer has succeeded;
          // OrginalFileName makes an archive import store the archive's name.
          TransferInfoFromSieModelToAuditModel(AFileName, SieModel, AppStorageUnit, UPMergeCompanyInfo, OrginalFileName);
          LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.boc, "[{CB73E526-24F8-4094-B704-A1A5055B3606}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "After TransferInfoFromSieModelToAuditModel");
          // This final check only adds to the error list; its result does not change the return
          // value.
          SieImportControlService.CheckBalanceError(SieImportErrorList, AppStorageUnit, SieModel);
          SieModel.FindLastLedgerEntryDate(FinancialYear.UniqueId2, ref LastLedgerEntryDate);
          // The history entry stores counts and the last ledger entry date for the newest model
          // year, with the journal summary built by GetJournalInfoList in this class.
          AuditStorage.AuditManager.ImportHistory.Add(SieImportErrorList, !UPTransferObject, SieModel.SourceFileName, CyveviaSystemTypes.TMEPGlobal.GetInstance().UserName, SieModel.SieFileInfo.SoftwareProduct + " " + SieModel.SieFileInfo.SoftwareVersion, ISieImportControlServiceUnit.TImportMethod.im2100, "", FinancialYear.BeginningDate, FinancialYear.EndDate, SieModel.GetJournalEntryCount(FinancialYear.UniqueId2), SieModel.GetLedgerEntryCount(FinancialYear.UniqueId2), LastLedgerEntryDate, GetJournalInfoList(SieModel, FinancialYear.UniqueId2));
          // The dialog gets its journal summary from the control service's own GetJournalInfoList,
          // not from the one in this class.
          SieImportControlService.ShowImportInfoDlg(AppStorageUnit, SieImportErrorList, AFileName, SieImportControlService.GetJournalInfoList(SieModel, FinancialYear.UniqueId2));
          Rslt = true;
        }
      }
      finally
      {
        // Runs on success, on every early return and on exceptions: clears the import status flag,
        // restarts the observers stopped above, restores the cursor and frees the messages and the
        // model.
        AuditAppUnit.Units.AuditAppUnit.AuditApp.AppStatusSet = AuditAppUnit.Units.AuditAppUnit.AuditApp.AppStatusSet & ~AuditAppUnit.TAppStatusSet.asSieImport;
        AuditStorage.AccountsManager.StartObservers();
        Elrevia.Vcl.Units.Forms.Screen.Cursor = OldCursor;
        SieReaderMessages.Free();
        SieModel.Free();
        LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.boc, "{F6CBFF2D-3BF6-458A-85C3-064690803AAF}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TSieFileReader.Read =>" + StrUtils.IfThen(Rslt, "t", "f"));
      }

      return Rslt;
    }

    /// <summary>
    /// Extracts the embedded SIE export from a closing-of-books archive into a temporary file and
    /// replaces aSieFileName with that temp file's name. It returns true only in that case;
    /// otherwise it shows one of the errors 2237, 2238 or 2239 and leaves aSieFileName unchanged.
    /// </summary>
    public static bool ExtractSieFromClosingOfBooks(ref string aSieFileName)
    {
      Elrevia.Vcl.TObjectList EntriesList;
      bool ExtractByOpeningTempSieFile;
      bool ExtractSueccesfull = false;
      EntriesList = new Elrevia.Vcl.TObjectList();
      try
      {
        ExtractByOpeningTempSieFile = false;
        StorageTypes.IReadManager ReadManager = StorageManagerUnit.TStorageManager.GetReadManager(aSieFileName);
        // A locked archive is refused at once. Unarchived, empty and new-format archives are
        // searched for entries. Any other status is reported as unreadable.
        switch (ReadManager.GetArchiveStatus())
        {
          case StorageTypes.TArchiveStatus.asLocked:
            {
              CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.EkSys, 2237, "Filen er låst av en annen bruker.", "", "");
              break;
            }

          case StorageTypes.TArchiveStatus.asNotArchived:
          case StorageTypes.TArchiveStatus.asEmpty:
          case StorageTypes.TArchiveStatus.asNewFormat:
            {
              StorageXmlIndexUnit.IXMLFileType FileType;
              // Only the first "BkSieExport" entry is read. Reading it produces the temp file
              // whose name is handed back to the caller, who must delete that file.
              ReadManager.CreateEntriesWithClass("BkSieExport", typeof(ClosingOfBooksImportUnit.TStorageReadClosingOfBooks), EntriesList, out FileType);
              if (EntriesList.Count > 0)
              {
                ReadManager.ReadEntry(((ClosingOfBooksImportUnit.TStorageReadClosingOfBooks)EntriesList.get_Items(0)), null);
                aSieFileName = ((ClosingOfBooksImportUnit.TStorageReadClosingOfBooks)EntriesList.get_Items(0)).TempFileName;
                ExtractByOpeningTempSieFile = true;
                ExtractSueccesfull = true;
              }
              else
              {
                CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.EkSys, 2238, "Filen mangler informasjon. Lagre Årsavslutning og importere på nytt.", "", "");
              }

              break;
            }

          default:
            {
              CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.EkSys, 2239, "Filen er ikke en lesbar Årsavslutningsfil. Det er enten skadet eller det gamle formatet.", "", "");
              break;
            }
        }

        if (!ExtractByOpeningTempSieFile)
                    ExtractSueccesfull = false;
        return ExtractSueccesfull;
      }
      finally
      {
        EntriesList.Free();
      }
    }
    // ---------------------------------------------------------------------------
    public static bool Import(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TSieImportType ASieImportType = TSieImportType.sitDefault, string aFileName = "", bool NewDoc = false)
    {
      // Imports a SIE file into AppStorageUnit and records the form of import on success. The file
      // name may be passed in; otherwise it is chosen in a dialog. A closing-of-books archive is
      // first unpacked to a temp file, which is deleted afterwards.
      string AFileName = aFileName;
      LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.boc, "{D1363462-601F-45A1-BC93-11666B7F3653}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TSieFileReader.Import START [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.AuditBasicClass.Instance, AppStorageUnit) + "] [" + AFileName + "]");
      bool Rslt;
      string RsltInfo = "Error";
      string TempFileName = "";
      try
      {
        Rslt = true;
        // With no file name the closing archive is chosen first, so that the extension check
        // below also applies to the chosen file.
        if ((ASieImportType == TSieImportType.sitBokslut) && string.IsNullOrEmpty(AFileName))
          AFileName = GetFileName(ASieImportType);
        // The extension overrides the requested type: ".bks" and ".pbs" force archive handling and
        // ".00a" forces the default type.
        if (((SysUtils.AnsiSameText(SysUtils.ExtractFileExt(AFileName), ".bks")) || (SysUtils.AnsiSameText(SysUtils.ExtractFileExt(AFileName), ".pbs"))))
        {
          LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.boc, "{FFDD1AE2-2F3C-4107-96E0-0283F9123020}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TSieFileReader.Import Is ifInternalClosingOfBooks [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.AuditBasicClass.Instance, AppStorageUnit) + "] [" + AFileName + "]");
          ASieImportType = TSieImportType.sitBokslut;
        }
        else if (SysUtils.AnsiSameText(SysUtils.ExtractFileExt(AFileName), ".00a"))
          ASieImportType = TSieImportType.sitDefault;

        if (ASieImportType == TSieImportType.sitBokslut)
        {
          // An empty name here means the user cancelled the archive dialog.
          if (string.IsNullOrEmpty(AFileName))
            return false;
          // TempFileName keeps the archive's own name; after extraction AFileName points to the
          // temp file. Read receives this name as the original file name to store.
          TempFileName = AFileName;
          if (!ExtractSieFromClosingOfBooks(ref AFileName))
          {
            // Clearing TempFileName after a failed extraction keeps the finally block from
            // deleting AFileName, which at that point is still the user's archive.
            TempFileName = "";
            return false;
          }
        }

        // For non-archive types without a passed name, the selection dialog runs now; an empty
        // result means the user cancelled, and the method returns false.
        if (string.IsNullOrEmpty(AFileName))
          AFileName = GetFileName(ASieImportType);
        if (!string.IsNullOrEmpty(AFileName))
        {
          if (!Read(AppStorageUnit, AFileName, TempFileName, NewDoc))
            Rslt = false;
        }
        else
          Rslt = false;

        if (Rslt)
        {
          RsltInfo = "Ok";
          // The form of import is recorded only after a successful read.
          CompDataUnit.TCompData.SetAccImport_FormOfImport(AppStorageUnit, "ImportAccSIE");
        }
      }
      finally
      {
        LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.boc, "{3ABB7ADE-B396-4D3B-B424-819152A381A4}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TSieFileReader.Import END [" + RsltInfo + "] [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.AuditBasicClass.Instance, AppStorageUnit) + "]");
        // For archive imports AFileName is the extracted temp file, which is removed here even
        // when Read failed or threw.
        if ((ASieImportType == TSieImportType.sitBokslut) && (TempFileName != ""))
          SysUtils.DeleteFile(AFileName);
      }

      return Rslt;
    }

    /// <summary>
    /// Shows the SIE file selection dialog set up for the import type and returns the chosen full
    /// path, or an empty string when no file was chosen. Archive, Compact and default imports each
    /// have their own start folder, which is updated from the dialog.
    /// </summary>
    public static string GetFileName(TSieImportType ASieImportType)
    {
      SieFileSelectionUnit.TSieFileSelection SieFileSelection;
      var Rslt = "";
      SieFileSelection = new SieFileSelectionUnit.TSieFileSelection();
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

        // Every import type offers the same four SIE types; only archive and Compact imports add
        // their own help texts and file-creation filter below.
        SieFileSelection.WantedSieTypes = SieReaderTypesUnit.TSetOfSieTypes.stInternal | SieReaderTypesUnit.TSetOfSieTypes.stStandard | SieReaderTypesUnit.TSetOfSieTypes.steE | SieReaderTypesUnit.TSetOfSieTypes.stxE;
        switch (ASieImportType)
        {
          case TSieImportType.sitBokslut:
            {
              SieFileSelection.CustomEmbeddedHelpHeader = "Import fra Årsavslutning";
              SieFileSelection.CustomEmbeddedHelpText = "Velg fil";
              SieFileSelection.WantedSieFileCreationProgramsLookAtFileExtension = SieFileSelectionUnit.TSieFileCreationProgramsWhenLookingAtFileExtension.scLookAtFileExtension2;
              break;
            }

          case TSieImportType.sitCompact:
            {
              SieFileSelection.CustomEmbeddedHelpHeader = "Import fra Compact";
              SieFileSelection.CustomEmbeddedHelpText = "Velg fil";
              SieFileSelection.WantedSieFileCreationProgramsLookAtFileExtension = SieFileSelectionUnit.TSieFileCreationProgramsWhenLookingAtFileExtension.scCompactProgram;
              break;
            }
        }

        BaseAppStorageUnit.TBaseAppStorageUnit CurrentAppStorageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
        // When the active document already has a company id number, it is passed to the dialog as
        // the wanted organisation number.
        if ((CurrentAppStorageUnit != null)
                    && !string.IsNullOrEmpty(CompDataUnit.TCompData.GetCompanyIdNo(CurrentAppStorageUnit)))
          SieFileSelection.WantedOrgRegNo = CompDataUnit.TCompData.GetCompanyIdNo(CurrentAppStorageUnit);
        SieFileSelection.ShowDialog();
        if (SieFileSelection.UserChosedAFile)
          Rslt = SieFileSelection.FileNameInclusivePath;
        // A new default folder is saved for the import type even when the user closed the dialog
        // without choosing a file.
        if (!string.IsNullOrEmpty(SieFileSelection.NewDefaultPath))
          switch (ASieImportType)
          {
            case TSieImportType.sitBokslut:
              RePaths.Units.RePaths.SetBokslutImportPath(SieFileSelection.NewDefaultPath);
              break;
            case TSieImportType.sitCompact:
              RePaths.Units.RePaths.SetCompactImportPath(SieFileSelection.NewDefaultPath);
              break;
            default:
              RePaths.Units.RePaths.SetSIEPath(SieFileSelection.NewDefaultPath);
              break;
          }
      }
      finally
      {
        SieFileSelection.Free();
      }

      return Rslt;
    }
  }
}
