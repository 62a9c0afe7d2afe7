/*
 * Six printout classes each render one section of a company description into a TAuditMvPrintout,
 * and each PrintBodyContent override forwards to a static PrintBodyContentToReport. That method
 * loads caption lines from a named text file into a TStringList. It reads string models from the
 * storage's model manager at addresses built as BasicAddress + "/" + a key, and prints each
 * non-empty memo under the caption at a fixed line index. Every field and the base PrintRiskList
 * run only when the file loads, and the list is freed in a finally block. The attachment list is
 * printed afterwards, whether or not the file loaded. The information-system section also prints a
 * checklist grid and an applications column, plus an extra memo when the local language is "NOR".
 */
using System;
using Elrevia.Delphi;

using Elrevia.Vcl;
using MvModelUnit;
using AuditStorageUnit;
using AuditPrint;
using MvNavigationTreeUnit;
using ReportTypesUnit;

using MvCompanyDescriptionUnit;


namespace PrintCompanyDescriptionUnit
{
  /// <summary>
  /// Summa företaget
  /// </summary>
  [Elrevia.Delphi.TUnitName("PrintCompanyDescriptionUnit")]
  public class TPrintSummaryCompanyDescription : TPrintCompanyDescriptionBase
  {

    internal static void /*procedure*/ PrintBodyContentToReport(TPrintSummaryCompanyDescription /*class*/ Self,
      System.String BasicAddress, TMvFormItemMd /*class*/ MvFormItemMd, TAuditMvPrintout /*class*/ Report)
    {
      TStringList SL;
      // Holds the caption lines read from the text file; it is created and freed within this
      // method.
      SL /*local0*/ = new TStringList();
      try
      {
        // When loading fails, the checklist, memo and risk list are all skipped, but the
        // attachment list after the finally block still prints.
        if (AuditPrint.Units.AuditPrint.FillStringListFromFile(SL, "CompanyDescriptionSummary.txt"))
        {
          // Each index is guarded by Count, so a short or empty caption file leaves parts out
          // instead of throwing.
          if (SL.Count > 0) Report.PrintCheckList(SL[0], MvFormItemMd); // Företaget och ägaren
          /*With*/
          {
            // Report.AppStorageUnit must be a TAuditStorageUnit; any other type makes this cast
            // throw.
            TAuditStorageUnit AppStorageUnit; AppStorageUnit = (TAuditStorageUnit)Report.AppStorageUnit;
            /*With*/
            {
              System.String MemoString;
              // With BasicAddress "form", this reads the string model at
              // "form/descriptiontext-memo"; the model must be a TStrMd or the cast throws.
              MemoString = ((TStrMd /*class*/)AppStorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" +
                "descriptiontext-memo")).Value; // Memo
              // Needs both a caption line and a non-empty memo, so an empty memo also drops its
              // heading.
              if (SL.Count > 1)
                if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[1], MemoString);
            };
          };
          // The risk list follows the memos and is printed only when the caption file loaded.
          TPrintCompanyDescriptionBase.PrintRiskList(Self, BasicAddress, MvFormItemMd, Report);
        };
      }
      finally {
        // Freed in finally, so the list is released even when a cast or print call throws.
        SL /*local0*/.Free();
      };
      // Sits outside the try, so an exception skips the attachments, while a failed file load does
      // not.
      Report.PrintAttachmentList(MvFormItemMd);
    }

    /// <inheritdoc/>
    public override void PrintBodyContent(System.String BasicAddress, TMvFormItemMd /*class*/ MvFormItemMd,
      TAuditMvPrintout /*class*/ Report) => PrintBodyContentToReport(this, BasicAddress, MvFormItemMd, Report);

    /// <summary>
    /// Passes every argument unchanged to the base constructor and adds no state of its own.
    /// </summary>
    public TPrintSummaryCompanyDescription(System.String ReportName, BaseAppStorageUnit.TBaseAppStorageUnit /*class*/ AppStorageUnit,
      TMvFormItemMd /*class*/ MvFormItemMd, System.String FormAddress)
      : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
    { }
  }
}

namespace PrintCompanyDescriptionUnit
{
  /// <summary>
  /// Verksamheten
  /// </summary>
  [Elrevia.Delphi.TUnitName("PrintCompanyDescriptionUnit")]
  public class TPrintBusinessDescription : TPrintCompanyDescriptionBase
  {

    internal static void /*procedure*/ PrintBodyContentToReport(TPrintBusinessDescription /*class*/ Self, System.String BasicAddress,
      TMvFormItemMd /*class*/ MvFormItemMd, TAuditMvPrintout /*class*/ Report)
    {
      TStringList SL;
      SL /*local0*/ = new TStringList();
      // The storage is cast once here and reused for all three lookups.
      TAuditStorageUnit Storage; Storage /*local1*/ = (TAuditStorageUnit)Report.AppStorageUnit;
      try
      {
        if (AuditPrint.Units.AuditPrint.FillStringListFromFile(SL, "BusinessDescription.txt"))
        {
          System.String MemoString;
          // MemoString is reused for each field in turn, so every lookup is tested right after it
          // is read.
          MemoString = ((TStrMd /*class*/)Storage.ModelManager.GetModelWithAddress(BasicAddress + "/" +
            "descriptiontext-memo")).Value;
          if (SL.Count > 0)
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[0], MemoString);
          MemoString = ((TStrMd /*class*/)Storage.ModelManager.GetModelWithAddress(BasicAddress + "/" +
            "businessgoal-memo")).Value;
          // With a two-line caption file, only the first two memos can print and the
          // management-goal memo is dropped.
          if (SL.Count > 1)
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[1], MemoString);
          MemoString = ((TStrMd /*class*/)Storage.ModelManager.GetModelWithAddress(BasicAddress + "/" +
            "managementgoal-memo")).Value;
          if (SL.Count > 2)
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[2], MemoString);
          // Risk list after the three memos, inside the loaded-file branch.
          TPrintCompanyDescriptionBase.PrintRiskList(Self, BasicAddress, MvFormItemMd, Report);
        };
      }
      finally {
        // Releases the caption list on both normal and exceptional exit.
        SL /*local0*/.Free();
      };
      // Attachments print even when the caption file failed to load.
      Report.PrintAttachmentList(MvFormItemMd);
    }

    /// <inheritdoc/>
    public override void PrintBodyContent(System.String BasicAddress, TMvFormItemMd /*class*/ MvFormItemMd,
      TAuditMvPrintout /*class*/ Report) => PrintBodyContentToReport(this, BasicAddress, MvFormItemMd, Report);

    /// <summary>
    /// Only forwards its arguments to the base constructor.
    /// </summary>
    public TPrintBusinessDescription(System.String ReportName, BaseAppStorageUnit.TBaseAppStorageUnit /*class*/ AppStorageUnit,
      TMvFormItemMd /*class*/ MvFormItemMd, System.String FormAddress)
      : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
    { }
  }
}

namespace PrintCompanyDescriptionUnit
{
  /// <summary>
  /// Ägar- och ledningsbeskrivning
  /// </summary>
  [Elrevia.Delphi.TUnitName("PrintCompanyDescriptionUnit")]
  public class TPrintOwnerManagementDescription : TPrintCompanyDescriptionBase
  {

    internal static void /*procedure*/ PrintBodyContentToReport(TPrintOwnerManagementDescription /*class*/ Self, System.String BasicAddress,
      TMvFormItemMd /*class*/ MvFormItemMd, TAuditMvPrintout /*class*/ Report)
    {
      TStringList SL;
      SL /*local0*/ = new TStringList();
      try
      {
        if (AuditPrint.Units.AuditPrint.FillStringListFromFile(SL, "OwnerManagement.txt"))
        {
          System.String MemoString;
          // The storage is cast inline on every lookup rather than once; the result is the same
          // model manager.
          MemoString = ((TStrMd /*class*/)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.
            GetModelWithAddress(BasicAddress + "/" + "specialinterest-memo")).Value;
          if (SL.Count > 0)
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[0], MemoString);
          MemoString = ((TStrMd /*class*/)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.
            GetModelWithAddress(BasicAddress + "/" + "generalcondition-memo")).Value;
          // The second memo needs at least two caption lines, and it is skipped when empty.
          if (SL.Count > 1)
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[1], MemoString);
          // Risk list printed only when the caption file was loaded.
          TPrintCompanyDescriptionBase.PrintRiskList(Self, BasicAddress, MvFormItemMd, Report);
        };
      }
      finally {
        // Frees the caption list whatever happened in the try block.
        SL /*local0*/.Free();
      };
      // Attachments follow in every case that does not throw.
      Report.PrintAttachmentList(MvFormItemMd);
    }

    /// <inheritdoc/>
    public override void PrintBodyContent(System.String BasicAddress, TMvFormItemMd /*class*/ MvFormItemMd,
      TAuditMvPrintout /*class*/ Report) => PrintBodyContentToReport(this, BasicAddress, MvFormItemMd, Report);

    /// <summary>
    /// Forwards to the base constructor unchanged.
    /// </summary>
    public TPrintOwnerManagementDescription(System.String ReportName, BaseAppStorageUnit.TBaseAppStorageUnit /*class*/ AppStorageUnit,
      TMvFormItemMd /*class*/ MvFormItemMd, System.String FormAddress)
      : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
    { }
  }
}

namespace PrintCompanyDescriptionUnit
{
  /// <summary>
  /// Företagsbeskrivning
  /// </summary>
  [Elrevia.Delphi.TUnitName("PrintCompanyDescriptionUnit")]
  public class TPrintPlainCompanyDescription : TPrintCompanyDescriptionBase
  {

    internal static void /*procedure*/ PrintBodyContentToReport(TPrintPlainCompanyDescription /*class*/ Self, System.String BasicAddress,
      TMvFormItemMd /*class*/ MvFormItemMd, TAuditMvPrintout /*class*/ Report)
    {
      TStringList SL;
      SL /*local0*/ = new TStringList();
      try
      {
        // Failure to load this file leaves only the attachment list in the output.
        if (AuditPrint.Units.AuditPrint.FillStringListFromFile(SL, "CompanyDescriptionPlain.txt"))
        {
          System.String MemoString;
          MemoString = ((TStrMd /*class*/)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.
            GetModelWithAddress(BasicAddress + "/" + "descriptiontext-memo")).Value; // Memo
          // An empty memo or an empty caption file prints nothing here.
          if (SL.Count > 0)
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[0], MemoString);
          // Risk list follows the single memo.
          TPrintCompanyDescriptionBase.PrintRiskList(Self, BasicAddress, MvFormItemMd, Report);
        };
      }
      finally {
        // Frees the caption list in all cases.
        SL /*local0*/.Free();
      };
      // Printed after the finally block, regardless of the file result.
      Report.PrintAttachmentList(MvFormItemMd);
    }

    /// <inheritdoc/>
    public override void PrintBodyContent(System.String BasicAddress, TMvFormItemMd /*class*/ MvFormItemMd,
      TAuditMvPrintout /*class*/ Report) => PrintBodyContentToReport(this, BasicAddress, MvFormItemMd, Report);

    /// <summary>
    /// Forwards all arguments to the base constructor.
    /// </summary>
    public TPrintPlainCompanyDescription(System.String ReportName, BaseAppStorageUnit.TBaseAppStorageUnit /*class*/ AppStorageUnit,
      TMvFormItemMd /*class*/ MvFormItemMd, System.String FormAddress)
      : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
    { }
  }
}

namespace PrintCompanyDescriptionUnit
{
  /// <summary>
  /// Redovisningsprinciper
  /// </summary>
  [Elrevia.Delphi.TUnitName("PrintCompanyDescriptionUnit")]
  public class TPrintBookkeepingPrinciplesCompanyDescription : TPrintCompanyDescriptionBase
  {

    internal static void /*procedure*/ PrintBodyContentToReport(TPrintBookkeepingPrinciplesCompanyDescription /*class*/ Self,
      System.String BasicAddress, TMvFormItemMd /*class*/ MvFormItemMd, TAuditMvPrintout /*class*/ Report)
    {
      TStringList SL;
      SL /*local0*/ = new TStringList();
      // One cast, reused for all ten lookups.
      TAuditStorageUnit Storage; Storage /*local1*/ = (TAuditStorageUnit)Report.AppStorageUnit;
      try
      {
        // Each field needs its own caption index to exist, so all ten headings need at least 13
        // lines.
        if (AuditPrint.Units.AuditPrint.FillStringListFromFile(SL, "CompanyDescriptionBookkeepingPrinciples.txt"))
        {
          System.String Address, MemoString;
          // Address is rebuilt for each field, giving for example
          // "form/accounting-and-valuation-principles".
          Address = BasicAddress + "/" + "accounting-and-valuation-principles";
          MemoString = ((TStrMd /*class*/)Storage.ModelManager.GetModelWithAddress(Address)).Value; // Memo
          if (SL.Count > 0) // Redovisnings- och värderingsprinciper
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[0], MemoString);
          Address = BasicAddress + "/" + "special-legal-requirements";
          MemoString = ((TStrMd /*class*/)Storage.ModelManager.GetModelWithAddress(Address)).Value; // Memo
          // A 12-line file drops this memo (index 12) but still prints later fields with lower
          // indices.
          if (SL.Count > 12) // Särskilda lagkrav
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[12], MemoString);
          Address = BasicAddress + "/" + "accounting-issues";
          MemoString = ((TStrMd /*class*/)Storage.ModelManager.GetModelWithAddress(Address)).Value; // Memo
          // Uses caption index 11 even though it prints third.
          if (SL.Count > 11) // Redovisningsfrågor
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[11], MemoString);
          Address = BasicAddress + "/" + "related-parties";
          MemoString = ((TStrMd /*class*/)Storage.ModelManager.GetModelWithAddress(Address)).Value; // Memo
          if (SL.Count > 1) // Närstående
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[1], MemoString);
          Address = BasicAddress + "/" + "accounting-estimates";
          MemoString = ((TStrMd /*class*/)Storage.ModelManager.GetModelWithAddress(Address)).Value; // Memo
          if (SL.Count > 7) // Redovisningsmässiga uppskattningar
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[7], MemoString);
          Address = BasicAddress + "/" + "unusual-transactions";
          MemoString = ((TStrMd /*class*/)Storage.ModelManager.GetModelWithAddress(Address)).Value; // Memo
          if (SL.Count > 9) // Ovanliga transaktioner
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[9], MemoString);
          Address = BasicAddress + "/" + "tax-issues";
          MemoString = ((TStrMd /*class*/)Storage.ModelManager.GetModelWithAddress(Address)).Value; // Memo
          if (SL.Count > 3) // Skatterisker
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[3], MemoString);
          Address = BasicAddress + "/" + "charge-issues";
          MemoString = ((TStrMd /*class*/)Storage.ModelManager.GetModelWithAddress(Address)).Value; // Memo
          if (SL.Count > 4) // Löneavgifter
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[4], MemoString);
          Address = BasicAddress + "/" + "audit-related-challenges";
          MemoString = ((TStrMd /*class*/)Storage.ModelManager.GetModelWithAddress(Address)).Value; // Memo
          if (SL.Count > 5) // Granskningsmässiga utmaningar
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[5], MemoString);
          Address = BasicAddress + "/" + "conclusion";
          MemoString = ((TStrMd /*class*/)Storage.ModelManager.GetModelWithAddress(Address)).Value; // Memo
          if (SL.Count > 6) // Sammanfattning
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[6], MemoString);
          // Risk list after all ten memos.
          TPrintCompanyDescriptionBase.PrintRiskList(Self, BasicAddress, MvFormItemMd, Report);
        };
      }
      finally {
        // Frees the caption list on every exit path.
        SL.Free();
      };
      // Attachments print whether or not the caption file loaded.
      Report.PrintAttachmentList(MvFormItemMd);
    }

    /// <inheritdoc/>
    public override void PrintBodyContent(System.String BasicAddress, TMvFormItemMd /*class*/ MvFormItemMd,
      TAuditMvPrintout /*class*/ Report) => PrintBodyContentToReport(this, BasicAddress, MvFormItemMd, Report);

    /// <summary>
    /// Adds no state and only calls the base constructor.
    /// </summary>
    public TPrintBookkeepingPrinciplesCompanyDescription(System.String ReportName,
      BaseAppStorageUnit.TBaseAppStorageUnit /*class*/ AppStorageUnit, TMvFormItemMd /*class*/ MvFormItemMd,
      System.String FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
    { }
  }
}

namespace PrintCompanyDescriptionUnit
{
  /// <summary>
  /// Informationssystem
  /// </summary>
  [Elrevia.Delphi.TUnitName("PrintCompanyDescriptionUnit")]
  public class TPrintInformationSystemCompanyDescription : TPrintCompanyDescriptionBase
  {

    internal static void /*procedure*/ PrintBodyContentToReport(TPrintInformationSystemCompanyDescription /*class*/ Self,
      System.String BasicAddress, TMvFormItemMd /*class*/ MvFormItemMd, TAuditMvPrintout /*class*/ Report)
    {
      TStringList SL;
      SL /*local0*/ = new TStringList();
      // This storage cast is reused for every grid and memo lookup below.
      TAuditStorageUnit Storage; Storage /*local1*/ = (TAuditStorageUnit)Report.AppStorageUnit;
      try
      {
        if (AuditPrint.Units.AuditPrint.FillStringListFromFile(SL, "CompanyDescriptionInformationSystem.txt"))
        {
          // GridMd and Caption are reused later for the applications grid.
          TGridMd GridMd;
          TColMd Caption;
          TColMd Answer;
          System.String MemoString;
          System.String Place;
          int Index;

          // Företagets informationssystem 
          GridMd /*local3*/ = (TGridMd)Storage.ModelManager.GetModelWithAddress(BasicAddress + "/" +
            "checklist");
          // The caption and answer columns are read from the checklist grid by relative address;
          // both are cast to TColMd.
          Caption /*local4*/ = (TColMd)GridMd.GetModelWithAddress("caption");
          Answer /*local5*/ = (TColMd)GridMd.GetModelWithAddress("answer");
          // When the answer column is empty, both the heading and the table are skipped.
          if (!Answer.IsEmptyColumn())
          {
            if (SL.Count > 0) Report.TextPrint(SL[0], 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faSubHeading1),
              TTabAlignment.taNone);
            // Adds rxSpace6 spacing between the heading and the table.
            Report.NewRow(TRowSpacing.rxSpace6);
            // Prints the caption and answer columns for every row of the grid, passing null as the
            // third column.
            Report.PrintQuestionYesNoCommentTable(Caption, Answer, null, GridMd.RowCount());
          };
          // AnsiSameText compares without case, so "nor" also matches.
          if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(Storage.LocalLanguage, "NOR"))
          {
            // Place starts empty and Index at 1; both are passed by ref and may be changed by the
            // call.
            Place = "";
            Index = 1;
            // Whatever text this call leaves in Place is printed next.
            MvCompanyDescriptionUnit.TInformationSystemCompanyDescriptionModel.IsDisabledRow(MvCompanyDescriptionUnit.TInformationSystemCompanyDescriptionModel.CompanyDescriptionForm.InformationSystemRow, Report.AppStorageUnit, 1, ref Place, ref Index);
            // Unlike the other memos, this one has no caption and no emptiness check; its tags are
            // stripped first.
            Report.PrintMemo("", StripFormattingTags(Place));
          }
          // Revisorsmemo
          MemoString = ((TStrMd /*class*/)Storage.ModelManager.
            GetModelWithAddress(BasicAddress + "/" + "auditor-memo")).Value;
          if (SL.Count > 1)
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[1], MemoString);

          // Applikationer
          if (SL.Count > 2) Report.TextPrint(SL[2], 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faSubHeading1),
            TTabAlignment.taNone);
          Report.NewRow(TRowSpacing.rxSpace6);
          // The applications grid replaces the checklist grid in GridMd, and its "application"
          // column replaces Caption.
          GridMd = (TGridMd /*class*/)Storage.ModelManager.GetModelWithAddress(BasicAddress + "/" + "applications");
          Caption = (TColMd /*class*/)GridMd.GetModelWithAddress("application");
          if ((SL.Count > 3) && !Caption.IsEmptyColumn())
            Report.PrintColumn(SL[3], Caption, GridMd.RowCount());

          // Systemansvarig (IT-ansvarig) memo
          MemoString = ((TStrMd /*class*/)Storage.ModelManager.
            GetModelWithAddress(BasicAddress + "/" + "systemmanager-memo")).Value;
          if (SL.Count > 4)
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[4], MemoString);

          // Hårdvarumiljö memo
          MemoString = ((TStrMd /*class*/)Storage.ModelManager.
            GetModelWithAddress(BasicAddress + "/" + "hardware-memo")).Value;
          if (SL.Count > 5)
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[5], MemoString);

          // Operativsystem memo
          MemoString = ((TStrMd /*class*/)Storage.ModelManager.
            GetModelWithAddress(BasicAddress + "/" + "operatingsystem-memo")).Value;
          if (SL.Count > 6)
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[6], MemoString);

          // Förändringar och uppdateringar memo
          MemoString = ((TStrMd /*class*/)Storage.ModelManager.
            GetModelWithAddress(BasicAddress + "/" + "changesandupdates-memo")).Value;
          if (SL.Count > 7)
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[7], MemoString);

          // Ingång/inpassering memo
          MemoString = ((TStrMd /*class*/)Storage.ModelManager.
            GetModelWithAddress(BasicAddress + "/" + "admission-memo")).Value;
          if (SL.Count > 8)
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[8], MemoString);

          // Backup memo
          MemoString = ((TStrMd /*class*/)Storage.ModelManager.
            GetModelWithAddress(BasicAddress + "/" + "backup-memo")).Value;
          if (SL.Count > 9)
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[9], MemoString);

          // Sammanfattning
          MemoString = ((TStrMd /*class*/)Storage.ModelManager.
            GetModelWithAddress(BasicAddress + "/" + "summary-memo")).Value;
          if (SL.Count > 10)
            if (!string.IsNullOrEmpty(MemoString)) Report.PrintMemo(SL[10], MemoString);

          // Risk list after all information-system fields.
          TPrintCompanyDescriptionBase.PrintRiskList(Self, BasicAddress, MvFormItemMd, Report);
        };
      }
      finally {
        // Frees the caption list on every path.
        SL /*local0*/.Free();
      };
      // Attachments print regardless of the file load result.
      Report.PrintAttachmentList(MvFormItemMd);
    }

    /// <inheritdoc/>
    public override void PrintBodyContent(System.String BasicAddress, TMvFormItemMd /*class*/ MvFormItemMd,
      TAuditMvPrintout /*class*/ Report) => PrintBodyContentToReport(this, BasicAddress, MvFormItemMd, Report);

    /// <summary>
    /// Forwards to the base constructor.
    /// </summary>
    public TPrintInformationSystemCompanyDescription(System.String ReportName,
      BaseAppStorageUnit.TBaseAppStorageUnit /*class*/ AppStorageUnit, TMvFormItemMd /*class*/ MvFormItemMd,
      System.String FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
    { }
    /// <summary>
    /// Removes bold and italic tags and turns line-break tags into CRLF; for example
    /// "&lt;b&gt;A&lt;/b&gt;&lt;br&gt;B" becomes "A\r\nB".
    /// </summary>
    private static string StripFormattingTags(string S)
    {
      // A null input becomes an empty string, so the method never returns null.
      S = (S ?? "").Replace("<b>", "");
      S = S.Replace("</b>", "");
      S = S.Replace("<i>", "");
      S = S.Replace("</i>", "");
      // string.Replace is ordinal and case-sensitive, so upper-case tags such as "<BR>" are left
      // as they are.
      S = S.Replace("<br>", "\r\n");
      return S;
    }
  }
}
