/*
 * Prints one settings page of the audit report as rows of fixed-position text. PrintBodyContent
 * hands off to the static PrintBodyContentToReport. That method fetches the report document model
 * at BasicAddress, derives a company type from it, and prints headings, marks and text fields,
 * with the company type deciding which blocks appear. Marks are read from boolean models and free
 * text from string models, both looked up under BasicAddress by the private helpers, and the
 * signer grid closes the page. The helpers share one state value holding the report and base
 * address, passed by ref.
 */
namespace PrintAuditReportSettingsSveUnit
{
  using System;
  using System.Windows.Forms;
  using Elrevia.Vcl;
  using Elrevia.Delphi;
  using MvModelUnit;
  using AuditPrint;
  using ReportTypesUnit;
  using AuditReportSveDocumentUnit;
  using AuditReportSveFrameUnit;

  /// <summary>Settings for the audit report</summary>
  [TUnitName("PrintAuditReportSettingsSveUnit")]
  public partial class TPrintAuditReportSettingsSve : AuditPrint.TAuditMvPrintout
  {
    ///<summary> Prints the contents of the body for the report. This is a string with "hard" coded formating. </summary>
    internal static void PrintBodyContentToReport(ReportSveSelf Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
    {
      // lState carries the report and base address to every helper as one ref argument. As a local
      // struct it must be fully assigned before it is first passed by ref, so both assignments
      // below have to stay ahead of any PrintMark or GetText call.
      AuditReportSettingsPrintState lState;
      lState.Report = Report;
      lState.BasicAddress = BasicAddress;
      int _li_;
      MvModelUnit.TGridMd _lGridMd_ = default(MvModelUnit.TGridMd);
      AuditReportSveDocumentUnit.TMvAuditReportSveModel _PrintDocument_ = default(AuditReportSveDocumentUnit.TMvAuditReportSveModel);
      AuditReportSveDocumentUnit.TRbCompanyType lCompanyType = default(AuditReportSveDocumentUnit.TRbCompanyType);

      // The model at BasicAddress is cast to the report document type, so any other model type
      // there throws InvalidCastException before anything is printed.
      _PrintDocument_ =
      ((AuditReportSveDocumentUnit.TMvAuditReportSveModel)(lState.Report.ModelManager.GetModelWithAddress(lState.BasicAddress)));
      // Every conditional block below tests this one value, so the printed layout depends entirely
      // on what GetCompanyType returns for the factory's company template and this document.
      lCompanyType = TAuditReportSveFrame.GetCompanyType(TAuditReportSveFrame.AuditReportSveFrameFactory.CompanyTemplate, _PrintDocument_);
      // Each row is built from TextPrint calls at a left position (here 0) and closed by NewRow;
      // two NewRow calls in succession, as after the company type, leave a blank line.
      lState.Report.TextPrint("F" + Convert.ToChar(246) + "retagsform:", 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afsBold), TTabAlignment.taLeft);
      lState.Report.NewRow(default(TRowSpacing));
      // The company type is printed as text through CompanyTypeToStr with the report lookup, on
      // the row under the bold heading.
      lState.Report.TextPrint(TMvAuditReportSveModel.CompanyTypeToStr(TMvAuditReportSveModel.AuditReportContext.AuditReportLookup, lCompanyType), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afsAuditDefaultSize), TTabAlignment.taLeft);
      lState.Report.NewRow(default(TRowSpacing));
      lState.Report.NewRow(default(TRowSpacing));
      lState.Report.TextPrint("Justering av inneh" + Convert.ToChar(229) + "ll", 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afsBold), TTabAlignment.taLeft);
      lState.Report.NewRow(default(TRowSpacing));
      // This pair shares one address and one row: PrintMark keeps the row open (NewRow false) and
      // the inverted mark at 50 closes it. With the model true the row reads X at 0 and blank at
      // 50; with false, or with no boolean model at the address, the X moves to 50.
      PrintMark(ref lState, "author-singular", 0, "Jag", false);
      PrintInvertedMark(ref lState, "author-singular", 50, "Vi", true);
      // The range bounds are the company types the audit report page (TAuditReportSveFrame) bounds
      // the same choices with; the printout named another version's (ctEK, ctEF, ctHF, ctFL, ctXX).
      // Half-open range test on the enum's byte order: true only for types from ctST_ar up to, but
      // not including, ctRT_fors. Reordering the enum changes which forms get this section.
      if ((!(((byte)lCompanyType) < ((byte)AuditReportSveDocumentUnit.TRbCompanyType.ctST_ar) || ((byte)lCompanyType) >= ((byte)AuditReportSveDocumentUnit.TRbCompanyType.ctRT_fors))))
      {
        // Same pairing as the author row, on the board address, so exactly one of the two
        // positions carries the X.
        PrintMark(ref lState, "the-board", 0, "Styrelsen", false);
        PrintInvertedMark(ref lState, "the-board", 50, "F" + Convert.ToChar(246) + "rvaltaren", true);
      }
      // Types from ctAB up to, but not including, ctHB get the profit/loss choice; the same range
      // also controls the CEO line further down.
      if ((!(((byte)lCompanyType) < ((byte)AuditReportSveDocumentUnit.TRbCompanyType.ctAB) || ((byte)lCompanyType) >= ((byte)AuditReportSveDocumentUnit.TRbCompanyType.ctHB))))
      {
        // Profit pair: the X shows at 0 when the model is true and at 50 otherwise.
        PrintMark(ref lState, "made-profit", 0, "Vinsten disp.", false);
        PrintInvertedMark(ref lState, "made-profit", 50, "F" + Convert.ToChar(246) + "rlusten beh.", true);
      }
      // Only ctAB gets the two dividend rows, and each one ends its own row.
      if (lCompanyType == AuditReportSveDocumentUnit.TRbCompanyType.ctAB)
      {
        PrintMark(ref lState, "proposes-dividend", 0, "Styrelsen f" + Convert.ToChar(246) + "resl" + Convert.ToChar(229) + "r vinstutdelning (ISA)", true);
        PrintMark(ref lState, "articles-of-association-contain-dividends", 0, "Bolagsordningen inneh" + Convert.ToChar(229) + "ller stadganden om vinstutdelning (ISA)", true);
      }
      // A blank row separates the paired choices from the single checkboxes below.
      lState.Report.NewRow(default(TRowSpacing));
      if ((!(((byte)lCompanyType) < ((byte)AuditReportSveDocumentUnit.TRbCompanyType.ctAB) || ((byte)lCompanyType) >= ((byte)AuditReportSveDocumentUnit.TRbCompanyType.ctHB))))
      {
        PrintMark(ref lState, "CEO", 0, "VD", true);
      }
      // Union of the ctAB..ctHB range and the ctST_ar..ctRT_fors range, so one-member is offered for both
      // groups.
      if ((!(((byte)lCompanyType) < ((byte)AuditReportSveDocumentUnit.TRbCompanyType.ctAB) || ((byte)lCompanyType) >= ((byte)AuditReportSveDocumentUnit.TRbCompanyType.ctHB))) || (!(((byte)lCompanyType) < ((byte)AuditReportSveDocumentUnit.TRbCompanyType.ctST_ar) || ((byte)lCompanyType) >= ((byte)AuditReportSveDocumentUnit.TRbCompanyType.ctRT_fors))))
      {
        PrintMark(ref lState, "one-member", 0, "En ledamot", true);
      }
      // Printed for every company type, outside any range test.
      PrintMark(ref lState, "firm-is-elected-auditor", 0, "Byr" + Convert.ToChar(229) + "n " + Convert.ToChar(228) + "r vald revisor", true);
      // This range runs up to ctST_bokslut rather than ctHB, so it covers more types than the profit and
      // CEO sections.
      if ((!(((byte)lCompanyType) < ((byte)AuditReportSveDocumentUnit.TRbCompanyType.ctAB) || ((byte)lCompanyType) >= ((byte)AuditReportSveDocumentUnit.TRbCompanyType.ctST_bokslut)))) 
      {
        PrintMark(ref lState, "parent-company", 0, "Moderbolag", true);
      }
      if (lCompanyType == AuditReportSveDocumentUnit.TRbCompanyType.ctAB)
      {
        PrintMark(ref lState, "list-ABL-21-10", 0, "F" + Convert.ToChar(246) + "rteckning enl. ABL 21:10", true);
      }
      // Either ctAB..ctST_bokslut or ctRT_fors..ctBost; the free-text page and date fields are indented 6 so they
      // line up with the checkbox text.
      if ((!(((byte)lCompanyType) < ((byte)AuditReportSveDocumentUnit.TRbCompanyType.ctAB) || ((byte)lCompanyType) >= ((byte)AuditReportSveDocumentUnit.TRbCompanyType.ctST_bokslut)))
         || (!(((byte)lCompanyType) < ((byte)AuditReportSveDocumentUnit.TRbCompanyType.ctRT_fors) || ((byte)lCompanyType) >= ((byte)AuditReportSveDocumentUnit.TRbCompanyType.ctBost))))
      {
        PrintMark(ref lState, "cash-flow-statement-in-annual-report", 0, "Kassafl" + Convert.ToChar(246) + "desanalys ing" + Convert.ToChar(229) + "r i " + Convert.ToChar(229) + "rsredovisningen (ISA)", true);
        PrintMark(ref lState, "annual-report-in-printed-version", 0, "" + Convert.ToChar(197) + "rsredovisningen ing" + Convert.ToChar(229) + "r i tryckt version p" + Convert.ToChar(229) + " sidorna (ISA)", true);
        // GetText yields an empty string when no string model exists, so the page and date rows
        // still print, just without a value.
        lState.Report.TextPrint(GetText(ref lState, "print-pages"), 6.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afsAuditDefaultSize), TTabAlignment.taLeft);
        lState.Report.NewRow(default(TRowSpacing));
        lState.Report.TextPrint(GetText(ref lState, "date-of-auditors-report-last-year"), 6.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afsAuditDefaultSize), TTabAlignment.taLeft);
        lState.Report.NewRow(default(TRowSpacing));
      }
      // ctAB is tested on its own and joined with the ctHB..ctST_ar range.
      if (lCompanyType == AuditReportSveDocumentUnit.TRbCompanyType.ctAB || (!(((byte)lCompanyType) < ((byte)AuditReportSveDocumentUnit.TRbCompanyType.ctHB) || ((byte)lCompanyType) >= ((byte)AuditReportSveDocumentUnit.TRbCompanyType.ctST_ar))))
      {
        PrintMark(ref lState, "annual-report-was-not-revised-last", 0, "" + Convert.ToChar(197) + "rsredovisningen reviderades inte f" + Convert.ToChar(246) + "reg" + Convert.ToChar(229) + "ende " + Convert.ToChar(229) + "r (ISA)", true);
        lState.Report.NewRow(default(TRowSpacing));
      }
      if ((!(((byte)lCompanyType) < ((byte)AuditReportSveDocumentUnit.TRbCompanyType.ctRT_fors) || ((byte)lCompanyType) >= ((byte)AuditReportSveDocumentUnit.TRbCompanyType.ctBost))))
      {
        // The label at 6 and the value at 50 share one row. The fixed suffix is appended even when
        // GetText returns empty.
        PrintMark(ref lState, "other-committee", 0, "Annan n" + Convert.ToChar(228) + "mnd i det reg. trossamfundet", true);
        lState.Report.TextPrint("N" + Convert.ToChar(228) + "mnd:", 6.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afsAuditDefaultSize), TTabAlignment.taLeft);
        lState.Report.TextPrint(GetText(ref lState, "committee") + "- n" + Convert.ToChar(228) + "mnden/s", 50.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afsAuditDefaultSize), TTabAlignment.taLeft);
        lState.Report.NewRow(default(TRowSpacing));
      }
      if ((!(((byte)lCompanyType) < ((byte)AuditReportSveDocumentUnit.TRbCompanyType.ctST_ar) || ((byte)lCompanyType) >= ((byte)AuditReportSveDocumentUnit.TRbCompanyType.ctRT_fors))))
      {
        PrintMark(ref lState, "regulations", 0, "F" + Convert.ToChar(246) + "reskrifter i stiftelsef" + Convert.ToChar(246) + "rordnandet", true);
        // The long text is printed from position 6 to the bound GlueToRightMargin returns, through
        // LongTextPrint rather than a single TextPrint.
        lState.Report.LongTextPrint(GetText(ref lState, "regulation-text"), 6.0, lState.Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afsAuditDefaultSize));
        lState.Report.NewRow(default(TRowSpacing));
      }
      // From here on the signature block prints for every company type.
      lState.Report.NewRow(default(TRowSpacing));
      lState.Report.TextPrint("Underskrift", 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afsBold), TTabAlignment.taLeft);
      lState.Report.NewRow(default(TRowSpacing));
      lState.Report.TextPrint("Ort:", 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afsAuditDefaultSize), TTabAlignment.taLeft);
      lState.Report.TextPrint(GetText(ref lState, "sign-place"), 50.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afsAuditDefaultSize), TTabAlignment.taLeft);
      lState.Report.NewRow(default(TRowSpacing));
      lState.Report.TextPrint("Datum:", 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afsAuditDefaultSize), TTabAlignment.taLeft);
      lState.Report.TextPrint(GetText(ref lState, "sign-date"), 50.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afsAuditDefaultSize), TTabAlignment.taLeft);
      lState.Report.NewRow(default(TRowSpacing));
      lState.Report.NewRow(default(TRowSpacing));
      lState.Report.TextPrint("F" + Convert.ToChar(246) + "r underskrift:", 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afsBold), TTabAlignment.taLeft);
      lState.Report.NewRow(default(TRowSpacing));
      // Column headers at 0, 50 and 100 line up with grid cells 0, 1 and 2, which are printed for
      // each signer below.
      lState.Report.TextPrint("F" + Convert.ToChar(246) + "rnamn", 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afsBold), TTabAlignment.taLeft);
      lState.Report.TextPrint("Efternamn", 50.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afsBold), TTabAlignment.taLeft);
      lState.Report.TextPrint("Revisors titel", 100.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afsBold), TTabAlignment.taLeft);
      lState.Report.NewRow(default(TRowSpacing));
      // The signer list is fetched as a grid model; a model of another type at that address throws
      // InvalidCastException.
      _lGridMd_ = ((MvModelUnit.TGridMd)(lState.Report.ModelManager.GetModelWithAddress(new TAddress(lState.BasicAddress, "signer-list", TAddress.AddressFlags.apmAtEnd))));
      int _stop0_ = default(int);
      // The loop runs _li_ from 0 to RowCount-1. With no rows, _stop0_ is -1 and the if skips the
      // do-while entirely. With 3 rows, _stop0_ is 2 and the body runs for 0, 1 and 2; the exit
      // test compares before incrementing, so it stops after row 2.
      _li_ = 0; _stop0_ = _lGridMd_.RowCount() - 1;
      if (_li_ <= _stop0_)
        do
        {
          // Each cell read is cast to a string model, so columns 0 to 2 of every signer row must
          // hold string models.
          lState.Report.TextPrint((
          ((MvModelUnit.TStrMd)(_lGridMd_.GetCell(0, _li_))).Value), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afsAuditDefaultSize), TTabAlignment.taLeft);
          lState.Report.TextPrint((
          ((MvModelUnit.TStrMd)(_lGridMd_.GetCell(1, _li_))).Value), 50.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afsAuditDefaultSize), TTabAlignment.taLeft);
          lState.Report.TextPrint((
          ((MvModelUnit.TStrMd)(_lGridMd_.GetCell(2, _li_))).Value), 100.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afsAuditDefaultSize), TTabAlignment.taLeft);
          lState.Report.NewRow(default(TRowSpacing));
        } while (_li_++ != _stop0_);
    }

    /// <summary>
    /// Overrides the base printout's body printing and passes the shared ReportSveSelf.Instance and
    /// all arguments on to the static worker.
    /// </summary>
    public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
    {
      PrintBodyContentToReport(ReportSveSelf.Instance, BasicAddress, MvFormItemMd, Report);
    }

    /// <summary>
    /// Adds no state; all arguments go to the base printout constructor.
    /// </summary>
    public TPrintAuditReportSettingsSve(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
    {
    }

    /// <summary> Prints an "X" mark (or a blank) for the boolean model at Addr, followed by the text. </summary>
    private static void PrintMarkedText(ref AuditReportSettingsPrintState lState, bool InvertOn, string Addr, int LeftPos, string Text, bool NewRow)
    {
      // Addr is resolved relative to BasicAddress through a TAddress built with apmAtEnd, the same
      // lookup GetText uses.
      ModelNode lModel = lState.Report.ModelManager.GetModelWithAddress(new TAddress(lState.BasicAddress, Addr, TAddress.AddressFlags.apmAtEnd));
      // A missing model, or one that is not a TBoolMd, counts as unchecked rather than throwing.
      bool lChecked = (lModel is MvModelUnit.TBoolMd) && ((MvModelUnit.TBoolMd)(lModel)).Value;
      // Inversion is applied after that default, so an inverted mark on a missing model prints X.
      if (InvertOn)
        lChecked = !lChecked;
      string lMark = Elrevia.Vcl.Units.StrUtils.IfThen(lChecked, "X", " ");
      lState.Report.TextPrint(lMark, LeftPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afsAuditDefaultSize), TTabAlignment.taLeft);
      // The label always sits 6 positions right of its mark; for example, a mark at 50 has its
      // text at 56.
      lState.Report.TextPrint(Text, LeftPos + 6, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afsAuditDefaultSize), TTabAlignment.taLeft);
      // Passing false leaves the row open so a second mark can follow on the same row, as the
      // paired choices do.
      if (NewRow)
        lState.Report.NewRow(default(TRowSpacing));
    }

    /// <summary>
    /// Prints the opposite of the boolean model and serves as the right-hand half of a paired
    /// choice.
    /// </summary>
    private static void PrintInvertedMark(ref AuditReportSettingsPrintState lState, string Addr, int LeftPos, string Text, bool NewRow = true)
    {
      PrintMarkedText(ref lState, true, Addr, LeftPos, Text, NewRow);
    }

    /// <summary>
    /// Prints the boolean model as it is; NewRow defaults to true, so each call ends its row unless
    /// told otherwise.
    /// </summary>
    private static void PrintMark(ref AuditReportSettingsPrintState lState, string Addr, int LeftPos, string Text, bool NewRow = true)
    {
      PrintMarkedText(ref lState, false, Addr, LeftPos, Text, NewRow);
    }

    /// <summary>
    /// Returns the string model's value, or an empty string when the address holds no string model,
    /// so callers can always print the result.
    /// </summary>
    private static string GetText(ref AuditReportSettingsPrintState lState, string Addr)
    {
      ModelNode lModel = lState.Report.ModelManager.GetModelWithAddress(new TAddress(lState.BasicAddress, Addr, TAddress.AddressFlags.apmAtEnd));
      if (lModel is MvModelUnit.TStrMd)
        return ((MvModelUnit.TStrMd)(lModel)).Value;
      else
        return "";
    }
  }
}
