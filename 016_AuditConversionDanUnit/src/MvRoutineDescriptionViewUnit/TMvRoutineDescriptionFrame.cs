/*
 * Presents one routine description as a frame with two pages. The process page is a stack of
 * panels held in the rows of BottomGridPanel; the action database page has two tree views of WCGW
 * items and their controls. InitGui stores the storage unit and form model and calls Init, which
 * finds the process model, fills post sums, builds a private model tree of three grids and decides
 * panel visibility through the static Is...PanelOn predicates. ReconnectEndless fills those grids
 * from the process model for the endless controls, the trees are rebuilt after every edit, and
 * DoneGui disconnects and frees what InitGui and Init created.
 */
namespace MvRoutineDescriptionViewUnit
{
    using AccountRowModelCollectUnit;
    using AccountUnit;
    using ActionControlFormUnit;
    using ActionControlListFormUnit;
    using ActionWcgwFormUnit;
    using AuditBasicUnit;
    using AuditFormMdUnit;
    using AuditMvViewUnit;
    using AuditStorageUnit;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using BasicFunctionsUnit;
    using BaseAppStorageUnit;
    using ColorStyleUnit;
    using CompDataUnit;
    using DrawVectorImageUnit;
    using MvAuditStepModelsUnit;
    using MvCompanyDescriptionUnit;
    using MvModelUnit;
    using MvModelViewControlsUnit;
    using MvRoutineDescriptionUnit;
    using MvUtilsUnit;
    using MvViewUnit;
    using MvWorkPaperUnit;
    using ScaleUtilsUnit;
    using ReTypes;
    using CYVEVIAMessagesUnit;
    using MvEndlessControlUnit;
    using PostConnectionUnit;
    using RiskFrameUnit;
    using SelectProcessControlsFormUnit;
    using TopPanelFrameUnit;
    using MvMemoEditFormUnit;
    using MvRichEditFormUnit;
    using Math = System.Math;
    using VclMath = Elrevia.Vcl.Units.Math;
    using SysUtils = Elrevia.Vcl.Units.SysUtils;
    using Windows = Elrevia.Vcl.Units.Windows;
    
    [TUnitNameAttribute("MvRoutineDescriptionViewUnit")]
    public partial class TMvRoutineDescriptionFrame : TFrame, IAuditViewGui
    {
        /// <summary>
        /// InitGui points this view at the storage unit's model manager and the form's address;
        /// Init then moves its BaseAddress to the routine description model inside the form, so the
        /// bound memos resolve under that address.
        /// </summary>
        public TView DescriptionModelView;
        public TImageList ImageList;
        public TLabel Label16;
        public TPanel MainTopPanel;
        public TPageControl PageControl;
        public TTabSheet ProcessPageTabSheet;
        public TScrollBox BottomScrollBox;
        public TGridPanel BottomGridPanel;
        public TPanel DescriptionPanel;
        public TShape Shape1;
        public TLabel Label1;
        public TMvMemo DescriptionTextMvMemo;
        public TPanel ApplicationPanel;
        public TMvLabel ApplicationMvLabel;
        public TMvEndless ApplicationMvEndless;
        public TMvCheckBox EffectiveMvCheckBox;
        public TButton GetApplicationConnectedToProcessButton;
        public TPanel PostConnectionsPanel;
        public TShape Shape3;
        public TLabel PostConnectionsLabel;
        public TFloatMvEdit ProcessValueFloatMvEdit;
        public TStrMvEdit PostTextStrMvEdit;
        public TPanel PrevSpecialRiskPanel;
        public TShape Shape14;
        public TLabel SpecialRiskLabel;
        public TRichEdit SpecialRiskRichEdit;
        public TPanel WcgwFromActionListPanel;
        public TMvCheckBox HoldWcgwFromActionlistMvCheckBox;
        public TPanel WcgwPanel;
        public TMvLabel WCGWMvLabel;
        public TMvLabel ClaimsMvLabel;
        public TLabel WcgwLabel;
        public TMvEndless WCGWMvEndless;
        public TMvCheckBox HasControlMvCheckBox;
        public TMvMemo WcgwMvMemo;
        public TPanel InternalControlWithSrFromActionListPanel;
        public TMvCheckBox HoldControlsWithSpecialRiskFromActionlistMvCheckBox;
        public TPanel InternalControlForSrPanel;
        public TLabel InternalControlsWithSpecialRiskLabel;
        public TMvMemo InternalControlsWithSpecialRiskMvMemo;
        public TPanel ShowDetailsPanel;
        public TMvCheckBox ShowDetailsMvCheckBox;
        public TPanel InternalControlForNormalRiskPanel;
        public TMvLabel InternalControlNoSpecialRiskColMvLabel;
        public TMvLabel TypeOfControlNoSpecialRiskMvLabel;
        public TMvEndless InternalControlNoSpecialRiskMvEndless;
        public TPanel WalkThroughPanel;
        public TShape Shape15;
        public TLabel Label29;
        public TMvMemo WalkThroughMvMemo;
        public TPanel TestOfControlsPanel;
        public TShape Shape6;
        public TLabel TestplanICLabel;
        public TMvMemo TestplanICMvMemo;
        public TButton GetTestplanICButton;
        public TPanel ConclusionOfMadeTestsPanel;
        public TShape Shape4;
        public TLabel ConclusionOfTestsLabel;
        public TMvLinkLabel GetPrevYears_Conclusion_MvLinkLabel;
        public TMvMemo ConclusionOfMadeTestsMvMemo;
        public TPanel ConnectObservationPanel;
        public TMvLinkLabel GetPrevYears_Observ_MvLinkLabel;
        public TLabel Label3;
        public TShape Shape2;
        public TMvMemo ObservationsTextMvMemo;
        public TPanel AddToPanel;
        public TMvCheckBox AddToLetterMvCheckBox;
        public TMvCheckBox Print_to_PM_Conclusion_MvCheckBox;
        public TTabSheet ActionDatabaseTabSheet;
        public TScrollBox ActionDatabaseScrollBox;
        public TPanel ActionDatabasePanel;
        public TLabel Label7;
        public TLabel Label2;
        public TTreeView WCGWTreeView;
        public TButton NewControlButton;
        public TButton NewWCGWButton;
        public TTreeView CompanysWcgwTreeView;
        public TButton ChangeButton;
        public TButton ShowCtrlListButton;
        public TButton DeleteWcgwButton;
        public TTabSet TabSet;
        public TMvMemo CtrlsWithSpecialRiskMvMemo;
        public TButton UpdateButton;
        public TShape WcgwShape;
        public TShape InternalControlShape;
        public TMvEndless FillInApplicationMvEndless;
        public TStrMvEdit ApplicationStrMvEdit;
        public TMvCheckBox MvCheckBox2;
        public TFloatMvEdit ProcessValueIBFloatMvEdit;
        public TMvEndless PostSumMvEndless;
        public TMvEndless PostSumMvEndlessGML;
        public TMvCheckBox AddToModifiedMvCheckBox;
        /// <summary>
        /// Ratio M/D from the last ChangeScale, and 1 after InitGui; UpdateSpecialRisk multiplies
        /// its fixed design heights by it, so at 1.25 a height of 95 becomes 119.
        /// </summary>
        internal double FScaleRatio;
        /// <summary>
        /// Font size handed to FillControl when the special risk list is written into
        /// SpecialRiskRichEdit; InitGui sets it to 8.
        /// </summary>
        internal int FFontSizeSpecialRisk;
        /// <summary>
        /// Storage unit and form model are assigned in InitGui and dereferenced without null checks
        /// by many methods, so InitGui has to run before any event handler or update method.
        /// </summary>
        internal TBaseAppStorageUnit FAppStorageUnit = null;
        internal TMvRoutineDescription_Model FFormData = null;
        internal TTopPanel_Frame TopPanel_Frame = null;
        /// <summary>
        /// Set in Init from FFormData.Id and used as the key both to look up FProcessMd and to
        /// create FApplicationManager.
        /// </summary>
        internal string FProcessName = "";
        /// <summary>
        /// Process model holding the WCGW and control lists; found by name in Init and may be null,
        /// which UpdateActionDatabase, UpdateActionDatabaseSelectedList and ReconnectEndless check
        /// before reading it.
        /// </summary>
        internal TProcessMd FProcessMd = null;
        /// <summary>
        /// Owned list of TPostSum objects filled once in Init by FillListWithAllPostSums;
        /// FindSumOfPost searches it and DoneGui frees it.
        /// </summary>
        internal Elrevia.Vcl.TObjectList FPostGridList = null;
        /// <summary>
        /// Separate view for ApplicationMvEndless, bound in Init to the model manager of
        /// FApplicationManager rather than to the private grid tree.
        /// </summary>
        internal TView FApplicationView = null;
        internal IApplicationProcessList FApplicationManager = null;
        /// <summary>
        /// Private model manager and view built by UpdateLists with a /tmp tree of three grids;
        /// PostSumMvEndless, WCGWMvEndless and InternalControlNoSpecialRiskMvEndless are connected
        /// to FVirtualView by ReconnectControls and have to be disconnected before these are freed.
        /// </summary>
        internal TModelManager FVirtualMM = null;
        internal TView FVirtualView = null;
        /// <summary>
        /// Design captions saved by Init before the process captions can overwrite them, so a
        /// routine where IsItProcess is false gets its original texts back.
        /// </summary>
        internal string FSaveValueBefore_IT_Label3Caption = "";
        internal string FSaveValueBefore_IT_ConclusionOfTestsLabelCaption = "";
        internal string FSaveValueBefore_IT_TestplanICLabelCaption = "";
        internal string FSaveValueBefore_IT_Label29Caption = "";
        internal string FSaveValueBefore_IT_ShowDetailsMvCheckBoxCaption = "";
        /// <summary>
        /// Image list used by WCGWTreeView for the on/off icons; starts as a copy of ImageList in
        /// InitGui, is replaced on every ChangeScale and is freed in DoneGui.
        /// </summary>
        internal TImageList FScaledImageList = null;
        /// <summary>
        /// Target height of each BottomGridPanel row, captured in InitVisual and scaled in
        /// ChangeScale; ShowPanel and SetPanelOn restore a row to this value when its panel is
        /// shown. Its 16 slots bound how many rows the grid panel may have, because the copy loops
        /// run to RowCollection.Count.
        /// </summary>
        internal int[] FGridRowSize = new int[16];
        /// <summary>
        /// Both link labels append the text stored for this routine at the given address under
        /// /root/years[1]/ to the matching memo, through GetLastYearMemoText.
        /// </summary>
        public void GetPrevYears_Observ_MvLinkLabelClick(object Sender)
        {
            GetLastYearMemoText(ObservationsTextMvMemo, "observations-last-year");
        }
        public void GetPrevYears_Conclusion_MvLinkLabelClick(object Sender)
        {
            GetLastYearMemoText(ConclusionOfMadeTestsMvMemo, "conclusion-of-tests-last-year");
        }
        /// <summary>
        /// Opens the modal rich-text editor on the special risk text.
        /// </summary>
        public void SpecialRiskRichEditDblClick(object Sender)
        {
            TMvRichEditForm.CreateModal(TMvRichEditForm.MvRichEditFormFactory.SpecialRiskText, SpecialRiskRichEdit);
        }
        /// <summary>
        /// Only column 1 is restyled: when IsItProcess is false its brush gets the disabled colour
        /// before the cell is drawn. The result is always true.
        /// </summary>
        public bool ApplicationMvEndlessSpecialDrawCellEvent(object Sender, int ACol, int ARow, TRect ARect, TGridDrawState AState)
        {
            bool ApplicationMvEndlessSpecialDrawCellEventResult = false;
            ApplicationMvEndlessSpecialDrawCellEventResult = true;
            if (ACol == 1 && !FFormData.IsItProcess())
                (((Sender as TMvEndless))).Canvas.Brush.Color = TColorStyle.GetDisabledColor((TColorStyle.ColorStyleClassRef.DefaultScheme));
            return ApplicationMvEndlessSpecialDrawCellEventResult;
        }
        /// <summary>
        /// Only WCGW nodes can be deleted here, and only after a yes answer. DeleteWcgw removes the
        /// node itself, so the node passed to UpdateActionDatabase is whatever the tree selected
        /// afterwards, and the rebuild tries to reselect the objects behind that node.
        /// </summary>
        public void DeleteWcgwButtonClick(object Sender)
        {
            if ((WCGWTreeView.Selected != null) && (WCGWTreeView.Selected.Data != null))
            {
                object Obj = WCGWTreeView.Selected.Data;
                if (Obj is TWcgwMd)
                    if (TMEPMessages.AskMsg(1419, "Er du sikker på du vil slette den valgte \"hvad kan gå galt\"?", (TAskMsgBtn.aquYesNo)) == (TAskMsgResult.aqrYes))
                    {
                        DeleteWcgw(WCGWTreeView.Selected, (Obj as TWcgwMd));
                        UpdateActionDatabase(WCGWTreeView.Selected);
                        UpdateActionDatabaseSelectedList();
                    }
            }
        }
        /// <summary>
        /// The control list dialog can change the process controls, so both trees are rebuilt
        /// afterwards, keeping the current selection where the same objects still exist.
        /// </summary>
        public void ShowCtrlListButtonClick(object Sender)
        {
            TActionControlListForm.ShowDialog(TActionControlListForm.ListFormHost.ControlList, FAppStorageUnit, FProcessMd);
            UpdateActionDatabase(WCGWTreeView.Selected);
            UpdateActionDatabaseSelectedList();
        }
        /// <summary>
        /// Nodes with data are WCGW or control nodes. A node without data is a test-of-control line
        /// added under a control by UpdateActionDatabase, so editing it opens the dialog for the
        /// parent control. Both trees are rebuilt even when the dialog was cancelled.
        /// </summary>
        public void ChangeButtonClick(object Sender)
        {
            if (WCGWTreeView.Selected != null)
            {
                object Obj = WCGWTreeView.Selected.Data;
                if (Obj != null)
                {
                    if (Obj is TWcgwMd)
                        ChangeWcgw(WCGWTreeView.Selected, (Obj as TWcgwMd));
                    else if (Obj is TCtrlMd)
                        ChangeCtrl(WCGWTreeView.Selected, (Obj as TCtrlMd));
                }
                else
                {
                    if (WCGWTreeView.Selected.Parent != null)
                    {
                        Obj = WCGWTreeView.Selected.Parent.Data;
                        if (Obj is TCtrlMd)
                            ChangeCtrl(WCGWTreeView.Selected, (Obj as TCtrlMd));
                    }
                }

                UpdateActionDatabase(WCGWTreeView.Selected);
                UpdateActionDatabaseSelectedList();
            }
        }
        /// <summary>
        /// Dispatches on the node's data type like ChangeButtonClick; nodes without data are
        /// ignored. Only the summary tree is rebuilt here, as DeleteWcgw already deleted its node
        /// from WCGWTreeView.
        /// </summary>
        public void DeleteButtonClick(object Sender)
        {
            if ((WCGWTreeView.Selected != null) && (WCGWTreeView.Selected.Data != null))
            {
                object Obj = WCGWTreeView.Selected.Data;
                if (Obj is TWcgwMd)
                    DeleteWcgw(WCGWTreeView.Selected, (Obj as TWcgwMd));
                else if (Obj is TCtrlMd)
                    DeleteCtrl(WCGWTreeView.Selected, (Obj as TCtrlMd));
                UpdateActionDatabaseSelectedList();
            }
        }
        public void HoldControlsWithSpecialRiskFromActionlistMvCheckBoxClick(object Sender)
        {
            HandleHoldControlsWithSpecialRisk();
        }
        /// <summary>
        /// While WcgwPanel is shown, checking the box swaps the free-text memo, its label and shape
        /// for the grid of WCGW items from the action list. Unchecking also clears the special-risk
        /// checkbox, which HandleHoldControlsWithSpecialRisk enables only while this box is
        /// checked. Init calls it with a null Sender to bring the controls in line with the loaded
        /// values.
        /// </summary>
        public void HoldWcgwFromActionlistMvCheckBoxClick(object Sender)
        {
            if (WcgwPanel.Visible)
            {
                WCGWMvEndless.Visible = HoldWcgwFromActionlistMvCheckBox.Checked;
                WcgwLabel.Visible = !HoldWcgwFromActionlistMvCheckBox.Checked;
                WcgwShape.Visible = WcgwLabel.Visible;
                WcgwMvMemo.Visible = !HoldWcgwFromActionlistMvCheckBox.Checked;
            }

            if (!HoldWcgwFromActionlistMvCheckBox.Checked)
                HoldControlsWithSpecialRiskFromActionlistMvCheckBox.Value = false;
            HandleHoldControlsWithSpecialRisk();
        }
        /// <summary>
        /// Same switch as the click handler, but the grid, label and memo are also hidden whenever
        /// IsItProcess holds, whatever the checkbox says; WcgwPanel.Visible and WcgwShape are not
        /// looked at.
        /// </summary>
        public void HoldWcgwFromActionList()
        {
            WCGWMvEndless.Visible = (HoldWcgwFromActionlistMvCheckBox.Checked && !FFormData.IsItProcess());
            WcgwLabel.Visible = !(HoldWcgwFromActionlistMvCheckBox.Checked || FFormData.IsItProcess());
            WcgwMvMemo.Visible = !(HoldWcgwFromActionlistMvCheckBox.Checked || FFormData.IsItProcess());
            if (!HoldWcgwFromActionlistMvCheckBox.Checked)
                HoldControlsWithSpecialRiskFromActionlistMvCheckBox.Value = false;
            HandleHoldControlsWithSpecialRisk();
        }
        /// <summary>
        /// Sender must be a TMemo. The editor works on a copy of the text, opened read-only when
        /// the memo is read-only or disabled, and the memo is only written back when the dialog
        /// returns true.
        /// </summary>
        public void SpecialRiskMemoDblClick(object Sender)
        {
            TMemo m = (Sender as TMemo);
            string s = m.Text;
            if (TMvMemoEditForm.CreateModal(TMvMemoEditForm.MemoEditMode.MemoEditStandard, m.ReadOnly || !m.Enabled, 
                                            ref s))
                m.Text = s;
        }
        /// <summary>
        /// The node icon works as a checkbox: only a click on the icon in an editable tree toggles
        /// anything. GetHitTestInfoAt returns a bit set, so the htOnIcon bit is tested by mask.
        /// </summary>
        public void WCGWTreeViewMouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            if (!WCGWTreeView.ReadOnly)
                if ((WCGWTreeView.GetHitTestInfoAt(X, Y) & (1 << (int)THitTest.htOnIcon)) != 0)
                {
                    TTreeNode Node = WCGWTreeView.GetNodeAt(X, Y);
                    if (Node != null)
                    {
                        // A node without data is a test-of-control line, and its switch is
                        // TestIsOn on the parent control. Top-level nodes are added with a WCGW
                        // object, so a node without data is a child.
                        if (Node.Data == null)
                        {
                            if ((Node.Parent.Data != null) && (Node.Parent.Data is TCtrlMd))
                            {
                                TCtrlMd tmpTCtrlMd = (Node.Parent.Data as TCtrlMd);
                                tmpTCtrlMd.TestIsOn = !tmpTCtrlMd.TestIsOn;
                                SetImageOnNode(Node, (sbyte)((tmpTCtrlMd.TestIsOn ? 1 : 0)));
                                WCGWTreeView.Invalidate();
                                UpdateActionDatabaseSelectedList();
                            }
                        }                        
                        else if (Node.Data is TWcgwMd)
                        {
                            TWcgwMd tmpTWcgwMd = (Node.Data as TWcgwMd);
                            tmpTWcgwMd.IsOn = !tmpTWcgwMd.IsOn;
                            SetImageOnNode(Node, (sbyte)((tmpTWcgwMd.IsOn ? 1 : 0)));
                            WCGWTreeView.Invalidate();
                            UpdateActionDatabaseSelectedList();
                        }
                        else if (Node.Data is TCtrlMd)
                        {
                            // One control can sit under several WCGW nodes, so UpdateVisualFor
                            // updates the text and icon of every node for this control, not just
                            // the clicked one.
                            TCtrlMd tmpTCtrlMd = (Node.Data as TCtrlMd);
                            tmpTCtrlMd.IsOn = !tmpTCtrlMd.IsOn;
                            SetImageOnNode(Node, (sbyte)((tmpTCtrlMd.IsOn ? 1 : 0)));
                            UpdateVisualFor(tmpTCtrlMd);
                            WCGWTreeView.Invalidate();
                            UpdateActionDatabaseSelectedList();
                        }
                    }
                }
        }

        /// <summary>
        /// The dialog builds a test plan text from the process controls, with the special-risk and
        /// show-details flags as options; a confirmed result replaces the memo value rather than
        /// appending to it.
        /// </summary>
        public void GetTestplanICButtonClick(object Sender)
        {
            string txt = "";
            if (TSelectProcessControlsForm.ShowDialog(TSelectProcessControlsForm.SelectProcessControlsFormHost.SelectControlsDefault, FProcessMd, 
                                                     HoldControlsWithSpecialRiskFromActionlistMvCheckBox.Checked, 
                                                     ShowDetailsMvCheckBox.Checked, true, ref txt))
                TestplanICMvMemo.Value = txt;
        }
        /// <summary>
        /// In-place editing is refused; node texts come from the models and are changed through the
        /// WCGW and control dialogs.
        /// </summary>
        public void WCGWTreeViewEditing(object Sender, TTreeNode Node, ref bool AllowEdit)
        {
            AllowEdit = false;
        }
        public void WCGWTreeViewChange(object Sender, TTreeNode Node)
        {
            if ((Node != null) && (!(Node.Data is TWcgwMd)))
            {
                TCtrlMd Md = (Node.Data as TCtrlMd);
            }
        }
        /// <summary>
        /// A new control gets a fresh GUID and default values. When the dialog is confirmed the
        /// model is added to the process control list, otherwise it is freed here.
        /// </summary>
        public void NewControlButtonClick(object Sender)
        {
            TCtrlMd CtrlMd = new TCtrlMd(TAuditBasic.CreateGUID(false), "", true, 
                                         false, TTypeOfControl.tycAutomatisk,
                                         false, "");
            if (TActionControlForm.ShowDialog(TActionControlForm.ActionControlFormHost.ActionControlDefault, FAppStorageUnit, FProcessMd, CtrlMd))
                TMvUtil.AddModel(FAppStorageUnit, FProcessMd.GetCtrlListMd(), CtrlMd);
            else
                CtrlMd.Free();
        }
        /// <summary>
        /// A confirmed WCGW is added to the process WCGW list, the tree is rebuilt, and the last
        /// node is selected and scrolled into view; that is the new WCGW or one of its lines when
        /// AddModel appends at the end. A cancelled model is freed.
        /// </summary>
        public void NewWCGWButtonClick(object Sender)
        {
            TWcgwMd WcgwMd = new TWcgwMd(TAuditBasic.CreateGUID(false), "", true, 
                                         false, "");
            if (TActionWcgwForm.ShowDialog(TActionWcgwForm.ActionWcgwFormHost.ActionWcgwDefault, FAppStorageUnit, FProcessMd, WcgwMd, FProcessMd.PostTypeRef))
            {
                TMvUtil.AddModel(FAppStorageUnit, FProcessMd.GetWcgwListMd(), WcgwMd);
                UpdateActionDatabase(null);
                WCGWTreeView.Selected = WCGWTreeView.Items[WCGWTreeView.Items.Count - 1];
                WCGWTreeView.Selected.MakeVisible();
                UpdateActionDatabaseSelectedList();
            }
            else
                WcgwMd.Free();
        }
        /// <summary>
        /// Tab 0 is always allowed, tab 1 only when IsItProcess is false; for a process, NewTab 1
        /// sets AllowChange false and the page stays. Going back to the process page refills the
        /// grids including the WCGW rows, so edits made in the action database show up there.
        /// </summary>
        public void TabSetChange(object Sender, int NewTab, ref bool AllowChange)
        {
            AllowChange = (NewTab == 0) || !FFormData.IsItProcess();
            if (AllowChange)
                switch (NewTab)
                {
                    case 0:
                        PageControl.ActivePage = ProcessPageTabSheet;
                        ReconnectEndless(true, false);
                        break;
                    case 1: 
                        PageControl.ActivePage = ActionDatabaseTabSheet;
                        UpdateActionDatabase(null);
                        break;
                }
        }
        /// <summary>
        /// The three panels' Visible flags are set before UpdateVisibleParts because that method
        /// keeps these panels shown when already visible and asks its predicates only for hidden
        /// ones. Without the preset, checking the box would not bring back the normal-risk control
        /// panel, whose predicate always returns false.
        /// </summary>
        public void ShowDetailsMvCheckBoxClick(object Sender)
        {
            if (!ShowDetailsMvCheckBox.Checked)
            {
                InternalControlForNormalRiskPanel.Visible = false;
                TestOfControlsPanel.Visible = false;
                ConclusionOfMadeTestsPanel.Visible = false;
                UpdateVisibleParts();
            }
            else
            {
                InternalControlForNormalRiskPanel.Visible = true;
                TestOfControlsPanel.Visible = true;
                ConclusionOfMadeTestsPanel.Visible = true;
                UpdateVisibleParts();
            }
        }
        /// <summary>
        /// Recomputes which applications are connected to the process, then repaints the grid so
        /// the new state is drawn.
        /// </summary>
        public void GetApplicationConnectedToProcessButtonClick(object Sender)
        {
            FApplicationManager.UpdateApplicationConnections();
            ApplicationMvEndless.Invalidate();
        }
        /// <summary>
        /// After confirmation the memo is emptied and ReconnectEndless(false, true) writes it again
        /// from the active special-risk controls, one line per control; the WCGW grid rows are left
        /// as they are.
        /// </summary>
        public void UpdateButtonClick(object Sender)
        {
            if (TMEPMessages.AskMsg(1487, "Er du sikker på, at du vil opdatere feltet? Foretagede ændringer vil blive slettet.", (TAskMsgBtn.aquYesNo)) == (TAskMsgResult.aqrYes))
            {
                CtrlsWithSpecialRiskMvMemo.Value = "";
                ReconnectEndless(false, true);
            }
        }
        /// <summary>
        /// Each panel owns a fixed row of BottomGridPanel, 0 to 14 in screen order; ShowPanel sets
        /// the panel's visibility and gives the row its saved height or 0, and the total height is
        /// recomputed at the end. The predicates are called with a null Self.
        /// </summary>
        internal void UpdateVisibleParts()
        {
            ShowPanel(DescriptionPanel, 0, IsDescriptionPanelOn(null, FAppStorageUnit, FFormData));
            ShowPanel(ApplicationPanel, 1, IsApplicationPanelOn(null, FAppStorageUnit, FFormData));
            ShowPanel(PostConnectionsPanel, 2, IsPostConnectionsPanelOn(null, FAppStorageUnit, FFormData));
            ShowPanel(PrevSpecialRiskPanel, 3, IsPrevSpecialRiskPanelOn(null, FAppStorageUnit, FFormData));
            ShowPanel(WcgwFromActionListPanel, 4, IsWcgwFromActionListPanelOn(null, FAppStorageUnit, FFormData));
            ShowPanel(WcgwPanel, 5, IsWcgwPanelOn(null, FAppStorageUnit, FFormData));
            // Rows 6, 7, 9, 11 and 12 are sticky: a panel that is already visible stays visible
            // and the predicate is only asked while it is hidden. Callers such as Init,
            // UpdateSpecialRisk and ShowDetailsMvCheckBoxClick set Visible first to force them on
            // or off.
            if (!InternalControlWithSrFromActionListPanel.Visible)
                ShowPanel(InternalControlWithSrFromActionListPanel, 6, IsInternalControlWithSrFromActionListPanelOn(null, FAppStorageUnit, FFormData));
            else
                ShowPanel(InternalControlWithSrFromActionListPanel, 6, true);
            if (!InternalControlForSrPanel.Visible)
                ShowPanel(InternalControlForSrPanel, 7, IsInternalControlForSrPanelOn(null, FAppStorageUnit, FFormData));
            else
                ShowPanel(InternalControlForSrPanel, 7, true);
            ShowPanel(ShowDetailsPanel, 8, IsShowDetailsPanelOn(null, FAppStorageUnit, FFormData));
            // For row 9 a visible panel is still hidden when IsItProcess holds, and a hidden one
            // stays hidden because its predicate always returns false.
            if (!InternalControlForNormalRiskPanel.Visible)
                ShowPanel(InternalControlForNormalRiskPanel, 9, IsInternalControlForNormalRiskPanelOn(null, FAppStorageUnit, FFormData));
            else if (FFormData.IsItProcess())
                ShowPanel(InternalControlForNormalRiskPanel, 9, false);
            else
                ShowPanel(InternalControlForNormalRiskPanel, 9, true);
            ShowPanel(WalkThroughPanel, 10, IsWalkThroughPanelOn(null, FAppStorageUnit, FFormData));
            // The test-of-controls row follows the checkbox itself, while the conclusion row below
            // asks its predicate, which reads the stored show-details value.
            if (!TestOfControlsPanel.Visible)
                ShowPanel(TestOfControlsPanel, 11, ShowDetailsMvCheckBox.Checked);
            else
                ShowPanel(TestOfControlsPanel, 11, true);
            if (!ConclusionOfMadeTestsPanel.Visible)
                ShowPanel(ConclusionOfMadeTestsPanel, 12, IsConclusionOfMadeTestsPanelOn(null, FAppStorageUnit, FFormData));
            else
                ShowPanel(ConclusionOfMadeTestsPanel, 12, true);
            ShowPanel(ConnectObservationPanel, 13, IsConnectObservationPanelOn(null, FAppStorageUnit, FFormData));
            ShowPanel(AddToPanel, 14, IsAddToPanelOn(null, FAppStorageUnit, FFormData));
            UpdateGridPanelHeight();
        }
        /// <summary>
        /// Fills SpecialRiskRichEdit with the inherent special risks of the posts connected to this
        /// process, then sizes the panel while it is visible. An empty list gets a placeholder line
        /// and the small layout of 25 and 67 scaled; otherwise 95 and 137 are used and both
        /// special-risk control panels are forced on. At FScaleRatio 1.25 the panel heights come to
        /// 84 and 171.
        /// </summary>
        internal void UpdateSpecialRisk()
        {
            TRisk_Frame.GetRisksByRiskTypeStrList(FAppStorageUnit, TRiskTypes.rtInherentSpecRisk, 
                                                  TMvCompanyDescriptionModel.GetGroupSortedFormList(FAppStorageUnit), FFormData.GetPostsConnectedToProcess(), false, 
                                                  "").FillControl(FAppStorageUnit, SpecialRiskRichEdit, FFontSizeSpecialRisk, false, 
                                                                  false, true, true, false);
            if (PrevSpecialRiskPanel.Visible)
            {
                if (string.IsNullOrEmpty(SpecialRiskRichEdit.Text))
                {
                    SpecialRiskRichEdit.Text = "Der er ikke registreret betydelige risici.";
                    SpecialRiskRichEdit.Height = (int)Math.Round((FScaleRatio*25));
                    PrevSpecialRiskPanel.Height = (int)Math.Round((FScaleRatio*67));
                }
                else
                {
                    SpecialRiskRichEdit.Height = (int)Math.Round((FScaleRatio*95));
                    PrevSpecialRiskPanel.Height = (int)Math.Round((FScaleRatio*137));
                    InternalControlForSrPanel.Visible = true;
                    InternalControlWithSrFromActionListPanel.Visible = true;
                    // UpdateVisibleParts runs after the two panels are made visible, so their
                    // sticky rows keep the saved height.
                    UpdateVisibleParts();
                }
                // The new panel height is stored as the row's saved size too, so later ShowPanel
                // calls for row 3 restore this height and not the design one.
                FGridRowSize[3] = PrevSpecialRiskPanel.Height;
                BottomGridPanel.RowCollection.get_Items(3).Value = FGridRowSize[3];
                SpecialRiskRichEdit.Enabled = !string.IsNullOrEmpty(SysUtils.Trim(SpecialRiskRichEdit.Text));
            }
            // Runs whether or not the panel is visible, so the special-risk memos and checkbox
            // always match the current checkbox state.
            HandleHoldControlsWithSpecialRisk();
        }
        /// <summary>
        /// The endless controls are disconnected first so none of them refers to a view that is
        /// about to be freed. Freeing goes through FreeAndNil on a local object, so the fields end
        /// up null before new instances replace them.
        /// </summary>
        internal void UpdateLists()
        {
            ReconnectControls(null);
            object OldObject = FVirtualView;
            SysUtils.FreeAndNil(ref OldObject);
            FVirtualView = OldObject as TView;
            OldObject = FVirtualMM;
            SysUtils.FreeAndNil(ref OldObject);
            FVirtualMM = OldObject as TModelManager;
            FVirtualMM = new TModelManager(null);
            FVirtualView = new TView(null);
            FVirtualView.ModelManager = FVirtualMM;
            // Builds the /tmp tree with three grids. Column order matters because ReconnectEndless
            // fills cells by column index: sald-grid is post-text, value, valueib; wcgw-grid is
            // guid, wcgw, claim, control; no-special-risk-control-grid is guid, control,
            // type-of-control.
            FVirtualView.BaseAddress = "/tmp";
            FVirtualMM.Model = new ModelNode("tmp");
            ModelNode tmpTGridMd = FVirtualMM.Model.AddModel(new TGridMd("sald-grid"), true);
            TColMd tmpTColMd = new TColMd("post-text", new TStrMd("post-text", ""));
            FVirtualMM.AddModel(tmpTGridMd, tmpTColMd);
            tmpTColMd = new TColMd("value", new TFloatMd("value", ""));
            FVirtualMM.AddModel(tmpTGridMd, tmpTColMd);
            tmpTColMd = new TColMd("valueib", new TFloatMd("valueib", ""));
            FVirtualMM.AddModel(tmpTGridMd, tmpTColMd);
            tmpTGridMd = FVirtualMM.Model.AddModel(new TGridMd("wcgw-grid"), true);
            tmpTColMd = new TColMd("guid", new TStrMd("guid", ""));
            FVirtualMM.AddModel(tmpTGridMd, tmpTColMd);
            tmpTColMd = new TColMd("wcgw", new TStrMd("wcgw", ""));
            FVirtualMM.AddModel(tmpTGridMd, tmpTColMd);
            tmpTColMd = new TColMd("claim", new TStrMd("claim", ""));
            FVirtualMM.AddModel(tmpTGridMd, tmpTColMd);
            tmpTColMd = new TColMd("control", new TBoolMd("control", false, true));
            FVirtualMM.AddModel(tmpTGridMd, tmpTColMd);
            tmpTGridMd = FVirtualMM.Model.AddModel(new TGridMd("no-special-risk-control-grid"), true);
            tmpTColMd = new TColMd("guid", new TStrMd("guid", ""));
            FVirtualMM.AddModel(tmpTGridMd, tmpTColMd);
            tmpTColMd = new TColMd("control", new TStrMd("control", ""));
            FVirtualMM.AddModel(tmpTGridMd, tmpTColMd);
            // The type-of-control column stores no text: its cells call GetTypeOfControl and
            // SetTypeOfControl, which reach the control through the VirtualData that
            // ReconnectEndless sets per row.
            tmpTColMd = new TColMd("type-of-control",
                                   new TStrMd("type-of-control", ""));
            ((tmpTColMd.DefaultValue as TStrMd)).OnVirtualGetData = new TGetStrValueEvent(GetTypeOfControl);
            ((tmpTColMd.DefaultValue as TStrMd)).OnVirtualSetData = new TSetStrValueEvent(SetTypeOfControl);
            FVirtualMM.AddModel(tmpTGridMd, tmpTColMd);
            // The first fill rebuilds every grid, including the WCGW rows.
            ReconnectEndless(true, false);
        }
        /// <summary>
        /// Rebuilds WCGWTreeView as three levels from FProcessMd: WCGW nodes holding their TWcgwMd,
        /// control nodes holding the TCtrlMd found through CtrlRefs, and test-of-control lines
        /// without data. The objects behind LastNode are taken first because the old nodes are
        /// cleared, and the reselection then matches objects, not nodes.
        /// </summary>
        internal void UpdateActionDatabase(TTreeNode LastNode)
        {
            TWcgwMd Wcgw = null;
            TCtrlMd Ctrl = null;
            TCtrlMd CtrlToDo = null;
            TTreeNode Node = null;
            int TopItemIndex;
            // The scroll position is kept as the absolute index of the top item and restored in
            // the finally block only if the new tree still has that many nodes.
            if (WCGWTreeView.TopItem != null)
                TopItemIndex = WCGWTreeView.TopItem.AbsoluteIndex;
            else
                TopItemIndex = 0;
            // Level decides what is remembered. For a WCGW node only Wcgw is set, so that WCGW
            // node is reselected; for a control node Wcgw and Ctrl; for a test line at level 2
            // CtrlToDo too, so the test line under the same control and WCGW is chosen again.
            if (LastNode != null)
                switch (LastNode.Level)
                {
                    case 0: 
                        Wcgw = (LastNode.Data as TWcgwMd);
                        break;
                    case 1: 
                        Wcgw = (LastNode.Parent.Data as TWcgwMd);
                        Ctrl = (LastNode.Data as TCtrlMd);
                        break;
                    case 2: 
                        Wcgw = (LastNode.Parent.Parent.Data as TWcgwMd);
                        Ctrl = (LastNode.Parent.Data as TCtrlMd);
                        CtrlToDo = Ctrl;
                        break;
                }
            WCGWTreeView.Items.BeginUpdate();
            try
            {
                WCGWTreeView.Items.Clear();
                if (FProcessMd != null)
                {
                    TWcgwMd TmpWcgw;
                    TCtrlMd TmpCtrl;
                    string PostStr;
                    TTreeNode WcgwNode;
                    TTreeNode CtrlNode;
                    TTreeNode ToDoNode;
                    for (int WcgwIndex = 0, WcgwLast = FProcessMd.WcgwCount - 1; WcgwIndex <= WcgwLast; WcgwIndex++)
                    {
                        TmpWcgw = FProcessMd.get_Wcgws(WcgwIndex);
                        // Node text is the WCGW text, a space, then the list of post types it
                        // claims, the same format GetWcgwText gives after an edit.
                        PostStr = TAuditStepHandler.GetPostTypeListText(FAppStorageUnit, FProcessMd.PostTypeRef, TmpWcgw.AccountClaimRefs);
                        WcgwNode = WCGWTreeView.Items.AddChildObject(null, TmpWcgw.Text + " " + PostStr, 
                                                                     TmpWcgw);
                        SetImageOnNode(WcgwNode, (sbyte)((TmpWcgw.IsOn ? 1 : 0)));
                        if (object.Equals(Wcgw, TmpWcgw))
                            Node = WcgwNode;                        
                        for (int CtrlIndex = 0, CtrlLast = TmpWcgw.CtrlRefs.Count - 1; CtrlIndex <= CtrlLast; CtrlIndex++)
                        {
                            // References whose control cannot be found are skipped, so no node is
                            // added for them.
                            TmpCtrl = FProcessMd.FindCtrlRef(TmpWcgw.CtrlRefs.get_Strings(CtrlIndex));
                            if (TmpCtrl != null)
                            {
                                CtrlNode = WCGWTreeView.Items.AddChildObject(WcgwNode, TmpCtrl.Text, TmpCtrl);
                                SetImageOnNode(CtrlNode, (sbyte)((TmpCtrl.IsOn ? 1 : 0)));
                                if (object.Equals(Wcgw, TmpWcgw) && object.Equals(Ctrl, TmpCtrl))
                                    Node = CtrlNode;
                                // A test line is only added when the test text is not blank after
                                // trimming; its icon shows the control's TestIsOn.
                                if (!string.IsNullOrEmpty(SysUtils.Trim(TmpCtrl.TestOfControl)))
                                {
                                    ToDoNode = WCGWTreeView.Items.AddChild(CtrlNode, TmpCtrl.TestOfControl);
                                    SetImageOnNode(ToDoNode, (sbyte)((TmpCtrl.TestIsOn ? 1 : 0)));
                                    if (object.Equals(Wcgw, TmpWcgw) && object.Equals(Ctrl, TmpCtrl) && 
                                        object.Equals(CtrlToDo, TmpCtrl))
                                        Node = ToDoNode;
                                }
                            }
                        }
                    }
                }
                // The try/finally makes EndUpdate balance BeginUpdate and restores the scroll
                // position and selection even when a lookup throws.
                WCGWTreeView.FullExpand();
            }
            finally
            {
                if (TopItemIndex < WCGWTreeView.Items.Count)
                    WCGWTreeView.TopItem = WCGWTreeView.Items[TopItemIndex];
                // With no matching object the first node is scrolled into view, if there is one.
                if (Node != null)
                {
                    Node.Selected = true;
                    Node.MakeVisible();
                }
                else
                    if (WCGWTreeView.Items.Count > 0)
                        WCGWTreeView.Items[0].MakeVisible();
                WCGWTreeView.Items.EndUpdate();
            }
            UpdateActionDatabaseSelectedList();
        }
        /// <summary>
        /// Rebuilds CompanysWcgwTreeView as a read-only summary: only WCGWs that are on, under them
        /// only controls that are found and on, and a control's test text only when TestIsOn. Its
        /// nodes carry no data, and it is cleared and filled again on every call, so it keeps no
        /// state of its own.
        /// </summary>
        internal void UpdateActionDatabaseSelectedList()
        {
            CompanysWcgwTreeView.Items.BeginUpdate();
            try
            {
                CompanysWcgwTreeView.Items.Clear();
                if (FProcessMd != null)
                {
                    TCtrlMd Ctrl;
                    TWcgwMd Wcgw;
                    string PostStr;
                    TTreeNode WcgwNode;
                    TTreeNode CtrlNode;
                    for (int WcgwIndex = 0, WcgwLast = FProcessMd.WcgwCount - 1; WcgwIndex <= WcgwLast; WcgwIndex++)
                    {
                        Wcgw = FProcessMd.get_Wcgws(WcgwIndex);
                        if (Wcgw.IsOn)
                        {
                            PostStr = TAuditStepHandler.GetPostTypeListText(FAppStorageUnit, FProcessMd.PostTypeRef, Wcgw.AccountClaimRefs);
                            WcgwNode = CompanysWcgwTreeView.Items.AddChild(null, Wcgw.Text + " " + PostStr);
                            for (int CtrlIndex = 0, CtrlLast = Wcgw.CtrlRefs.Count - 1; CtrlIndex <= CtrlLast; CtrlIndex++)
                            {
                                Ctrl = FProcessMd.FindCtrlRef(Wcgw.CtrlRefs.get_Strings(CtrlIndex));
                                if ((Ctrl != null) && Ctrl.IsOn)
                                {
                                    CtrlNode = CompanysWcgwTreeView.Items.AddChild(WcgwNode, Ctrl.Text);
                                    if (Ctrl.TestIsOn)
                                        CompanysWcgwTreeView.Items.AddChild(CtrlNode, Ctrl.TestOfControl);
                                }
                            }
                        }
                    }
                }
                CompanysWcgwTreeView.FullExpand();
            }
            finally
            {
                CompanysWcgwTreeView.Items.EndUpdate();
            }
        }
        /// <summary>
        /// Callers pass the selected node; after a confirmed dialog its text and icon are set again
        /// from the model.
        /// </summary>
        internal void ChangeWcgw(TTreeNode N, TWcgwMd WcgwMd)
        {
            if ((N != null) && (WcgwMd != null))
                if (TActionWcgwForm.ShowDialog(TActionWcgwForm.ActionWcgwFormHost.ActionWcgwDefault, FAppStorageUnit, FProcessMd, 
                                               WcgwMd, FProcessMd.PostTypeRef))
                {
                    WCGWTreeView.Selected.Text = GetWcgwText(WcgwMd);
                    SetImageOnNode(WCGWTreeView.Selected, (sbyte)((WcgwMd.IsOn ? 1 : 0)));
                    WCGWTreeView.Invalidate();
                }
        }
        /// <summary>
        /// A confirmed control dialog only repaints here; the caller rebuilds both trees
        /// afterwards.
        /// </summary>
        internal void ChangeCtrl(TTreeNode N, TCtrlMd CtrlMd)
        {
            if ((N != null) && (CtrlMd != null))
                if (TActionControlForm.ShowDialog(TActionControlForm.ActionControlFormHost.ActionControlDefault, FAppStorageUnit, FProcessMd, 
                                                  CtrlMd))
                    WCGWTreeView.Invalidate();
        }
        /// <summary>
        /// The model is removed from the process WCGW list before the node is deleted; deleting the
        /// node also drops its control and test children from the tree.
        /// </summary>
        internal void DeleteWcgw(TTreeNode N, TWcgwMd WcgwMd)
        {
            if ((N != null) && (WcgwMd != null))
            {
                FProcessMd.GetWcgwListMd().RemoveModel(WcgwMd);
                N.Delete();
            }
        }
        internal void DeleteCtrl(TTreeNode N, TCtrlMd CtrlMd)
        {
        }
        /// <summary>
        /// Walks up to the root, which is a WCGW node, and casts its data; a null node gives null.
        /// </summary>
        internal TWcgwMd GetWcgwFromNode(TTreeNode N)
        {
            TWcgwMd Result = null;
            if (N != null)
            {
                while (N.Parent != null)
                    N = N.Parent;
                Result = (TWcgwMd)N.Data;
            }
            return Result;
        }
        /// <summary>
        /// Test lines at level 2 carry no data, so they are mapped to their parent control; levels
        /// 0 and 1 return their own WCGW or control.
        /// </summary>
        internal ModelNode GetWcgwOrCtrlFromNode(TTreeNode N)
        {
            ModelNode Result = null;
            if (N != null)
            {
                if (N.Level > 1)
                    N = N.Parent;
                Result = (ModelNode)N.Data;
            }
            return Result;
        }
        /// <summary>
        /// Fills the three grids from FProcessMd and the process's post connections, then
        /// reconnects the endless controls. The post grid and the control grid are always cleared
        /// and refilled; the WCGW grid only when UpdateWcgw is true, the special-risk memo only
        /// when UpdateSpecialRisks is true. With no process model no grid is touched, but the
        /// controls are still reconnected.
        /// </summary>
        internal void ReconnectEndless(bool UpdateWcgw, bool UpdateSpecialRisks = false)
        {
            TGridMd Gr;
            TCtrlMd CtrlMd;
            TWcgwMd WcgwMd;
            int Row;
            TStringList ControlList;
            IPostConnections PostCon;
            ModelNode Md = null;
            if (FProcessMd != null)
            {
                Gr = (TGridMd)FVirtualMM.Model.FindModel("sald-grid", false);
                Gr.DeleteAllRows();
                // Row is the index of the next row to fill and goes up by one after each AddRow,
                // so cell writes address the row just added.
                Row = 0;
                // Only post connections marked Checked produce a row.
                PostCon = new TPostConnections(FAppStorageUnit, FFormData.GetPostsConnectedToProcess());
                for (int ConIndex = 0, ConLast = PostCon.PostConnectionCount - 1; ConIndex <= ConLast; ConIndex++)
                {
                    string Post = PostCon[ConIndex].Post;
                    if (PostCon[ConIndex].Checked)
                    {
                        // When LocalLanguage is NOR, posts are converted with ConvertPostToCU
                        // first. A post with no stored sum, or converted to 70 or 25B, is totalled
                        // from its accounts instead of taking the stored sum.
                        if (SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "NOR"))
                        {
                            if ((FindSumOfPost(TBasicFunction.ConvertPostToCU(Post, false)) == 0) ||
                                (TBasicFunction.ConvertPostToCU(Post, false) == "70") ||
                                (TBasicFunction.ConvertPostToCU(Post, false) == "25B"))
                            {
                                IPostAccountList AccountList = ((TAuditStorageUnit)FAppStorageUnit).PostAccountList;
                                ModelNode LocalAuditPostList = TAuditStepHandler.FindAuditPostList(FAppStorageUnit, 1);
                                for (int K = 0, KLast = LocalAuditPostList.ModelCount() - 1; K <= KLast; K++)
                                {
                                    TPostMd LocalPost = (TPostMd)LocalAuditPostList.GetModel(K);
                                    if (LocalPost.Id == TBasicFunction.ConvertPostToCU(Post, false))
                                    {
                                        Md = TAccountRowModelCollect.CreateAccountGridModel(
                                                TAccountRowModelCollect.AccountRowModelClassRef.AccountGrid, 
                                                FAppStorageUnit, GetPostAccountType(LocalPost.Id), LocalPost.Id);

                                        // UB and IB of every account of the post are added and
                                        // rounded, for example 100.4 + 200.3 = 300.7, stored as
                                        // 301; the row is added only when either rounded total is
                                        // not zero.
                                        double UBsum = 0, IBsum = 0;
                                        IAccountList tempAccountList = AccountList.GetAccountList(LocalPost.Id);
                                        if (tempAccountList != null)
                                        {
                                            for (int I = 0, ILast = tempAccountList.GetAccountCount() - 1; I <= ILast; I++)
                                            {
                                                UBsum += tempAccountList.GetAccount(I).GetUB(1);
                                                IBsum += tempAccountList.GetAccount(I).GetIB(1);
                                            }
                                            
                                            UBsum = (double) Math.Round(UBsum);
                                            IBsum = (double) Math.Round(IBsum);
                                            if ((UBsum != 0) || (IBsum != 0))                                            
                                            {
                                                Gr.AddRow();
                                                (((Gr.GetModel(0) as TColMd).get_Value(Row) as TStrMd))
                                                .Value = FindTmpPostStr(TBasicFunction.ConvertPostToCU(Post, false));
                                                ((((Gr.GetModel(1) as TColMd).get_Value(Row)) as TFloatMd)).Value = 
                                                    UBsum;
                                                ((((Gr.GetModel(2) as TColMd).get_Value(Row)) as TFloatMd)).Value = 
                                                    IBsum;
                                                Row++;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if ((FindSumOfPost(TBasicFunction.ConvertPostToCU(Post, false)) != 0) || ((double) Math.Round(((TFloatMd)(Md.GetModelWithAddress("periodstartsum-floatedit"))).Value)) == 0)
                                {
                                    // Other NOR posts take the value column from the stored sum
                                    // and the valueib column from the rounded periodstartsum of an
                                    // account grid model built for the post.
                                    Gr.AddRow();
                                    (((Gr.GetModel(0) as TColMd).get_Value(Row) as TStrMd)).Value = FindTmpPostStr(TBasicFunction.ConvertPostToCU(Post, false));
                                    (((Gr.GetModel(1) as TColMd).get_Value(Row) as TFloatMd)).Value = FindSumOfPost(TBasicFunction.ConvertPostToCU(Post, false));
                                    Md = TAccountRowModelCollect.CreateAccountGridModel(TAccountRowModelCollect.AccountRowModelClassRef.AccountGrid, 
                                                FAppStorageUnit, GetPostAccountType(Post), Post);
                                    (((Gr.GetModel(2) as TColMd).get_Value(Row) as TFloatMd)).Value = 
                                        (double) Math.Round(((TFloatMd)(Md.GetModelWithAddress("periodstartsum-floatedit"))).Value);
                                    Row++;
                                }
                            }
                        }
                        else if (FindSumOfPost(Post) != 0)
                        {
                            // For other languages a post gets a row only when its stored sum is
                            // not zero; valueib again comes from the rounded periodstartsum of the
                            // post's account grid model.
                            Gr.AddRow();
                            (((Gr.GetModel(0) as TColMd).get_Value(Row) as TStrMd)).Value = FindTmpPostStr(Post);
                            (((Gr.GetModel(1) as TColMd).get_Value(Row) as TFloatMd)).Value = FindSumOfPost(Post);
                            Md = TAccountRowModelCollect.CreateAccountGridModel(TAccountRowModelCollect.AccountRowModelClassRef.AccountGrid, 
                                                                                FAppStorageUnit, GetPostAccountType(Post), Post);
                            (((Gr.GetModel(2) as TColMd).get_Value(Row) as TFloatMd)).Value = 
                                (double) Math.Round(((TFloatMd)(Md.GetModelWithAddress("periodstartsum-floatedit"))).Value);
                            Row++;
                        }
                    }
                }
                // ControlList gathers the distinct control references of all WCGWs that are on, in
                // first-seen order; if WCGW A refers to c1 and c2 and B to c2 and c3, the list is
                // c1, c2, c3, so a shared control appears once.
                ControlList = new TStringList();
                try
                {
                    // wcgw
                    Gr = (TGridMd)FVirtualMM.Model.FindModel("wcgw-grid", false);
                    // When UpdateWcgw is false the existing WCGW rows stay, but the loop still
                    // runs to collect ControlList.
                    if (UpdateWcgw)
                    {
                        Gr.DeleteAllRows();
                    }
                    Row = 0;
                    for (int WcgwIndex = 0, WcgwLast = FProcessMd.WcgwCount - 1; WcgwIndex <= WcgwLast; WcgwIndex++)
                    {
                        WcgwMd = FProcessMd.get_Wcgws(WcgwIndex);
                        if (WcgwMd.IsOn)
                        {
                            if (UpdateWcgw)
                            {
                                Gr.AddRow();
                                ((((Gr.GetModel(0) as TColMd).get_Value(Row) as TStrMd)).Value) = WcgwMd.Guid;
                                ((((Gr.GetModel(1) as TColMd).get_Value(Row) as TStrMd)).Value) = WcgwMd.Text;
                                ((((Gr.GetModel(2) as TColMd).get_Value(Row) as TStrMd)).Value) = 
                                    TAuditStepHandler.GetPostTypeListText(FAppStorageUnit, FProcessMd.PostTypeRef,
                                                                           WcgwMd.AccountClaimRefs);
                                (((Gr.GetModel(3) as TColMd).get_Value(Row) as TBoolMd).Value) = FProcessMd.HasWcgwControlsInCompany(WcgwMd);
                            }
                            if (WcgwMd.IsOn)
                            {
                                for (int CtrlIndex = 0, CtrlLast = WcgwMd.CtrlRefs.Count - 1; CtrlIndex <= CtrlLast; CtrlIndex++)
                                {
                                    if (ControlList.IndexOf(WcgwMd.CtrlRefs.get_Strings(CtrlIndex)) == -1)
                                    {
                                        ControlList.Add(WcgwMd.CtrlRefs.get_Strings(CtrlIndex));
                                    }
                                }
                            }
                            Row++;
                        }
                    }
                    // The memo is rebuilt only on request, from the active controls marked
                    // SpecialRisk, one line each holding the control text, a comma and its type of
                    // control.
                    if (UpdateSpecialRisks)
                    {
                        CtrlsWithSpecialRiskMvMemo.Value = "";
                        for (int ControlIndex = 0, ControlLast = ControlList.Count - 1; ControlIndex <= ControlLast; ControlIndex++)
                        {
                            CtrlMd = FProcessMd.FindCtrlRef(ControlList.get_Strings(ControlIndex));
                            if ((CtrlMd != null) && CtrlMd.IsOn && CtrlMd.SpecialRisk)
                            {
                                CtrlsWithSpecialRiskMvMemo.Value = (CtrlsWithSpecialRiskMvMemo.Value + CtrlMd.Text);
                                CtrlsWithSpecialRiskMvMemo.Value = (CtrlsWithSpecialRiskMvMemo.Value + 
                                                                    ", " + 
                                                                    TCtrlMd.TypeOfControlStr(TCtrlMd.CtrlMdFactory.Display,
                                                                                             CtrlMd.TypeOfControl, false));
                                CtrlsWithSpecialRiskMvMemo.Value = (CtrlsWithSpecialRiskMvMemo.Value + "\r\n");
                            }
                        }
                    }
                    // ctrl
                    Gr = (TGridMd)FVirtualMM.Model.FindModel("no-special-risk-control-grid", false);
                    // The control grid lists the active controls without special risk; each type
                    // cell gets its control as VirtualData for the get and set handlers.
                    Gr.DeleteAllRows();
                    Row = 0;
                    for (int ControlIndex = 0, ControlLast = ControlList.Count - 1; ControlIndex <= ControlLast; ControlIndex++)
                    {
                        CtrlMd = FProcessMd.FindCtrlRef(ControlList.get_Strings(ControlIndex));
                        if ((CtrlMd != null) && CtrlMd.IsOn && !CtrlMd.SpecialRisk)
                        {
                            Gr.AddRow();
                            ((((Gr.GetModel(0) as TColMd).get_Value(Row) as TStrMd)).Value) = CtrlMd.Id;
                            ((((Gr.GetModel(1) as TColMd).get_Value(Row) as TStrMd)).Value) = CtrlMd.Text;
                            ((Gr.GetModel(2) as TColMd).get_Value(Row) as TStrMd).VirtualData = CtrlMd;
                            Row++;
                        }
                    }
                }
                finally
                {
                    ControlList.Free();
                }
            }
            // Reconnecting at the end lets the endless controls show the refilled grids.
            ReconnectControls(FVirtualView);
        }
        /// <summary>
        /// Passing null disconnects the three grid controls from any view; they are handled
        /// together because all three read FVirtualView.
        /// </summary>
        internal void ReconnectControls(TView View)
        {
            PostSumMvEndless.ReconnectToView(View);
            WCGWMvEndless.ReconnectToView(View);
            InternalControlNoSpecialRiskMvEndless.ReconnectToView(View);
        }
        /// <summary>
        /// Same text format as the WCGW nodes in UpdateActionDatabase: the WCGW text, a space, then
        /// its post type list.
        /// </summary>
        internal string GetWcgwText(TWcgwMd WcgwMd)
        {
            string PostStr = TAuditStepHandler.GetPostTypeListText(FAppStorageUnit, FProcessMd.PostTypeRef, WcgwMd.AccountClaimRefs);
            return WcgwMd.Text + " " + PostStr;
        }
        internal bool GetWcgwChecked(TBoolMd Md)
        {
            if ((Md != null) && (Md.VirtualData != null))
                return (Md.VirtualData as TCtrlMd).IsOn;
            else
                return false;
        }
        /// <summary>
        /// Switching a WCGW changes which controls are collected, so ReconnectEndless(false, false)
        /// refills the post and control grids while the WCGW rows and the special-risk memo stay as
        /// they are.
        /// </summary>
        internal void SetWcgwChecked(TBoolMd Md, bool Value)
        {
            if ((Md != null) && (Md.VirtualData != null))
            {
                (Md.VirtualData as TWcgwMd).IsOn = Value;
                ReconnectEndless(false, false);
            }
        }
        internal bool GetControlChecked(TBoolMd Md)
        {
            if ((Md != null) && (Md.VirtualData != null))
                return (Md.VirtualData as TWcgwMd).IsOn;
            else
                return false;
        }
        internal void SetControlChecked(TBoolMd Md, bool Value)
        {
            if ((Md != null) && (Md.VirtualData != null))
                (Md.VirtualData as TCtrlMd).IsOn = Value;
        }
        /// <summary>
        /// Getter behind the type-of-control cells; rows without a control give an empty string.
        /// </summary>
        internal string GetTypeOfControl(TStrMd Md)
        {
            if ((Md != null) && (Md.VirtualData != null))
                return TCtrlMd.TypeOfControlStr(TCtrlMd.CtrlMdFactory.Display, (Md.VirtualData as TCtrlMd).TypeOfControl, 
                                                false);
            else
                return "";
        }
        /// <summary>
        /// Parses the display text back into TypeOfControl, writing straight into the control
        /// model.
        /// </summary>
        internal void SetTypeOfControl(TStrMd Md, string Value)
        {
            if ((Md != null) && (Md.VirtualData != null))
                (Md.VirtualData as TCtrlMd).TypeOfControl = TCtrlMd.StrToTypeOfControl(TCtrlMd.CtrlMdFactory.Display, 
                                                                                       Value, false);
        }
        /// <summary>
        /// Normal and selected image get the same index so the on/off icon does not change when a
        /// node is selected.
        /// </summary>
        internal void SetImageOnNode(TTreeNode Node, int ImageIndex)
        {
            Node.SelectedIndex = ImageIndex;
            Node.ImageIndex = ImageIndex;
        }
        /// <summary>
        /// Searches every node because a control appears once under each WCGW that refers to it.
        /// </summary>
        internal void UpdateVisualFor(TCtrlMd CtrlMd)
        {
            for (int I = 0, J = WCGWTreeView.Items.Count - 1; I<= J; I++)
                if (object.Equals(WCGWTreeView.Items[I].Data, CtrlMd))
                {
                    WCGWTreeView.Items[I].Text = CtrlMd.Text;
                    SetImageOnNode(WCGWTreeView.Items[I], (sbyte)((CtrlMd.IsOn ? 1 : 0)));
                }
        }
        /// <summary>
        /// Runs backwards so deleting a node, which also removes its children that follow it, never
        /// shifts the index of a node still to be visited.
        /// </summary>
        internal void DeleteVisualFor(TCtrlMd CtrlMd)
        {
            for (int I = WCGWTreeView.Items.Count - 1; I >= 0; I--)
            {
                if (object.Equals(WCGWTreeView.Items[I].Data, CtrlMd))
                    WCGWTreeView.Items[I].Delete();
            }
        }
        /// <summary>
        /// Returns the text before the first space: Pos is 1-based, so for "1010 Cash" it gives 5
        /// and Substring(0, 4) gives "1010". Without a space, or with a space first, the result is
        /// empty.
        /// </summary>
        internal string FilterPost(string PostTextStr)
        {
            int I;
            string Result = "";
            I = Elrevia.Delphi.Units.System.Pos(" ", PostTextStr);
            if (I > 0)
                Result = PostTextStr.Substring(0, I - 1);
            return Result;
        }
        /// <summary>
        /// Case-insensitive linear search of FPostGridList, which must hold TPostSum items; the
        /// first match wins and a missing post gives 0, the same as a zero sum.
        /// </summary>
        internal double FindSumOfPost(string PostStr)
        {
            double Result = 0;
            for (int PostIndex = 0, PostLast = FPostGridList.Count - 1; PostIndex <= PostLast; PostIndex++)
                if (SysUtils.AnsiSameText((FPostGridList.get_Items(PostIndex) as TPostSum).Post, PostStr))
                {
                    Result = (FPostGridList.get_Items(PostIndex) as TPostSum).Sum;
                    break;
                }
            return Result;
        }
        /// <summary>
        /// Label for a post row: the post id, a space and the post name.
        /// </summary>
        internal string FindTmpPostStr(string Post)
        {
            string Result = "";
            Result = Post + " " + TAccountConnections.GetPostNameFromPost(FAppStorageUnit, Post);
            return Result;
        }
        /// <summary>
        /// Derives the special-risk controls from IsItProcess and the two hold checkboxes. When
        /// IsItProcess holds, every one of them is hidden. Otherwise the hold checkbox is enabled
        /// only while the WCGW hold box is checked; when it is checked, CtrlsWithSpecialRiskMvMemo
        /// and UpdateButton are shown and the free-text memo is hidden, and when it is unchecked
        /// the free-text memo is shown and editable instead.
        /// </summary>
        internal void HandleHoldControlsWithSpecialRisk()
        {
            HoldControlsWithSpecialRiskFromActionlistMvCheckBox.Visible = !FFormData.IsItProcess();
            HoldControlsWithSpecialRiskFromActionlistMvCheckBox.Enabled = (!FFormData.IsItProcess() && HoldWcgwFromActionlistMvCheckBox.Checked);
            CtrlsWithSpecialRiskMvMemo.Enabled = !(FFormData.IsItProcess() || !HoldControlsWithSpecialRiskFromActionlistMvCheckBox.Checked);
            CtrlsWithSpecialRiskMvMemo.Visible = !(FFormData.IsItProcess() || !HoldControlsWithSpecialRiskFromActionlistMvCheckBox.Checked);
            UpdateButton.Visible = !(FFormData.IsItProcess() || !HoldControlsWithSpecialRiskFromActionlistMvCheckBox.Checked);
            InternalControlsWithSpecialRiskMvMemo.Visible = !(FFormData.IsItProcess() 
                                                              || HoldControlsWithSpecialRiskFromActionlistMvCheckBox.Checked);
            InternalControlsWithSpecialRiskMvMemo.Enabled = !(!InternalControlsWithSpecialRiskMvMemo.Visible 
                                                             || HoldControlsWithSpecialRiskFromActionlistMvCheckBox.Checked);
            InternalControlsWithSpecialRiskLabel.Visible = !FFormData.IsItProcess();
        }
        /// <summary>
        /// Looks up the routine with the same Id under /root/years[1]/ and reads the string model
        /// at aAddress there. Nothing changes when the routine or the address is missing or the
        /// text is empty; otherwise AddTextToMemoText combines it with the memo's current text.
        /// </summary>
        internal void GetLastYearMemoText(TMvMemo aMemo, string aAddress)
        {
            ModelNode Md = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(
                        TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, FAppStorageUnit, 
                        "/root/years[1]/", FFormData.Id);
            if (Md != null)
            {
                Md = Md.GetModelWithAddress(aAddress);
                string Value;
                if (Md != null)
                    Value = ((TStrMd)Md).Value;
                else
                    Value = "";
                if (!string.IsNullOrEmpty(Value))
                {
                    aMemo.SetFocus();
                    aMemo.Text = TAuditBasic.AddTextToMemoText(aMemo.Text, Value);
                }
            }
        }
        /// <summary>
        /// Depends on InitGui having set the storage unit, form model and post list, and its order
        /// matters: the process model is found first, captions are saved before they can be
        /// replaced, InitVisual reads the row heights before any row is collapsed, and the grids
        /// exist before panel visibility and the special-risk text are worked out.
        /// </summary>
        internal void Init()
        {
            // When no process model matches the Id, FProcessMd stays null and the grids and trees
            // stay empty.
            FProcessName = FFormData.Id;
            FProcessMd = TAuditStepHandler.FindAuditProcessModel(FAppStorageUnit, FProcessName, 
                                                                 1);
            FFormData.FillListWithAllPostSums(FAppStorageUnit, FPostGridList);
            DescriptionModelView.BaseAddress = FFormData.GetRoutineDescriptionModel().GetAddress().GetAsString();
            // The application grid gets its own view, whose model manager belongs to
            // FApplicationManager.
            FApplicationView = new TView(null);
            FApplicationView.BaseAddress = "";
            FApplicationView.ModelManager = null;
            FApplicationManager = new TApplicationManager(FAppStorageUnit, FProcessName, FFormData.IsItProcess());
            FApplicationView.ModelManager = FApplicationManager.ModelManager;
            FSaveValueBefore_IT_Label3Caption = Label3.Caption;
            FSaveValueBefore_IT_ConclusionOfTestsLabelCaption = ConclusionOfTestsLabel.Caption;
            FSaveValueBefore_IT_TestplanICLabelCaption = TestplanICLabel.Caption;
            FSaveValueBefore_IT_Label29Caption = Label29.Caption;
            FSaveValueBefore_IT_ShowDetailsMvCheckBoxCaption = ShowDetailsMvCheckBox.Caption;
            // InitVisual copies the current row heights into FGridRowSize; it has to run before
            // UpdateVisibleParts or InitVisualForLimited set rows to 0, or those zeros would be
            // saved as the row sizes.
            InitVisual();
            // Column addresses are built from the grid's address only when the application manager
            // has a grid.
            if (FApplicationManager.Grid != null)
            {
                ApplicationMvEndless.Address = FApplicationManager.Grid.GetAddress().GetAsString();
                
                ApplicationMvLabel.Address = ApplicationMvEndless.Address + "/application";
                EffectiveMvCheckBox.Address = ApplicationMvEndless.Address + "/effective";
            }
            EffectiveMvCheckBox.Caption = "";
            ApplicationMvEndless.ReconnectToView(FApplicationView);
            GetApplicationConnectedToProcessButton.Enabled = !FFormData.IsItProcess();
            // The observation memo, label and shape are only shown when the routine has a
            // workpaper connection.
            if (FFormData.HasWorkpaperConnection)
            {
                ObservationsTextMvMemo.Visible = true;
                Label3.Visible = true;
                Shape2.Visible = true;
            }
            else
            {
                ObservationsTextMvMemo.Visible = false;
                Label3.Visible = false;
                Shape2.Visible = false;
            }
            UpdateLists();
            PageControl.ActivePage = ProcessPageTabSheet;
            TabSet.TabIndex = 0;
            // The special-risk panels are preset from the current rich edit text so the sticky
            // rows 6 and 7 in UpdateVisibleParts keep them; UpdateSpecialRisk then refills the
            // text and may force them on.
            InternalControlForSrPanel.Visible = !string.IsNullOrEmpty(SysUtils.Trim(SpecialRiskRichEdit.Text));
            InternalControlWithSrFromActionListPanel.Visible = !string.IsNullOrEmpty(SysUtils.Trim(SpecialRiskRichEdit.Text));
            UpdateVisibleParts();
            UpdateSpecialRisk();
            // Editing is split by IsItProcess: the effective checkbox is enabled only for
            // processes, while the post, WCGW, details and test plan controls are only usable when
            // it is false.
            EffectiveMvCheckBox.Enabled = FFormData.IsItProcess();
            PostSumMvEndless.Enabled = !FFormData.IsItProcess();
            PostTextStrMvEdit.Enabled = !FFormData.IsItProcess();
            ProcessValueFloatMvEdit.Enabled = !FFormData.IsItProcess();
            HoldWcgwFromActionlistMvCheckBox.Visible = !FFormData.IsItProcess();
            HoldControlsWithSpecialRiskFromActionlistMvCheckBox.Visible = !FFormData.IsItProcess();
            ShowDetailsMvCheckBox.Visible = !FFormData.IsItProcess();
            GetTestplanICButton.Visible = !FFormData.IsItProcess();
            // Shape6 gets width 537 while the test plan button is visible and otherwise the width
            // of Shape4.
            Shape6.Width = VclMath.IfThen(GetTestplanICButton.Visible, 537, Shape4.Width);
            // Called with a null Sender to sync the WCGW and special-risk controls with the loaded
            // checkbox values.
            HoldWcgwFromActionlistMvCheckBoxClick(null);
            TabSet.Visible = !FFormData.IsItProcess();
            // Processes get their own captions; other routines get back the captions saved above.
            if (FFormData.IsItProcess())
            {
                ShowDetailsMvCheckBox.Caption = "Test af generelle IT-kontroller ska udføres";
                Label29.Caption = "Typer af kontroller";
                TestplanICLabel.Caption = "Test af generelle IT-kontroller";
                ConclusionOfTestsLabel.Caption = "Konklusion på test af generelle IT-kontroller";
                Label3.Caption = "Konklusion på generelle IT-kontroller";
            }
            else
            {
                Label3.Caption = FSaveValueBefore_IT_Label3Caption;
                ConclusionOfTestsLabel.Caption = FSaveValueBefore_IT_ConclusionOfTestsLabelCaption;
                TestplanICLabel.Caption = FSaveValueBefore_IT_TestplanICLabelCaption;
                Label29.Caption = FSaveValueBefore_IT_Label29Caption;
                ShowDetailsMvCheckBox.Caption = FSaveValueBefore_IT_ShowDetailsMvCheckBoxCaption;
            }
            Windows.SendMessage(BottomScrollBox.Handle, 277, Elrevia.Vcl.THandleHelper.op_Implicit(6), 
                                System.IntPtr.Zero);
            ApplicationMvEndless.Invalidate();
            // The documentation level is read from the fundamental data and cast without a check,
            // so that model must exist. For fulllim, fullmin or fullacc the fill-in application
            // grid replaces the connect button; InitVisualForLimited runs in both branches and
            // checks the same values itself.
            TStrMd MaxDocAmount = (TStrMd)TMvUtil.GetModel(FAppStorageUnit, 
                                                    "/root/years[1]/fundamentaldata/documentation-guide/amount-of-doc");
            if ((MaxDocAmount.Value == "fulllim") || (MaxDocAmount.Value == "fullmin") || 
                (MaxDocAmount.Value == "fullacc"))
            {
                InitVisualForLimited();
                FillInApplicationMvEndless.Visible = true;
                GetApplicationConnectedToProcessButton.Visible = false;
            }
            else
            {
                InitVisualForLimited();
                FillInApplicationMvEndless.Visible = false;
            }
            // The special-risk hold is cleared whenever the WCGW hold is off, as in the click
            // handler.
            if (!HoldWcgwFromActionlistMvCheckBox.Checked)
            {
                HoldControlsWithSpecialRiskFromActionlistMvCheckBox.Checked = false;
            }
            
            // With details off, the three detail panels are hidden first, so UpdateVisibleParts
            // asks their predicates instead of keeping them on.
            if(!ShowDetailsMvCheckBox.Checked)
            {
                InternalControlForNormalRiskPanel.Visible = false;
                TestOfControlsPanel.Visible = false;
                ConclusionOfMadeTestsPanel.Visible = false;
                UpdateVisibleParts();
            }
            
        }
        /// <summary>
        /// Saves every BottomGridPanel row height into FGridRowSize, which needs at most 16 rows,
        /// then applies the colour scheme, grid widths and row heights.
        /// </summary>
        internal void InitVisual()
        {
            for (int RowIndex = 0, LastRow = BottomGridPanel.RowCollection.Count - 1; RowIndex <= LastRow; RowIndex++)
                FGridRowSize[RowIndex] = (int)Math.Round(BottomGridPanel.RowCollection.get_Items(RowIndex).Value);
            this.Color = TColorStyle.GetMainPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            BottomScrollBox.Color = this.Color;
            BottomGridPanel.Color = this.Color;
            ActionDatabasePanel.Color = this.Color;
            MainTopPanel.Color = TColorStyle.GetTopPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            SpecialRiskRichEdit.Color = TColorStyle.GetDisabledColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            DescriptionTextMvMemo.Color = TColorStyle.GetMemoColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            ActionDatabasePanel.Color = TColorStyle.GetMainPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            ActionDatabaseScrollBox.Color = TColorStyle.GetMainPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            InitializeMvEndlessControl(ApplicationMvEndless);
            InitializeMvEndlessControl(FillInApplicationMvEndless);
            InitializeMvEndlessControl(PostSumMvEndless);
            InitializeMvEndlessControl(WCGWMvEndless);
            InitializeMvEndlessControl(InternalControlNoSpecialRiskMvEndless);
            // The four grids are sized against the width of SpecialRiskRichEdit; ChangeScale
            // repeats this after scaling.
            ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, ApplicationMvEndless, SpecialRiskRichEdit.Width, 0);
            ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, PostSumMvEndless, SpecialRiskRichEdit.Width, 0);
            ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, WCGWMvEndless, SpecialRiskRichEdit.Width, 0);
            ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, InternalControlNoSpecialRiskMvEndless, SpecialRiskRichEdit.Width, 0);
            WCGWMvEndless.DefaultRowHeight = 17;
            InternalControlNoSpecialRiskMvEndless.DefaultRowHeight = 17;
            PostSumMvEndless.DefaultRowHeight = 18;
            
            // The WCGW and special-risk label, shape and memo are lined up with the grids and with
            // WalkThroughMvMemo's width, since the hold checkboxes switch between memo and grid in
            // the same place.
            PageControl.ActivePage = ProcessPageTabSheet;
            WcgwLabel.Left = 8;
            WcgwShape.Left = WcgwLabel.Left;
            WcgwMvMemo.Left = WCGWMvEndless.Left;
            WcgwMvMemo.Width = WalkThroughMvMemo.Width;
            InternalControlsWithSpecialRiskLabel.Left = 8;
            InternalControlShape.Left = InternalControlsWithSpecialRiskLabel.Left;
            InternalControlsWithSpecialRiskMvMemo.Left = CtrlsWithSpecialRiskMvMemo.Left;
            InternalControlsWithSpecialRiskMvMemo.Width = WalkThroughMvMemo.Width;
            CompanysWcgwTreeView.Color = TColorStyle.GetDisabledColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            // Hints are switched on for these controls only when LocalLanguage is NOR.
            if (SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "NOR"))
            {
                WcgwMvMemo.ShowHint = true;
                WCGWMvEndless.ShowHint = true;
                ConclusionOfMadeTestsMvMemo.ShowHint = true;
                ObservationsTextMvMemo.ShowHint = true;
            }
        }
        /// <summary>
        /// For fulllim, fullmin and fullacc the listed detail panels are collapsed with SetPanelOn
        /// and the bottom panel height is recomputed; a later UpdateVisibleParts decides these rows
        /// from its own predicates again. For fullfull, fullacc, fullmin and fulladd the tab set is
        /// hidden, leaving the action database page out of reach, so fullacc and fullmin get both.
        /// </summary>
        internal void InitVisualForLimited()
        {
            TStrMd MaxDocAmount = (TStrMd)TMvUtil.GetModel(FAppStorageUnit, 
                                                    "/root/years[1]/fundamentaldata/documentation-guide/amount-of-doc");
            if ((MaxDocAmount.Value == "fulllim") || (MaxDocAmount.Value == "fullmin") || 
                (MaxDocAmount.Value == "fullacc"))
            {
                FillInApplicationMvEndless.Left = 16;
                SetPanelOn(PrevSpecialRiskPanel, 3, false);
                SetPanelOn(WcgwPanel, 5, false);
                SetPanelOn(TestOfControlsPanel, 11, false);
                SetPanelOn(ConclusionOfMadeTestsPanel, 12, false);
                SetPanelOn(WalkThroughPanel, 10, false);
                SetPanelOn(InternalControlForNormalRiskPanel, 9, false);
                SetPanelOn(InternalControlForSrPanel, 7, false);
                SetPanelOn(WcgwFromActionListPanel, 4, false);
                SetPanelOn(ShowDetailsPanel, 8, false);
                SetPanelOn(WcgwFromActionListPanel, 4, false);
                SetPanelOn(InternalControlForSrPanel, 7, false);
                UpdateBottomPanelHeight();
            }
            if ((MaxDocAmount.Value == "fullfull") || 
                (MaxDocAmount.Value == "fullacc") || (MaxDocAmount.Value == "fullmin") || 
                (MaxDocAmount.Value == "fulladd"))
                TabSet.Visible = false;
        }
        /// <summary>
        /// The rich edit content is saved as RTF before base.ChangeScale and loaded back
        /// afterwards, so the special risk text survives scaling. FScaleRatio is M/D, for example
        /// 1.25 for 120/96.
        /// </summary>
        protected internal override void ChangeScale(int M, int D)
        {
            TStream MemStream;
            Elrevia.Vcl.TBitmap Bmp;
            int TheWidth;
            int ItemHeight;
            FScaleRatio = M / (double)D;

            MemStream = TScaleUtils.SaveTempRtf(TScaleUtils.ClassHandle.RtfScale, SpecialRiskRichEdit);
            base.ChangeScale(M, D);
            // Saved sizes are scaled with Ceil and the live row values with Math.Round; at 1.25 a
            // saved 67 becomes Ceil(83.75) = 84, and a live row of 137 becomes 171.
            for (int RowIndex = 0, LastRow = BottomGridPanel.RowCollection.Count - 1; RowIndex <= LastRow; RowIndex++)
                FGridRowSize[RowIndex] = (int)Math.Round((double)VclMath.Ceil(FGridRowSize[RowIndex] * FScaleRatio));
            for (int RowIndex = 0, LastRow = BottomGridPanel.RowCollection.Count - 1; RowIndex <= LastRow; RowIndex++)
                BottomGridPanel.RowCollection.get_Items(RowIndex).Value = (int)Math.Round((BottomGridPanel.RowCollection.get_Items(RowIndex).Value * FScaleRatio));
            // The item height 18 is scaled by the ratio, 27 at 1.5, and sent to both tree views
            // through Perform.
            ItemHeight = (int)Math.Round(18 * FScaleRatio);
            CompanysWcgwTreeView.Perform(4379, Elrevia.Vcl.THandleHelper.op_Implicit(ItemHeight), System.IntPtr.Zero);
            WCGWTreeView.Perform(4379, Elrevia.Vcl.THandleHelper.op_Implicit(ItemHeight), System.IntPtr.Zero);
            // The image list is rebuilt at every scale change. The image size is round(14 *
            // ratio), for example 21 at 1.5. Index 0 is the unchecked (off) image and index 1 is the
            // checked (on) image, which matches SetImageOnNode being passed IsOn ? 1 : 0.
            FScaledImageList.Free();
            TheWidth = (int)Math.Round(14 * FScaleRatio);
            FScaledImageList = new TImageList(null);
            FScaledImageList.Width = TheWidth;
            FScaledImageList.Height = TheWidth;
            Bmp = TVectorImage.Draw(TVectorImage.VectorImageClassRef.VectorImageStandard, DrawVectorImageUnit.TImageType.UnCheckedCheckBox, TheWidth);
            FScaledImageList.Add(Bmp, null);
            Bmp.Free();
            Bmp = TVectorImage.Draw(TVectorImage.VectorImageClassRef.VectorImageStandard, DrawVectorImageUnit.TImageType.CheckedCheckBox, TheWidth);
            FScaledImageList.Add(Bmp, null);
            Bmp.Free();
            WCGWTreeView.Images = FScaledImageList;
            // Reloads the RTF saved before scaling and frees its stream, then resizes the grids to
            // the scaled rich edit width.
            TScaleUtils.LoadTempRtfAndFreeStream(TScaleUtils.ClassHandle.RtfScale, SpecialRiskRichEdit, MemStream);
            ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, ApplicationMvEndless, SpecialRiskRichEdit.Width, 0);
            ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, PostSumMvEndless, SpecialRiskRichEdit.Width, 0);
            ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, WCGWMvEndless, SpecialRiskRichEdit.Width, 0);
            ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, InternalControlNoSpecialRiskMvEndless, SpecialRiskRichEdit.Width, 0);
        }
        /// <summary>
        /// Entry point from the host: stores the storage unit and form model, binds
        /// DescriptionModelView, embeds the top panel frame and takes its height, and creates
        /// FPostGridList and FScaledImageList before Init, which fills the post list. The image
        /// list starts as a copy of ImageList.
        /// </summary>
        public void InitGui(Elrevia.Vcl.TWinControl ParentGui, 
                            TBaseAppStorageUnit AppStorageUnit, TAuditFormMd AuditFormMd)
        {
            FScaleRatio = 1;
            FFontSizeSpecialRisk = 8;
            FAppStorageUnit = AppStorageUnit;
            FFormData = (TMvRoutineDescription_Model)AuditFormMd;
            DescriptionModelView.ModelManager = (FAppStorageUnit as TAuditStorageUnit).ModelManager;
            DescriptionModelView.BaseAddress = FFormData.GetAddress().GetAsString();
            TopPanel_Frame = new TTopPanel_Frame(MainTopPanel);
            TopPanel_Frame.Parent = MainTopPanel;
            MainTopPanel.Height = TopPanel_Frame.Init(FAppStorageUnit, FFormData, true);
            TopPanel_Frame.Align = Elrevia.Vcl.TAlign.alClient;
            FPostGridList = new Elrevia.Vcl.TObjectList();
            FScaledImageList = new TImageList(null);
            FScaledImageList.Assign(ImageList);
            Init();
            SelectFirst();            
            // Checkbox captions come from TCompData, and the third checkbox is only shown when
            // TCompData says so.
            TCompData.SetCbCaption(Print_to_PM_Conclusion_MvCheckBox, AddToLetterMvCheckBox, AddToModifiedMvCheckBox);
            AddToModifiedMvCheckBox.Visible = TCompData.GetShowThirdCBAddToModified();
        }
        /// <summary>
        /// Undoes InitGui and Init: every endless control is disconnected before the views and
        /// model managers are freed, and FApplicationView loses its model manager first because
        /// that one comes from FApplicationManager.
        /// </summary>
        public void DoneGui()
        {
            ApplicationMvEndless.ReconnectToView(null);
            if (FApplicationView != null)
            {
                FApplicationView.ModelManager = null;
                FApplicationView.Free();
            }
            ReconnectControls(null);
            FVirtualMM.Free();
            FVirtualView.Free();
            FPostGridList.Free();
            FScaledImageList.Free();
        }
        /// <summary>
        /// The country-specific lookup wins; otherwise the help id is built with Format from
        /// "RoutineDescription" and the form Id.
        /// </summary>
        public string GetHelpId()
        {
            string Result;
            if ((FAppStorageUnit as TAuditStorageUnit).CountrySpecific.GetFormHelpId(FFormData, this.GetType().Name,0, out Result))
                return Result;
            else
                return Elrevia.Vcl.Units.SysUtils.Format("RoutineDescription", new System.Object[]{FFormData.Id});
        }
        /// <summary>
        /// Runs the same risk query as UpdateSpecialRisk without filling a control and reports
        /// whether any inherent special risk exists for the connected posts. The static predicates
        /// only pass Self on, so callers hand in null.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool SpecialRisksExist(FrameClassRef Self, TBaseAppStorageUnit AppStorageUnit, 
                                             TMvRoutineDescriptionModel RoutineFormMd)
        {
            bool Result;
            IFormRiskList RiskList;
            RiskList = TRisk_Frame.GetRisksByRiskTypeStrList(AppStorageUnit, TRiskTypes.rtInherentSpecRisk, 
                                                             TMvCompanyDescriptionModel.GetGroupSortedFormList(AppStorageUnit), RoutineFormMd.GetPostsConnectedToProcess(), 
                                                             false, "");
            Result = RiskList.FormRiskCount > 0;
            return Result;
        }
        /// <summary>
        /// Reads the show-details flag of the routine model, which must contain a show-details
        /// TBoolMd.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool IsShowDetail(FrameClassRef Self, TMvRoutineDescriptionModel RoutineFormMd)
        {
            bool Result;
            Result = ((RoutineFormMd.FindModel("show-details", false) as TBoolMd)).Value == true;
            return Result;
        }
        /// <summary>
        /// Description panel, row 0, is always shown; so are the application, show-details,
        /// walk-through, observation and add-to panels below.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool IsDescriptionPanelOn(FrameClassRef Self, TBaseAppStorageUnit AppStorageUnit, 
                                                TMvRoutineDescriptionModel RoutineFormMd)
        {
            bool Result;
            Result = true;
            return Result;
        }
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool IsApplicationPanelOn(FrameClassRef Self, TBaseAppStorageUnit AppStorageUnit, 
                                                TMvRoutineDescriptionModel RoutineFormMd)
        {
            bool Result;
            Result = true;
            return Result;
        }
        /// <summary>
        /// Post connections, previous special risk and both WCGW panels are hidden when IsItProcess
        /// holds.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool IsPostConnectionsPanelOn(FrameClassRef Self, TBaseAppStorageUnit AppStorageUnit, 
                                                    TMvRoutineDescriptionModel RoutineFormMd)
        {
            bool Result;
            Result = !RoutineFormMd.IsItProcess();
            return Result;
        }
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool IsPrevSpecialRiskPanelOn(FrameClassRef Self, TBaseAppStorageUnit AppStorageUnit, 
                                                    TMvRoutineDescriptionModel RoutineFormMd)
        {
            bool Result;
            Result = !RoutineFormMd.IsItProcess();
            return Result;
        }
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool IsWcgwFromActionListPanelOn(FrameClassRef Self, TBaseAppStorageUnit AppStorageUnit, 
                                                       TMvRoutineDescriptionModel RoutineFormMd)
        {
            bool Result;
            Result = !RoutineFormMd.IsItProcess();
            return Result;
        }
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool IsWcgwPanelOn(FrameClassRef Self, TBaseAppStorageUnit AppStorageUnit, 
                                         TMvRoutineDescriptionModel RoutineFormMd)
        {
            bool Result;
            Result = !RoutineFormMd.IsItProcess();
            return Result;
        }
        /// <summary>
        /// Both special-risk control panels need IsItProcess to be false and at least one special
        /// risk.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool IsInternalControlWithSrFromActionListPanelOn(FrameClassRef Self, 
                                                                        TBaseAppStorageUnit AppStorageUnit, TMvRoutineDescriptionModel RoutineFormMd)
        {
            bool Result;
            Result = !RoutineFormMd.IsItProcess() && SpecialRisksExist(Self, AppStorageUnit, RoutineFormMd);
            return Result;
        }
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool IsInternalControlForSrPanelOn(FrameClassRef Self, TBaseAppStorageUnit AppStorageUnit, 
                                                         TMvRoutineDescriptionModel RoutineFormMd)
        {
            bool Result;
            Result = !RoutineFormMd.IsItProcess() && SpecialRisksExist(Self, AppStorageUnit, RoutineFormMd);
            return Result;
        }
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool IsShowDetailsPanelOn(FrameClassRef Self, TBaseAppStorageUnit AppStorageUnit, 
                                                TMvRoutineDescriptionModel RoutineFormMd)
        {
            bool Result;
            Result = true;
            return Result;
        }
        /// <summary>
        /// Always false, so UpdateVisibleParts only shows row 9 when the panel is already visible,
        /// as set by the show-details handling.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool IsInternalControlForNormalRiskPanelOn(FrameClassRef Self, 
                                                                 TBaseAppStorageUnit AppStorageUnit, TMvRoutineDescriptionModel RoutineFormMd)
        {
            bool Result;
            Result = false;
            return Result;
        }
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool IsWalkThroughPanelOn(FrameClassRef Self, TBaseAppStorageUnit AppStorageUnit, 
                                                TMvRoutineDescriptionModel RoutineFormMd)
        {
            bool Result;
            Result = true;
            return Result;
        }
        /// <summary>
        /// Test and conclusion panels follow the stored show-details flag.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool IsTestOfControlsPanelOn(FrameClassRef Self, TBaseAppStorageUnit AppStorageUnit, 
                                                   TMvRoutineDescriptionModel RoutineFormMd)
        {
            bool Result;
            Result = IsShowDetail(Self, RoutineFormMd);
            return Result;
        }
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool IsConclusionOfMadeTestsPanelOn(FrameClassRef Self, 
                                                          TBaseAppStorageUnit AppStorageUnit, TMvRoutineDescriptionModel RoutineFormMd)
        {
            bool Result;
            Result = IsShowDetail(Self, RoutineFormMd);
            return Result;
        }
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool IsConnectObservationPanelOn(FrameClassRef Self, 
                                                       TBaseAppStorageUnit AppStorageUnit, TMvRoutineDescriptionModel RoutineFormMd)
        {
            bool Result;
            Result = true;
            return Result;
        }
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool IsAddToPanelOn(FrameClassRef Self, TBaseAppStorageUnit AppStorageUnit, 
                                          TMvRoutineDescriptionModel RoutineFormMd)
        {
            bool Result;
            Result = true;
            return Result;
        }
        /// <summary>
        /// Makes the class constructor of the unit type run before this frame type is used.
        /// </summary>
        static TMvRoutineDescriptionFrame()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvRoutineDescriptionViewUnit.Units.MvRoutineDescriptionViewUnit).TypeHandle);
        }
        /// <summary>
        /// Controls exist after construction, but InitGui has to run before the frame shows any
        /// data.
        /// </summary>
        public TMvRoutineDescriptionFrame(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            CreateControls();
        }
        /// <summary>
        /// Sums the current row heights, so rows of 100, 0 and 67 give 167, and uses the sum both
        /// as the grid panel height and as the scroll range, so collapsed rows take no scroll
        /// space.
        /// </summary>
        private void UpdateBottomPanelHeight()
        {
            int TotalHeight = 0;
            for (int RowIndex = 0, LastRow = BottomGridPanel.RowCollection.Count - 1; RowIndex <= LastRow; RowIndex++)
                TotalHeight += (int)Math.Round(BottomGridPanel.RowCollection.get_Items(RowIndex).Value);
            BottomGridPanel.Height = TotalHeight;
            BottomScrollBox.VertScrollBar.Range = TotalHeight;
        }
        /// <summary>
        /// A hidden panel keeps its row but the row height becomes 0, so row indexes stay fixed for
        /// every panel; showing it restores the height saved in FGridRowSize.
        /// </summary>
        private void SetPanelOn(TPanel P, int GridIndex, bool IsOn)
        {
            P.Visible = IsOn;
            if (IsOn)
                BottomGridPanel.RowCollection.get_Items(GridIndex).Value = FGridRowSize[GridIndex];
            else
                BottomGridPanel.RowCollection.get_Items(GridIndex).Value = 0;
        }
        /// <summary>
        /// Applies the default colour scheme to a grid: body, active cell, active row, even and odd
        /// rows, and fixed cells.
        /// </summary>
        private static void InitializeMvEndlessControl(TMvEndless MvEndless)
        {
            MvEndless.Color = TColorStyle.GetMainEndlessColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            MvEndless.ColorActiveCell = TColorStyle.GetEndlessActiveCellColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            MvEndless.ColorActiveRow = TColorStyle.GetEndlessActiveRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            MvEndless.ColorEvenRow = TColorStyle.GetEndlessEvenRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            MvEndless.ColorOddRow = TColorStyle.GetEndlessOddRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            MvEndless.FixedColor = TColorStyle.GetEndlessFixedColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
        }
        /// <summary>
        /// Maps the work paper's post account type to the set type; a type that is neither balance
        /// nor income gives the default value.
        /// </summary>
        private TPostAccountTypeSet GetPostAccountType(string PostId)
        {
            TPostAccountTypeSet Result = default(TPostAccountTypeSet);
            if (TMvWorkPaperModel.GetPostAccountType(TMvWorkPaperModel.MvWorkPaperModelFactory.PostAccountLookup, FAppStorageUnit, PostId) == TPostAccountType.pacBalance)
                Result = TPostAccountTypeSet.pacBalance;
            else if (TMvWorkPaperModel.GetPostAccountType(TMvWorkPaperModel.MvWorkPaperModelFactory.PostAccountLookup, FAppStorageUnit, PostId) == TPostAccountType.pacIncome)
                Result = TPostAccountTypeSet.pacIncome;
            return Result;
        }
        /// <summary>
        /// Called at the end of UpdateVisibleParts so the scroll range follows the rows just shown
        /// or collapsed.
        /// </summary>
        private void UpdateGridPanelHeight()
        {
            int TotalHeight = 0;
            for (int RowIndex = 0, LastRow = BottomGridPanel.RowCollection.Count - 1; RowIndex <= LastRow; RowIndex++)
                TotalHeight += (int)Math.Round(BottomGridPanel.RowCollection.get_Items(RowIndex).Value);
            BottomGridPanel.Height = TotalHeight;
            BottomScrollBox.VertScrollBar.Range = TotalHeight;
        }
        /// <summary>
        /// Called by UpdateVisibleParts with the fixed row index of the panel; the row keeps its
        /// index even when collapsed to 0.
        /// </summary>
        private void ShowPanel(TPanel P, int GridIndex, bool IsOn)
        {
            P.Visible = IsOn;
            if (IsOn)
                BottomGridPanel.RowCollection.get_Items(GridIndex).Value = FGridRowSize[GridIndex];
            else
                BottomGridPanel.RowCollection.get_Items(GridIndex).Value = 0;
        }
    }
}
