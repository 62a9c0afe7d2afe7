// JournalImportInfo (not in the tree): what the import control tells of one journal (series) of an imported file: the
// interval of its entry numbers, its entries and ledger entries, its debit and credit sums, and the entry numbers
// missing in it or given twice (ISieImportControlServiceUnit.IJournalImportInfo).
using System.Collections.Generic;
using System.Xml;
using ISieImportControlServiceUnit;

namespace WeltaTix.Modules.Imports.Sie
{
   public class JournalImportInfo : IJournalImportInfo
   {
      private readonly List<string> missingJournalEntryIds = new List<string>();
      private readonly List<string> doubbleJournalEntryIds = new List<string>();

      public JournalImportInfo(string journal) { Journal = journal ?? ""; }

      public string Journal { get; private set; }
      public string IntervallStart { get; set; }
      public string IntervallEnd { get; set; }
      public int NoOfJournalEntries { get; set; }
      public int NoOfLedgerEntries { get; set; }
      public double SumDebit { get; set; }
      public double SumCredit { get; set; }
      public List<string> MissingJournalEntryIds { get { return missingJournalEntryIds; } }
      public List<string> DoubbleJournalEntryIds { get { return doubbleJournalEntryIds; } }

      public void Write(XmlNode element)
      {
         XmlHelper.AddTextElement(element, "journal", Journal);
         XmlHelper.AddTextElement(element, "intervall-start", IntervallStart);
         XmlHelper.AddTextElement(element, "intervall-end", IntervallEnd);
         XmlHelper.AddDecimalElement(element, "journal-entries", NoOfJournalEntries);
         XmlHelper.AddDecimalElement(element, "ledger-entries", NoOfLedgerEntries);
         XmlHelper.AddDecimalElement(element, "sum-debit", (decimal)SumDebit);
         XmlHelper.AddDecimalElement(element, "sum-credit", (decimal)SumCredit);
         XmlHelper.AddTextElement(element, "missing", string.Join(",", missingJournalEntryIds));
         XmlHelper.AddTextElement(element, "doubles", string.Join(",", doubbleJournalEntryIds));
      }

      public void Read(XmlNode element)
      {
         Journal = XmlHelper.GetTextElement(element, "journal");
         IntervallStart = XmlHelper.GetTextElement(element, "intervall-start");
         IntervallEnd = XmlHelper.GetTextElement(element, "intervall-end");
         NoOfJournalEntries = (int)XmlHelper.GetDecimalElement(element, "journal-entries");
         NoOfLedgerEntries = (int)XmlHelper.GetDecimalElement(element, "ledger-entries");
         SumDebit = (double)XmlHelper.GetDecimalElement(element, "sum-debit");
         SumCredit = (double)XmlHelper.GetDecimalElement(element, "sum-credit");
         ReadList(missingJournalEntryIds, XmlHelper.GetTextElement(element, "missing"));
         ReadList(doubbleJournalEntryIds, XmlHelper.GetTextElement(element, "doubles"));
      }

      private static void ReadList(List<string> list, string text)
      {
         list.Clear();
         if (text != "")
            list.AddRange(text.Split(','));
      }
   }
}
