/*
 * Exports report output to Office applications through late-bound COM automation, and offers a
 * save-as dialog when automation fails. An RTF file is handed to a running or newly started Word.
 * SendAllPagesToExcelFile renders report pages into an in-memory DevExpress workbook by calling
 * SendCollToFile once per row collection, sharing a row cursor and a column maximum between calls.
 * It then stages the workbook as a temporary template for Excel. A stored settings flag can also
 * be read and inverted.
 */
using Microsoft.Win32;
using System;
using System.IO;
using Elrevia.Vcl;
using ReportGeneratorUnit;
using ReportGeneratorExportUnit;
using ReportTypesUnit;
using ReportCommonUnit;
using DevExpress.Spreadsheet;
using DevExpress.Office.PInvoke;
using ExportToExcelUnit;
using CyveviaReportUnit;
using CyveviaSystemUtils;

namespace WeltaTix.Classes
{
  public class OfficeExportImpl : IOfficeExport
  {
    /// <summary>
    /// Settings key and default value read by UseOldFunctionVersion, so the flag is false when
    /// nothing is stored.
    /// </summary>
    private const String UseOldExportVersion = "UseOldExportVersion";
    private const Boolean UseOldExportVersionDefaultValue = false;

    private const Boolean ReplaceBackslash = false;

    public Boolean UseOldFunctionVersion()
    {
      return CYVEVIASettingsUnit.TMEPAppSettings.Read(UseOldExportVersion, UseOldExportVersionDefaultValue, false);
    }

    public void ToggleUseOldFunctionVersion()
    {
      // Reads the current value first, so each call flips the stored flag and two calls restore
      // it.
      CYVEVIASettingsUnit.TMEPAppSettings.Write(UseOldExportVersion, !UseOldFunctionVersion(), false);
    }

    public void OpenRtfFile(String fileName)
    {
      try
      {
        Object oMissing = System.Reflection.Missing.Value;
        String comClassName = "Word.Application";
        Object comObject;

        // GetActiveObject reuses a Word instance that is already running; a COMException means
        // none is registered, so a new instance is started.
        try
        {
          comObject = System.Runtime.InteropServices.Marshal.GetActiveObject(comClassName);
        }
        catch (System.Runtime.InteropServices.COMException)
        {
          comObject = Activator.CreateInstance(Type.GetTypeFromProgID(comClassName));
        }

        // Late-bound form of Documents.Add(fileName, ...): the file is the first argument, and
        // Missing leaves the other three optional parameters at Word's defaults.
        comObject.GetType().InvokeMember("Add", System.Reflection.BindingFlags.InvokeMethod, null, comObject.GetType().InvokeMember("Documents", System.Reflection.BindingFlags.GetProperty, null, comObject, null), new object[] { fileName, oMissing, oMissing, oMissing });

        // An automation-started instance starts hidden, so it is made visible only after the
        // document is added.
        comObject.GetType().InvokeMember("Visible", System.Reflection.BindingFlags.SetProperty, null, comObject, new object[] { true });
      }
      catch (Exception)
      {
        // Any failure above, including Word being absent, lands here: the user may save a copy of
        // the RTF and open it with the program associated with its extension.
        SaveFileDialog SaveFileDialog = new SaveFileDialog();

        SaveFileDialog.Filter = "Rich Text Format|*.rtf";
        SaveFileDialog.Title = Properties.Resources.OfficeExportImpl_SaveAsTitle;
        SaveFileDialog.OverwritePrompt = true;
        // ShowDialog returns a nullable bool, so only an explicit true with a non-empty name
        // proceeds; cancelling does nothing.
        if ((SaveFileDialog.ShowDialog() == true) && (SaveFileDialog.FileName != ""))
        {
          // Overwrite is true because the dialog has already asked about replacing an existing
          // file.
          File.Copy(fileName, SaveFileDialog.FileName, true);
          System.Diagnostics.Process.Start(SaveFileDialog.FileName);
        }
      }
    }

    public void SendAllPagesToExcelFile(IRendableReportContainer ReportContainer)
    {
      // The wait cursor is cleared in the outer finally, also when no report is found.
      System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
      try
      {
        TCyveviaReport CyveviaReport = TExportMethod.FindFirstCyveviaReport(ReportContainer);
        // Nothing is exported when the container holds no report or the report has no pages.
        if ((CyveviaReport != null) && (CyveviaReport.PageColl.Count > 0))
        {
          Workbook workbook = new Workbook();
          Worksheet worksheet = workbook.Worksheets[0];

          // Undo history is off and BeginUpdate batches all cell writes; EndUpdate in the finally
          // below closes the batch before saving.
          workbook.History.IsEnabled = false;
          workbook.BeginUpdate();
          try
          {
            int row = 0; int MaxColNo = 0;

            // Header and footer come from the first page only, while the bodies of every page are
            // appended in order; row and MaxColNo carry across calls, so each collection continues
            // below the previous one.
            SendCollToFile(CyveviaReport, CyveviaReport.PageColl[0].Header, worksheet, ref row, ref MaxColNo);
            for (int i = 0; i < CyveviaReport.PageColl.Count; i++)
              SendCollToFile(CyveviaReport, CyveviaReport.PageColl[i].Body, worksheet, ref row, ref MaxColNo);
           SendCollToFile(CyveviaReport, CyveviaReport.PageColl[0].Footer, worksheet, ref row, ref MaxColNo);

            // MaxColNo is a zero-based index, so columns 0 through the widest row's last item are
            // fitted.
            worksheet.Columns.AutoFit(0, MaxColNo);
          }
          finally
          {
            // Because this is a finally, the workbook is saved and offered even if filling it
            // threw. A braced GUID folder gives each export its own temp directory.
            String Path = System.IO.Path.Combine(TFileUtils.GetTempPath(), Guid.NewGuid().ToString("b")),
              TempFileName = System.IO.Path.Combine(Path, "Book.Xltx");

            Directory.CreateDirectory(Path);
            workbook.EndUpdate();
            workbook.SaveDocument(TempFileName, DevExpress.Spreadsheet.DocumentFormat.Xltx);

            try
            {
              String comClassName = "Excel.Application";
              Object comObject;

              try
              {
                comObject = System.Runtime.InteropServices.Marshal.GetActiveObject(comClassName);
              }
              catch (System.Runtime.InteropServices.COMException)
              {
                comObject = Activator.CreateInstance(Type.GetTypeFromProgID(comClassName));
              }

              comObject.GetType().InvokeMember("Visible", System.Reflection.BindingFlags.SetProperty, null, comObject, new object[] { true });
              // Workbooks.Add with a template path creates a new workbook based on it, so the user
              // never edits the temp file, which is deleted below.
              comObject.GetType().InvokeMember("Add", System.Reflection.BindingFlags.InvokeMethod, null, comObject.GetType().InvokeMember("Workbooks", System.Reflection.BindingFlags.GetProperty, null, comObject, null), new object[] { TempFileName });
            }
            catch (Exception)
            {
              // If Excel automation fails, the in-memory workbook is saved directly as xlsx at the
              // chosen path and opened through its file association.
              SaveFileDialog SaveFileDialog = new SaveFileDialog();

              SaveFileDialog.Filter = "Excel Workbook|*.Xlsx";
              SaveFileDialog.Title = Properties.Resources.OfficeExportImpl_SaveAsTitle;
              SaveFileDialog.OverwritePrompt = true;
              if ((SaveFileDialog.ShowDialog() == true) && (SaveFileDialog.FileName != ""))
              {
                workbook.SaveDocument(SaveFileDialog.FileName, DevExpress.Spreadsheet.DocumentFormat.Xlsx);

                System.Diagnostics.Process.Start(SaveFileDialog.FileName);
              }
            }

            // The temp file and its folder are removed after either path; deleting the file first
            // leaves the folder empty for Directory.Delete.
            File.Delete(TempFileName);
            Directory.Delete(Path);
          }
        }
      }
      finally
      {
        System.Windows.Input.Mouse.OverrideCursor = null;
      }
    }

    /// <summary>
    /// Right and center map directly; every other tab alignment becomes left.
    /// </summary>
    private DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment GetCellAlignment(TPrnTextObj Text)
    {
      if (Text.TabAlignment == TTabAlignment.taRight) return DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Right;
      else if (Text.TabAlignment == TTabAlignment.taCenter) return DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Center;
      else return DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Left;
    }

    /// <summary>
    /// Writes one collection of row objects starting at row, one sheet row per row object and one
    /// sheet column per item index j.
    /// </summary>
    private void SendCollToFile(TCyveviaReport CyveviaReport, TObjectList p, Worksheet worksheet, ref int row, ref int MaxColNo)
    {
      String FormattedValue;
      TPrnObj PrnObj;
      TPrnTextObj PrnTextObj;
      Double _Val;
      int i = 0, EmptyRowCount = 0;

      while (i < p.Count)
      {
        // Reset on each pass, so after the loop it is 1 only when the final row object was empty,
        // and at most that one row is taken back.
        EmptyRowCount = 0;
        if (!(p[i] as TRowObj).EmptyRow())
        {
          TPsSortedRowItemsList Col = (p[i] as TRowObj).ColumnColl;

          for (int j = 0; j < Col.Count; j++)
          {
            // Counts every item index, whether or not the item is text.
            if (MaxColNo < j)
              MaxColNo = j;

            PrnObj = Col[j];
            if (PrnObj is TPrnTextObj)
            {
              PrnTextObj = PrnObj as TPrnTextObj;

              Cell cell = worksheet.Cells[row, j];

              try
              {
                // The unformatted string decides whether anything is written; strings still write
                // the display Text.
                FormattedValue = (PrnObj as TPrnTextObj).FUnformatedValueStr;

                switch (PrnTextObj.FTextObjType)
                {
                  case TTextObjType.TextObjType_String:
                    if (!String.IsNullOrEmpty(FormattedValue))
                    {
                      // The "@" text format keeps Excel from reinterpreting the value; an empty
                      // string leaves the cell blank.
                      cell.NumberFormat = "@";
                      cell.Value = (PrnObj as TPrnTextObj).Text;
                      cell.Alignment.Horizontal = GetCellAlignment(PrnTextObj);
                    }
                    break;

                  case TTextObjType.TextObjType_Double:
                    _Val = 0.0;
                    // If the unformatted string fails to parse, the cell stays empty; otherwise a
                    // real number is stored.
                    if (CyveviaReportUnit.Units.CyveviaReportUnit.GetUnformatedValue(FormattedValue, ref _Val))
                    {
                      cell.Value = (Double)_Val;
                      cell.Alignment.Horizontal = GetCellAlignment(PrnTextObj);
                    }
                    break;

                  case TTextObjType.TextObjType_DateTime:
                    // Dates are always stored as their displayed text, not as date values.
                    cell.NumberFormat = "@";
                    cell.Value = (PrnObj as TPrnTextObj).Text;
                    cell.Alignment.Horizontal = GetCellAlignment(PrnTextObj);
                    break;

                  // Boolean items write no value.
                  case TTextObjType.TextObjType_Boolean:
                    break;
                }
              }
              catch (Exception) { }

              // The font is applied even when no value was written. FontStyle is reset to Regular
              // first, then each set style bit adds bold, italic or single underline; failures are
              // ignored, as when writing values.
              TFontItem _FontItem = CyveviaReport.FontList.Find(PrnTextObj.Font);
              if (_FontItem != null)
              {
                try
                {
                  cell.Font.Size = _FontItem.Size;
                  cell.Font.Name = _FontItem.Name;
                  cell.Font.FontStyle = DevExpress.Spreadsheet.SpreadsheetFontStyle.Regular;
                  if (((byte)_FontItem.Style & (byte)TfsStyle.Bold) > 0)
                    cell.Font.Bold = true;
                  if (((byte)_FontItem.Style & (byte)TfsStyle.Italic) > 0)
                    cell.Font.Italic = true;
                  if (((byte)_FontItem.Style & (byte)TfsStyle.Underline) > 0)
                    cell.Font.UnderlineType = DevExpress.Spreadsheet.UnderlineType.Single;
                }
                catch (Exception) { }
              }
            }
          }
        }
        else
          EmptyRowCount++;

        i++;
        // Empty rows still advance row, which keeps blank lines between content.
        row++;
      }
      // Example: starting at row 5 with three row objects, the last empty, row ends at 8; minus 1
      // gives 7, so the next collection starts on that empty row's line.
      row -= EmptyRowCount;
    }
  }
}
