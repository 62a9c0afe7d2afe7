// The errors the shell's import control finds (ISieImportControlServiceUnit.TSieImportError's kinds, not in the tree):
// an account's error (SieAccountImportError, the base of the opening balance difference between two years), a year
// whose balances do not sum to zero (SieBalanceImportError), and a journal entry whose debit and credit differ
// (JournalEntryNotBalancedError), each with its text in the import control dialog. An account's error says which tab
// lists it, is written to and read from XML and is printed as a row of the control's printout.
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using CyveviaReportUnit;
using ISieImportControlServiceUnit;
using ReportTypesUnit;

namespace WeltaTix.Modules.Imports.Sie
{
   public class SieAccountImportError : TSieImportError
   {
      public SieAccountImportError() { AccountName = ""; Account = ""; }

      public SieAccountImportError(string accountName, string account) { AccountName = accountName ?? ""; Account = account ?? ""; }

      public string AccountName { get; set; }
      public string Account { get; set; }

      public virtual TSieImportControlTabIndex ControlTab { get { return TSieImportControlTabIndex.siciOpening; } }

      public virtual void Read(XmlNode element)
      {
         Account = XmlHelper.GetTextElement(element, "account");
         AccountName = XmlHelper.GetTextElement(element, "account-name");
      }

      public virtual void Write(XmlNode element)
      {
         XmlHelper.AddTextElement(element, "account", Account);
         XmlHelper.AddTextElement(element, "account-name", AccountName);
      }

      /// <summary>The account in the columns at posList (mm): number and name.</summary>
      public virtual void PrintRow(TCyveviaReport report, List<double> posList)
      {
         report.TextPrint(Account, posList[0], "NM", TTabAlignment.taLeftJustify);
         report.TextPrint(AccountName, posList[1], "NM", TTabAlignment.taLeftJustify);
         report.NewRow();
      }

      public override string ToString() { return Account + " " + AccountName; }
   }

   public class SieBalanceImportError : TSieImportError
   {
      public SieBalanceImportError(decimal diffSum, string interval) { DiffSum = diffSum; Interval = interval ?? ""; }

      public decimal DiffSum { get; private set; }
      public string Interval { get; private set; }

      public override string ToString() { return Interval + ": " + DiffSum.ToString("N2", CultureInfo.CurrentCulture); }
   }

   public class JournalEntryNotBalancedError : TSieImportError
   {
      public JournalEntryNotBalancedError(string journalEntry, decimal debit, decimal credit, decimal diff)
      {
         JournalEntry = journalEntry ?? "";
         Debit = debit;
         Credit = credit;
         Diff = diff;
      }

      public string JournalEntry { get; private set; }
      public decimal Debit { get; private set; }
      public decimal Credit { get; private set; }
      public decimal Diff { get; private set; }

      public override string ToString()
      {
         return JournalEntry + ": " + Debit.ToString("N2", CultureInfo.CurrentCulture) + " / " + Credit.ToString("N2", CultureInfo.CurrentCulture)
            + " (" + Diff.ToString("N2", CultureInfo.CurrentCulture) + ")";
      }
   }
}
