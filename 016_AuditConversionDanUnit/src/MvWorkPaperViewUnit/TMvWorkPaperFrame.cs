/*
 * Presents one audit work paper as a VCL frame: the post's account compilation grid, its risk
 * labels and evaluation text, a work program list of audit steps with notes and statuses,
 * intermediate goals, and a grid of selection queries with the documents they produced. InitGui
 * stores the storage unit and the work paper model, then runs Init, which builds every view from
 * that model. Later refreshes go through UpdateWorkProgramListBox, UpdateAccountEndless and
 * BuildGridList. The work program list box holds only empty strings and is owner-drawn from
 * FWorkProgramList by index, so the two are always rebuilt together. LoadWorkProgramData and
 * SaveWorkProgramData copy data between the selected row's When and the edit controls, and an idle
 * handler keeps control states and panel sizes matched to the current row and page.
 */
using System;
using System.Collections.Generic;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.VclX;
using MvEndlessControlUnit;
using MvModelViewControlsUnit;
using MvViewUnit;
using MvModelUnit;
using MvWorkPaperUnit;
using Elrevia.Vcl.Samples;
using ReTypes;
using CyveviaSystemUtils;
using Elrevia.Vcl.Units;

namespace MvWorkPaperViewUnit {
  [TUnitNameAttribute("MvWorkPaperViewUnit")]
  public partial class TMvWorkPaperFrame : TFrame, AuditMvViewUnit.IAuditViewGui, AuditMvViewUnit.ILockView {

    public TPopupMenu IntermediateTabSheetPopupMenu;
    public TMenuItem CutMenuItem;
    public TMenuItem CopyMenuItem;
    public TMenuItem PasteMenuItem;
    public TMenuItem SeparatorAfterPasteMenuItem;
    public TMenuItem PostSeems;
    public TMenuItem VendorsSentenceMenuItem;
    public TMenuItem UserSentenceMenuItem;
    public TMenuItem SeparatorBeforeErrorNoteMenuItem;
    public TMenuItem ErrornoteMenuItem;
    public TPanel MainTopPanel;
    public TPanel TopPanel;
    public TPanel AccountCompilation_Panel;
    public TShape AccountCompilationShape;
    public TLabel AccountCompilation_Label;
    public TLabel SplitAccount_Label;
    public TMvEndless AccountCompilation_MvEndless;
    public TStrMvEdit AccountCompilation_Account_StrMvEdit;
    public TStrMvEdit AccountCompilation_Term_StrMvEdit;
    public TFloatMvEdit AccountCompilation_PeriodEnd_FloatMvEdit;
    public TFloatMvEdit AccountCompilation_Variation_FloatMvEdit;
    public TFloatMvEdit AccountCompilation_Period_Start_FloatMvEdit;
    public TStrMvEdit AccountCompilation_Reference_StrMvEdit;
    public TFloatMvEdit PeriodEndSumFloatMvEdit;
    public TFloatMvEdit VariationSumFloatMvEdit;
    public TFloatMvEdit PeriodStartSumFloatMvEdit;
    /// <summary>
    /// Its item index selects the account filter for the compilation grid: 0 is balance, 1 is
    /// income and 2 is both (see GetAccountEndlessPostAccountTypeFilterSet). The index is saved to
    /// settings whenever it changes.
    /// </summary>
    public TComboBox ShowPostAccountTypesComboBox;
    public TPanel StateTopPanel;
    public TPanel PageControl_Panel;
    public TPageControl WorkPaper_PageControl;
    public TTabSheet TabSheet1;
    public TScrollBox ScrollBox1;
    public TPanel TabSheet1_Panel;
    public TPageControl WorkProgramPageControl;
    public TTabSheet TabSheet5;
    public TTabSheet TabSheet6;
    public TTabSheet TabSheet3;
    public TShape Shape2;
    public TLabel Label11;
    public TRichEdit RoutineDescriptionFindingsRichEdit;
    public TPanel RisksPanel;
    public TShape RiskTopShape;
    /// <summary>
    /// InitVisual reads the design-time caption of this label and of the other risk labels once, as
    /// Format patterns. UpdateRisks then overwrites the captions with the formatted values.
    /// </summary>
    public TLabel MaterialityLabel;
    public TLabel InherentRiskLabel;
    public TLabel ControlRiskLabel;
    public TLabel CombinedRiskLabel;
    /// <summary>
    /// Its state is stored as the ShowJudgment setting. SetPanelsHeight uses it to show the risks
    /// panel either at full height or only down to RiskTopShape.
    /// </summary>
    public TCheckBox ShowJudgmentCheckBox;
    public TRichEdit EvaluationRichEdit;
    public TTabSheet TabSheet2;
    public TScrollBox ScrollBox2;
    public TPanel TabSheet2_Panel;
    public TTabSheet TaSelectionQueriesTabSheet;
    public TPanel SelectionQueriesButtonPanel;
    public TButton RunSelectionQueryButton;
    public TBitBtn RunQueryDropDownBitBtn;
    public TButton EditQueryButton;
    public TPanel SelectionQueriesGridPanel;
    /// <summary>
    /// Row 0 is the header, and data row R shows FQueryList entry R - 1. Every grid index is
    /// therefore shifted down by one before QueryRow is called.
    /// </summary>
    public TStringGrid SelectionQueriesStringGrid;
    public TPopupMenu RunQueryDropDownPopupMenu;
    public TMenuItem DeleteReportMenuItem;
    public TMenuItem ShowReportMenuItem;
    /// <summary>
    /// Holds the icons drawn in both the query grid and the work program list. Each row kind uses a
    /// fixed index, and steps take theirs from GetStepImageIndexU.
    /// </summary>
    public TImageList SelectionImageList;
    public TActionList SelectionQueryActionList;
    public TAction RunSelectionQueryAction;
    public TAction EditSelectionQueryButtonAction;
    public TAction RemoveSelectionQueryAction;
    public TAction ShowSelectionQueryReportAction;
    public TAction DeleteSelectionQueryReportAction;
    public TAction DeleteAuditStepAction;
    public TAction NewAuditStepAction;
    public TAction ErrorNoteAction;
    /// <summary>
    /// Each action with a non-empty Category stands for one When status. Category holds the
    /// language-independent status text, which both the status change and the button lookup match
    /// on.
    /// </summary>
    public TActionList StatusActionList;
    public TAction Do_not_translate_category;
    public TAction ToAuditMemoAction;
    public TAction NoRemarkAction;
    public TAction NotApplicableAction;
    public TAction NoAuditActionAction;
    public TAction RemarkAction;
    public TAction YesAction;
    public TAction NoAction;
    public TAction LetterToBoardOfDirectorsAction;
    /// <summary>
    /// Init binds this view to the storage unit's model manager, with the work paper's address as
    /// base. Relative names such as summarytext-memo then resolve inside this work paper.
    /// </summary>
    public TView WorkPaperModelView;
    public TPopupMenu WorkProgramListPopupMenu;
    public TMenuItem NewAuditStepMenuItem;
    public TMenuItem DeletestepMenuItem;
    public TMenuItem SeparatorBeforeRunQueryMenuItem;
    public TMenuItem RunSelectionQueryMenuItem;
    public TMenuItem EditSelectionQueryMenuItem;
    public TMenuItem RemoveSelectionQueryMenuItem;
    public TMenuItem SeparatorBeforeShowReportMenuItem;
    public TMenuItem ShowSelectionQueryReportMenuItem;
    public TMenuItem DeleteSelectionQueryReportMenuItem;
    public TPanel WorkProgrammePanel;
    public TShape Shape3;
    public TLabel WorkProgramme_Label;
    /// <summary>
    /// Serves only as the source bitmap for the note marker drawn in column 5 of step rows that
    /// carry a note.
    /// </summary>
    public TImage NoteImage;
    public TListBox WorkProgramListBox;
    /// <summary>
    /// Sections 0 to 6 give the column bounds used when painting step rows. Sections 1 and 3 are
    /// collapsed by setting their MaxWidth to 0 (see UpdateWorkProgramTabs).
    /// </summary>
    public THeaderControl WorkProgramHeaderControl;
    /// <summary>
    /// Holds the status buttons that UpdateStatusButtons creates at run time. OnUpdateStatus
    /// enables or disables every control on it together.
    /// </summary>
    public TPanel ButtonFramePanel;
    public TButton ErrorNoteButton;
    public TButton NewActionButton;
    public TButton DeleteActionButton;
    public TCheckBox ShowPUCheckBox;
    public TPanel ButtonsAndViewModePanel;
    public TPanel SelectionQuestionButtonPanel;
    public TButton Run_SelectionQueryButton;
    public TButton Edit_SelectionQueryButton;
    public TButton ToggleUse_SelectionQueryButton;
    public TButton ShowWpButton;
    public TButton DeleteWpButton;
    public TPanel ViewModePanel;
    /// <summary>
    /// InitVisual fills it from the year-1 when-list models, with each model as its item object.
    /// When the post has a time of control, the selected object's Id chooses it for the list.
    /// </summary>
    public TComboBox TypeOfAction_ComboBox;
    /// <summary>
    /// Its index is cast directly to TStepItemViewOption when the work program list is built, so
    /// the item order must match that enumeration.
    /// </summary>
    public TComboBox StepItemViewOptionComboBox;
    public TPanel AuditStepDataPanel;
    public TShape Shape1;
    public TLabel AuditStepData_Label;
    public TLabel AuditstepText_Label;
    public TLabel AuditstepNotation_Label;
    public TLabel Period_Number_Label;
    public TLabel Amount_Items_Label;
    public TLabel Label2;
    public TLabel Label5;
    public TLabel Label6;
    public TEdit WPDateEdit;
    public TEdit WPSignEdit;
    public TEdit WPReferenceEdit;
    public TEdit WPPeriodNumberEdit;
    public TEdit WPAmountEdit;
    public TMemo AuditStepNotationMemo;
    public TMemo AuditStepTextMemo;
    public TButton CopyNoteToSummaryButton;
    public TPanel PrevYearAuditStepDataPanel;
    public TLabel Label8;
    public TLabel ChooseYear_Label;
    public TShape Shape12;
    public TLabel Label3;
    public TLabel Label7;
    public TLabel Label9;
    public TLabel Label10;
    public TButton CopyText_Button;
    public TEdit WPPreviousPeriodNumberEdit;
    public TEdit WPPreviousAmountEdit;
    public TMemo PreviousAuditStepNotationMemo;
    /// <summary>
    /// In UpdatePreviousSteps, index 0 maps to year 2, index 1 to year 3, and so on.
    /// </summary>
    public TComboBox ChooseYearComboBox;
    /// <summary>
    /// Each item's object is a TOldStepNotes owned by FOldStepNotes. The items are always cleared
    /// before those objects are freed.
    /// </summary>
    public TComboBox PreviousStepsComboBox;
    public TPanel SummaryTextPanel;
    public TShape Shape4;
    public TLabel SummaryText_Label;
    public TMvLinkLabel MvLinkLabel1;
    public TMvMemo SummaryText_MvMemo;
    public TMvCheckBox Print_to_PM_Summary_MvCheckBox;
    public TMvCheckBox AddToLetterSummaryMvCheckBox;
    public TPanel ConclusionTextPanel;
    public TShape Shape8;
    public TLabel ConclusionText_Label;
    public TMvLinkLabel MvLinkLabel2;
    public TMvMemo ConclusionText_MvMemo;
    public TMvCheckBox Print_to_PM_Conclusion_MvCheckBox;
    public TMvCheckBox AddToLetterConclusionMvCheckBox;
    public TPanel IntermediateGoalPanel;
    public TShape Shape10;
    public TLabel Outcome_Error_Label;
    public TLabel Classification_Error_Label;
    public TMvEndless IntermediateGoal_MvEndless;
    public TStrMvEdit IG_IntermediateGoalStrMvEdit;
    public TDateMvEdit IG_Date_DateMvEdit;
    public TStrMvEdit IG_Sign_StrMvEdit;
    public TStrMvEdit IG_Reference_StrMvEdit;
    /// <summary>
    /// Item 0 clears the current goal row's fulfillment date and sign, and any other item stamps
    /// today's date and the user name. Item 1 is the value that Fulfill all writes.
    /// </summary>
    public TStrMvComboBox IG_FulfillmentStrMvComboBox;
    public TStrMvEdit IG_ControlRiskStrMvEdit;
    public TStrMvEdit IG_InherentRiskStrMvEdit;
    public TButton FullfillAllButton;
    public TButton ClearAllButton;
    public TStrMvEdit IG_CombinedRiskStrMvEdit;
    public TIntMvEdit Outcome_Error_IntMvEdit;
    public TIntMvEdit Classification_Error_IntMvEdit;
    public TLabel InherentRiskLabel2;
    public TLabel ControlRiskLabel2;
    public TLabel InherentSpecRiskLabel2;
    public TLabel CombinedRiskLabel2;
    public TLabel MaterialityLabel2;
    public TLabel InherentSpecRiskLabel;
    public TMvMemo RefMvMemo;
    public TMvMemo MvMemo1;
    public TAction SpecialRiskAction;
    public TButton SpecialRiskButton;
    public TAction ModificationAction;
    public TMvCheckBox AddToModifiedConclusionMvCheckBox;
    public TMvCheckBox AddToModifiedSummaryMvCheckBox;
    public TMenuItem SeparatorBeforePreviewQueryMenuItem;
    public TMenuItem PreviewQueryMenuItem;

    // Window scale properties...
    double FScaleRatio = default(double);
    /// <summary>
    /// Font size passed to the fill call when UpdateRisks loads EvaluationRichEdit; Init sets it to
    /// 8.
    /// </summary>
    int FEvaluationFontSize = default(int);

    // Main view data.
    BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit = default(BaseAppStorageUnit.TBaseAppStorageUnit);
    /// <summary>
    /// The work paper model passed to InitGui. Many methods read its Id, Kind or ShowPU, so InitGui
    /// sets it before Init runs.
    /// </summary>
    MvWorkPaperUnit.TMvWorkPaperModel FFormData = default(MvWorkPaperUnit.TMvWorkPaperModel);

    // Account compilation endless connection and variables.
    MvViewUnit.TView FAccountEndlessView = default(MvViewUnit.TView);
    /// <summary>
    /// Created together with FAccountEndlessView on the first UpdateAccountEndless call. Later
    /// calls only replace its Model, so the bound controls stay attached to the same view.
    /// </summary>
    MvModelUnit.TModelManager FAccountEndlessModelManager = default(MvModelUnit.TModelManager);

    // Work program
    Elrevia.Vcl.TObjectList FWorkProgramList = default(Elrevia.Vcl.TObjectList);
    /// <summary>
    /// Output of CreateWorkProgramList. When it is true, the post-type column (header section 1) is
    /// collapsed and not painted.
    /// </summary>
    bool FWorkProgramListSorted = default(bool);
    /// <summary>
    /// True when the post has a time of control. It shows TypeOfAction_ComboBox and keeps header
    /// section 3 open.
    /// </summary>
    bool FWorkProgramHasTimeOfControl = default(bool);

    int FWorkProgramListHeight = default(int);

    /// <summary>
    /// Width that header section 1 had before it was collapsed. Meanwhile it is added to section 0,
    /// and it is taken back from section 0 on restore.
    /// </summary>
    int FSavedIntermediateColumWidth = default(int);
    /// <summary>
    /// Width that header section 3 had before it was collapsed, reapplied when the time of control
    /// returns.
    /// </summary>
    int FSavedTimeOfControlColumWidth = default(int);

    // Button frame for working with Work program
    TFrame FButtonFrame = default(TFrame);

    // Intermediate goal
    MvViewUnit.TView FIntermediateGoalView = default(MvViewUnit.TView);
    /// <summary>
    /// Created once in UpdateIntermediateGoal. Its OnChanged handler marks the work paper model as
    /// changed.
    /// </summary>
    MvModelUnit.TModelManager FIntermediateGoalModelManager = default(MvModelUnit.TModelManager);

    // Risk labels
    string FMaterialityStr = default(string);
    /// <summary>
    /// These fields hold the design-time label captions as Format patterns; UpdateRisks fills one
    /// value into each.
    /// </summary>
    string FInherentRiskStr = default(string);
    string FControlRiskStr = default(string);
    string FCombinedRiskStr = default(string);
    string FInherentSpecRiskStr = default(string);

    /// <summary>
    /// These default heights are captured in InitVisual and again after ChangeScale.
    /// SetPanelsHeight restores panels to them or shrinks panels relative to them.
    /// </summary>
    int FRisksPanelDefaultHeight = default(int);
    int FTabSheet1_PanelDefaultHeight = default(int);
    int FMainTopPanelDefaultHeight = default(int);

    // List on old stepnotes.
    TObjectList FOldStepNotes = default(TObjectList);

    /// <summary>
    /// Created in InitGui inside StateTopPanel. Its resize callback is TopPanelResize, and its
    /// Maximized state is saved as the ShowAccounts setting.
    /// </summary>
    TopPanelFrameUnit.TTopPanel_Frame TopPanel_Frame = default(TopPanelFrameUnit.TTopPanel_Frame);

    /// <summary>
    /// Holds the post's error notation model, and the two error sum edits are bound to its view.
    /// Init frees any earlier instance before creating a new one.
    /// </summary>
    MvErrorOnPostUnit.TErrorOnPost ErrorOnPost = default(MvErrorOnPostUnit.TErrorOnPost);

    /// <summary>
    /// Created in the constructor without an owner. Its OnIdle event runs ApplicationEventsIdle,
    /// and Destroy frees it.
    /// </summary>
    CSharpApplicationEventsUnit.TCSharpApplicationEvents ApplicationEvents = default(CSharpApplicationEventsUnit.TCSharpApplicationEvents);

    // Selection queries data
    Elrevia.Vcl.TObjectList FQueryList = default(Elrevia.Vcl.TObjectList);

    /// <summary>
    /// Opens a modal rich-text editor on this control, using the same SpecialRiskText mode as
    /// EvaluationRichEdit.
    /// </summary>
    public void RoutineDescriptionFindingsRichEditDblClick (object Sender)
    {
      MvRichEditFormUnit.TMvRichEditForm.CreateModal(MvRichEditFormUnit.TMvRichEditForm.MvRichEditFormFactory.SpecialRiskText, RoutineDescriptionFindingsRichEdit);
    }

    /// <summary>
    /// Appends last year's conclusion text for this post to the memo (see GetLastYearMemoText). The
    /// summary link does the same with the summary address.
    /// </summary>
    public void GetPrevYears_Conclution_MvLinkLabelClick (object Sender)
    {
      GetLastYearMemoText(ConclusionText_MvMemo, "conclusiontext-memo");
    }

    public void GetPrevYears_Summary_MvLinkLabelClick (object Sender)
    {
      GetLastYearMemoText(SummaryText_MvMemo, "summarytext-memo");
    }

    /// <summary>
    /// Rebuilds the list for the newly chosen time of control and selects the first row that has a
    /// When. The index is stored so that InitVisual restores it next time.
    /// </summary>
    public void TypeOfAction_ComboBoxChange (object Sender)
    {
      UpdateWorkProgramListBox(0);
      CYVEVIASettingsUnit.TMEPSettings.GetInstance().WriteInteger("WorkPaperSetting", "TypeOfActionIndex", TypeOfAction_ComboBox.ItemIndex, false);
    }

    /// <summary>
    /// Paints one row. The item text is empty, so all content comes from the FWorkProgramList entry
    /// at the same index.
    /// </summary>
    public void WorkProgramListBoxDrawItem (TWinControl Control, int Index, TRect Rect, TOwnerDrawState State)
    {
      HandleWorkProgramList(false, Rect, State, (FWorkProgramList[Index] as TMvWorkPaperStepItem));
    }

    /// <summary>
    /// Measures each row only once: the first call runs HandleWorkProgramList in calculate mode to
    /// fill Row.Height, and later calls reuse that cached value. Example at scale 1.0 with text 13
    /// pixels high: max(16, 13 + 2) = 16.
    /// </summary>
    public void WorkProgramListBoxMeasureItem (TWinControl Control, int Index, ref int Height)
    {

      TMvWorkPaperStepItem Row = FWorkProgramList[Index] as TMvWorkPaperStepItem;
      if (Row.Height == 0)
        HandleWorkProgramList(true, Elrevia.Vcl.Units.Types.Rect(0, 0, 0, 0), default(TOwnerDrawState), Row);
      Height = Row.Height;
    }

    /// <summary>
    /// A section resize changes the column bounds used for painting, so the tabs are re-synced and
    /// the list is repainted.
    /// </summary>
    public void WorkProgramHeaderControlSectionResize (THeaderControl HeaderControl, THeaderSection Section)
    {
      UpdateWorkProgramTabs();
    }

    public void WorkProgramListBoxClick (object Sender)
    {
      
      LoadWorkProgramData();
    }

    /// <summary>
    /// Shared exit handler for the step edit controls; it copies their text back to the selected
    /// row.
    /// </summary>
    public void WorkProgramControlExit (object Sender)
    {
      SaveWorkProgramData();
    }

    /// <summary>
    /// Normalizes the typed date. A parsable value is rewritten in the progressive date mask and
    /// anything else empties the field. The result is then saved, so StatusDate becomes that date
    /// or 0.
    /// </summary>
    public void WPDateEditExit (object Sender)
    {
      CYVEVIADateUnit.TCyveviaDate in_Date = new CYVEVIADateUnit.TCyveviaDate();
      try
      {
        CYVEVIADateUnit.TDateRules.GetInstance().GetDate(in_Date, WPDateEdit.Text, "");
        if (in_Date.IsValidDate())
          WPDateEdit.Text = CYVEVIADateUnit.TDateRules.GetInstance().ConvertDateToMask(in_Date, CYVEVIADateUnit.TDateRules.DateType.dtDateProgressive);
        else
          WPDateEdit.Text = "";
      }
      finally
      {
        in_Date.Free();
      }

      SaveWorkProgramData();
    }

    /// <summary>
    /// Applies a status action to the selected step's When and then moves the selection to the next
    /// step row. ApplyStatusChange computes the new status set from the current status and from the
    /// status named by the action's Category.
    /// </summary>
    public void StatusActionListExecute (TBasicAction Action, ref bool Handled)
    {
      // Pending edits are saved first, so the note checks below see the text just typed.
      SaveWorkProgramData();
      TMvWorkPaperStepItem Row = GetCurrentWorkPaperRow();
      if ((Row != null) && Row.IsStepRow() && !Row.IsPostTypeModelRow())
      {
        MvAuditStepModelsUnit.TWhen When = Row.StepRow.When;
        string Category = ((TAction)Action).Category;
        ReTypes.TWhenStatusSet NewStatus = MvAuditStepModelsUnit.TWhen.ApplyStatusChange(MvAuditStepModelsUnit.TWhen.MetaTWhen.Instance, When.Status, MvAuditStepModelsUnit.TWhen.LanguageIndependentStrToWhenStatus(MvAuditStepModelsUnit.TWhen.MetaTWhen.Instance, Category));

        // The audit memo, board letter and modification statuses each need a non-blank note. If
        // one of them is in the new set and the trimmed note is empty, an error is shown and the
        // When is left unchanged.
        if (((NewStatus & ReTypes.TWhenStatusSet.wsToAuditMemo) != 0) && (SysUtils.Trim(When.Note) == ""))
          CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emkError, 3001, "Status revisornotat (RN) kan kun ændres hvis der findes en notering", "", "");
        else if (((NewStatus & ReTypes.TWhenStatusSet.wsLetterToBoardOfDirectors) != 0) && (SysUtils.Trim(When.Note) == ""))
          CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emkError, 3001, "Ledelsesbrev (BTL) kan kun dannes når der noteret bemærkninger.", "", "");
        else if (((NewStatus & ReTypes.TWhenStatusSet.wsModification) != 0) && (SysUtils.Trim(When.Note) == ""))
          CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emkError, 3001, "Modificering af erklæring (ME) kan kun dannes når der noteret bemærkninger.", "", "");
        else
        {
          // A non-empty set stamps today's date and the user's name. An empty set resets the date
          // to 0 and the sign to empty.
          if (NewStatus != default(ReTypes.TWhenStatusSet))
          {
            When.Status = NewStatus;
            When.StatusDate = SysUtils.Date();
            When.StatusSign = AuditAppUnit.Units.AuditAppUnit.AuditApp.UserName;
          }
          else
          {
            When.Status = default(ReTypes.TWhenStatusSet);
            When.StatusDate = (Elrevia.Delphi.TDateTime)0;
            When.StatusSign = "";
          }
          Handled = true;
        }

        if (Handled)
        {
          Row.StepRow.StepModel.Changed = true;
          int I = WorkProgramListBox.ItemIndex;
          do
          {
            I = Elrevia.Vcl.Units.Math.Min(I + 1, WorkProgramListBox.Items.Count - 1);
            TMvWorkPaperStepItem iItemRow = FWorkProgramList[I] as TMvWorkPaperStepItem;
            if (iItemRow.IsStepRow() && !iItemRow.IsPostTypeModelRow())
              break;
          }
          while (!(I >= WorkProgramListBox.Items.Count - 1));

          WorkProgramListBox.ItemIndex = I;
          LoadWorkProgramData();
          WorkProgramListBox.Invalidate();

          // Focus returns to the notation memo only when its tab is the active page.
          if (Object.Equals(WorkProgramPageControl.ActivePage, TabSheet5))
            AuditStepNotationMemo.SetFocus();
        }
      }
    }

    /// <summary>
    /// Status actions are enabled only while a step row that is not a post-type header is selected.
    /// </summary>
    public void StatusActionListUpdate (TBasicAction Action, ref bool Handled)
    {
      TMvWorkPaperStepItem Row = GetCurrentWorkPaperRow();
      ((TAction)Action).Enabled = (Row != null) && Row.IsStepRow() && !Row.IsPostTypeModelRow();
      Handled = true;
    }

    /// <summary>
    /// Copies the previous year's note into this year's note and saves it to the When.
    /// </summary>
    public void CopyText_ButtonClick (object Sender)
    {
      AuditStepNotationMemo.Text = PreviousAuditStepNotationMemo.Text;
      SaveWorkProgramData();
    }

    /// <summary>
    /// Refills the previous-steps combo for the chosen year, then reloads the row so the current
    /// step's matching previous note is selected.
    /// </summary>
    public void ChooseYearComboBoxChange (object Sender)
    {
      UpdatePreviousSteps();
      LoadWorkProgramData();
    }

    /// <summary>
    /// Runs on every application idle and is also called directly from OnUpdateStatus. On the work
    /// program page it resizes the step list and enables the step fields only for step rows. On the
    /// intermediate goal page it shows either Clear all or Fulfill all.
    /// </summary>
    public void ApplicationEventsIdle (object Sender, ref bool Done)
    {
      if (Object.Equals(WorkPaper_PageControl.ActivePage, TabSheet1))
      {
        // Resize steplist panel...
        ResizeStepListPanel();

        bool isStep, isReport;
        TMvWorkPaperStepItem Row = GetCurrentWorkPaperRow();
        isStep = (Row != null) && Row.IsStepRow() && !Row.IsPostTypeModelRow();
        isReport = (Row != null) && Row.IsReportRow();

        // The buttons on work program.
        CopyText_Button.Enabled = isStep && !AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewLocked;
        AuditStepTextMemo.Enabled = isStep;
        AuditStepNotationMemo.Enabled = isStep;
        WPPeriodNumberEdit.Enabled = isStep;
        WPAmountEdit.Enabled = isStep;
        WPDateEdit.Enabled = isStep;
        WPSignEdit.Enabled = isStep;
        // The reference edit stays usable on report rows, where it edits the Reference attribute
        // of the report document.
        WPReferenceEdit.Enabled = (isStep || isReport);
        CopyNoteToSummaryButton.Enabled = isStep && !AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewLocked;

      }
      else if (Object.Equals(WorkPaper_PageControl.ActivePage, TabSheet2))
      {
        // Exactly one of the two buttons is visible: Clear all when any fulfillment value is set,
        // otherwise Fulfill all.
        ClearAllButton.Visible = AnyFilfillments();
        FullfillAllButton.Visible = !ClearAllButton.Visible;
      }

    }

    /// <summary>
    /// The endless grid row is treated as one-based here, so Row - 1 is the model index. Choosing
    /// item 0 clears that row's date and sign, and any other item stamps today's date and the user.
    /// </summary>
    public void IG_FulfillmentStrMvComboBoxChange (object Sender)
    {
      SetFulfillmentDate(IntermediateGoal_MvEndless.Row - 1, IG_FulfillmentStrMvComboBox.ItemIndex == 0);
      ClearAllButton.Visible = AnyFilfillments();
      FullfillAllButton.Visible = !ClearAllButton.Visible;
    }

    /// <summary>
    /// Fulfills every goal whose post type has marked audit steps, then swaps the Clear and Fulfill
    /// buttons.
    /// </summary>
    public void FullfillAllButtonClick (object Sender)
    {
      SetFulfillments(false);
      ClearAllButton.Visible = AnyFilfillments();
      FullfillAllButton.Visible = !ClearAllButton.Visible;
    }

    /// <summary>
    /// Shared double-click handler for memos, so Sender must be a TMemo. The text is edited in a
    /// modal form, which is read-only when the memo is read-only or disabled. The result is written
    /// back and saved only when the form returns true.
    /// </summary>
    public void MemoDblClick (object Sender)
    {
      TMemo tMemo = (TMemo)Sender;
      string _S = tMemo.Text;

      if (MvMemoEditFormUnit.TMvMemoEditForm.CreateModal(MvMemoEditFormUnit.TMvMemoEditForm.MemoEditMode.MemoEditStandard, (tMemo.ReadOnly || (!tMemo.Enabled)), ref _S))
      {
        tMemo.Text = _S;
        SaveWorkProgramData();
      }
    }

    /// <summary>
    /// Panel heights depend on the judgment check box. OnUpdateStatus then refreshes the button
    /// states.
    /// </summary>
    public void ShowCheckBoxClick (object Sender)
    {
      SetPanelsHeight();
      OnUpdateStatus();
    }

    /// <summary>
    /// Clears every fulfillment value together with its date and sign.
    /// </summary>
    public void ClearAllButtonClick (object Sender)
    {
      SetFulfillments(true);
      ClearAllButton.Visible = AnyFilfillments();
      FullfillAllButton.Visible = !ClearAllButton.Visible;
    }

    /// <summary>
    /// Shows the chosen item's previous-year note, period number and amount. An index outside the
    /// item range, such as -1 when no match was found, empties the three fields.
    /// </summary>
    public void PreviousStepsComboBoxChange (object Sender)
    {
      TOldStepNotes Notes = (Elrevia.Vcl.Units.Math.InRange(PreviousStepsComboBox.ItemIndex, 0, PreviousStepsComboBox.Items.Count - 1)) ? (PreviousStepsComboBox.Items.get_Objects(PreviousStepsComboBox.ItemIndex) as TOldStepNotes) : null;
      if (Notes != null)
      {
        PreviousAuditStepNotationMemo.Text = Notes.FWhen.Note;
        WPPreviousPeriodNumberEdit.Text = Notes.FWhen.PeriodNumber;
        WPPreviousAmountEdit.Text = Notes.FWhen.Amount;
      }
      else
      {
        PreviousAuditStepNotationMemo.Text = "";
        WPPreviousPeriodNumberEdit.Text = "";
        WPPreviousAmountEdit.Text = "";
      }
    }

    /// <summary>
    /// Writes the fixed text into the summary model, and the bound memo shows it through that
    /// model. Nothing happens if the model cannot be found.
    /// </summary>
    public void PostSeemsClick (object Sender)
    {
      TStrMd StrMd = (TStrMd)WorkPaperModelView.GetModel("summarytext-memo");
      if (StrMd != null)
      {
        StrMd.Value = "Posten synes rimeligt afklaret";
      }
    }

    /// <summary>
    /// Sets up the context menu before it opens. The fixed summary item is enabled only when the
    /// summary is blank and the navigation item's kind is not Normal, RR or AR. The error note
    /// items show only for Normal and RR work papers.
    /// </summary>
    public void IntermediateTabSheetPopupMenuPopup (object Sender)
    {
      TMvWorkPaperModel FormData = FFormData;
      MvNavigationTreeUnit.TWorkpaperItemMd ItemMd = ((MvNavigationTreeUnit.TWorkpaperItemMd)(FormData.ItemMd));

      PostSeems.Enabled = (SysUtils.Trim((SummaryText_MvMemo).Text) == "") && !((ReTypes.TMvWorkPaperKind.pkNormal == ItemMd.Kind) || (ReTypes.TMvWorkPaperKind.pkRR == ItemMd.Kind) || (ReTypes.TMvWorkPaperKind.pkAR == ItemMd.Kind));
      ErrornoteMenuItem.Visible = (ReTypes.TMvWorkPaperKind.pkNormal == FormData.Kind) || (ReTypes.TMvWorkPaperKind.pkRR == FormData.Kind);
      SeparatorBeforeErrorNoteMenuItem.Visible = ErrornoteMenuItem.Visible;

      // The sentence builder replaces the two sentence sub-menus each time the menu opens.
      SentenceMenuBuilderUnit.TSentenceMenuBuilder.GetInstance(SentenceMenuBuilderUnit.TSentenceMenuBuilder.TSentenceMenuBuilderClassType.Instance).ReplaceMenuItem(VendorsSentenceMenuItem, UserSentenceMenuItem);
    }

    /// <summary>
    /// The list is rebuilt only when the check box differs from the model. Setting Checked to the
    /// stored value in Init therefore causes no rebuild of its own.
    /// </summary>
    public void ShowPUCheckBoxClick (object Sender)
    {
      if (FFormData.ShowPU != ShowPUCheckBox.Checked)
      {
        FFormData.ShowPU = ShowPUCheckBox.Checked;
        UpdateWorkProgramListBox(0);
      }
    }

    /// <summary>
    /// Appends the selected step's note to the conclusion text model, as the step header, a colon,
    /// a line break and the trimmed note. Example: header Cash and note Counted give Cash: and then
    /// Counted on the next line. Blank notes and non-step rows are ignored.
    /// </summary>
    public void CopyNoteToSummaryButtonClick (object Sender)
    {
      TMvWorkPaperStepItem Row = GetCurrentWorkPaperRow();
      string S = SysUtils.Trim(AuditStepNotationMemo.Text);
      if ((Row != null) && Row.IsStepRow() && !Row.IsPostTypeModelRow() && (S != ""))
      {
        S = Row.StepRow.StepModel.Header + ":" + "\r\n" + S;

        TStrMd StrMdSum = (TStrMd)WorkPaperModelView.GetModel("conclusiontext-memo");
        StrMdSum.Value = AuditBasicUnit.TAuditBasic.AddTextToMemoText(StrMdSum.Value, S);
      }
    }

    /// <summary>
    /// Focuses the notation memo when it is enabled; otherwise focus goes to the first control in
    /// tab order.
    /// </summary>
    public void FormShow (object Sender)
    {
      if (AuditStepNotationMemo.Enabled)
        AuditStepNotationMemo.SetFocus();
      else
        SelectFirst();
    }

    /// <summary>
    /// Rebuilds the account grid model with the new filter. The sum edits are hidden for index 2,
    /// where balance and income accounts are listed together.
    /// </summary>
    public void ShowPostAccountTypesComboBoxChange (object Sender)
    {
      UpdateAccountEndless();
      AccountCompilation_MvEndless.Invalidate();

      PeriodStartSumFloatMvEdit.Visible = !(ShowPostAccountTypesComboBox.ItemIndex == 2);
      PeriodEndSumFloatMvEdit.Visible = PeriodStartSumFloatMvEdit.Visible;
      VariationSumFloatMvEdit.Visible = PeriodStartSumFloatMvEdit.Visible;
      CYVEVIASettingsUnit.TMEPSettings.GetInstance().WriteInteger("WorkPaperSetting", "ShowPostAccountTypesIndex", ShowPostAccountTypesComboBox.ItemIndex, false);
    }

    public void EvaluationRichEditDblClick (object Sender)
    {
      MvRichEditFormUnit.TMvRichEditForm.CreateModal(MvRichEditFormUnit.TMvRichEditForm.MvRichEditFormFactory.SpecialRiskText, EvaluationRichEdit);
    }

    /// <summary>
    /// Returning to the work program tab rebuilds the list. The current row's models are captured
    /// first, because the rebuild frees the old list. ActivateRow then reselects the row that holds
    /// the same models. The selection query tab rebuilds its grid each time it is opened.
    /// </summary>
    public void WorkPaper_PageControlChange (object Sender)
    {
      TActivationInfo ActivationInfo = default(TActivationInfo);
      if (Object.Equals(WorkPaper_PageControl.ActivePage, TabSheet1))
      {
        TMvWorkPaperStepItem Row = GetCurrentWorkPaperRow();
        if (Row != null)
          ActivationInfo.Init(Row.StepRow.StepModel, Row.StepRow.When, Row.SelectionQuery, Row.ReportWpModel);

        UpdateWorkProgramListBox(0);
        if (Row != null)
          ActivateRow(ActivationInfo);
      }
      else if (Object.Equals(WorkPaper_PageControl.ActivePage, TaSelectionQueriesTabSheet))
        InitTaSelectionQueriesTabSheet();
    }

    /// <summary>
    /// Runs the query of the selected grid row and stores its output as a word processor document.
    /// Nothing happens when year 1 has no journal entries or when the row is not a query. Grid row
    /// Index maps to QueryRow(Index - 1).
    /// </summary>
    public void RunSelectionQueryButtonClick (object Sender)
    {
      if (ThereArePresenceOfJournalEntrys())
      {
        AuditStorageUnit.TAuditStorageUnit AuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit;

        int Index = SelectionQueriesStringGrid.Row;
        if ((Index >= 1) && (QueryRow(Index - 1).RowItem is AptaSelectionTypesUnit.TAptaSelectionQuery))
        {
          AptaSelectionTypesUnit.TAptaSelectionQuery Query = (QueryRow(Index - 1).RowItem as AptaSelectionTypesUnit.TAptaSelectionQuery);
          // The proposed document name is the work paper id, the query caption and the standard
          // date name, joined by spaces. The user can change it in the dialog.
          string FileName = FFormData.Id + " " + Query.Caption + " " + CompDataUnit.TCompData.GetStandardDateName();
          string GUID = Query.Attributes.get_Attribute("wp-guid");
          // The wp-guid attribute ties generated documents to this query. It is created on the
          // first run and stored on the query, and FillQueryRowWithWpDocsCreatedByThisQuery later
          // matches documents by it.
          if (GUID == "")
          {
            GUID = AuditBasicUnit.TAuditBasic.CreateGUID(false);
            Query.Attributes.set_Attribute("wp-guid", GUID);
          }
          bool AddToList = true;
          string Reference = "";
          // The dialog returns false when cancelled, and then no report is produced. It also
          // returns the optional reference text.
          if (ReportNameFormUnit.TReportNameForm.ShowDlg(ReportNameFormUnit.TReportNameForm.ReportNameFormMeta.Instance, AuditStorageUnit, GUID, ref FileName, ref AddToList, ref Reference, ReportNameFormUnit.TReportNameFormOptions.rnfoPrevInstances | ReportNameFormUnit.TReportNameFormOptions.rnfoShowReference, null))
          {

            // Options start from default values. An empty reference prints a blank line to be
            // filled in by hand.
            TaStatementUnit.TTaStatementExecuteOptions Options = default(TaStatementUnit.TTaStatementExecuteOptions);

            // Reference...
            if (Reference == "")
              Options.IndexText = "Reference _______";
            else
              Options.IndexText = "Reference " + Reference;

            // The nearest post or step row above the query decides the connected-to caption. Any
            // parent that is not a post is cast to a step.
            ModelNode AppModelHandle = GetGridQueryParentMd();

            // Connected to...
            if (AppModelHandle is MvAuditStepModelsUnit.TPostMd)
            {
              Options.ReportConnectedTo_Caption = "Kopplad till post:";
              Options.ReportConnectedTo_Text = CompDataUnit.TAccountConnections.GetVisualPost(AuditStorageUnit, Post);
            }
            else
            {
              Options.ReportConnectedTo_Caption = "Kopplad till åtgärd:";
              Options.ReportConnectedTo_Text = ((MvAuditStepModelsUnit.TStepMd)(AppModelHandle)).Header;
            }


            ReportTypesUnit.IRendableReportData ReportToRender = default(ReportTypesUnit.IRendableReportData);
            string ReportGUID = "";
            // The report is rendered to a temporary RTF file and imported as a document in a fixed
            // document group. The temporary file is deleted after the import.
            if (AptaSelectionQueryReportUnit.TAptaSelectionQueryReport.GenerateReport(AptaSelectionQueryReportUnit.TAptaSelectionQueryReport.MetaTAptaSelectionQueryReport.Instance, AuditStorageUnit.TaQueryManager, Query, Options, ref ReportToRender, ref ReportGUID))
            {
              string TempFileName = TFileUtils.GetTempFileName(true, "");

              ReportToRender.InitReport();
              ExportAsRtfUnit.TExportRtf.SendAllPagesToRtfFile((ReportTypesUnit.IRendableReportContainer)ReportToRender, TempFileName);

              // handle report ...
              WordProcessorModelUnit.TWordProcessorModel WordprocessorModel = AuditWpRoutinesUnit.TWpRoutines.CreateWpFromRtfFile(AuditStorageUnit, FileName, false, "TA-rapporter", true, TempFileName);
              if (WordprocessorModel != null)
              {
                AuditWpAttributeUnit.TAuditWpAttribute WpAttribute = AuditWpRoutinesUnit.TWpRoutines.GetWpAttribute(WordprocessorModel);
                // These attributes let the document be found again later as output of this query,
                // together with the chosen reference.
                WpAttribute.TemplateDocIdGuid = GUID;
                WpAttribute.ReportType = ReSimpleTypesUnit.TReWpType.wtSelectionQueryReport;
                WpAttribute.Reference = Reference;

                SysUtils.DeleteFile(TempFileName);

                // The grid list is rebuilt so the new document counts in its query row. The row,
                // the row heights and the buttons are then refreshed before the document is shown.
                BuildGridList();
                UpdateSelectionGridRow(Index - 1);
                UpdateQueryGridRowHeights();
                UpdateSelectionQueryListButtonStatus();

                AuditWpRoutinesUnit.TWpDlg.ShowDlg(AuditStorageUnit, WordprocessorModel);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Owner-draws one grid cell on a temporary canvas that is freed at the end. Row 0 is bold on
    /// the fixed color, the selected row uses the active color, and other rows alternate. Example:
    /// ARow 2 gives (2 - 1) mod 2 = 1, the odd color, while ARow 1 gives the even color.
    /// </summary>
    public void SelectionQueriesStringGridDrawCell (object Sender, int ACol, int ARow, TRect Rect, TGridDrawState State)
    {
      GridTextDrawState DrawState = default(GridTextDrawState);
      DrawState.ARow = ARow;
      DrawState.ACol = ACol;

      DrawState.Canvas = new TControlCanvas();
      DrawState.Canvas.Control = SelectionQueriesStringGrid;

      if (DrawState.ARow == 0)
      {
        DrawState.Canvas.Font.Style = (TFontStyles)1;
        DrawState.Canvas.Brush.Color = ColorStyleUnit.TColorStyle.GetEndlessFixedColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
      }
      else if (SelectionQueriesStringGrid.Row == DrawState.ARow)
        DrawState.Canvas.Brush.Color = ColorStyleUnit.TColorStyle.GetEndlessActiveRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
      else if (((DrawState.ARow - 1) % 2) == 1)
        DrawState.Canvas.Brush.Color = ColorStyleUnit.TColorStyle.GetEndlessOddRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
      else
        DrawState.Canvas.Brush.Color = ColorStyleUnit.TColorStyle.GetEndlessEvenRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);

      DrawState.Canvas.FillRect(Rect);
      Rect.Left = Rect.Left + 2;
      bool UseOffset = true;
      // Column 0 of data rows gets an icon by row kind: image 6 for a post, the step's state icon
      // for a step, and image 5 indented 10 pixels for a query. Query rows also get their caption
      // in bold above the cell text.
      if ((DrawState.ACol == 0) && (DrawState.ARow > 0))
      {
        int Width;
        AptaSelectionTypesUnit.TAptaSelectionQuery Query;
        string S = "";
        if (QueryRow(DrawState.ARow - 1).RowItem is MvAuditStepModelsUnit.TPostMd)
        {
          SelectionImageList.Draw(DrawState.Canvas, Rect.Left, Rect.Top, 6, true);
          DrawState.TextOffset = SelectionImageList.Width + 2;
        }
        else if (QueryRow(DrawState.ARow - 1).RowItem is MvAuditStepModelsUnit.TStepMd)
        {
          SelectionImageList.Draw(DrawState.Canvas, Rect.Left, Rect.Top, GetStepImageIndexU(this, QueryRow(DrawState.ARow - 1).RowItem as MvAuditStepModelsUnit.TStepMd), true);
          DrawState.TextOffset = SelectionImageList.Width + 2;
        }
        else if (QueryRow(DrawState.ARow - 1).RowItem is AptaSelectionTypesUnit.TAptaSelectionQuery)
        {
          SelectionImageList.Draw(DrawState.Canvas, Rect.Left + 10, Rect.Top, 5, true);
          DrawState.TextOffset = SelectionImageList.Width + 10 + 2;
          Query = (QueryRow(DrawState.ARow - 1).RowItem as AptaSelectionTypesUnit.TAptaSelectionQuery);
          S = ReAptaSelectionTypeUnit.TAptaSelectionQueriesHandler.GetSelectionQueryCaption(ReAptaSelectionTypeUnit.TAptaSelectionQueriesHandler.CaptionStyle.Instance, FAppStorageUnit, Query);
        }

        if (S != "")
        {
          // The caption's wrapped height moves Rect.Top down, so the cell text is drawn below the
          // caption rather than over it.
          Width = CalculateStepTextWidth(ref DrawState, this, S, true, UseOffset);
          DrawStepText(ref DrawState, Rect, S, true, UseOffset);
          Rect.Top = Rect.Top + Width;
        }
        // The cell text is bold only when no caption was drawn. Post and step rows are therefore
        // bold, and query detail text is not.
        DrawStepText(ref DrawState, Rect, SelectionQueriesStringGrid.get_Cells(DrawState.ACol, DrawState.ARow), (S == ""), UseOffset);

      }
      else
      {
        // Other columns draw from the cell's left edge, with no icon offset.
        UseOffset = false;
        DrawStepText(ref DrawState, Rect, SelectionQueriesStringGrid.get_Cells(DrawState.ACol, DrawState.ARow), false, UseOffset);
      }
      DrawState.Canvas.Free();
    }

    /// <summary>
    /// Opens the query editor for the selected grid query. The grid row and row heights are
    /// refreshed only if the editor returns true.
    /// </summary>
    public void EditQueryButtonClick (object Sender)
    {

      AuditStorageUnit.TAuditStorageUnit AuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit;

      int Index = SelectionQueriesStringGrid.Row;
      if ((Index >= 1) && (QueryRow(Index - 1).RowItem is AptaSelectionTypesUnit.TAptaSelectionQuery))
      {
        AptaSelectionTypesUnit.TAptaSelectionQuery Query = (QueryRow(Index - 1).RowItem as AptaSelectionTypesUnit.TAptaSelectionQuery);
        bool ShowNewChartOfAccountsType = AuditStorageUnit.TaQueryManager.NewChartOfAccountsTypeActive();

        if (AptaSelectionQueryFormUnit.TAptaSelectionQueryForm.ShowDlg(AuditStorageUnit.TaQueryManager, Query, ShowNewChartOfAccountsType, false))
        {
          UpdateSelectionGridRow(Index - 1);
          UpdateQueryGridRowHeights();
        }
      }
    }

    public void ShowAlreadyCreatedReportButtonClick (object Sender)
    {
    }

    /// <summary>
    /// Rebuilds both sub-menus from the selected query row's documents each time the menu opens.
    /// Each item's Tag is the document's position in that row's list, so the click handlers can
    /// find it.
    /// </summary>
    public void RunQueryDropDownPopupMenuPopup (object Sender)
    {
      ShowReportMenuItem.Clear();
      DeleteReportMenuItem.Clear();

      int Index = SelectionQueriesStringGrid.Row;
      if ((Index >= 1) && (QueryRow(Index - 1).RowItem is AptaSelectionTypesUnit.TAptaSelectionQuery))
      {
        AptaSelectionTypesUnit.TAptaSelectionQuery Query = (QueryRow(Index - 1).RowItem as AptaSelectionTypesUnit.TAptaSelectionQuery);
        TMenuItem MenuItem;

        for (int I = 0, _to = QueryRow(Index - 1).WpCount - 1; I <= _to; I++)
        {
          MenuItem = new TMenuItem(RunQueryDropDownPopupMenu);
          MenuItem.Caption = QueryRow(Index - 1)[I].Title;
          MenuItem.Tag = I;
          MenuItem.OnClick = ShowQueryWp;

          ShowReportMenuItem.Add(MenuItem);
        }
        for (int I = 0, _to = QueryRow(Index - 1).WpCount - 1; I <= _to; I++)
        {
          MenuItem = new TMenuItem(RunQueryDropDownPopupMenu);
          MenuItem.Caption = QueryRow(Index - 1)[I].Title;
          MenuItem.Tag = I;
          MenuItem.OnClick = DeleteQueryWp;

          DeleteReportMenuItem.Add(MenuItem);
        }
      }
    }

    /// <summary>
    /// Opens the drop-down menu just below the button's bottom-left corner, converted to screen
    /// coordinates.
    /// </summary>
    public void RunQueryDropDownBitBtnClick (object Sender)
    {
      TPoint P = RunQueryDropDownBitBtn.ClientToScreen(Elrevia.Vcl.Units.Types.Point(0, RunQueryDropDownBitBtn.Height));
      RunQueryDropDownPopupMenu.Popup(P.X, P.Y);
    }

    public void SelectionQueriesStringGridClick (object Sender)
    {
      UpdateSelectionQueryListButtonStatus();
    }

    /// <summary>
    /// Edit needs a query row. Run also needs at least one financial year with a start date above
    /// 0. The drop-down needs a query row that already has documents. HasSelectionQueryReport is
    /// only reached when Valid is true, so it never sees grid row 0.
    /// </summary>
    public void UpdateSelectionQueryListButtonStatus ()
    {
      GridIndexHolder IndexHolder = default(GridIndexHolder);

      bool YearExists = (CompDataUnit.TCompData.GetFinancialYearCount(FAppStorageUnit) > 0) && (CompDataUnit.TCompData.GetStartFinancialYearTDateTime(FAppStorageUnit, 1) > (Elrevia.Delphi.TDateTime)0);
      IndexHolder.GridIndex = SelectionQueriesStringGrid.Row;
      bool Valid = IndexHolder.GridIndex >= 1 && (QueryRow(IndexHolder.GridIndex - 1).RowItem is AptaSelectionTypesUnit.TAptaSelectionQuery);

      EditQueryButton.Enabled = Valid;
      RunSelectionQueryButton.Enabled = Valid && YearExists;
      RunQueryDropDownBitBtn.Enabled = Valid && HasSelectionQueryReport(ref IndexHolder, this);
    }

    /// <summary>
    /// Keeps the step list filling the scroll box when it resizes. SetPanelsHeight detaches this
    /// handler while it works.
    /// </summary>
    public void ScrollBox1Resize (object Sender)
    {
      ResizeStepListPanel();
    }

    /// <summary>
    /// The index is cast to TStepItemViewOption when the list is rebuilt, and it is saved so
    /// InitVisual can restore it.
    /// </summary>
    public void StepItemViewOptionComboBoxChange (object Sender)
    {
      UpdateWorkProgramListBox(0);
      CYVEVIASettingsUnit.TMEPSettings.GetInstance().WriteInteger("WorkPaperSetting", "StepItemViewOptionIndex", StepItemViewOptionComboBox.ItemIndex, false);
    }

    /// <summary>
    /// Runs the selected work program query and adds the output as a document. It mirrors
    /// RunSelectionQueryButtonClick, but passes ReportDeleted to the naming dialog and uses the
    /// query description as the report header.
    /// </summary>
    public void RunSelectionQueryActionExecute (object Sender)
    {
      if (ThereArePresenceOfJournalEntrys())
      {
        AuditStorageUnit.TAuditStorageUnit AuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit;
        TMvWorkPaperStepItem Item = GetCurrentWorkPaperRow();
        if ((Item != null) && Item.IsSelectionQueryRow())
        {
          AptaSelectionTypesUnit.TAptaSelectionQuery Query = Item.SelectionQuery;
          string WpName = FFormData.Id + " " + Query.Caption + " " + CompDataUnit.TCompData.GetStandardDateName();
          string tempWpGuid = Query.Attributes.get_Attribute("wp-guid");
          if (tempWpGuid == "")
          {
            tempWpGuid = AuditBasicUnit.TAuditBasic.CreateGUID(false);
            Query.Attributes.set_Attribute("wp-guid", tempWpGuid);
          }

          bool AddToList = true;
          string Reference = "";
          if (ReportNameFormUnit.TReportNameForm.ShowDlg(ReportNameFormUnit.TReportNameForm.ReportNameFormMeta.Instance, AuditStorageUnit, tempWpGuid, ref WpName, ref AddToList, ref Reference, ReportNameFormUnit.TReportNameFormOptions.rnfoPrevInstances | ReportNameFormUnit.TReportNameFormOptions.rnfoShowReference, new ReportNameFormUnit.TReportDeleted(ReportDeleted)))
          {
            // Item is fetched again because deleting a report from the dialog calls ReportDeleted.
            // That rebuilds FWorkProgramList and frees the earlier row objects.
            Item = GetCurrentWorkPaperRow();

            TaStatementUnit.TTaStatementExecuteOptions Options = default(TaStatementUnit.TTaStatementExecuteOptions);

            // Reference...
            if (Reference == "")
              Options.IndexText = "Reference _______";
            else
              Options.IndexText = "Reference " + Reference;

            Options.AlternativeHeaderText = Query.Description;

            // Connected to...
            if (Item.IsSelectionQueryConnectedToPost())
            {
              // This branch handles queries attached to the post and reports the post's id and
              // name. The else branch reports the step header instead.
              Options.ReportConnectedTo_Caption = "Tilknyttet en post:";
              Options.ReportConnectedTo_Text = CompDataUnit.TAccountConnections.GetVisualPostAndName(AuditStorageUnit, Post);
            }
            else
            {
              Options.ReportConnectedTo_Caption = "Tilknyttet en handling:";
              Options.ReportConnectedTo_Text = Item.StepRow.StepModel.Header;
            }

            ReportTypesUnit.IRendableReportData ReportToRender = default(ReportTypesUnit.IRendableReportData);
            string ReportGUID = "";
            if (AptaSelectionQueryReportUnit.TAptaSelectionQueryReport.GenerateReport(AptaSelectionQueryReportUnit.TAptaSelectionQueryReport.MetaTAptaSelectionQueryReport.Instance,
              AuditStorageUnit.TaQueryManager, Query, Options, ref ReportToRender, ref ReportGUID))
            {
              string TempFileName = TFileUtils.GetTempFileName(true, "");

              ReportToRender.InitReport();
              ExportAsRtfUnit.TExportRtf.SendAllPagesToRtfFile((ReportTypesUnit.IRendableReportContainer)ReportToRender, TempFileName);

              // handle report ...
              WordProcessorModelUnit.TWordProcessorModel WordprocessorModel =
                AuditWpRoutinesUnit.TWpRoutines.CreateWpFromRtfFile(AuditStorageUnit, WpName, false, "TA-rapporter", true, TempFileName);
              if (WordprocessorModel != null)
              {
                AuditWpAttributeUnit.TAuditWpAttribute WpAttribute = AuditWpRoutinesUnit.TWpRoutines.GetWpAttribute(WordprocessorModel);
                WpAttribute.TemplateDocIdGuid = tempWpGuid;
                WpAttribute.ReportType = ReSimpleTypesUnit.TReWpType.wtSelectionQueryReport;
                WpAttribute.Reference = Reference;

                SysUtils.DeleteFile(TempFileName);

                // After the rebuild, the new report row is selected through the models it shares
                // with the query row, and then the document is shown.
                TActivationInfo ActivationInfo = default(TActivationInfo);
                ActivationInfo.Init(Item.StepRow.StepModel, Item.StepRow.When, Item.SelectionQuery, WordprocessorModel);

                UpdateWorkProgramListBox(0);
                ActivateRow(ActivationInfo);

                AuditWpRoutinesUnit.TWpDlg.ShowDlg(AuditStorageUnit, WordprocessorModel);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Opens the query editor for the selected list query. The list is not rebuilt afterwards.
    /// </summary>
    public void EditSelectionQueryButtonActionExecute (object Sender)
    {
      AuditStorageUnit.TAuditStorageUnit AuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit;
      TMvWorkPaperStepItem Item = GetCurrentWorkPaperRow();
      if ((Item != null) && Item.IsSelectionQueryRow())
      {
        AptaSelectionTypesUnit.TAptaSelectionQuery Query = Item.SelectionQuery;
        bool ShowNewChartOfAccountsType = AuditStorageUnit.TaQueryManager.NewChartOfAccountsTypeActive();

        AptaSelectionQueryFormUnit.TAptaSelectionQueryForm.ShowDlg(AuditStorageUnit.TaQueryManager, Query, ShowNewChartOfAccountsType, false);
      }
    }

    /// <summary>
    /// Removes the selected query after confirmation; AskMsg returns 0 for yes. The row to select
    /// afterwards is chosen first, while the old list is still valid: the owning step, else the
    /// next query row, else the previous step. If none exists, the rebuild's default selection
    /// stays.
    /// </summary>
    public void RemoveSelectionQueryActionExecute (object Sender)
    {
      TMvWorkPaperStepItem Item = GetCurrentWorkPaperRow();
      if ((Item != null) && Item.IsSelectionQueryRow())
      {
        if (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(8733, SysUtils.Format("Vil du slette \"%s\"?", new object[] { Item.SelectionQuery.Caption })) == 0)
        {

          bool UseDefaultPostAsNextRow = false;

          TActivationInfo ActivationInfo = default(TActivationInfo);
          if (Item.StepRow.StepModel != null)
            ActivationInfo.Init(Item.StepRow.StepModel, Item.StepRow.When, null, null);
          else if (!FindNextSelectionQuery(out ActivationInfo) && !FindPrevStep(out ActivationInfo))
            UseDefaultPostAsNextRow = true;


          // A query without a step model belongs to the post, so it is removed from the year-1
          // post model.
          if (Item.StepRow.StepModel != null)
            Item.StepRow.StepModel.RemoveSelectionQuery(Item.SelectionQuery);
          else
            MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(FAppStorageUnit, FFormData.Id, 1).RemoveSelectionQuery(Item.SelectionQuery);

          UpdateWorkProgramListBox(0);

          if (!UseDefaultPostAsNextRow)
            ActivateRow(ActivationInfo);
        }
      }
    }


    /// <summary>
    /// Deletes the selected report document after confirmation, then reselects its query row.
    /// </summary>
    public void DeleteSelectionQueryReportActionExecute (object Sender)
    {
      AuditStorageUnit.TAuditStorageUnit AuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit;
      TMvWorkPaperStepItem Item = GetCurrentWorkPaperRow();
      if ((Item != null) && Item.IsReportRow())
      {
        WordProcessorModelUnit.TWordProcessorModel ReportModel = Item.ReportWpModel;
        if (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(8732, SysUtils.Format("Vil slette rapporten \"%0:S\"?", new object[] { ReportModel.Title })) == 0)
        {

          TActivationInfo ActivationInfo = default(TActivationInfo);
          ActivationInfo.Init(Item.StepRow.StepModel, Item.StepRow.When, Item.SelectionQuery, null);

          // The document is deleted through the storage unit's model manager before the list is
          // rebuilt.
          AuditStorageUnit.WpModelManager.DeleteModel(ReportModel.Identifier);
          UpdateWorkProgramListBox(0);
          ActivateRow(ActivationInfo);
        }
      }
    }

    public void ShowSelectionQueryReportActionExecute (object Sender)
    {
      TMvWorkPaperStepItem Item = GetCurrentWorkPaperRow();
      if ((Item != null) && Item.IsReportRow())
        AuditWpRoutinesUnit.TWpDlg.ShowDlg(FAppStorageUnit, Item.ReportWpModel);
    }

    /// <summary>
    /// The property is written only when it differs, because action update handlers run repeatedly.
    /// </summary>
    public void RunSelectionQueryActionUpdate (object Sender)
    {
      TMvWorkPaperStepItem Item = GetCurrentWorkPaperRow();
      bool Enabled = (Item != null) && Item.IsSelectionQueryRow() && !AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewLocked;
      if ((Sender as TAction).Enabled != Enabled)
        (Sender as TAction).Enabled = Enabled;
    }

    public void ShowSelectionQueryReportActionUpdate (object Sender)
    {
      TMvWorkPaperStepItem Item = GetCurrentWorkPaperRow();
      bool Enabled = (Item != null) && Item.IsReportRow() && !AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewLocked;
      if ((Sender as TAction).Enabled != Enabled)
        (Sender as TAction).Enabled = Enabled;
    }

    /// <summary>
    /// A double-click runs a query row or shows a report row. It does nothing while the view is
    /// locked or when year 1 has no journal entries.
    /// </summary>
    public void WorkProgramListBoxDblClick (object Sender)
    {
      if (AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewLocked || !ThereArePresenceOfJournalEntrys())
        return;

      TMvWorkPaperStepItem Item = GetCurrentWorkPaperRow();
      if (Item != null)
        if (Item.IsSelectionQueryRow())
          RunSelectionQueryAction.Execute();
        else if (Item.IsReportRow())
          ShowSelectionQueryReportAction.Execute();
    }

    /// <summary>
    /// The step is not removed: it is switched off (asOff), and the list is rebuilt keeping the
    /// current index.
    /// </summary>
    public void DeleteAuditStepActionExecute (object Sender)
    {
      TMvWorkPaperStepItem Item = GetCurrentWorkPaperRow();
      if ((Item != null) && Item.IsStepRow() && !Item.IsPostTypeModelRow())
      {
        if (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1085, SysUtils.Format("Vil du slette udvalgte handlinger?", new object[] { Item.StepRow.StepModel.Header })) == 0)
        {
          Item.StepRow.StepModel.Active = MvAuditStepModelsUnit.TActiveStages.asOff;
          UpdateWorkProgramListBox(WorkProgramListBox.ItemIndex);
        }
      }
    }

    public void NewAuditStepActionExecute (object Sender)
    {
      AuditAppUnit.Units.AuditAppUnit.AuditApp.ExecuteCommand("AuditStepViewCommand");
    }

    /// <summary>
    /// Sets the delete button directly, not the action's Enabled.
    /// </summary>
    public void DeleteAuditStepActionUpdate (object Sender)
    {
      TMvWorkPaperStepItem Row = GetCurrentWorkPaperRow();
      bool Enabled = Row != null && Row.IsStepRow() && !Row.IsPostTypeModelRow() && !(AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewLocked);
      if (DeleteActionButton.Enabled != Enabled)
        DeleteActionButton.Enabled = Enabled;
    }

    /// <summary>
    /// The error note action shows only for Normal and RR work papers, the same rule OnUpdateStatus
    /// applies to ErrorNoteButton.
    /// </summary>
    public void ErrorNoteActionUpdate (object Sender)
    {
      bool Enabled = ((ReTypes.TMvWorkPaperKind.pkNormal == FFormData.Kind) || (ReTypes.TMvWorkPaperKind.pkRR == FFormData.Kind));
      if (ErrorNoteAction.Visible != Enabled)
        ErrorNoteAction.Visible = Enabled;
    }

    public void ErrorNoteActionExecute (object Sender)
    {
      // Create error note dialog...
      MvErrorOnPostFormUnit.TErrorOnPostForm.ShowDlg(MvErrorOnPostFormUnit.TErrorOnPostForm.MetaTErrorOnPostForm.Instance, FAppStorageUnit, FFormData, FFormData.GetErrorNotationModel());
    }

    /// <summary>
    /// A double-click on the grid runs the selected query, the same as the Run button.
    /// </summary>
    public void SelectionQueriesStringGridDblClick (object Sender)
    {
      RunSelectionQueryButtonClick(null);
    }

    /// <summary>
    /// Clipboard commands go to whichever window has focus, so the menu works for any edit control
    /// in the frame.
    /// </summary>
    public void CutMenuItemClick (object Sender)
    {

      Elrevia.Vcl.Units.Windows.SendMessage(Elrevia.Vcl.Units.Windows.GetFocus(), Elrevia.Vcl.Units.Messages.WM_CUT, System.IntPtr.Zero, System.IntPtr.Zero);
    }

    public void CopyMenuItemClick (object Sender)
    {

      Elrevia.Vcl.Units.Windows.SendMessage(Elrevia.Vcl.Units.Windows.GetFocus(), Elrevia.Vcl.Units.Messages.WM_COPY, System.IntPtr.Zero, System.IntPtr.Zero);
    }

    public void PasteMenuItemClick (object Sender)
    {

      Elrevia.Vcl.Units.Windows.SendMessage(Elrevia.Vcl.Units.Windows.GetFocus(), Elrevia.Vcl.Units.Messages.WM_PASTE, System.IntPtr.Zero, System.IntPtr.Zero);
    }

    /// <summary>
    /// Saves only while the memo has focus, so text set by LoadWorkProgramData is not written back.
    /// Typing saves on every change.
    /// </summary>
    public void AuditStepTextMemoChange (object Sender)
    {
      if (AuditStepTextMemo.Focused())
        SaveWorkProgramData();
    }

    public void AuditStepNotationMemoChange (object Sender)
    {
      if (AuditStepNotationMemo.Focused())
        SaveWorkProgramData();
    }

    /// <summary>
    /// Toggles the special risk flag of the selected step's When and marks the step as changed. The
    /// selection then advances to the next step row, as after a status change.
    /// </summary>
    public void SpecialRiskActionExecute (object Sender)
    {
      SaveWorkProgramData();
      TMvWorkPaperStepItem Item = GetCurrentWorkPaperRow();
      if ((Item != null) && Item.IsStepRow() && !Item.IsPostTypeModelRow())
      {
        MvAuditStepModelsUnit.TWhen When = Item.StepRow.When;
        When.SpecialRisk = !When.SpecialRisk;
        Item.StepRow.StepModel.Changed = true;

        int I = WorkProgramListBox.ItemIndex;
        do
        {
          I = Elrevia.Vcl.Units.Math.Min(I + 1, WorkProgramListBox.Items.Count - 1);
          TMvWorkPaperStepItem iItemRow = FWorkProgramList[I] as TMvWorkPaperStepItem;
          if (iItemRow.IsStepRow() && !iItemRow.IsPostTypeModelRow())
            break;
        }
        while (!(I >= WorkProgramListBox.Items.Count - 1));

        WorkProgramListBox.ItemIndex = I;
        LoadWorkProgramData();
        WorkProgramListBox.Invalidate();

        if(Object.Equals(WorkProgramPageControl.ActivePage, TabSheet5))
            AuditStepNotationMemo.SetFocus();
      }
    }

    /// <summary>
    /// While the view is locked, every top-level item is disabled each time the menu opens. Nothing
    /// here enables them again.
    /// </summary>
    public void WorkProgramListPopupMenuPopup (object Sender)
    {
      // If we got a view locked we need to disable all menu items...
      if (AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewLocked)
      {
        for (int i = 0, _to = (Sender as TPopupMenu).Items.Count - 1; i <= _to; i++)
        {
          (Sender as TPopupMenu).Items.get_Items(i).Enabled = false;
        }
      }
    }

		public void ModificationActionExecute(object Sender)
		{
		}

    /// <summary>
    /// Builds the report for the selected query and shows it in preview only. No naming dialog is
    /// shown, and no document or wp-guid is created.
    /// </summary>
    public void PreviewQueryMenuItemClick (object Sender)
    {
      AuditStorageUnit.TAuditStorageUnit AuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit;
      TMvWorkPaperStepItem Item = GetCurrentWorkPaperRow();
      if ((Item != null) && Item.IsSelectionQueryRow())
      {
        AptaSelectionTypesUnit.TAptaSelectionQuery Query = Item.SelectionQuery;

        TaStatementUnit.TTaStatementExecuteOptions Options = default(TaStatementUnit.TTaStatementExecuteOptions);
        ReportTypesUnit.IRendableReportData ReportToRender = default(ReportTypesUnit.IRendableReportData);

        //Reference...
        string RefRef = "";
        // RefRef is always empty here, so the placeholder reference text is used.
        if (RefRef == "")
          Options.IndexText = "Reference _______";
        Options.AlternativeHeaderText = Query.Description;

        // Connected to...
        if (Item.IsSelectionQueryConnectedToPost())
        {
          Options.ReportConnectedTo_Caption = "Tilknyttet en post:";
          Options.ReportConnectedTo_Text = CompDataUnit.TAccountConnections.GetVisualPostAndName(AuditStorageUnit, Post);
        }
        else
        {
          Options.ReportConnectedTo_Caption = "Tilknyttet en handling:";
          Options.ReportConnectedTo_Text = Item.StepRow.StepModel.Header;
        }

        string ReportGUID = "";
        if (AptaSelectionQueryReportUnit.TAptaSelectionQueryReport.GenerateReport(AptaSelectionQueryReportUnit.TAptaSelectionQueryReport.MetaTAptaSelectionQueryReport.Instance,
          AuditStorageUnit.TaQueryManager, Query, Options, ref ReportToRender, ref ReportGUID))
        {
          ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().Preview(ReportToRender);
        }
      }
    }

  /// <summary>
  /// Sets the top panel to 170 scaled pixels when maximized and 29 when not, e.g. 255 or 44 at
  /// scale 1.5. It then re-lays the panels and stores the state as ShowAccounts.
  /// </summary>
  internal void TopPanelResize (object Sender, bool Maximized)
    {      
      MainTopPanel.Height = (int)(Elrevia.Vcl.Units.Math.IfThen(Maximized, (long)System.Math.Round(FScaleRatio * 170), (long)System.Math.Round(FScaleRatio * 29)));
      SetPanelsHeight();
      if (TopPanel_Frame != null)
        CYVEVIASettingsUnit.TMEPSettings.GetInstance().WriteBool("WorkPaperSetting", "ShowAccounts", TopPanel_Frame.Maximized, false);
    }

    #region Common procedures and functions

    /// <summary>
    /// Called from the idle handler and from ScrollBox1's resize. Heights are written only when
    /// they differ from the computed ones, so idle calls do no layout work when nothing has
    /// changed.
    /// </summary>
    internal void ResizeStepListPanel()
    {
      // Only resize when the sizes have changed.
      if ((WorkProgrammePanel.Height != GetListBoxHeight(this)) || (TabSheet1_Panel.Height != GetTabSheet1_Height(this)))
      {
        WorkProgrammePanel.Height = GetListBoxHeight(this);
        TabSheet1_Panel.Height = GetTabSheet1_Height(this);
      }
    }

    /// <summary>
    /// Builds the whole view from FFormData and FAppStorageUnit, which InitGui sets first;
    /// TopPanel_Frame must also exist. InitVisual runs before UpdateRisks because it captures the
    /// label captions that UpdateRisks overwrites, and before SetPanelsHeight because it captures
    /// the default heights.
    /// </summary>
    internal void Init()
    {
      // The scale starts at 1.0, and ChangeScale replaces it when the frame is scaled.
      FScaleRatio = 1.0;
      FEvaluationFontSize = 8;
      AuditStorageUnit.TAuditStorageUnit AuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit;
      FWorkProgramListHeight = 0;
      WorkPaperModelView.ModelManager = AuditStorageUnit.ModelManager;

      // Init can run again, so any earlier error object is freed before a new one is made for this
      // post.
      if (ErrorOnPost != null)
        ErrorOnPost.Free();

      ErrorOnPost = new MvErrorOnPostUnit.TErrorOnPost(MvErrorOnPostUnit.TErrorOnPost.GetErrorNotationModel(AuditStorageUnit, FFormData.Id, false));

      InitErrorOnPostControls();
      InitVisual();

      // Both page controls start on their first page.
      WorkPaper_PageControl.ActivePageIndex = 0;
      WorkProgramPageControl.ActivePageIndex = 0;

      MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionObservations(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, FAppStorageUnit, FFormData.Id).FillControl(RoutineDescriptionFindingsRichEdit, 8, true);

      // Records this post as the last one visited in the active storage unit.
      AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LastVisitedPost = FFormData.Id;

      // Update the visual members.
      ShowPUCheckBox.Checked = FFormData.ShowPU;

      // Set panels height, workpaper visual.
      SetPanelsHeight();

      // Connect the endless.
      WorkPaperModelView.BaseAddress = FFormData.GetAddress().GetAsString();

      // The callback is hooked before the top panel frame's Init, which receives the stored
      // ShowAccounts state.
      TopPanel_Frame.set_OnTopPanelResize(TopPanelResize);
      bool ShowAccounts = CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadBool("WorkPaperSetting", "ShowAccounts", true, false);
      TopPanel_Frame.Init(AuditStorageUnit, WorkPaperModelView.GetModel(""), ShowAccounts);

      // Handle show only post account type combo.
      ShowPostAccountTypesComboBox.Visible = true;
      // The account filter starts on balance for balance posts and on income for all other posts.
      // This choice is not read from settings.
      if (MvWorkPaperUnit.TMvWorkPaperModel.GetPostAccountType(MvWorkPaperUnit.TMvWorkPaperModel.MvWorkPaperModelFactory.PostAccountLookup, AuditStorageUnit, FFormData.Id) == ReTypes.TPostAccountType.pacBalance)
        ShowPostAccountTypesComboBox.ItemIndex = 0;
      else
        ShowPostAccountTypesComboBox.ItemIndex = 1;

      // Allways hide split.
      SplitAccount_Label.Visible = false;
      // All three sum edits start visible, since the starting index is 0 or 1.
      PeriodStartSumFloatMvEdit.Visible = true;
      PeriodEndSumFloatMvEdit.Visible = true;
      VariationSumFloatMvEdit.Visible = true;
      UpdateAccountEndless();

      // Update the risks.
      UpdateRisks();

      // Update intermediate goal data.
      UpdateIntermediateGoal();

      // Previous-year steps are loaded before the list is built, because LoadWorkProgramData
      // selects the matching previous note.
      UpdatePreviousSteps();

      // KeepRowIndex 0 selects the first row that has a When.
      UpdateWorkProgramListBox(0);

      SetButtonFrame();

      // Update scroll box, scroll to top...
      Windows.SendMessage(Handle, 277, new IntPtr(6), IntPtr.Zero);

      // Initialize selection questions gui, visual properties only.
      FQueryList.Clear();

      // Update fullfill buttons ...
      ClearAllButton.Visible = AnyFilfillments();

      FullfillAllButton.Visible = !ClearAllButton.Visible;
    }

    /// <summary>
    /// Sets up fixed visual state. It reads the risk captions as patterns, so it runs before those
    /// captions are formatted.
    /// </summary>
    internal void InitVisual()
    {
      SplitAccount_Label.Caption = AuditAppRes.Properties.Resources.AccountRowModelCollect_SplitAccMarkId + AuditAppRes.Properties.Resources.AccountRowModelCollect_SplitAccountStr;

      // Init the risks labels
      FMaterialityStr = MaterialityLabel.Caption;
      FInherentRiskStr = InherentRiskLabel.Caption;
      FControlRiskStr = ControlRiskLabel.Caption;
      FCombinedRiskStr = CombinedRiskLabel.Caption;
      FInherentSpecRiskStr = InherentSpecRiskLabel.Caption;

      // Save the default panel hight.
      FRisksPanelDefaultHeight = RisksPanel.Height;
      FTabSheet1_PanelDefaultHeight = TabSheet1_Panel.Height;
      FMainTopPanelDefaultHeight = MainTopPanel.Height;

      // Init ShowJudgment checkbox.
      ShowJudgmentCheckBox.Checked = CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadBool("WorkPaperSetting", "ShowJudgment", false, false);

      // Columns 2 and 4 of the account grid are titled with the end dates of financial years 1 and
      // 2.
      AccountCompilation_MvEndless.Columns.get_List(2).Caption = CompDataUnit.TCompData.GetEndFinancialYear(FAppStorageUnit, 1);
      AccountCompilation_MvEndless.Columns.get_List(4).Caption = CompDataUnit.TCompData.GetEndFinancialYear(FAppStorageUnit, 2);

      // Buttons, row heights and colors.....
      ClearAllButton.Left = FullfillAllButton.Left;
      AccountCompilation_MvEndless.DefaultRowHeight = 16;
      IntermediateGoal_MvEndless.DefaultRowHeight = 18;
      TopPanel.ParentBackground = false;
      ScrollBox1.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
      ShowPUCheckBox.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
      RisksPanel.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
      ScrollBox2.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
      PageControl_Panel.Color = ColorStyleUnit.TColorStyle.GetPageControlColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
      MainTopPanel.Color = ColorStyleUnit.TColorStyle.GetTopPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
      ColorStyleUnit.TColorStyle.InitEndless(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme, AccountCompilation_MvEndless);
      EvaluationRichEdit.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);

      int I;
      // Each when model of the year-1 template becomes a combo item, with the model itself as the
      // item object. UpdateWorkProgramListBox uses that object.
      MvModelUnit.ModelNode ItemWhenListModel = MvUtilsUnit.TMvUtil.GetModel(FAppStorageUnit, "/root/years[1]/", "audit-template/when-list");

      for (I = 0; I <= ItemWhenListModel.ModelCount() - 1; I++)
      {
        TypeOfAction_ComboBox.Items.AddObject(
            ((MvModelUnit.TStrMd)ItemWhenListModel.GetModel(I)).Value, ItemWhenListModel.GetModel(I)
          );
      }
      // The stored index is applied as it is, without checking it against the item count.
      TypeOfAction_ComboBox.ItemIndex = CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadInteger("WorkPaperSetting", "TypeOfActionIndex", 0, false);
      ChooseYearComboBox.ItemIndex = 0;

      PreviousAuditStepNotationMemo.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
      RoutineDescriptionFindingsRichEdit.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);

      UpdateWorkProgramTabs();
      
      // Reset the scroll position in master WP since we have been troubles with the position sometimes being very wrong
      ScrollBox1.VertScrollBar.Position = 0;

      FQueryList = new TObjectList();

      // The selection query tab and the view option combo work only when the documentation feature
      // is on; otherwise the option is fixed at 0.
      TaSelectionQueriesTabSheet.TabVisible = AuditAppUnit.Units.AuditAppUnit.AuditApp.GetUseAptaDocumentation(FAppStorageUnit);
      if (AuditAppUnit.Units.AuditAppUnit.AuditApp.GetUseAptaDocumentation(FAppStorageUnit))
        StepItemViewOptionComboBox.ItemIndex = CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadInteger("WorkPaperSetting", "StepItemViewOptionIndex", 0, false);
      else
      {
        StepItemViewOptionComboBox.ItemIndex = 0;
        StepItemViewOptionComboBox.Enabled = false;
      }

      // Controll if we should present intermediate goal-sheet....
      MvModelUnit.TStrMd TempStrMd = (MvModelUnit.TStrMd)(MvUtilsUnit.TMvUtil.GetModel(FAppStorageUnit, "/root/years[1]/fundamentaldata/documentation-guide/amount-of-doc"));
      // For the four full documentation levels, the intermediate goal panel is hidden and the
      // conclusion and summary panels are aligned to the top.
      if ((TempStrMd.Value == "fullacc") || (TempStrMd.Value == "fulllim") || (TempStrMd.Value == "fullmin") || (TempStrMd.Value == "fullfull"))
      {
        IntermediateGoalPanel.Visible = false;

        // Align the conclution panel...
        ConclusionTextPanel.Align = TAlign.alTop;
        SummaryTextPanel.Align = TAlign.alTop;
      }
    }

    /// <summary>
    /// The first call builds a separate model manager and view for the account grid and connects
    /// the grid and the three sum edits to them. Later calls keep that view, swap in a freshly
    /// built model for the current filter, and re-title columns 2 and 4.
    /// </summary>
    internal void UpdateAccountEndless()
    {
      if (FAccountEndlessModelManager == null)
      {
        FAccountEndlessModelManager = new TModelManager(null);
        FAccountEndlessView = new TView(null);

        FAccountEndlessView.ModelManager = FAccountEndlessModelManager;
        FAccountEndlessModelManager.Model = AccountRowModelCollectUnit.TAccountRowModelCollect.CreateAccountGridModel(
          AccountRowModelCollectUnit.TAccountRowModelCollect.AccountRowModelClassRef.AccountGrid, FAppStorageUnit, GetAccountEndlessPostAccountTypeFilterSet(this), FFormData.Id);
        // The view's base address is the new model's Id, so the controls' relative addresses
        // resolve inside it.
        FAccountEndlessView.BaseAddress = FAccountEndlessModelManager.Model.Id;

        AccountCompilation_MvEndless.ReconnectToView(FAccountEndlessView);
        PeriodEndSumFloatMvEdit.ReconnectToView(FAccountEndlessView);
        VariationSumFloatMvEdit.ReconnectToView(FAccountEndlessView);
        PeriodStartSumFloatMvEdit.ReconnectToView(FAccountEndlessView);
      }
      else
      {
        AccountCompilation_MvEndless.Columns.get_List(2).Caption = CompDataUnit.TCompData.GetEndFinancialYear(FAppStorageUnit, 1);
        AccountCompilation_MvEndless.Columns.get_List(4).Caption = CompDataUnit.TCompData.GetEndFinancialYear(FAppStorageUnit, 2);

        FAccountEndlessModelManager.Model = AccountRowModelCollectUnit.TAccountRowModelCollect.CreateAccountGridModel(
          AccountRowModelCollectUnit.TAccountRowModelCollect.AccountRowModelClassRef.AccountGrid, FAppStorageUnit, GetAccountEndlessPostAccountTypeFilterSet(this), FFormData.Id);
        FAccountEndlessView.BaseAddress = FAccountEndlessModelManager.Model.Id;
      }
      AccountCompilation_MvEndless.Invalidate();
    }

    /// <summary>
    /// Rebuilds FWorkProgramList and the list box. KeepRowIndex 0 means select the first row with a
    /// When, not row 0. Other values are clamped to the last row, and the old top row is kept where
    /// possible.
    /// </summary>
    internal void UpdateWorkProgramListBox (int KeepRowIndex = 0)
    {
      int I;
      int OldTopRow = WorkProgramListBox.TopIndex;

      string TimeOfControlId;
      // TimeOfControlId keeps the value returned by PostHasTimeOfControl when the post has no time
      // of control. Otherwise it becomes the Id of the selected when model, or empty when none is
      // selected.
      FWorkProgramHasTimeOfControl = MvAuditStepModelsUnit.TPostHandler.PostHasTimeOfControl(FFormData.Id, out TimeOfControlId);
      TypeOfAction_ComboBox.Visible = FWorkProgramHasTimeOfControl;
      if (FWorkProgramHasTimeOfControl)
      {
        ModelNode SelectedWhen = (ModelNode)TypeOfAction_ComboBox.Items.get_Objects(TypeOfAction_ComboBox.ItemIndex);
        if (SelectedWhen != null)
          TimeOfControlId = SelectedWhen.Id;
        else
          TimeOfControlId = "";
      }
      // The old list is freed before the new one is made, so rows taken from it earlier must not
      // be used after this point.
      FWorkProgramList?.Free();
      FWorkProgramList = FFormData.CreateWorkProgramList(FAppStorageUnit, (MvWorkPaperUnit.TStepItemViewOption)(byte)StepItemViewOptionComboBox.ItemIndex, TimeOfControlId, out FWorkProgramListSorted);

      WorkProgramListBox.Items.BeginUpdate();
      try
      {
        WorkProgramListBox.Items.Clear();
        for (I = 0; I <= FWorkProgramList.Count - 1; I++)
        {
          // Adds one empty string per row; painting and measuring read each row from
          // FWorkProgramList by index.
          WorkProgramListBox.Items.Add("");
        }
      }
      finally
      {
        WorkProgramListBox.Items.EndUpdate();
      }

      UpdateWorkProgramTabs();

      // Find next timestep if KeepRowIndex is 0.....
      if (WorkProgramListBox.Items.Count > 0)
      {
        // Selects the first row whose StepRow.When is set. Example: a header row, a query row and
        // then a step row with a When give index 2.
        if (KeepRowIndex == 0)
        {
          for (I = 0; I <= FWorkProgramList.Count - 1; I++)
          {
            if ((FWorkProgramList[I] as TMvWorkPaperStepItem).StepRow.When != null)
            {
              KeepRowIndex = I;
              break;
            }
          }
        }

        // Clamping keeps both indices inside the new list. Example: an old top row of 40 on a list
        // of 10 rows becomes 9.
        WorkProgramListBox.TopIndex = Elrevia.Vcl.Units.Math.MinIntValue(new int[] { OldTopRow, WorkProgramListBox.Items.Count - 1 });
        WorkProgramListBox.ItemIndex = Elrevia.Vcl.Units.Math.MinIntValue(new int[] { KeepRowIndex, WorkProgramListBox.Items.Count - 1 });
      }



      LoadWorkProgramData();
    }

    /// <summary>
    /// Paints a row, or with Calc true only measures it and stores Row.Height. Post-type and
    /// other-queries header rows are bold on btnface. Query and report rows get an icon and a
    /// caption, and step rows fill header sections 0 to 6.
    /// </summary>
    internal void HandleWorkProgramList (bool Calc, TRect R, TOwnerDrawState State, TMvWorkPaperStepItem Row)
    {
      TCanvas Canvas = WorkProgramListBox.Canvas;
      // In paint mode the selected row gets the active color and black text before its background
      // is filled.
      if (!Calc)
      {
        if ((State & TOwnerDrawState.odSelected) != 0)
        {
          Canvas.Brush.Color = ColorStyleUnit.TColorStyle.GetEndlessActiveRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
          Canvas.Font.Color = Elrevia.Vcl.Units.Graphics.clBlack;
        }
        Canvas.FillRect(R);
      }
      int I_Height, I;
      TRect SectionRect;
      if (Row.IsPostTypeModelRow() || Row.IsOtherQueriesRow())
      {
        string S = Row.StepRow.Header;

        // Bold is added for the header text and removed afterwards, so later rows draw normally.
        // The size is set to 8 both times.
        Canvas.Font.Style = Canvas.Font.Style | (TFontStyles)1;
        Canvas.Font.Size = 8;
        I_Height = Canvas.TextHeight(S);

        // An unselected header row gets a btnface background, and the previous brush color is
        // restored after drawing.
        if (!Calc)
          if ((State & TOwnerDrawState.odSelected) == 0)
          {
            TColor aColor = Canvas.Brush.Color;
            Canvas.Brush.Color = Elrevia.Vcl.Units.Graphics.clBtnFace;
            Canvas.FillRect(R);
            Canvas.TextOut(R.Left + MakeScale(3), R.Top, S);
            Canvas.Brush.Color = aColor;
          }
          else
            Canvas.TextOut(R.Left + MakeScale(3), R.Top, S);

        Canvas.Font.Style = Canvas.Font.Style & ~(TFontStyles)1;
        Canvas.Font.Size = 8;
      }
      else if (Row.IsSelectionQueryRow() || Row.IsReportRow())
      {
        string S;
        // Report rows show the document title followed by the end of financial year 1 in square
        // brackets.
        if (Row.IsSelectionQueryRow())
          S = Row.SelectionQuery.Caption;
        else if (Row.IsReportRow())
          S = Row.ReportWpModel.Title + " [" + CompDataUnit.TCompData.GetEndFinancialYear(FAppStorageUnit, 1) + "]";
        else
          S = "";

        I_Height = Canvas.TextHeight(S);

        if (!Calc)
          if (Row.IsSelectionQueryRow())
          {
            // The query icon (image 5) sits 11 pixels in. The report icon (image 7) sits 19 pixels
            // in, and report rows also show their reference in section 6.
            SelectionImageList.Draw(WorkProgramListBox.Canvas, R.Left + 3 + 8, R.Top, 5, true);
            Canvas.TextOut(R.Left + MakeScale(30), R.Top, S);
          }
          else if (Row.IsReportRow())
          {
            SelectionImageList.Draw(WorkProgramListBox.Canvas, R.Left + 3 + 16, R.Top, 7, true);
            Canvas.TextOut(R.Left + MakeScale(38), R.Top, S);
            SectionRect = R;
            SectionRect.Left = WorkProgramSection(6).Left + MakeScale(3);
            SectionRect.Right = WorkProgramSection((6)).Right - MakeScale(3);
            Canvas.TextRect(SectionRect, SectionRect.Left, R.Top,
              AuditWpRoutinesUnit.TWpRoutines.GetWpAttribute(Row.ReportWpModel).Reference);
          }
      }
      else
      {
        I_Height = Canvas.TextHeight(Row.StepRow.StepModel.Header);
        if (!Calc)
        {
          SectionRect = R;
          SectionRect.Left = WorkProgramSection(0).Left + MakeScale(3);
          SectionRect.Right = WorkProgramSection((0)).Right - MakeScale(3);
          DrawStepText(this, SectionRect, Row.StepRow.StepModel.Header);

          // Section 1 shows the post type only when the list is not sorted; otherwise
          // UpdateWorkProgramTabs collapses that section.
          if (!FWorkProgramListSorted)
          {
            SectionRect.Left = WorkProgramSection(1).Left + MakeScale(3);
            SectionRect.Right = WorkProgramSection((1)).Right - MakeScale(3);
            DrawStepText(this, SectionRect, Row.StepRow.PostTypeStr);
          }

          SectionRect.Left = WorkProgramSection(2).Left + MakeScale(3);
          SectionRect.Right = WorkProgramSection((2)).Right - MakeScale(3);
          // An X is centred in section 2 for steps with special risk: left edge plus half the
          // section width minus half the X width.
          if (Row.StepRow.When.SpecialRisk)
            Canvas.TextRect(SectionRect, SectionRect.Left + (SectionRect.Right - SectionRect.Left) / 2 - Canvas.TextWidth("X") / 2, R.Top, "X");

          SectionRect.Left = WorkProgramSection(3).Left + MakeScale(3);
          SectionRect.Right = WorkProgramSection((3)).Right - MakeScale(3);
          // Section 3 shows the status set as text, and section 4 shows the When text.
          DrawStepText(this, SectionRect, MvAuditStepModelsUnit.TWhen.WhenStatusSetToStr(MvAuditStepModelsUnit.TWhen.MetaTWhen.Instance, FAppStorageUnit, Row.StepRow.When.Status, false));

          SectionRect.Left = WorkProgramSection(4).Left + MakeScale(3);
          SectionRect.Right = WorkProgramSection((4)).Right - MakeScale(3);
          DrawStepText(this, SectionRect, Row.StepRow.WhenText);

          // Steps with a non-blank note get the note bitmap centred in section 5. BrushCopy
          // replaces the bitmap's clRed pixels with the canvas brush color, so those pixels take
          // on the row background.
          if (SysUtils.Trim(Row.StepRow.When.Note) != "")
          {
            TBitmap NoteBitmap = NoteImage.Picture.Bitmap;

            SectionRect.Left = WorkProgramSection(5).Left + (WorkProgramSection(5).Width - NoteBitmap.Width) / 2;
            SectionRect.Right = WorkProgramSection(5).Left + NoteBitmap.Width;
            SectionRect.Top = SectionRect.Top + (SectionRect.Bottom - SectionRect.Top - NoteBitmap.Height) / 2;
            Canvas.BrushCopy(Elrevia.Vcl.Units.Types.Bounds(SectionRect.Left, SectionRect.Top, NoteBitmap.Width, NoteBitmap.Height), NoteBitmap, Elrevia.Vcl.Units.Types.Bounds(0, 0, NoteBitmap.Width, NoteBitmap.Height), Elrevia.Vcl.Units.Graphics.clRed);
          }

          if (Row.StepRow.StepModel != null)
          {
            SectionRect = R;
            SectionRect.Left = WorkProgramSection(6).Left + MakeScale(3);
            SectionRect.Right = WorkProgramSection((6)).Right - MakeScale(3);
            DrawStepText(this, SectionRect, Row.StepRow.When.Referens);
          }
        }
      }
      // The stored height is at least 16 scaled pixels, or the text height plus 2 scaled pixels
      // when that is taller. Example: scale 1.5 and text 20 pixels high give max(24, 23) = 24.
      I = MakeScale(16);
      Row.Height = Elrevia.Vcl.Units.Math.Max(I, I_Height + MakeScale(2));

    }

    /// <summary>
    /// Collapses or restores header sections to match the list. A MaxWidth of 0 marks a collapsed
    /// section, so each width transfer happens only once per change of state.
    /// </summary>
    internal void UpdateWorkProgramTabs()
    {
      // A sorted list hides section 1 and gives its width to section 0. Example: widths 300 and
      // 120 become 420 and a collapsed section; unsorted again gives back 300 and 120.
      if (FWorkProgramListSorted && (WorkProgramHeaderControl.Sections.get_Items((1)).MaxWidth != 0))
      {
        FSavedIntermediateColumWidth = WorkProgramHeaderControl.Sections.get_Items((1)).Width;
        WorkProgramHeaderControl.Sections.get_Items((1)).MaxWidth = 0;
        THeaderSection TempHeaderSection = WorkProgramHeaderControl.Sections.get_Items((0));
        TempHeaderSection.Width = TempHeaderSection.Width + FSavedIntermediateColumWidth;
      }
      else if ((!FWorkProgramListSorted) && (WorkProgramHeaderControl.Sections.get_Items((1)).MaxWidth == 0))
      {
        THeaderSection TempHeaderSection = WorkProgramHeaderControl.Sections.get_Items((0));
        TempHeaderSection.Width = TempHeaderSection.Width - FSavedIntermediateColumWidth;
        WorkProgramHeaderControl.Sections.get_Items((1)).MaxWidth = 1000;
        WorkProgramHeaderControl.Sections.get_Items((1)).Width = FSavedIntermediateColumWidth;
      }

      // Section 3 is hidden when the post has no time of control, and its width is saved for when
      // it returns.
      if ((!FWorkProgramHasTimeOfControl) && (WorkProgramHeaderControl.Sections.get_Items((3)).MaxWidth != 0))
      {
        FSavedTimeOfControlColumWidth = WorkProgramHeaderControl.Sections.get_Items((3)).Width;
        WorkProgramHeaderControl.Sections.get_Items((3)).MaxWidth = 0;
      }
      else if (FWorkProgramHasTimeOfControl && (WorkProgramHeaderControl.Sections.get_Items((3)).MaxWidth == 0))
      {
        WorkProgramHeaderControl.Sections.get_Items((3)).MaxWidth = 1000;
        WorkProgramHeaderControl.Sections.get_Items((3)).Width = FSavedTimeOfControlColumWidth;
      }
      WorkProgramListBox.Invalidate();
    }

    /// <summary>
    /// Copies the selected row into the edit controls. Step rows with a When fill every field;
    /// other rows empty them, except that report rows show their document's reference. Status
    /// updates run only when the view is not locked.
    /// </summary>
    internal void LoadWorkProgramData()
    {
      TMvWorkPaperStepItem Item = GetCurrentWorkPaperRow();
      if ((Item != null) && Item.IsStepRow() && !Item.IsPostTypeModelRow() && (Item.StepRow.When != null))
      {
        AuditStepTextMemo.Text = Item.StepRow.StepModel.Text;
        AuditStepNotationMemo.Text = Item.StepRow.When.Note;
        WPPeriodNumberEdit.Text = Item.StepRow.When.PeriodNumber;
        WPAmountEdit.Text = Item.StepRow.When.Amount;

        // A StatusDate of 0 means no date and shows an empty field.
        if (Item.StepRow.When.StatusDate != (Elrevia.Delphi.TDateTime) 0)
        {
          CYVEVIADateUnit.TCyveviaDate in_Date = new CYVEVIADateUnit.TCyveviaDate();
          try
          {
            in_Date.DelphiDateFactor = Item.StepRow.When.StatusDate;
            WPDateEdit.Text = CYVEVIADateUnit.TDateRules.GetInstance().ConvertDateToMask(in_Date, CYVEVIADateUnit.TDateRules.DateType.dtDateProgressive);
          }
          finally
          {
            in_Date.Free();
          }
        }
        else
        {
          WPDateEdit.Text = "";
        }

        WPSignEdit.Text = Item.StepRow.When.StatusSign;
        WPReferenceEdit.Text = Item.StepRow.When.Referens;

        // Selects the previous year's note with the same step GUID and WhenRef, or -1 when there
        // is none. The change handler then fills the previous-year fields.
        PreviousStepsComboBox.ItemIndex = GetPreviousStepIndex(this, Item.StepRow.StepModel.Guid, Item.StepRow.When.WhenRef);
        PreviousStepsComboBoxChange(this);
      }
      else
      {
        AuditStepTextMemo.Text = "";
        AuditStepNotationMemo.Text = "";
        WPPeriodNumberEdit.Text = "";
        WPAmountEdit.Text = "";
        WPDateEdit.Text = "";
        WPSignEdit.Text = "";
        if ((Item != null) && Item.IsReportRow())
        {
          WPReferenceEdit.Text = AuditWpRoutinesUnit.TWpRoutines.GetWpAttribute(Item.ReportWpModel).Reference;
        }
        else
        {
          WPReferenceEdit.Text = "";
        }


        PreviousAuditStepNotationMemo.Text = "";
        WPPreviousPeriodNumberEdit.Text = "";
        WPPreviousAmountEdit.Text = "";
      }

      if (!AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewLocked)
      {
        OnUpdateStatus();
      }

      // The list, panels and tab sheet are repainted at once rather than waiting for the next
      // paint cycle.
      WorkProgramListBox.Repaint();
      AuditStepDataPanel.Repaint();
      PrevYearAuditStepDataPanel.Repaint();
      TabSheet3.Repaint();
    }

    /// <summary>
    /// Writes the edit controls back to the selected row. Step rows update the step text and the
    /// When's note, period, amount, date, sign and reference. Report rows store only the reference,
    /// on their document.
    /// </summary>
    internal void SaveWorkProgramData()
    {
      TMvWorkPaperStepItem Item = GetCurrentWorkPaperRow();
      if ((Item != null) && Item.IsStepRow() && !Item.IsPostTypeModelRow() && (Item.StepRow.When != null))
      {
        // Changed is computed from the old values before they are overwritten. This method only
        // ever raises the step's Changed flag and never clears it.
        bool Changed = (Item.StepRow.When.Note != AuditStepNotationMemo.Text) ||
          (Item.StepRow.When.PeriodNumber != WPPeriodNumberEdit.Text) ||
          (Item.StepRow.When.Amount != WPAmountEdit.Text);

        Item.StepRow.StepModel.Text = AuditStepTextMemo.Text;
        Item.StepRow.When.Note = AuditStepNotationMemo.Text;
        Item.StepRow.When.PeriodNumber = WPPeriodNumberEdit.Text;
        Item.StepRow.When.Amount = WPAmountEdit.Text;

        CYVEVIADateUnit.TCyveviaDate in_Date = new CYVEVIADateUnit.TCyveviaDate();
        try
        {
          Elrevia.Delphi.TDateTime TempReference;
          CYVEVIADateUnit.TDateRules.GetInstance().GetDate(in_Date, WPDateEdit.Text, "");
          // An unreadable or invalid date is stored as 0, the no-date value.
          if (in_Date.IsValidDate())
            TempReference = in_Date.DelphiDateFactor;
          else
            TempReference = (Elrevia.Delphi.TDateTime) 0;

          Changed = Changed || (Item.StepRow.When.StatusDate != TempReference);
          Item.StepRow.When.StatusDate = TempReference;
        }
        finally
        {
          in_Date.Free();
        }

        Changed = Changed || ((Item.StepRow.When.StatusSign != WPSignEdit.Text) || (Item.StepRow.When.Referens != WPReferenceEdit.Text));
        Item.StepRow.When.StatusSign = WPSignEdit.Text;
        Item.StepRow.When.Referens = WPReferenceEdit.Text;

        Item.StepRow.StepModel.Changed = Item.StepRow.StepModel.Changed || Changed;
      }
      else if ((Item != null) && Item.IsReportRow())
      {
        AuditWpRoutinesUnit.TWpRoutines.GetWpAttribute(Item.ReportWpModel).Reference = WPReferenceEdit.Text;
      }
    }

    /// <summary>
    /// Returns the row under the list box selection. It returns null when there is no list or when
    /// ItemIndex is outside 0..Count-1, such as -1 with nothing selected.
    /// </summary>
    internal TMvWorkPaperStepItem GetCurrentWorkPaperRow()
    {
      return ((FWorkProgramList != null) && Elrevia.Vcl.Units.Math.InRange(WorkProgramListBox.ItemIndex, 0, FWorkProgramList.Count - 1)) ? (FWorkProgramList[WorkProgramListBox.ItemIndex] as TMvWorkPaperStepItem) : null;
    }

    /// <summary>
    /// Captions are set on the status actions before the buttons are created and bound to them.
    /// </summary>
    internal void SetButtonFrame()
    {
      // Set Status buttons
      UpdateCaptionOfStatusActions(this);
      UpdateStatusButtons(this);
    }

    /// <summary>
    /// Fills the evaluation rich edit with inherent and inherent-special risks, then adds the
    /// post's evaluation text and sets each risk caption on both label sets. Without a year-1 post
    /// model, the rich edit and all labels are emptied.
    /// </summary>
    internal void UpdateRisks()
    {
      // Add inherentrisk and inherentspecrisk to evaluation richedit.
      RiskFrameUnit.TRisk_Frame.GetRisksByRiskTypeStrList(FAppStorageUnit, (ReTypes.TRiskTypes.rtInherentRisk | ReTypes.TRiskTypes.rtInherentSpecRisk), (MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(FAppStorageUnit)), FFormData.Id, false, "").FillControl(FAppStorageUnit, EvaluationRichEdit, FEvaluationFontSize, false, false, true, false, false);

      // Update the risk labels.
      MvAuditStepModelsUnit.TPostMd Post = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(FAppStorageUnit, FFormData.Id, 1);
      PostConnectionUnit.ISortedFormMdGroupList GroupList = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(FAppStorageUnit);
      if (Post != null)
      {
        InsertTextToRichEdit(EvaluationRichEdit, "Vurdering af væsentlighed og risiko", Post.EvaluationText);
        // Each caption formats one value into the design-time caption that InitVisual saved as a
        // pattern.
        MaterialityLabel.Caption = SysUtils.Format(FMaterialityStr, new object[] { MvAuditStepModelsUnit.TPostMd.MaterialityToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, Post.Materiality, false) });
        MaterialityLabel2.Caption = SysUtils.Format(FMaterialityStr, new object[] { MvAuditStepModelsUnit.TPostMd.MaterialityToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, Post.Materiality, false) });
        InherentRiskLabel.Caption = SysUtils.Format(FInherentRiskStr, new object[] { MvAuditStepModelsUnit.TPostMd.InherentRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, Post.InherentRisk, false) });
        InherentRiskLabel2.Caption = SysUtils.Format(FInherentRiskStr, new object[] { MvAuditStepModelsUnit.TPostMd.InherentRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, Post.InherentRisk, false) });
        ControlRiskLabel.Caption = SysUtils.Format(FControlRiskStr, new object[] { MvAuditStepModelsUnit.TPostMd.ControlRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, Post.ControlRisk, false) });
        ControlRiskLabel2.Caption = SysUtils.Format(FControlRiskStr, new object[] { MvAuditStepModelsUnit.TPostMd.ControlRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, Post.ControlRisk, false) });
        CombinedRiskLabel.Caption = SysUtils.Format(FCombinedRiskStr, new object[] { MvAuditStepModelsUnit.TPostMd.CombinedRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, Post.CombinedRisk, false) });
        CombinedRiskLabel2.Caption = SysUtils.Format(FCombinedRiskStr, new object[] { MvAuditStepModelsUnit.TPostMd.CombinedRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, Post.CombinedRisk, false) });

        // Norwegian storage units use the converted post id...
        string PostId = SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "NOR") ? BasicFunctionsUnit.TBasicFunction.ConvertPostToCU(FFormData.Id, false) : FFormData.Id;

        // The special inherent risk labels show x when the work paper has such a risk, and - when
        // it does not.
        if (RiskFrameUnit.TRisk_Frame.HasWorkpaperInherentSpecRisk(GroupList, PostId))
        {
          InherentSpecRiskLabel.Caption = SysUtils.Format(FInherentSpecRiskStr, new object[] { " x" });
        }
        else
        {
          InherentSpecRiskLabel.Caption = SysUtils.Format(FInherentSpecRiskStr, new object[] { " -" });
        }
        InherentSpecRiskLabel2.Caption = InherentSpecRiskLabel.Caption;
      }
      else
      {
        EvaluationRichEdit.Clear();
        MaterialityLabel.Caption = "";
        MaterialityLabel2.Caption = "";
        InherentRiskLabel.Caption = "";
        InherentRiskLabel2.Caption = "";
        ControlRiskLabel.Caption = "";
        ControlRiskLabel2.Caption = "";
        InherentSpecRiskLabel.Caption = "";
        InherentSpecRiskLabel2.Caption = "";
        CombinedRiskLabel.Caption = "";
        CombinedRiskLabel2.Caption = "";
      }
    }

    /// <summary>
    /// Creates the intermediate goal view and manager on first use, then always rebuilds the model
    /// from FFormData and reconnects the grid. The manager's Changed flag is reset so the fresh
    /// model starts out unchanged.
    /// </summary>
    internal void UpdateIntermediateGoal()
    {
      if (FIntermediateGoalView == null)
      {
        FIntermediateGoalView = new TView(null);
        FIntermediateGoalModelManager = new TModelManager(null);

        FIntermediateGoalView.ModelManager = FIntermediateGoalModelManager;
        // Any edit in the goal grid marks the work paper model as changed.
        FIntermediateGoalModelManager.OnChanged = IntermediateGoalModelManagerChanged;
      }

      FIntermediateGoalModelManager.Model = FFormData.CreateIntermediateGoalModel(FAppStorageUnit);
      FIntermediateGoalModelManager.Changed = false;
      IntermediateGoal_MvEndless.ReconnectToView(FIntermediateGoalView);
    }

    /// <summary>
    /// Sets or clears the date and sign of goal row aRow. Clearing writes 0 and an empty sign;
    /// otherwise today's date and the current user are written. Rows at or beyond the date column's
    /// RowCount are ignored.
    /// </summary>
    internal void SetFulfillmentDate (int aRow, bool aClear)
    {
      TColMd Col = (TColMd) FIntermediateGoalModelManager.GetModelWithAddress("intermediate-goal/date");
      if (Col.RowCount() > aRow)
      {
        Elrevia.Delphi.TDateTime aNewDate;
        string aNewSign;

        if(aClear) 
        {
          aNewDate = (Elrevia.Delphi.TDateTime) 0;
          aNewSign = "";
        }
        else
        {
          aNewDate = SysUtils.Date();
          aNewSign = AuditAppUnit.Units.AuditAppUnit.AuditApp.UserName;
        }
        ((TDateMd) Col.GetModel(aRow)).Value = aNewDate;
        Col = (TColMd) FIntermediateGoalModelManager.GetModelWithAddress("intermediate-goal/sign"); 
        ((TStrMd) Col.GetModel(aRow)).Value = aNewSign;
      }
    }
    
    /// <summary>
    /// Sizes the panels for the judgment option and sets the tab stops. ScrollBox1.OnResize is
    /// detached during the changes, so ResizeStepListPanel does not run on half-set heights. The
    /// finally block reattaches it.
    /// </summary>
    internal void SetPanelsHeight()
    {
      ScrollBox1.OnResize = null;
      try
      {
        CYVEVIASettingsUnit.TMEPSettings.GetInstance().WriteBool("WorkPaperSetting", "ShowJudgment", ShowJudgmentCheckBox.Checked, false);
        if (ShowJudgmentCheckBox.Checked)
        {
          TabSheet1_Panel.Height = FTabSheet1_PanelDefaultHeight;
          RisksPanel.Height = FRisksPanelDefaultHeight;

          // Allow tabbing to the evaluation.
          EvaluationRichEdit.TabStop = true;
        }
        else
        {
          // With judgment hidden, only the strip down to RiskTopShape remains and the tab sheet
          // panel shrinks by the same amount. Example: a default risks height of 200 and shape top
          // 24 give 25, so a 900 tab sheet becomes 900 - 175 = 725.
          RisksPanel.Height = RiskTopShape.Top + 1;
          TabSheet1_Panel.Height = FTabSheet1_PanelDefaultHeight - (FRisksPanelDefaultHeight - RisksPanel.Height);
          // Disallow tabbing to the evaluation.
          EvaluationRichEdit.TabStop = false;
        }

        // The account grid is a tab stop only for kinds other than Normal, RR and AR, and then
        // only while the top panel is maximized.
        if (((ReTypes.TMvWorkPaperKind.pkNormal == FFormData.Kind) || (ReTypes.TMvWorkPaperKind.pkRR == FFormData.Kind) || (ReTypes.TMvWorkPaperKind.pkAR == FFormData.Kind)))
        {
          AccountCompilation_MvEndless.TabStop = false;
        }
        else
        {
          if (TopPanel_Frame.Maximized)
            AccountCompilation_MvEndless.TabStop = true;
          else
            AccountCompilation_MvEndless.TabStop = false;
        }
      }
      finally
      {
        ScrollBox1.OnResize = ScrollBox1Resize;
      }
    }

    /// <summary>
    /// Clearing empties every fulfillment value along with its date and sign. Fulfilling writes
    /// combo item 1, with today's date and the user, only on rows whose account claim's post type
    /// has marked audit steps; other rows keep their values.
    /// </summary>
    internal void SetFulfillments (bool aClear)
    {
      MvModelUnit.TColMd FulfillmentModel = (MvModelUnit.TColMd) FIntermediateGoalModelManager.GetModelWithAddress("intermediate-goal/fulfillment");
      for(int i = 0; i <= FulfillmentModel.ModelCount() - 1; i++)
      {
        TStrMd StrMd = (TStrMd) FulfillmentModel.GetModel(i);
        if (aClear)
        {
          StrMd.Value = "";
          SetFulfillmentDate(i, true);
        }
        else
        {
          MvAuditStepModelsUnit.TAccountClaim AccountClaim = (MvAuditStepModelsUnit.TAccountClaim)(StrMd.VirtualData);
          if (MvAuditStepModelsUnit.TAuditStepHandler.HasPostTypeItemMarkedAuditSteps(FAppStorageUnit, FFormData.Id, AccountClaim.PostTypeItemRef))
          {
            StrMd.Value = IG_FulfillmentStrMvComboBox.Items.get_Strings(1);
            SetFulfillmentDate(i, false);
          }
        }
      }
    }

    /// <summary>
    /// Returns true as soon as one fulfillment value is non-empty; an empty column gives false.
    /// </summary>
    internal bool AnyFilfillments ()
    {
      MvModelUnit.TColMd FulfillmentModel = (MvModelUnit.TColMd) FIntermediateGoalModelManager.GetModelWithAddress("intermediate-goal/fulfillment");
      bool aAnyFulfillments = false;
      int i = 0;
      while((!aAnyFulfillments) && (i <= FulfillmentModel.ModelCount() - 1))
      {
        TStrMd StrMd = (TStrMd) FulfillmentModel.GetModel(i);
        if(StrMd.Value != "")
          aAnyFulfillments = true;
        i++;
      }
      return aAnyFulfillments;
    }

    /// <summary>
    /// Finds the same post's work paper in year 2, reads the model at aAddress, and appends its
    /// text to the memo with AddTextToMemoText. The memo is focused before its text is set. Nothing
    /// changes when the work paper, the model or the text is missing or empty.
    /// </summary>
    internal void GetLastYearMemoText (TMvMemo aMemo, string aAddress)
    {
      MvModelUnit.ModelNode FormModel = MvWorkPaperUnit.TMvWorkPaperModel.GetWorkPaperModel(MvWorkPaperUnit.TMvWorkPaperModel.MvWorkPaperModelFactory.PostAccountLookup, FAppStorageUnit, "/root/years[2]/", FFormData.Id);
      if (FormModel != null)
      {
        FormModel = FormModel.GetModelWithAddress(aAddress);
        string S = (FormModel != null) ? ((TStrMd) (FormModel)).Value : "";
        if (S != "")
        {
          aMemo.SetFocus();
          aMemo.Text = AuditBasicUnit.TAuditBasic.AddTextToMemoText(aMemo.Text, S);
        }
      }
    }

    /// <summary>
    /// Rebuilds the previous-steps combo from the step list of the chosen year, which is the combo
    /// index plus 2. Each When with a non-empty note gets one item. Steps with several Whens add
    /// the when reference's value to the header to tell the items apart.
    /// </summary>
    internal void UpdatePreviousSteps()
    {
      int J, I;
      MvAuditStepModelsUnit.TStepMd Step;
      MvAuditStepModelsUnit.TWhen When;

      ClearPreviousStepsCombobox();
  

      ModelNode ActiveStepList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepListModelUnderPost(FAppStorageUnit, FFormData.Id, ChooseYearComboBox.ItemIndex + 2);
      if (ActiveStepList != null)
      {
      
        TOldStepNotes OldStepNotes;

        for(J = 0; J <= ActiveStepList.ModelCount() - 1; J++)
        {
          Step = ((MvAuditStepModelsUnit.TStepMd)(ActiveStepList.GetModel(J)));
          
          for(I = 0; I <= Step.WhenListCount() - 1; I++)
          {
            When = Step[I];
          
            if (When.Note != "")
            {
              // FOldStepNotes owns the note objects; the combo items only refer to them.
              OldStepNotes = new TOldStepNotes(Step, When);
              FOldStepNotes.Add(OldStepNotes);
              if(Step.WhenListCount() > 1)
                PreviousStepsComboBox.Items.AddObject(Step.Header + " - " + MvAuditStepModelsUnit.TAuditStepHandler.FindWhenRef(FAppStorageUnit, When.WhenRef, 1).Value, OldStepNotes);
              else
                PreviousStepsComboBox.Items.AddObject(Step.Header, OldStepNotes);
            }
            
          }
      
        }
      }
    }

    /// <summary>
    /// The combo is cleared before the owning list, so no item ever points at a freed object.
    /// </summary>
    internal void ClearPreviousStepsCombobox()
    {
      PreviousStepsComboBox.Items.Clear();
      FOldStepNotes.Clear();
    }

    internal void IntermediateGoalModelManagerChanged (MvModelUnit.TModelManager ModelManager)
    {
      FFormData.Changed = true;
    }
    
    /// <summary>
    /// Adds a bold caption and then the text, both in 8-point type, with two empty lines before
    /// them when the rich edit already has text. An empty aText adds nothing.
    /// </summary>
    internal void InsertTextToRichEdit (TRichEdit RichEdit, string aCaption, string aText)
    {
      if(aText != "")
      {
        if(RichEdit.Lines.Text != "")
        {
          AuditBasicUnit.TAuditBasic.AddStringInRichEdit(RichEdit, 8, 0, "");
          AuditBasicUnit.TAuditBasic.AddStringInRichEdit(RichEdit, 8, 0, "");
        }

        AuditBasicUnit.TAuditBasic.AddStringInRichEdit(RichEdit, 8, (TFontStyles)1, aCaption);
        AuditBasicUnit.TAuditBasic.AddStringInRichEdit(RichEdit, 8, 0, aText);
      }
    }

    /// <summary>
    /// Binds the two error edits to the outcome and classification sums in ErrorOnPost's view, and
    /// shows them in the disabled color.
    /// </summary>
    internal void InitErrorOnPostControls ()
    {
      Outcome_Error_IntMvEdit.Address = ErrorOnPost.SumDevError.GetAddress().GetAsString();
      Classification_Error_IntMvEdit.Address = ErrorOnPost.SumClassError.GetAddress().GetAsString();
      Outcome_Error_IntMvEdit.ReconnectToView(ErrorOnPost.ErrorView);
      Classification_Error_IntMvEdit.ReconnectToView(ErrorOnPost.ErrorView);
      Outcome_Error_IntMvEdit.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
      Classification_Error_IntMvEdit.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
    }

    /// <summary>
    /// The grid is rebuilt from the models every time the tab opens, so edits made elsewhere are
    /// picked up.
    /// </summary>
    internal void InitTaSelectionQueriesTabSheet()
    {
      InitSelectionQueriesGridColumns();
      UpdateSelectionQueriesGridRows();
      UpdateSelectionQueryListButtonStatus();
    }

    /// <summary>
    /// Sets up nine columns with scaled widths and their header captions in row 0.
    /// </summary>
    internal void InitSelectionQueriesGridColumns()
    {

      TStringGrid ListGrid = SelectionQueriesStringGrid;
      // Two rows leave one data row below the header until UpdateSelectionQueriesGridRows sets the
      // real count.
      ListGrid.RowCount = 2;
      ListGrid.ColCount = 9;

      ListGrid.set_Cells(0, 0, "Handling/Udvalg");
      ListGrid.set_Cells(1, 0, AuditAppRes.Properties.Resources.AuditStepSelectionQueriesFrame_JournalIdColumnCaption);
      ListGrid.set_Cells(2, 0, AuditAppRes.Properties.Resources.AuditStepSelectionQueriesFrame_JournalEntryIdColumnCaption);
      ListGrid.set_Cells(3, 0, AuditAppRes.Properties.Resources.AuditStepSelectionQueriesFrame_DateColumnCaption);
      ListGrid.set_Cells(4, 0, AuditAppRes.Properties.Resources.AuditStepSelectionQueriesFrame_TextColumnCaption);
      ListGrid.set_Cells(5, 0, AuditAppRes.Properties.Resources.AuditStepSelectionQueriesFrame_AccountsColumnCaption);
      ListGrid.set_Cells(6, 0, AuditAppRes.Properties.Resources.AuditStepSelectionQueriesFrame_AmountColumnCaption);
      ListGrid.set_Cells(7, 0, AuditAppRes.Properties.Resources.AuditStepSelectionQueriesFrame_MusColumnCaption);
      ListGrid.set_Cells(8, 0, "Antal rapporter");


      ListGrid.set_ColWidths(0, MakeScale(250));
      ListGrid.set_ColWidths(1, MakeScale(40));
      ListGrid.set_ColWidths(2, MakeScale(75));
      ListGrid.set_ColWidths(3, MakeScale(145));
      ListGrid.set_ColWidths(4, MakeScale(100));
      ListGrid.set_ColWidths(5, MakeScale(100));
      ListGrid.set_ColWidths(6, MakeScale(60));
      ListGrid.set_ColWidths(7, MakeScale(60));
      ListGrid.set_ColWidths(8, MakeScale(45));
    }

    /// <summary>
    /// Rebuilds FQueryList and sizes the grid to one header row plus one row per entry. It then
    /// fills each row and recalculates the row heights.
    /// </summary>
    internal void UpdateSelectionQueriesGridRows()
    {
      int I;

      BuildGridList();

      SelectionQueriesStringGrid.RowCount = FQueryList.Count + 1;

      for(I = 0; I <= FQueryList.Count - 1; I++)
      {
        UpdateSelectionGridRow(I);
      }
      UpdateQueryGridRowHeights();
    }

    /// <summary>
    /// Fills grid row I + 1 from FQueryList entry I. Post rows show the post id in a resource
    /// pattern and step rows show their header. Query rows fill all nine columns, ending with the
    /// number of documents found for the query.
    /// </summary>
    internal void UpdateSelectionGridRow(int I)
    {
      TaNotifyState NotifyState = default(TaNotifyState);

      // Refresh calculated object query properties...
      NotifyState.AuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit;
      NotifyState.TaNotifyApp = NotifyState.AuditStorageUnit.TaQueryManager;

      int RowIdx = I + 1;

      if (QueryRow(I).RowItem is MvAuditStepModelsUnit.TPostMd)
        SelectionQueriesStringGrid.set_Cells(0, RowIdx, String.Format(AuditAppRes.Properties.Resources.ReAptaSelectionType_QueryTreesPostConnectionString, ((QueryRow(I).RowItem) as MvAuditStepModelsUnit.TPostMd).Id));
      else if (QueryRow(I).RowItem is MvAuditStepModelsUnit.TStepMd)
        SelectionQueriesStringGrid.set_Cells(0, RowIdx, ((QueryRow(I).RowItem) as MvAuditStepModelsUnit.TStepMd).Header);
      else if (QueryRow(I).RowItem is AptaSelectionTypesUnit.TAptaSelectionQuery)
      {
        AptaSelectionTypesUnit.TAptaSelectionQuery Item = (QueryRow(I).RowItem) as AptaSelectionTypesUnit.TAptaSelectionQuery;
        SelectionQueriesStringGrid.set_Cells(0, RowIdx, Item.Description);
        SelectionQueriesStringGrid.set_Cells(1, RowIdx, Item.JournalIdExpression.AsShortText(false, NotifyState.TaNotifyApp));
        SelectionQueriesStringGrid.set_Cells(2, RowIdx, Item.JournalEntryIdExpression.AsShortText(false, NotifyState.TaNotifyApp));
        SelectionQueriesStringGrid.set_Cells(3, RowIdx, AuditStepSelectionQueriesFrameUnit.TAuditStepSelectionQueriesFrame.GetDateColumnStr(AuditStepSelectionQueriesFrameUnit.TAuditStepSelectionQueriesFrame.FrameContext.Instance, NotifyState.TaNotifyApp, Item));
        SelectionQueriesStringGrid.set_Cells(4, RowIdx, AuditStepSelectionQueriesFrameUnit.TAuditStepSelectionQueriesFrame.GetTextColumnStr(AuditStepSelectionQueriesFrameUnit.TAuditStepSelectionQueriesFrame.FrameContext.Instance, NotifyState.TaNotifyApp, Item));

        SelectionQueriesStringGrid.set_Cells(5, RowIdx, GetAccountFilter(ref NotifyState, Item));
        SelectionQueriesStringGrid.set_Cells(6, RowIdx, AuditStepSelectionQueriesFrameUnit.TAuditStepSelectionQueriesFrame.GetAmountColumnStr(AuditStepSelectionQueriesFrameUnit.TAuditStepSelectionQueriesFrame.FrameContext.Instance, NotifyState.TaNotifyApp, Item.LedgerEntryAmountExpression));

        SelectionQueriesStringGrid.set_Cells(7, RowIdx, GetAuditProcAppliedYesNo(ref NotifyState, Item));

        SelectionQueriesStringGrid.set_Cells(8, RowIdx, SysUtils.IntToStr(QueryRow(I).FWpList.Count));
      }
    }

    /// <summary>
    /// Enables the status buttons for step rows, the query buttons for query rows and the document
    /// buttons for report rows. The error note button is hidden except for Normal and RR. The idle
    /// handler then runs at once, so the edit fields update without waiting.
    /// </summary>
    internal void OnUpdateStatus()
    {
      TMvWorkPaperStepItem Item = GetCurrentWorkPaperRow();
      if (Item != null)
      {
        bool Valid = Item.IsStepRow() && !Item.IsPostTypeModelRow();

        // Enable buttons in use header...
        for (int i = ButtonFramePanel.ControlCount - 1; i >= 0; i--)
        {
          (ButtonFramePanel.get_Controls(i)).Enabled = Valid;
        }

        // The query and document buttons also stay off while the view is locked; the status
        // buttons follow only the row kind.
        Valid = Item.IsSelectionQueryRow() && !AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewLocked;
        Run_SelectionQueryButton.Enabled = Valid;
        Edit_SelectionQueryButton.Enabled = Valid;
        ToggleUse_SelectionQueryButton.Enabled = Valid;


        Valid = Item.IsStepRow() && !Item.IsPostTypeModelRow() && !AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewLocked;
        DeleteActionButton.Enabled = Valid;

        Valid = Item.IsReportRow() && !AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewLocked;
        ShowWpButton.Enabled = Valid;
        DeleteWpButton.Enabled = Valid;
      }

      // Errornote button...
      bool Enabled = false;
      if (FFormData != null)
        Enabled = ((FFormData.Kind == ReTypes.TMvWorkPaperKind.pkNormal) || (FFormData.Kind == ReTypes.TMvWorkPaperKind.pkRR));
      ErrorNoteButton.Visible = Enabled;

      bool Done = false;
      ApplicationEventsIdle(null,ref Done);
    }

    /// <summary>
    /// Flattens the post's queries into FQueryList in grid order: a post row followed by its
    /// queries, then, for each step shown on the work paper, a step row followed by its queries. A
    /// header row is added only when it has queries. Example: a post with Q1 and Q2 and a step B
    /// with Q3 give Post, Q1, Q2, B, Q3.
    /// </summary>
    internal void BuildGridList()
    {
      FQueryList.Clear();
      TQueryRow QueryRow;
      AptaSelectionTypesUnit.TAptaSelectionQuery Query;
      MvAuditStepModelsUnit.TStepMd Step;

      MvAuditStepModelsUnit.TPostMd Post = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(FAppStorageUnit, GetPost(), 1);
      if (Post != null)
      {
        // Add post queries...
        if (Post.SelectionQueries.Count > 0)
        {
          QueryRow = new TQueryRow(Post);
          FQueryList.Add(QueryRow);
          for(int I = 0; I <= Post.SelectionQueries.Count - 1; I++)
          {
            Query = Post.SelectionQueries.get_Items((I));
            QueryRow = new TQueryRow(Query);
            string WpGuid = Query.Attributes.get_Attribute("wp-guid");
            // A query that has never been run has no wp-guid, so no documents are looked up for
            // it.
            if (WpGuid != "")
              FillQueryRowWithWpDocsCreatedByThisQuery(QueryRow, WpGuid);
            FQueryList.Add(QueryRow);
          }
        }

        // Add post steps queries...
        MvModelUnit.ModelNode ParentModel = Post.FindStepListMd();
        for(int i = 0; i <= ParentModel.ModelCount() - 1; i++)
        {
          Step = ((MvAuditStepModelsUnit.TStepMd)(ParentModel.GetModel(i)));

          if (Step.ShowOnWorkpaper(Post) && Step.SelectionQueries.Count > 0)
          {
            QueryRow = new TQueryRow(Step);
            FQueryList.Add(QueryRow);
            for(int I = 0; I <= Step.SelectionQueries.Count - 1; I++)
            {
              Query = Step.SelectionQueries.get_Items((I));
              QueryRow = new TQueryRow(Query);
              string WpGuid = Query.Attributes.get_Attribute("wp-guid");
              if (WpGuid != "")
                FillQueryRowWithWpDocsCreatedByThisQuery(QueryRow, WpGuid);
              FQueryList.Add(QueryRow);
            }
          }
        }
      }
    }

    /// <summary>
    /// Adds every stored document whose TemplateDocIdGuid equals WpGuid and which is not connected
    /// to a template.
    /// </summary>
    internal void FillQueryRowWithWpDocsCreatedByThisQuery(TQueryRow QueryRow, string WpGuid)
    {
      AuditStorageUnit.TAuditStorageUnit AuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit;
      for (int I = 0, _to = AuditStorageUnit.WpModelManager.ModelsCount - 1; I <= _to; I++)
      {
        WordProcessorModelUnit.TWordProcessorModel WordprocessorModel = AuditStorageUnit.WpModelManager.get_Models(I);
        AuditWpAttributeUnit.TAuditWpAttribute WpAttribute = AuditWpRoutinesUnit.TWpRoutines.GetWpAttribute(WordprocessorModel);
        if (!((WpAttribute.TemplateDocIdGuid != WpGuid) || AuditWpRoutinesUnit.TWpRoutines.IsWpConnectedToTemplate(WordprocessorModel)))
          QueryRow.AddWp(WordprocessorModel);
      }
    }

    /// <summary>
    /// Sets each grid row to the tallest height its cells need, with a minimum of 18. In column 0,
    /// query rows need the bold caption height plus the cell text height, matching how DrawCell
    /// stacks the two.
    /// </summary>
    internal void UpdateQueryGridRowHeights()
    {
      GridCellDrawState CellState = default(GridCellDrawState);

      CellState.Format = 3600; // DT_WORDBREAK, DT_EXTERNALLEADING, DT_CALCRECT, DT_NOPREFIX

      CellState.Canvas = new TControlCanvas();
      CellState.Canvas.Control = SelectionQueriesStringGrid;


      for(CellState.Row = 0; CellState.Row <= SelectionQueriesStringGrid.RowCount - 1; CellState.Row++)
      {
        int aRowHeight = 18;

        for(CellState.Col = 0; CellState.Col <= SelectionQueriesStringGrid.ColCount - 1; CellState.Col++)
        {
          if (CellState.Row == 0)
            aRowHeight = (int)(System.Math.Round((double)Elrevia.Vcl.Units.Math.Max(aRowHeight, CalculateQueryCellHeight(this, ref CellState, SelectionQueriesStringGrid.get_Cells(CellState.Col, CellState.Row), true, false))));
          else 
            if (CellState.Col == 0)
              if (QueryRow(CellState.Row - 1).RowItem is AptaSelectionTypesUnit.TAptaSelectionQuery)
              {
                AptaSelectionTypesUnit.TAptaSelectionQuery TempAptaSelectionQuery = (QueryRow(CellState.Row - 1).RowItem as AptaSelectionTypesUnit.TAptaSelectionQuery);
                aRowHeight = (int)(System.Math.Round(
                  (double)Elrevia.Vcl.Units.Math.Max(aRowHeight, CalculateQueryCellHeight(this, ref CellState, ReAptaSelectionTypeUnit.TAptaSelectionQueriesHandler.GetSelectionQueryCaption(ReAptaSelectionTypeUnit.TAptaSelectionQueriesHandler.CaptionStyle.Instance, FAppStorageUnit, TempAptaSelectionQuery), true, true) + CalculateQueryCellHeight(this, ref CellState, SelectionQueriesStringGrid.get_Cells(CellState.Col, CellState.Row), false, true))
                  ));
              }
              else
                aRowHeight = (int)(System.Math.Round((double)Elrevia.Vcl.Units.Math.Max(aRowHeight, CalculateQueryCellHeight(this, ref CellState, SelectionQueriesStringGrid.get_Cells(CellState.Col, CellState.Row), true, false))));
            else
              aRowHeight = (int)(System.Math.Round((double)Elrevia.Vcl.Units.Math.Max(aRowHeight, CalculateQueryCellHeight(this, ref CellState, SelectionQueriesStringGrid.get_Cells(CellState.Col, CellState.Row), false, false))));
        }

        SelectionQueriesStringGrid.set_RowHeights(CellState.Row, aRowHeight);
      }

      CellState.Canvas.Free();
    }

    /// <summary>
    /// Zero-based index into FQueryList; grid row I + 1 shows this entry.
    /// </summary>
    internal TQueryRow QueryRow (int I)
    {
      return FQueryList[I] as TQueryRow;
    }

    internal string GetPost()
    {
      return FFormData.Id;
    }

    /// <summary>
    /// Walks up from the selected grid row past query rows to the nearest post or step row.
    /// Example: with Post, Q1, Q2, B, Q3, grid row 3 (Q2) gives Post and grid row 5 (Q3) gives B.
    /// It returns null when no such row lies above.
    /// </summary>
    internal MvModelUnit.ModelNode GetGridQueryParentMd()
    {
      int I = SelectionQueriesStringGrid.Row;
      while ((I >= 1) && (QueryRow(I - 1).RowItem is AptaSelectionTypesUnit.TAptaSelectionQuery))
        I--;

      return (I >= 1) ? ((MvModelUnit.ModelNode)(QueryRow(I - 1).RowItem)) : null;
    }

    /// <summary>
    /// Selects the first list row whose step model, When, query and document all equal those in
    /// ActivationInfo, and loads it. If no row matches, the selection is left unchanged.
    /// </summary>
    internal void ActivateRow ([System.Runtime.InteropServices.In]  TActivationInfo ActivationInfo)
    {

      for (int I = 0, _to = WorkProgramListBox.Count - 1; I <= _to; I++)
      {
        TMvWorkPaperStepItem Row = FWorkProgramList[I] as TMvWorkPaperStepItem;
        if (Object.Equals(ActivationInfo.StepModel, Row.StepRow.StepModel) &&
          Object.Equals(ActivationInfo.When, Row.StepRow.When) &&
          Object.Equals(ActivationInfo.SelectionQuery, Row.SelectionQuery) &&
          Object.Equals(ActivationInfo.ReportWpModel, Row.ReportWpModel))
        {
          WorkProgramListBox.ItemIndex = I;
          LoadWorkProgramData();
          break;
        }
      }
    }

    /// <summary>
    /// Searches down from the selection for the next query row and returns its models. It returns
    /// false with a default ActivationInfo when there is none.
    /// </summary>
    internal bool FindNextSelectionQuery (out TActivationInfo ActivationInfo)
    {
      bool result = false;
      ActivationInfo = default(TActivationInfo);
      for (int I = WorkProgramListBox.ItemIndex + 1, _to = WorkProgramListBox.Count - 1; I <= _to; I++)
      {
        TMvWorkPaperStepItem Row = FWorkProgramList[I] as TMvWorkPaperStepItem;
        if (Row.IsSelectionQueryRow())
        {
          ActivationInfo.Init(Row.StepRow.StepModel, Row.StepRow.When, Row.SelectionQuery, null);
          result = true;
          break;
        }
      }
      return result;
    }

    /// <summary>
    /// Searches up from the selection for the nearest step row and returns its step and When.
    /// </summary>
    internal bool FindPrevStep (out TActivationInfo ActivationInfo)
    {
      bool result = false;
      ActivationInfo = default(TActivationInfo);
      for (int I = WorkProgramListBox.ItemIndex - 1; I >= 0; I--)
      {
        TMvWorkPaperStepItem Row = FWorkProgramList[I] as TMvWorkPaperStepItem;
        if (Row.IsStepRow())
        {
          ActivationInfo.Init(Row.StepRow.StepModel, Row.StepRow.When, null, null);
          result = true;
          break;
        }
      }
      return result;
    }

    internal THeaderSection WorkProgramSection (int Index)
    {
      return WorkProgramHeaderControl.Sections.get_Items((Index));
    }

    /// <summary>
    /// True when the accounts hold journal entries between the start and end of financial year 1.
    /// </summary>
    internal bool ThereArePresenceOfJournalEntrys ()
    {
      bool result = true;
      Elrevia.Delphi.TDateTime TempReference1 = CompDataUnit.TCompData.GetStartFinancialYearTDateTime(FAppStorageUnit, 1);
      Elrevia.Delphi.TDateTime TempReference2 = CompDataUnit.TCompData.GetEndFinancialYearTDateTime(FAppStorageUnit, 1);

      if (!AMUtilitiesUnit.TAMUtilities.CheckPresenceOfJournalEntrys(TempReference1, TempReference2, ((AuditStorageUnit.TAuditStorageUnit) (FAppStorageUnit)).AccountsManager))
      {
        result = false;
      }
      return result;
    }

    /// <summary>
    /// Callback from the naming dialog when a report is deleted there; it rebuilds the list and
    /// keeps the current index.
    /// </summary>
    internal void ReportDeleted (int WpId)
    {
      UpdateWorkProgramListBox(WorkProgramListBox.ItemIndex);
    }

    // To be used when sizing take place, to avoid small diviations.
    internal int MakeScale (int SizeToScale)
    {
      // Scales by FScaleRatio and rounds up. Example: 3 at ratio 1.25 gives 3.75, which becomes 4.
      return (int)(System.Math.Round((double)Elrevia.Vcl.Units.Math.Ceil(SizeToScale * FScaleRatio)));
    }

    /// <summary>
    /// Measures the longest item plus 8 pixels of padding. When that exceeds the combo's Width, the
    /// width is sent to the combo's handle in a window message, after adding a system metric width
    /// when there are more items than DropDownCount. The combo's own Width is not changed.
    /// </summary>
    internal void ComboBox_AutoWidth (TComboBox theComboBox)
    {
      const int HORIZONTAL_PADDING = 8;
      int itemsFullWidth = 0;
      int I, ItemWidth;
      {
        for(I = 0; I <= -1 + theComboBox.Items.Count; I++)
        {
          ItemWidth = theComboBox.Canvas.TextWidth(theComboBox.Items.get_Strings(I));
          ItemWidth = ItemWidth + HORIZONTAL_PADDING;
          if (ItemWidth > itemsFullWidth)
          {
            itemsFullWidth = ItemWidth;
          }
        }
      }
      if (itemsFullWidth > theComboBox.Width)
      {
        // check for combo alignment problems b/c of dropdown button space...
        if (theComboBox.DropDownCount < theComboBox.Items.Count)
        {
          itemsFullWidth = itemsFullWidth + Windows.GetSystemMetrics(2);
        }
        Windows.SendMessage(theComboBox.Handle, 0x0160, new IntPtr(itemsFullWidth), IntPtr.Zero);
      }
    }

    #endregion

    #region Support for interface ILockView

    internal bool LockControl(TControl AControl, bool Lock)
    {
      return true;
    }
    bool AuditMvViewUnit.ILockView.LockControl(TControl AControl, bool Lock)
    {
      return LockControl(AControl, Lock);
    }

    /// <summary>
    /// Runs after the view is locked and enables the filter combos again. The view option combo is
    /// enabled only when the documentation feature is on.
    /// </summary>
    internal void AfterLock()
    {
      if (AuditAppUnit.Units.AuditAppUnit.AuditApp.GetUseAptaDocumentation(FAppStorageUnit))
        StepItemViewOptionComboBox.Enabled = true;

      TypeOfAction_ComboBox.Enabled = true;
      ShowPostAccountTypesComboBox.Enabled = true;
    }
    void AuditMvViewUnit.ILockView.AfterLock()
    {
      AfterLock();
    }

    #endregion
    
    /// <summary>
    /// Stores M / D as FScaleRatio, e.g. 144 / 96 = 1.5, for MakeScale and TopPanelResize. The two
    /// rich edits are saved as RTF before base scaling and reloaded afterwards. Header section
    /// widths are scaled by hand, and the default panel heights are captured again at the new
    /// scale.
    /// </summary>
    protected internal override void ChangeScale (int M, int D)
    {
      FScaleRatio = ((double) M) / D;
      int I, aWidth;
      TStream SaveRTF1 = ScaleUtilsUnit.TScaleUtils.SaveTempRtf(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, RoutineDescriptionFindingsRichEdit);
      TStream SaveRTF2 = ScaleUtilsUnit.TScaleUtils.SaveTempRtf(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, EvaluationRichEdit);
      base.ChangeScale(M, D);



      //  Scale WorkProgramHeaderControl width's...
      for(I = 0; I <= WorkProgramHeaderControl.Sections.Count - 1; I++)
      {
        aWidth = WorkProgramHeaderControl.Sections.get_Items((I)).Width;
        // checked makes an overflowing width throw an exception instead of wrapping around.
        WorkProgramHeaderControl.Sections.get_Items((I)).Width = checked((int)(System.Math.Round(aWidth * FScaleRatio)));
      }


      FRisksPanelDefaultHeight = RisksPanel.Height;
      FTabSheet1_PanelDefaultHeight = TabSheet1_Panel.Height;
      FMainTopPanelDefaultHeight = MainTopPanel.Height;

      ScaleUtilsUnit.TScaleUtils.LoadTempRtfAndFreeStream(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, RoutineDescriptionFindingsRichEdit, SaveRTF1);
      ScaleUtilsUnit.TScaleUtils.LoadTempRtfAndFreeStream(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, EvaluationRichEdit, SaveRTF2);

    }

    /// <summary>
    /// Creates the designer controls, then the application events object whose idle event drives
    /// ApplicationEventsIdle.
    /// </summary>
    public TMvWorkPaperFrame(System.ComponentModel.Component AOwner)
      : base(AOwner)
    {
#region VCL CONTROLS INITIALIZATION
      CreateControls();
      ApplicationEvents = new CSharpApplicationEventsUnit.TCSharpApplicationEvents(null);
      ApplicationEvents.OnIdle = ApplicationEventsIdle;
#endregion
    }

    #region Overrides

    /// <summary>
    /// Frees the owned helpers once, with Disposed_ guarding against a second call. OnChange is
    /// detached first so the page control cannot call back into a half-destroyed frame. The views
    /// and model managers are freed after base.Destroy.
    /// </summary>
    public override void Destroy()
    {
       if(!Disposed_)
       {
        WorkPaper_PageControl.OnChange = null;
        FOldStepNotes.Free();
        FButtonFrame?.Free();
        base.Destroy();

        FAccountEndlessView.Free();
        FAccountEndlessModelManager.Free();

        FIntermediateGoalView.Free();
        FIntermediateGoalModelManager.Free();
        FWorkProgramList.Free();

        ErrorOnPost.Free();

        FQueryList.Free();

        // FreeAndNil needs an object variable passed by reference, so the field goes through a
        // temporary and is set back to null.
        object TempObject = ApplicationEvents;
        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempObject);
        ApplicationEvents = TempObject as CSharpApplicationEventsUnit.TCSharpApplicationEvents;
      
        Disposed_ = true;
      }

    }

    #endregion

    /// <summary>
    /// Entry point for the hosting view. It stores the storage unit and work paper model, then
    /// creates the previous-notes list and the top panel frame that Init needs. After Init it sizes
    /// the combos whose items Init filled and sets the check box captions.
    /// </summary>
    public void InitGui (TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd)
    {
      FAppStorageUnit = AppStorageUnit;
      FFormData = (MvWorkPaperUnit.TMvWorkPaperModel)(AuditFormMd);
      FOldStepNotes = new TObjectList();

      ErrorOnPost = null;
      TopPanel_Frame = new TopPanelFrameUnit.TTopPanel_Frame(this.StateTopPanel);

      // Init gui...
      Init();
      ComboBox_AutoWidth(StepItemViewOptionComboBox);
      ComboBox_AutoWidth(TypeOfAction_ComboBox);
      CompDataUnit.TCompData.SetCbCaption(Print_to_PM_Conclusion_MvCheckBox, AddToLetterConclusionMvCheckBox, AddToModifiedConclusionMvCheckBox);
      AddToModifiedConclusionMvCheckBox.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
      CompDataUnit.TCompData.SetCbCaption(Print_to_PM_Summary_MvCheckBox, AddToLetterSummaryMvCheckBox, AddToModifiedSummaryMvCheckBox);
      AddToModifiedSummaryMvCheckBox.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
  }

    public void DoneGui()
    {

    }

    /// <summary>
    /// Builds flags for the country-specific help lookup: 1 when the account type combo is visible
    /// and 2 when the selection query tab is active, e.g. 3 for both. A fixed id is returned when
    /// the lookup finds none.
    /// </summary>
    public string GetHelpId()
    {
      int I1 = 0;
      if (ShowPostAccountTypesComboBox.Visible)
        I1 |= 1;

      if (Object.Equals(WorkPaper_PageControl.ActivePage, TaSelectionQueriesTabSheet))
        I1 |= 2;

      string aHelpId;
      if(((AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).CountrySpecific.GetFormHelpId(FFormData, TControl.ClassName(this.GetType()), I1, out aHelpId))

        return aHelpId;
      else
        return "WorkPaperResult_MONITOR";
    }

    /// <summary>
    /// On the notation tab, the notation memo and then the status button panel with its children
    /// are moved to the front of the tab order.
    /// </summary>
    public override void GetTabOrderList(TList List)
    {
      base.GetTabOrderList(List);

      if(Object.Equals(WorkProgramPageControl.ActivePage, TabSheet5))
      {
        int TopIndex = 0;
         
        MoveControlToTop(AuditStepNotationMemo, List, ref TopIndex);
        MoveControlToTop(ButtonFramePanel, List, ref TopIndex);
      }
    }

    [System.ComponentModel.Browsable(false)]
    public string Post
    {
      get { return GetPost(); }
    }

    /// <summary>
    /// True when aCtr is aParent itself or has aParent somewhere up its parent chain.
    /// </summary>
    private static bool IsParentOf (System.Windows.Forms.Control aParent, System.Windows.Forms.Control aCtr)
		{
      bool result;
			do
			{
    		result = Object.Equals(aParent, aCtr);
		  	aCtr = aCtr.Parent;
			}
			while (!(result || (aCtr == null)));

		  return result;
		}

		/// <summary>
		/// Moves aControl to position TopIndex and pulls along the entries right after it that are
		/// its children, advancing TopIndex each time. Example: A, B, Memo, Panel, Btn1, Btn2, C,
		/// moved for Memo and then Panel, gives Memo, Panel, Btn1, Btn2, A, B, C.
		/// </summary>
		private static void MoveControlToTop(System.Windows.Forms.Control aControl, TList aList, ref int TopIndex)
		{
			for (int I = 0; I < aList.Count; I++)
			{
				if (Object.Equals(aControl, aList.get_Items(I)))
				{
					do
					{
						aList.Move(I, TopIndex);
						I++;
						TopIndex++;
					}
					while (IsParentOf(aControl, (System.Windows.Forms.Control)aList.get_Items(I)));
					break;
				}
			}
		}
    #region Various

    /// <summary>
    /// True when Text fits within the width of R on the list box canvas.
    /// </summary>
    private static bool CalculateStepTextWidth(TMvWorkPaperFrame Self, TRect R, String Text)
    {
      TCanvas Canvas = Self.WorkProgramListBox.Canvas;
      return Canvas.TextWidth(Text) <= (R.Right - R.Left);
    }

    /// <summary>
    /// Draws Text clipped to R. Text that does not fit is clipped short of R.Right by the width of
    /// three dots, and the dots are drawn in that gap.
    /// </summary>
    private static void DrawStepText (TMvWorkPaperFrame Self, TRect R, String Text)
    {
      TCanvas Canvas = Self.WorkProgramListBox.Canvas;
      if (TMvWorkPaperFrame.CalculateStepTextWidth(Self, R, Text))
        Canvas.TextRect(R, R.Left, R.Top, Text);
      else
      {
        int R_Right;
        R.Right = R_Right = (int)checked((long)R.Right - Canvas.TextWidth("..."));
        Canvas.TextRect(R, R.Left, R.Top, Text);
        R.Left = R_Right;
        R.Right = R_Right = (int)checked((long)R.Right + Canvas.TextWidth("..."));
        Canvas.TextRect(R, R.Left, R.Top, "...");
      }
    }

    private static int GetStepImageIndex (TMvWorkPaperFrame Self, MvAuditStepModelsUnit.TStepMd Step)
    {
      int result;
      if (Step.HasAllDataThatAreNeeded())
        switch (Step.Active)
        {
          case MvAuditStepModelsUnit.TActiveStages.asOff:
            result = 0;
            break;
          case MvAuditStepModelsUnit.TActiveStages.asTemplate:
            result = 1 + (((MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(Self.FAppStorageUnit, Self.Post, 1).KeepAuditStepFilter(Step))) ? 1 : 0);
            break;
          case MvAuditStepModelsUnit.TActiveStages.asForcedToWorkpaper:
            result = 4;
            break;
          default:
            result = 0;
            break;
        }
      else
        result = 3;
      return result;
    }

    /// <summary>
    /// Returns the index of the first combo item whose step GUID and WhenRef both match, or -1.
    /// </summary>
    private static int GetPreviousStepIndex (TMvWorkPaperFrame Self, string aGUID, string aWhenRef)
    {
      TOldStepNotes AStepNotes;
      int I, result = -1;

      for (I = 0; I <= Self.PreviousStepsComboBox.Items.Count - 1; I++)
      {
        AStepNotes = (Self.PreviousStepsComboBox.Items.get_Objects(I) as TOldStepNotes);
        if((AStepNotes.FStepModel.Guid == aGUID) && (AStepNotes.FWhen.WhenRef == aWhenRef))
        {
          result = I;
          break;
        }
      }
      return result;
    }

    /// <summary>
    /// Returns the height left for the step list: the scroll box height less the visible risks
    /// panel, the visible page control and a 20-pixel margin, with a minimum of 210. Example: 800 -
    /// 120 - 300 - 20 = 360, while a 500-high box would give 60 and so 210.
    /// </summary>
    private static int GetListBoxHeight(TMvWorkPaperFrame Self)
    {
      int Result = Self.ScrollBox1.Height;
      if (Self.RisksPanel.Visible)
        Result -= Self.RisksPanel.Height;
      if (Self.WorkProgramPageControl.Visible)
        Result -= Self.WorkProgramPageControl.Height;
      // Subtract a margin.
      Result -= 20;
      // Set a min height.
      if (Result < 210)
        Result = 210;

      return Result;
    }

    /// <summary>
    /// Returns the total tab sheet panel height: risks panel plus list height plus page control
    /// plus 50. With the numbers above, 120 + 360 + 300 + 50 = 830.
    /// </summary>
    private static int GetTabSheet1_Height(TMvWorkPaperFrame Self)
    {
      return Self.RisksPanel.Height /* Fixed heigth panel */ + TMvWorkPaperFrame.GetListBoxHeight(Self) /* Variable heigth panel */ + Self.WorkProgramPageControl.Height /* Fixed heigth pageControl */ + 50 /*Margin...*/;
    }

    /// <summary>
    /// Draws S into R with DrawText; columns 6 to 8 of data rows use a different format value from
    /// other cells. Bold is applied only for the call and reset afterwards, and UseOffset moves the
    /// left edge past the icon.
    /// </summary>
    private static void DrawStepText (ref GridTextDrawState DrawState, TRect R, string S, bool UseBold, bool UseOffset)
    {
      ushort Format = ((DrawState.ACol >= 6) && (DrawState.ACol < 9) && (DrawState.ARow != 0)) ? (ushort)2578 : (ushort)2576;

      if (UseBold)
        DrawState.Canvas.Font.Style = (TFontStyles)1;
      if (UseOffset)
        R.Left = R.Left + DrawState.TextOffset;

      Windows.DrawText(DrawState.Canvas.Handle, S, -1, ref R, Format);
      if (UseBold)
        DrawState.Canvas.Font.Style = 0;
    }

    /// <summary>
    /// Returns DrawText's result for a calculate-only call: the height of S wrapped to the column
    /// width less the icon offset. The canvas font is bold only for the measurement.
    /// </summary>
    private static int CalculateStepTextWidth(ref GridTextDrawState DrawState, TMvWorkPaperFrame Self, String S, bool UseBold, bool UseOffset)
    {
      ushort Format = 3600; // DT_WORDBREAK, DT_EXTERNALLEADING, DT_CALCRECT, DT_NOPREFIX
      TRect R = Elrevia.Vcl.Units.Types.Rect(0, 0, Self.SelectionQueriesStringGrid.get_ColWidths(DrawState.ACol), 0);
      if (UseBold)
        DrawState.Canvas.Font.Style = (TFontStyles)1;
      if (UseOffset)
        R.Right = R.Right - DrawState.TextOffset;

      int Result = Windows.DrawText(DrawState.Canvas.Handle, S, -1, ref R, Format);
      if (UseBold)
        DrawState.Canvas.Font.Style = 0;
      return Result;
    }

		/// <summary>
		/// Picks the step icon: 3 when the step lacks needed data; otherwise 0 for off, 1 or 2 for
		/// template steps depending on the year-1 post's KeepAuditStepFilter, 4 when forced to the
		/// work paper, and 0 for any other stage.
		/// </summary>
		private static int GetStepImageIndexU(TMvWorkPaperFrame Self, MvAuditStepModelsUnit.TStepMd Step)
		{
			int result;
			if (Step.HasAllDataThatAreNeeded())
				switch (Step.Active)
        {
          case MvAuditStepModelsUnit.TActiveStages.asOff:
            result = 0;
            break;
          case MvAuditStepModelsUnit.TActiveStages.asTemplate:
            result = 1 + (((MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(Self.FAppStorageUnit, Self.Post, 1).KeepAuditStepFilter(Step))) ? 1 : 0);
            break;
          case MvAuditStepModelsUnit.TActiveStages.asForcedToWorkpaper:
            result = 4;
            break;
          default:
            result = 0;
            break;
        }
			else
				result = 3;
			return result;
		}

    /// <summary>
    /// Frees any earlier button frame, takes ownership of aFrame, and fills ButtonFramePanel with
    /// it in the main panel color.
    /// </summary>
    private static void ChangeTempWorkPaperFrame(TMvWorkPaperFrame Self, Elrevia.Vcl.TFrame aFrame)
    {
      Self.FButtonFrame?.Free();
      Self.FButtonFrame = aFrame;
      Self.FButtonFrame.Width = Self.ButtonFramePanel.Width;
      Self.FButtonFrame.Height = Self.ButtonFramePanel.Height;
      Self.FButtonFrame.Align = TAlign.alClient;
      Self.FButtonFrame.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
      Self.FButtonFrame.Parent = Self.ButtonFramePanel;
    }
    
    /// <summary>
    /// Returns the first status action whose Category equals the given text, or null.
    /// </summary>
    private static TAction FindActionUsingWhenStatusStrLangIndependent(TMvWorkPaperFrame Self, string WhenStatusLangIndependentStr)
    {
      int I;
      TAction result = null;
      for (I = 0; I <= Self.StatusActionList.ActionCount - 1; I++)
      {
        if(Self.StatusActionList.get_Actions(I).Category == WhenStatusLangIndependentStr)
        {
          result = Self.StatusActionList.get_Actions(I);
          break;
        }
      }

      return result;
    }

    /// <summary>
    /// Gives each status action the country-specific caption of its status. A non-empty Category
    /// that maps to no status raises an exception.
    /// </summary>
    private static void UpdateCaptionOfStatusActions (TMvWorkPaperFrame Self)
    {
      int I;
      TAction Action;

      for (I = 0; I <= Self.StatusActionList.ActionCount - 1; I++)
      {
        Action = Self.StatusActionList.get_Actions(I);
        if (Action.Category != "")
        {
          ReTypes.TWhenStatus WhenStatus = MvAuditStepModelsUnit.TWhen.LanguageIndependentStrToWhenStatus(MvAuditStepModelsUnit.TWhen.MetaTWhen.Instance, Action.Category);
          if (WhenStatus == ReTypes.TWhenStatus.wsNone)
            throw new Exception("UpdateCaptionOfStatusActions can't find status");
          Action.Caption = (Self.FAppStorageUnit as AuditStorageUnit.TAuditStorageUnit).CountrySpecific.GetStatusAsString(WhenStatus, true);
        }
      }
    }

    /// <summary>
    /// Removes every control from ButtonFramePanel and lays out one button per country-specific
    /// status button, left to right from X = 0 with 4 pixels between them. Example: widths 60 and
    /// 80 give left edges 0 and 64.
    /// </summary>
    private static void UpdateStatusButtons (TMvWorkPaperFrame Self)
    {
      int I, X;
      TButton TempButton;
      ReTypes.TWhenStatus WhenStatus = default(ReTypes.TWhenStatus);
      string StatusButtonHelpHint = default(string);
      int ButtonWidth = default(int);
      AuditStorageUnit.TAuditStorageUnit AudStoUnit = (AuditStorageUnit.TAuditStorageUnit)Self.FAppStorageUnit;

      // Clear all buttons...
      X = 0;
      for (I = Self.ButtonFramePanel.ControlCount - 1; I >= 0; I--)
      {
        Self.ButtonFramePanel.RemoveControl(Self.ButtonFramePanel.get_Controls(I));
      }

      for (I = 0; I <= AudStoUnit.CountrySpecific.GetNumberOfStatusButtons() - 1; I++)
      {
        AudStoUnit.CountrySpecific.GetStatusButtonProperties(I, ref WhenStatus, ref StatusButtonHelpHint, ref ButtonWidth);
        TempButton = new TButton(Self.ButtonFramePanel);
        TempButton.Parent = Self.ButtonFramePanel;
        // The button takes its behaviour from the status action with the matching Category. If
        // none matches, it has no action, and no hint text or shortcut is set.
        TempButton.Action = FindActionUsingWhenStatusStrLangIndependent(Self, MvAuditStepModelsUnit.TWhen.StatusAsLanguageIndependentStr(MvAuditStepModelsUnit.TWhen.MetaTWhen.Instance, WhenStatus));

        if (TempButton.Action != null)
        {
          TempButton.Action.Hint = StatusButtonHelpHint;
          // The shortcut is cleared on the action the button uses.
          TempButton.Action.ShortCut = 0;
        }

        TempButton.ShowHint = true;
        TempButton.SetBounds(X, 2, ButtonWidth, 22);
        X += (ButtonWidth + 4);
      }
    }

    /// <summary>
    /// Maps the account type combo index to a filter: 0 is balance, 1 is income, 2 is both, and any
    /// other index gives an empty set.
    /// </summary>
    private static ReTypes.TPostAccountTypeSet GetAccountEndlessPostAccountTypeFilterSet (TMvWorkPaperFrame Self)
    {
      if (Self.ShowPostAccountTypesComboBox.ItemIndex == 0)
        return ReTypes.TPostAccountTypeSet.pacBalance;
      else if (Self.ShowPostAccountTypesComboBox.ItemIndex == 1)
        return ReTypes.TPostAccountTypeSet.pacIncome;
      else if (Self.ShowPostAccountTypesComboBox.ItemIndex == 2)
        return ReTypes.TPostAccountTypeSet.pacBalance | ReTypes.TPostAccountTypeSet.pacIncome;
      else
        return default(ReTypes.TPostAccountTypeSet);
    }

    /// <summary>
    /// Returns the height of S wrapped to the column width using CellState.Format. In column 0 of
    /// data rows, the width is reduced by 12 pixels when UseOffset is true, and otherwise by the
    /// image width plus 12.
    /// </summary>
    private static int CalculateQueryCellHeight (TMvWorkPaperFrame Self, ref GridCellDrawState CellState, string S, bool UseBold, bool UseOffset)
    {
      if (UseBold)
        CellState.Canvas.Font.Style = (TFontStyles)1;

      TRect R = Elrevia.Vcl.Units.Types.Rect(0, 0, Self.SelectionQueriesStringGrid.get_ColWidths(CellState.Col), 0);

      if ((CellState.Row > 0) && (CellState.Col == 0))
        if (UseOffset)
          R.Right = R.Right - 12;
        else
          R.Right = R.Right - (Self.SelectionImageList.Width + 10 + 2);

      int Result = Windows.DrawText(CellState.Canvas.Handle, S, -1, ref R, CellState.Format);
      if (UseBold)
        CellState.Canvas.Font.Style = 0;
      return Result;
    }

    /// <summary>
    /// Builds the text for the MUS column. It is empty when the amount is neither a field nor
    /// positive. Otherwise it is the amount to use, followed on a new line by the field's caption
    /// in brackets when the amount comes from a field. Example: a fixed 5000 gives 5000.
    /// </summary>
    private static string GetAuditProcAppliedYesNo (ref TaNotifyState NotifyState, AptaSelectionTypesUnit.TAptaSelectionQuery Query)
    {
      string result = "";
      if (Query.MusAmount.IsField() || Query.MusAmount.Amount > (Elrevia.Delphi.Currency)0)
      {
        if (Query.MusAmount.IsField())
          result = "\r\n[" + Query.MusAmount.AmmountAddress.Caption + "]";

        result = SysUtils.CurrToStr(Query.MusAmount.AmmountToUseInQuestion(NotifyState.TaNotifyApp.GetDataProvider())) + result;
      }

      return result;
    }

    /// <summary>
    /// Reads the account ids from the new or the old chart of accounts, whichever the query manager
    /// reports as active.
    /// </summary>
    private static string GetAccountFilter (ref TaNotifyState NotifyState, AptaSelectionTypesUnit.TAptaSelectionQuery Query)
    {
      if (NotifyState.AuditStorageUnit.TaQueryManager.NewChartOfAccountsTypeActive())
        return Query.AccountsNewCOAT.AccountIds;
      else
        return Query.AccountsOldCOAT.AccountIds;
    }

    /// <summary>
    /// True when the query row behind grid row GridIndex already has documents; GridIndex must be
    /// at least 1.
    /// </summary>
    private static bool HasSelectionQueryReport (ref GridIndexHolder IndexHolder, TMvWorkPaperFrame Self)
    {
      return Self.QueryRow(IndexHolder.GridIndex - 1).WpCount > 0;
    }
    
    
    #endregion
  }
}
