/*
 * Shows and edits, for each audit post, its materiality, inherent risk, control risk, combined
 * risk, substantive testing and evaluation memo, alongside detail grids for the selected post.
 * InitGui must run first: it stores the storage unit and form data, calls InitVisual, builds the
 * post grid columns in CreateTemporaryPostModels and then fills rows in CreateTemporaryPostLines,
 * which ends by reselecting the last visited post. Most post-grid columns hold no values of their
 * own; virtual getter and setter callbacks read and write the TPostMd stored in each row's
 * VirtualData, so edits land directly in the post models. Selecting a post row runs
 * PostMvEndlessSelectCell, which sets which editors are enabled and rebuilds the account-claim,
 * inherent-risk-note and what-can-go-wrong grids for that post. The guide dialog behind
 * Button1Click bulk-updates materiality, substantive testing and claim risks from rounded absolute
 * balances collected into two name=value string lists keyed by post id.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit
{
    [Elrevia.Delphi.TUnitName("MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit")]
    public partial class TEvaluationOfMaterialityAndRiskFrame : TFrame, AuditMvViewUnit.IAuditViewGui, AuditMvViewUnit.ILockView
    {
        /// <summary>
        /// Designer-created controls, set up by CreateControls in the constructor. The Ir* and Cr*
        /// menu items each push one inherent or control risk level onto every account claim of the
        /// post in the current grid row.
        /// </summary>
        public TPopupMenu? AccountClaimPopupMenu;
        public TMenuItem? Allinherentrisk1;
        public TMenuItem? IrBlankMenuItem;
        public TMenuItem? IrLowMenuItem;
        public TMenuItem? IrMediumMenuItem;
        public TMenuItem? IrHighMenuItem;
        public TMenuItem? Allcontrolriskto1;
        public TMenuItem? CrBlankMenuItem;
        public TMenuItem? CrLowMenuItem;
        public TMenuItem? CrMediumMenuItem;
        public TMenuItem? CrHighMenuItem;
        public TScrollBox? BottomScrollBox;
        public TPanel? BottomPanel;
        public TScrollBox? ScrollBox1;
        public TLabel? Label2;
        public TShape? Shape1;
        public TShape? Shape2;
        public TLabel? WorkpaperLabel;
        public TLabel? Label1;
        public MvEndlessControlUnit.TMvEndless? PostMvEndless;
        public MvModelViewControlsUnit.TFloatMvEdit? ClosingBalanceFloatMvEdit;
        public MvModelViewControlsUnit.TStrMvComboBox? SubstantiveTestingStrMvComboBox;
        public MvModelViewControlsUnit.TStrMvComboBox? MaterialityStrMvComboBox;
        public MvModelViewControlsUnit.TStrMvComboBox? InherentRiskStrMvComboBox;
        public MvModelViewControlsUnit.TStrMvComboBox? ControlRiskStrMvComboBox;
        public MvModelViewControlsUnit.TStrMvEdit? PostStrMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit? OpeningBalanceFloatMvEdit;
        public TCheckBox? HideRowsWithoutBalanceCheckBox;
        public MvModelViewControlsUnit.TStrMvEdit? CombinedRiskStrMvEdit;
        public MvModelViewControlsUnit.TMvCheckBox? SpecialRiskMvCheckBox;
        public TCheckBox? ShowOnlyEssentialPostsCheckBox;
        public MvModelViewControlsUnit.TMvCheckBox? SetOnlyRisksOnPostWithHighMaterialityMvCheckBox;
        public TButton? Button1;
        public MvModelViewControlsUnit.TFloatMvEdit? LimitForEssentialPostFloatMvEdit;
        public MvModelViewControlsUnit.TMvCheckBox? HideRowsWithoutBalanceMvCheckBox;
        public MvModelViewControlsUnit.TMvCheckBox? ShowOnlyEssentialPostsMvCheckBox;
        public TPanel? PostInfoPanel;
        public TLabel? Label4;
        public TLabel? AccountClaimLabel;
        public TLabel? RoutineDescriptionLabel;
        public TLabel? ALittleExtraScrollLabel;
        public MvModelViewControlsUnit.TMvLinkLabel? CnvMsgMvLinkLabel;
        public MvModelViewControlsUnit.TMvLabel? WCGWMvLabel;
        public MvModelViewControlsUnit.TMvLabel? ClaimsMvLabel;
        public MvModelViewControlsUnit.TMvLabel? InherentRiskMvLabel;
        public MvModelViewControlsUnit.TMvLinkLabel? MvLinkLabel2;
        public MvModelViewControlsUnit.TMvLinkLabel? MvLinkLabel1;
        public MvEndlessControlUnit.TMvEndless? AccountClaimMvEndless;
        public MvModelViewControlsUnit.TStrMvComboBox? ControlRiskOnAccountingClaimStrMvComboBox;
        public MvModelViewControlsUnit.TMvMemo? PostMvMemo;
        public MvModelViewControlsUnit.TMvMemo? AccountClaimMvMemo;
        public MvModelViewControlsUnit.TStrMvComboBox? InherentRiskOnAccountingClaimStrMvComboBox;
        public MvModelViewControlsUnit.TStrMvEdit? AccountClaimTextStrMvEdit;
        public MvEndlessControlUnit.TMvEndless? WCGWMvEndless;
        public MvModelViewControlsUnit.TMvCheckBox? HasControlMvCheckBox;
        public TRichEdit? InternalControlRichEdit;
        public MvEndlessControlUnit.TMvEndless? InherentRiskMvEndless;
        public MvModelViewControlsUnit.TMvCheckBox? InherentRiskSRMvCheckBox;
        public TPanel? MainTopPanel;
        /// <summary>
        /// Bound in InitGui to the storage's shared model manager, with its base address set to the
        /// address of the planning form data.
        /// </summary>
        public MvViewUnit.TView? PlanningModelView;
        public TPopupMenu? RiskPopupMenu;
        public TMenuItem? RestoreCalculation;
        public TRichEdit? WhatCanGoWrongRichEdit;
        public TLabel? WhatCanGoWrong_Label;
        /// <summary>
        /// Scale factor stored by ChangeScale as M / D; for example M = 144 and D = 96 give 1.5.
        /// </summary>
        internal double FScaleRatio;
        /// <summary>
        /// Assigned in InitGui before any other setup; several methods cast it to TAuditStorageUnit
        /// to reach the model manager, the post account list or the country-specific settings.
        /// </summary>
        internal BaseAppStorageUnit.TBaseAppStorageUnit? FAppStorageUnit;
        /// <summary>
        /// The planning form model passed to InitGui; the two filter handlers cast it to
        /// TMvEvalOfMaterialityAndRiskPlanningModel to store the filter flags on it.
        /// </summary>
        internal MvPlanningUnit.TMvPlanningModel? FFormData;
        /// <summary>
        /// Owns the in-memory "posts" grid model. InitGui resets it to null and
        /// CreateTemporaryPostModels creates it; GetStartRow, GetPostFromRow,
        /// PostMvEndlessSelectCell and CreateTemporaryPostLines check it for null before use.
        /// </summary>
        internal MvModelUnit.TModelManager? FPostManager;
        internal MvViewUnit.TView? FPostView;
        /// <summary>
        /// Created on the first UpdateAccountClaimList call and reused afterwards; each call only
        /// replaces the grid model it manages.
        /// </summary>
        internal MvModelUnit.TModelManager? FAccountClaimManager;
        internal MvViewUnit.TView? FAccountClaimView;
        /// <summary>
        /// Created on the first UpdateInherentRisk call and reused; its view gets base address "/"
        /// once, at creation.
        /// </summary>
        internal MvModelUnit.TModelManager? FInherentRiskManager;
        internal MvViewUnit.TView? FInherentRiskView;
        /// <summary>
        /// Created on the first UpdateWcgw call and reused; each call swaps in a fresh "wcgw-grid"
        /// model.
        /// </summary>
        internal MvModelUnit.TModelManager? FWcgwManager;
        internal MvViewUnit.TView? FWcgwView;
        /// <summary>
        /// Created in InitGui inside MainTopPanel; its Init result sets the panel height.
        /// </summary>
        internal TopPanelFrameUnit.TTopPanel_Frame? TopPanel_Frame;

        /// <summary>
        /// Opens the modal rich-text form on the internal control text of the selected post.
        /// </summary>
        public void InternalControlRichEditDblClick(object Sender)
        {
            MvRichEditFormUnit.TMvRichEditForm.CreateModal(MvRichEditFormUnit.TMvRichEditForm.MvRichEditFormFactory.SpecialRiskText, InternalControlRichEdit);
        }

        /// <summary>
        /// Clears one lock flag of the post in the current row, chosen by the current column:
        /// column 5 clears LockInherentRisk, column 6 clears LockControlRisk, any other column
        /// clears nothing but still triggers the repaint and model refresh below.
        /// </summary>
        public void RestoreCalculationClick(object Sender)
        {
            // GetPostFromRow maps the grid row to the 1-based model row and returns null for
            // header rows, empty rows or an unbuilt post grid, in which case nothing happens.
            MvAuditStepModelsUnit.TPostMd? post = GetPostFromRow(PostMvEndless.Row);
            if (post != null)
            {
                if (PostMvEndless.Col == 5)
                    post.LockInherentRisk = false;
                else
                if (PostMvEndless.Col == 6)
                    post.LockControlRisk = false;
                // The repaint lets PostMvEndlessSpecialDrawCellEvent recolour the cell for the
                // changed lock state; ModelChanged makes both risk combo boxes reread their
                // values.
                PostMvEndless.Invalidate();
                InherentRiskStrMvComboBox.ModelChanged();
                ControlRiskStrMvComboBox.ModelChanged();
            }
        }

        /// <summary>
        /// Chooses the brush colour for one post-grid cell before it is painted and returns true
        /// for every cell. Columns 4 and 7 are always painted with the disabled colour. Columns 5
        /// and 6 use the inherent and control risk of the row's post: disabled when there is no
        /// post or when the high-materiality-only option is on and the post is not high, the
        /// locked-calculation colour when the risk is unlocked and above blank, the calculation
        /// colour when it is locked, and the unchanged brush otherwise.
        /// </summary>
        public bool PostMvEndlessSpecialDrawCellEvent(object Sender, int ACol, int ARow, Elrevia.Vcl.TRect ARect, TGridDrawState AState)
        {
            bool result = default;
            MvAuditStepModelsUnit.TPostMd? post;
            result = true;
            // Looked up once per painted cell; may be null for the header row or the placeholder
            // row added when no post passes the filters.
            post = GetPostFromRow(ARow);
            // Other columns fall through with the brush left as the grid set it.
            if (ACol == 4 || ACol == 7)
                (Sender as MvEndlessControlUnit.TMvEndless).Canvas.Brush.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            else
            if (ACol == 5)
            {
                // This test comes first, so a non-high post under the option is painted disabled
                // even when its risk is locked or set; a null post fails it and is caught by the
                // next test.
                if (post != null && SetOnlyRisksOnPostWithHighMaterialityMvCheckBox.Value && post.Materiality != MvAuditStepModelsUnit.TMateriality.mtHigh)
                    (Sender as MvEndlessControlUnit.TMvEndless).Canvas.Brush.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
                else
                if (post == null)
                    (Sender as MvEndlessControlUnit.TMvEndless).Canvas.Brush.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
                else
                if (!post.LockInherentRisk && post.InherentRisk > MvAuditStepModelsUnit.TInherentRisk.irBlank)
                    (Sender as MvEndlessControlUnit.TMvEndless).Canvas.Brush.Color = ColorStyleUnit.TColorStyle.GetCalculationLockedColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
                else
                if (post.LockInherentRisk)
                    (Sender as MvEndlessControlUnit.TMvEndless).Canvas.Brush.Color = ColorStyleUnit.TColorStyle.GetCalculationColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme, (Sender as MvEndlessControlUnit.TMvEndless).Canvas.Brush.Color);
            }
            else
            if (ACol == 6)
                if (post != null && SetOnlyRisksOnPostWithHighMaterialityMvCheckBox.Value && post.Materiality != MvAuditStepModelsUnit.TMateriality.mtHigh)
                    (Sender as MvEndlessControlUnit.TMvEndless).Canvas.Brush.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
                else
                if (post == null)
                    (Sender as MvEndlessControlUnit.TMvEndless).Canvas.Brush.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
                else
                if (!post.LockControlRisk && post.ControlRisk > MvAuditStepModelsUnit.TControlRisk.crBlank)
                    (Sender as MvEndlessControlUnit.TMvEndless).Canvas.Brush.Color = ColorStyleUnit.TColorStyle.GetCalculationLockedColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
                else
                if (post.LockControlRisk)
                    (Sender as MvEndlessControlUnit.TMvEndless).Canvas.Brush.Color = ColorStyleUnit.TColorStyle.GetCalculationColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme, (Sender as MvEndlessControlUnit.TMvEndless).Canvas.Brush.Color);
            // Returned as true on every path; no branch changes it after the assignment above.
            return result;
        }

        /// <summary>
        /// Repaints the post grid after an account-claim control risk changes, so every post cell,
        /// including the risk columns, is drawn again.
        /// </summary>
        public void ControlRiskOnAccountingClaimStrMvComboBoxChange(object Sender)
        {
            PostMvEndless.Invalidate();
        }

        /// <summary>
        /// Repaints the post grid after an account-claim inherent risk changes, in the same way as
        /// the control-risk handler above.
        /// </summary>
        public void InherentRiskOnAccountingClaimStrMvComboBoxChange(object Sender)
        {
            PostMvEndless.Invalidate();
        }

        /// <summary>
        /// Handles selection in the post grid and is also called directly, with column 0, by
        /// SelectStartRow and the high-materiality option handler to force a refresh. With one
        /// fixed row, grid row 1 maps to model row 1 and grid row 3 to model row 3.
        /// </summary>
        public void PostMvEndlessSelectCell(object Sender, int ACol, int ARow, ref bool CanSelect)
        {
            int row = (ARow - PostMvEndless.FixedRows) + 1;
            MvAuditStepModelsUnit.TPostMd? post;
            bool hasRisks;
            bool hasRisksOnAccountingClaim;
            string getPost;
            bool noRisk = default;
            // Rows beyond the post grid's row count are ignored, leaving every editor and detail
            // grid as it was.
            if ((FPostManager != null) && (((MvModelUnit.TGridMd)(FPostManager.Model)).RowCount() >= row))
            {
                // The post id is read through the post view by its 1-based model address, for
                // example "/posts/post[2]" for the second data row.
                getPost = ((MvModelUnit.TStrMd)(FPostView.GetModel("/posts/post[" + Elrevia.Vcl.Units.SysUtils.IntToStr(row) + "]"))).Value;
                post = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(FAppStorageUnit, getPost, 1);
                // Stored on the active storage unit so that SelectStartRow can put the selection
                // back on this post after the rows are rebuilt.
                AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LastVisitedPost = getPost;
                // Both flags come from the post handler by id; PostHasRisks governs materiality
                // and risk editing, while the account-claim flag governs substantive testing.
                hasRisks = MvAuditStepModelsUnit.TPostHandler.PostHasRisks(FAppStorageUnit, getPost);
                hasRisksOnAccountingClaim = MvAuditStepModelsUnit.TPostHandler.PostHasRisksOnAccountClaim(FAppStorageUnit, getPost);
                MaterialityStrMvComboBox.Enabled = hasRisks;
                // Risk editors also require OkToSetRisk, so with the high-materiality-only option
                // on they stay disabled for posts that are not high.
                InherentRiskStrMvComboBox.Enabled = (hasRisks && OkToSetRisk(post));
                ControlRiskStrMvComboBox.Enabled = (hasRisks && OkToSetRisk(post));
                SubstantiveTestingStrMvComboBox.Enabled = hasRisksOnAccountingClaim;
                // The detail panes are rebuilt only when the selected row changes or column 0 is
                // selected on a data row, so moving between columns of one row keeps them as they
                // are.
                if ((PostMvEndless.Row != ARow) || ((ACol == 0) && (row >= 1)))
                {
                    // Points the post memo at the post-memo column of this row, which reads and
                    // writes the post's EvaluationText through GetPostMemo and SetPostMemo.
                    PostMvMemo.Address = "/posts/post-memo[" + Elrevia.Vcl.Units.SysUtils.IntToStr(row) + "]";
                    // Fills InternalControlRichEdit with the routine-description observations for
                    // the post, using the arguments 8 and true.
                    MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionObservations(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, FAppStorageUnit, getPost).FillControl(InternalControlRichEdit, 8, true);
                    // noRisk starts false and is passed by ref; whatever value this call leaves in
                    // it becomes UpdateWcgw's GridEnabled, and false there adds the
                    // what-can-go-wrong rows with empty values.
                    MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionWCGW(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, FAppStorageUnit, ref noRisk, getPost).FillControl(WhatCanGoWrongRichEdit, 8, true);
                    // The three detail grids are rebuilt for the post id in a fixed order: claims,
                    // inherent-risk notes, what-can-go-wrong.
                    UpdateAccountClaimList(getPost);
                    UpdateInherentRisk(getPost);
                    UpdateWcgw(getPost, noRisk);
                }
            }
        }

        /// <summary>
        /// Moves the account-claim memo to the selected claim's memo column when the row changes or
        /// column 0 is chosen. ARow is used as the 1-based model index directly, so grid row 1
        /// addresses "/account-claims/memo[1]"; row 0 is skipped.
        /// </summary>
        public void AccountClaimMvEndlessSelectCell(object Sender, int ACol, int ARow, ref bool CanSelect)
        {
            if ((AccountClaimMvEndless.Row != ARow) || (ACol == 0))
                if (ARow > 0)
                    AccountClaimMvMemo.Address = "/account-claims/memo[" + Elrevia.Vcl.Units.SysUtils.IntToStr(ARow) + "]";
        }

        /// <summary>
        /// Rebuilds the post rows first; CreateTemporaryPostLines reads the check box itself, so it
        /// does not depend on the two stored copies written next.
        /// </summary>
        public void HideRowsWithoutBalanceCheckBoxClick(object Sender)
        {
            CreateTemporaryPostLines();
            // The flag is kept in two places: a unit-level static and the planning model.
            MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.Units.MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.HideRowsWithoutBalance = HideRowsWithoutBalanceMvCheckBox.Checked;
            (FFormData as MvPlanningUnit.TMvEvalOfMaterialityAndRiskPlanningModel).HideRowsWithoutBalance = HideRowsWithoutBalanceMvCheckBox.Checked;
        }

        /// <summary>
        /// Opens the help topic named by the string literal.
        /// </summary>
        public void CnvMsgMvLinkLabelClick(object Sender)
        {
            HelpSystemUnit.THelpSystem.ShowHelp("BedomningVasRisk");
        }

        /// <summary>
        /// Opens the help topic for the link label, named by the string literal.
        /// </summary>
        public void MvLinkLabel1Click(object Sender)
        {
            HelpSystemUnit.THelpSystem.ShowHelp("Rakenskapspastaenden");
        }

        /// <summary>
        /// Returns the post model for a post-grid row, or null when the row is a header, lies
        /// beyond the post grid's row count, or the post grid does not exist yet. With one fixed
        /// row, grid row 2 becomes model row 2; grid row 0 becomes 0 and fails the first test.
        /// </summary>
        public MvAuditStepModelsUnit.TPostMd? GetPostFromRow(int Row)
        {
            MvAuditStepModelsUnit.TPostMd? result = default;
            string post;
            result = null;
            // Converts the grid row to the 1-based model row; the parameter is reused for the
            // converted value.
            Row = (Row - PostMvEndless.FixedRows) + 1;
            if ((Row >= 1) && (FPostManager != null) && (((MvModelUnit.TGridMd)(FPostManager.Model)).RowCount() >= Row))
            {
                post = ((MvModelUnit.TStrMd)(FPostView.GetModel("/posts/post[" + Elrevia.Vcl.Units.SysUtils.IntToStr(Row) + "]"))).Value;
                // The post id found in the row is resolved against the audit post list; the lookup
                // may itself return null, which is passed on.
                result = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(FAppStorageUnit, post, 1);
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the post rows with the current filter, then stores the show-only-essential flag
        /// in the unit-level static and on the planning model; Button1Click also calls it with a
        /// null sender to rebuild after bulk changes.
        /// </summary>
        public void ShowOnlyEssentialPostsCheckBoxClick(object Sender)
        {
            CreateTemporaryPostLines();
            MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.Units.MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.ShowEssentialPost = ShowOnlyEssentialPostsMvCheckBox.Checked;
            (FFormData as MvPlanningUnit.TMvEvalOfMaterialityAndRiskPlanningModel).ShowOnlyEssentialPosts = ShowOnlyEssentialPostsMvCheckBox.Checked;
        }

        /// <summary>
        /// Runs the risk guide dialog and, if it returns true, applies the chosen bulk steps in a
        /// fixed order: materiality above the limit, materiality below it, substantive testing for
        /// low, medium and high materiality, then claim inherent and control risks. The order
        /// matters, because the testing steps and the risk steps under the high-materiality-only
        /// option read the materiality that the earlier steps may just have set.
        /// </summary>
        public void Button1Click(object Sender)
        {
            BalanceSumLists guidanceLists;
            RiskGuideFormUnit.TRiskGuideOptions options = default;
            // options is passed by ref so the dialog can fill in which steps to run and with which
            // values.
            if (RiskGuideFormUnit.TRiskGuideForm.ShowDlg(RiskGuideFormUnit.TRiskGuideForm.RiskGuideFormFactory.Instance, FAppStorageUnit, ref options))
            {
                // Both lists are created before the try block and freed in finally, so an
                // exception in any step still releases them.
                guidanceLists.ClosingBalanceSumList = new TStringList();
                guidanceLists.OpeningBalanceSumList = new TStringList();
                try
                {
                    // Collects the absolute closing and opening balance of every post, keyed by
                    // post id, for the guide steps to read.
                    FillSumListsFromModels(ref guidanceLists, this);
                    if (options.UpdateAllPostAboveLimit)
                        SetMaterialityGuideAbove(ref guidanceLists, this, options.UpdateFromOpeningBalances);
                    if (options.UpdateAllPostBelowLimit)
                        SetMaterialityGuideBelow(ref guidanceLists, this, options.UpdateFromOpeningBalances);
                    if (options.UpdateSubstantiveTestingOnLowMateriality)
                        SetSubstantiveTestingOnLowPosts(this);
                    if (options.UpdateSubstantiveTestingOnMediumMateriality)
                        SetSubstantiveTestingOnPosste(this, MvAuditStepModelsUnit.TMateriality.mtMedium, options.SubstantiveTestingValueOnMediumMateriality);
                    if (options.UpdateSubstantiveTestingOnHighMateriality)
                        SetSubstantiveTestingOnPosste(this, MvAuditStepModelsUnit.TMateriality.mtHigh, options.SubstantiveTestingValueOnHighMateriality);
                    if (options.UpdateInherentRisk)
                        SetInherentRiskGuide(ref guidanceLists, this, options.UpdateIrValue);
                    if (options.UpdateControlRisk)
                        SetControlRiskGuide(ref guidanceLists, this, options.UpdateControlValue);
                }
                finally
                {
                    guidanceLists.OpeningBalanceSumList.Free();
                    guidanceLists.ClosingBalanceSumList.Free();
                }

                // Reuses the show-only-essential handler to rebuild and refilter the post rows
                // after the bulk changes, then repaints the grid.
                ShowOnlyEssentialPostsCheckBoxClick(null);
                PostMvEndless.Refresh();
            }
        }

        /// <summary>
        /// Shows the account-claim grid, its label and its memo; doShow is fixed at true, so the
        /// three controls end up visible each time this runs.
        /// </summary>
        public void UpdateRisksAreSetOnAccountClaim()
        {
            bool doShow = true;
            AccountClaimMvEndless.Visible = doShow;
            AccountClaimLabel.Visible = doShow;
            AccountClaimMvMemo.Visible = doShow;
        }

        /// <summary>
        /// When the high-materiality-only option is switched on while some non-high post still has
        /// post or claim risks set, the user is asked to confirm. Yes clears those risks; No
        /// unchecks the box and returns before any refresh. In the other cases the current row is
        /// reselected with column 0 so the editor states and detail grids follow the new option,
        /// and both grids repaint.
        /// </summary>
        public void SetOnlyRisksOnPostWithHighMaterialityMvCheckBoxClick(object Sender)
        {
            // The check only runs when the box has just become checked; unchecking skips straight
            // to the refresh below.
            if (SetOnlyRisksOnPostWithHighMaterialityMvCheckBox.Checked && CheckForRisksOnNonMaterialPost(this))
                if (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1421, "Der forekommer poster, som ikke er væsentlige, men er sat til iboende risiko eller kontrolrisiko. Disse risici slettes hvis du fortsætter. Vil du fortsætte?", CYVEVIAMessagesUnit.TAskMsgBtn.YesNo) == CYVEVIAMessagesUnit.TAskMsgResult.Yes)
                    DeleteRisksOnNonMaterialPosts(this);
                else
                {
                    // Reverting the check box and returning early leaves all risks and grid states
                    // as they were.
                    SetOnlyRisksOnPostWithHighMaterialityMvCheckBox.Checked = false;
                    return;
                }

            bool canSelect = default;
            // Column 0 forces PostMvEndlessSelectCell to rebuild the detail panes even though the
            // row has not changed; the ref flag is not read afterwards.
            PostMvEndlessSelectCell(null, 0, PostMvEndless.Row, ref canSelect);
            PostMvEndless.Invalidate();
            AccountClaimMvEndless.Invalidate();
        }

        /// <summary>
        /// Paints the account-claim text column (0) in the disabled colour at all times, and the
        /// inherent (1) and control (2) risk columns disabled while their combo box is disabled;
        /// UpdateAccountClaimList sets that enabled state. Returns true for every cell.
        /// </summary>
        public bool AccountClaimMvEndlessSpecialDrawCellEvent(object Sender, int ACol, int ARow, Elrevia.Vcl.TRect ARect, TGridDrawState AState)
        {
            bool result = default;
            Elrevia.Vcl.TCanvas? canvas;
            result = true;
            if ((ACol == 0) || ((ACol == 1) && !InherentRiskOnAccountingClaimStrMvComboBox.Enabled) || ((ACol == 2) && !ControlRiskOnAccountingClaimStrMvComboBox.Enabled))
            {
                canvas = (Sender as MvEndlessControlUnit.TMvEndless).Canvas;
                canvas.Brush.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            }

            return result;
        }

        /// <summary>
        /// Pushes medium inherent risk onto every account claim of the current post.
        /// </summary>
        public void IrMediumMenuItemClick(object Sender)
        {
            SetInherentRiskOnAllAccountOnCurrentPost(MvAuditStepModelsUnit.TInherentRisk.irMedium);
        }

        /// <summary>
        /// Before the account-claim popup opens, each inherent-risk menu item is shown only if its
        /// level is in use for this storage unit, and the low, medium and high items get their
        /// captions from InherentRiskToStr. The blank item keeps its designer caption, and the
        /// control-risk items are not changed here.
        /// </summary>
        public void AccountClaimPopupMenuPopup(object Sender)
        {
            IrBlankMenuItem.Visible = MvAuditStepModelsUnit.TPostMd.IsInherentRiskInUse(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, FAppStorageUnit, MvAuditStepModelsUnit.TInherentRisk.irBlank);
            IrLowMenuItem.Caption = MvAuditStepModelsUnit.TPostMd.InherentRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TInherentRisk.irLow, false);
            IrLowMenuItem.Visible = MvAuditStepModelsUnit.TPostMd.IsInherentRiskInUse(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, FAppStorageUnit, MvAuditStepModelsUnit.TInherentRisk.irLow);
            IrMediumMenuItem.Caption = MvAuditStepModelsUnit.TPostMd.InherentRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TInherentRisk.irMedium, false);
            IrMediumMenuItem.Visible = MvAuditStepModelsUnit.TPostMd.IsInherentRiskInUse(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, FAppStorageUnit, MvAuditStepModelsUnit.TInherentRisk.irMedium);
            IrHighMenuItem.Caption = MvAuditStepModelsUnit.TPostMd.InherentRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TInherentRisk.irHigh, false);
            IrHighMenuItem.Visible = MvAuditStepModelsUnit.TPostMd.IsInherentRiskInUse(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, FAppStorageUnit, MvAuditStepModelsUnit.TInherentRisk.irHigh);
        }

        /// <summary>
        /// Pushes blank inherent risk onto every account claim of the current post.
        /// </summary>
        public void IrBlankMenuItemClick(object Sender)
        {
            SetInherentRiskOnAllAccountOnCurrentPost(MvAuditStepModelsUnit.TInherentRisk.irBlank);
        }

        public void IrLowMenuItemClick(object Sender)
        {
            SetInherentRiskOnAllAccountOnCurrentPost(MvAuditStepModelsUnit.TInherentRisk.irLow);
        }

        public void IrHighMenuItemClick(object Sender)
        {
            SetInherentRiskOnAllAccountOnCurrentPost(MvAuditStepModelsUnit.TInherentRisk.irHigh);
        }

        /// <summary>
        /// The control-risk items are not filtered in AccountClaimPopupMenuPopup, so all four
        /// levels stay in the menu.
        /// </summary>
        public void CrBlankMenuItemClick(object Sender)
        {
            SetControlRiskOnAllAccountOnCurrentPost(MvAuditStepModelsUnit.TControlRisk.crBlank);
        }

        public void CrLowMenuItemClick(object Sender)
        {
            SetControlRiskOnAllAccountOnCurrentPost(MvAuditStepModelsUnit.TControlRisk.crLow);
        }

        public void CrMediumMenuItemClick(object Sender)
        {
            SetControlRiskOnAllAccountOnCurrentPost(MvAuditStepModelsUnit.TControlRisk.crMedium);
        }

        public void CrHighMenuItemClick(object Sender)
        {
            SetControlRiskOnAllAccountOnCurrentPost(MvAuditStepModelsUnit.TControlRisk.crHigh);
        }

        /// <summary>
        /// Maps the post's account type to the set passed to CreateAccountGridModel: balance and
        /// income each give their own set value, and any other type leaves the result at its
        /// default value. The lookup may run twice, once per comparison.
        /// </summary>
        public ReTypes.TPostAccountTypeSet GetPostAccountTypes(string PostId)
        {
            ReTypes.TPostAccountTypeSet result = default;
            if (MvWorkPaperUnit.TMvWorkPaperModel.GetPostAccountType(MvWorkPaperUnit.TMvWorkPaperModel.MvWorkPaperModelFactory.PostAccountLookup, FAppStorageUnit, PostId) == ReTypes.TPostAccountType.pacBalance)
                result = ReTypes.TPostAccountTypeSet.pacBalance;
            else
            if (MvWorkPaperUnit.TMvWorkPaperModel.GetPostAccountType(MvWorkPaperUnit.TMvWorkPaperModel.MvWorkPaperModelFactory.PostAccountLookup, FAppStorageUnit, PostId) == ReTypes.TPostAccountType.pacIncome)
            {
                result = ReTypes.TPostAccountTypeSet.pacIncome;
            }

            return result;
        }

        /// <summary>
        /// Opens the modal rich-text form on the control that raised the event, cast to TRichEdit,
        /// so it is meant to be wired only to rich edit controls.
        /// </summary>
        public void WhatCanGoWrongRichEditDblClick(object Sender)
        {
            MvRichEditFormUnit.TMvRichEditForm.CreateModal(MvRichEditFormUnit.TMvRichEditForm.MvRichEditFormFactory.SpecialRiskText, (TRichEdit)(Sender));
        }

        /// <summary>
        /// Finds the grid row of a post id by a linear, ordinal (case-sensitive) search of the
        /// "post" column. With one fixed row, a post at column index 2 gives row 3; when the post
        /// is not found, or the post grid does not exist, the result is the first row after the
        /// fixed rows.
        /// </summary>
        internal int GetStartRow(string Post)
        {
            int result = default;
            MvModelUnit.TColMd? sm;
            int t;
            int t_end;
            result = PostMvEndless.FixedRows;
            if (FPostManager != null)
            {
                sm = ((MvModelUnit.TColMd)(FPostManager.Model.GetModelWithAddress("post")));
                t_end = sm.ModelCount() - 1;
                for (t = 0; t <= t_end; t++)
                {
                    if (String.CompareOrdinal(((MvModelUnit.TStrMd)(sm.GetModel(t))).Value, Post) == 0)
                    {
                        result = PostMvEndless.FixedRows + t;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a new "posts" grid model with eleven columns and connects it to the post grid and
        /// memo. The first four columns hold copied values; the other seven hold no data of their
        /// own, and their virtual callbacks read and write the TPostMd that
        /// CreateTemporaryPostLines places in each row's VirtualData. It also fills the combo boxes
        /// used as in-cell editors. Every call creates a new manager and view and overwrites the
        /// fields.
        /// </summary>
        internal void CreateTemporaryPostModels()
        {
            FPostManager = new MvModelUnit.TModelManager(null);
            FPostView = new MvViewUnit.TView(null);
            MvModelUnit.TGridMd sm = new MvModelUnit.TGridMd("posts");
            FPostManager.Model = sm;
            MvModelUnit.TColMd postCm;
            MvModelUnit.TColMd postNameCm;
            MvModelUnit.TColMd closingBalanceCm;
            MvModelUnit.TColMd openingBalanceCm;
            // Post id, display name and the two balances are stored as plain values copied in by
            // CreateTemporaryPostLines.
            postCm = new MvModelUnit.TColMd("post", new MvModelUnit.TStrMd("", ""));
            FPostManager.AddModel(sm, postCm);
            postNameCm = new MvModelUnit.TColMd("post-name", new MvModelUnit.TStrMd("", ""));
            FPostManager.AddModel(sm, postNameCm);
            closingBalanceCm = new MvModelUnit.TColMd("closing-balance", new MvModelUnit.TFloatMd("", 0));
            FPostManager.AddModel(sm, closingBalanceCm);
            openingBalanceCm = new MvModelUnit.TColMd("opening-balance", new MvModelUnit.TFloatMd("", 0));
            FPostManager.AddModel(sm, openingBalanceCm);
            // The getter and setter are attached to the column's default value, so each row cell
            // of this column carries the callbacks.
            MvModelUnit.TColMd materialityCm = new MvModelUnit.TColMd("materiality", new MvModelUnit.TStrMd("", ""));
            (materialityCm.DefaultValue as MvModelUnit.TStrMd).OnVirtualGetData = GetMateriality;
            (materialityCm.DefaultValue as MvModelUnit.TStrMd).OnVirtualSetData = SetMateriality;
            FPostManager.AddModel(sm, materialityCm);
            // SetSpecialRisk has an empty body, so a value written into this column does not reach
            // the post; the column only shows GetSpecialRisk's result.
            MvModelUnit.TColMd specialRiskCm = new MvModelUnit.TColMd("special-risk", new MvModelUnit.TBoolMd("", false, true));
            (specialRiskCm.DefaultValue as MvModelUnit.TBoolMd).OnVirtualGetData = GetSpecialRisk;
            (specialRiskCm.DefaultValue as MvModelUnit.TBoolMd).OnVirtualSetData = SetSpecialRisk;
            FPostManager.AddModel(sm, specialRiskCm);
            MvModelUnit.TColMd inherentRiskCm = new MvModelUnit.TColMd("inherent-risk", new MvModelUnit.TStrMd("", ""));
            (inherentRiskCm.DefaultValue as MvModelUnit.TStrMd).OnVirtualGetData = GetInherentRisk;
            (inherentRiskCm.DefaultValue as MvModelUnit.TStrMd).OnVirtualSetData = SetInherentRisk;
            FPostManager.AddModel(sm, inherentRiskCm);
            MvModelUnit.TColMd controlRiskCm = new MvModelUnit.TColMd("control-risk", new MvModelUnit.TStrMd("", ""));
            (controlRiskCm.DefaultValue as MvModelUnit.TStrMd).OnVirtualGetData = GetControlRisk;
            (controlRiskCm.DefaultValue as MvModelUnit.TStrMd).OnVirtualSetData = SetControlRisk;
            FPostManager.AddModel(sm, controlRiskCm);
            // SetCombinedRisk is empty too, so combined risk is shown but an edit is not stored.
            MvModelUnit.TColMd combinedRiskCm = new MvModelUnit.TColMd("combined-risk", new MvModelUnit.TStrMd("", ""));
            (combinedRiskCm.DefaultValue as MvModelUnit.TStrMd).OnVirtualGetData = GetCombinedRisk;
            (combinedRiskCm.DefaultValue as MvModelUnit.TStrMd).OnVirtualSetData = SetCombinedRisk;
            FPostManager.AddModel(sm, combinedRiskCm);
            MvModelUnit.TColMd substantiveTestingCm = new MvModelUnit.TColMd("substantive-testing", new MvModelUnit.TStrMd("", ""));
            (substantiveTestingCm.DefaultValue as MvModelUnit.TStrMd).OnVirtualGetData = GetSubstantiveTesting;
            (substantiveTestingCm.DefaultValue as MvModelUnit.TStrMd).OnVirtualSetData = SetSubstantiveTesting;
            FPostManager.AddModel(sm, substantiveTestingCm);
            MvModelUnit.TColMd postMemoCm = new MvModelUnit.TColMd("post-memo", new MvModelUnit.TStrMd("", ""));
            (postMemoCm.DefaultValue as MvModelUnit.TStrMd).OnVirtualGetData = GetPostMemo;
            (postMemoCm.DefaultValue as MvModelUnit.TStrMd).OnVirtualSetData = SetPostMemo;
            FPostManager.AddModel(sm, postMemoCm);

            // 2) create correct edit versions 
            SubstantiveTestingStrMvComboBox.Items.Clear();
            // Substantive testing always offers the same four levels, and control risk further
            // down always offers all four levels; materiality and inherent risk list only the
            // levels that IsMaterialityInUse and IsInherentRiskInUse accept for this storage unit.
            SubstantiveTestingStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.SubstantiveTestingToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TSubstantiveTesting.stCheckAgainstAnnualReport, false));
            SubstantiveTestingStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.SubstantiveTestingToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TSubstantiveTesting.stObligatory, false));
            SubstantiveTestingStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.SubstantiveTestingToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TSubstantiveTesting.stExtended, false));
            SubstantiveTestingStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.SubstantiveTestingToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TSubstantiveTesting.stOwnProgram, false));
            MaterialityStrMvComboBox.Items.Clear();
            // The items are added in blank, low, medium, high order, so with some levels not in
            // use the item indexes shift.
            if (MvAuditStepModelsUnit.TPostMd.IsMaterialityInUse(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, FAppStorageUnit, MvAuditStepModelsUnit.TMateriality.mtBlank))
                MaterialityStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.MaterialityToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TMateriality.mtBlank, false));
            if (MvAuditStepModelsUnit.TPostMd.IsMaterialityInUse(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, FAppStorageUnit, MvAuditStepModelsUnit.TMateriality.mtLow))
                MaterialityStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.MaterialityToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TMateriality.mtLow, false));
            if (MvAuditStepModelsUnit.TPostMd.IsMaterialityInUse(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, FAppStorageUnit, MvAuditStepModelsUnit.TMateriality.mtMedium))
                MaterialityStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.MaterialityToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TMateriality.mtMedium, false));
            if (MvAuditStepModelsUnit.TPostMd.IsMaterialityInUse(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, FAppStorageUnit, MvAuditStepModelsUnit.TMateriality.mtHigh))
                MaterialityStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.MaterialityToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TMateriality.mtHigh, false));
            InherentRiskStrMvComboBox.Items.Clear();
            if (MvAuditStepModelsUnit.TPostMd.IsInherentRiskInUse(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, FAppStorageUnit, MvAuditStepModelsUnit.TInherentRisk.irBlank))
                InherentRiskStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.InherentRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TInherentRisk.irBlank, false));
            if (MvAuditStepModelsUnit.TPostMd.IsInherentRiskInUse(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, FAppStorageUnit, MvAuditStepModelsUnit.TInherentRisk.irLow))
                InherentRiskStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.InherentRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TInherentRisk.irLow, false));
            if (MvAuditStepModelsUnit.TPostMd.IsInherentRiskInUse(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, FAppStorageUnit, MvAuditStepModelsUnit.TInherentRisk.irMedium))
                InherentRiskStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.InherentRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TInherentRisk.irMedium, false));
            if (MvAuditStepModelsUnit.TPostMd.IsInherentRiskInUse(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, FAppStorageUnit, MvAuditStepModelsUnit.TInherentRisk.irHigh))
                InherentRiskStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.InherentRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TInherentRisk.irHigh, false));
            ControlRiskStrMvComboBox.Items.Clear();
            ControlRiskStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.ControlRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TControlRisk.crBlank, false));
            ControlRiskStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.ControlRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TControlRisk.crLow, false));
            ControlRiskStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.ControlRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TControlRisk.crMedium, false));
            ControlRiskStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.ControlRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TControlRisk.crHigh, false));

            // 3) connect
            FPostView.ModelManager = FPostManager;
            PostMvEndless.ReconnectToView(FPostView);
            PostMvMemo.ReconnectToView(FPostView);

            // 4) AccountClaim view
            InherentRiskOnAccountingClaimStrMvComboBox.Items.Clear();
            if (MvAuditStepModelsUnit.TPostMd.IsInherentRiskInUse(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, FAppStorageUnit, MvAuditStepModelsUnit.TInherentRisk.irBlank))
                InherentRiskOnAccountingClaimStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.InherentRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TInherentRisk.irBlank, false));
            if (MvAuditStepModelsUnit.TPostMd.IsInherentRiskInUse(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, FAppStorageUnit, MvAuditStepModelsUnit.TInherentRisk.irLow))
                InherentRiskOnAccountingClaimStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.InherentRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TInherentRisk.irLow, false));
            if (MvAuditStepModelsUnit.TPostMd.IsInherentRiskInUse(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, FAppStorageUnit, MvAuditStepModelsUnit.TInherentRisk.irMedium))
                InherentRiskOnAccountingClaimStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.InherentRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TInherentRisk.irMedium, false));
            if (MvAuditStepModelsUnit.TPostMd.IsInherentRiskInUse(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, FAppStorageUnit, MvAuditStepModelsUnit.TInherentRisk.irHigh))
                InherentRiskOnAccountingClaimStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.InherentRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TInherentRisk.irHigh, false));
            ControlRiskOnAccountingClaimStrMvComboBox.Items.Clear();
            ControlRiskOnAccountingClaimStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.ControlRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TControlRisk.crBlank, false));
            ControlRiskOnAccountingClaimStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.ControlRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TControlRisk.crLow, false));
            ControlRiskOnAccountingClaimStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.ControlRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TControlRisk.crMedium, false));
            ControlRiskOnAccountingClaimStrMvComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.ControlRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TControlRisk.crHigh, false));
        }

        /// <summary>
        /// Refills the post grid from the audit post list: every row is deleted, each post's
        /// balances are computed, the filters are applied, and a row is added for each post that
        /// passes. Balances are rounded to whole numbers with Math.Round's default to-even rule, so
        /// 1234.5 becomes 1234 and 1235.5 becomes 1236, and a value outside the long range throws
        /// OverflowException in the checked casts. Ends by reselecting the last visited post.
        /// </summary>
        internal void CreateTemporaryPostLines()
        {
            if (FPostManager != null)
            {
                ((MvModelUnit.TGridMd)(FPostManager.Model)).DeleteAllRows();
                MvAuditStepModelsUnit.TPostMd? postMd;
                long closingBalance;
                long openingBalance;
                MvModelUnit.ModelNode? accountGrid;
                MvModelUnit.ModelNode? postList;
                int t;
                int t_end;
                int gridRow;
                MvModelUnit.TColMd? postCm = ((MvModelUnit.TColMd)(FPostManager.Model.GetModelWithAddress("post")));
                MvModelUnit.TColMd? postNameCm = ((MvModelUnit.TColMd)(FPostManager.Model.GetModelWithAddress("post-name")));
                MvModelUnit.TColMd? closingBalanceCm = ((MvModelUnit.TColMd)(FPostManager.Model.GetModelWithAddress("closing-balance")));
                MvModelUnit.TColMd? openingBalanceCm = ((MvModelUnit.TColMd)(FPostManager.Model.GetModelWithAddress("opening-balance")));
                MvModelUnit.TColMd? materialityCm = ((MvModelUnit.TColMd)(FPostManager.Model.GetModelWithAddress("materiality")));
                MvModelUnit.TColMd? specialRiskCm = ((MvModelUnit.TColMd)(FPostManager.Model.GetModelWithAddress("special-risk")));
                MvModelUnit.TColMd? inherentRiskCm = ((MvModelUnit.TColMd)(FPostManager.Model.GetModelWithAddress("inherent-risk")));
                MvModelUnit.TColMd? controlRiskCm = ((MvModelUnit.TColMd)(FPostManager.Model.GetModelWithAddress("control-risk")));
                MvModelUnit.TColMd? combinedRiskCm = ((MvModelUnit.TColMd)(FPostManager.Model.GetModelWithAddress("combined-risk")));
                MvModelUnit.TColMd? substantiveTestingCm = ((MvModelUnit.TColMd)(FPostManager.Model.GetModelWithAddress("substantive-testing")));
                MvModelUnit.TColMd? postMemoCm = ((MvModelUnit.TColMd)(FPostManager.Model.GetModelWithAddress("post-memo")));
                AccountUnit.IAccountList? accountList;
                AccountUnit.IPostAccountList IPostAccountListInst;
                // The storage unit's post account list is used as a fallback source of balances
                // for posts whose account grid sums both come out zero.
                IPostAccountListInst = ((AuditStorageUnit.TAuditStorageUnit)(FAppStorageUnit)).PostAccountList;
                postList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(FAppStorageUnit, 1);
                if (postList != null)
                {
                    // gridRow counts only added rows and is therefore independent of t; if posts
                    // 0, 1 and 2 are read and post 1 is filtered out, posts 0 and 2 land in rows 0
                    // and 1.
                    gridRow = 0;
                    t_end = postList.ModelCount() - 1;
                    for (t = 0; t <= t_end; t++)
                    {
                        postMd = (MvAuditStepModelsUnit.TPostMd)(postList.GetModel(t));
                        // An account grid model is created for every post to read its period sums,
                        // and it is freed at the end of each iteration.
                        accountGrid = AccountRowModelCollectUnit.TAccountRowModelCollect.CreateAccountGridModel(AccountRowModelCollectUnit.TAccountRowModelCollect.AccountRowModelClassRef.AccountGrid, FAppStorageUnit, GetPostAccountTypes(postMd.Id), postMd.Id);
                        // The period-end sum becomes the closing balance and the period-start sum
                        // the opening balance.
                        closingBalance = checked((long)Math.Round(((MvModelUnit.TFloatMd)(accountGrid.GetModelWithAddress("periodendsum-floatedit"))).Value));
                        openingBalance = checked((long)Math.Round(((MvModelUnit.TFloatMd)(accountGrid.GetModelWithAddress("periodstartsum-floatedit"))).Value));

                        // Only when both rounded sums are zero are the balances recomputed from
                        // the individual accounts.
                        if ((closingBalance == 0) && (openingBalance == 0))
                        {
                            double closingSum = 0;
                            double openingSum = 0;
                            accountList = IPostAccountListInst.GetAccountList(postMd.Id);
                            if (accountList != null)
                            {
                                // A null account list leaves both sums at zero, so the balances
                                // stay 0.
                                int accountEnd = accountList.GetAccountCount() - 1;
                                for (int a = 0; a <= accountEnd; a++)
                                {
                                    // GetUB(1) is added to the closing sum and GetUB(2) to the
                                    // opening sum, for every account of the post.
                                    closingSum += accountList.GetAccount(a).GetUB(1);
                                    openingSum += accountList.GetAccount(a).GetUB(2);
                                }
                            }

                            closingBalance = checked((long)Math.Round(closingSum));
                            openingBalance = checked((long)Math.Round(openingSum));
                        }

                        // A post is skipped when the hide-without-balance box is on and it has
                        // blank materiality with both balances zero, when the show-only-essential
                        // box is on and its materiality is not high, or when its visual post name
                        // is empty. For example, with hide on, a blank post at 0/0 is skipped
                        // while the same post with low materiality is shown.
                        if (!(HideRowsWithoutBalanceMvCheckBox.Checked && (postMd.Materiality == MvAuditStepModelsUnit.TMateriality.mtBlank) && (closingBalance == 0) && (openingBalance == 0)) && !(ShowOnlyEssentialPostsMvCheckBox.Checked && (postMd.Materiality != MvAuditStepModelsUnit.TMateriality.mtHigh)) && !(HideRowsWithoutBalanceMvCheckBox.Checked && (closingBalance == 0) && (openingBalance == 0) && (postMd.Materiality == MvAuditStepModelsUnit.TMateriality.mtBlank) && (postMd.InherentRisk == MvAuditStepModelsUnit.TInherentRisk.irBlank) && (postMd.ControlRisk == MvAuditStepModelsUnit.TControlRisk.crBlank)) && !(CompDataUnit.TAccountConnections.GetVisualPostAndName(FAppStorageUnit, postMd.Id) + "" == ""))
                        {
                            ((MvModelUnit.TGridMd)FPostManager.Model).AddRow();
                            ((MvModelUnit.TStrMd)postCm.GetModel(gridRow)).Value = postMd.Id;
                            ((MvModelUnit.TStrMd)postNameCm.GetModel(gridRow)).Value = CompDataUnit.TAccountConnections.GetVisualPostAndName(FAppStorageUnit, postMd.Id);
                            ((MvModelUnit.TFloatMd)closingBalanceCm.GetModel(gridRow)).Value = closingBalance;
                            ((MvModelUnit.TFloatMd)openingBalanceCm.GetModel(gridRow)).Value = openingBalance;
                            ((MvModelUnit.TStrMd)materialityCm.GetModel(gridRow)).VirtualData = postMd;
                            ((MvModelUnit.TBoolMd)specialRiskCm.GetModel(gridRow)).VirtualData = postMd;
                            ((MvModelUnit.TStrMd)inherentRiskCm.GetModel(gridRow)).VirtualData = postMd;
                            ((MvModelUnit.TStrMd)controlRiskCm.GetModel(gridRow)).VirtualData = postMd;
                            ((MvModelUnit.TStrMd)combinedRiskCm.GetModel(gridRow)).VirtualData = postMd;
                            ((MvModelUnit.TStrMd)substantiveTestingCm.GetModel(gridRow)).VirtualData = postMd;
                            ((MvModelUnit.TStrMd)postMemoCm.GetModel(gridRow)).VirtualData = postMd;
                            // Advanced only for added rows, so it always names the row just
                            // created by AddRow.
                            gridRow = gridRow + 1;
                        }

                        // Freed after the filter in both cases, whether or not a row was added.
                        accountGrid.Free();
                    }
                }

                // An empty result still gets one row; its cells have no VirtualData, so the
                // virtual columns show "-" and the memo shows "".
                if (((MvModelUnit.TGridMd)(FPostManager.Model)).RowCount() == 0)
                {
                    ((MvModelUnit.TGridMd)FPostManager.Model).AddRow();
                }

                // Drops the interface reference before SelectStartRow runs.
                IPostAccountListInst = null;
                // Puts the selection back on the last visited post, or on the first data row if
                // that post is no longer shown.
                SelectStartRow();
            }
        }

        /// <summary>
        /// Returns the post's materiality as text, or "-" when the row has no post or PostHasRisks
        /// is false for it.
        /// </summary>
        internal string GetMateriality(MvModelUnit.TStrMd Md)
        {
            string result = default;
            if ((Md.VirtualData != null) && MvAuditStepModelsUnit.TPostHandler.PostHasRisks(FAppStorageUnit, (Md.VirtualData as MvAuditStepModelsUnit.TPostMd).Id))
                result = MvAuditStepModelsUnit.TPostMd.MaterialityToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, (Md.VirtualData as MvAuditStepModelsUnit.TPostMd).Materiality, false);
            else
                result = "-";
            return result;
        }

        /// <summary>
        /// Stores a materiality typed into the post grid, but only for a post for which
        /// PostHasRisks is true. When the new value ranks lower than the current one in the enum's
        /// order, for example high changed to low, all account claims of the post in the grid's
        /// current row first get blank inherent and control risk. The three detail grids are then
        /// rebuilt, with the what-can-go-wrong rows filled.
        /// </summary>
        internal void SetMateriality(MvModelUnit.TStrMd Md, string Value)
        {
            if ((Md.VirtualData != null) && MvAuditStepModelsUnit.TPostHandler.PostHasRisks(FAppStorageUnit, (Md.VirtualData as MvAuditStepModelsUnit.TPostMd).Id))
            {
                // Raising the materiality, for example low to high, or keeping it unchanged skips
                // the blanking step.
                if ((Md.VirtualData as MvAuditStepModelsUnit.TPostMd).Materiality != MvAuditStepModelsUnit.TPostMd.StrToMateriality(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, Value, false) && MvAuditStepModelsUnit.TPostMd.StrToMateriality(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, Value, false) < (Md.VirtualData as MvAuditStepModelsUnit.TPostMd).Materiality)
                {
                    SetInherentRiskOnAllAccountOnCurrentPost(MvAuditStepModelsUnit.TInherentRisk.irBlank);
                    SetControlRiskOnAllAccountOnCurrentPost(MvAuditStepModelsUnit.TControlRisk.crBlank);
                }

                (Md.VirtualData as MvAuditStepModelsUnit.TPostMd).Materiality = MvAuditStepModelsUnit.TPostMd.StrToMateriality(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, Value, false);
                // The detail grids are rebuilt because their enabled state and contents depend on
                // the post's materiality and risks.
                UpdateAccountClaimList((Md.VirtualData as MvAuditStepModelsUnit.TPostMd).Id);
                UpdateInherentRisk((Md.VirtualData as MvAuditStepModelsUnit.TPostMd).Id);
                UpdateWcgw((Md.VirtualData as MvAuditStepModelsUnit.TPostMd).Id, true);
            }
        }

        /// <summary>
        /// Reports whether any workpaper in the group-sorted form list has a special inherent risk
        /// for the post; rows without a post or without risks show false.
        /// </summary>
        internal bool GetSpecialRisk(MvModelUnit.TBoolMd Md)
        {
            bool result = default;
            if ((Md.VirtualData != null) && MvAuditStepModelsUnit.TPostHandler.PostHasRisks(FAppStorageUnit, (Md.VirtualData as MvAuditStepModelsUnit.TPostMd).Id))
                result = RiskFrameUnit.TRisk_Frame.HasWorkpaperInherentSpecRisk(MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(FAppStorageUnit), (Md.VirtualData as MvAuditStepModelsUnit.TPostMd).Id);
            else
                result = false;
            return result;
        }

        /// <summary>
        /// Edits of the special-risk column end here and change nothing.
        /// </summary>
        internal void SetSpecialRisk(MvModelUnit.TBoolMd Md, bool Value, TCheckBoxState State)
        {
        }

        /// <summary>
        /// Returns the post's inherent risk as text, or "-" when the row has no post or
        /// PostHasRisks is false for it.
        /// </summary>
        internal string GetInherentRisk(MvModelUnit.TStrMd Md)
        {
            string result = default;
            if ((Md.VirtualData != null) && MvAuditStepModelsUnit.TPostHandler.PostHasRisks(FAppStorageUnit, (Md.VirtualData as MvAuditStepModelsUnit.TPostMd).Id))
                result = MvAuditStepModelsUnit.TPostMd.InherentRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, (Md.VirtualData as MvAuditStepModelsUnit.TPostMd).InherentRisk, false);
            else
                result = "-";
            return result;
        }

        /// <summary>
        /// Stores the typed inherent risk on the post only when PostHasRisks is true for it;
        /// otherwise the edit is dropped.
        /// </summary>
        internal void SetInherentRisk(MvModelUnit.TStrMd Md, string Value)
        {
            if ((Md.VirtualData != null) && MvAuditStepModelsUnit.TPostHandler.PostHasRisks(FAppStorageUnit, (Md.VirtualData as MvAuditStepModelsUnit.TPostMd).Id))
                (Md.VirtualData as MvAuditStepModelsUnit.TPostMd).InherentRisk = MvAuditStepModelsUnit.TPostMd.StrToInherentRisk(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, Value, false);
        }

        /// <summary>
        /// Returns the post's control risk as text, or "-" when the row has no post or PostHasRisks
        /// is false for it.
        /// </summary>
        internal string GetControlRisk(MvModelUnit.TStrMd Md)
        {
            string result = default;
            if ((Md.VirtualData != null) && MvAuditStepModelsUnit.TPostHandler.PostHasRisks(FAppStorageUnit, (Md.VirtualData as MvAuditStepModelsUnit.TPostMd).Id))
                result = MvAuditStepModelsUnit.TPostMd.ControlRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, (Md.VirtualData as MvAuditStepModelsUnit.TPostMd).ControlRisk, false);
            else
                result = "-";
            return result;
        }

        /// <summary>
        /// Stores the typed control risk on the post only when PostHasRisks is true for it.
        /// </summary>
        internal void SetControlRisk(MvModelUnit.TStrMd Md, string Value)
        {
            if ((Md.VirtualData != null) && MvAuditStepModelsUnit.TPostHandler.PostHasRisks(FAppStorageUnit, (Md.VirtualData as MvAuditStepModelsUnit.TPostMd).Id))
                (Md.VirtualData as MvAuditStepModelsUnit.TPostMd).ControlRisk = MvAuditStepModelsUnit.TPostMd.StrToControlRisk(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, Value, false);
        }

        /// <summary>
        /// Shows the post's CombinedRisk as text, or "-" when there is no post or it has no risks.
        /// </summary>
        internal string GetCombinedRisk(MvModelUnit.TStrMd Md)
        {
            string result = default;
            if ((Md.VirtualData != null) && MvAuditStepModelsUnit.TPostHandler.PostHasRisks(FAppStorageUnit, (Md.VirtualData as MvAuditStepModelsUnit.TPostMd).Id))
                result = MvAuditStepModelsUnit.TPostMd.CombinedRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, (Md.VirtualData as MvAuditStepModelsUnit.TPostMd).CombinedRisk, false);
            else
                result = "-";
            return result;
        }

        /// <summary>
        /// Edits of the combined-risk column end here and change nothing.
        /// </summary>
        internal void SetCombinedRisk(MvModelUnit.TStrMd Md, string Value)
        {
        }

        /// <summary>
        /// Gated by PostHasRisksOnAccountClaim rather than PostHasRisks, matching the substantive
        /// testing combo box, which PostMvEndlessSelectCell enables from the same test.
        /// </summary>
        internal string GetSubstantiveTesting(MvModelUnit.TStrMd Md)
        {
            string result = default;
            if ((Md.VirtualData != null) && MvAuditStepModelsUnit.TPostHandler.PostHasRisksOnAccountClaim(FAppStorageUnit, (Md.VirtualData as MvAuditStepModelsUnit.TPostMd).Id))
                result = MvAuditStepModelsUnit.TPostMd.SubstantiveTestingToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, (Md.VirtualData as MvAuditStepModelsUnit.TPostMd).SubstantiveTesting, false);
            else
                result = "-";
            return result;
        }

        /// <summary>
        /// Stores the substantive testing level only for posts that have risks on account claims.
        /// </summary>
        internal void SetSubstantiveTesting(MvModelUnit.TStrMd Md, string Value)
        {
            if ((Md.VirtualData != null) && MvAuditStepModelsUnit.TPostHandler.PostHasRisksOnAccountClaim(FAppStorageUnit, (Md.VirtualData as MvAuditStepModelsUnit.TPostMd).Id))
                (Md.VirtualData as MvAuditStepModelsUnit.TPostMd).SubstantiveTesting = MvAuditStepModelsUnit.TPostMd.StrToSubstantiveTesting(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, Value, false);
        }

        /// <summary>
        /// The post memo is the post's EvaluationText; a row without a post shows an empty string.
        /// </summary>
        internal string GetPostMemo(MvModelUnit.TStrMd Md)
        {
            string result = default;
            if (Md.VirtualData != null)
                result = (Md.VirtualData as MvAuditStepModelsUnit.TPostMd).EvaluationText;
            else
                result = "";
            return result;
        }

        /// <summary>
        /// Writes the memo text back to the post; for a row without a post the text is dropped.
        /// </summary>
        internal void SetPostMemo(MvModelUnit.TStrMd Md, string Value)
        {
            if (Md.VirtualData != null)
                (Md.VirtualData as MvAuditStepModelsUnit.TPostMd).EvaluationText = Value;
        }

        /// <summary>
        /// Called by PostMvEndlessSelectCell and UpdateAccountClaimList to enable the risk combo
        /// boxes; a null post is an accepted argument.
        /// </summary>
        internal bool OkToSetRisk(MvAuditStepModelsUnit.TPostMd PostMd)
        {
            bool result = default;
            // With the option on, any materiality other than high, or a missing post, blocks risk
            // editing. Only high is allowed.
            if (SetOnlyRisksOnPostWithHighMaterialityMvCheckBox.Value && ((PostMd == null) || (PostMd.Materiality != MvAuditStepModelsUnit.TMateriality.mtHigh)))
                result = false;
            else
                result = true;
            return result;
        }

        /// <summary>
        /// Rebuilds the account-claim grid for a post id: a new four-column grid (text, inherent
        /// risk, control risk, memo) is installed on every call, and rows are added only when the
        /// post is found, has risks on account claims and has a post type model. Claims named in a
        /// special inherent risk are raised to high inherent risk in the post model itself as a
        /// side effect. The risk combo boxes, memo and grid are then enabled and reconnected to
        /// match.
        /// </summary>
        internal void UpdateAccountClaimList(string Post)
        {
            MvModelUnit.TGridMd? grid;
            MvAuditStepModelsUnit.TPostMd? postMd;
            MvAuditStepModelsUnit.TPostTypeMd? postTypeMd;
            RiskFrameUnit.IFormRiskList? formRisk;
            RiskFrameUnit.TFormRisks? inherentRiskPost;
            int t;
            int t_end;
            int t_1;
            int t_2;
            int r;
            int r_end;
            bool specIR;
            string specIRS = ",";
            RiskFrameUnit.TRiskObj? risk;
            int gridRow;
            string postName;
            MvAuditStepModelsUnit.TAccountClaim? acm;
            MvModelUnit.ModelNode? postNameMd = default;
            bool hasRisksOnAccountingClaim;
            // The grid's selection is put back on its first row before the model is swapped.
            AccountClaimMvEndless.Row = 1;
            // Manager and view are created once and reused on every later call.
            if (FAccountClaimManager == null)
            {
                FAccountClaimManager = new MvModelUnit.TModelManager(null);
                FAccountClaimView = new MvViewUnit.TView(null);
                FAccountClaimView.ModelManager = FAccountClaimManager;
            }

            // A new grid model replaces the previous one on each call, so no rows from the
            // previous post remain.
            grid = new MvModelUnit.TGridMd("account-claims");
            FAccountClaimManager.Model = grid;
            MvModelUnit.TColMd textCm = new MvModelUnit.TColMd("text", new MvModelUnit.TStrMd("", ""));
            FAccountClaimManager.AddModel(grid, textCm);
            MvModelUnit.TColMd inherentRiskCm = new MvModelUnit.TColMd("inherent-risk", new MvModelUnit.TStrMd("", ""));
            (inherentRiskCm.DefaultValue as MvModelUnit.TStrMd).OnVirtualGetData = GetInherentRiskAccountClaim;
            (inherentRiskCm.DefaultValue as MvModelUnit.TStrMd).OnVirtualSetData = SetInherentRiskAccountClaim;
            FAccountClaimManager.AddModel(grid, inherentRiskCm);
            MvModelUnit.TColMd controlRiskCm = new MvModelUnit.TColMd("control-risk", new MvModelUnit.TStrMd("", ""));
            (controlRiskCm.DefaultValue as MvModelUnit.TStrMd).OnVirtualGetData = GetControlRiskAccountClaim;
            (controlRiskCm.DefaultValue as MvModelUnit.TStrMd).OnVirtualSetData = SetControlRiskAccountClaim;
            FAccountClaimManager.AddModel(grid, controlRiskCm);
            MvModelUnit.TColMd memoCm = new MvModelUnit.TColMd("memo", new MvModelUnit.TStrMd("", ""));
            (memoCm.DefaultValue as MvModelUnit.TStrMd).OnVirtualGetData = GetMemoAccountClaim;
            (memoCm.DefaultValue as MvModelUnit.TStrMd).OnVirtualSetData = SetMemoAccountClaim;
            FAccountClaimManager.AddModel(grid, memoCm);
            // Computed before the post lookup, so the enabled states at the end reflect it even
            // when the post is not found.
            hasRisksOnAccountingClaim = MvAuditStepModelsUnit.TPostHandler.PostHasRisksOnAccountClaim(FAppStorageUnit, Post);
            postMd = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(FAppStorageUnit, Post, 1);
            if (postMd != null)
            {
                if (hasRisksOnAccountingClaim)
                {
                    postTypeMd = MvAuditStepModelsUnit.TAuditStepHandler.FindPostTypeModelFromRef(FAppStorageUnit, postMd.PostTypeRef, 1);
                    // Clears the new grid before rows are added for the post's claims.
                    grid.DeleteAllRows();
                    if (postTypeMd != null)
                    {
                        t_end = postMd.AccountClaimList.Count - 1;
                        for (t = 0; t <= t_end; t++)
                        {
                            acm = postMd.AccountClaimList[t];
                            // The inherent and special-inherent risk list for the post is fetched
                            // again for every claim; each pass appends its special risks to
                            // specIRS, so the string grows with repeats and is only read by the
                            // containment test below.
                            formRisk = RiskFrameUnit.TRisk_Frame.GetRisksByRiskTypeStrList(FAppStorageUnit, ReTypes.TRiskTypes.rtInherentRisk | ReTypes.TRiskTypes.rtInherentSpecRisk, MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(FAppStorageUnit), Post, false, "");
                            specIR = false;
                            if (formRisk.FormRiskCount > 0)
                            {
                                t_2 = formRisk.FormRiskCount - 1;
                                for (t_1 = 0; t_1 <= t_2; t_1++)
                                {
                                    inherentRiskPost = formRisk[t_1];
                                    if (inherentRiskPost != null)
                                    {
                                        r_end = inherentRiskPost.RiskCount - 1;
                                        for (r = 0; r <= r_end; r++)
                                        {
                                            risk = inherentRiskPost[r];
                                            // Only risks flagged SpecialRisk contribute their
                                            // account-claim connections to specIRS.
                                            if (risk != null && ((RiskFrameUnit.TInherentRiskObj)risk).SpecialRisk)
                                            {
                                                specIR = true;
                                                // specIRS stays comma-delimited on both sides; after
                                                // connections "A,B" and "C" it reads ",A,B,C,".
                                                specIRS = specIRS + ((RiskFrameUnit.TInherentRiskObj)risk).AccountClaimConnections + ",";
                                            }
                                        }
                                    }
                                }
                            }

                            // The claim's reference is wrapped in commas before the search, so
                            // with specIRS ",A,B,C," a reference "B" matches ",B," and gets high
                            // inherent risk, while the comma wrapping keeps a reference such as
                            // "AB" from matching.
                            if (specIR)
                                if (Elrevia.Vcl.Units.StrUtils.ContainsText(specIRS, "," + acm.PostTypeItemRef + ","))
                                    acm.InherentRisk = MvAuditStepModelsUnit.TInherentRisk.irHigh;
                            if (acm != null)
                            {
                                grid.AddRow();
                                gridRow = grid.RowCount() - 1;
                                // FindModel returns the post type item for the claim through the
                                // ref parameter; its short-string value becomes the claim's
                                // display text.
                                MvAuditStepModelsUnit.TAuditStepHandler.FindPostTypeModel(FAppStorageUnit, Post, 1).FindModel(acm.PostTypeItemRef, ref postNameMd, false);
                                postName = ((MvAuditStepModelsUnit.TShortStrMd)(postNameMd)).Value;
                                ((MvModelUnit.TStrMd)textCm.GetModel(gridRow)).Value = postName;
                                ((MvModelUnit.TStrMd)inherentRiskCm.GetModel(gridRow)).VirtualData = acm;
                                ((MvModelUnit.TStrMd)controlRiskCm.GetModel(gridRow)).VirtualData = acm;
                                ((MvModelUnit.TStrMd)memoCm.GetModel(gridRow)).VirtualData = acm;
                            }
                        }
                    }
                }
            }

            // Both account-claim risk editors need claim risks and OkToSetRisk; OkToSetRisk
            // handles a null post.
            InherentRiskOnAccountingClaimStrMvComboBox.Enabled = (hasRisksOnAccountingClaim && OkToSetRisk(postMd));
            ControlRiskOnAccountingClaimStrMvComboBox.Enabled = (hasRisksOnAccountingClaim && OkToSetRisk(postMd));
            // Memo and grid reconnect to the view so they pick up the newly installed grid model.
            AccountClaimMvMemo.ReconnectToView(FAccountClaimView);
            AccountClaimMvMemo.Enabled = hasRisksOnAccountingClaim;
            AccountClaimMvEndless.ReconnectToView(FAccountClaimView);
        }

        /// <summary>
        /// Rebuilds the inherent-risk note grid for a post: one row per risk found across all
        /// inherent and special-inherent form risks of the post, holding the note text and its
        /// special-risk flag. With no form risks a single empty row is added; with form risks that
        /// contain no risks, no row is added.
        /// </summary>
        internal void UpdateInherentRisk(string Post)
        {
            int t;
            int t_end;
            int t_1;
            int t_2;
            InherentRiskMvEndless.Row = 1;
            if (FInherentRiskManager == null)
            {
                FInherentRiskManager = new MvModelUnit.TModelManager(null);
                FInherentRiskView = new MvViewUnit.TView(null);
                FInherentRiskView.ModelManager = FInherentRiskManager;
                // Set once when the view is created; later calls keep it.
                FInherentRiskView.BaseAddress = "/";
            }

            MvModelUnit.TGridMd grid = new MvModelUnit.TGridMd("inherentrisk-grid");
            FInherentRiskManager.Model = grid;
            MvModelUnit.TColMd clm;
            clm = new MvModelUnit.TColMd("ir-note", new MvModelUnit.TStrMd("ir", ""));
            FInherentRiskManager.AddModel(grid, clm);
            clm = new MvModelUnit.TColMd("ir-specialrisk", new MvModelUnit.TBoolMd("sr", false, true));
            FInherentRiskManager.AddModel(grid, clm);
            // The same risk query as in UpdateAccountClaimList, run once here for the whole post.
            RiskFrameUnit.IFormRiskList formRisk = RiskFrameUnit.TRisk_Frame.GetRisksByRiskTypeStrList(FAppStorageUnit, ReTypes.TRiskTypes.rtInherentRisk | ReTypes.TRiskTypes.rtInherentSpecRisk, MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(FAppStorageUnit), Post, false, "");
            int postRisksCnt = 0;
            t_end = formRisk.FormRiskCount - 1;
            for (t = 0; t <= t_end; t++)
            {
                RiskFrameUnit.TFormRisks inherentRiskPost = formRisk[t];
                RiskFrameUnit.TRiskObj risk;
                t_2 = inherentRiskPost.RiskCount - 1;
                for (t_1 = 0; t_1 <= t_2; t_1++)
                {
                    risk = inherentRiskPost[t_1];
                    // postRisksCnt is the row index across all forms; two risks in the first form
                    // and three in the second fill rows 0 to 4.
                    grid.AddRow();
                    ((MvModelUnit.TStrMd)(grid.GetModel(0) as MvModelUnit.TColMd).get_Value(postRisksCnt)).Value = risk.RiskNote;
                    ((MvModelUnit.TBoolMd)(grid.GetModel(1) as MvModelUnit.TColMd).get_Value(postRisksCnt)).Value = ((RiskFrameUnit.TInherentRiskObj)risk).SpecialRisk;
                    postRisksCnt++;
                }
            }

            if (formRisk.FormRiskCount == 0)
                grid.AddRow();
            InherentRiskMvEndless.ReconnectToView(FInherentRiskView);
        }

        /// <summary>
        /// Rebuilds the what-can-go-wrong grid for a post from every routine-description form that
        /// is connected to the post and has its "wcgw-use-action-list" flag on. Each switched-on
        /// item of such a form adds one row with its guid, text, linked claim text and whether the
        /// company has controls for it. With GridEnabled false the rows are still added, but all
        /// four cells are left empty or false.
        /// </summary>
        internal void UpdateWcgw(string Post, bool GridEnabled = true)
        {
            int t;
            int t_end;
            int postRisksCnt = 0;
            WCGWMvEndless.Row = 1;
            if (FWcgwManager == null)
            {
                FWcgwManager = new MvModelUnit.TModelManager(null);
                FWcgwView = new MvViewUnit.TView(null);
                FWcgwView.ModelManager = FWcgwManager;
            }

            MvModelUnit.TGridMd grid = new MvModelUnit.TGridMd("wcgw-grid");
            FWcgwManager.Model = grid;
            MvModelUnit.TColMd clm;
            clm = new MvModelUnit.TColMd("guid", new MvModelUnit.TStrMd("guid", ""));
            FWcgwManager.AddModel(grid, clm);
            clm = new MvModelUnit.TColMd("wcgw", new MvModelUnit.TStrMd("wcgw", ""));
            FWcgwManager.AddModel(grid, clm);
            clm = new MvModelUnit.TColMd("claim", new MvModelUnit.TStrMd("claim", ""));
            FWcgwManager.AddModel(grid, clm);
            clm = new MvModelUnit.TColMd("control", new MvModelUnit.TBoolMd("control", false, true));
            FWcgwManager.AddModel(grid, clm);
            MvAuditStepModelsUnit.TProcessMd? pr;
            MvAuditStepModelsUnit.TWcgwMd? wm;
            string? formId;
            // The group-sorted form list is walked in its own order, so rows appear form by form.
            PostConnectionUnit.ISortedFormMdGroupList getWorkPaperFormListGroups = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetGroupSortedFormList(FAppStorageUnit);
            int formIndex;
            int formEnd = getWorkPaperFormListGroups.FormCount - 1;
            for (formIndex = 0; formIndex <= formEnd; formIndex++)
            {
                // Only forms of the routine-description type are considered; others are skipped.
                if (getWorkPaperFormListGroups[formIndex] is MvRoutineDescriptionUnit.TMvRoutineDescriptionModel)
                {
                    formId = getWorkPaperFormListGroups[formIndex].Id;
                    MvRoutineDescriptionUnit.TMvRoutineDescriptionModel rmd = getWorkPaperFormListGroups[formIndex] as MvRoutineDescriptionUnit.TMvRoutineDescriptionModel;
                    // A routine form contributes only if its observations are connected to this
                    // post.
                    if (MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.IsObservationConnected(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, rmd, Post))
                    {
                        // The process model for the form is fetched by the form's id.
                        pr = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditProcessModel(FAppStorageUnit, formId, 1);
                        // UseEndlesWhatCanGoWrong returns false when the form has no such flag in
                        // storage, which skips the form.
                        if (UseEndlesWhatCanGoWrong(formId))
                        {
                            t_end = pr.WcgwCount - 1;
                            for (t = 0; t <= t_end; t++)
                            {
                                wm = pr.get_Wcgws(t);
                                // Items that are switched off add no row.
                                if (wm.IsOn)
                                {
                                    grid.AddRow();
                                    // GridEnabled comes from the noRisk value of
                                    // PostMvEndlessSelectCell or is true from SetMateriality.
                                    if (GridEnabled)
                                    {
                                        ((MvModelUnit.TStrMd)(grid.GetModel(0) as MvModelUnit.TColMd).get_Value(postRisksCnt)).Value = wm.Guid;
                                        ((MvModelUnit.TStrMd)(grid.GetModel(1) as MvModelUnit.TColMd).get_Value(postRisksCnt)).Value = wm.Text;
                                        ((MvModelUnit.TStrMd)(grid.GetModel(2) as MvModelUnit.TColMd).get_Value(postRisksCnt)).Value = MvAuditStepModelsUnit.TAuditStepHandler.GetPostTypeListText(FAppStorageUnit, pr.PostTypeRef, wm.AccountClaimRefs);
                                        ((MvModelUnit.TBoolMd)(grid.GetModel(3) as MvModelUnit.TColMd).get_Value(postRisksCnt)).Value = pr.HasWcgwControlsInCompany(wm);
                                    }
                                    else
                                    {
                                        ((MvModelUnit.TStrMd)(grid.GetModel(0) as MvModelUnit.TColMd).get_Value(postRisksCnt)).Value = "";
                                        ((MvModelUnit.TStrMd)(grid.GetModel(1) as MvModelUnit.TColMd).get_Value(postRisksCnt)).Value = "";
                                        ((MvModelUnit.TStrMd)(grid.GetModel(2) as MvModelUnit.TColMd).get_Value(postRisksCnt)).Value = "";
                                        ((MvModelUnit.TBoolMd)(grid.GetModel(3) as MvModelUnit.TColMd).get_Value(postRisksCnt)).Value = false;
                                    }

                                    // Advanced for every added row, in both branches, so it always
                                    // matches the row just added.
                                    postRisksCnt++;
                                }
                            }
                        }
                    }
                }
            }

            // Reconnecting makes the grid show the new model.
            WCGWMvEndless.ReconnectToView(FWcgwView);
        }

        /// <summary>
        /// Returns the claim's inherent risk as text; a row without a claim shows the blank level's
        /// text instead of "-".
        /// </summary>
        internal string GetInherentRiskAccountClaim(MvModelUnit.TStrMd Md)
        {
            string result = default;
            if (Md.VirtualData != null)
                result = MvAuditStepModelsUnit.TPostMd.InherentRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, (Md.VirtualData as MvAuditStepModelsUnit.TAccountClaim).InherentRisk, false);
            else
                result = MvAuditStepModelsUnit.TPostMd.InherentRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TInherentRisk.irBlank, false);
            return result;
        }

        /// <summary>
        /// Stores the typed inherent risk on the claim in the row; a row without a claim ignores
        /// the edit.
        /// </summary>
        internal void SetInherentRiskAccountClaim(MvModelUnit.TStrMd Md, string Value)
        {
            if (Md.VirtualData != null)
                (Md.VirtualData as MvAuditStepModelsUnit.TAccountClaim).InherentRisk = MvAuditStepModelsUnit.TPostMd.StrToInherentRisk(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, Value, false);
        }

        /// <summary>
        /// Returns the claim's control risk as text, or the blank level's text for a row without a
        /// claim.
        /// </summary>
        internal string GetControlRiskAccountClaim(MvModelUnit.TStrMd Md)
        {
            string result = default;
            if (Md.VirtualData != null)
                result = MvAuditStepModelsUnit.TPostMd.ControlRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, (Md.VirtualData as MvAuditStepModelsUnit.TAccountClaim).ControlRisk, false);
            else
                result = MvAuditStepModelsUnit.TPostMd.ControlRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TControlRisk.crBlank, false);
            return result;
        }

        /// <summary>
        /// Stores the typed control risk on the claim in the row.
        /// </summary>
        internal void SetControlRiskAccountClaim(MvModelUnit.TStrMd Md, string Value)
        {
            if (Md.VirtualData != null)
                (Md.VirtualData as MvAuditStepModelsUnit.TAccountClaim).ControlRisk = MvAuditStepModelsUnit.TPostMd.StrToControlRisk(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, Value, false);
        }

        /// <summary>
        /// The claim memo is the claim's EvaluationText; for a row without a claim the result stays
        /// at the default string value.
        /// </summary>
        internal string GetMemoAccountClaim(MvModelUnit.TStrMd Md)
        {
            string result = default;
            if (Md.VirtualData != null)
                result = (Md.VirtualData as MvAuditStepModelsUnit.TAccountClaim).EvaluationText;
            return result;
        }

        /// <summary>
        /// Writes the claim memo back to the claim; rows without a claim ignore it.
        /// </summary>
        internal void SetMemoAccountClaim(MvModelUnit.TStrMd Md, string Value)
        {
            if (Md.VirtualData != null)
                (Md.VirtualData as MvAuditStepModelsUnit.TAccountClaim).EvaluationText = Value;
        }

        /// <summary>
        /// Moves the post grid to the last visited post and replays a column-0 selection so the
        /// editors and detail grids are rebuilt for it, then points the claim memo at the first
        /// claim. With one fixed row and the post at column index 4, the selection lands on row 5.
        /// </summary>
        internal void SelectStartRow()
        {
            int rowPosition = GetStartRow(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LastVisitedPost);
            PostMvEndless.Row = rowPosition;
            // One throwaway flag serves both select calls.
            bool dummy = default;
            PostMvEndlessSelectCell(PostMvEndless, 0, rowPosition, ref dummy);
            AccountClaimMvEndlessSelectCell(AccountClaimMvEndless, 0, 1, ref dummy);
        }

        /// <summary>
        /// Applies the colour scheme, sizes and sets up the grids, binds the essential-post limit
        /// edit to its storage address, shows or hides the post detail controls and shrinks the
        /// info panel to fit its visible children. Needs FAppStorageUnit, because it reads
        /// country-specific settings and a storage model.
        /// </summary>
        internal void InitVisual()
        {
            int row;
            int q;
            CountrySpecificBaseUnit.TBaseCountrySpecific IBaseCountrySpecificInst;
            IBaseCountrySpecificInst = ((AuditStorageUnit.TAuditStorageUnit)(FAppStorageUnit)).CountrySpecific;
            ScrollBox1.ParentBackground = false;
            ScrollBox1.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            InternalControlRichEdit.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            WhatCanGoWrongRichEdit.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            PostMvEndless.Color = ColorStyleUnit.TColorStyle.GetMainEndlessColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            PostMvEndless.ColorActiveCell = ColorStyleUnit.TColorStyle.GetEndlessActiveCellColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            PostMvEndless.ColorActiveRow = ColorStyleUnit.TColorStyle.GetEndlessActiveRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            PostMvEndless.ColorEvenRow = ColorStyleUnit.TColorStyle.GetEndlessEvenRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            PostMvEndless.ColorOddRow = ColorStyleUnit.TColorStyle.GetEndlessOddRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            PostMvEndless.FixedColor = ColorStyleUnit.TColorStyle.GetEndlessFixedColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            // row is reused as a width here: the distance from the post grid's left edge to the
            // right edge of InternalControlRichEdit.
            row = (InternalControlRichEdit.Width + InternalControlRichEdit.Left) - PostMvEndless.Left;
            // Column 4 gets a fixed width of 35 before the width update below.
            PostMvEndless.Columns.get_List(4).Width = 35;
            ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, PostMvEndless, row, 0);
            AccountClaimMvEndless.Color = ColorStyleUnit.TColorStyle.GetMainEndlessColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            AccountClaimMvEndless.ColorActiveCell = ColorStyleUnit.TColorStyle.GetEndlessActiveCellColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            AccountClaimMvEndless.ColorActiveRow = ColorStyleUnit.TColorStyle.GetEndlessActiveRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            AccountClaimMvEndless.ColorEvenRow = ColorStyleUnit.TColorStyle.GetEndlessEvenRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            AccountClaimMvEndless.ColorOddRow = ColorStyleUnit.TColorStyle.GetEndlessOddRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            AccountClaimMvEndless.FixedColor = ColorStyleUnit.TColorStyle.GetEndlessFixedColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, AccountClaimMvEndless, PostMvMemo.Width, 0);
            InherentRiskMvEndless.Color = ColorStyleUnit.TColorStyle.GetMainEndlessColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            InherentRiskMvEndless.ColorActiveCell = ColorStyleUnit.TColorStyle.GetEndlessActiveCellColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            InherentRiskMvEndless.ColorActiveRow = ColorStyleUnit.TColorStyle.GetEndlessActiveRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            InherentRiskMvEndless.ColorEvenRow = ColorStyleUnit.TColorStyle.GetEndlessEvenRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            InherentRiskMvEndless.ColorOddRow = ColorStyleUnit.TColorStyle.GetEndlessOddRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            InherentRiskMvEndless.FixedColor = ColorStyleUnit.TColorStyle.GetEndlessFixedColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            // Both detail grids get a fixed row height of 18 and are sized to the width of
            // InternalControlRichEdit.
            InherentRiskMvEndless.DefaultRowHeight = 18;
            InherentRiskMvEndless.Columns.get_List(1).Width = 45;
            ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, InherentRiskMvEndless, InternalControlRichEdit.Width, 0);
            InherentRiskSRMvCheckBox.Caption = "";
            WCGWMvEndless.Color = ColorStyleUnit.TColorStyle.GetMainEndlessColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            WCGWMvEndless.ColorActiveCell = ColorStyleUnit.TColorStyle.GetEndlessActiveCellColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            WCGWMvEndless.ColorActiveRow = ColorStyleUnit.TColorStyle.GetEndlessActiveRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            WCGWMvEndless.ColorEvenRow = ColorStyleUnit.TColorStyle.GetEndlessEvenRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            WCGWMvEndless.ColorOddRow = ColorStyleUnit.TColorStyle.GetEndlessOddRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            WCGWMvEndless.FixedColor = ColorStyleUnit.TColorStyle.GetEndlessFixedColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            WCGWMvEndless.DefaultRowHeight = 18;
            ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, WCGWMvEndless, InternalControlRichEdit.Width, 0);
            WCGWMvEndless.Visible = true;
            LimitForEssentialPostFloatMvEdit.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            // The limit edit is bound to the "limit-balance-sheet-item" model under the
            // materiality-number form of the year string from MakeYearsStr(1); the guide steps
            // compare balances against this value.
            LimitForEssentialPostFloatMvEdit.Address = CompDataUnit.TCompData.MakeYearsStr(1) + MvCompanyDescriptionUnit.TMvMaterialityNumberModel.MaterialityNumberModelFactory.Instance.GroupString() + "/" + MvCompanyDescriptionUnit.TMvMaterialityNumberModel.MaterialityNumberModelFactory.Instance.HardCodedFormId() + "/" + "limit-balance-sheet-item";
            UpdateRisksAreSetOnAccountClaim();
            if (!WCGWMvEndless.Visible)
            {
                q = RoutineDescriptionLabel.Top - WCGWMvEndless.Top;
                RoutineDescriptionLabel.Top = RoutineDescriptionLabel.Top - q;
                InternalControlRichEdit.Top = InternalControlRichEdit.Top - q;
            }

            // The country-specific settings decide whether the high-materiality-only option is
            // offered at all.
            SetOnlyRisksOnPostWithHighMaterialityMvCheckBox.Visible = IBaseCountrySpecificInst.SetOnlyRisksOnPostWithHighMaterialityIsVisible();
            {
                Elrevia.Vcl.TRect v;
                // q is the panel's slack: its height minus the height of its visible children plus
                // a 10-pixel margin. For a 300-pixel panel with 200 pixels of visible content, q
                // is 90.
                v = ReUtilsUnit.TPanelHelper.VisibleChildrensBoundingRect(PostInfoPanel);
                q = PostInfoPanel.Height - (10 + (v.Bottom - v.Top));
            }

            // The panel shrinks by q and moves down by q, keeping its bottom edge, and the post
            // grid grows by q into the freed space; with q = 90, 300 becomes 210.
            PostInfoPanel.Height = PostInfoPanel.Height - q;
            PostInfoPanel.Top = PostInfoPanel.Top + q;
            PostMvEndless.Height = PostMvEndless.Height + q;
            {
                MvModelUnit.TStrMd mdk;
                // Reads the chosen amount of documentation from the storage model; the three
                // listed values show the post detail controls and any other value hides them.
                mdk = (MvModelUnit.TStrMd)(MvUtilsUnit.TMvUtil.GetModel(FAppStorageUnit, "/root/years[1]/fundamentaldata/documentation-guide/amount-of-doc"));
                if ((String.CompareOrdinal(mdk.Value, "minimal") == 0) || (String.CompareOrdinal(mdk.Value, "limited") == 0) || (String.CompareOrdinal(mdk.Value, "full") == 0))
                    ShowPostInfoPanel(true);
                else
                    ShowPostInfoPanel(false);
            }
        }

        /// <summary>
        /// Sets one inherent risk on every account claim of the post in the current row. The claim
        /// grid is rebuilt for an empty post id before the claims change and for the post
        /// afterwards, so it ends up showing the new values; the post grid is repainted in between.
        /// Nothing happens when the row has no post.
        /// </summary>
        internal void SetInherentRiskOnAllAccountOnCurrentPost(MvAuditStepModelsUnit.TInherentRisk InherentRisk)
        {
            MvAuditStepModelsUnit.TPostMd? post;
            post = GetPostFromRow(PostMvEndless.Row);
            if (post != null)
            {
                UpdateAccountClaimList("");
                for (int grid_Row_2 = 0, loopTo = post.AccountClaimList.Count - 1; grid_Row_2 <= loopTo; grid_Row_2++)
                    post.AccountClaimList[grid_Row_2].InherentRisk = InherentRisk;
                PostMvEndless.Refresh();
                UpdateAccountClaimList(post.Id);
            }
        }

        /// <summary>
        /// Control-risk counterpart of the method above, with the same rebuild, change and rebuild
        /// order.
        /// </summary>
        internal void SetControlRiskOnAllAccountOnCurrentPost(MvAuditStepModelsUnit.TControlRisk ControlRisk)
        {
            MvAuditStepModelsUnit.TPostMd? post;
            post = GetPostFromRow(PostMvEndless.Row);
            if (post != null)
            {
                UpdateAccountClaimList("");
                for (int grid_Row_2 = 0, loopTo = post.AccountClaimList.Count - 1; grid_Row_2 <= loopTo; grid_Row_2++)
                    post.AccountClaimList[grid_Row_2].ControlRisk = ControlRisk;
                PostMvEndless.Refresh();
                UpdateAccountClaimList(post.Id);
            }
        }

        /// <summary>
        /// Reads the form's "wcgw-use-action-list" flag from the storage model under year path
        /// "years[1]"; a missing model gives false.
        /// </summary>
        internal bool UseEndlesWhatCanGoWrong(string aFormId)
        {
            bool result = default;
            MvModelUnit.ModelNode? getProp = ((AuditStorageUnit.TAuditStorageUnit)(FAppStorageUnit)).ModelManager.GetModelWithAddress("/root/years[1]/routine-description/" + aFormId + "/" + "wcgw-use-action-list");
            if (getProp != null)
                result = ((MvModelUnit.TBoolMd)(getProp)).Value;
            return result;
        }

        /// <summary>
        /// Returns true for any control and lock state, without changing the control.
        /// </summary>
        internal bool LockControl(TControl? AControl, bool Lock)
        {
            return true;
        }

        /// <summary>
        /// Explicit ILockView implementation that forwards to the internal method.
        /// </summary>
        bool AuditMvViewUnit.ILockView.LockControl(TControl? AControl, bool Lock)
        {
            return LockControl(AControl, Lock);
        }

        /// <summary>
        /// Runs after the lock pass and enables the two filter check boxes.
        /// </summary>
        internal void AfterLock()
        {
            HideRowsWithoutBalanceMvCheckBox.Enabled = true;
            ShowOnlyEssentialPostsMvCheckBox.Enabled = true;
        }

        /// <summary>
        /// Explicit ILockView implementation that forwards to AfterLock.
        /// </summary>
        void AuditMvViewUnit.ILockView.AfterLock()
        {
            AfterLock();
        }

        /// <summary>
        /// Sets the visibility of the eleven detail controls under the post grid: passing true
        /// shows them all and false hides them all.
        /// </summary>
        internal void ShowPostInfoPanel(bool Hide)
        {
            InherentRiskMvEndless.Visible = Hide;
            InherentRiskMvLabel.Visible = Hide;
            SpecialRiskMvCheckBox.Visible = Hide;
            AccountClaimMvEndless.Visible = Hide;
            WCGWMvEndless.Visible = Hide;
            AccountClaimLabel.Visible = Hide;
            AccountClaimMvMemo.Visible = Hide;
            WhatCanGoWrong_Label.Visible = Hide;
            WhatCanGoWrongRichEdit.Visible = Hide;
            RoutineDescriptionLabel.Visible = Hide;
            InternalControlRichEdit.Visible = Hide;
        }

        /// <summary>
        /// Saves both rich edits' text to temporary RTF streams before the base scaling and loads
        /// it back afterwards, which also frees the streams. The in-cell combo boxes are then sized
        /// to the scaled row height of the grid they edit, and the four grids are widened again.
        /// For M = 120 and D = 96 the stored ratio is 1.25.
        /// </summary>
        protected internal override void ChangeScale(int M, int D)
        {
            FScaleRatio = M / (double)D;
            TStream internalControlRtf;
            TStream whatCanGoWrongRtf;
            internalControlRtf = ScaleUtilsUnit.TScaleUtils.SaveTempRtf(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, InternalControlRichEdit);
            whatCanGoWrongRtf = ScaleUtilsUnit.TScaleUtils.SaveTempRtf(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, WhatCanGoWrongRichEdit);
            // Controls are scaled between the save and the reload, so the rich edits get their
            // saved text back after scaling.
            base.ChangeScale(M, D);
            int s;
            // Combo box height and item height follow the post grid's row height so the editors
            // fit its cells; the claim editors follow the claim grid below.
            s = PostMvEndless.DefaultRowHeight;
            MaterialityStrMvComboBox.Height = s;
            MaterialityStrMvComboBox.ItemHeight = s;
            InherentRiskStrMvComboBox.Height = s;
            InherentRiskStrMvComboBox.ItemHeight = s;
            ControlRiskStrMvComboBox.Height = s;
            ControlRiskStrMvComboBox.ItemHeight = s;
            SubstantiveTestingStrMvComboBox.Height = s;
            SubstantiveTestingStrMvComboBox.ItemHeight = s;
            s = AccountClaimMvEndless.DefaultRowHeight;
            InherentRiskOnAccountingClaimStrMvComboBox.Height = s;
            InherentRiskOnAccountingClaimStrMvComboBox.ItemHeight = s;
            ControlRiskOnAccountingClaimStrMvComboBox.Height = s;
            ControlRiskOnAccountingClaimStrMvComboBox.ItemHeight = s;
            ScaleUtilsUnit.TScaleUtils.LoadTempRtfAndFreeStream(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, InternalControlRichEdit, internalControlRtf);
            ScaleUtilsUnit.TScaleUtils.LoadTempRtfAndFreeStream(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, WhatCanGoWrongRichEdit, whatCanGoWrongRtf);
            int postGridWidth;
            // The post grid width here runs from the frame's Left to the right edge of
            // InternalControlRichEdit.
            postGridWidth = (InternalControlRichEdit.Width + InternalControlRichEdit.Left) - Left;
            ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, PostMvEndless, postGridWidth, 0);
            ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, AccountClaimMvEndless, PostMvMemo.Width, 0);
            ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, InherentRiskMvEndless, InternalControlRichEdit.Width, 0);
            ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, WCGWMvEndless, InternalControlRichEdit.Width, 0);
        }

        /// <summary>
        /// Frees the four model managers and four views built by this frame, then the base frame;
        /// the Disposed_ flag makes later calls do nothing.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                FPostView.Free();
                FPostManager.Free();
                FAccountClaimView.Free();
                FAccountClaimManager.Free();
                FInherentRiskManager.Free();
                FInherentRiskView.Free();
                FWcgwManager.Free();
                FWcgwView.Free();
                base.Destroy();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Sets up the frame for a storage unit and planning form. The order matters: the storage
        /// unit and form data are stored first, the view is bound to them, the lazily created
        /// managers are reset, the top panel is built, then InitVisual, header row heights, the
        /// post grid columns and its rows follow. The check box click handlers are assigned after
        /// the first row build.
        /// </summary>
        public void InitGui(TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd)
        {
            FAppStorageUnit = AppStorageUnit;
            FFormData = (MvPlanningUnit.TMvPlanningModel)(AuditFormMd);
            // Binding to the storage's model manager at the form's address lets the designer-bound
            // controls read and write the planning form data.
            PlanningModelView.ModelManager = ((AuditStorageUnit.TAuditStorageUnit)(FAppStorageUnit)).ModelManager;
            PlanningModelView.BaseAddress = FFormData.GetAddress().GetAsString();
            // The conversion message link is visible only when the form data's "show-cnv-msg" flag
            // is true.
            CnvMsgMvLinkLabel.Visible = ((MvModelUnit.TBoolMd)(FFormData.GetModelWithAddress("show-cnv-msg"))).Value;
            FPostManager = null;
            FAccountClaimManager = null;
            FAccountClaimManager = null;
            FAccountClaimView = null;
            FInherentRiskManager = null;
            FInherentRiskView = null;
            FWcgwManager = null;
            FWcgwView = null;
            TopPanel_Frame = new TopPanelFrameUnit.TTopPanel_Frame(MainTopPanel);
            // The top panel frame's Init returns the height the panel gets.
            MainTopPanel.Height = TopPanel_Frame.Init(FAppStorageUnit, PlanningModelView.GetModel(""), true);
            TopPanel_Frame.Align = TAlign.alClient;
            SelectFirst();
            BottomPanel.ParentBackground = false;
            InitVisual();
            // The header rows of both grids get a height of 16.
            PostMvEndless.set_RowHeights(0, 16);
            AccountClaimMvEndless.set_RowHeights(0, 16);
            CreateTemporaryPostModels();
            CreateTemporaryPostLines();
            HideRowsWithoutBalanceMvCheckBox.OnClick = HideRowsWithoutBalanceCheckBoxClick;
            ShowOnlyEssentialPostsMvCheckBox.OnClick = ShowOnlyEssentialPostsCheckBoxClick;
            // For the "NOR" local language the substantive testing editor starts at its second
            // item.
            if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "NOR"))
                SubstantiveTestingStrMvComboBox.ItemIndex = 1;
        }

        /// <summary>
        /// Nothing to release here; the models are freed in Destroy.
        /// </summary>
        public void DoneGui()
        {
        }

        /// <summary>
        /// Asks the country-specific settings for a help id for this form, passing the class name
        /// and revision 0; when none is given, a fixed default id is used.
        /// </summary>
        public string GetHelpId()
        {
            int formRevision = 0;
            string formId;
            if (((AuditStorageUnit.TAuditStorageUnit)(FAppStorageUnit)).CountrySpecific.GetFormHelpId(FFormData, GetType().Name, formRevision, out formId))
                return formId;
            else
                return "EvalOfMaterialityAndRiskPlanning_MONITOR";
        }

        /// <summary>
        /// Runs the unit class's static constructor first, so its static fields, such as the two
        /// filter flags written by the check box handlers, are initialised before any frame uses
        /// them.
        /// </summary>
        static TEvaluationOfMaterialityAndRiskFrame()
        {
            RuntimeHelpers.RunClassConstructor(typeof(MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.Units.MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit).TypeHandle);
        }

        /// <summary>
        /// CreateControls creates the designer controls named by the public fields.
        /// </summary>
        public TEvaluationOfMaterialityAndRiskFrame(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            CreateControls();
        }

        /// <summary>
        /// Fills both lists with one name=value entry per audit post: the absolute value of the
        /// post's rounded closing and opening period sums. A closing sum of -1234.6 rounds to -1235
        /// and is stored as "1235", so debit and credit balances compare alike against the limit. A
        /// post whose account grid model is null gets "0". Unlike CreateTemporaryPostLines, there
        /// is no fallback to the individual accounts.
        /// </summary>
        private static void FillSumListsFromModels(ref BalanceSumLists a, TEvaluationOfMaterialityAndRiskFrame Self)
        {
            MvAuditStepModelsUnit.TPostMd? postMd;
            MvModelUnit.ModelNode? postList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(Self.FAppStorageUnit, 1);
            int t;
            int t_end;
            t_end = postList.ModelCount() - 1;
            for (t = 0; t <= t_end; t++)
            {
                double to = 0;
                double to_1 = 0;
                postMd = (MvAuditStepModelsUnit.TPostMd)(postList.GetModel(t));
                MvModelUnit.ModelNode? getMt = AccountRowModelCollectUnit.TAccountRowModelCollect.CreateAccountGridModel(AccountRowModelCollectUnit.TAccountRowModelCollect.AccountRowModelClassRef.AccountGrid, Self.FAppStorageUnit, Self.GetPostAccountTypes(postMd.Id), postMd.Id);
                if (getMt != null)
                {
                    // Rounded to long here and again in the absolute-value step below; the second
                    // rounding leaves the whole number as it is.
                    to = checked((long)Math.Round(((MvModelUnit.TFloatMd)(getMt.GetModelWithAddress("periodendsum-floatedit"))).Value));
                    to_1 = checked((long)Math.Round(((MvModelUnit.TFloatMd)(getMt.GetModelWithAddress("periodstartsum-floatedit"))).Value));
                }

                a.ClosingBalanceSumList.set_Values(postMd.Id, Elrevia.Vcl.Units.SysUtils.IntToStr(Math.Abs(checked((long)Math.Round(to)))));
                a.OpeningBalanceSumList.set_Values(postMd.Id, Elrevia.Vcl.Units.SysUtils.IntToStr(Math.Abs(checked((long)Math.Round(to_1)))));
            }
        }

        /// <summary>
        /// For every post, when the essential-post limit is above zero: a post with a special
        /// inherent risk becomes high if its opening sum is above zero. Other posts whose balance
        /// on the chosen basis is zero get blank materiality and post risks; the rest become high
        /// when the limit is at most that balance. With a limit of 50000, a closing balance of
        /// 60000 gives high, while 40000 leaves the materiality unchanged.
        /// </summary>
        private static void SetMaterialityGuideAbove(ref BalanceSumLists a, TEvaluationOfMaterialityAndRiskFrame Self, bool UpdateFromOpeningBalances)
        {
            DoneFlag doneFlag = default;
            if (Self.LimitForEssentialPostFloatMvEdit.Value > 0F)
            {
                MvAuditStepModelsUnit.TPostMd? postMd;
                long balance;
                MvModelUnit.ModelNode? postList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(Self.FAppStorageUnit, 1);
                int t_end = postList.ModelCount() - 1;
                for (int t = 0; t <= t_end; t++)
                {
                    postMd = (MvAuditStepModelsUnit.TPostMd)(postList.GetModel(t));
                    if (RiskFrameUnit.TRisk_Frame.HasWorkpaperInherentSpecRisk(MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(Self.FAppStorageUnit), postMd.Id))
                    {
                        // Special-risk posts are judged by the opening sum alone, whatever basis
                        // the dialog chose.
                        if (Elrevia.Vcl.Units.SysUtils.StrToInt64(a.OpeningBalanceSumList.get_Values(postMd.Id)) > 0L)
                        {
                            postMd.Materiality = MvAuditStepModelsUnit.TMateriality.mtHigh;
                        }
                    }
                    else
                    {
                        // The zero test uses the opening balance when UpdateFromOpeningBalances is
                        // set and the closing balance otherwise.
                        balance = Elrevia.Vcl.Units.SysUtils.StrToInt64(a.ClosingBalanceSumList.get_Values(postMd.Id));
                        long openingBalance = Elrevia.Vcl.Units.SysUtils.StrToInt64(a.OpeningBalanceSumList.get_Values(postMd.Id));
                        if (UpdateFromOpeningBalances)
                        {
                            if (openingBalance == 0L)
                                SetRisksToBlank(ref doneFlag, postMd);
                        }
                        else if (balance == 0L)
                            SetRisksToBlank(ref doneFlag, postMd);
                        // A post blanked by SetRisksToBlank is not tested against the limit.
                        if (!doneFlag.Done)
                        {
                            if (UpdateFromOpeningBalances)
                                balance = Elrevia.Vcl.Units.SysUtils.StrToInt64(a.OpeningBalanceSumList.get_Values(postMd.Id));
                            else
                                balance = Elrevia.Vcl.Units.SysUtils.StrToInt64(a.ClosingBalanceSumList.get_Values(postMd.Id));
                            if (Self.LimitForEssentialPostFloatMvEdit.Value <= balance)
                            {
                                postMd.Materiality = MvAuditStepModelsUnit.TMateriality.mtHigh;
                            }
                        }

                        // Reset for every non-special post so the flag never carries over to the
                        // next post.
                        doneFlag.Done = false;
                    }
                }
            }
        }

        /// <summary>
        /// Blanks the post-level materiality and both post risks and marks the post as done;
        /// account-claim risks are not touched here.
        /// </summary>
        private static void SetRisksToBlank(ref DoneFlag a, MvAuditStepModelsUnit.TPostMd aPostMd)
        {
            aPostMd.Materiality = MvAuditStepModelsUnit.TMateriality.mtBlank;
            aPostMd.InherentRisk = MvAuditStepModelsUnit.TInherentRisk.irBlank;
            aPostMd.ControlRisk = MvAuditStepModelsUnit.TControlRisk.crBlank;
            a.Done = true;
        }

        /// <summary>
        /// For every post without a special inherent risk whose balance on the chosen basis is
        /// below a positive limit and that has a non-zero closing or opening balance, sets low
        /// materiality and blank post risks and blanks the risks of all its account claims. With a
        /// limit of 50000 and a basis of 20000 the post becomes low; a post with both balances zero
        /// is left as it is.
        /// </summary>
        private static void SetMaterialityGuideBelow(ref BalanceSumLists a, TEvaluationOfMaterialityAndRiskFrame Self, bool UpdateFromOpeningBalances)
        {
            if (Self.LimitForEssentialPostFloatMvEdit.Value > 0F)
            {
                // The holder carries the current post into the static helpers by ref.
                PostMdHolder frm = default;
                MvModelUnit.ModelNode? postList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(Self.FAppStorageUnit, 1);
                int t_end = postList.ModelCount() - 1;
                for (int t = 0; t <= t_end; t++)
                {
                    frm.PostMd = (MvAuditStepModelsUnit.TPostMd)(postList.GetModel(t));
                    if (!RiskFrameUnit.TRisk_Frame.HasWorkpaperInherentSpecRisk(MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(Self.FAppStorageUnit), frm.PostMd.Id))
                    {
                        long balance = Elrevia.Vcl.Units.SysUtils.StrToInt64(a.ClosingBalanceSumList.get_Values(frm.PostMd.Id));
                        long openingBalance = Elrevia.Vcl.Units.SysUtils.StrToInt64(a.OpeningBalanceSumList.get_Values(frm.PostMd.Id));
                        long usedBalanceValue;
                        if (UpdateFromOpeningBalances)
                            usedBalanceValue = openingBalance;
                        else
                            usedBalanceValue = balance;
                        // The long balance is compared with the float limit; a basis equal to the
                        // limit is not below it and is left unchanged.
                        if (Self.LimitForEssentialPostFloatMvEdit.Value > usedBalanceValue)
                        {
                            if (balance != 0L || openingBalance != 0L)
                            {
                                frm.PostMd.Materiality = MvAuditStepModelsUnit.TMateriality.mtLow;
                                frm.PostMd.InherentRisk = MvAuditStepModelsUnit.TInherentRisk.irBlank;
                                frm.PostMd.ControlRisk = MvAuditStepModelsUnit.TControlRisk.crBlank;
                                SetInherentRiskOnAllAccountOnCurrentPost(ref frm, Self, frm.PostMd, MvAuditStepModelsUnit.TInherentRisk.irBlank);
                                SetControlRiskOnAllAccountOnCurrentPost(ref frm, Self, frm.PostMd, MvAuditStepModelsUnit.TControlRisk.crBlank);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Blanks or sets the inherent risk of every claim of the given post and rebuilds the claim
        /// grid around the change. The loop count comes from a.PostMd and the writes go to aPostMd;
        /// SetMaterialityGuideBelow passes the same post as both.
        /// </summary>
        private static void SetInherentRiskOnAllAccountOnCurrentPost(ref PostMdHolder a, TEvaluationOfMaterialityAndRiskFrame Self, MvAuditStepModelsUnit.TPostMd aPostMd, MvAuditStepModelsUnit.TInherentRisk InherentRisk)
        {
            if (aPostMd != null)
            {
                Self.UpdateAccountClaimList("");
                for (int grid_Row_2 = 0, loopTo = a.PostMd.AccountClaimList.Count - 1; grid_Row_2 <= loopTo; grid_Row_2++)
                    aPostMd.AccountClaimList[grid_Row_2].InherentRisk = InherentRisk;
                Self.PostMvEndless.Refresh();
                Self.UpdateAccountClaimList(aPostMd.Id);
            }
        }

        /// <summary>
        /// Control-risk counterpart of the helper above, with the same grid rebuild before and
        /// after the claims change.
        /// </summary>
        private static void SetControlRiskOnAllAccountOnCurrentPost(ref PostMdHolder a, TEvaluationOfMaterialityAndRiskFrame Self, MvAuditStepModelsUnit.TPostMd aPostMd, MvAuditStepModelsUnit.TControlRisk ControlRisk)
        {
            if (aPostMd != null)
            {
                Self.UpdateAccountClaimList("");
                for (int grid_Row_2 = 0, loopTo = a.PostMd.AccountClaimList.Count - 1; grid_Row_2 <= loopTo; grid_Row_2++)
                    aPostMd.AccountClaimList[grid_Row_2].ControlRisk = ControlRisk;
                Self.PostMvEndless.Refresh();
                Self.UpdateAccountClaimList(aPostMd.Id);
            }
        }

        /// <summary>
        /// Gives every low-materiality post without a special inherent risk the
        /// check-against-annual-report testing level; all other posts keep their level.
        /// </summary>
        private static void SetSubstantiveTestingOnLowPosts(TEvaluationOfMaterialityAndRiskFrame Self)
        {
            MvAuditStepModelsUnit.TPostMd? postMd;
            MvModelUnit.ModelNode? postList;
            int t;
            int t_end;
            postList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(Self.FAppStorageUnit, 1);
            t_end = postList.ModelCount() - 1;
            for (t = 0; t <= t_end; t++)
            {
                postMd = (MvAuditStepModelsUnit.TPostMd)(postList.GetModel(t));
                if (!RiskFrameUnit.TRisk_Frame.HasWorkpaperInherentSpecRisk(MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(Self.FAppStorageUnit), postMd.Id))
                {
                    MvAuditStepModelsUnit.TMateriality Mt;
                    Mt = postMd.Materiality;
                    if (Mt == MvAuditStepModelsUnit.TMateriality.mtLow)
                        postMd.SubstantiveTesting = MvAuditStepModelsUnit.TSubstantiveTesting.stCheckAgainstAnnualReport;
                }
            }
        }

        /// <summary>
        /// Button1Click calls this once for medium and once for high materiality. A post without a
        /// special inherent risk whose materiality matches gets obligatory testing when the review
        /// type is obligatory and extended testing otherwise; non-matching posts are left
        /// unchanged.
        /// </summary>
        private static void SetSubstantiveTestingOnPosste(TEvaluationOfMaterialityAndRiskFrame Self, MvAuditStepModelsUnit.TMateriality SetOnMateriality, MvAuditStepModelsUnit.TReviewType ReviewType)
        {
            MvAuditStepModelsUnit.TPostMd? postMd;
            MvModelUnit.ModelNode? postList;
            int t;
            int t_end;
            postList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(Self.FAppStorageUnit, 1);
            t_end = postList.ModelCount() - 1;
            for (t = 0; t <= t_end; t++)
            {
                postMd = (MvAuditStepModelsUnit.TPostMd)(postList.GetModel(t));
                if (!RiskFrameUnit.TRisk_Frame.HasWorkpaperInherentSpecRisk(MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(Self.FAppStorageUnit), postMd.Id))
                {
                    // The else binds to the special-risk test, not to the materiality test. So a
                    // post with a special inherent risk gets obligatory testing whenever the
                    // review type is obligatory, whatever its materiality. When the review type is not
                    // obligatory, such a post is left alone.
                    if (postMd.Materiality == SetOnMateriality)
                        if (ReviewType == MvAuditStepModelsUnit.TReviewType.rtObligatory)
                            postMd.SubstantiveTesting = MvAuditStepModelsUnit.TSubstantiveTesting.stObligatory;
                        else
                            postMd.SubstantiveTesting = MvAuditStepModelsUnit.TSubstantiveTesting.stExtended;
                }
                else if (ReviewType == MvAuditStepModelsUnit.TReviewType.rtObligatory)
                    postMd.SubstantiveTesting = MvAuditStepModelsUnit.TSubstantiveTesting.stObligatory;
            }
        }

        /// <summary>
        /// Sets the given inherent risk on every account claim of each post with a non-zero closing
        /// or opening balance; with the high-materiality-only option on, only high posts qualify.
        /// Posts with special risks are included, and post-level risks are not changed.
        /// </summary>
        private static void SetInherentRiskGuide(ref BalanceSumLists a, TEvaluationOfMaterialityAndRiskFrame Self, MvAuditStepModelsUnit.TInherentRisk Ir)
        {
            MvAuditStepModelsUnit.TPostMd? postMd;
            MvModelUnit.ModelNode? postList;
            int t;
            int t_end;
            long balance;
            long openingBalance;
            postList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(Self.FAppStorageUnit, 1);
            t_end = postList.ModelCount() - 1;
            for (t = 0; t <= t_end; t++)
            {
                postMd = (MvAuditStepModelsUnit.TPostMd)(postList.GetModel(t));
                balance = Elrevia.Vcl.Units.SysUtils.StrToInt64(a.ClosingBalanceSumList.get_Values(postMd.Id));
                openingBalance = Elrevia.Vcl.Units.SysUtils.StrToInt64(a.OpeningBalanceSumList.get_Values(postMd.Id));
                if (balance != 0L || openingBalance != 0L)
                    if (!Self.SetOnlyRisksOnPostWithHighMaterialityMvCheckBox.Value || postMd.Materiality == MvAuditStepModelsUnit.TMateriality.mtHigh)
                    {
                        for (int grid_Row_3 = 0, loopTo = postMd.AccountClaimList.Count - 1; grid_Row_3 <= loopTo; grid_Row_3++)
                            postMd.AccountClaimList[grid_Row_3].InherentRisk = Ir;
                    }
            }
        }

        /// <summary>
        /// Same as the inherent-risk guide for control risk, except that a post with a special
        /// inherent risk qualifies even when both its balances are zero.
        /// </summary>
        private static void SetControlRiskGuide(ref BalanceSumLists a, TEvaluationOfMaterialityAndRiskFrame Self, MvAuditStepModelsUnit.TControlRisk Cr)
        {
            MvAuditStepModelsUnit.TPostMd? postMd;
            int t;
            int t_end;
            bool hasSpecialRisks;
            long balance;
            long openingBalance;
            MvModelUnit.ModelNode? postList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(Self.FAppStorageUnit, 1);
            t_end = postList.ModelCount() - 1;
            for (t = 0; t <= t_end; t++)
            {
                postMd = (MvAuditStepModelsUnit.TPostMd)(postList.GetModel(t));
                hasSpecialRisks = RiskFrameUnit.TRisk_Frame.HasWorkpaperInherentSpecRisk(MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(Self.FAppStorageUnit), postMd.Id);
                balance = Elrevia.Vcl.Units.SysUtils.StrToInt64(a.ClosingBalanceSumList.get_Values(postMd.Id));
                openingBalance = Elrevia.Vcl.Units.SysUtils.StrToInt64(a.OpeningBalanceSumList.get_Values(postMd.Id));
                if (balance != 0L || openingBalance != 0L || hasSpecialRisks)
                    if (!Self.SetOnlyRisksOnPostWithHighMaterialityMvCheckBox.Value || postMd.Materiality == MvAuditStepModelsUnit.TMateriality.mtHigh)
                    {
                        for (int grid_Row_3 = 0, loopTo = postMd.AccountClaimList.Count - 1; grid_Row_3 <= loopTo; grid_Row_3++)
                            postMd.AccountClaimList[grid_Row_3].ControlRisk = Cr;
                    }
            }
        }

        /// <summary>
        /// Returns true as soon as any post that is not high has an inherent or control risk above
        /// blank, either on the post or on one of its account claims; returns false when none has
        /// one.
        /// </summary>
        private static bool CheckForRisksOnNonMaterialPost(TEvaluationOfMaterialityAndRiskFrame Self)
        {
            MvAuditStepModelsUnit.TPostMd? postMd;
            int t;
            MvModelUnit.ModelNode? postList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(Self.FAppStorageUnit, 1);
            int t_end = postList.ModelCount() - 1;
            for (t = 0; t <= t_end; t++)
            {
                postMd = postList.GetModel(t) as MvAuditStepModelsUnit.TPostMd;
                if (postMd.Materiality != MvAuditStepModelsUnit.TMateriality.mtHigh)
                {
                    if (postMd.InherentRisk > MvAuditStepModelsUnit.TInherentRisk.irBlank || postMd.ControlRisk > MvAuditStepModelsUnit.TControlRisk.crBlank)
                        return true;

                    int claimEnd = postMd.AccountClaimList.Count - 1;
                    for (int t_1 = 0; t_1 <= claimEnd; t_1++)
                    {
                        if (postMd.AccountClaimList[t_1].InherentRisk > MvAuditStepModelsUnit.TInherentRisk.irBlank || postMd.AccountClaimList[t_1].ControlRisk > MvAuditStepModelsUnit.TControlRisk.crBlank)
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// For every post that is not high: clears both lock flags, sets every account claim's
        /// risks to blank and then sets the post's own inherent and control risk to blank.
        /// </summary>
        private static void DeleteRisksOnNonMaterialPosts(TEvaluationOfMaterialityAndRiskFrame Self)
        {
            MvAuditStepModelsUnit.TPostMd? postMd;
            int t;
            int t_1;
            MvModelUnit.ModelNode? postList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(Self.FAppStorageUnit, 1);
            int t_end = postList.ModelCount() - 1;
            for (t = 0; t <= t_end; t++)
            {
                postMd = postList.GetModel(t) as MvAuditStepModelsUnit.TPostMd;
                if (postMd.Materiality != MvAuditStepModelsUnit.TMateriality.mtHigh)
                {
                    postMd.LockInherentRisk = false;
                    postMd.LockControlRisk = false;
                    int claimEnd = postMd.AccountClaimList.Count - 1;
                    for (t_1 = 0; t_1 <= claimEnd; t_1++)
                    {
                        postMd.AccountClaimList[t_1].InherentRisk = MvAuditStepModelsUnit.TInherentRisk.irBlank;
                        postMd.AccountClaimList[t_1].ControlRisk = MvAuditStepModelsUnit.TControlRisk.crBlank;
                    }

                    postMd.InherentRisk = MvAuditStepModelsUnit.TInherentRisk.irBlank;
                    postMd.ControlRisk = MvAuditStepModelsUnit.TControlRisk.crBlank;
                }
            }
        }
    }
}
