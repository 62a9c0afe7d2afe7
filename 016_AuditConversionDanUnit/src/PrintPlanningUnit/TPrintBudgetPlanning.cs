/*
 * Prints the body of the budget planning form as a table: a heading, header rows built from the
 * first year's assignment staff grid, one row per budget-grid line, then a total-hours row and a
 * cost row, an optional annotations memo and the attachment list. Captions come from
 * BudgetPlanning.txt by index. The staff grid sets how many per-person columns the shared
 * TCyveviaRowFrame gets, and each staff guid names a column of the budget grid. The frame is
 * reshaped between rows through InitRowFrame, SecondRowOfCellRowFrame and LastRowRowFrame.
 * Per-person hours and tariffs are gathered in arrays indexed like the staff rows, so the total
 * rows can be printed after the loop.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using AuditPrint;
using static AuditPrint.Units.AuditPrint;
using BaseAppStorageUnit;
using FrameTypesUnit;
using CyveviaRowFrameUnit;
using MvAssignmentEntryUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvUtilsUnit;
using ReportTypesUnit;
using SignatureFrameUnit;

namespace PrintPlanningUnit
{
public partial class TPrintBudgetPlanning : TAuditMvPrintout
{
    /// <summary>
    /// Static worker behind PrintBodyContent; Self is only handed on to the row-frame helpers.
    /// Left-aligned text is placed at a cell's EndPosition + 1, which is the start of the next
    /// cell. Numbers are right-aligned at EndPosition - 1, so they end inside that cell.
    /// </summary>
    internal static void PrintBodyContentToReport(TPrintBudgetPlanning.BudgetPlanningHost Self, String BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
    {
      TStringList TextLines = null;

      try
      {
        TextLines = new TStringList();

        // When the caption file cannot be read, only the attachment list is printed; the finally
        // below still frees TextLines.
        if (FillStringListFromFile(TextLines, "BudgetPlanning.txt"))
        {

          TCyveviaRowFrame RowFrame = null;
          double[] TotarbTimmarPerMedarb = null;
          double[] TariffPerMedarb = null;
          // Running sums over all budget-grid rows for the total rows: operation hours, cost and
          // last-year cost.
          double TotKostnad = 0.0,
                 Totarbetstimmar = 0.0,
                 TotFjorKostnad = 0.0;
          int i, CellWidth;
          TStringList GridMedarbIds = null;
          TGridMd AssignmentStaffGridMd;

          try
          {
            RowFrame = new TCyveviaRowFrame();
            GridMedarbIds = new TStringList();

            // The heading is printed before the staff grid is looked up, so it appears even when
            // no staff grid exists.
            Report.TextPrint(TextLines.get_Strings(15), 0.0, CnvFontAlias(TAuditFontAlias.aft_ValueName));
            Report.NewRow();

            // The staff grid is always read from years[1], whatever BasicAddress points to. If it
            // is absent, the whole table is skipped, but the annotations and attachments below are
            // still printed.
            AssignmentStaffGridMd = (TGridMd)Report.ModelManager.GetModelWithAddress("/root/years[1]/" + TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance.GroupString() + "/" + TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance.HardCodedFormId() + "/" + "assignmentstaff-model-endless");
            if (AssignmentStaffGridMd != null)
            {

              // One slot per staff row at index row - 1; they collect each person's hours from
              // every budget row and the tariffs for the cost row.
              TotarbTimmarPerMedarb = new double[AssignmentStaffGridMd.RowCount()];
              TariffPerMedarb = new double[AssignmentStaffGridMd.RowCount()];
              try
              {
                // Cells are 0 code, 1 text, 2..N+1 one per staff member (N = RowCount), then four
                // more for the trailing figures, giving 6 + N cells.
                RowFrame.Columns = 6 + AssignmentStaffGridMd.RowCount();
                RowFrame.get_Cells(0).EndPosition = 15;
                // The width right of cell 0 is split into 2 + N + 5 equal units: two for the text
                // column, one per person, one each for the next three columns and two for the
                // last. Example with a margin of 195 and N = 3: (195 - 15) / 10 = 18, so the ends
                // are 51, 69, 87, 105, 123, 141, 159 and 195. Integer division can leave the last
                // edge short of the margin.
                CellWidth = (Report.GlueToRightMargin() - RowFrame.get_Cells(0).EndPosition) / (2 + AssignmentStaffGridMd.RowCount() + 5);
                RowFrame.get_Cells(1).EndPosition = RowFrame.get_Cells(0).EndPosition + 2 * CellWidth;

                for (i = 1; i <= AssignmentStaffGridMd.RowCount(); i++)
                {
                  RowFrame.get_Cells(i + 1).EndPosition = RowFrame.get_Cells(i).EndPosition + CellWidth;
                  // In the first header row each staff cell has top and right borders; the last
                  // staff cell also gets a left border.
                  RowFrame.get_Cells(i + 1).Borders = TBorderSet.bs_Top | TBorderSet.bs_Right;
                  if (i == AssignmentStaffGridMd.RowCount())
                    RowFrame.get_Cells(i + 1).Borders = TBorderSet.bs_Right | TBorderSet.bs_Top | TBorderSet.bs_Left;
                }
                RowFrame.get_Cells(2 + AssignmentStaffGridMd.RowCount()).EndPosition = RowFrame.get_Cells(1 + AssignmentStaffGridMd.RowCount()).EndPosition + CellWidth;
                RowFrame.get_Cells(3 + AssignmentStaffGridMd.RowCount()).EndPosition = RowFrame.get_Cells(2 + AssignmentStaffGridMd.RowCount()).EndPosition + CellWidth;
                RowFrame.get_Cells(4 + AssignmentStaffGridMd.RowCount()).EndPosition = RowFrame.get_Cells(3 + AssignmentStaffGridMd.RowCount()).EndPosition + CellWidth;
                RowFrame.get_Cells(5 + AssignmentStaffGridMd.RowCount()).EndPosition = RowFrame.get_Cells(4 + AssignmentStaffGridMd.RowCount()).EndPosition + 2 * CellWidth;
                for (i = 1; i <= AssignmentStaffGridMd.RowCount(); i++)
                {
                  String StaffGuid = TMvUtil.GetGridCellStrValue(AssignmentStaffGridMd, "guid", i);

                  // Resolves the staff row's guid to a person so their short position can head the
                  // column.
                  TSignatureFrame.AssignmentstaffSignersFromGuid(Report.AppStorageUnit, StaffGuid, out TAssignmentPerson AssignmentPerson);

                  string ShortPosition = TSignatureFrame.ShortPosition(AssignmentPerson, false);
                  Report.TextPrint(ShortPosition, RowFrame.get_Cells(i).EndPosition + 1, CnvFontAlias(TAuditFontAlias.aft_ValueName));
                }
                // Emits the first header row with the frame and the borders set above, so borders
                // must be set before this call.
                Report.NewRow(TRowSpacing.rs_Normal, RowFrame);

                // Second header row: staff cells keep only a top border, the last one also a left
                // border, and the last column is boxed on three sides.
                for (i = 1; i <= AssignmentStaffGridMd.RowCount(); i++)
                {
                  RowFrame.get_Cells(i + 1).Borders = TBorderSet.bs_Top;
                  if (i == AssignmentStaffGridMd.RowCount())
                    RowFrame.get_Cells(i + 1).Borders = TBorderSet.bs_Top | TBorderSet.bs_Left;
                }
                RowFrame.get_Cells(RowFrame.Columns - 1).Borders = TBorderSet.bs_Right | TBorderSet.bs_Top | TBorderSet.bs_Left;

                for (i = 1; i <= AssignmentStaffGridMd.RowCount(); i++)
                {
                  // The tariff is shown as currency with no decimals and also kept in
                  // TariffPerMedarb for the cost row.
                  Report.TextPrint(SysUtils.FloatToStrF(TMvUtil.GetGridCellFloatValue(AssignmentStaffGridMd, "tariff-floatedit", i), TFloatFormat.ffCurrency, 10, 0), RowFrame.get_Cells(i).EndPosition + 1, CnvFontAlias(TAuditFontAlias.aft_ValueName));
                  TariffPerMedarb[i - 1] = TMvUtil.GetGridCellFloatValue(AssignmentStaffGridMd, "tariff-floatedit", i);
                }
                // Each optional caption is guarded by a Count check, so a shorter caption file
                // just leaves that caption blank.
                if (TextLines.Count > 8)
                {
                  Report.TextPrint(TextLines.get_Strings(8), RowFrame.get_Cells(4 + AssignmentStaffGridMd.RowCount()).EndPosition + 1, CnvFontAlias(TAuditFontAlias.aft_ValueName));
                }
                Report.NewRow(TRowSpacing.rs_Normal, RowFrame);

                // Staff guids in row order: GridMedarbIds[j] names the budget-grid column for the
                // person in staff row j + 1.
                for (i = 1; i <= AssignmentStaffGridMd.RowCount(); i++)
                {
                  GridMedarbIds.Add(TMvUtil.GetGridCellStrValue(AssignmentStaffGridMd, "guid", i));
                }

                // Rebuilds the frame with one more column, then splits the last span in two. The
                // new last cell takes the old end, and the one before it moves to the midpoint. If
                // the spans end at 159 and 195, this gives 177 and 195, so cost and last-year cost
                // each get a column.
                InitRowFrame(Self, ref RowFrame, RowFrame.Columns + 1);
                RowFrame.get_Cells(RowFrame.Columns - 1).EndPosition = RowFrame.get_Cells(RowFrame.Columns - 2).EndPosition;
                RowFrame.get_Cells(RowFrame.Columns - 2).EndPosition = RowFrame.get_Cells(RowFrame.Columns - 3).EndPosition + (RowFrame.get_Cells(RowFrame.Columns - 1).EndPosition - RowFrame.get_Cells(RowFrame.Columns - 3).EndPosition) / 2;
                // Third header row: top borders across the staff cells, plus a left border on the
                // last staff cell.
                for (i = 1; i <= (AssignmentStaffGridMd.RowCount() - 1); i++)
                  RowFrame.get_Cells(i + 1).Borders = TBorderSet.bs_Top;
                RowFrame.get_Cells(AssignmentStaffGridMd.RowCount() + 1).Borders = TBorderSet.bs_Top | TBorderSet.bs_Left;
                // Index 9 is the highest caption used here; it is printed over both halves of the
                // split last column.
                if (TextLines.Count > 9)
                {
                  Report.TextPrint(TextLines.get_Strings(0), 1.0, CnvFontAlias(TAuditFontAlias.aft_ValueName));
                  Report.TextPrint(TextLines.get_Strings(1), RowFrame.get_Cells(0).EndPosition + 1, CnvFontAlias(TAuditFontAlias.aft_ValueName));

                  Report.TextPrint(TextLines.get_Strings(3), RowFrame.get_Cells(1 + AssignmentStaffGridMd.RowCount()).EndPosition + 1, CnvFontAlias(TAuditFontAlias.aft_ValueName));
                  Report.TextPrint(TextLines.get_Strings(5), RowFrame.get_Cells(2 + AssignmentStaffGridMd.RowCount()).EndPosition + 1, CnvFontAlias(TAuditFontAlias.aft_ValueName));
                  Report.TextPrint(TextLines.get_Strings(6), RowFrame.get_Cells(3 + AssignmentStaffGridMd.RowCount()).EndPosition + 1, CnvFontAlias(TAuditFontAlias.aft_ValueName));
                  Report.TextPrint(TextLines.get_Strings(9), RowFrame.get_Cells(4 + AssignmentStaffGridMd.RowCount()).EndPosition + 1, CnvFontAlias(TAuditFontAlias.aft_ValueName));
                  Report.TextPrint(TextLines.get_Strings(9), RowFrame.get_Cells(5 + AssignmentStaffGridMd.RowCount()).EndPosition + 1, CnvFontAlias(TAuditFontAlias.aft_ValueName));
                }
                // Staff initials head the person columns in this header row.
                for (i = 1; i <= AssignmentStaffGridMd.RowCount(); i++)
                {
                  Report.TextPrint(TMvUtil.GetGridCellStrValue(AssignmentStaffGridMd, "initials-edit", i), RowFrame.get_Cells(i).EndPosition + 1, CnvFontAlias(TAuditFontAlias.aft_ValueName));
                }
                Report.NewRow(TRowSpacing.rs_Normal, RowFrame);
                // The fourth header row is printed with the frame as reshaped by
                // SecondRowOfCellRowFrame.
                SecondRowOfCellRowFrame(Self, ref RowFrame, RowFrame.Columns);
                if (TextLines.Count > 11)
                {
                  Report.TextPrint(TextLines.get_Strings(4), RowFrame.get_Cells(1 + AssignmentStaffGridMd.RowCount()).EndPosition + 1, CnvFontAlias(TAuditFontAlias.aft_ValueName));
                  Report.TextPrint(TextLines.get_Strings(7), RowFrame.get_Cells(2 + AssignmentStaffGridMd.RowCount()).EndPosition + 1, CnvFontAlias(TAuditFontAlias.aft_ValueName));
                  Report.TextPrint(TextLines.get_Strings(7), RowFrame.get_Cells(3 + AssignmentStaffGridMd.RowCount()).EndPosition + 1, CnvFontAlias(TAuditFontAlias.aft_ValueName));
                  Report.TextPrint(TextLines.get_Strings(10), RowFrame.get_Cells(4 + AssignmentStaffGridMd.RowCount()).EndPosition + 1, CnvFontAlias(TAuditFontAlias.aft_ValueName));
                  Report.TextPrint(TextLines.get_Strings(11), RowFrame.get_Cells(5 + AssignmentStaffGridMd.RowCount()).EndPosition + 1, CnvFontAlias(TAuditFontAlias.aft_ValueName));
                }
                Report.NewRow(TRowSpacing.rs_Normal, RowFrame);

                // Body rows start from a freshly initialised frame with the same column count.
                InitRowFrame(Self, ref RowFrame, RowFrame.Columns);

                // One printed row per budget-grid row.
                TGridMd gridwm = (TGridMd)Report.ModelManager.GetModelWithAddress(BasicAddress + "/" + "budget-grid");
                for (i = 1; i <= gridwm.RowCount(); i++)
                {
                  Report.TextPrint(TMvUtil.GetGridCellStrValue(gridwm, "code", i), 1.0, CnvFontAlias(TAuditFontAlias.aft_Normal));

                  Report.TextPrint(TMvUtil.GetGridCellStrValue(gridwm, "text", i), RowFrame.get_Cells(0).EndPosition + 1, CnvFontAlias(TAuditFontAlias.aft_Normal));
                  // Each person's hours are read from the column named by their guid,
                  // right-aligned in their cell, and added to that person's running total.
                  for (int j = 0; j <= (AssignmentStaffGridMd.RowCount() - 1); j++)
                  {
                    Report.TextPrint(SysUtils.FloatToStrF(TMvUtil.GetGridCellFloatValue(gridwm, GridMedarbIds.get_Strings(j), i), TFloatFormat.ffNumber, 10, 0), RowFrame.get_Cells(2 + j).EndPosition - 1, CnvFontAlias(TAuditFontAlias.aft_Normal), TTabAlignment.ta_Right);
                    TotarbTimmarPerMedarb[j] += TMvUtil.GetGridCellFloatValue(gridwm, GridMedarbIds.get_Strings(j), i);
                  }
                  Report.TextPrint(SysUtils.FloatToStrF(TMvUtil.GetGridCellFloatValue(gridwm, "tot-operation-hours", i), TFloatFormat.ffNumber, 10, 0), RowFrame.get_Cells(2 + AssignmentStaffGridMd.RowCount()).EndPosition - 1, CnvFontAlias(TAuditFontAlias.aft_Normal), TTabAlignment.ta_Right);

                  Report.TextPrint(TMvUtil.GetGridCellStrValue(gridwm, "start", i), RowFrame.get_Cells(3 + AssignmentStaffGridMd.RowCount()).EndPosition + 1, CnvFontAlias(TAuditFontAlias.aft_Normal), TTabAlignment.ta_Right);
                  Report.TextPrint(TMvUtil.GetGridCellStrValue(gridwm, "end", i), RowFrame.get_Cells(4 + AssignmentStaffGridMd.RowCount()).EndPosition + 1, CnvFontAlias(TAuditFontAlias.aft_Normal), TTabAlignment.ta_Right);
                  Report.TextPrint(SysUtils.FloatToStrF(TMvUtil.GetGridCellFloatValue(gridwm, "cost", i), TFloatFormat.ffNumber, 10, 0), RowFrame.get_Cells(5 + AssignmentStaffGridMd.RowCount()).EndPosition - 1, CnvFontAlias(TAuditFontAlias.aft_Normal), TTabAlignment.ta_Right);
                  Report.TextPrint(SysUtils.FloatToStrF(TMvUtil.GetGridCellFloatValue(gridwm, "cost-last-year", i), TFloatFormat.ffNumber, 10, 0), RowFrame.get_Cells(6 + AssignmentStaffGridMd.RowCount()).EndPosition - 1, CnvFontAlias(TAuditFontAlias.aft_Normal), TTabAlignment.ta_Right);

                  // The final budget row is emitted with the frame as prepared by LastRowRowFrame.
                  if (i == gridwm.RowCount())
                    LastRowRowFrame(Self, ref RowFrame, RowFrame.Columns);
                  Report.NewRow(TRowSpacing.rs_Normal, RowFrame);
                  // The totals are accumulated after the row is printed, reading the same grid
                  // cells again.
                  Totarbetstimmar += TMvUtil.GetGridCellFloatValue(gridwm, "tot-operation-hours", i);
                  TotKostnad += TMvUtil.GetGridCellFloatValue(gridwm, "cost", i);
                  TotFjorKostnad += TMvUtil.GetGridCellFloatValue(gridwm, "cost-last-year", i);
                }
                if (TextLines.Count > 12)
                {
                  Report.TextPrint(TextLines.get_Strings(12), 0.0, CnvFontAlias(TAuditFontAlias.aft_ValueName));
                }

                // Total row: per-person hour totals go under the staff columns and the overall
                // hours under the hours column.
                for (i = 0; i <= (AssignmentStaffGridMd.RowCount() - 1); i++)
                {
                  Report.TextPrint(SysUtils.FloatToStrF(TotarbTimmarPerMedarb[i], TFloatFormat.ffNumber, 10, 0), RowFrame.get_Cells(2 + i).EndPosition - 1, CnvFontAlias(TAuditFontAlias.aft_Normal), TTabAlignment.ta_Right);
                }
                Report.TextPrint(SysUtils.FloatToStrF(Totarbetstimmar, TFloatFormat.ffNumber, 10, 0), RowFrame.get_Cells(2 + AssignmentStaffGridMd.RowCount()).EndPosition - 1, CnvFontAlias(TAuditFontAlias.aft_Normal), TTabAlignment.ta_Right);
                Report.NewRow();
                if (TextLines.Count > 13)
                {
                  Report.TextPrint(TextLines.get_Strings(13), 0.0, CnvFontAlias(TAuditFontAlias.aft_ValueName));
                }

                for (i = 0; i <= (AssignmentStaffGridMd.RowCount() - 1); i++)
                {
                  // Cost per person is total hours times tariff; for example, 40 hours at 500
                  // gives 20,000. The cost total beside it is the sum of the grid's cost column,
                  // not of these products.
                  Report.TextPrint(SysUtils.FloatToStrF(TotarbTimmarPerMedarb[i] * TariffPerMedarb[i], TFloatFormat.ffNumber, 10, 0), RowFrame.get_Cells(2 + i).EndPosition - 1, CnvFontAlias(TAuditFontAlias.aft_Normal), TTabAlignment.ta_Right);
                }
                Report.TextPrint(SysUtils.FloatToStrF(TotKostnad, TFloatFormat.ffNumber, 10, 0), RowFrame.get_Cells(5 + AssignmentStaffGridMd.RowCount()).EndPosition - 1, CnvFontAlias(TAuditFontAlias.aft_Normal), TTabAlignment.ta_Right);
                Report.TextPrint(SysUtils.FloatToStrF(TotFjorKostnad, TFloatFormat.ffNumber, 10, 0), RowFrame.get_Cells(6 + AssignmentStaffGridMd.RowCount()).EndPosition - 1, CnvFontAlias(TAuditFontAlias.aft_Normal), TTabAlignment.ta_Right);

                // Adds larger spacing after the table, before the annotations.
                Report.NewRow(TRowSpacing.rs_LargerPlus, 23);
              }
              finally
              {
                TotarbTimmarPerMedarb = null;
                TariffPerMedarb = null;
              }
            }
          }
          finally
          {
            // Runs whether or not the staff grid was found, because both objects are created
            // before that check.
            RowFrame.Free();
            GridMedarbIds.Free();
          }

          // Annotations are printed as a memo only when caption 14 exists and the text is
          // non-empty.
          string Annotations = ((TStrMd)Report.ModelManager.GetModelWithAddress(BasicAddress + "/" + "annotations")).Value;
          if ((TextLines.Count > 14) && !string.IsNullOrEmpty(Annotations))
          {
            Report.PrintMemo(TextLines.get_Strings(14), Annotations);
          }
        }
      }
      finally
      {
        TextLines.Free();
      }
      // Printed after TextLines is freed, and also when the caption file could not be read.
      Report.PrintAttachmentList(MvFormItemMd);
    }
  static TPrintBudgetPlanning()
  {
    // Makes sure the static initialisation of PrintPlanningUnit.Units.PrintPlanningUnit has run
    // before this class is used.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintPlanningUnit.Units.PrintPlanningUnit).TypeHandle);
  }
  
  /// <summary>
  /// Override hook that passes the shared BudgetPlanningHost instance as Self to the static worker.
  /// </summary>
  public override void PrintBodyContent(String BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report) { 
    PrintBodyContentToReport(BudgetPlanningHost.Instance, BasicAddress, MvFormItemMd, Report);
  } // PrintBodyContent
  public TPrintBudgetPlanning(String ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, String FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
  {
  } // TPrintBudgetPlanning.Create
} // TPrintBudgetPlanning
}
