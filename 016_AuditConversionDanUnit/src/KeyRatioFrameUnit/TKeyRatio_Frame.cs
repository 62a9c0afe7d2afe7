/*
 * Shows a grid of key ratios for up to four financial years and lets the user pick a ratio for
 * each row, set the four period-end dates and write annotations. It also draws a graph of the
 * selected row's yearly values. Init must run first: it stores the storage unit, view and
 * read-only flag, builds a second view over the key ratio grid, binds the controls, runs
 * InitVisual and fills the ratio combo box. Most handlers end with InitGraphData, which builds a
 * new data carrier for the current row and gives it to the graph frame that InitVisual creates.
 * The static EstablishModels adds the model nodes the frame reads.
 */
namespace KeyRatioFrameUnit {
    using System;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using MvViewUnit;
    using GraphDotNetImplementationAssembly;
    using GraphDataCarrierBaseUnit;
    using GraphUtilityTypesUnit;
    using MvModelUnit;
    using MvModelViewControlsUnit;
    using BaseAppStorageUnit;
    using AuditStorageUnit;
    using AuditAppUnit;

    [TUnitNameAttribute("KeyRatioFrameUnit")]
    public partial class TKeyRatio_Frame : TFrame
    {
        public TPanel MainPanel;
        public TPanel KeyRatioList_Panel;
        public TShape Shape11;
        public TLabel AnnotationsLabel1;
        public MvEndlessControlUnit.TMvEndless KeyRatioMvEndless;
        public TButton UpdateButton;
        public TButton KeyRatioButton;
        public TButton IncomeStatementButton;
        public TButton BalanceSheetButton;
        public MvModelViewControlsUnit.TFloatMvEdit KeyRatioYear4FloatMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit KeyRatioYear3FloatMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit KeyRatioYear2FloatMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit KeyRatioYear1FloatMvEdit;
        public MvModelViewControlsUnit.TStrMvComboBox KeyRatioNameStrMvComboBox;
        public TButton KeyRatioPropertiesButton;
        public TPanel Annotations_Panel;
        public TShape Shape6;
        public TLabel KeyRatioValuesLabel;
        public MvModelViewControlsUnit.TMvMemo KeyRatioAnnotations_MvMemo;
        public MvModelViewControlsUnit.TMvCheckBox Print_to_PM_Conclusion_MvCheckBox;
        public MvModelViewControlsUnit.TMvLinkLabel AnnotationMvLinkLabel;
        public MvModelViewControlsUnit.TMvCheckBox AddToLetterMvCheckBox;
        public TPanel Graph_Panel;
        public MvModelViewControlsUnit.TDateMvEdit Date1MvEdit;
        public MvModelViewControlsUnit.TDateMvEdit Date2MvEdit;
        public MvModelViewControlsUnit.TDateMvEdit Date3MvEdit;
        public MvModelViewControlsUnit.TDateMvEdit Date4MvEdit;
        public MvModelViewControlsUnit.TMvCheckBox AddToModifiedMvCheckBox;
        /// <summary>
        /// Ratio M/D from the last ChangeScale; the constructor sets it to 1.0.
        /// </summary>
        internal double FScaleRatio;
        /// <summary>
        /// Root model of the view given to Init; UpdateButtonClick reads its "annotations" node.
        /// </summary>
        internal ModelNode FBaseModel;
        internal bool FReadOnly;
        internal TBaseAppStorageUnit FAppStorageUnit;
        internal TView FView;
        /// <summary>
        /// Second view, owned by this frame, over the key ratio manager's parent model; Init
        /// creates it, Reconnect binds the grid to it and Destroy frees it.
        /// </summary>
        internal TView FGridView;
        internal System.ComponentModel.Component FOwner;
        /// <summary>
        /// Combo value captured when the list opens, so CloseUp can skip a selection that did not
        /// change.
        /// </summary>
        internal string FDropDownText;
        internal NetGraphFrameUnit.TNetGraphFrame GraphFrame;
        /// <summary>
        /// Set when the user leaves the matching date edit and cleared by YearConvert; while set,
        /// InitVisual will not fill that empty edit from its column caption.
        /// </summary>
        internal bool FManuallyChangedPeriod1;
        internal bool FManuallyChangedPeriod2;
        internal bool FManuallyChangedPeriod3;
        internal bool FManuallyChangedPeriod4;
        /// <summary>
        /// Saved date texts, taken from the edits on exit or shifted by YearConvert; InitVisual
        /// copies them back into the edits under the conditions it checks.
        /// </summary>
        internal string Year1Value;
        internal string Year2Value;
        internal string Year3Value;
        internal string Year4Value;

        /// <summary>
        /// Appends the stored last-year annotation to the annotations memo.
        /// </summary>
        public void AnnotationMvLinkLabelClick(object Sender)
        {
            this.GetLastYearMemoText(this.KeyRatioAnnotations_MvMemo, "annotations-last-year");
        }

        /// <summary>
        /// After the modal dialog closes the graph is rebuilt; every call of InitGraphData here
        /// passes the grid row minus one, because the grid's row numbers are one ahead of the model
        /// rows.
        /// </summary>
        public void KeyRatioButtonClick(object Sender)
        {
            KeyRatioDlgUnit.TKeyRatioDlgForm.ShowDialog(KeyRatioDlgUnit.TKeyRatioDlgForm.DialogSelfReference.Instance, this.FAppStorageUnit, KeyRatioDlgUnit.TKeyRatioDialogType.krdtKeyRatio, this.FReadOnly);
            this.InitGraphData(this.KeyRatioMvEndless.Row - 1);
        }

        /// <summary>
        /// Same pattern as KeyRatioButtonClick, for the income statement dialog.
        /// </summary>
        public void IncomeStatementButtonClick(object Sender)
        {
            KeyRatioDlgUnit.TKeyRatioDlgForm.ShowDialog(KeyRatioDlgUnit.TKeyRatioDlgForm.DialogSelfReference.Instance, this.FAppStorageUnit, KeyRatioDlgUnit.TKeyRatioDialogType.krdtIncomeStatement, this.FReadOnly);
            this.InitGraphData(this.KeyRatioMvEndless.Row - 1);
        }

        /// <summary>
        /// Same pattern as KeyRatioButtonClick, for the balance sheet dialog.
        /// </summary>
        public void BalanceSheetButtonClick(object Sender)
        {
            KeyRatioDlgUnit.TKeyRatioDlgForm.ShowDialog(KeyRatioDlgUnit.TKeyRatioDlgForm.DialogSelfReference.Instance, this.FAppStorageUnit, KeyRatioDlgUnit.TKeyRatioDialogType.krdtBalanceSheet, this.FReadOnly);
            this.InitGraphData(this.KeyRatioMvEndless.Row - 1);
        }

        /// <summary>
        /// Remembers the value shown before the list opened.
        /// </summary>
        public void KeyRatioNameStrMvComboBoxDropDown(object Sender)
        {
            this.FDropDownText = ((MvModelViewControlsUnit.TStrMvComboBox)(Sender)).Value;
        }

        /// <summary>
        /// Acts only when an item is selected and its text differs from the value saved at
        /// drop-down. The combo is filled by Init with names 1..N in order, so the 0-based item
        /// index plus one gives the manager's 1-based ratio number. For example, the third item
        /// (index 2) becomes GetKeyRatioId(3). The id and name are written into the current model
        /// row, that row's values are recalculated and the graph is redrawn. If the grid is null,
        /// nothing is written.
        /// </summary>
        public void KeyRatioNameStrMvComboBoxCloseUp(object Sender)
        {
            int index;
            int Row;
            string KeyRatioId;
            string KeyRatioName;
            ModelNode KeyRatioParentModel;
            TGridMd Grid;
            if (((MvModelViewControlsUnit.TStrMvComboBox)(Sender)).ItemIndex != -1)
            {
                if (System.String.CompareOrdinal(this.FDropDownText, this.KeyRatioNameStrMvComboBox.Items.get_Strings(this.KeyRatioNameStrMvComboBox.ItemIndex)) != 0)
                {
                    index = this.KeyRatioNameStrMvComboBox.ItemIndex;
                    if (index >= 0)
                    {
                        KeyRatioId = ((TAuditStorageUnit)this.FAppStorageUnit).AuditKeyRatioManager.GetKeyRatioId(index + 1);
                        KeyRatioName = ((TAuditStorageUnit)this.FAppStorageUnit).AuditKeyRatioManager.GetKeyRatioName(index + 1);
                        // The manager calls throughout this frame take the inverted read-only
                        // flag.
                        KeyRatioParentModel = ((TAuditStorageUnit)this.FAppStorageUnit).AuditKeyRatioManager.GetKeyRatioParentModel(!this.FReadOnly);
                        Grid = ((TAuditStorageUnit)this.FAppStorageUnit).AuditKeyRatioManager.GetGrid((TMd)KeyRatioParentModel);
                        Row = this.KeyRatioMvEndless.Row - 1;
                        if (Grid != null)
                        {
                            ((TAuditStorageUnit)this.FAppStorageUnit).AuditKeyRatioManager.GetId(Grid, Row).Value = KeyRatioId;
                            ((TAuditStorageUnit)this.FAppStorageUnit).AuditKeyRatioManager.GetName(Grid, Row).Value = KeyRatioName;
                            ((TAuditStorageUnit)this.FAppStorageUnit).AuditKeyRatioManager.CalculateValuesOnRow(!this.FReadOnly, Row, false);
                            this.InitGraphData(Row);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recalculates all key ratios. If an annotation exists, the user is first warned that the
        /// comments may need correcting and that the change cannot be undone, and must answer yes.
        /// </summary>
        public void UpdateButtonClick(object Sender)
        {
            int Count;
            string MdValue;
            if (this.FBaseModel != null)
                MdValue = Elrevia.Vcl.Units.SysUtils.Trim((this.FBaseModel.GetModelWithAddress("annotations") as MvModelUnit.TStrMd).Value);
            else
                MdValue = "";

            if (string.IsNullOrEmpty(MdValue) || (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1422, "OBS! Hvis du opdatere nøgletallene skal dine kommentarer måske korrigeres. Ændringerne kan ikke fortrydes. Vil du fortsætte?", CYVEVIAMessagesUnit.TAskMsgBtn.ambYesNo) == CYVEVIAMessagesUnit.TAskMsgResult.amrYes))
            {
                // One year edit per existing financial year is switched to show zeros. For
                // example, Count 2 affects Year1 and Year2 only.
                Count = CompDataUnit.TCompData.GetFinancialYearCount(this.FAppStorageUnit);
                if (Count > 0)
                    this.KeyRatioYear1FloatMvEdit.ShowZero = true;

                if (Count > 1)
                    this.KeyRatioYear2FloatMvEdit.ShowZero = true;

                if (Count > 2)
                    this.KeyRatioYear3FloatMvEdit.ShowZero = true;

                if (Count > 3)
                    this.KeyRatioYear4FloatMvEdit.ShowZero = true;

                ((TAuditStorageUnit)this.FAppStorageUnit).AuditKeyRatioManager.UpdateKeyRatio(!this.FReadOnly);
                this.InitGraphData(this.KeyRatioMvEndless.Row - 1);
            }
        }

        /// <summary>
        /// Always opens as editable, whatever FReadOnly is; InitVisual hides this button for
        /// Norwegian and Danish.
        /// </summary>
        public void KeyRatioPropertiesButtonClick(object Sender)
        {
            KeyRatioDlgUnit.TKeyRatioDlgForm.ShowDialog(KeyRatioDlgUnit.TKeyRatioDlgForm.DialogSelfReference.Instance, this.FAppStorageUnit, KeyRatioDlgUnit.TKeyRatioDialogType.krdtAdditionalInfoNeeded, false);
        }

        /// <summary>
        /// In read-only mode the brush is set to the disabled colour before the cell is drawn; the
        /// handler returns true in every case.
        /// </summary>
        public bool KeyRatioMvEndlessSpecialDrawCellEvent(object Sender, int ACol, int ARow, TRect ARect, TGridDrawState AState)
        {
            bool result;
            if (this.FReadOnly)
                this.KeyRatioMvEndless.Canvas.Brush.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);

            result = true;
            return result;
        }

        /// <summary>
        /// CanSelect is left unchanged, so the selection goes ahead and the graph follows the newly
        /// chosen row.
        /// </summary>
        public void KeyRatioMvEndlessSelectCell(object Sender, int ACol, int ARow, ref bool CanSelect)
        {
            this.InitGraphData(ARow - 1);
        }

        public void KeyRatioNameStrMvComboBoxExit(object Sender)
        {
            this.InitGraphData(this.KeyRatioMvEndless.Row - 1);
        }

        /// <summary>
        /// The four exit handlers mark their period as manually set and save the text for
        /// InitVisual to restore.
        /// </summary>
        public void Date1MvEditExit(object Sender)
        {
            this.FManuallyChangedPeriod1 = true;
            this.Year1Value = this.Date1MvEdit.Text;
        }

        public void Date2MvEditExit(object Sender)
        {
            this.FManuallyChangedPeriod2 = true;
            this.Year2Value = this.Date2MvEdit.Text;
        }

        public void Date3MvEditExit(object Sender)
        {
            this.FManuallyChangedPeriod3 = true;
            this.Year3Value = this.Date3MvEdit.Text;
        }

        public void Date4MvEditExit(object Sender)
        {
            this.FManuallyChangedPeriod4 = true;
            this.Year4Value = this.Date4MvEdit.Text;
        }

        /// <summary>
        /// Shifts the dates back one period. If the edits hold periods A, B, C and D, then
        /// afterwards Year2..Year4 hold A, B and C, D is dropped, edits 2–4 are cleared and Date1
        /// holds the current first end financial year. InitVisual later copies the saved values
        /// back into the cleared edits.
        /// </summary>
        public void YearConvert()
        {
            this.Year4Value = "";
            this.Year3Value = "";
            this.Year2Value = "";
            this.Date4MvEdit.Text = "";
            this.Year4Value = this.Date3MvEdit.Text;
            this.Date3MvEdit.Text = "";
            this.Year3Value = this.Date2MvEdit.Text;
            this.Date2MvEdit.Text = "";
            this.Year2Value = this.Date1MvEdit.Text;
            this.Date1MvEdit.Text = CompDataUnit.TCompData.GetEndFinancialYear(this.FAppStorageUnit, 1);
            // The chained assignments leave all four manual flags false, so every period can again
            // take its default caption. The global NewPeriode flag is cleared as well.
            this.FManuallyChangedPeriod1 = false;
            this.FManuallyChangedPeriod2 = this.FManuallyChangedPeriod1;
            this.FManuallyChangedPeriod3 = this.FManuallyChangedPeriod2;
            this.FManuallyChangedPeriod4 = this.FManuallyChangedPeriod3;
            this.FManuallyChangedPeriod1 = false;
            AuditBasicUnit.Units.AuditBasicUnit.NewPeriode = false;
        }

        /// <summary>
        /// The date edits, memo and check boxes bind to the form view, and the grid binds to the
        /// key ratio grid view. Both views must be set, as Init does before calling this.
        /// </summary>
        internal void Reconnect()
        {
            this.Date1MvEdit.ReconnectToView(FView);
            this.Date2MvEdit.ReconnectToView(FView);
            this.Date3MvEdit.ReconnectToView(FView);
            this.Date4MvEdit.ReconnectToView(FView);
            this.KeyRatioMvEndless.ReconnectToView(FGridView);
            this.KeyRatioAnnotations_MvMemo.ReconnectToView(FView);
            this.Print_to_PM_Conclusion_MvCheckBox.ReconnectToView(FView);
            this.AddToLetterMvCheckBox.ReconnectToView(FView);
            this.AddToModifiedMvCheckBox.ReconnectToView(FView);
        }

        /// <summary>
        /// Applies colours, read-only state, column captions and the rules for the period dates,
        /// then creates the graph frame once.
        /// </summary>
        internal void InitVisual()
        {
            int iModel;
            AuditKeyRatioUnit.TAuditKeyRatioManager KeyRatioCalc;
            double aValue;
            bool[] doNotSetDates1 = new bool[]
            {
                true
            };

            string CompDataYear;
            string EditYear;
            MvModelUnit.TGridMd Grid;
            int I;
            this.MainPanel.ParentBackground = false;
            ColorStyleUnit.TColorStyle.InitEndless(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme, this.KeyRatioMvEndless);
            this.MainPanel.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            // For Norwegian or Danish the properties button is hidden. The memo gets the fixed
            // hint text only when the base model Id is "KeyRatio"; otherwise it shows whatever
            // hint it already has.
            if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "NOR") | Elrevia.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "DAN"))
            {
                this.KeyRatioPropertiesButton.Visible = false;
                if (System.String.CompareOrdinal(this.FBaseModel.Id, "KeyRatio") != 0)
                    this.KeyRatioAnnotations_MvMemo.ShowHint = true;
                else
                {
                    this.KeyRatioAnnotations_MvMemo.Hint = "Sendes til Revisjonsstrategi/Sammendrag og Overordnet revisjonsstrategi";
                    this.KeyRatioAnnotations_MvMemo.ShowHint = true;
                }
            }

            this.UpdateButton.Visible = !this.FReadOnly;
            // Read-only pass over owned components: float edits become read-only and grey, combo
            // boxes are disabled and grey, and the endless grid's options are replaced by only the
            // four line-drawing flags.
            if (this.FReadOnly)
            {
                for (iModel = 0; iModel < TComponentHelper.get_ComponentCount(this); iModel++)
                {
                    if (TComponentHelper.get_Components(this, iModel) is TFloatMvEdit c)
                    {
                        c.ReadOnly = true;
                        c.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
                    }
                    else if (TComponentHelper.get_Components(this, iModel) is TStrMvComboBox c2)
                    {
                        c2.Enabled = false;
                        c2.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
                    }
                    else if (TComponentHelper.get_Components(this, iModel) is MvEndlessControlUnit.TMvEndless c3)
                        c3.Options = (TGridOptions)((1 << (int)TGridOption.goFixedVertLine) | (1 << (int)TGridOption.goFixedHorzLine) | (1 << (int)TGridOption.goVertLine) | (1 << (int)TGridOption.goHorzLine));
                }
            }

            // Columns 1–4 are captioned with the end financial years of periods 1–4.
            for (iModel = 1; iModel <= 4; iModel++)
                this.KeyRatioMvEndless.Columns.get_List(iModel).Caption = CompDataUnit.TCompData.GetEndFinancialYear(this.FAppStorageUnit, iModel);

            this.Date1MvEdit.Visible = !this.FReadOnly;
            this.Date2MvEdit.Visible = !this.FReadOnly;
            this.Date3MvEdit.Visible = !this.FReadOnly;
            this.Date4MvEdit.Visible = !this.FReadOnly;
            // CopyText takes two characters starting at 1-based position 9; for a ten-character
            // text these are its last two. Date1's part is compared with the current first end
            // year's part.
            EditYear = CopyText(this.Date1MvEdit.Text, 9, 2);
            CompDataYear = CopyText(CompDataUnit.TCompData.GetEndFinancialYear(this.FAppStorageUnit, 1), 9, 2);
            // The one-element array serves as a flag. It stays true only if no data row has a
            // non-zero value in column 0 of the model grid.
            doNotSetDates1[0] = true;
            KeyRatioCalc = ((TAuditStorageUnit)this.FAppStorageUnit).AuditKeyRatioManager;
            Grid = KeyRatioCalc.GetGrid(KeyRatioCalc.GetKeyRatioParentModel(true));
            if (Grid != null)
            {
                for (I = 0; I < this.KeyRatioMvEndless.Rows - 1; I++)
                {
                    if (KeyRatioCalc.GetValue(Grid, I, 0) != null)
                    {
                        aValue = KeyRatioCalc.GetValue(Grid, I, 0).Value;
                        if (aValue != 0.0)
                            doNotSetDates1[0] = false;
                    }
                }
            }

            // The dates are shifted only when period one holds no non-zero values and the
            // two-character year parts differ. For example, Date1 ending "22" against company data
            // ending "23", with an empty period one, triggers YearConvert.
            if (doNotSetDates1[0] && (System.String.CompareOrdinal(EditYear, CompDataYear) != 0))
                YearConvert();

            // Date3, Date2 and Date4 are refilled from their saved Year values when the edit is
            // empty, or when the saved value differs from the column caption while Year3Value is
            // non-empty.
            if (string.IsNullOrEmpty(this.Date3MvEdit.Text) || (System.String.CompareOrdinal(this.Year3Value, this.KeyRatioMvEndless.Columns.get_List(3).Caption) != 0) && !string.IsNullOrEmpty(this.Year3Value))
                this.Date3MvEdit.Text = this.Year3Value;

            if (string.IsNullOrEmpty(this.Date2MvEdit.Text) || (System.String.CompareOrdinal(this.Year2Value, this.KeyRatioMvEndless.Columns.get_List(2).Caption) != 0) && !string.IsNullOrEmpty(this.Year3Value))
                this.Date2MvEdit.Text = this.Year2Value;

            if (string.IsNullOrEmpty(this.Date4MvEdit.Text) || (System.String.CompareOrdinal(this.Year4Value, this.KeyRatioMvEndless.Columns.get_List(4).Caption) != 0) && !string.IsNullOrEmpty(this.Year3Value))
                this.Date4MvEdit.Text = this.Year4Value;

            // Defaults are applied only while Date1 equals Date2 or any edit is empty. Because &&
            // binds tighter than ||, Date1 is reset to caption 1 on any pass where it equals
            // Date2. In the case where both are empty, pass 1 fills Date1, so by pass 2 the two
            // differ and Date2 can take caption 2 unless it was set by hand.
            for (iModel = 1; iModel <= 4; iModel++)
            {
                this.KeyRatioMvEndless.Columns.get_List(iModel).Caption = CompDataUnit.TCompData.GetEndFinancialYear(this.FAppStorageUnit, iModel);
                if ((System.String.CompareOrdinal(this.Date1MvEdit.Text, this.Date2MvEdit.Text) == 0) || string.IsNullOrEmpty(this.Date1MvEdit.Text) || string.IsNullOrEmpty(this.Date2MvEdit.Text) || string.IsNullOrEmpty(this.Date3MvEdit.Text) || string.IsNullOrEmpty(this.Date4MvEdit.Text))
                {
                    if (iModel == 1 && string.IsNullOrEmpty(this.Date1MvEdit.Text) && !this.FManuallyChangedPeriod1 || (System.String.CompareOrdinal(this.Date1MvEdit.Text, this.Date2MvEdit.Text) == 0))
                        this.Date1MvEdit.Text = this.KeyRatioMvEndless.Columns.get_List(1).Caption;
                    else if (iModel == 2 && string.IsNullOrEmpty(this.Date2MvEdit.Text) && !this.FManuallyChangedPeriod2)
                        this.Date2MvEdit.Text = this.KeyRatioMvEndless.Columns.get_List(2).Caption;
                    else if (iModel == 3 && string.IsNullOrEmpty(this.Date3MvEdit.Text) && !this.FManuallyChangedPeriod3)
                        this.Date3MvEdit.Text = this.KeyRatioMvEndless.Columns.get_List(3).Caption;
                    else if (iModel == 4 && string.IsNullOrEmpty(this.Date4MvEdit.Text) && !this.FManuallyChangedPeriod4)
                        this.Date4MvEdit.Text = this.KeyRatioMvEndless.Columns.get_List(4).Caption;
                }
            }

            // The texts are parsed into date values; DateStringToFloat throws when the date rules
            // cannot parse a text.
            this.Date1MvEdit.Value = DateStringToFloat(this.Date1MvEdit.Text);
            this.Date2MvEdit.Value = DateStringToFloat(this.Date2MvEdit.Text);
            this.Date3MvEdit.Value = DateStringToFloat(this.Date3MvEdit.Text);
            this.Date4MvEdit.Value = DateStringToFloat(this.Date4MvEdit.Text);
            // The graph frame is made once, fills Graph_Panel and has its buttons hidden. Later
            // calls reuse it, and InitGraphData depends on it existing.
            if (this.GraphFrame == null)
            {
                this.GraphFrame = new NetGraphFrameUnit.TNetGraphFrame(this);
                this.GraphFrame.Parent = this.Graph_Panel;
                this.GraphFrame.Align = TAlign.alClient;
                this.GraphFrame.BoundsRect = this.Graph_Panel.BoundsRect;
                this.GraphFrame.ShowButtons = false;
                this.GraphFrame.ShowAdvancedButton = false;
            }

            // Check box captions, and whether the third check box is shown, come from company
            // data.
            CompDataUnit.TCompData.SetCbCaption(this.Print_to_PM_Conclusion_MvCheckBox, this.AddToLetterMvCheckBox, this.AddToModifiedMvCheckBox);
            this.AddToModifiedMvCheckBox.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
        }

        /// <summary>
        /// Builds a new carrier for model row Row. If Row is inside the grid, the title is the
        /// row's ratio name, and the value and label arrays are sized by FinancialYearCount.
        /// Periods are walked from 4 down to 1, so the oldest year comes first. For example, with
        /// years for periods 1–3 only, slot 0 is period 3, slot 1 period 2 and slot 2 period 1.
        /// Otherwise the title and axis labels are empty and no series is set.
        /// </summary>
        internal void InitGraphData(int Row)
        {
            int I;
            GraphDotNetImplementationAssembly.GraphDataCarrier _DataCarrier;
            double Value;
            double MaxValue = 2147483647.0;
            double MinValue = -2147483648.0;
            AuditKeyRatioUnit.TAuditKeyRatioManager KeyRatioCalc;
            ModelNode Model;
            MvModelUnit.TGridMd Grid;
            int Count;
            string FinancialYear;
            double[] Values = default;
            string[] YearLabels = default;
            KeyRatioCalc = ((TAuditStorageUnit)this.FAppStorageUnit).AuditKeyRatioManager;
            Model = KeyRatioCalc.GetKeyRatioParentModel(!this.FReadOnly);
            Grid = KeyRatioCalc.GetGrid((TMd)Model);
            _DataCarrier = new GraphDotNetImplementationAssembly.GraphDataCarrier();
            if (Row < Grid.RowCount())
            {
                _DataCarrier.GraphTitle = KeyRatioCalc.GetName(Grid, Row).Value;
                Array.Resize(ref YearLabels, FinancialYearCount(this));
                _DataCarrier.XAxisValues = YearLabels;
                Array.Resize(ref Values, FinancialYearCount(this));
                Count = 0;
                for (I = 3; I >= 0; I--)
                {
                    FinancialYear = CompDataUnit.TCompData.GetEndFinancialYearShortFormat(this.FAppStorageUnit, I + 1);
                    if (!string.IsNullOrEmpty(FinancialYear))
                    {
                        Value = KeyRatioCalc.GetValue(Grid, Row, I).Value;
                        if (Value > MinValue)
                            MinValue = Value;

                        if (Value < MaxValue)
                            MaxValue = Value;

                        Values[Count] = Value;
                        _DataCarrier.XAxisValues[Count] = FinancialYear;
                        Count++;
                    }
                }

                _DataCarrier.SetDataSerie(KeyRatioCalc.GetName(Grid, Row).Value, "", Values);
            }
            else
            {
                _DataCarrier.GraphTitle = "";
                Array.Resize(ref YearLabels, 0);
                _DataCarrier.XAxisValues = YearLabels;
            }

            // The previous carrier is freed before the new one is assigned; the graph frame holds
            // one carrier at a time, and Destroy frees it.
            _DataCarrier.Dpi = Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch;
            this.GraphFrame.DataCarrier.Free();
            _DataCarrier.TitlePosition = TTitlePos.tpAutomatic;
            this.GraphFrame.DataCarrier = _DataCarrier;
        }

        /// <summary>
        /// Stores the scale ratio, for example M=144 and D=96 gives 1.5, scales the controls, then
        /// rebuilds the graph so the carrier picks up the current screen DPI.
        /// </summary>
        protected internal override void ChangeScale(int M, int D)
        {
            this.FScaleRatio = M / (double)D;
            base.ChangeScale(M, D);
            this.InitGraphData(this.KeyRatioMvEndless.Row - 1);
        }

        /// <summary>
        /// Returns the frame's Height, 755 from the constructor unless it was since changed or
        /// scaled. In read-only mode UpdateKeyRatio runs with false before the controls bind. The
        /// combo box is refilled in ratio order so that CloseUp's index-plus-one lookup matches.
        /// </summary>
        public int Init(TBaseAppStorageUnit AppStorageUnit, TView aView, bool isReadOnly)
        {
            int result;
            this.FBaseModel = aView.GetModel("");
            this.FReadOnly = isReadOnly;
            this.FAppStorageUnit = AppStorageUnit;
            this.FView = aView;
            this.FGridView = new TView(null);
            this.FGridView.ModelManager = ((TAuditStorageUnit)this.FAppStorageUnit).AuditKeyRatioManager.GetModelManager(!this.FReadOnly);
            this.FGridView.BaseAddress = ((TAuditStorageUnit)this.FAppStorageUnit).AuditKeyRatioManager.GetKeyRatioParentModel(!this.FReadOnly).GetAddress().GetAsString();
            if (this.FReadOnly)
            {
                ((TAuditStorageUnit)this.FAppStorageUnit).AuditKeyRatioManager.UpdateKeyRatio(!this.FReadOnly);
            }

            this.Reconnect();
            this.InitVisual();
            AuditKeyRatioUnit.TAuditKeyRatioManager KeyRatioManager;
            KeyRatioManager = ((TAuditStorageUnit)this.FAppStorageUnit).AuditKeyRatioManager;
            this.KeyRatioNameStrMvComboBox.Items.Clear();
            for (int i = 1, stop = KeyRatioManager.GetKeyRatioCount(); i <= stop; i++)
                this.KeyRatioNameStrMvComboBox.Items.Add(KeyRatioManager.GetKeyRatioName(i));

            result = this.Height;
            this.InitGraphData(this.KeyRatioMvEndless.Row - 1);
            return result;
        }

        /// <summary>
        /// Creates the designed controls, then sets a fixed size. GraphFrame stays null until
        /// InitVisual runs.
        /// </summary>
        public TKeyRatio_Frame(System.ComponentModel.Component aOwner)
            : base(aOwner)
        {
            CreateControls();
            this.FOwner = aOwner;
            this.GraphFrame = null;
            this.Width = 950;
            this.Height = 755;
            this.FScaleRatio = 1.0;
        }

        /// <summary>
        /// The Disposed_ guard makes a second call do nothing. The graph's carrier is freed and
        /// detached, and FGridView, which Init created, is freed before the base teardown.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                if (this.GraphFrame != null)
                {
                    this.GraphFrame.DataCarrier.Free();
                    this.GraphFrame.DataCarrier = null;
                }

                this.FGridView.Free();
                base.Destroy();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// When FixedPage is set, the key ratio manager first builds its models under FormMd. Then
        /// the string, bool (default false) and date nodes are added; "annotations" and
        /// "annotations-last-year" are the addresses the handlers here read.
        /// </summary>
        public static void EstablishModels(KeyRatioKind Self, TBaseAppStorageUnit AppStorageUnit, ModelNode FormMd, bool FixedPage)
        {
            if (FixedPage)
                ((TAuditStorageUnit)AppStorageUnit).AuditKeyRatioManager.Factory((TMd)FormMd);

            FormMd.AddModel(new MvModelUnit.TStrMd("annotations"), true);
            FormMd.AddModel(new MvModelUnit.TStrMd("annotations-last-year"), true);
            FormMd.AddModel(new MvModelUnit.TBoolMd("add-to-pm-conclusion", false, true), true);
            FormMd.AddModel(new MvModelUnit.TBoolMd("add-to-letter-description", false, true), true);
            FormMd.AddModel(new MvModelUnit.TBoolMd("add-to-modified-description", false, true), true);
            FormMd.AddModel(new MvModelUnit.TDateMd("date1"), true);
            FormMd.AddModel(new MvModelUnit.TDateMd("date2"), true);
            FormMd.AddModel(new MvModelUnit.TDateMd("date3"), true);
            FormMd.AddModel(new MvModelUnit.TDateMd("date4"), true);
        }

        /// <summary>
        /// Looks up aAddress under the root model of FView. A null view, a null root, a missing
        /// node or empty text leaves the memo untouched. Otherwise the memo gets focus and its text
        /// is combined with the stored text by AddTextToMemoText.
        /// </summary>
        public void GetLastYearMemoText(MvModelViewControlsUnit.TMvMemo aMemo, string aAddress)
        {
            ModelNode MemoMd;
            string TextValue;
            if (this.FView != null)
            {
                MemoMd = this.FView.GetModel("");
                if (MemoMd != null)
                {
                    MemoMd = MemoMd.GetModelWithAddress(aAddress);
                    if (MemoMd != null)
                        TextValue = (MemoMd as TStrMd).Value;
                    else
                        TextValue = "";

                    if (!string.IsNullOrEmpty(TextValue))
                    {
                        aMemo.SetFocus();
                        aMemo.Text = AuditBasicUnit.TAuditBasic.AddTextToMemoText(aMemo.Text, TextValue);
                    }
                }
            }
        }
        /// <summary>
        /// Forces the unit's class constructor to run before this type is used.
        /// </summary>
        static TKeyRatio_Frame()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(KeyRatioFrameUnit.Units.KeyRatioFrameUnit).TypeHandle);
        }

        /// <summary>
        /// Counts periods 1–4 whose short-format end year is non-empty, giving 0 to 4.
        /// InitGraphData uses it to size its arrays to the number of slots its loop fills.
        /// </summary>
        static int FinancialYearCount(TKeyRatio_Frame Self)
        {
            int result;
            int I;
            int Count = 0;
            string FinancialYear;
            for (I = 0; I < 4; I++)
            {
                FinancialYear = CompDataUnit.TCompData.GetEndFinancialYearShortFormat(Self.FAppStorageUnit, I + 1);
                if (!string.IsNullOrEmpty(FinancialYear))
                    Count = Count + 1;
            }

            result = Count;
            return result;
        }

        /// <summary>
        /// 1-based substring with clamping. Empty text, Index past the end or a non-positive Count
        /// gives "", and Index below 1 becomes 1. For example, length 10 with Index 9 and Count 2
        /// gives Substring(8, 2); length 9 with the same arguments clamps Count to 1.
        /// </summary>
        static string CopyText(string Text, int Index, int Count)
        {
            if (string.IsNullOrEmpty(Text) || Index > Text.Length || Count <= 0)
                return "";

            if (Index < 1)
                Index = 1;

            if (Count > Text.Length - Index + 1)
                Count = Text.Length - Index + 1;

            return Text.Substring(Index - 1, Count);
        }

        /// <summary>
        /// On a successful parse of a valid date the result is its DelphiDateFactor, raised to 0 if
        /// negative. A parse that succeeds on an invalid date returns the default TDateTime. A
        /// failed parse throws "Not a correct date". The date object is freed in every case.
        /// </summary>
        static Elrevia.Delphi.TDateTime DateStringToFloat(string DateString)
        {
            Elrevia.Delphi.TDateTime result;
            CYVEVIADateUnit.TCyveviaDate CyveviaDate;
            result = new TDateTime();
            CyveviaDate = new CYVEVIADateUnit.TCyveviaDate();
            try
            {
                if (CYVEVIADateUnit.TDateRules.GetInstance().GetDate(CyveviaDate, DateString, ""))
                {
                    if (CyveviaDate.IsValidDate())
                        result = CyveviaDate.DelphiDateFactor;

                    if (result < 0.0)
                        result = 0.0;
                }
                else
                    throw new Exception("Not a correct date");
            }
            finally
            {
                CyveviaDate.Free();
            }

            return result;
        }
    }
}
