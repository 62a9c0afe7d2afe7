/*
 * A modal dialog that shows key ratios, an income statement or a balance sheet. It does this by
 * building visual options and asking the storage unit's key ratio manager for a frame hosted in
 * the scroll box. The constructor stores the storage unit, the read-only flag and the dialog type,
 * and FormShow reads them. FormShow creates the options and frame, which TabControlChange,
 * FormDestroy and another FormShow free again. PrintButtonClick needs both to exist. ShowDialog
 * creates the form with no owner, shows it modally and frees it.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using SysUtils = Elrevia.Vcl.Units.SysUtils;

namespace KeyRatioDlgUnit
{
  // Implementation of dialog TKeyRatioDlgForm implemented in unit KeyRatioDlgUnit
  [TUnitName("KeyRatioDlgUnit")]
  public partial class TKeyRatioDlgForm: TForm
  {
    public TPanel ButtonsPanel;
    public TButton CloseButton;
    public TPanel MainPanel;
    public TScrollBox KeyRatioScrollBox;
    public TTabControl KeyRatioTabControl;
    public TTabControl BalanceTabControl;
    public TTabControl ResultTabControl;
    public TStatusBar ResizeSymbolStatusBar;
    public TPanel ResizeSymbolPanel;
    public TPanel ResizeSymbolPanel2;
    public TButton PrintButton;
    /// <summary>
    /// Must be a TAuditStorageUnit at run time, because FormShow and PrintButtonClick cast it to
    /// that type to reach the key ratio manager.
    /// </summary>
    internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
    internal TKeyRatioDialogType FKeyRatioDialogType;
    internal TFrame FKeyRatioFrame;
    internal KeyRatioUtilityClassesUnit.TKeyRatioVisualOptions FKeyRatioVisualOptions;
    internal bool FReadOnly;
    internal string FTabName;
    public void FormDestroy(object Sender)
    {
      // FreeAndNil takes an object by ref, so the field is copied to an object variable and the
      // resulting null is written back to the field.
      object temp = FKeyRatioFrame;
      SysUtils.FreeAndNil(ref temp);
      FKeyRatioFrame = (TFrame) temp;
      object temp1 = FKeyRatioVisualOptions;
      SysUtils.FreeAndNil(ref temp1);
      FKeyRatioVisualOptions = (KeyRatioUtilityClassesUnit.TKeyRatioVisualOptions) temp1;
    }
    public void FormShow(object Sender)
    {
      TObjectList KeyRatioGroupsList = null;
      string KeyRatioType = default(string);
      // The dialog type selects the group list. Any value other than the three handled here leaves
      // the list null. KeyRatioType is filled by the factory but not read afterwards.
      switch (FKeyRatioDialogType) {
        case TKeyRatioDialogType.krdtKeyRatio:
          KeyRatioGroupsList = KeyRatioListOfKeyRatioGroupsUnitDAN.Units.KeyRatioListOfKeyRatioGroupsUnitDAN.FactoryListOfKeyRatioGroupsDAN(KeyRatioListOfKeyRatioGroupsUnitDAN.TKeyRatioGroupsTypeDAN.krgtKEYRATIO, ref KeyRatioType);
          break;
        case TKeyRatioDialogType.krdtIncomeStatement:
          KeyRatioGroupsList = KeyRatioListOfKeyRatioGroupsUnitDAN.Units.KeyRatioListOfKeyRatioGroupsUnitDAN.FactoryListOfKeyRatioGroupsDAN(KeyRatioListOfKeyRatioGroupsUnitDAN.TKeyRatioGroupsTypeDAN.krgtINCOMESTATEMENT, ref KeyRatioType);
          break;
        case TKeyRatioDialogType.krdtBalanceSheet:
          KeyRatioGroupsList = KeyRatioListOfKeyRatioGroupsUnitDAN.Units.KeyRatioListOfKeyRatioGroupsUnitDAN.FactoryListOfKeyRatioGroupsDAN(KeyRatioListOfKeyRatioGroupsUnitDAN.TKeyRatioGroupsTypeDAN.krgtBALANCESHEET, ref KeyRatioType);
          break;
      }
      // Pins the resize grip to the bottom-right corner of ButtonsPanel. The two panels are offset
      // 12 pixels up and 12 pixels left of that corner respectively.
      ResizeSymbolStatusBar.Left = ButtonsPanel.Width - ResizeSymbolStatusBar.Width;
      ResizeSymbolStatusBar.Top = ButtonsPanel.Height - ResizeSymbolStatusBar.Height;
      ResizeSymbolPanel.Left = ButtonsPanel.Width - ResizeSymbolPanel.Width;
      ResizeSymbolPanel.Top = ButtonsPanel.Height - ResizeSymbolPanel.Height - 12;
      ResizeSymbolPanel2.Left = ButtonsPanel.Width - ResizeSymbolPanel2.Width - 12;
      ResizeSymbolPanel2.Top = ButtonsPanel.Height - ResizeSymbolPanel2.Height;
      KeyRatioTabControl.Visible = false;
      ResultTabControl.Visible = false;
      BalanceTabControl.Visible = false;
      FKeyRatioVisualOptions = new KeyRatioUtilityClassesUnit.TKeyRatioVisualOptions(KeyRatioGroupsList, "", true);
      // The start index is capped at 5. With 8 financial years it is 5, and with 3 years it is 3.
      // The end always comes from index 1.
      FKeyRatioVisualOptions.FirstFinancialYearStart = CompDataUnit.TCompData.GetStartFinancialYearTDateTime(FAppStorageUnit, Math.Min(5, CompDataUnit.TCompData.GetFinancialYearCount(FAppStorageUnit)));
      FKeyRatioVisualOptions.LastFinancialYearEnd = CompDataUnit.TCompData.GetEndFinancialYearTDateTime(FAppStorageUnit, 1);
      // Key ratios show 2 decimals, while income statement and balance sheet amounts show whole
      // numbers.
      if (FKeyRatioDialogType == TKeyRatioDialogType.krdtKeyRatio)
        FKeyRatioVisualOptions.NumberOfDecimals = 2;
      else
        FKeyRatioVisualOptions.NumberOfDecimals = 0;
      FKeyRatioVisualOptions.IsReadOnly = FReadOnly;
      FKeyRatioVisualOptions.ShowAverageFormulaCheckBox = FKeyRatioDialogType == TKeyRatioDialogType.krdtKeyRatio;
      // Frees a frame left from an earlier FormShow, so showing the form again does not keep two
      // frames.
      if (FKeyRatioFrame != null) {
        object temp = FKeyRatioFrame;
        SysUtils.FreeAndNil(ref temp);
        FKeyRatioFrame = (TFrame) temp;
      }
      FKeyRatioFrame = ((AuditStorageUnit.TAuditStorageUnit) FAppStorageUnit).KeyRatioManager.GetKeyRatioFrame(this, KeyRatioScrollBox, FKeyRatioVisualOptions);
    }
    public void TabControlChange(object Sender)
    {
      // Leaves both the frame and the options null before InitTab runs.
      object temp = FKeyRatioFrame;
      SysUtils.FreeAndNil(ref temp);
      FKeyRatioFrame = (TFrame) temp;
      object temp1 = FKeyRatioVisualOptions;
      SysUtils.FreeAndNil(ref temp1);
      FKeyRatioVisualOptions = (KeyRatioUtilityClassesUnit.TKeyRatioVisualOptions) temp1;
      InitTab();
    }
    public void FormKeyPress(object Sender, ref char Key)
    {
      // Enter moves focus to the next control in forward order, skipping controls that are not tab
      // stops, instead of closing the dialog.
      if (Key == '\r')
        SelectNext(ActiveControl, true, true);
    }
    public void PrintButtonClick(object Sender)
    {
      // The report title is the form caption and FTabName joined by one space.
      FKeyRatioVisualOptions.ReportName = string.Concat(Caption, " ", FTabName);
      FKeyRatioVisualOptions.PrintAsCalculation = true;
      ((AuditStorageUnit.TAuditStorageUnit) FAppStorageUnit).KeyRatioManager.PrintKeyRatioReport(((AuditStorageUnit.TAuditStorageUnit) FAppStorageUnit).GetDataProvider(), FKeyRatioVisualOptions, KeyRatioUtilityClassesUnit.TKeyRatioReportType.krrtViewer, "", CyveviaSystemTypes.TReportBehaviour.rbDisplayInModalDialog, 1, null);
    }
    internal void InitTab()
    {
    }
    public TKeyRatioDlgForm(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Component aOwner, TKeyRatioDialogType KeyRatioDialogType, [DefaultParameterValue(false)] bool ReadOnly): base(aOwner)
    {
      FAppStorageUnit = AppStorageUnit;
      FReadOnly = ReadOnly;
      FKeyRatioDialogType = KeyRatioDialogType;
    }
    [TMethod(4)]
    public static void ShowDialog(TKeyRatioDlgForm.DialogSelfReference Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TKeyRatioDialogType KeyRatioDialogType, [DefaultParameterValue(false)] bool ReadOnly)
    {
      // A null owner means nothing else frees the form. The finally block frees it whether
      // ShowModal returns normally or throws.
      TKeyRatioDlgForm Dlg = new TKeyRatioDlgForm(AppStorageUnit, null, KeyRatioDialogType, ReadOnly);
      try {
        Dlg.ShowModal();
      }
      finally {
        Dlg.Free();
      }
    }
    /// <summary>
    /// Forces the unit's class constructor to run before this type is first used.
    /// </summary>
    static TKeyRatioDlgForm() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.KeyRatioDlgUnit).TypeHandle);
    [TIdentifier("CreateNew")]
    public TKeyRatioDlgForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCustomForm.CustomFormCreateOption))] TCustomForm.CustomFormCreateOption CreateOption) : base(AOwner, Dummy, CreateOption)
    {
    }
  }
}
