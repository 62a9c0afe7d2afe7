/*
 * Prints the risk sections of a company-description report: an inherent-risk grid, a risk-factor
 * grid, a list of inherent special risks, a list of control risks and a control grid. Each routine
 * loads its heading texts by line index from "CompanyDescriptionCommon.txt" and prints nothing
 * when that file cannot be read. It then sets the cell end positions of a row frame against the
 * right margin and splits each cell's text into wrapped lines with LongTextSplit. The columns are
 * printed side by side, one output line at a time. InitRowFrame, SecondRowOfCellRowFrame and the
 * LastRow helpers reshape the frame between rows. NoPgBreakBegin/NoPgBreakEnd pairs keep a heading
 * on the same page as the first printed row.
 */
namespace PrintCompanyDescriptionUnit
{
using Elrevia.Vcl;
using Elrevia.Delphi;
using MvCompanyDescriptionUnit;
using System;
using ReTypes;
using AuditPrint;
using ReportTypesUnit;
using MvUtilsUnit;
using MemoTextSplitUnit;
using AccountClaimConnectionUnit;
using PrintGeneralUnit.Units;
using FrameTypesUnit;
using CyveviaRowFrameUnit;
using RiskFrameUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using BaseAppStorageUnit;


public abstract partial class TPrintCompanyDescriptionBase : TAuditMvPrintout
{
#region TPrintCompanyDescriptionBase.PrintRiskList

/// <summary>
/// Prints the inherent-risk grid found at aBasicAddress + "/inherentrisk-grid", followed by the
/// control-risk memo at aBasicAddress + "/control-risk", but only for forms where UseRiskPanel
/// allows it. The grid has four columns: note, post connections, a special-risk toggle marker and
/// account claims. Rows whose trimmed note is empty are left out.
/// </summary>
protected internal static void PrintRiskList(TPrintCompanyDescriptionBase.CompanyDescriptionBaseFactory Self, string aBasicAddress, TMvFormItemMd aMvFormItemMd, TAuditMvPrintout Report)
{
    if (TMvCompanyDescriptionModel.UseRiskPanel(aMvFormItemMd.FormId))
    {
        // Report.AppStorageUnit must be a TAuditStorageUnit, because its ModelManager resolves
        // both model addresses used below.
        AuditStorageUnit.TAuditStorageUnit StorageUnit = (AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit;
        TMemoLines Lines1 = null;
        TMemoLines Lines2 = null;
        TMemoLines Lines3 = null;
        Elrevia.Vcl.TStringList StrList = new Elrevia.Vcl.TStringList();
        try
        {
            // Indexes 0 to 6 of the text list are used without further checks, so the section
            // needs at least seven lines; a shorter or unreadable file skips the whole section.
            if (AuditPrint.Units.AuditPrint.FillStringListFromFile(StrList, "CompanyDescriptionCommon.txt") && StrList.Count > 6)
            {
                // The grid model is cast to TGridMd, so the address is expected to resolve to a
                // grid.
                TGridMd GridModel = (TGridMd)StorageUnit.ModelManager.GetModelWithAddress(aBasicAddress + "/" + "inherentrisk-grid");
                Report.AnythingInFieldsBegin();
                Report.TextPrint(StrList[0], 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaHeaderDisa), TTabAlignment.taAbsLeft);
                Report.NewRow(TRowSpacing.rswNoSpace);
                Report.NewRow(TRowSpacing.rsw15Space, 6);
                Report.AnythingInFieldsBegin();
                Report.TextPrint(StrList[1], 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), TTabAlignment.taAbsLeft);
                Report.NewRow(TRowSpacing.rswNoSpace);
                TCyveviaRowFrame RowFrame = new TCyveviaRowFrame();
                try
                {
                    // The 0-based index of the last row with a non-empty trimmed note, or -1 when
                    // there is none; this is used below to pick the closing frame.
                    int LastRow = FindLastFilledRiskRow(GridModel);
                    // InitRowFrame has to run before the end positions are set, because it builds
                    // the four cells that the next lines write into.
                    InitRowFrame(Self, ref RowFrame, 4);
                    // Columns are laid out right to left from the margin. With a margin of 180,
                    // the ends are 143, 118 and 81 (180-37, 143-25, 118-37). That gives note
                    // 1..80, post 82..117, toggle 119..142 and claims 144..179.
                    RowFrame.get_Cells(3).EndPosition = Report.GlueToRightMargin();
                    RowFrame.get_Cells(2).EndPosition = RowFrame.get_Cells(3).EndPosition - 37;
                    RowFrame.get_Cells(1).EndPosition = RowFrame.get_Cells(2).EndPosition - 25;
                    RowFrame.get_Cells(0).EndPosition = RowFrame.get_Cells(1).EndPosition - 37;
                    Report.TextPrint(StrList[2], 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), TTabAlignment.taAbsLeft);
                    // The toggle marker sits 10 units inside the third cell. With the example
                    // widths that is 118+1+10 = 129, while PostColumn is 82 and ClaimColumn is
                    // 144.
                    int ToggleColumn = RowFrame.get_Cells(1).EndPosition + 1 + 10;
                    int PostColumn = RowFrame.get_Cells(0).EndPosition + 1;
                    int ClaimColumn = RowFrame.get_Cells(2).EndPosition + 1;
                    Report.TextPrint(StrList[4], RowFrame.get_Cells(0).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), TTabAlignment.taAbsLeft);
                    Report.TextPrint(StrList[3], RowFrame.get_Cells(1).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), TTabAlignment.taAbsLeft);
                    // The claims heading is printed only when the text list has a seventeenth
                    // line; otherwise that column has no heading.
                    if (StrList.Count > 16)
                        Report.TextPrint(StrList[16], RowFrame.get_Cells(2).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), TTabAlignment.taAbsLeft);
                    // Passing the frame with this NewRow closes the heading line as a framed table
                    // row.
                    Report.NewRow(TRowSpacing.rswNoSpace, RowFrame);
                    // This converts the 0-based index to the 1-based row numbers the grid getters
                    // use. If the last filled note is row 3 (index 2), LastGridRow is 3. With no
                    // filled rows it is 0, so the loop does not run.
                    int LastGridRow = LastRow + 1;
                    for (int k = 1; k <= LastGridRow; k++)
                    {
                        // Rows with an empty trimmed note are skipped entirely, even when their
                        // other columns hold data.
                        string Value = Elrevia.Vcl.Units.SysUtils.Trim(TMvUtil.GetGridCellStrValue(GridModel, "inherentrisknot-str", k));
                        if (!string.IsNullOrEmpty(Value))
                        {
                            Lines1 = Report.LongTextSplit(Value, 1, RowFrame.get_Cells(0).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), false);
                            Value = Elrevia.Vcl.Units.SysUtils.Trim(TMvUtil.GetGridCellStrValue(GridModel, "postconnectionlist-str", k));
                            Lines2 = Report.LongTextSplit(Value, RowFrame.get_Cells(0).EndPosition + 1, RowFrame.get_Cells(1).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), false);
                            Value = Elrevia.Vcl.Units.SysUtils.Trim(TMvUtil.GetGridCellStrValue(GridModel, "accountclaimconnection-str", k));
                            // The stored claim-connection string is resolved against the storage
                            // unit and turned into a short comma list before it is wrapped into
                            // the claims cell.
                            IAccountClaimConnections Claims = new TAccountClaimConnections(Report.AppStorageUnit, Value);
                            Value = Claims.MakeShortValueCommaList();
                            Lines3 = Report.LongTextSplit(Value, RowFrame.get_Cells(2).EndPosition + 1, RowFrame.get_Cells(3).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), false);
                            try
                            {
                                // A grid row takes as many output lines as its longest column. For
                                // example, with 3, 1 and 2 lines the row prints 3 lines, and the
                                // shorter columns get empty text on the lines they lack.
                                int LineCount = Math.Max(Math.Max(Lines1.Count, Lines2.Count), Lines3.Count);
                                for (int i = 0; i < LineCount; i++)
                                {
                                    if (i < Lines1.Count)
                                        Report.TextPrint(Lines1[i].JustGetText(), 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), TTabAlignment.taAbsLeft, -1, null, true);
                                    else
                                        Report.TextPrint("", 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), TTabAlignment.taAbsLeft);
                                    if (i < Lines2.Count)
                                        Report.TextPrint(Lines2[i].JustGetText(), PostColumn, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), TTabAlignment.taAbsLeft, -1, null, true);
                                    else
                                        Report.TextPrint("", PostColumn, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), TTabAlignment.taAbsLeft);
                                    // The "X" appears only on the first output line of a grid row
                                    // whose special-risk toggle is set. On every other line the
                                    // toggle column receives empty text.
                                    if (i == 0 && TMvUtil.GetGridCellBoolValue(GridModel, "inherentspecialrisk-toggel", k))
                                        Report.TextPrint("X", ToggleColumn, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), TTabAlignment.taAbsLeft, -1, null, true);
                                    else
                                        Report.TextPrint("", ToggleColumn, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), TTabAlignment.taAbsLeft);
                                    if (i < Lines3.Count)
                                        Report.TextPrint(Lines3[i].JustGetText(), ClaimColumn, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), TTabAlignment.taAbsLeft, -1, null, true);
                                    else
                                        Report.TextPrint("", ClaimColumn, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), TTabAlignment.taAbsLeft);
                                    // Continuation lines of a multi-line row switch to the frame
                                    // shape from SecondRowOfCellRowFrame before their NewRow.
                                    if (i > 0)
                                        SecondRowOfCellRowFrame(Elrevia.Delphi.Units.System.GetMetaFromObject(Report) as AuditMvPrintoutClassBase, ref RowFrame, 4);
                                    // NewRow is issued only between output lines. The row's last
                                    // line is finished below with wider spacing and a frame chosen
                                    // by position.
                                    if (i < LineCount - 1)
                                        Report.NewRow(TRowSpacing.rswNoSpace, RowFrame);
                                }
                                // Because LastGridRow is the last row with a note, k reaches it
                                // exactly when that row is printed. The no-top-line variant is
                                // used when the note or post column wrapped onto more than one
                                // line; the claims column is not part of this test.
                                if (k == LastGridRow)
                                    if (Lines1.Count > 1 || Lines2.Count > 1)
                                        LastRowNoTopLineRowFrame(Self, ref RowFrame, 4);
                                    else
                                        LastRowRowFrame(Self, ref RowFrame, 4);
                                // This ends the grid row's last line. InitRowFrame then restores
                                // the standard frame, so the next row does not inherit a
                                // continuation or closing shape.
                                Report.NewRow(TRowSpacing.rsw15Space, 14, RowFrame);
                                InitRowFrame(Self, ref RowFrame, 4);
                            }
                            finally
                            {
                                // The line lists are freed once per grid row. FreeMemoLines sets
                                // each variable to null, so the outer finally only acts on lists
                                // still held after an exception.
                                FreeMemoLines(ref Lines1);
                                FreeMemoLines(ref Lines2);
                                FreeMemoLines(ref Lines3);
                            }
                        }
                    }
                }
                finally
                {
                    // Frees the frame and any remaining line lists whether or not printing failed.
                    RowFrame.Free();
                    FreeMemoLines(ref Lines1);
                    FreeMemoLines(ref Lines2);
                }
                Report.AnythingInFieldsEnd();
                Report.NewRow(TRowSpacing.rsw15Space, 23);
                string ControlRisk = Elrevia.Vcl.Units.SysUtils.Trim(((TStrMd)StorageUnit.ModelManager.GetModelWithAddress(aBasicAddress + "/" + "control-risk")).Value);
                if (!string.IsNullOrEmpty(ControlRisk))
                {
                    Report.TextPrint(StrList[5], 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), TTabAlignment.taAbsLeft);
                    Report.NewRow(TRowSpacing.rswNoSpace);
                    Report.PrintMemo(StrList[6], ControlRisk);
                }
                Report.AnythingInFieldsEnd();
            }
        }
        finally
        {
            // The text list is freed even when the risk panel section threw.
            StrList.Free();
        }
    }
}

#endregion

#region TPrintCompanyDescriptionBase.PrintRiskFactorsGrid

/// <summary>
/// Prints a three-column grid (the "press", "reason" and "behaviour" cells) from the grid model at
/// aGridAddress under aHeadline. The headline and column headings are printed only once a row with
/// any text is found, so an all-empty grid produces no output.
/// </summary>
protected internal static void PrintRiskFactorsGrid(TPrintCompanyDescriptionBase.CompanyDescriptionBaseFactory Self, string aHeadline, string aGridAddress, TAuditMvPrintout Report)
{
    /// Risk environment presentation factor grid
    TMemoLines Lines1 = null;
    TMemoLines Lines2 = null;
    TMemoLines Lines3 = null;
    // GridPrinted records that the headline and headings are out. MemoPrinted records that a
    // no-page-break block is open and still has to be ended after the first data row.
    bool MemoPrinted = false;
    bool GridPrinted = false;
    Elrevia.Vcl.TStringList StrList = new Elrevia.Vcl.TStringList();
    try
    {
        if (AuditPrint.Units.AuditPrint.FillStringListFromFile(StrList, "CompanyDescriptionCommon.txt"))
        {
            TCyveviaRowFrame RowFrame = new TCyveviaRowFrame();
            try
            {
                TGridMd GridModel = (TGridMd)((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(aGridAddress);
                // The three cells split the width evenly. For a margin of 180, cell 0 ends at 60
                // and cell 1 at 120, so the columns start at 1, 61 and 121.
                InitRowFrame(Self, ref RowFrame, 3);
                RowFrame.get_Cells(2).EndPosition = Report.GlueToRightMargin();
                RowFrame.get_Cells(0).EndPosition = RowFrame.get_Cells(2).EndPosition / 3;
                RowFrame.get_Cells(1).EndPosition = RowFrame.get_Cells(0).EndPosition * 2;
                int RowCount = GridModel.RowCount();
                for (int k = 1; k <= RowCount; k++)
                {
                    // The cell values are wrapped without trimming, so a cell holding only
                    // whitespace may still produce lines.
                    string ib = TMvUtil.GetGridCellStrValue(GridModel, "press", k);
                    Lines1 = Report.LongTextSplit(ib, 1, RowFrame.get_Cells(0).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), false);
                    ib = TMvUtil.GetGridCellStrValue(GridModel, "reason", k);
                    Lines2 = Report.LongTextSplit(ib, RowFrame.get_Cells(0).EndPosition + 1, RowFrame.get_Cells(1).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), false);
                    ib = TMvUtil.GetGridCellStrValue(GridModel, "behaviour", k);
                    Lines3 = Report.LongTextSplit(ib, RowFrame.get_Cells(1).EndPosition + 1, RowFrame.get_Cells(2).EndPosition - (-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), false);
                    try
                    {
                        // A row whose three columns all split to no lines is skipped. The continue
                        // still runs the finally, so its line lists are freed.
                        if (Lines1.IsEmpty() && Lines2.IsEmpty() && Lines3.IsEmpty())
                            continue;
                        // The first non-empty row opens a no-page-break block before the headline.
                        // The block closes after that row, which keeps the headline and headings
                        // on the same page as the first row.
                        if (!GridPrinted)
                        {
                            Report.NoPgBreakBegin();
                            MemoPrinted = true;
                            Report.TextPrint(aHeadline, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), TTabAlignment.taAbsLeft);
                            Report.NewRow(TRowSpacing.rswNoSpace);
                            if (StrList.Count > 9)
                            {
                                Report.TextPrint(StrList[7], 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), TTabAlignment.taAbsLeft);
                                Report.TextPrint(StrList[8], RowFrame.get_Cells(0).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), TTabAlignment.taAbsLeft);
                                Report.TextPrint(StrList[9], RowFrame.get_Cells(1).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), TTabAlignment.taAbsLeft);
                            }
                            Report.NewRow(TRowSpacing.rswNoSpace, RowFrame);
                            GridPrinted = true;
                        }
                        for (int i = 0; i < Lines1.Count || (i < Lines2.Count || i < Lines3.Count); i++)
                        {
                            if (i < Lines1.Count)
                                Report.TextPrint(Lines1[i].JustGetText(), 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), TTabAlignment.taAbsLeft);
                            if (i < Lines2.Count)
                                Report.TextPrint(Lines2[i].JustGetText(), RowFrame.get_Cells(0).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), TTabAlignment.taAbsLeft);
                            if (i < Lines3.Count)
                                Report.TextPrint(Lines3[i].JustGetText(), RowFrame.get_Cells(1).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), TTabAlignment.taAbsLeft);
                            if (i > 0)
                                SecondRowOfCellRowFrame(Elrevia.Delphi.Units.System.GetMetaFromObject(Report) as AuditMvPrintoutClassBase, ref RowFrame, 3);
                            // A NewRow follows a line only when some column has a further line.
                            // The row's last line is ended below with 15-spacing.
                            if (i < Lines1.Count - 1 || (i < Lines2.Count - 1 || i < Lines3.Count - 1))
                                Report.NewRow(TRowSpacing.rswNoSpace, RowFrame);
                        }
                        // The closing frame is chosen by the grid's row count, so it is applied
                        // when the grid's final row is printed. Any column wrapping to more than
                        // one line selects the no-top-line variant.
                        if (k == GridModel.RowCount())
                            if (Lines1.Count > 1 || (Lines2.Count > 1 || Lines3.Count > 1))
                                LastRowNoTopLineRowFrame(Elrevia.Delphi.Units.System.GetMetaFromObject(Report) as AuditMvPrintoutClassBase, ref RowFrame, 3);
                            else
                                LastRowRowFrame(Elrevia.Delphi.Units.System.GetMetaFromObject(Report) as AuditMvPrintoutClassBase, ref RowFrame, 3);
                        Report.NewRow(TRowSpacing.rsw15Space, 14, RowFrame);
                        InitRowFrame(Self, ref RowFrame, 3);
                        // This ends the no-break block opened with the headline, once the first
                        // printed row is complete.
                        if (MemoPrinted)
                        {
                            Report.NoPgBreakEnd();
                            MemoPrinted = false;
                        }
                    }
                    finally
                    {
                        // Each row's line lists are freed here, on the normal path, on continue
                        // and on exceptions alike.
                        FreeMemoLines(ref Lines1);
                        FreeMemoLines(ref Lines2);
                        FreeMemoLines(ref Lines3);
                    }
                }
                // Extra spacing after the table is added only if at least one row was printed.
                if (GridPrinted)
                    Report.NewRow(TRowSpacing.rsw15Space, 14);
            }
            finally
            {
                RowFrame.Free();
            }
        }
    }
    finally
    {
        StrList.Free();
    }
}

#endregion

#region TPrintCompanyDescriptionBase.PrintRiskSpecialRiskToggelOnGrid

/// <summary>
/// Prints every inherent special risk across the group-sorted form list as a two-column table of
/// risk note and post connections under aHeadline. The headline and headings are printed even when
/// no such risk exists.
/// </summary>
protected internal static void PrintRiskSpecialRiskToggelOnGrid(TPrintCompanyDescriptionBase.CompanyDescriptionBaseFactory Self, TBaseAppStorageUnit AppStorageUnit, TAuditPrintout Report, string aHeadline, string aBasicAddress)
{
    /// Risk environment presentation special risk through togglegrid
    TMemoLines NoteLines = null;
    TMemoLines PostLines = null;
    Elrevia.Vcl.TStringList StrList = new Elrevia.Vcl.TStringList();
    try
    {
        if (AuditPrint.Units.AuditPrint.FillStringListFromFile(StrList, "CompanyDescriptionCommon.txt"))
        {
            // The no-break block opened here closes after the first risk is printed, or at the end
            // when there are no risks. This keeps the headline with the first row.
            Report.NoPgBreakBegin();
            bool MemoPrinted = true;
            Report.TextPrint(aHeadline, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), TTabAlignment.taAbsLeft);
            Report.NewRow(TRowSpacing.rswNoSpace);
            TCyveviaRowFrame RowFrame = new TCyveviaRowFrame();
            try
            {
                // Two equal cells are used. For a margin of 180, cell 0 ends at 90, so post
                // connections start at column 91.
                InitRowFrame(Self, ref RowFrame, 2);
                RowFrame.get_Cells(1).EndPosition = Report.GlueToRightMargin();
                RowFrame.get_Cells(0).EndPosition = RowFrame.get_Cells(1).EndPosition / 2;
                if (StrList.Count > 11)
                {
                    Report.TextPrint(StrList[10], 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), TTabAlignment.taAbsLeft);
                    Report.TextPrint(StrList[11], RowFrame.get_Cells(0).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), TTabAlignment.taAbsLeft);
                }
                Report.NewRow(TRowSpacing.rswNoSpace, RowFrame);
                int RiskCount = 0;
                // Risks of type rtInherentSpecRisk are collected per form, in the order of the
                // group-sorted form list.
                IFormRiskList FormRisks = TRisk_Frame.GetRisksByRiskTypeStrList(Report.AppStorageUnit, TRiskTypes.rtInherentSpecRisk, TMvCompanyDescriptionModel.GetGroupSortedFormList(Report.AppStorageUnit), "", true, "");
                for (int f = 0; f < FormRisks.FormRiskCount; f++)
                {
                    for (int r = 0; r < FormRisks[f].RiskCount; r++)
                    {
                        // RiskCount counts every risk across all forms. It is used only to detect
                        // the case where no risk was printed.
                        RiskCount++;
                        TInherentRiskObj Risk = (TInherentRiskObj)FormRisks[f][r];
                        // An empty note or post-connection string gets an empty line list instead
                        // of a LongTextSplit call. A risk with both empty prints no text but still
                        // ends with the closing NewRow below.
                        if (!string.IsNullOrEmpty(Risk.RiskNote))
                            NoteLines = Report.LongTextSplit(Risk.RiskNote, 1, RowFrame.get_Cells(0).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), false);
                        else
                            NoteLines = new TMemoLines();
                        if (!string.IsNullOrEmpty(Risk.PostConnections))
                            PostLines = Report.LongTextSplit(Risk.PostConnections, RowFrame.get_Cells(0).EndPosition + 1, RowFrame.get_Cells(1).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), false);
                        else
                            PostLines = new TMemoLines();
                        try
                        {
                            // Lines are printed side by side until both columns run out. For
                            // example, 3 note lines and 1 post line give three output lines, and
                            // the post column appears only on the first.
                            for (int i = 0; i < NoteLines.Count || i < PostLines.Count; i++)
                            {
                                if (i < NoteLines.Count)
                                    Report.TextPrint(NoteLines[i].JustGetText(), 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), TTabAlignment.taAbsLeft);
                                if (i < PostLines.Count)
                                    Report.TextPrint(PostLines[i].JustGetText(), RowFrame.get_Cells(0).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), TTabAlignment.taAbsLeft);
                                if (i > 0)
                                    SecondRowOfCellRowFrame(Self, ref RowFrame, 2);
                                if (i < NoteLines.Count - 1 || i < PostLines.Count - 1)
                                    Report.NewRow(TRowSpacing.rswNoSpace, RowFrame);
                            }
                            // The closing frame is applied to the last risk of each form, so each
                            // form's group of risks is closed separately. A wrapped column selects
                            // the no-top-line variant.
                            if (r == FormRisks[f].RiskCount - 1)
                                if (NoteLines.Count > 1 || PostLines.Count > 1)
                                    LastRowNoTopLineRowFrame(Self, ref RowFrame, 2);
                                else
                                    LastRowRowFrame(Self, ref RowFrame, 2);
                            Report.NewRow(TRowSpacing.rsw15Space, 14, RowFrame);
                            InitRowFrame(Self, ref RowFrame, 2);
                            // Ends the no-break block after the first risk. Later risks find
                            // MemoPrinted false and skip this step.
                            if (MemoPrinted)
                            {
                                Report.NoPgBreakEnd();
                                MemoPrinted = false;
                            }
                        }
                        finally
                        {
                            FreeMemoLines(ref NoteLines);
                            FreeMemoLines(ref PostLines);
                        }
                    }
                }
                // With no risks, the header row is closed with the last-row frame and the no-break
                // block opened above is ended here.
                if (RiskCount == 0)
                {
                    LastRowRowFrame(Self, ref RowFrame, 2);
                    Report.NewRow(TRowSpacing.rsw15Space, 14, RowFrame);
                    Report.NoPgBreakEnd();
                }
                // Three single-spaced blank rows without a frame separate this section from the
                // next one.
                Report.NewRow(TRowSpacing.rswSingleSpace, null);
                Report.NewRow(TRowSpacing.rswSingleSpace, null);
                Report.NewRow(TRowSpacing.rswSingleSpace, null);
            }
            finally
            {
                RowFrame.Free();
                FreeMemoLines(ref NoteLines);
                FreeMemoLines(ref PostLines);
            }
        }
    }
    finally
    {
        StrList.Free();
    }
}

#endregion

#region TPrintCompanyDescriptionBase.PrintControlRisk

/// <summary>
/// Lists every control-risk note, grouped under its form's caption, at full width from column 1 to
/// the right margin. Nothing is printed, including HeaderText, when no form has control risks.
/// </summary>
protected internal static void PrintControlRisk(TPrintCompanyDescriptionBase.CompanyDescriptionBaseFactory Self, TBaseAppStorageUnit AppStorageUnit, string HeaderText, TAuditMvPrintout Report)
{
    IFormRiskList FormRisks = TRisk_Frame.GetRisksByRiskTypeStrList(AppStorageUnit, TRiskTypes.rtControlRisk, TMvCompanyDescriptionModel.GetGroupSortedFormList(AppStorageUnit), "", true, "");
    // The check is on the number of forms returned, so a heading is printed for any returned form
    // even if its risk lists are empty.
    if (FormRisks.FormRiskCount > 0)
    {
        Report.TextPrint(HeaderText, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), TTabAlignment.taAbsLeft);
        Report.NewRow(TRowSpacing.rswNoSpace);
        for (int f = 0; f < FormRisks.FormRiskCount; f++)
        {
            TFormRisks FormRisk = FormRisks[f];
            for (int r = 0; r < FormRisk.RiskCount; r++)
            {
                TControlRiskObj Risk = (TControlRiskObj)FormRisk[r];
                // Each note is wrapped to the full printable width, because this section uses no
                // row frame.
                TMemoLines Lines = Report.LongTextSplit(Risk.RiskNote, 1, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), false);
                try
                {
                    for (int i = 0; i < Lines.Count; i++)
                    {
                        // The form caption is printed just before the first line of the form's
                        // first risk. It therefore appears only if that risk's note yields at
                        // least one line.
                        if (r == 0 && i == 0)
                        {
                            Report.TextPrint(FormRisk.Caption, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), TTabAlignment.taAbsLeft);
                            Report.NewRow(TRowSpacing.rswNoSpace);
                        }
                        Report.TextPrint(Lines[i].JustGetText(), 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), TTabAlignment.taAbsLeft);
                        Report.NewRow(TRowSpacing.rswNoSpace);
                    }
                }
                finally
                {
                    FreeMemoLines(ref Lines);
                }
            }
        }
        // A single-spaced row closes the section, but only when the heading was printed.
        Report.NewRow(TRowSpacing.rswSingleSpace);
    }
}

#endregion

#region TPrintCompanyDescriptionBase.PrintControlGrid

/// <summary>
/// Prints a four-column control table (description, planned, posts, account claims) from the grid
/// at aGridAddress. The table is drawn with explicit top, side and bottom borders. Nothing is
/// printed when the first row's description is empty.
/// </summary>
protected internal static void PrintControlGrid(TPrintCompanyDescriptionBase.CompanyDescriptionBaseFactory Self, TBaseAppStorageUnit AppStorageUnit, string aHeadline, string aGridAddress, TAuditMvPrintout Report)
{
    TMemoLines Lines1 = null;
    TMemoLines Lines2 = null;
    TMemoLines Lines3 = null;
    TMemoLines Lines4 = null;
    Elrevia.Vcl.TStringList StrList = new Elrevia.Vcl.TStringList();
    try
    {
        if (AuditPrint.Units.AuditPrint.FillStringListFromFile(StrList, "CompanyDescriptionCommon.txt"))
        {
            // The no-break block is opened before the emptiness check, so both paths end it: after
            // the first grid row when printing, and in the else branch when there is nothing to
            // print.
            Report.NoPgBreakBegin();
            bool MemoPrinted = true;
            TGridMd GridModel = (TGridMd)((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(aGridAddress);
            // Only the first row's description decides whether the section prints. A grid whose
            // first description is empty prints nothing, even if later rows hold text.
            string Value = TMvUtil.GetGridCellStrValue(GridModel, "description-edit", 1);
            if (!string.IsNullOrEmpty(Value))
            {
                Report.TextPrint(aHeadline, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), TTabAlignment.taAbsLeft);
                Report.NewRow(TRowSpacing.rswNoSpace);
                TCyveviaRowFrame RowFrame = new TCyveviaRowFrame();
                try
                {
                    // The widths are again taken from the right margin. For a margin of 180, the
                    // ends are 147, 117 and 67 (180-33, 147-30, 117-50), so the columns start at
                    // 1, 68, 118 and 148.
                    InitRowFrame(Self, ref RowFrame, 4);
                    RowFrame.get_Cells(3).EndPosition = Report.GlueToRightMargin();
                    RowFrame.get_Cells(2).EndPosition = RowFrame.get_Cells(3).EndPosition - 33;
                    RowFrame.get_Cells(1).EndPosition = RowFrame.get_Cells(2).EndPosition - 30;
                    RowFrame.get_Cells(0).EndPosition = RowFrame.get_Cells(1).EndPosition - 50;
                    // Headings need StrList up to index 16, so the guard checks for more than 16
                    // lines.
                    if (StrList.Count > 16)
                    {
                        Lines1 = Report.LongTextSplit(StrList[12], 1, RowFrame.get_Cells(0).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), false);
                        Lines2 = Report.LongTextSplit(StrList[14], RowFrame.get_Cells(0).EndPosition + 1, RowFrame.get_Cells(1).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), false);
                        Lines3 = Report.LongTextSplit(StrList[15], RowFrame.get_Cells(1).EndPosition + 1, RowFrame.get_Cells(2).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), false);
                        Lines4 = Report.LongTextSplit(StrList[16], RowFrame.get_Cells(2).EndPosition + 1, RowFrame.get_Cells(3).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), false);
                        // The first heading line gets a top border, and each later heading line is
                        // switched to side borders after its NewRow.
                        PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, TBorderSet.bsTop);
                        for (int i = 0; Lines1.Count > i || (Lines2.Count > i || (Lines3.Count > i || Lines4.Count > i)); i++)
                        {
                            // The headings are dropped when the grid has no rows.
                            if (GridModel.RowCount() == 0)
                                break;
                            if (Lines1.Count > i)
                                Report.TextPrint(Lines1[i].JustGetText(), 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), TTabAlignment.taAbsLeft);
                            if (Lines2.Count > i)
                                Report.TextPrint(Lines2[i].JustGetText(), RowFrame.get_Cells(0).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), TTabAlignment.taAbsLeft);
                            if (Lines3.Count > i)
                                Report.TextPrint(Lines3[i].JustGetText(), RowFrame.get_Cells(1).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), TTabAlignment.taAbsLeft);
                            if (Lines4.Count > i)
                                Report.TextPrint(Lines4[i].JustGetText(), RowFrame.get_Cells(2).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaBoldDisa), TTabAlignment.taAbsLeft);
                            Report.NewRow(TRowSpacing.rswNoSpace, RowFrame);
                            // Every line after the first heading line carries side borders only.
                            PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, TBorderSet.bsSides);
                        }
                    }
                    // The data rows start right after the headings. Each grid row opens with a top
                    // border and continues with side borders.
                    int RowCount = GridModel.RowCount();
                    for (int k = 1; k <= RowCount; k++)
                    {
                        Value = TMvUtil.GetGridCellStrValue(GridModel, "description-edit", k);
                        Lines1 = Report.LongTextSplit(Value, 1, RowFrame.get_Cells(0).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), false);
                        Value = TMvUtil.GetGridCellStrValue(GridModel, "planned-edit", k);
                        Lines2 = Report.LongTextSplit(Value, RowFrame.get_Cells(0).EndPosition + 1, RowFrame.get_Cells(1).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), false);
                        Value = TMvUtil.GetGridCellStrValue(GridModel, "posts-edit", k);
                        Lines3 = Report.LongTextSplit(Value, RowFrame.get_Cells(1).EndPosition + 1, RowFrame.get_Cells(2).EndPosition - (-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), false);
                        // As in the inherent-risk grid, the stored claim string is turned into a
                        // short comma list before it is wrapped.
                        Value = Elrevia.Vcl.Units.SysUtils.Trim(TMvUtil.GetGridCellStrValue(GridModel, "accountclaims-edit", k));
                        IAccountClaimConnections Claims = new TAccountClaimConnections(Report.AppStorageUnit, Value);
                        Value = Claims.MakeShortValueCommaList();
                        Lines4 = Report.LongTextSplit(Value, RowFrame.get_Cells(2).EndPosition + 1, RowFrame.get_Cells(3).EndPosition - (-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), false);
                        // The top border separates each grid row from the row above it.
                        PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, TBorderSet.bsTop);
                        try
                        {
                            for (int i = 0; i < Lines1.Count || (i < Lines2.Count || (i < Lines3.Count || i < Lines4.Count)); i++)
                            {
                                // Output for a grid row stops at the first line index where all
                                // four columns exist and are all empty. Lines after that index are
                                // not printed.
                                if (i < Lines1.Count && string.IsNullOrEmpty(Lines1[i].JustGetText())
                                    && i < Lines2.Count && string.IsNullOrEmpty(Lines2[i].JustGetText())
                                    && i < Lines3.Count && string.IsNullOrEmpty(Lines3[i].JustGetText())
                                    && i < Lines4.Count && string.IsNullOrEmpty(Lines4[i].JustGetText()))
                                    break;
                                if (i < Lines1.Count)
                                    Report.TextPrint(Lines1[i].JustGetText(), 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), TTabAlignment.taAbsLeft);
                                if (i < Lines2.Count)
                                    Report.TextPrint(Lines2[i].JustGetText(), RowFrame.get_Cells(0).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), TTabAlignment.taAbsLeft);
                                if (i < Lines3.Count)
                                    Report.TextPrint(Lines3[i].JustGetText(), RowFrame.get_Cells(1).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), TTabAlignment.taAbsLeft);
                                if (i < Lines4.Count)
                                    Report.TextPrint(Lines4[i].JustGetText(), RowFrame.get_Cells(2).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRegularDisa), TTabAlignment.taAbsLeft);
                                Report.NewRow(TRowSpacing.rswNoSpace, RowFrame);
                                PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, TBorderSet.bsSides);
                            }
                            // Closes the no-break block after the first grid row, which keeps the
                            // headline and headings on the page with it.
                            if (MemoPrinted)
                            {
                                Report.NoPgBreakEnd();
                                MemoPrinted = false;
                            }
                        }
                        finally
                        {
                            FreeMemoLines(ref Lines1);
                            FreeMemoLines(ref Lines2);
                            FreeMemoLines(ref Lines3);
                            FreeMemoLines(ref Lines4);
                        }
                    }
                    // A final bottom-bordered row closes the table.
                    PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, TBorderSet.bsBottom);
                    Report.NewRow(TRowSpacing.rswNoSpace, RowFrame);
                }
                finally
                {
                    RowFrame.Free();
                    FreeMemoLines(ref Lines1);
                    FreeMemoLines(ref Lines2);
                    FreeMemoLines(ref Lines3);
                    FreeMemoLines(ref Lines4);
                }
            }
            else
                Report.NoPgBreakEnd();
        }
    }
    finally
    {
        StrList.Free();
    }
}

#endregion
/// <summary>
/// Passes all arguments unchanged to the TAuditMvPrintout base constructor.
/// </summary>
public TPrintCompanyDescriptionBase(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
{
}

/// <summary>
/// Returns the 0-based index of the last grid row whose trimmed "inherentrisknot-str" cell is
/// non-empty, or -1 when none is. For example, five rows where only rows 1 to 3 (1-based) have
/// notes return 2.
/// </summary>
private static int FindLastFilledRiskRow(TGridMd GridModel)
{
    int j = -1;
    // The scan runs from the bottom up and stops at the first filled row, so trailing empty rows
    // cost one lookup each.
    for (int i = GridModel.RowCount() - 1; i >= 0; i--)
    {
        // The grid getter takes 1-based row numbers, so the 0-based loop index is shifted by one.
        String l1 = Elrevia.Vcl.Units.SysUtils.Trim(TMvUtil.GetGridCellStrValue(GridModel, "inherentrisknot-str", i + 1));
        if (!string.IsNullOrEmpty(l1))
        {
            j = i;
            break;
        }
    }
    return j;
}

/// <summary>
/// Frees a line list and clears the caller's variable, so that variable never holds a reference to
/// a freed list.
/// </summary>
private static void FreeMemoLines(ref TMemoLines Lines)
{
    // FreeAndNil takes an object by reference, so the list goes through an object local. The
    // caller's typed variable is then set to null separately.
    object Obj = Lines;
    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Obj);
    Lines = null;
}

}
}
