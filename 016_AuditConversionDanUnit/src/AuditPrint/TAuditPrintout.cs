/*
 * Renders audit report pages on top of a base report class: a page header, a footer with print
 * date and time, and reusable body blocks such as gray headlines with signature lines, help text,
 * memos, attachment lists, question and action tables, checklists, boxed columns and grids. The
 * full constructor loads settings for the concrete report type; their Options flags gate most
 * blocks, and their margins and fonts are copied into the report before printing. Each block
 * issues TextPrint calls at horizontal positions and then NewRow, often passing a row frame whose
 * cells carry end positions, borders and gray fill. Long text is split with LongTextSplit, and
 * split lines, frames and string lists are freed in finally blocks. Static helpers set border
 * patterns so that stacked rows join into one box.
 */
namespace AuditPrint
{
    public partial class TAuditPrintout : CyveviaReportUnit.TCyveviaReport
    {
        /// <summary>
        /// Border sets for row-frame cells; each name lists the edges it includes, and NoBorders is
        /// the empty set. The code below mostly gives a cell its left edge and only the last cell
        /// its right edge, so neighbouring cells share one vertical line.
        /// </summary>
        private const FrameTypesUnit.TBorderSet NoBorders = 0;
        private const FrameTypesUnit.TBorderSet LeftBorder = FrameTypesUnit.TBorderSet.brLeft;
        private const FrameTypesUnit.TBorderSet TopBorder = FrameTypesUnit.TBorderSet.brTop;
        private const FrameTypesUnit.TBorderSet BottomBorder = FrameTypesUnit.TBorderSet.brBottom;
        private const FrameTypesUnit.TBorderSet LeftTopBorders = FrameTypesUnit.TBorderSet.brLeft | FrameTypesUnit.TBorderSet.brTop;
        private const FrameTypesUnit.TBorderSet LeftRightBorders = FrameTypesUnit.TBorderSet.brLeft | FrameTypesUnit.TBorderSet.brRight;
        private const FrameTypesUnit.TBorderSet LeftTopRightBorders = FrameTypesUnit.TBorderSet.brLeft | FrameTypesUnit.TBorderSet.brTop | FrameTypesUnit.TBorderSet.brRight;
        private const FrameTypesUnit.TBorderSet LeftBottomBorders = FrameTypesUnit.TBorderSet.brLeft | FrameTypesUnit.TBorderSet.brBottom;
        private const FrameTypesUnit.TBorderSet LeftTopBottomBorders = FrameTypesUnit.TBorderSet.brLeft | FrameTypesUnit.TBorderSet.brTop | FrameTypesUnit.TBorderSet.brBottom;
        private const FrameTypesUnit.TBorderSet LeftRightBottomBorders = FrameTypesUnit.TBorderSet.brLeft | FrameTypesUnit.TBorderSet.brRight | FrameTypesUnit.TBorderSet.brBottom;
        private const FrameTypesUnit.TBorderSet AllBorders = FrameTypesUnit.TBorderSet.brLeft | FrameTypesUnit.TBorderSet.brTop | FrameTypesUnit.TBorderSet.brRight | FrameTypesUnit.TBorderSet.brBottom;

        /// <summary>
        /// Storage unit passed to the full constructor. The company, client and financial-year
        /// lookups in the headers read from it, and GetMM reaches the model manager through it. It
        /// stays null with the short constructor.
        /// </summary>
        internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
        /// <summary>
        /// Settings fetched for the concrete report type. Their Options flags gate the header,
        /// footer, help text, attachment list and empty sections. The short constructor leaves this
        /// null, which Footer and InitializeBeforePrint check for.
        /// </summary>
        internal IAuditPrintSettings FSettings;
        /// <summary>
        /// Caption printed in the third caption row of the signer header.
        /// </summary>
        internal string FHeaderGroupText;
        /// <summary>
        /// Name printed in the last row of the signer header, or in large font by
        /// HeaderWithoutSigners, and returned by ReportName. Only the full constructor sets it.
        /// </summary>
        internal string FReportName;

        /// <summary>
        /// Casts the storage unit to the audit storage type to read its model manager. Returns null
        /// when no storage unit was supplied.
        /// </summary>
        internal MvModelUnit.TModelManager GetMM()
        {
            if (FAppStorageUnit != null)
                return (FAppStorageUnit as AuditStorageUnit.TAuditStorageUnit).ModelManager;
            return null;
        }

        /// <summary>
        /// Prints the base header and then, only when apoPrintHeader is set, a three-column box
        /// built from three caption/value row pairs. Caption rows draw top edges and end with
        /// single spacing. Value rows draw side edges and end with custom spacing 16. The last
        /// value row closes the box with bottom edges. Cell 0 holds customer data, cell 1 the
        /// optional signer captions and hook output, and cell 2 the index, page number and
        /// financial year. A frameless gap of 6 follows the box.
        /// </summary>
        protected internal void HeaderWithSigners(int aPage)
        {
            base.Header(aPage);
            if ((FSettings.Options & TAuditPrintOptions.apoPrintHeader) != 0)
            {
                // Decides whether the middle cell carries signer captions and side edges. When it
                // is false, SelectBorders gives that cell only its top or bottom edge.
                bool showSigners = (FSettings.Options & TAuditPrintOptions.apoPrintApprovedAndSignature) != 0;
                // One frame is reconfigured before every NewRow of the box and is freed in finally
                // even if printing throws.
                CyveviaRowFrameUnit.TCyveviaRowFrame rowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
                try
                {
                    rowFrame.Columns = 3;
                    // Cell ends are laid out leftwards from the right margin: cell 2 is 20 wide,
                    // cell 1 is 45 wide and cell 0 takes the rest. With the margin at 180, the
                    // cells end at 115, 160 and 180. The signer captions then land at 116 and 142,
                    // and the cell-2 captions start at 161.
                    rowFrame.get_Cells(2).EndPosition = GlueToRightMargin();
                    rowFrame.get_Cells(1).EndPosition = rowFrame.get_Cells(2).EndPosition - 20;
                    rowFrame.get_Cells(0).EndPosition = rowFrame.get_Cells(1).EndPosition - 45;

                    // First caption row: the top edges on every cell open the box.
                    rowFrame.get_Cells(0).Borders = LeftTopRightBorders;
                    rowFrame.get_Cells(1).Borders = SelectBorders(showSigners, LeftTopRightBorders, TopBorder);
                    rowFrame.get_Cells(2).Borders = LeftTopRightBorders;
                    TextPrint("", 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeaderCaption), ReportTypesUnit.TTabAlignment.taLeft);
                    // PrintSignerCaptions prints the caption pair in the middle cell only when
                    // showSigners is true.
                    PrintSignerCaptions(rowFrame, showSigners, "Udført af:", "Dato:");
                    // Adding 1 to the middle cell's end puts the caption just inside the right
                    // cell.
                    TextPrint("Indeks", rowFrame.get_Cells(1).EndPosition + 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeaderCaption), ReportTypesUnit.TTabAlignment.taLeft);
                    NewRow(ReportTypesUnit.TRowSpacing.rsSingle, rowFrame);

                    // Value row: side edges only, so this row merges with the caption row above
                    // into one cell per column.
                    rowFrame.get_Cells(0).Borders = LeftRightBorders;
                    rowFrame.get_Cells(1).Borders = SelectBorders(showSigners, LeftRightBorders, NoBorders);
                    rowFrame.get_Cells(2).Borders = LeftRightBorders;
                    // First entry of the global customer info, printed in bold at the start of
                    // cell 0.
                    TextPrint(CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo.get_Info(0), 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                    // Hook for the middle cell of this value row; the base version prints nothing.
                    PrintCreatedBy(rowFrame);
                    NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 16, rowFrame);

                    rowFrame.get_Cells(0).Borders = LeftTopRightBorders;
                    rowFrame.get_Cells(1).Borders = SelectBorders(showSigners, LeftTopRightBorders, TopBorder);
                    rowFrame.get_Cells(2).Borders = LeftTopRightBorders;
                    TextPrint("Kunde: ", 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeaderCaption), ReportTypesUnit.TTabAlignment.taLeft);
                    TextPrint("Orgnr.", 30, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeaderCaption), ReportTypesUnit.TTabAlignment.taLeft);
                    // The company id and client number come from the storage unit. They are placed
                    // at fixed offsets (30 to 80) from the row start, not at offsets from the
                    // margin.
                    TextPrint(CompDataUnit.TCompData.GetCompanyIdNo(FAppStorageUnit), 40, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeaderText), ReportTypesUnit.TTabAlignment.taLeft);
                    TextPrint("Kundenr", 67, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeaderCaption), ReportTypesUnit.TTabAlignment.taLeft);
                    TextPrint(CompDataUnit.TCompData.GetClientNo(FAppStorageUnit), 80, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeaderText), ReportTypesUnit.TTabAlignment.taLeft);
                    PrintSignerCaptions(rowFrame, showSigners, "Godkendt af:", "Dato:");
                    TextPrint("Side:", rowFrame.get_Cells(1).EndPosition + 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeaderCaption), ReportTypesUnit.TTabAlignment.taLeft);
                    NewRow(ReportTypesUnit.TRowSpacing.rsSingle, rowFrame);

                    rowFrame.get_Cells(0).Borders = LeftRightBorders;
                    rowFrame.get_Cells(1).Borders = SelectBorders(showSigners, LeftRightBorders, NoBorders);
                    rowFrame.get_Cells(2).Borders = LeftRightBorders;
                    // The firm name gets cell 0's end minus 3 as an extra bound, keeping it inside
                    // the left cell.
                    TextPrint(CompDataUnit.TCompData.GetFirmName(FAppStorageUnit), 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft, rowFrame.get_Cells(0).EndPosition - 3);
                    // Hook for the middle cell of the second value row.
                    PrintSignature1(rowFrame);
                    // The "%P (%T)" pattern goes to PageNumberPrint, right-aligned one unit inside
                    // the end of the right cell.
                    PageNumberPrint("%P (%T)", rowFrame.get_Cells(2).EndPosition - 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taRight, null);
                    NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 16, rowFrame);

                    rowFrame.get_Cells(0).Borders = LeftTopRightBorders;
                    rowFrame.get_Cells(1).Borders = SelectBorders(showSigners, LeftTopRightBorders, TopBorder);
                    rowFrame.get_Cells(2).Borders = LeftTopRightBorders;
                    // The header group text set by the constructor is the caption of the third
                    // pair.
                    TextPrint(FHeaderGroupText, 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeaderCaption), ReportTypesUnit.TTabAlignment.taLeft);
                    PrintSignerCaptions(rowFrame, showSigners, "Godkendt af:", "Dato:");
                    TextPrint("Regnskabsår:", rowFrame.get_Cells(1).EndPosition + 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeaderCaption), ReportTypesUnit.TTabAlignment.taLeft);
                    NewRow(ReportTypesUnit.TRowSpacing.rsSingle, rowFrame);

                    // Last row: bottom edges close the box. When signers are hidden, the middle
                    // cell keeps only its bottom edge.
                    rowFrame.get_Cells(0).Borders = LeftRightBottomBorders;
                    rowFrame.get_Cells(1).Borders = SelectBorders(showSigners, LeftRightBottomBorders, BottomBorder);
                    rowFrame.get_Cells(2).Borders = LeftRightBottomBorders;
                    // The report name is bounded by cell 0's end minus 1.
                    TextPrint(FReportName, 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft, rowFrame.get_Cells(0).EndPosition - 1, null);
                    PrintSignature2(rowFrame);
                    // The financial year from the storage unit is right-aligned against the right
                    // cell's end.
                    TextPrint(CompDataUnit.TCompData.GetFinancialYearOnlyAsYear(FAppStorageUnit, 1), rowFrame.get_Cells(2).EndPosition - 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taRight);
                    NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 16, rowFrame);
                    // A frameless custom row of 6 separates the box from the page body.
                    NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 6, null);
                }
                finally
                {
                    rowFrame.Free();
                }
            }
        }

        /// <summary>
        /// Unframed header at fixed positions 0, 120, 140 and 168 rather than at positions derived
        /// from the margin. Unlike HeaderWithSigners, it neither calls base.Header nor checks
        /// apoPrintHeader. Its rows hold: the firm name with a caption and the page number; the
        /// company id with sign and date captions; the financial-year range with signer and date. A
        /// blank row follows, then the report name in large font and three blank rows.
        /// </summary>
        protected internal void HeaderWithoutSigners(int aPage, string SignStr, string DateStr)
        {
            TextPrint(CompDataUnit.TCompData.GetFirmName(FAppStorageUnit), 0, Units.AuditPrint.CnvFontAlias(ReportTypesUnit.TFontAlias.faNormalBold), ReportTypesUnit.TTabAlignment.taLeft);
            TextPrint("Udført af", 120, Units.AuditPrint.CnvFontAlias(ReportTypesUnit.TFontAlias.faSmall), ReportTypesUnit.TTabAlignment.taLeft);
            PageNumberPrint("%P (%T)", 168, Units.AuditPrint.CnvFontAlias(ReportTypesUnit.TFontAlias.faSmall), ReportTypesUnit.TTabAlignment.taRight, null);
            NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
            TextPrint(CompDataUnit.TCompData.GetCompanyIdNo(FAppStorageUnit), 0, Units.AuditPrint.CnvFontAlias(ReportTypesUnit.TFontAlias.faNormalBold), ReportTypesUnit.TTabAlignment.taLeft);
            TextPrint("Sign", 120, Units.AuditPrint.CnvFontAlias(ReportTypesUnit.TFontAlias.faSmall), ReportTypesUnit.TTabAlignment.taLeft);
            TextPrint("Dato", 140, Units.AuditPrint.CnvFontAlias(ReportTypesUnit.TFontAlias.faSmall), ReportTypesUnit.TTabAlignment.taLeft);
            NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
            // The financial year is printed as the start and end values joined by " - ".
            string financialYear = string.Concat(CompDataUnit.TCompData.GetStartFinancialYear(FAppStorageUnit, 1), " - ", CompDataUnit.TCompData.GetEndFinancialYear(FAppStorageUnit, 1));
            TextPrint(financialYear, 0, Units.AuditPrint.CnvFontAlias(ReportTypesUnit.TFontAlias.faNormalBold), ReportTypesUnit.TTabAlignment.taLeft);
            // A null or empty SignStr falls back to the global user name.
            if (string.IsNullOrEmpty(SignStr))
                SignStr = CyveviaSystemTypes.TMEPGlobal.GetInstance().UserName;
            TextPrint(SignStr, 120, Units.AuditPrint.CnvFontAlias(ReportTypesUnit.TFontAlias.faNormalBold), ReportTypesUnit.TTabAlignment.taLeft);
            // A null or empty DateStr falls back to the current date formatted by DateToStr.
            if (string.IsNullOrEmpty(DateStr))
                DateStr = Elrevia.Vcl.Units.SysUtils.DateToStr(Elrevia.Vcl.Units.SysUtils.Now());
            TextPrint(DateStr, 140, Units.AuditPrint.CnvFontAlias(ReportTypesUnit.TFontAlias.faNormalBold), ReportTypesUnit.TTabAlignment.taLeft);
            NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
            NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
            TextPrint(FReportName, 0, Units.AuditPrint.CnvFontAlias(ReportTypesUnit.TFontAlias.faLarge), ReportTypesUnit.TTabAlignment.taLeft);
            NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
            NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
            NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
        }

        /// <summary>
        /// Settings are looked up by GetType(), so a derived report receives the settings
        /// registered for its own type. The four user margins are copied from those settings as the
        /// report's defaults.
        /// </summary>
        public TAuditPrintout(DataProviderInterfaceUnit.IDataProvider DataProvider, string ReportName, string HeaderGroupText, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
            : base(DataProvider, ReportName)
        {
            FReportName = ReportName;
            FHeaderGroupText = HeaderGroupText;
            FAppStorageUnit = AppStorageUnit;
            FSettings = AuditAppUnit.Units.AuditAppUnit.AuditApp.Reports.GetSettings(GetType());
            DefaultUserTopMargin = FSettings.TopMargin;
            DefaultUserLeftMargin = FSettings.LeftMargin;
            DefaultUserRightMargin = FSettings.RightMargin;
            DefaultUserBottomMargin = FSettings.BottomMargin;
        }

        /// <summary>
        /// Only the base is initialised, so the storage unit, settings, header group text and
        /// FReportName stay null. This holds even though the base receives ReportName.
        /// </summary>
        public TAuditPrintout(DataProviderInterfaceUnit.IDataProvider DataProvider, string ReportName = "")
            : base(DataProvider, ReportName)
        {
        }

        /// <summary>
        /// Runs the base initialisation first, then adds a copy of each settings font to the
        /// report's font list. Each copy keeps the id, name, size and style, with the colour forced
        /// to black. With null settings nothing is added.
        /// </summary>
        public override void InitializeBeforePrint()
        {
            base.InitializeBeforePrint();
            if (FSettings != null)
            {
                int fontCount = FSettings.FontList.Count;
                for (int index = 0; index < fontCount; index++)
                {
                    ReportCommonUnit.TFontItem fontItem = FSettings.FontList.get_Items(index);
                    FontList.Add(new ReportCommonUnit.TFontItem(fontItem.Id, fontItem.Name, fontItem.Size, fontItem.Style, Elrevia.Vcl.TColor.clBlack, ""));
                }
            }
        }

        /// <summary>
        /// Replaces the base header with the signer header, which calls base.Header itself before
        /// drawing its box.
        /// </summary>
        public override void Header(int aPage) => HeaderWithSigners(aPage);

        /// <summary>
        /// Prints only when the global footer switch is on and either there are no settings or
        /// apoPrintFooter is set. After a one-and-a-half row, it prints a caption right-aligned 28
        /// units left of the right margin, the date 10 units left of it and the time at the margin,
        /// all in the footer font. The two format objects are freed in finally.
        /// </summary>
        public override void Footer(int aPage)
        {
            if ((FSettings == null || (FSettings.Options & TAuditPrintOptions.apoPrintFooter) != 0) && RePaths.Units.RePaths.GetIfPrintFooter())
            {
                FormatListUnit.TFormatDateTime dateFormat = new FormatListUnit.TFormatDateTime("%Y%M%D", default);
                FormatListUnit.TFormatDateTime timeFormat = new FormatListUnit.TFormatDateTime("%TH:%TM", default);
                try
                {
                    NewRow(ReportTypesUnit.TRowSpacing.rsOneAndHalf);
                    TextPrint("Udskrevet:", GlueToRightMargin() - 28, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afFooter), ReportTypesUnit.TTabAlignment.taRight);
                    DateTimePrint(GlueToRightMargin() - 10, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afFooter), ReportTypesUnit.TTabAlignment.taRight, dateFormat, null);
                    DateTimePrint(GlueToRightMargin(), Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afFooter), ReportTypesUnit.TTabAlignment.taRight, timeFormat, null);
                    NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                }
                finally
                {
                    dateFormat.Free();
                    timeFormat.Free();
                }
            }
        }

        /// <summary>
        /// The base version returns null; derived reports can override it.
        /// </summary>
        public virtual string GetPrintReportName(CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame)
        {
            return null;
        }

        public virtual void PrintApprovedBy(CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame)
        {
        }

        public virtual void PrintSignature(CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame)
        {
        }

        /// <summary>
        /// Hook called by HeaderWithSigners with the box frame for the first value row. The base
        /// version prints nothing, so the middle cell stays empty unless a derived report overrides
        /// it.
        /// </summary>
        public virtual void PrintCreatedBy(CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame)
        {
        }

        /// <summary>
        /// Same kind of hook, for the value row that holds the firm name.
        /// </summary>
        public virtual void PrintSignature1(CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame)
        {
        }

        /// <summary>
        /// Same kind of hook, for the last value row, which holds the report name.
        /// </summary>
        public virtual void PrintSignature2(CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame)
        {
        }

        /// <summary>
        /// Prints the headline split to the right margin, one line per row, in a one-column frame.
        /// With HeadlineGrayBackground it uses fill 20 and the headline font; otherwise it prints
        /// bold with no fill. A signature line follows with three entries at 0, 60 and 120, each
        /// built by FormatSignature. GrayBackground chooses between caption font with gray cells
        /// and bold text without fill. An empty Headline skips the headline rows but still prints
        /// the signature line.
        /// </summary>
        public void PrintHeadline(string Headline, string ApprovedSignDate, string ApprovedSign, string AuditRespSignDate, string AuditRespSign, string ClientRespDate, string ClientRespSign, bool HeadlineGrayBackground = true, bool GrayBackground = true)
        {
            CyveviaRowFrameUnit.TCyveviaRowFrame headlineFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
            MemoTextSplitUnit.TMemoLines headlineLines;
            if (HeadlineGrayBackground)
            {
                // The split runs before the empty check, so headlineLines always exists when
                // finally frees it. In the gray style, a blank row comes first when
                // GetIfPageBreaks returns false.
                headlineLines = LongTextSplit(Headline, 0, GlueToRightMargin(), Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeadline), false);
                if (!RePaths.Units.RePaths.GetIfPageBreaks())
                    NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
            }
            else
                headlineLines = LongTextSplit(Headline, 0, GlueToRightMargin(), Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
            try
            {
                if (!string.IsNullOrEmpty(Headline))
                {
                    headlineFrame.Columns = 1;
                    headlineFrame.get_Cells(0).EndPosition = GlueToRightMargin();
                    string headlineFont;
                    if (HeadlineGrayBackground)
                    {
                        // A gray fill of 20 shades the whole headline cell on every headline row.
                        headlineFrame.get_Cells(0).GrayBackground = 20;
                        headlineFont = Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeadline);
                    }
                    else
                        headlineFont = Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold);
                    int lineCount = headlineLines.Count;
                    for (int line = 0; line < lineCount; line++)
                    {
                        TextPrint(headlineLines.get_Items(line).JustGetText(), 0, headlineFont, ReportTypesUnit.TTabAlignment.taLeft);
                        NewRow(ReportTypesUnit.TRowSpacing.rsSingle, headlineFrame);
                    }
                }
                // The three cells of this frame are used only to carry the gray fill in the
                // GrayBackground style.
                CyveviaRowFrameUnit.TCyveviaRowFrame signFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
                signFrame.Columns = 3;
                if (GrayBackground)
                {
                    // The first entry uses the approved date and sign; the other two use the
                    // audit-responsible and client-responsible values. For example, sign "AB" with
                    // date "D" gives "Udført af: AB, D", and two empty values leave only the
                    // caption.
                    TextPrint("Udført af: " + FormatSignature(ApprovedSignDate, ApprovedSign), 0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeaderCaption), ReportTypesUnit.TTabAlignment.taLeft);
                    TextPrint("Godkendt af: " + FormatSignature(AuditRespSignDate, AuditRespSign), 60, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeaderCaption), ReportTypesUnit.TTabAlignment.taLeft);
                    TextPrint("Godkendt af: " + FormatSignature(ClientRespDate, ClientRespSign), 120, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeaderCaption), ReportTypesUnit.TTabAlignment.taLeft);
                    signFrame.get_Cells(0).GrayBackground = 20;
                    signFrame.get_Cells(1).GrayBackground = 20;
                    signFrame.get_Cells(2).GrayBackground = 20;
                    NewRow(ReportTypesUnit.TRowSpacing.rsSingle, signFrame);
                }
                else
                {
                    // Plain style: bold and no fill. The row is ended here only when the headline
                    // was gray. Otherwise this method issues no NewRow and leaves the row for the
                    // caller to end.
                    TextPrint("Udført af: " + FormatSignature(ApprovedSignDate, ApprovedSign), 0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                    TextPrint("Godkendt af: " + FormatSignature(AuditRespSignDate, AuditRespSign), 60, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                    TextPrint("Godkendt af: " + FormatSignature(ClientRespDate, ClientRespSign), 120, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                    if (HeadlineGrayBackground)
                        NewRow(ReportTypesUnit.TRowSpacing.rsSingle, signFrame);
                }
                // Only the gray style adds the gap of 8 below the block.
                if (HeadlineGrayBackground)
                    NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 8);
            }
            finally
            {
                headlineFrame.Free();
                headlineLines.Free();
            }
        }

        /// <summary>
        /// Prints the headline alone: each split line goes on its own row in a gray one-column
        /// frame with the headline font, followed by a gap of 8. Nothing checks for an empty
        /// Headline, so the result then depends on what LongTextSplit returns.
        /// </summary>
        public void PrintHeadline(string Headline)
        {
            CyveviaRowFrameUnit.TCyveviaRowFrame headlineFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
            MemoTextSplitUnit.TMemoLines headlineLines = LongTextSplit(Headline, 0, GlueToRightMargin(), Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeadline), false);
            try
            {
                headlineFrame.Columns = 1;
                headlineFrame.get_Cells(0).EndPosition = GlueToRightMargin();
                headlineFrame.get_Cells(0).GrayBackground = 20;
                int lineCount = headlineLines.Count;
                for (int line = 0; line < lineCount; line++)
                {
                    TextPrint(headlineLines.get_Items(line).JustGetText(), 0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeadline), ReportTypesUnit.TTabAlignment.taLeft);
                    NewRow(ReportTypesUnit.TRowSpacing.rsSingle, headlineFrame);
                }
                NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 8);
            }
            finally
            {
                headlineFrame.Free();
                headlineLines.Free();
            }
        }

        /// <summary>
        /// Reads the six signature values from the model at the form item's address through the
        /// static signature-frame getters. A null item or model leaves them all "", so every
        /// signature entry prints as just its caption. It then delegates to the full overload with
        /// both gray flags on.
        /// </summary>
        public void PrintHeadline(string Headline, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd)
        {
            string approvedDate = "", approvedSign = "", auditRespDate = "", auditRespSign = "", clientRespDate = "", clientRespSign = "";
            if (MvFormItemMd != null)
            {
                // ModelManager goes through GetMM, so this lookup needs the storage unit from the
                // full constructor.
                MvModelUnit.ModelNode model = ModelManager.GetModelWithAddress(MvFormItemMd.GetMvAddress());
                if (model != null)
                {
                    approvedDate = SignatureFrameUnit.TSignatureFrame.GetApprovedByDate(model);
                    approvedSign = SignatureFrameUnit.TSignatureFrame.GetApprovedBySigned(model);
                    auditRespDate = SignatureFrameUnit.TSignatureFrame.GetAuditRespDate(model);
                    auditRespSign = SignatureFrameUnit.TSignatureFrame.GetAuditRespSigned(model);
                    clientRespDate = SignatureFrameUnit.TSignatureFrame.GetClientRespDate(model);
                    clientRespSign = SignatureFrameUnit.TSignatureFrame.GetClientRespSigned(model);
                }
            }
            PrintHeadline(Headline, approvedDate, approvedSign, auditRespDate, auditRespSign, clientRespDate, clientRespSign, true, true);
        }

        /// <summary>
        /// When apoPrintHelpAtTop is set, looks up the model at MvAddress and reads its
        /// "helptext-memo" child when that child is a string model. The text is printed wrapped to
        /// the margin in the help font with custom spacing 8, then two blank rows. A missing model
        /// or a non-string child leaves the text "", but the block and the blank rows still print.
        /// </summary>
        public void PrintHelpAtTop(string MvAddress)
        {
            if ((FSettings.Options & TAuditPrintOptions.apoPrintHelpAtTop) != 0)
            {
                string helpText = "";
                MvModelUnit.ModelNode model = ((AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).ModelManager.GetModelWithAddress(MvAddress);
                if (model != null)
                {
                    model = model.GetModelWithAddress("helptext-memo");
                    if (model is MvModelUnit.TStrMd)
                        helpText = ((MvModelUnit.TStrMd)model).Value;
                }
                LongTextPrint(helpText, 0, GlueToRightMargin(), Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHelpText), ReportTypesUnit.TRowSpacing.rsCustom, 8);
                NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
            }
        }

        /// <summary>
        /// Runs only when apoPrintAttachmentList is set. Between NoPgBreakBegin and NoPgBreakEnd it
        /// prints an optional caption, then one bulleted row per attached file's description. When
        /// there is no extender or it holds no files, it prints "- - -" instead. A blank row
        /// follows outside that bracket.
        /// </summary>
        public void PrintAttachmentList(MvModelUnit.ModelNode Model)
        {
            if ((FSettings.Options & TAuditPrintOptions.apoPrintAttachmentList) != 0)
            {
                NoPgBreakBegin();
                // The caption prints when the item has an attached-files extender or
                // apoPrintEmptyAttachmentList is set. A Model that is not an item model makes the
                // as-cast null. The caption text is the first entry of Common.txt, printed only if
                // loading succeeds, and the row is ended either way.
                if (MvUtilsUnit.TMvUtil.GetAttachedFilesExtender(Model as MvNavigationTreeUnit.TItemMd) != null || (Settings.Options & TAuditPrintOptions.apoPrintEmptyAttachmentList) != 0)
                {
                    Elrevia.Vcl.TStringList captions = new Elrevia.Vcl.TStringList();
                    try
                    {
                        if (Units.AuditPrint.FillStringListFromFile(captions, "Common.txt"))
                            TextPrint(captions.get_Strings(0), 0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afSubHeadline), ReportTypesUnit.TTabAlignment.taLeft);
                        NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                    }
                    finally
                    {
                        captions.Free();
                    }
                }
                // The extender is fetched again here. With no extender and the empty-list option
                // off, the caption is skipped but "- - -" still prints.
                var attachedFiles = MvUtilsUnit.TMvUtil.GetAttachedFilesExtender(Model as MvNavigationTreeUnit.TItemMd);
                if (attachedFiles != null && attachedFiles.Count > 0)
                {
                    int fileCount = attachedFiles.Count;
                    for (int index = 0; index < fileCount; index++)
                    {
                        TextPrint("·  " + attachedFiles[index].Description, 0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                    }
                }
                else
                {
                    TextPrint("- - -", 0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                    NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                }
                NoPgBreakEnd();
                NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
            }
        }

        /// <summary>
        /// Runs when there are rows or apoPrintEmptyHeadlines is set. Columns are question, yes and
        /// no, plus a comment when aCol4Md is given. A bordered header row comes first. Each record
        /// then spans as many rows as the longer of its wrapped question and comment, closed by
        /// bottom edges and custom spacing 14. A gap of 23 ends the table.
        /// </summary>
        public void PrintQuestionYesNoCommentTable(MvModelUnit.TColMd aCol1Md, MvModelUnit.TColMd aCol2_3Md, MvModelUnit.TColMd aCol4Md, int aNumberOfRows)
        {
            if (aNumberOfRows != 0 || (FSettings.Options & TAuditPrintOptions.apoPrintEmptyHeadlines) != 0)
            {
                Elrevia.Vcl.TStringList captions = new Elrevia.Vcl.TStringList();
                CyveviaRowFrameUnit.TCyveviaRowFrame rowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
                // Declared outside the loop so the inner finally can free each record's lists
                // through FreeLines, which also sets them to null.
                MemoTextSplitUnit.TMemoLines questionLines = null;
                MemoTextSplitUnit.TMemoLines commentLines = null;
                try
                {
                    Units.AuditPrint.FillStringListFromFile(captions, "Common.txt");
                    if (aCol4Md != null)
                    {
                        // Four columns: the question cell ends at 48% of the right margin, rounded
                        // by Math.Round (ties go to even). The yes and no cells are 16 wide each,
                        // and the comment cell runs to the margin. With the margin at 180, 86.4
                        // rounds to 86, so the cells end at 86, 102, 118 and 180.
                        rowFrame.Columns = 4;
                        rowFrame.get_Cells(0).EndPosition = (int)System.Math.Round(GlueToRightMargin() * 0.48);
                        rowFrame.get_Cells(1).EndPosition = rowFrame.get_Cells(0).EndPosition + 16;
                        rowFrame.get_Cells(2).EndPosition = rowFrame.get_Cells(1).EndPosition + 16;
                        rowFrame.get_Cells(3).EndPosition = GlueToRightMargin();
                        // Header-row borders: top and bottom on every cell, and the right edge
                        // only on the last cell.
                        rowFrame.get_Cells(0).Borders = LeftTopBottomBorders;
                        rowFrame.get_Cells(1).Borders = LeftTopBottomBorders;
                        rowFrame.get_Cells(2).Borders = LeftTopBottomBorders;
                        rowFrame.get_Cells(3).Borders = AllBorders;
                    }
                    else
                    {
                        // Three columns laid out leftwards from the margin. Cells end at R−32,
                        // R−16 and R, which is 148, 164 and 180 for R = 180. The question cell
                        // takes everything left of the two 16-wide answer cells.
                        rowFrame.Columns = 3;
                        rowFrame.get_Cells(2).EndPosition = GlueToRightMargin();
                        rowFrame.get_Cells(1).EndPosition = rowFrame.get_Cells(2).EndPosition - 16;
                        rowFrame.get_Cells(0).EndPosition = rowFrame.get_Cells(1).EndPosition - 16;
                        rowFrame.get_Cells(0).Borders = LeftTopBottomBorders;
                        rowFrame.get_Cells(1).Borders = LeftTopBottomBorders;
                        rowFrame.get_Cells(2).Borders = AllBorders;
                    }
                    // The header captions come from Common.txt and print only when at least four
                    // entries were loaded. The header row is ended either way.
                    if (captions.Count >= 4)
                    {
                        TextPrint(captions.get_Strings(1), 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                        TextPrint(captions.get_Strings(9), rowFrame.get_Cells(0).EndPosition + 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                        TextPrint(captions.get_Strings(10), rowFrame.get_Cells(1).EndPosition + 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                        if (aCol4Md != null)
                            TextPrint(captions.get_Strings(4), rowFrame.get_Cells(2).EndPosition + 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                    }
                    NewRow(ReportTypesUnit.TRowSpacing.rsSingle, rowFrame);
                    for (int row = 0; row < aNumberOfRows; row++)
                    {
                        // Every column value at this row index is cast to a string model.
                        string question = ((MvModelUnit.TStrMd)aCol1Md.get_Value(row)).Value;
                        // The question wraps from 1 to one unit before cell 0's end. The comment
                        // wraps from just past cell 2's end to cell 3's end.
                        questionLines = LongTextSplit(question, 1, rowFrame.get_Cells(0).EndPosition - 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                        string answer = ((MvModelUnit.TStrMd)aCol2_3Md.get_Value(row)).Value;
                        if (aCol4Md != null)
                        {
                            string comment = ((MvModelUnit.TStrMd)aCol4Md.get_Value(row)).Value;
                            commentLines = LongTextSplit(comment, rowFrame.get_Cells(2).EndPosition + 1, rowFrame.get_Cells(3).EndPosition, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                        }
                        else
                            commentLines = new MemoTextSplitUnit.TMemoLines();
                        try
                        {
                            // Inner rows of a record draw left edges only, plus the right edge on
                            // the last cell. The record's lines therefore merge into one tall cell
                            // per column.
                            rowFrame.get_Cells(0).Borders = LeftBorder;
                            rowFrame.get_Cells(1).Borders = LeftBorder;
                            if (aCol4Md != null)
                            {
                                rowFrame.get_Cells(2).Borders = LeftBorder;
                                rowFrame.get_Cells(3).Borders = LeftRightBorders;
                            }
                            else
                                rowFrame.get_Cells(2).Borders = LeftRightBorders;
                            // The answer is compared exactly, and case-sensitively, with "yes" and
                            // "no". The X is printed before the line loop, so it lands on the
                            // record's first row. Any other answer prints no mark.
                            if (answer == "yes")
                            {
                                TextPrint(" X", rowFrame.get_Cells(0).EndPosition + 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                                TextPrint("", rowFrame.get_Cells(1).EndPosition + 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            }
                            else if (answer == "no")
                            {
                                TextPrint("", rowFrame.get_Cells(0).EndPosition + 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                                TextPrint(" X", rowFrame.get_Cells(1).EndPosition + 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            }
                            // Prints the question and comment lines side by side until both are
                            // used up. For example, 3 question lines and 1 comment line give 3
                            // rows: the first two single-spaced, the third with bottom edges and
                            // spacing 14. If both have zero lines, the loop never runs and no row
                            // is ended for that record.
                            int line = 0;
                            while (line < questionLines.Count || line < commentLines.Count)
                            {
                                if (line < questionLines.Count)
                                    TextPrint(questionLines.get_Items(line).JustGetText(), 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                                if (aCol4Md != null && line < commentLines.Count)
                                    TextPrint(commentLines.get_Items(line).JustGetText(), rowFrame.get_Cells(2).EndPosition + 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                                line++;
                                // After the record's last line, the bottom edges close the record
                                // before its row is ended.
                                if (line >= questionLines.Count && line >= commentLines.Count)
                                {
                                    rowFrame.get_Cells(0).Borders = LeftBottomBorders;
                                    rowFrame.get_Cells(1).Borders = LeftBottomBorders;
                                    if (aCol4Md != null)
                                    {
                                        rowFrame.get_Cells(2).Borders = LeftBottomBorders;
                                        rowFrame.get_Cells(3).Borders = LeftRightBottomBorders;
                                    }
                                    else
                                        rowFrame.get_Cells(2).Borders = LeftRightBottomBorders;
                                    NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, rowFrame);
                                }
                                else
                                    NewRow(ReportTypesUnit.TRowSpacing.rsSingle, rowFrame);
                            }
                        }
                        finally
                        {
                            // Both lists are freed after every record, even if printing a record
                            // throws.
                            FreeLines(ref questionLines);
                            FreeLines(ref commentLines);
                        }
                    }
                    // A custom gap of 23 ends the table, still passing the frame.
                    NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 23, rowFrame);
                }
                finally
                {
                    captions.Free();
                    rowFrame.Free();
                }
            }
        }

        /// <summary>
        /// Runs when there are rows or apoPrintEmptyHeadlines is set. It uses the same record
        /// mechanism as the question table, but always with four columns, and the note column is
        /// always read. Cell 0 ends at round(0.45 × R), followed by cells 20 and 10 wide, with the
        /// note cell running to the margin. For R = 180 the cells end at 81, 101, 111 and 180.
        /// </summary>
        public void PrintAuditActionControlledByNoteTable(MvModelUnit.TColMd aCol1Md, MvModelUnit.TColMd aCol2_3Md, MvModelUnit.TColMd aCol4Md, int aNumberOfRows)
        {
            if (aNumberOfRows != 0 || (FSettings.Options & TAuditPrintOptions.apoPrintEmptyHeadlines) != 0)
            {
                Elrevia.Vcl.TStringList captions = new Elrevia.Vcl.TStringList();
                CyveviaRowFrameUnit.TCyveviaRowFrame rowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
                MemoTextSplitUnit.TMemoLines actionLines = null;
                MemoTextSplitUnit.TMemoLines noteLines = null;
                try
                {
                    Units.AuditPrint.FillStringListFromFile(captions, "Common.txt");
                    rowFrame.Columns = 4;
                    rowFrame.get_Cells(0).EndPosition = (int)System.Math.Round(GlueToRightMargin() * 0.45);
                    rowFrame.get_Cells(1).EndPosition = rowFrame.get_Cells(0).EndPosition + 20;
                    rowFrame.get_Cells(2).EndPosition = rowFrame.get_Cells(1).EndPosition + 10;
                    rowFrame.get_Cells(3).EndPosition = GlueToRightMargin();
                    rowFrame.get_Cells(0).Borders = LeftTopBottomBorders;
                    rowFrame.get_Cells(1).Borders = LeftTopBottomBorders;
                    rowFrame.get_Cells(2).Borders = LeftTopBottomBorders;
                    rowFrame.get_Cells(3).Borders = AllBorders;
                    if (captions.Count >= 4)
                    {
                        // Header captions use zero-based entries 5 to 8 of Common.txt.
                        TextPrint(captions.get_Strings(5), 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                        TextPrint(captions.get_Strings(6), rowFrame.get_Cells(0).EndPosition + 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                        TextPrint(captions.get_Strings(7), rowFrame.get_Cells(1).EndPosition + 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                        TextPrint(captions.get_Strings(8), rowFrame.get_Cells(2).EndPosition + 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                    }
                    NewRow(ReportTypesUnit.TRowSpacing.rsSingle, rowFrame);
                    for (int row = 0; row < aNumberOfRows; row++)
                    {
                        string action = ((MvModelUnit.TStrMd)aCol1Md.get_Value(row)).Value;
                        actionLines = LongTextSplit(action, 1, rowFrame.get_Cells(0).EndPosition - 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                        string answer = ((MvModelUnit.TStrMd)aCol2_3Md.get_Value(row)).Value;
                        string note = ((MvModelUnit.TStrMd)aCol4Md.get_Value(row)).Value;
                        noteLines = LongTextSplit(note, rowFrame.get_Cells(2).EndPosition + 1, rowFrame.get_Cells(3).EndPosition, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                        try
                        {
                            rowFrame.get_Cells(0).Borders = LeftBorder;
                            rowFrame.get_Cells(1).Borders = LeftBorder;
                            rowFrame.get_Cells(2).Borders = LeftBorder;
                            rowFrame.get_Cells(3).Borders = LeftRightBorders;
                            // Only the marked answer cell receives text. Unlike the question
                            // table, no empty text is printed into the other answer cell.
                            if (answer == "yes")
                                TextPrint(" X", rowFrame.get_Cells(0).EndPosition + 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            else if (answer == "no")
                                TextPrint(" X", rowFrame.get_Cells(1).EndPosition + 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            int line = 0;
                            // As in the question table, the record takes as many rows as its
                            // longer wrapped column, and the last row gets bottom edges and
                            // spacing 14.
                            while (line < actionLines.Count || line < noteLines.Count)
                            {
                                if (line < actionLines.Count)
                                    TextPrint(actionLines.get_Items(line).JustGetText(), 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                                if (line < noteLines.Count)
                                    TextPrint(noteLines.get_Items(line).JustGetText(), rowFrame.get_Cells(2).EndPosition + 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                                line++;
                                if (line >= actionLines.Count && line >= noteLines.Count)
                                {
                                    rowFrame.get_Cells(0).Borders = LeftBottomBorders;
                                    rowFrame.get_Cells(1).Borders = LeftBottomBorders;
                                    rowFrame.get_Cells(2).Borders = LeftBottomBorders;
                                    rowFrame.get_Cells(3).Borders = LeftRightBottomBorders;
                                    NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, rowFrame);
                                }
                                else
                                    NewRow(ReportTypesUnit.TRowSpacing.rsSingle, rowFrame);
                            }
                        }
                        finally
                        {
                            FreeLines(ref actionLines);
                            FreeLines(ref noteLines);
                        }
                    }
                    NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 23, rowFrame);
                }
                finally
                {
                    captions.Free();
                    rowFrame.Free();
                }
            }
        }

        /// <summary>
        /// Everything is printed inside one NoPgBreakBegin/NoPgBreakEnd bracket. The bold headline
        /// prints when it is non-empty and either the text is non-empty or apoPrintEmptyHeadlines
        /// is set. The text then prints wrapped to the margin when non-empty. The frameless gap of
        /// 6 follows every time, so an empty memo with the option off prints only that gap.
        /// </summary>
        public void PrintMemo(string Headline, string Text)
        {
            NoPgBreakBegin();
            if (!string.IsNullOrEmpty(Headline) && (!string.IsNullOrEmpty(Text) || (FSettings.Options & TAuditPrintOptions.apoPrintEmptyHeadlines) != 0))
                LongTextPrint(Headline, 0, GlueToRightMargin(), Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TRowSpacing.rsSingle, 0);
            if (!string.IsNullOrEmpty(Text))
                LongTextPrint(Text, 0, GlueToRightMargin(), Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TRowSpacing.rsSingle, 0);
            NoPgBreakEnd();
            NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 6, null);
        }

        /// <summary>
        /// Prints five full-width rows that have only a bottom edge, each with custom spacing 14,
        /// which gives five ruled empty lines. A frameless single row follows them.
        /// </summary>
        public void RePrintEmptyLines()
        {
            CyveviaRowFrameUnit.TCyveviaRowFrame rowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
            try
            {
                rowFrame.Columns = 1;
                rowFrame.get_Cells(0).EndPosition = GlueToRightMargin();
                rowFrame.get_Cells(0).Borders = BottomBorder;
                for (int line = 1; line <= 5; line++)
                    NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, rowFrame);
                NewRow(ReportTypesUnit.TRowSpacing.rsSingle, null);
            }
            finally
            {
                rowFrame.Free();
            }
        }

        /// <summary>
        /// Runs when aRowCount is positive or apoPrintEmptyHeadlines is set. It prints the
        /// headline, then the text of checked rows only. A boolean model counts as checked when
        /// true, a string model only when exactly "yes", and any other model type counts as
        /// unchecked. With either column null, only the headline and the gap of 23 print.
        /// </summary>
        public void PrintCheckListGridWithDots(string aHeadline, MvModelUnit.TColMd aTextColMd, MvModelUnit.TColMd aCheckboxColMd, int aRowCount)
        {
            if (aRowCount > 0 || (FSettings.Options & TAuditPrintOptions.apoPrintEmptyHeadlines) != 0)
            {
                TextPrint(aHeadline, 0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                if (aTextColMd != null && aCheckboxColMd != null)
                {
                    for (int row = 0; row < aRowCount; row++)
                    {
                        bool isChecked = false;
                        if (aCheckboxColMd.get_Value(row) is MvModelUnit.TBoolMd)
                            isChecked = ((MvModelUnit.TBoolMd)aCheckboxColMd.get_Value(row)).Value;
                        else if (aCheckboxColMd.get_Value(row) is MvModelUnit.TStrMd)
                            isChecked = ((MvModelUnit.TStrMd)aCheckboxColMd.get_Value(row)).Value == "yes";
                        if (isChecked)
                        {
                            TextPrint(((MvModelUnit.TStrMd)aTextColMd.get_Value(row)).Value, 0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                        }
                    }
                }
                NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 23, null);
            }
        }

        /// <summary>
        /// Prints a one-column boxed list: a headline row with top edges, then each record's
        /// wrapped lines, with a frameless gap of 23 at the end. A record's first line keeps the
        /// top edge from InitRowFrame, and its continuation lines use side edges only, so each
        /// record forms its own segment of the box. A record with zero lines still ends one empty
        /// framed row.
        /// </summary>
        public void PrintColumn(string aHeadline, MvModelUnit.TColMd aTextColMd, int aRowCount)
        {
            if (aRowCount > 0 || (FSettings.Options & TAuditPrintOptions.apoPrintEmptyHeadlines) != 0)
            {
                CyveviaRowFrameUnit.TCyveviaRowFrame rowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
                try
                {
                    InitRowFrame(null, ref rowFrame, 1);
                    rowFrame.get_Cells(0).EndPosition = GlueToRightMargin();
                    TextPrint(aHeadline, 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                    NewRow(ReportTypesUnit.TRowSpacing.rsSingle, rowFrame);
                    if (aTextColMd != null)
                    {
                        for (int row = 0; row < aRowCount; row++)
                        {
                            MemoTextSplitUnit.TMemoLines lines = LongTextSplit(((MvModelUnit.TStrMd)aTextColMd.get_Value(row)).Value, 1, rowFrame.get_Cells(0).EndPosition - 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                            try
                            {
                                int lineCount = lines.Count;
                                for (int line = 0; line < lineCount; line++)
                                {
                                    TextPrint(lines.get_Items(line).JustGetText(), 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                                    // The borders switch before this line's NewRow, so only
                                    // continuation lines lose the top edge.
                                    if (line > 0)
                                        SecondRowOfCellRowFrame(null, ref rowFrame, 1);
                                    // NewRow is issued only between lines. The record's last line
                                    // is ended below, after its border choice, with custom spacing
                                    // 14.
                                    if (line < lines.Count - 1)
                                        NewRow(ReportTypesUnit.TRowSpacing.rsSingle, rowFrame);
                                }
                                // The final record closes the box. A multi-line record gets bottom
                                // edges with no top, because its last row is a continuation. A
                                // single-line record gets all edges, because its only row also
                                // needs the top. For example, records of 1, 2 and 1 lines give
                                // rows with top; top; sides; and all edges.
                                if (row == aRowCount - 1)
                                {
                                    if (lines.Count > 1)
                                        LastRowNoTopLineRowFrame(null, ref rowFrame, 1);
                                    else
                                        LastRowRowFrame(null, ref rowFrame, 1);
                                }
                                NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, rowFrame);
                            }
                            finally
                            {
                                lines.Free();
                            }
                            // Restores the top-edge pattern for the next record's first line.
                            InitRowFrame(null, ref rowFrame, 1);
                        }
                    }
                    NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 23, null);
                }
                finally
                {
                    rowFrame.Free();
                }
            }
        }

        /// <summary>
        /// Prints one group of rows per grid row, using the columns found by the names menu,
        /// caption, answer and col-note. The caption wraps within 0–105, the answer goes at 110 and
        /// the note wraps within 125–160. These positions are absolute, not taken from the margin.
        /// StringList supplies three headings (entries 0–2) and the display texts for yes, no and
        /// na (entries 3–5).
        /// </summary>
        public void PrintGrid(MvModelUnit.TGridMd GridMd, Elrevia.Vcl.TStringList StringList)
        {
            CyveviaRowFrameUnit.TCyveviaRowFrame menuFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
            try
            {
                menuFrame.Columns = 1;
                // A single cell ending at 160 with gray fill 15. It is used only for the first row
                // of records whose menu value is true.
                menuFrame.get_Cells(0).GrayBackground = 15;
                menuFrame.get_Cells(0).EndPosition = 160;
                MvModelUnit.TColMd menuCol = (MvModelUnit.TColMd)GridMd.FindModel("menu", false);
                MvModelUnit.TColMd captionCol = (MvModelUnit.TColMd)GridMd.FindModel("caption", false);
                MvModelUnit.TColMd answerCol = (MvModelUnit.TColMd)GridMd.FindModel("answer", false);
                MvModelUnit.TColMd noteCol = (MvModelUnit.TColMd)GridMd.FindModel("col-note", false);
                TextPrint(StringList.get_Strings(0), 0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                TextPrint(StringList.get_Strings(1), 110, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                TextPrint(StringList.get_Strings(2), 125, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                NewRow(ReportTypesUnit.TRowSpacing.rsSingle, null);
                int rowCount = GridMd.RowCount();
                for (int row = 0; row < rowCount; row++)
                {
                    MemoTextSplitUnit.TMemoLines captionLines = LongTextSplit(((MvModelUnit.TStrMd)captionCol.get_Value(row)).Value, 0, 105, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                    MemoTextSplitUnit.TMemoLines noteLines = LongTextSplit(((MvModelUnit.TStrMd)noteCol.get_Value(row)).Value, 125, 160, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                    try
                    {
                        // Each record takes as many rows as its longer wrapped column, and the
                        // shorter side prints "". For example, 2 caption lines and 3 note lines
                        // give 3 rows, with the answer only on the first.
                        int lineCount = System.Math.Max(captionLines.Count, noteLines.Count);
                        for (int line = 0; line < lineCount; line++)
                        {
                            string text = "";
                            if (line < captionLines.Count)
                                text = captionLines.get_Items(line).JustGetText();
                            TextPrint(text, 0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            if (line == 0)
                            {
                                string answer = ((MvModelUnit.TStrMd)answerCol.get_Value(row)).Value;
                                // SameText compares case-insensitively. Any answer other than yes,
                                // no or na prints as a single space.
                                if (Elrevia.Vcl.Units.SysUtils.SameText(answer, "yes"))
                                    answer = StringList.get_Strings(3);
                                else if (Elrevia.Vcl.Units.SysUtils.SameText(answer, "no"))
                                    answer = StringList.get_Strings(4);
                                else if (Elrevia.Vcl.Units.SysUtils.SameText(answer, "na"))
                                    answer = StringList.get_Strings(5);
                                else
                                    answer = " ";
                                TextPrint(answer, 110, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            }
                            text = "";
                            if (line < noteLines.Count)
                                text = noteLines.get_Items(line).JustGetText();
                            TextPrint(text, 125, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            if (((MvModelUnit.TBoolMd)menuCol.get_Value(row)).Value && line == 0)
                                NewRow(ReportTypesUnit.TRowSpacing.rsSingle, menuFrame);
                            else
                                NewRow(ReportTypesUnit.TRowSpacing.rsSingle, null);
                        }
                    }
                    finally
                    {
                        FreeLines(ref captionLines);
                        FreeLines(ref noteLines);
                    }
                    // A blank frameless row separates each record from the next.
                    NewRow(ReportTypesUnit.TRowSpacing.rsSingle, null);
                }
            }
            finally
            {
                menuFrame.Free();
            }
        }

        /// <summary>
        /// Browsable(false) hides these read-only properties from design-time property browsers.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit
        {
            get => FAppStorageUnit;
        }

        [System.ComponentModel.Browsable(false)]
        public MvModelUnit.TModelManager ModelManager
        {
            // Recomputed through GetMM on every read; it is null without a storage unit.
            get => GetMM();
        }

        [System.ComponentModel.Browsable(false)]
        public IAuditPrintSettings Settings
        {
            // The same object as FSettings; PrintAttachmentList reads one of its flags through
            // this property.
            get => FSettings;
        }

        [System.ComponentModel.Browsable(false)]
        public string ReportName
        {
            get => FReportName;
        }

        /// <summary>
        /// Opening row of a box: sets the column count and gives each cell left and top edges, with
        /// the last cell also getting its right edge. For 3 columns this gives left+top, left+top
        /// and left+top+right. A null frame is left untouched.
        /// </summary>
        public static void InitRowFrame(PrintOwner Self, ref CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame, int NoOfColumns)
        {
            if (RowFrame != null)
            {
                RowFrame.Columns = NoOfColumns;
                for (int column = 0; column < NoOfColumns; column++)
                {
                    if (column == NoOfColumns - 1)
                        RowFrame.get_Cells(column).Borders = LeftTopRightBorders;
                    else
                        RowFrame.get_Cells(column).Borders = LeftTopBorders;
                }
            }
        }

        /// <summary>
        /// Continuation row: left edges only, with the last cell also getting its right edge, and
        /// no top or bottom edges.
        /// </summary>
        public static void SecondRowOfCellRowFrame(PrintOwner Self, ref CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame, int NoOfColumns)
        {
            if (RowFrame != null)
            {
                RowFrame.Columns = NoOfColumns;
                for (int column = 0; column < NoOfColumns; column++)
                {
                    if (column == NoOfColumns - 1)
                        RowFrame.get_Cells(column).Borders = LeftRightBorders;
                    else
                        RowFrame.get_Cells(column).Borders = LeftBorder;
                }
            }
        }

        /// <summary>
        /// Self-contained single row: top and bottom edges on every cell, with the last cell also
        /// getting its right edge.
        /// </summary>
        public static void LastRowRowFrame(PrintOwner Self, ref CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame, int NoOfColumns)
        {
            if (RowFrame != null)
            {
                RowFrame.Columns = NoOfColumns;
                for (int column = 0; column < NoOfColumns; column++)
                {
                    if (column == NoOfColumns - 1)
                        RowFrame.get_Cells(column).Borders = AllBorders;
                    else
                        RowFrame.get_Cells(column).Borders = LeftTopBottomBorders;
                }
            }
        }

        /// <summary>
        /// Closing row under continuation rows: left and bottom edges, with the last cell also
        /// getting its right edge.
        /// </summary>
        public static void LastRowNoTopLineRowFrame(PrintOwner Self, ref CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame, int NoOfColumns)
        {
            if (RowFrame != null)
            {
                RowFrame.Columns = NoOfColumns;
                for (int column = 0; column < NoOfColumns; column++)
                {
                    if (column == NoOfColumns - 1)
                        RowFrame.get_Cells(column).Borders = LeftRightBottomBorders;
                    else
                        RowFrame.get_Cells(column).Borders = LeftBottomBorders;
                }
            }
        }

        /// <summary>
        /// Applies the same border pattern as SecondRowOfCellRowFrame.
        /// </summary>
        public static void MiddleRowFrame(PrintOwner Self, ref CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame, int NoOfColumns)
        {
            if (RowFrame != null)
            {
                RowFrame.Columns = NoOfColumns;
                for (int column = 0; column < NoOfColumns; column++)
                {
                    if (column == NoOfColumns - 1)
                        RowFrame.get_Cells(column).Borders = LeftRightBorders;
                    else
                        RowFrame.get_Cells(column).Borders = LeftBorder;
                }
            }
        }

        /// <summary>
        /// Builds a caption path from at most two ancestors, nearest last, joined by ": ". The loop
        /// goes on only while the current node has both an owner and a grand-owner, so an owner
        /// that has no owner of its own never contributes. For a chain I→B→A→Root the result is "A:
        /// B". If A has no owner it is "B", and an item directly under the root gives "".
        /// </summary>
        public static string GetHeaderGroupText(PrintOwner Self, MvModelUnit.ModelNode ItemMd)
        {
            string groupText = "";
            for (int level = 1; level < 3 && ItemMd.Owner != null && ItemMd.Owner.Owner != null; ItemMd = ItemMd.Owner, level++)
            {
                if (!string.IsNullOrEmpty(groupText))
                    groupText = ": " + groupText;
                groupText = ItemMd.Owner.Caption + groupText;
            }
            return groupText;
        }

        /// <summary>
        /// When visible, prints the name caption at the start of the middle cell (cell 0's end + 1)
        /// and the date caption 18 units before the middle cell's end. When hidden, nothing is
        /// printed and the cell stays empty.
        /// </summary>
        private void PrintSignerCaptions(CyveviaRowFrameUnit.TCyveviaRowFrame rowFrame, bool isVisible, string approvedBy, string approvedDate)
        {
            if (isVisible)
            {
                TextPrint(approvedBy, rowFrame.get_Cells(0).EndPosition + 1, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeaderCaption), ReportTypesUnit.TTabAlignment.taLeft);
                TextPrint(approvedDate, rowFrame.get_Cells(1).EndPosition - 18, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeaderCaption), ReportTypesUnit.TTabAlignment.taLeft);
            }
        }

        /// <summary>
        /// Returns the first border set when the cell is visible and the second otherwise.
        /// </summary>
        private static FrameTypesUnit.TBorderSet SelectBorders(bool visibleCell, FrameTypesUnit.TBorderSet bordersOnVisibleCell, FrameTypesUnit.TBorderSet bordersOfNoneVisibleCell)
        {
            if (visibleCell)
                return bordersOnVisibleCell;
            return bordersOfNoneVisibleCell;
        }

        /// <summary>
        /// Joins the two values as "init, date" when both are non-empty. For example, init "JK"
        /// with date "D" gives "JK, D". When only one is present it is returned alone, and when
        /// neither is present the result is "".
        /// </summary>
        private static string FormatSignature(string date, string init)
        {
            string signature = "";
            if (!string.IsNullOrEmpty(init) && !string.IsNullOrEmpty(date))
                signature = string.Concat(init, ", ", date);
            else if (!string.IsNullOrEmpty(init))
                signature = init;
            else if (!string.IsNullOrEmpty(date))
                signature = date;
            return signature;
        }

        /// <summary>
        /// FreeAndNil takes an object by ref, so the lines pass through a local object variable.
        /// FreeAndNil clears only that local, so lines is set to null explicitly to keep the
        /// caller's variable from pointing at the freed list.
        /// </summary>
        private static void FreeLines(ref MemoTextSplitUnit.TMemoLines lines)
        {
            object instance = lines;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref instance);
            lines = null;
        }
    }
}
