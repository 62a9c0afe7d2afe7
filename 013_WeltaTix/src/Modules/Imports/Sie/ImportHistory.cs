// ImportHistory (not in the tree): the audit file's record of its latest import of accounts (ISieImportControlServiceUnit
// .IImportHistory): the file, how and by whom it was imported, from which program, the period, the entries imported, the
// journals' import info and whether the import control found errors. It is written to and read from the audit file's
// stream as XML; a year change (ConvertPeriod) leaves the latest import but no import made in the new period.
using System;
using System.Collections.Generic;
using System.Xml;
using Elrevia.Delphi;
using Elrevia.Vcl;
using ISieImportControlServiceUnit;
using WeltaTix.Properties;

namespace WeltaTix.Modules.Imports.Sie
{
   public class ImportHistory : IImportHistory
   {
      private List<IJournalImportInfo> latestDetailImportInfo = new List<IJournalImportInfo>();

      public bool ImportMadeInPeriod { get; private set; }
      public string LatestImportedFile { get; private set; }
      public TImportMethod LatestImportMethod { get; private set; }
      public string LatestOtherImportMethodText { get; private set; }
      public DateTime LatestImportTime { get; private set; }
      public string LatestImportMadeByUser { get; private set; }
      public string LatestImportDataGeneratedByAppication { get; private set; }
      public bool LatestImportHasErrors { get; private set; }
      public DateTime LatestImportPeriodStart { get; private set; }
      public DateTime LatestImportPeriodEnd { get; private set; }
      public int LatestImportedJournalEntries { get; private set; }
      public int LatestImportedLedgerEntries { get; private set; }
      public DateTime LatestLastImportedLedgerEntryDate { get; private set; }
      public List<IJournalImportInfo> LatestDetailImportInfo { get { return latestDetailImportInfo; } }

      /// <summary>The import method's name as the control's printout shows it (the other method's own text is shown beside).</summary>
      public static string ImportMethodAsString(TImportMethod importMethod)
      {
         switch (importMethod)
         {
            case TImportMethod.imSieFile: return Resources.Menu_Import_SIE;
            case TImportMethod.imTextFile: return Resources.Menu_Import_Text_File;
            case TImportMethod.imSaft: return Resources.Menu_Import_Saft;
            case TImportMethod.imOtherImportMethod: return "Anden importmetode";
            default: return "";
         }
      }

      public void Add(List<TSieImportError> errors, bool importPrevYear, string fileName, string importedByUser, string importedFromAppication, TImportMethod importMethod, string otherImportMethodText)
      {
         Add(errors, importPrevYear, fileName, importedByUser, importedFromAppication, importMethod, otherImportMethodText,
            (TDateTime)0d, (TDateTime)0d, 0, 0, (TDateTime)0d, new List<IJournalImportInfo>());
      }

      public void Add(List<TSieImportError> errors, bool importPrevYear, string fileName, string importedByUser, string importedFromAppication, TImportMethod importMethod, string otherImportMethodText,
         TDateTime importPeriodStart, TDateTime importPeriodEnd, int importedJournalEntries, int importedLedgerEntries, TDateTime lastImportedLedgerEntryDate, List<IJournalImportInfo> detailImportInfo)
      {
         ImportMadeInPeriod = true;
         LatestImportedFile = fileName ?? "";
         LatestImportMethod = importMethod;
         LatestOtherImportMethodText = otherImportMethodText ?? "";
         LatestImportTime = DateTime.Now;
         LatestImportMadeByUser = importedByUser ?? "";
         LatestImportDataGeneratedByAppication = importedFromAppication ?? "";
         LatestImportHasErrors = errors != null && errors.Count > 0;
         LatestImportPeriodStart = (DateTime)importPeriodStart;
         LatestImportPeriodEnd = (DateTime)importPeriodEnd;
         LatestImportedJournalEntries = importedJournalEntries;
         LatestImportedLedgerEntries = importedLedgerEntries;
         LatestLastImportedLedgerEntryDate = (DateTime)lastImportedLedgerEntryDate;
         latestDetailImportInfo = detailImportInfo ?? new List<IJournalImportInfo>();
      }

      public void ConvertPeriod()
      {
         ImportMadeInPeriod = false;
      }

      public void Write(TStream stream)
      {
         XmlDocument doc = new XmlDocument();
         XmlNode root = doc.AppendChild(doc.CreateElement("import-history"));
         XmlHelper.AddTextElement(root, "made-in-period", ImportMadeInPeriod ? "1" : "0");
         XmlHelper.AddTextElement(root, "file", LatestImportedFile);
         XmlHelper.AddDecimalElement(root, "method", (int)LatestImportMethod);
         XmlHelper.AddTextElement(root, "other-method", LatestOtherImportMethodText);
         XmlHelper.AddTextElement(root, "time", LatestImportTime.ToString("o"));
         XmlHelper.AddTextElement(root, "user", LatestImportMadeByUser);
         XmlHelper.AddTextElement(root, "application", LatestImportDataGeneratedByAppication);
         XmlHelper.AddTextElement(root, "has-errors", LatestImportHasErrors ? "1" : "0");
         XmlHelper.AddTextElement(root, "period-start", LatestImportPeriodStart.ToString("o"));
         XmlHelper.AddTextElement(root, "period-end", LatestImportPeriodEnd.ToString("o"));
         XmlHelper.AddDecimalElement(root, "journal-entries", LatestImportedJournalEntries);
         XmlHelper.AddDecimalElement(root, "ledger-entries", LatestImportedLedgerEntries);
         XmlHelper.AddTextElement(root, "last-ledger-entry-date", LatestLastImportedLedgerEntryDate.ToString("o"));
         foreach (IJournalImportInfo info in latestDetailImportInfo)
            info.Write(root.AppendChild(doc.CreateElement("journal-info")));
         doc.Save(stream);
      }

      public void Read(TStream stream)
      {
         XmlDocument doc = new XmlDocument();
         doc.Load(stream);
         XmlNode root = doc.DocumentElement;
         ImportMadeInPeriod = XmlHelper.GetTextElement(root, "made-in-period") == "1";
         LatestImportedFile = XmlHelper.GetTextElement(root, "file");
         LatestImportMethod = (TImportMethod)(int)XmlHelper.GetDecimalElement(root, "method");
         LatestOtherImportMethodText = XmlHelper.GetTextElement(root, "other-method");
         LatestImportTime = ReadDate(root, "time");
         LatestImportMadeByUser = XmlHelper.GetTextElement(root, "user");
         LatestImportDataGeneratedByAppication = XmlHelper.GetTextElement(root, "application");
         LatestImportHasErrors = XmlHelper.GetTextElement(root, "has-errors") == "1";
         LatestImportPeriodStart = ReadDate(root, "period-start");
         LatestImportPeriodEnd = ReadDate(root, "period-end");
         LatestImportedJournalEntries = (int)XmlHelper.GetDecimalElement(root, "journal-entries");
         LatestImportedLedgerEntries = (int)XmlHelper.GetDecimalElement(root, "ledger-entries");
         LatestLastImportedLedgerEntryDate = ReadDate(root, "last-ledger-entry-date");
         latestDetailImportInfo = new List<IJournalImportInfo>();
         foreach (XmlNode element in root.SelectNodes("journal-info"))
         {
            JournalImportInfo info = new JournalImportInfo("");
            info.Read(element);
            latestDetailImportInfo.Add(info);
         }
      }

      private static DateTime ReadDate(XmlNode root, string name)
      {
         DateTime value;
         return DateTime.TryParse(XmlHelper.GetTextElement(root, name), null, System.Globalization.DateTimeStyles.RoundtripKind, out value) ? value : DateTime.MinValue;
      }
   }
}
