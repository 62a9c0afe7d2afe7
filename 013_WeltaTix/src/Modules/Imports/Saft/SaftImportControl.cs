/*
 * Runs the control checks for a SAF-T journal import. GetJournalInfoList builds a single import
 * summary for one series: the id interval, counts, sums, and lists of missing and duplicate
 * journal entry ids. It relies on SieImportControl helpers for most of this. CheckBalanceError and
 * CheckJournalEntriesBalances collect balance errors into a local list, then move them into the
 * caller's total list in a finally block, so errors already found survive an exception. The dialog
 * methods delegate to the Sie dialogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using AdditionalAuditInformationUnit;
using AppUtilsStorageUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using LandStorageUnit;
using GeneralDialogProviderInterfaceUnit;
using GeneralDialogProviderUnit;
using ISieImportControlServiceUnit;
using ISaftImportControlServiceUnit;
using Cyvevia.Utils.Exchange.Interfaces;
using Cyvevia.Utils.Exchange.Classes;
using Cyvevia.Utils.Exchange.Sie;
using WeltaTix.Modules.Imports.Sie;

namespace WeltaTix.Modules.Imports.Saft
{
   public class SaftImportControl : ISaftImportControlServiceUnit.ISaftImportControlService
   {
      //----------------------------------
      private List<int> GetJournalEntriesOrginalIdsAsSortedList(List<string> orginalIds)
      {
         // Parses each id to an int, using -1 for ids that do not parse, then sorts the result
         // ascending. For example, "5", "x", "3" becomes -1, 3, 5. A null input gives an empty
         // list.
         List<int> res = new List<int>();
         if (orginalIds != null)
         {
            for (int i = 0; i < orginalIds.Count; i++)
            {
               int n;
               if (!int.TryParse(orginalIds[i], out n)) n = -1;
               res.Add(n);
            }
            res.Sort();
         }
         return res;
      }
      //----------------------------------

      private int StrToIntDef(string s, int def)
      {
         // Returns def whenever int.TryParse fails, including for null or empty input.
         int n;
         if (int.TryParse(s, out n)) return n;
         else return def;
      }
      //-------------------------------------------------

      private bool GetOrginalJournalEntryIdIntervall(List<string> orginalStringIds, out string fromId, out string toId)
      {
         // Scans the ids in input order for the smallest and largest parsed value, counting
         // unparsable ids as -1. It returns true only when the minimum is not negative. Example:
         // "7", "3", "5" gives "3" to "7" and true; "x", "4" gives "-1" to "4" and false. An empty
         // or null list leaves both strings as "" and returns false.
         fromId = "";
         toId = "";
         if (orginalStringIds != null && orginalStringIds.Count > 0)
         {
            int min = StrToIntDef(orginalStringIds[0], -1);
            int max = min;
            for (int i = 1; i < orginalStringIds.Count; i++)
            {
               min = Math.Min(min, StrToIntDef(orginalStringIds[i], -1));
               max = Math.Max(max, StrToIntDef(orginalStringIds[i], -1));
            }
            fromId = min.ToString();
            toId = max.ToString();
            return min >= 0;
         }
         else return false;
      }

      //-------------------------------------------------
      internal static void AddToResult(List<string> addToList, string item, int cnt)
      {
         // A count of 2 is written as the bare id, and higher counts get the count appended. So
         // "12" seen twice adds "12", and seen three times adds "12(3)".
         if (cnt == 2) addToList.Add(item.ToString());
         else addToList.Add(item.ToString() + "(" + cnt.ToString() + ")");
      }
      //-------------------------------------------------
      private void GetDuplicateIds(List<string> addToList, List<string> orginalIds)
      {
         //forutsätter att orginalIds är sorterad
         int itemCnt = 0;
         // The run tracker starts at "", so ids equal to the empty string are counted but never
         // reported. Both the check inside the loop and the one after it require last to be
         // non-empty.
         string last = "";
         // Counts runs of equal neighbours, so duplicates are only grouped when the input is
         // sorted. Example: "a", "a", "a", "b", "c", "c" adds "a(3)" and "c". The last run is
         // flushed after the loop.
         for (int i = 0; i < orginalIds.Count; i++)
         {
            if (last != orginalIds[i])
            {
               if (last != "" && itemCnt > 1) AddToResult(addToList, last, itemCnt);
               last = orginalIds[i];
               itemCnt = 1;
            }
            else itemCnt++;
         }
         if (last != "" && itemCnt > 1) AddToResult(addToList, last, itemCnt);
      }




      /// <summary>
      /// The returned list always holds exactly one JournalImportInfo, for the given series,
      /// carrying the interval, counts, sums, missing ids and duplicate ids.
      /// </summary>
      public List<IJournalImportInfo> GetJournalInfoList(string serie, double sumDebit, double sumCredit, int journalEntryCount, int ledgerEntryCount, List<string> orginalStringIds)
      {
         string fromId, toId;

         List<IJournalImportInfo> res = new List<IJournalImportInfo>();
         IJournalImportInfo ji = new Sie.JournalImportInfo(serie);

         List<int> orginalIds = GetJournalEntriesOrginalIdsAsSortedList(orginalStringIds);

         // True when no id parsed to -1, which means every id is numeric. An empty id list also
         // counts as true, because it has no -1.
         bool hasOrginalIdInterval = orginalIds.IndexOf(-1) == -1;

         if (hasOrginalIdInterval)
         {
            GetOrginalJournalEntryIdIntervall(orginalStringIds, out fromId, out toId);
            ji.IntervallStart = fromId;
            ji.IntervallEnd = toId;
         }
         else if (orginalStringIds.Count > 0)
         {
            // When some id is not numeric, the interval is simply the first and last ids in the
            // order received, not the smallest and largest.
            ji.IntervallStart = orginalStringIds[0];
            ji.IntervallEnd = orginalStringIds[orginalStringIds.Count - 1];
         }
         
         ji.NoOfJournalEntries = journalEntryCount;
         ji.NoOfLedgerEntries = ledgerEntryCount;
         ji.SumDebit = sumDebit;
         ji.SumCredit = sumCredit;

         // This is an ordinal-free string sort of the original ids. Only the non-numeric branch
         // below uses it, for duplicate detection.
         List<string> sortedOrginalStringIndexes = new List<string>(orginalStringIds);
         sortedOrginalStringIndexes.Sort();

         if (hasOrginalIdInterval)
         {
            // The sorted list puts its smallest value first, so this checks that there is at least
            // one id and that none is negative. Example: "3", "1", "2", "2" gives ints 1, 2, 2, 3,
            // and both lists are passed on.
            if (orginalIds.Count > 0 && orginalIds[0] >= 0)
            {
               SieImportControl.GetMissingIds(ji.MissingJournalEntryIds, orginalIds);
               SieImportControl.GetDuplicateIds(ji.DoubbleJournalEntryIds, orginalIds);
            }
         }
         else
         {
            // Here the integer list still holds a -1 for each non-numeric id when it is passed for
            // missing-id checking. Duplicates are found by the local string-based method instead,
            // working on the sorted strings.
            SieImportControl.GetMissingIds(ji.MissingJournalEntryIds, orginalIds);
            GetDuplicateIds(ji.DoubbleJournalEntryIds, sortedOrginalStringIndexes);
         }
         
         res.Add(ji);
         
         return res;
      }
      //--------------------------------------------------

      public void CheckBalanceError(List<TSieImportError> totalErrList, BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit, int testNoOfYears)
      {
         // Uses the as cast on the storage unit, so it expects audit storage.
         AccountsManagerInterfaceUnit.IAccountsManager accountsManager = (appStorageUnit as AuditStorageUnit.TAuditStorageUnit).AccountsManager;
         List<TSieImportError> balanceErrList = new List<TSieImportError>();
         try
         {
            // Checks the last testNoOfYears financial years. For each one, it looks up the year's
            // unique id from its begin and end dates and asks for the account-list check sum.
            AccountsManagerInterfaceUnit.IFinancialYearList fyrList = accountsManager.GetLastXFinancialYearList(testNoOfYears);

            for (int i = 0; i < fyrList.GetCount(); i++)
            {
               decimal diffSum = 0;

               int fyrUniqueId;
               fyrUniqueId = AMUtilitiesUnit.TAMUtilities.GetFinancialYearUniqueIdByDates
                  (fyrList.GetFinancialYear(i).GetBeginDate(), fyrList.GetFinancialYear(i).GetEndDate(), accountsManager);
               // A negative id means no matching year was found. diffSum then stays 0 and no error
               // is raised for that year.
               if (fyrUniqueId >= 0) diffSum = (decimal)AMUtilitiesUnit.TAMUtilities.CheckSumInAccountList(accountsManager, fyrUniqueId);

               if (diffSum != 0)
               {
                  string strInterval;
                  strInterval = CYVEVIADateUnit.TCyveviaDate.DateTimeToISO8601Str(fyrList.GetFinancialYear(i).GetBeginDate()) + " - " +
                   CYVEVIADateUnit.TCyveviaDate.DateTimeToISO8601Str(fyrList.GetFinancialYear(i).GetEndDate());

                  // The error records the nonzero sum and the year as two ISO 8601 dates joined by
                  // " - ".
                  balanceErrList.Add(new SieBalanceImportError(diffSum, strInterval));
               }
            }
         }
         finally
         {
            // Runs even if the loop throws, so years already checked still reach the caller's
            // list.
            if (balanceErrList.Count > 0)
               SieImportControl.MoveAllErrorToTotal(balanceErrList, totalErrList);
         }
      }
      //--------------------------------------------------

      public bool CheckJournalEntriesBalances(string fileName, List<TSieImportError> totalErrList, BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit, IExchangeJournals exchangeJournals)
      {
         // Returns false only when unbalanced entries were found and the dialog returned false.
         // With no errors the import continues without showing the dialog.
         bool continueImport = true;
         List<TSieImportError> errList = new List<TSieImportError>();
         try
         {
            for (int i = 0; i < exchangeJournals.Count; i++)
            {
               decimal debitSum = 0.0M;
               decimal creditSum = 0.0M;
               IExchangeJournalEntry curEntry = exchangeJournals[i];
               for (int j = 0; j < curEntry.Count; j++)
               {
                  IExchangeLedgerEntry curLedgerEntry = curEntry[j];
                  // Positive amounts go to debit. Zero and negative amounts are subtracted into
                  // credit, which makes credit a positive total. Example: 100, -60, -40 balances;
                  // 100, -90 gives a diff of 10 and an error labelled "I" plus the entry number
                  // and text.
                  if (curLedgerEntry.Amount > 0.0) debitSum += (decimal)curLedgerEntry.Amount;
                  else creditSum -= (decimal)curLedgerEntry.Amount;
               }
               decimal diff = debitSum - creditSum;
               if (diff != 0.0M) errList.Add(new JournalEntryNotBalancedError("I" + curEntry.JournalEntryNo + " " + curEntry.Text,
                               debitSum, creditSum, diff));
            }
            if (errList != null && errList.Count > 0)
            {
               // The dialog opens on the parse errors tab.
               if (!ShowSaftImportControlDialog(errList, appStorageUnit, fileName, false, TSieImportControlTabIndex.parseErrors)) continueImport = false;
            }
         }
         finally
         {
            // Errors are moved into the total list whether or not the dialog ran or threw.
            if (errList.Count > 0) SieImportControl.MoveAllErrorToTotal(errList, totalErrList);
         }
         return continueImport;
      }    
      //--------------------------------------------------
      
      public bool ShowSaftImportControlDialog(List<TSieImportError> errorList, BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit, string fileName, bool cancelWhenError, TSieImportControlTabIndex startTab)
      {
         // Forwards to SieImportControlDlg.ShowDlg and returns its result.
         return Sie.SieImportControlDlg.ShowDlg(errorList, appStorageUnit, fileName, false, startTab);
      }

      public void ShowImportInfoDlg(BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit, List<TSieImportError> errors,
          string fileName, List<IJournalImportInfo> verificationItems)
      {
         // Casts the storage with as, then hands everything to ImportInfoDlg.ShowDlg.
         Sie.ImportInfoDlg.ShowDlg(appStorageUnit as TAuditStorageUnit, errors, fileName, verificationItems);
      }

   }
}
