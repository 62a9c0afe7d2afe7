/*
 * Backs a follow-up checklist screen: three grid models in one view ("followup-endless",
 * "followup-endless-managment" and "followup-endless-modified") are filled, edited and stamped
 * through the grid controls, buttons and memos held here. InitGui must run first: it stores the
 * storage unit and form data, then Init binds the view to the model manager and the form's address
 * and reconnects the controls. The update buttons call FillEndless. FillEndless walks the
 * planning, execution and conclusion stages of the navigation tree through the recursive
 * AddFormComments, which adds or updates one grid row per generated report comment. The two share
 * a context whose DeleteLine flags mark rows to remove once the walk ends. FActiveRow carries the
 * selected row from the selection and clear handlers to the helpers that read or stamp that row.
 */
namespace MvFollowUpCheckListDocumentViewUnit {
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using WinForms = System.Windows.Forms;
    using System.ComponentModel;
    
    
    /// <summary>
    /// Represents the Delphi class TFollowUpCheckListFrame.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("MvFollowUpCheckListDocumentViewUnit")]
    public partial class TFollowUpCheckListFrame : Elrevia.Vcl.TFrame, AuditMvViewUnit.IAuditViewGui {
        
        public Elrevia.Vcl.TScrollBox BottomScrollBox;
        
        public Elrevia.Vcl.TPopupMenu Checklist_PopupMenu;
        
        public Elrevia.Vcl.TMenuItem Restoreallquestions1;
        
        public Elrevia.Vcl.TPanel MainTopPanel;
        
        /// <summary>
        /// View that all grid, memo and checkbox controls here are reconnected to in Init; its
        /// GetModel("") is the form model that FillEndless and the clear helpers search for the
        /// three grid models.
        /// </summary>
        public MvViewUnit.TView FollowUpCheckListView;
        
        public Elrevia.Vcl.TLabel Label1;
        
        public Elrevia.Vcl.TShape Shape4;
        
        public MvModelViewControlsUnit.TMvMemo SummationMvMemo;
        
        public MvModelViewControlsUnit.TMvLabel ConclusionCaptionMvLabel;
        
        public MvModelViewControlsUnit.TMvCheckBox AddToModifiedMvCheckBox;
        
        public MvModelViewControlsUnit.TMvCheckBox AddToLetterMvCheckBox;
        
        public MvModelViewControlsUnit.TMvCheckBox AddToPmMvCheckBox;
        
        public Elrevia.Vcl.TPanel PanelMemo;
        
        public Elrevia.Vcl.TPanel Panel2;
        
        public Elrevia.Vcl.TPanel Panel3;
        
        public Elrevia.Vcl.TPanel Panel4;
        
        public Elrevia.Vcl.TLabel CaptionAuditmemoLabel;
        
        public Elrevia.Vcl.TShape Shape3;
        
        public Elrevia.Vcl.TButton ClearedButton;
        
        public Elrevia.Vcl.TPanel Panel5;
        
        public Elrevia.Vcl.TPanel Panel7;
        
        public Elrevia.Vcl.TPanel Panel9;
        
        /// <summary>
        /// Grid control whose Row is used with the "followup-endless" grid model when the clear
        /// button is pressed; FillEndless always focuses this control, whichever grid it fills.
        /// </summary>
        public MvEndlessControlUnit.TMvEndless CheckListMvEndless;
        
        public MvModelViewControlsUnit.TStrMvComboBox FollowUpStatus_StrMvComboBox;
        
        public MvModelViewControlsUnit.TMvMemo RegisterMvMemo;
        
        public MvModelViewControlsUnit.TMvMemo NotesMvMemo;
        
        public MvModelViewControlsUnit.TMvMemo RefMvMemo;
        
        public MvModelViewControlsUnit.TMvMemo StatusMvMemo;
        
        public MvModelViewControlsUnit.TMvMemo ClearedMvMemo;
        
        public Elrevia.Vcl.TButton ButtonUpdate;
        
        public Elrevia.Vcl.TPanel PanelManagement;
        
        public Elrevia.Vcl.TPanel Panel10;
        
        public Elrevia.Vcl.TLabel CaptionManagementLabel;
        
        public Elrevia.Vcl.TShape Shape1;
        
        public Elrevia.Vcl.TButton ClearedManagmentButton;
        
        public Elrevia.Vcl.TSplitter Splitter1;
        
        public Elrevia.Vcl.TPanel Panel11;
        
        public Elrevia.Vcl.TPanel Panel12;
        
        public Elrevia.Vcl.TPanel Panel13;
        
        public Elrevia.Vcl.TPanel Panel14;
        
        /// <summary>
        /// Grid control whose Row is used with the "followup-endless-managment" grid model by the
        /// management clear button; it has three resizable columns in FrameResize.
        /// </summary>
        public MvEndlessControlUnit.TMvEndless CheckListMvEndlessManagment;
        
        public MvModelViewControlsUnit.TMvMemo RegisterMvMemoManagment;
        
        public MvModelViewControlsUnit.TMvMemo NotesMvMemoManagement;
        
        public MvModelViewControlsUnit.TMvMemo RefMvMemoManagment;
        
        public MvModelViewControlsUnit.TMvMemo StatusMvMemoManagment;
        
        public MvModelViewControlsUnit.TMvMemo ClearedMvMemoManagment;
        
        public MvModelViewControlsUnit.TMvMemo LetterMemoManagement;
        
        public Elrevia.Vcl.TPanel Panel15;
        
        public Elrevia.Vcl.TButton ButtonUpdateManagement;
        
        public MvModelViewControlsUnit.TMvCheckBox MvCheckBox1;
        
        public Elrevia.Vcl.TPanel PanelModified;
        
        public Elrevia.Vcl.TPanel Panel17;
        
        public Elrevia.Vcl.TShape Shape5;
        
        public Elrevia.Vcl.TButton ClearedModifiedButton;
        
        public Elrevia.Vcl.TLabel CaptionModifiedLabel;
        
        public Elrevia.Vcl.TPanel Panel18;
        
        public Elrevia.Vcl.TButton UpdateButtonModified;
        
        public Elrevia.Vcl.TPanel Panel19;
        
        public Elrevia.Vcl.TPanel Panel20;
        
        public Elrevia.Vcl.TPanel Panel21;
        
        public Elrevia.Vcl.TPanel Panel22;
        
        /// <summary>
        /// Grid control whose Row is used with the "followup-endless-modified" grid model by the
        /// modified clear button.
        /// </summary>
        public MvEndlessControlUnit.TMvEndless CheckListMvEndlessModified;
        
        public MvModelViewControlsUnit.TMvMemo RegisterMvMemoModified;
        
        public MvModelViewControlsUnit.TMvMemo NotesMvMemoModified;
        
        public MvModelViewControlsUnit.TMvMemo RefMvMemoModified;
        
        public MvModelViewControlsUnit.TMvMemo StatusMvMemoModified;
        
        public MvModelViewControlsUnit.TMvMemo ClearedMvMemoModified;
        
        public Elrevia.Vcl.TSplitter Splitter2;
        
        public Elrevia.Vcl.TSplitter Splitter3;
        
        public Elrevia.Vcl.TPanel PanelBottom;
        
        public MvModelViewControlsUnit.TMvMemo EditMvMemoManagement;
        
        public MvModelViewControlsUnit.TStrMvComboBox ModifyedOption_StrMvComboBox;
        
        public Elrevia.Vcl.TButton ModifyedText_Button;
        
        /// <summary>
        /// Storage unit given to InitGui; Init, GetHelpId, FillEndless and AddFormComments cast it
        /// to TAuditStorageUnit to reach the model manager, tree model and country-specific
        /// settings.
        /// </summary>
        internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
        
        /// <summary>
        /// Form model given to InitGui; it supplies the view's base address, the splitter position
        /// models saved in DoneGui and the Id used to load last year's data.
        /// </summary>
        internal MvFollowUpCheckListUnit.TMvFollowUpCheckListModel FFormData;
        
        /// <summary>
        /// Created in InitGui with MainTopPanel as owner before Init runs, because Init calls its
        /// Init and takes the returned value as MainTopPanel's height.
        /// </summary>
        internal TopPanelFrameUnit.TTopPanel_Frame TopPanel_Frame;
        
        /// <summary>
        /// Selected grid row minus one, set from ARow or a grid's Row before a clear action; the
        /// TMvUtil cell helpers are then called with FActiveRow + 1, while ClearedButtonProc
        /// indexes the column values with FActiveRow itself.
        /// </summary>
        internal int FActiveRow;
        
        internal bool YearclearAndConvert;
        
        internal bool FromInitGui;
        
        /// <summary>
        /// Row count of the grid being filled while AddFormComments runs, so it is the index of the
        /// row that AddRow has just added; it grows with every added row and is set back to 0 when
        /// FillEndless ends.
        /// </summary>
        internal int FRowInc;
        
        internal double FScaleRatio;
        
        internal string FAria;
        
        /// <summary>
        /// GetPrevYearsMvLinkLabelClick(MvFollowUpCheckListDocumentViewUnit.pas)
        /// </summary>
        public void GetPrevYearsMvLinkLabelClick(object Sender) {
        }
        
        /// <summary>
        /// UpdateQuestionsSpeedButtonClick(MvFollowUpCheckListDocumentViewUnit.pas)
        /// </summary>
        public void UpdateQuestionsSpeedButtonClick(object Sender) {
            string mess;
            Elrevia.Vcl.TMsgDlgType typ;
            MvModelUnit.TGridMd md;
            Elrevia.Vcl.TMsgDlgBtn[] btns;
            mess = "Er du sikker på du vil opdatere til seneste version af tjeklisten samt fjerne alle noteringer m.v.?";
            typ = Elrevia.Vcl.TMsgDlgType.mtInformation;
            btns = new Elrevia.Vcl.TMsgDlgBtn[2];
            btns[0] = Elrevia.Vcl.TMsgDlgBtn.mbYes;
            btns[1] = Elrevia.Vcl.TMsgDlgBtn.mbNo;
            // The grid is emptied only when the message dialog returns 6; any other answer leaves
            // the rows as they are.
            if ((AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(mess, typ, btns, 0) == 6)) {
                md = ((MvModelUnit.TGridMd)(this.FollowUpCheckListView.GetModel("followup-endless")));
                // Nothing happens when the view has no model under "followup-endless".
                if ((md != null)) {
                    md.DeleteAllRows();
                }
            }
        }
        
        /// <summary>
        /// ChecklistMvEndlessSelectCell(MvFollowUpCheckListDocumentViewUnit.pas)
        /// </summary>
        public void ChecklistMvEndlessSelectCell(object Sender, int ACol, int ARow, ref bool CanSelect) {
            // Stores the model-side row, one less than the grid row, so a click on grid row 3
            // gives FActiveRow 2; the modification combo box and button are then enabled or
            // disabled to match that row.
            this.FActiveRow = (ARow - 1);
            this.EnableDisabe_ModifyedTextFrModel_Button();
        }
        
        /// <summary>
        /// UpdateButtonModifiedlick(MvFollowUpCheckListDocumentViewUnit.pas)
        /// </summary>
        public void UpdateButtonModifiedlick(object Sender) {
            // Reset is false, so rows whose caption is generated again are kept and refreshed, new
            // comments are inserted, and rows with no matching comment are deleted.
            this.FillEndless("followup-endless-modified", this.FollowUpCheckListView.GetModel(""), false);
        }
        
        /// <summary>
        /// ClearedButtonClick(MvFollowUpCheckListDocumentViewUnit.pas)
        /// </summary>
        public void ClearedButtonClick(object Sender) {
            // FActiveRow is taken from this grid's current row, so the stamp goes to the row
            // selected here even if another grid was clicked last.
            this.FActiveRow = (this.CheckListMvEndless.Row - 1);
            this.ClearedButtonProc("followup-endless", 4);
        }
        
        /// <summary>
        /// CheckListMvEndlessSpecialDrawCellEvent(MvFollowUpCheckListDocumentViewUnit.pas)
        /// </summary>
        public bool CheckListMvEndlessSpecialDrawCellEvent(object Sender, int ACol, int ARow, Elrevia.Vcl.TRect ARect, Elrevia.Vcl.TGridDrawState AState) {
            Elrevia.Vcl.TCanvas canvas;
            Elrevia.Vcl.TColor orgColor;
            string text;
            int pt;
            bool result = true;
            // Only rows below row 0 whose "menu" cell is true are drawn here; for all other cells
            // the method returns true and leaves the grid's own drawing in place.
            if ((((ARow > 0) 
                        && MvUtilsUnit.TMvUtil.GetGridCellBoolValue(((MvModelUnit.TGridMd)(this.FollowUpCheckListView.GetModel("followup-endless"))), "menu", ARow)) 
                        != false)) {
                canvas = ((MvEndlessControlUnit.TMvEndless)(Sender)).Canvas;
                orgColor = canvas.Brush.Color;
                // The brush is changed just for this cell; the saved orgColor is put back after
                // drawing so later cells keep the grid's colour.
                canvas.Brush.Color = ((Elrevia.Vcl.TColor)(-16777201));
                if ((ACol == 0)) {
                    text = MvUtilsUnit.TMvUtil.GetGridCellStrValue(((MvModelUnit.TGridMd)(this.FollowUpCheckListView.GetModel("followup-endless"))), "caption", ARow);
                    canvas.Font.Style = ((Elrevia.Vcl.TFontStyles)(1));
                    // Centres the caption vertically by integer division: with a row height of 24
                    // and a text height of 14 the text starts 5 pixels below the cell top.
                    pt = ((this.CheckListMvEndless.DefaultRowHeight - canvas.TextHeight(text)) 
                                / 2);
                    canvas.TextRect(ARect, (ARect.Left + 3), (ARect.Top + pt), text);
                    canvas.Font.Style = 0;
                }
                else {
                    // Columns other than 0 on a menu row are only filled with the brush colour, so
                    // the caption shows in column 0 alone.
                    canvas.FillRect(ARect);
                }
                canvas.Brush.Color = orgColor;
                // False is returned only for the menu rows painted above.
                result = false;
            }
            // Runs after the brush was restored, so for every cell in column 0, menu row or not,
            // the brush is left at the scheme's disabled colour.
            if ((ACol == 0)) {
                ((MvEndlessControlUnit.TMvEndless)(Sender)).Canvas.Brush.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            }
            return result;
        }
        
        /// <summary>
        /// ClearedManagmentButtonClick(MvFollowUpCheckListDocumentViewUnit.pas)
        /// </summary>
        public void ClearedManagmentButtonClick(object Sender) {
            // The row comes from the management grid before ClearedButtonManagment stamps it
            // through FActiveRow + 1.
            this.FActiveRow = (this.CheckListMvEndlessManagment.Row - 1);
            this.ClearedButtonManagment();
        }
        
        /// <summary>
        /// ClearedModifiedButtonClick(MvFollowUpCheckListDocumentViewUnit.pas)
        /// </summary>
        public void ClearedModifiedButtonClick(object Sender) {
            // The row comes from the modified grid before ClearedButtonProcModifyed stamps it
            // through FActiveRow + 1.
            this.FActiveRow = (this.CheckListMvEndlessModified.Row - 1);
            this.ClearedButtonProcModifyed();
        }
        
        /// <summary>
        /// ButtonUpdateManagementClick(MvFollowUpCheckListDocumentViewUnit.pas)
        /// </summary>
        public void ButtonUpdateManagementClick(object Sender) {
            // Refills the management grid against its current rows, the same way as the other
            // update buttons.
            this.FillEndless("followup-endless-managment", this.FollowUpCheckListView.GetModel(""), false);
        }
        
        /// <summary>
        /// ButtonUpdateClick(MvFollowUpCheckListDocumentViewUnit.pas)
        /// </summary>
        public void ButtonUpdateClick(object Sender) {
            // Refills the main checklist grid against its current rows, without Reset.
            this.FillEndless("followup-endless", this.FollowUpCheckListView.GetModel(""), false);
        }
        
        /// <summary>
        /// FrameResize(MvFollowUpCheckListDocumentViewUnit.pas)
        /// </summary>
        public void FrameResize(object Sender) {
            int dw;
            int wv;
            // Above 700 px the free width beyond 700 px is shared equally: half each for the
            // two-column lists and a third each for the management list. Example: a width of 1300
            // gives 300 and 200.
            if ((this.Width > 700)) {
                // System.Math.Round rounds halves to the even number, so a width of 1301 gives 601
                // / 2 = 300.5, rounded to 300, and 601 / 3 = 200.33, rounded to 200.
                dw = ((int)(System.Math.Round(((this.Width - 700) 
                                    / 2.0))));
                wv = ((int)(System.Math.Round(((this.Width - 700) 
                                    / 3.0))));
                this.CheckListMvEndless.Columns.get_List(1).Width = dw;
                this.CheckListMvEndless.Columns.get_List(2).Width = dw;
                this.CheckListMvEndlessManagment.Columns.get_List(1).Width = wv;
                this.CheckListMvEndlessManagment.Columns.get_List(2).Width = wv;
                this.CheckListMvEndlessManagment.Columns.get_List(3).Width = wv;
                this.CheckListMvEndlessModified.Columns.get_List(1).Width = dw;
                this.CheckListMvEndlessModified.Columns.get_List(2).Width = dw;
            }
            else {
                // At 700 pixels or less the columns get fixed widths: 320 for the main grid and
                // 220 for the management and modified grids.
                this.CheckListMvEndless.Columns.get_List(1).Width = 320;
                this.CheckListMvEndless.Columns.get_List(2).Width = 320;
                this.CheckListMvEndlessManagment.Columns.get_List(1).Width = 220;
                this.CheckListMvEndlessManagment.Columns.get_List(2).Width = 220;
                this.CheckListMvEndlessManagment.Columns.get_List(3).Width = 220;
                this.CheckListMvEndlessModified.Columns.get_List(1).Width = 220;
                this.CheckListMvEndlessModified.Columns.get_List(2).Width = 220;
            }
        }
        
        /// <summary>
        /// ModifyedText_ButtonClick(MvFollowUpCheckListDocumentViewUnit.pas)
        /// </summary>
        public void ModifyedText_ButtonClick(object Sender) {
            string msg = null;
            // The caption is read from the modified grid at the selected row; when the grid model
            // is missing, msg stays null and the dialog still opens.
            if (((this.FActiveRow + 1) != -1)) {
                MvModelUnit.TGridMd md = ((MvModelUnit.TGridMd)(this.FollowUpCheckListView.GetModel("followup-endless-modified")));
                if ((md != null)) {
                    msg = MvUtilsUnit.TMvUtil.GetGridCellStrValue(md, "caption", (this.FActiveRow + 1));
                }
            }
            // The dialog gets the storage unit, the form data, the view and the unshifted
            // FActiveRow, together with the caption read above.
            ModifyedAuditReportEditFormUnit.TModifyedAuditReportEditForm.ShowDlg(ModifyedAuditReportEditFormUnit.TModifyedAuditReportEditForm.FormClassRef.Instance, this.FAppStorageUnit, this.FFormData, this.FollowUpCheckListView, this.FActiveRow, msg);
        }
        
        /// <summary>
        /// ModifyedOption_StrMvComboBoxChange(MvFollowUpCheckListDocumentViewUnit.pas)
        /// </summary>
        public void ModifyedOption_StrMvComboBoxChange(object Sender) {
            // Follows the combo box's own current item, not the grid model, so the button reacts
            // before the value is written to the row.
            this.EnableDisabe_ModifyedText_Button();
        }
        
        /// <summary>
        /// ModifyedOption_StrMvComboBoxExit(MvFollowUpCheckListDocumentViewUnit.pas)
        /// </summary>
        public void ModifyedOption_StrMvComboBoxExit(object Sender) {
            MvModelUnit.TGridMd md;
            string status2;
            bool hasmod, fnd;
            int i;
            string txt;
            // Runs only when the modification handler has both its base model and its list base
            // model and a row is set.
            if ((((ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetBaseModel(this.FAppStorageUnit) != null) 
                        && (ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetListBaseModel(this.FAppStorageUnit) != null)) 
                        && ((this.FActiveRow + 1) != -1))) {
                md = ((MvModelUnit.TGridMd)(this.FollowUpCheckListView.GetModel("followup-endless-modified")));
                if ((md != null)) {
                    status2 = MvUtilsUnit.TMvUtil.GetGridCellStrValue(md, "col-status2", (this.FActiveRow + 1));
                    hasmod = MvUtilsUnit.TMvUtil.GetGridCellBoolValue(md, "col-hasmod", (this.FActiveRow + 1));
                    // A row that leaves the "Modifikationer" status but still has its col-hasmod
                    // flag set gets the entries for its caption removed from the handler's list,
                    // and the flag is cleared so the removal is not repeated on the next exit.
                    if (((status2 != "Modifikationer") 
                                && hasmod)) {
                        txt = MvUtilsUnit.TMvUtil.GetGridCellStrValue(md, "caption", (this.FActiveRow + 1));
                        ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.RinseAriasFromList(this.FAppStorageUnit, txt);
                        MvUtilsUnit.TMvUtil.SetGridCell(md, "col-hasmod", (this.FActiveRow + 1), false);
                    }
                }
                // This loop is skipped when the grid is missing.
                fnd = false;
                {
                    i = 0;
                    // stop is -1 when the grid model is missing, which makes the i <= stop test
                    // fail at once; rows are addressed as i + 1, the same offset as FActiveRow +
                    // 1.
                    int stop = ((md != null) ? (md.RowCount() - 1) : -1);
                    if ((i <= stop)) {
                        do {
                            status2 = MvUtilsUnit.TMvUtil.GetGridCellStrValue(md, "col-status2", (i + 1));
                            // fnd is only ever set to true, so after the loop it is true when at
                            // least one row has this exact status text.
                            if ((status2 == "Ingen modifikationer nødvendig")) {
                                fnd = true;
                            }
                            i = (i + 1);
                        }
                        while ((i <= stop));
                    }
                }
                // With at least one such row, the three conclusion settings of the handler are all
                // set to false.
                if (fnd) {
                    ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.SetConclusionWithReservation(this.FAppStorageUnit, false);
                    ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.SetOffensiveConclusion(this.FAppStorageUnit, false);
                    ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.SetLackOfConclusion(this.FAppStorageUnit, false);
                }
            }
        }
        
        internal void Init(bool InCreate) {
            // ModelManager and BaseAddress are set before the controls are reconnected and before
            // the top panel asks the view for GetModel(""), so each of them finds its models under
            // the form's follow-up checklist address.
            this.FollowUpCheckListView.ModelManager = ((AuditStorageUnit.TAuditStorageUnit)(this.FAppStorageUnit)).ModelManager;
            this.FollowUpCheckListView.BaseAddress = this.FFormData.GetFollowUpCheckListModel().GetAddress().GetAsString();
            // Applies colours and fills the combo box before the grids are reconnected to the
            // view.
            this.InitVisual();
            this.CheckListMvEndless.ReconnectToView(this.FollowUpCheckListView);
            this.CheckListMvEndlessManagment.ReconnectToView(this.FollowUpCheckListView);
            this.CheckListMvEndlessModified.ReconnectToView(this.FollowUpCheckListView);
            this.SummationMvMemo.ReconnectToView(this.FollowUpCheckListView);
            // The top panel's Init returns the height it needs, and MainTopPanel is sized to it
            // before the frame is set to fill the panel.
            this.MainTopPanel.Height = this.TopPanel_Frame.Init(this.FAppStorageUnit, this.FollowUpCheckListView.GetModel(""), true);
            this.TopPanel_Frame.Align = Elrevia.Vcl.TAlign.alClient;
            // Minimum sizes keep each splitter from shrinking the panel next to it below 125, 150
            // or 125 pixels.
            this.Splitter1.MinSize = ((Elrevia.Vcl.NaturalNumber)(125));
            this.Splitter2.MinSize = ((Elrevia.Vcl.NaturalNumber)(150));
            this.Splitter3.MinSize = ((Elrevia.Vcl.NaturalNumber)(125));
            // Fixed vertical scroll range for the bottom scroll box that holds the grid panels.
            this.BottomScrollBox.VertScrollBar.Range = 1280;
        }
        
        internal void InitVisual() {
            // All colours come from the default colour scheme; only the main checklist grid gets
            // the grid-specific colours here.
            this.MainTopPanel.Color = ColorStyleUnit.TColorStyle.GetTopPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            this.BottomScrollBox.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            MvEndlessControlUnit.TMvEndless endless = this.CheckListMvEndless;
            endless.Color = ColorStyleUnit.TColorStyle.GetMainEndlessColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            endless.ColorActiveCell = ColorStyleUnit.TColorStyle.GetEndlessActiveCellColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            endless.ColorActiveRow = ColorStyleUnit.TColorStyle.GetEndlessActiveRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            endless.ColorEvenRow = ColorStyleUnit.TColorStyle.GetEndlessEvenRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            endless.ColorOddRow = ColorStyleUnit.TColorStyle.GetEndlessOddRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            endless.FixedColor = ColorStyleUnit.TColorStyle.GetEndlessFixedColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            // The three AddTo checkboxes get their captions from TCompData in a single call.
            CompDataUnit.TCompData.SetCbCaption(this.AddToPmMvCheckBox, this.AddToLetterMvCheckBox, this.AddToModifiedMvCheckBox);
            // The items are cleared first, so calling InitVisual again leaves the combo box with
            // exactly these two entries.
            this.ModifyedOption_StrMvComboBox.Items.Clear();
            this.ModifyedOption_StrMvComboBox.Items.Add("Ingen modifikationer nødvendig");
            this.ModifyedOption_StrMvComboBox.Items.Add("Modifikationer");
            this.ModifyedText_Button.Caption = "Vælg modifikation/fremhævelse";
            // Sets the enabled state of the combo box and its button for the current FActiveRow as
            // soon as the visuals are ready.
            this.EnableDisabe_ModifyedTextFrModel_Button();
        }
        
        internal void InitGui(Elrevia.Vcl.TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd) {
            // Both fields are set before Init, which reads them to reach the model manager and the
            // form's follow-up checklist address.
            this.FAppStorageUnit = AppStorageUnit;
            this.FFormData = ((MvFollowUpCheckListUnit.TMvFollowUpCheckListModel)(AuditFormMd));
            // The top panel frame must exist before Init, which calls its Init.
            this.TopPanel_Frame = new TopPanelFrameUnit.TTopPanel_Frame(this.MainTopPanel);
            this.Init(true);
            this.MainTopPanel.Color = ColorStyleUnit.TColorStyle.GetTopPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            this.BottomScrollBox.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            // The modification handler is set up for this storage unit after the view and its
            // controls are bound.
            ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.Establish(this.FAppStorageUnit);
        }
        
        /// <summary>
        /// Interface entry point; it only forwards to the internal InitGui.
        /// </summary>
        void AuditMvViewUnit.IAuditViewGui.InitGui(Elrevia.Vcl.TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd) {
            this.InitGui(ParentGui, AppStorageUnit, AuditFormMd);
        }
        
        internal void DoneGui() {
            // Saves the current Top of each splitter into the form data's integer models; nothing
            // is saved when no form data was set.
            if ((this.FFormData != null)) {
                ((MvModelUnit.TIntMd)(this.FFormData.GetModelWithAddress("splitter1-pos"))).Value = this.Splitter1.Top;
                ((MvModelUnit.TIntMd)(this.FFormData.GetModelWithAddress("splitter2-pos"))).Value = this.Splitter2.Top;
                ((MvModelUnit.TIntMd)(this.FFormData.GetModelWithAddress("splitter3-pos"))).Value = this.Splitter3.Top;
            }
        }
        
        void AuditMvViewUnit.IAuditViewGui.DoneGui() {
            this.DoneGui();
        }
        
        internal string GetHelpId() {
            string subStyle;
            // The country-specific settings may supply a help id for this form and class name;
            // when GetFormHelpId returns true, the id it wrote to subStyle is used.
            if (((AuditStorageUnit.TAuditStorageUnit)(this.FAppStorageUnit)).CountrySpecific.GetFormHelpId(this.FFormData, this.GetType().Name, 0, out subStyle)) {
                return subStyle;
            }
            else {
                // Fallback help id used when no country-specific one is found.
                return "EvaluationOfAchievedAudit_MONITOR";
            }
        }
        
        string AuditMvViewUnit.IAuditViewGui.GetHelpId() {
            return this.GetHelpId();
        }
        
        /// <summary>
        /// Rebuilds the grid model named by Id from the report comments of the three stages. Every
        /// existing row is first marked for deletion, AddFormComments clears the mark on each row
        /// it adds or finds again, and the rows still marked are deleted at the end. An Id that
        /// matches none of the three names leaves gridMd null.
        /// </summary>
        internal void FillEndless(string Id, MvModelUnit.ModelNode FormMd, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool Reset) {
            EndlessFillContext context = new EndlessFillContext();
            context.FormMd = FormMd;
            context.Id = Id;
            // The pushed cursor is popped in the finally block, so it is restored even when the
            // fill throws.
            ScreenCursorStackUnit.TScreenCursorStack.PushScreenCursor(((Elrevia.Vcl.TCursor)(-11)));
            try {
                // Focus always goes to the main checklist grid, whichever grid is being filled.
                this.CheckListMvEndless.SetFocus();
                MvModelUnit.TGridMd gridMd = null;
                if ((context.Id == "followup-endless")) {
                    gridMd = ((MvModelUnit.TGridMd)(context.FormMd.FindModel("followup-endless", false)));
                }
                else {
                    if ((context.Id == "followup-endless-managment")) {
                        gridMd = ((MvModelUnit.TGridMd)(context.FormMd.FindModel("followup-endless-managment", false)));
                    }
                    else {
                        if ((context.Id == "followup-endless-modified")) {
                            gridMd = ((MvModelUnit.TGridMd)(context.FormMd.FindModel("followup-endless-modified", false)));
                        }
                    }
                }
                // With Reset, the grid starts empty, so DeleteLine gets length 0 and every comment
                // becomes a new row.
                if (Reset) {
                    gridMd.DeleteAllRows();
                }
                int lineIdx;
                lineIdx = 0;
                // One flag per existing row, all set to true: any row that no comment claims
                // during the walk is deleted afterwards.
                System.Array.Resize(ref context.DeleteLine, gridMd.RowCount());
                {
                    int i;
                    i = 0;
                    int stop = (gridMd.RowCount() - 1);
                    if ((i <= stop)) {
                        do {
                            context.DeleteLine[i] = true;
                            i = (i + 1);
                        }
                        while ((i <= stop));
                    }
                }
                MvNavigationTreeUnit.TItemMd md;
                // Each stage item is looked up in the tree model by its converted stage name, and
                // the page name passed beside it becomes the first part of each row caption.
                md = MvNavigationTreeUnit.TItemMd.FindProgramOrStageItemFromText(((AuditStorageUnit.TAuditStorageUnit)(this.FAppStorageUnit)).GetTreeModel(true), NavigationViewTypesUnit.TNavigationViewTypesConverter.ConvertToStr(NavigationViewTypesUnit.TActiveStage.asPlane));
                // lineIdx is shared by ref across the three calls, so planning rows come first,
                // then execution rows, then conclusion rows, in the order the walk produces them.
                AddFormComments(ref context, this, "Planlægning", md, ref lineIdx);
                md = MvNavigationTreeUnit.TItemMd.FindProgramOrStageItemFromText(((AuditStorageUnit.TAuditStorageUnit)(this.FAppStorageUnit)).GetTreeModel(true), NavigationViewTypesUnit.TNavigationViewTypesConverter.ConvertToStr(NavigationViewTypesUnit.TActiveStage.asExamening));
                AddFormComments(ref context, this, "Udførelse", md, ref lineIdx);
                md = MvNavigationTreeUnit.TItemMd.FindProgramOrStageItemFromText(((AuditStorageUnit.TAuditStorageUnit)(this.FAppStorageUnit)).GetTreeModel(true), NavigationViewTypesUnit.TNavigationViewTypesConverter.ConvertToStr(NavigationViewTypesUnit.TActiveStage.asConclusion));
                AddFormComments(ref context, this, "Konklusion", md, ref lineIdx);
                // Deletes from the last row up, so deleting one row never shifts a row still to be
                // checked; the rows from lineIdx on are the ones still marked.
                if ((gridMd.RowCount() > 0)) {
                    {
                        int i;
                        i = (gridMd.RowCount() - 1);
                        int stop = 0;
                        if ((i >= stop)) {
                            do {
                                if (context.DeleteLine[i]) {
                                    gridMd.DeleteRow(i);
                                }
                                i = (i - 1);
                            }
                            while ((i >= stop));
                        }
                    }
                }
                // Reset so the next fill starts its count from the grid's own row count.
                this.FRowInc = 0;
            }
            finally {
                ScreenCursorStackUnit.TScreenCursorStack.PopScreenCursor();
            }
        }
        
        /// <summary>
        /// Returns the index of the first row whose column 0 string equals SourceText, with null
        /// treated as an empty string on both sides, or -1 when none matches or the grid has no
        /// rows; FormMd is not used.
        /// </summary>
        internal int TestIfExists(MvModelUnit.ModelNode FormMd, MvModelUnit.TGridMd GridMd, string SourceText) {
            int row;
            int res;
            row = -1;
            {
                res = 0;
                int stop = (GridMd.RowCount() - 1);
                if ((res <= stop)) {
                    do {
                        // Reads column 0 through the column model's values, indexed from 0, not
                        // through the TMvUtil helpers.
                        if (((((MvModelUnit.TStrMd)(((MvModelUnit.TColMd)(GridMd.GetModel(0))).get_Value(res))).Value ?? "") == (SourceText ?? ""))) {
                            row = res;
                            break;
                        }
                        res = (res + 1);
                    }
                    while ((res <= stop));
                }
            }
            return row;
        }
        
        /// <summary>
        /// Writes "UserName date" into column index, at value FActiveRow, of the grid model found
        /// under EndlessId in the view's form model.
        /// </summary>
        internal void ClearedButtonProc(string EndlessId, int index) {
            MvModelUnit.TGridMd md;
            MvModelUnit.ModelNode frm;
            Elrevia.Delphi.TDateTime date;
            frm = this.FollowUpCheckListView.GetModel("");
            md = ((MvModelUnit.TGridMd)(frm.FindModel(EndlessId, false)));
            date = Elrevia.Vcl.Units.DateUtils.Today();
            // The stamp is written only when that column holds at least one value, so an empty
            // grid is left untouched.
            if ((((MvModelUnit.TColMd)(md.GetModel(index))).ModelCount() > 0)) {
                ((MvModelUnit.TStrMd)(((MvModelUnit.TColMd)(md.GetModel(index))).get_Value(this.FActiveRow))).Value = (CyveviaSystemTypes.TMEPGlobal.GetInstance().UserName + (" " 
                            + Elrevia.Vcl.Units.SysUtils.DateToStr(date)));
            }
        }
        
        /// <summary>
        /// Enables the modification button only while the combo box's current item is
        /// "Modifikationer".
        /// </summary>
        internal void EnableDisabe_ModifyedText_Button() {
            string status2;
            if (((this.FActiveRow + 1) != -1)) {
                // Reads the item text at the combo box's ItemIndex rather than the grid model's
                // value.
                status2 = this.ModifyedOption_StrMvComboBox.Items.get_Strings(this.ModifyedOption_StrMvComboBox.ItemIndex);
                this.ModifyedText_Button.Enabled = (status2 == "Modifikationer");
            }
        }
        
        /// <summary>
        /// The combo box can be used only when the modification handler has both models and a row
        /// is set; the button then follows the selected row's col-status2 value.
        /// </summary>
        internal void EnableDisabe_ModifyedTextFrModel_Button() {
            bool isCommentsFormMd;
            string status2;
            isCommentsFormMd = ((ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetBaseModel(this.FAppStorageUnit) != null) 
                        && (ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetListBaseModel(this.FAppStorageUnit) != null));
            if ((isCommentsFormMd && ((this.FActiveRow + 1) != -1))) {
                this.ModifyedOption_StrMvComboBox.Enabled = true;
                MvModelUnit.TGridMd md = ((MvModelUnit.TGridMd)(this.FollowUpCheckListView.GetModel("followup-endless-modified")));
                // When the modified grid model is missing, the combo box is enabled but the button
                // keeps its previous state.
                if ((md != null)) {
                    status2 = MvUtilsUnit.TMvUtil.GetGridCellStrValue(md, "col-status2", (this.FActiveRow + 1));
                    this.ModifyedText_Button.Enabled = (status2 == "Modifikationer");
                }
            }
            else {
                // Without the handler models or a row, both controls are disabled.
                this.ModifyedText_Button.Enabled = false;
                this.ModifyedOption_StrMvComboBox.Enabled = false;
            }
        }
        
        /// <summary>
        /// Stamps the selected row of the modified grid's col-clear cell with the user name and
        /// today's date.
        /// </summary>
        internal void ClearedButtonProcModifyed() {
            MvModelUnit.TGridMd md;
            MvModelUnit.ModelNode frm;
            string str;
            Elrevia.Delphi.TDateTime date;
            frm = this.FollowUpCheckListView.GetModel("");
            md = ((MvModelUnit.TGridMd)(frm.FindModel("followup-endless-modified", false)));
            date = Elrevia.Vcl.Units.DateUtils.Today();
            if (((this.FActiveRow + 1) 
                        != -1)) {
                str = (CyveviaSystemTypes.TMEPGlobal.GetInstance().UserName 
                            + (" " 
                            + Elrevia.Vcl.Units.SysUtils.DateToStr(date)));
                // Uses the TMvUtil helper with FActiveRow + 1, unlike ClearedButtonProc, which
                // indexes the column value with FActiveRow.
                MvUtilsUnit.TMvUtil.SetGridCell(md, "col-clear", (this.FActiveRow + 1), str);
            }
        }
        
        /// <summary>
        /// Same stamp as ClearedButtonProcModifyed, written to the col-clear cell of the management
        /// grid model.
        /// </summary>
        internal void ClearedButtonManagment() {
            MvModelUnit.TGridMd md;
            MvModelUnit.ModelNode frm;
            string str;
            Elrevia.Delphi.TDateTime date;
            frm = this.FollowUpCheckListView.GetModel("");
            md = ((MvModelUnit.TGridMd)(frm.FindModel("followup-endless-managment", false)));
            date = Elrevia.Vcl.Units.DateUtils.Today();
            if (((this.FActiveRow + 1) 
                        != -1)) {
                str = (CyveviaSystemTypes.TMEPGlobal.GetInstance().UserName 
                            + (" " 
                            + Elrevia.Vcl.Units.SysUtils.DateToStr(date)));
                MvUtilsUnit.TMvUtil.SetGridCell(md, "col-clear", (this.FActiveRow + 1), str);
            }
        }
        
        /// <summary>
        /// Appends last year's text from aAddress to aMemo; nothing changes when the previous-year
        /// model or its text cannot be found or the text is empty.
        /// </summary>
        public void GetLastYearMemoText(MvModelViewControlsUnit.TMvMemo aMemo, string aAddress) {
            MvModelUnit.ModelNode aModelMd;
            string v;
            // Loads the follow-up checklist model under "/root/years[1]/" with this form's Id
            // through the model factory.
            aModelMd = MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.GetFollowUpCheckListModel(MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance, this.FAppStorageUnit, "/root/years[1]/", this.FFormData.Id);
            if ((aModelMd != null)) {
                aModelMd = aModelMd.GetModelWithAddress(aAddress);
                if ((aModelMd != null)) {
                    v = ((MvModelUnit.TStrMd)(aModelMd)).Value;
                }
                else {
                    v = "";
                }
                // An address that is missing gives an empty v, so the memo is left as it is.
                if (!string.IsNullOrEmpty(v)) {
                    aMemo.SetFocus();
                    // The memo gets focus first, and AddTextToMemoText merges the old text into
                    // its current text instead of replacing it.
                    aMemo.Text = AuditBasicUnit.TAuditBasic.AddTextToMemoText(aMemo.Text, v);
                }
            }
        }
        
        /// <summary>
        /// Runs the class constructor of the unit's static class before the frame type is first
        /// used, so its static setup has already happened.
        /// </summary>
        static TFollowUpCheckListFrame() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvFollowUpCheckListDocumentViewUnit.Units.MvFollowUpCheckListDocumentViewUnit).TypeHandle);
        }
        
        /// <summary>
        /// Controls are created only after the base frame constructor has run with the given owner.
        /// </summary>
        public TFollowUpCheckListFrame(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
            CreateControls();
        }

        /// <summary>
        /// Depth-first walk from Md: for a visible form item, each report comment becomes a row
        /// with caption "PageName. form caption, comment header" in column 0 and the comment text
        /// in column 1. A row whose caption already exists is updated and moved instead of added.
        /// Rows are placed at LineIdx in walk order, and their DeleteLine flags are cleared.
        /// Example: a grid holding A and B that gets B then C ends as B, C, A with flags [false,
        /// false, true], so FillEndless deletes A.
        /// </summary>
        private static void AddFormComments([System.Runtime.InteropServices.In] ref EndlessFillContext context, [System.Runtime.InteropServices.In] TFollowUpCheckListFrame Self, string PageName, MvNavigationTreeUnit.TItemMd Md, ref int LineIdx) {
            MvModelUnit.TGridMd grid = null;
            int i;
            int i1;
            AuditReportGeneratorUnit.TReportGeneratorData data;
            int row;
            MvModelUnit.ModelNode model;
            AuditReportGeneratorUnit.TReportGeneratorSettings Settings = new AuditReportGeneratorUnit.TReportGeneratorSettings();
            AuditReportGeneratorUnit.TReportGeneratorComment comment;
            string caption;
            string text;
            // A form item with an empty caption stops the walk here, so none of its child items
            // are visited either.
            if ((Md is MvNavigationTreeUnit.TMvFormItemMd)) {
                text = ((MvNavigationTreeUnit.TMvFormItemMd)(Md)).Caption;
                if (string.IsNullOrEmpty(text)) {
                    return;
                }
            }
            // Only visible form items produce rows; other items are passed over, but their
            // children are still visited below.
            if ((((Md is MvNavigationTreeUnit.TMvFormItemMd) 
                        && Md.GetVisible(Self.FAppStorageUnit)) 
                        != false)) {
                
                // The grid and the report status filter depend on which grid is being filled:
                // comments for the management letter, for the board letter or for modification.
                if ((context.Id == "followup-endless")) {
                    
                    grid = ((MvModelUnit.TGridMd)(context.FormMd.FindModel("followup-endless", false)));
                    Settings.Statuses = AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM;
                }
                else {
                    
                    if ((context.Id == "followup-endless-managment")) {
                        grid = ((MvModelUnit.TGridMd)(context.FormMd.FindModel("followup-endless-managment", false)));
                        Settings.Statuses = AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard;
                    }
                    else {
                        if ((context.Id == "followup-endless-modified")) {
                            grid = ((MvModelUnit.TGridMd)(context.FormMd.FindModel("followup-endless-modified", false)));
                            Settings.Statuses = AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified;
                        }
                    }
                }
                // The grid is counted again for each form item; rows added further on keep it
                // equal to the row count, so it is the index of each newly added row.
                Self.FRowInc = grid.RowCount();
                model = ((AuditStorageUnit.TAuditStorageUnit)(Self.FAppStorageUnit)).ModelManager.GetModelWithAddress(((MvNavigationTreeUnit.TMvFormItemMd)(Md)).GetMvAddress());
                // Items whose address leads to no audit form model add no rows.
                if (((model != null) 
                            && (model is AuditFormMdUnit.TAuditFormMd))) {
                    
                    data = ((AuditFormMdUnit.TAuditFormMd)(model)).GenerateReport(Settings);
                    if ((data != null)) {
                        // Rows come from Comments only; an item with risks but no comments passes
                        // this test but adds nothing.
                        if (((data.Comments.Count > 0) 
                                    || (data.Risks.Count > 0))) {
                            data.Header = ((MvNavigationTreeUnit.TMvFormItemMd)(Md)).Caption;
                            {
                                i = 0;
                                int stop = (data.Comments.Count - 1);
                                if ((i <= stop)) {
                                    do {
                                        
                                        comment = ((AuditReportGeneratorUnit.TReportGeneratorComment)(data.Comments.get_Items(i)));
                                        caption = (PageName + ". " + (data.Header + (", " + comment.Header)));
                                        // Matching is by the whole caption, so a renamed form or
                                        // comment header is treated as a new row, and the old row
                                        // stays marked for deletion.
                                        row = Self.TestIfExists(context.FormMd, grid, caption);
                                        if ((row < 0)) {
                                            // The new row's cells are written at index FRowInc,
                                            // the row count before AddRow.
                                            grid.AddRow();
                                            ((MvModelUnit.TStrMd)(((MvModelUnit.TColMd)(grid.GetModel(0))).get_Value(Self.FRowInc))).Value = caption;
                                            ((MvModelUnit.TStrMd)(((MvModelUnit.TColMd)(grid.GetModel(1))).get_Value(Self.FRowInc))).Value = comment.Text;
                                            // Rows before LineIdx are already placed and unmarked,
                                            // and every row from LineIdx on is still marked.
                                            // Moving a row down to LineIdx therefore shifts only
                                            // marked rows and keeps the flags in line.
                                            if ((LineIdx != Self.FRowInc)) {
                                                grid.Move(Self.FRowInc, LineIdx, false);
                                            }
                                            // Grows DeleteLine by one, so it stays as long as the
                                            // grid after the added row, and shifts the flags from
                                            // LineIdx on down with their rows. The slot at LineIdx
                                            // is cleared right after.
                                            System.Array.Resize(ref context.DeleteLine, (context.DeleteLine.Length + 1));
                                            System.Array.Copy(context.DeleteLine, LineIdx, context.DeleteLine, (LineIdx + 1), (Self.FRowInc - LineIdx));
                                            Self.FRowInc = (Self.FRowInc + 1);
                                        }
                                        else {
                                            ((MvModelUnit.TStrMd)(((MvModelUnit.TColMd)(grid.GetModel(0))).get_Value(row))).Value = caption;
                                            ((MvModelUnit.TStrMd)(((MvModelUnit.TColMd)(grid.GetModel(1))).get_Value(row))).Value = comment.Text;
                                            // A found row always sits at or after LineIdx, since
                                            // earlier rows belong to this fill, so the move only
                                            // pulls it up into place.
                                            if ((LineIdx != row)) {
                                                grid.Move(row, LineIdx, false);
                                            }
                                        }
                                        // Clears the flag of the row just placed so it is kept,
                                        // then moves on to the next slot.
                                        context.DeleteLine[LineIdx] = false;
                                        LineIdx = (LineIdx + 1);
                                        i = (i + 1);
                                    }
                                    while ((i <= stop));
                                }
                            }
                        }
                        else {
                            // Report data with neither comments nor risks is freed here.
                            data.Free();
                        }
                    }
                }
            }
            {
                // Visits every child item with the same context and LineIdx, so the rows follow
                // the tree order of the stage.
                i1 = 0;
                int stop1 = (Md.ModelCount() - 1);
                if ((i1 <= stop1)) {
                    do {
                        AddFormComments(ref context, Self, PageName, ((MvNavigationTreeUnit.TItemMd)(Md.GetModel(i1))), ref LineIdx);
                        i1 = (i1 + 1);
                    }
                    while ((i1 <= stop1));
                }
            }
        }
    }
}
