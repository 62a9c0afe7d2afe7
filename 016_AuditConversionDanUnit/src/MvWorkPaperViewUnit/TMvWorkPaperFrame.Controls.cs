// The controls of TMvWorkPaperFrame (its form file is not in the tree): created, placed and wired in code. Top: the
// state panel (the top panel frame goes in it) and the account compilation ("accountcompilation-model-endless" and its
// sums, through the account view UpdateAccountEndless makes). Below, the pages: the work program (risks and
// evaluation; the step list with its header sections and buttons; the pages of the chosen step: notes, earlier years,
// routine description), the intermediate goals ("intermediate-goal" of the goal view) with the summary and the
// conclusion ("summarytext-memo", "conclusiontext-memo" and their add-to flags of the work paper model), and the TA
// selection queries grid. The country's status buttons (UpdateStatusButtons) show the status actions, whose action
// list handles them (StatusActionListExecute / StatusActionListUpdate; an action's Category is its status).
using System.Windows.Forms;
using static ControlUtilsUnit.TControlPlacing;
using Elrevia.Vcl;
using MvModelViewControlsUnit;

namespace MvWorkPaperViewUnit
{
  public partial class TMvWorkPaperFrame
  {
    private TLabel Label(Control Parent, string Caption, int Left, int Top)
    {
      return At(new TLabel(this) { Caption = Caption, AutoSize = true }, Parent, Left, Top, 100, 15);
    }

    private TButton Button(Control Parent, string Caption, int Left, int Top, int Width, TNotifyEvent Click)
    {
      TButton Result = At(new TButton(this) { Caption = Caption }, Parent, Left, Top, Width, 23);
      Result.OnClick = Click;
      return Result;
    }

    private TAction Action(TActionList List, string Caption, TNotifyEvent Execute, TNotifyEvent Update)
    {
      return new TAction(this) { Caption = Caption, ActionList = List, OnExecute = Execute, OnUpdate = Update };
    }

    /// <summary>A status action: its Category is the status's language-independent name (the TWhenStatus member's name),
    /// its caption is set by UpdateCaptionOfStatusActions.</summary>
    private TAction StatusAction(ReTypes.TWhenStatus Status)
    {
      TAction Result = Action(StatusActionList, "", null, null);
      Result.Category = Status.ToString();
      return Result;
    }

    private TMenuItem MenuItem(TMenuItem Parent, string Caption, TNotifyEvent Click)
    {
      TMenuItem Result = new TMenuItem(this) { Caption = Caption, OnClick = Click };
      Parent.Add(Result);
      return Result;
    }

    private TMvCheckBox MvCheckBox(Control Parent, string Address, string Caption, int Left, int Top)
    {
      TMvCheckBox Result = At(new TMvCheckBox(this) { Address = Address, Caption = Caption }, Parent, Left, Top, 200, 17);
      Result.ReconnectToView(WorkPaperModelView);
      return Result;
    }

    private TMvMemo MvMemo(Control Parent, string Address, int Top)
    {
      TMvMemo Result = At(new TMvMemo(this) { Address = Address, ScrollBars = ScrollBars.Vertical }, Parent, 8, Top, 700, 90);
      Result.DoubleClick += (S, E) => MemoDblClick(Result);
      Result.ReconnectToView(WorkPaperModelView);
      return Result;
    }

    private MvEndlessControlUnit.TMvEndless Endless(Control Parent, string Address, string[] Columns, string[] Captions)
    {
      MvEndlessControlUnit.TMvEndless Result = Put(new MvEndlessControlUnit.TMvEndless(this) { Address = Address }, Parent, DockStyle.Fill, 0);
      for (int I = 0; I < Columns.Length; I++)
      {
        MvEndlessControlUnit.TEndlessColumn Column = Result.Columns.Add();
        Column.Address = Columns[I];
        Column.Caption = Captions[I];
        Column.Width = I == 0 ? 200 : 100;
      }
      return Result;
    }

    /// <summary>Makes the frame's controls (called first in the constructor).</summary>
    private void CreateControls()
    {
      WorkPaperModelView = new MvViewUnit.TView(this);

      // Menus and actions.
      IntermediateTabSheetPopupMenu = new TPopupMenu(this) { OnPopup = IntermediateTabSheetPopupMenuPopup };
      CutMenuItem = MenuItem(IntermediateTabSheetPopupMenu.Items, "Klip", CutMenuItemClick);
      CopyMenuItem = MenuItem(IntermediateTabSheetPopupMenu.Items, "Kopier", CopyMenuItemClick);
      PasteMenuItem = MenuItem(IntermediateTabSheetPopupMenu.Items, "Sæt ind", PasteMenuItemClick);
      SeparatorAfterPasteMenuItem = MenuItem(IntermediateTabSheetPopupMenu.Items, "-", null);
      PostSeems = MenuItem(IntermediateTabSheetPopupMenu.Items, "Posten synes rimeligt afklaret", PostSeemsClick);
      VendorsSentenceMenuItem = MenuItem(IntermediateTabSheetPopupMenu.Items, "Standardtekster", null);
      UserSentenceMenuItem = MenuItem(IntermediateTabSheetPopupMenu.Items, "Egne tekster", null);
      SeparatorBeforeErrorNoteMenuItem = MenuItem(IntermediateTabSheetPopupMenu.Items, "-", null);
      ErrornoteMenuItem = MenuItem(IntermediateTabSheetPopupMenu.Items, "Fejlnotering...", ErrorNoteActionExecute);

      SelectionImageList = new TImageList(this);
      SelectionQueryActionList = new TActionList(this);
      RunSelectionQueryAction = Action(SelectionQueryActionList, "Kør forespørgsel", RunSelectionQueryActionExecute, RunSelectionQueryActionUpdate);
      EditSelectionQueryButtonAction = Action(SelectionQueryActionList, "Rediger forespørgsel...", EditSelectionQueryButtonActionExecute, RunSelectionQueryActionUpdate);
      RemoveSelectionQueryAction = Action(SelectionQueryActionList, "Slå forespørgsel til/fra", RemoveSelectionQueryActionExecute, RunSelectionQueryActionUpdate);
      ShowSelectionQueryReportAction = Action(SelectionQueryActionList, "Vis rapport", ShowSelectionQueryReportActionExecute, ShowSelectionQueryReportActionUpdate);
      DeleteSelectionQueryReportAction = Action(SelectionQueryActionList, "Slet rapport", DeleteSelectionQueryReportActionExecute, ShowSelectionQueryReportActionUpdate);
      DeleteAuditStepAction = Action(SelectionQueryActionList, "Slet handling", DeleteAuditStepActionExecute, DeleteAuditStepActionUpdate);
      NewAuditStepAction = Action(SelectionQueryActionList, "Ny handling...", NewAuditStepActionExecute, null);
      ErrorNoteAction = Action(SelectionQueryActionList, "Fejlnotering...", ErrorNoteActionExecute, ErrorNoteActionUpdate);
      SpecialRiskAction = Action(SelectionQueryActionList, "Særlig risiko", SpecialRiskActionExecute, null);
      StatusActionList = new TActionList(this) { OnExecute = StatusActionListExecute, OnUpdate = StatusActionListUpdate };
      Do_not_translate_category = Action(StatusActionList, "", null, null);
      ToAuditMemoAction = StatusAction(ReTypes.TWhenStatus.wsToAuditMemo);
      NoRemarkAction = StatusAction(ReTypes.TWhenStatus.wsNoRemark);
      NotApplicableAction = StatusAction(ReTypes.TWhenStatus.wsNotApplicable);
      NoAuditActionAction = StatusAction(ReTypes.TWhenStatus.wsNoAuditAction);
      RemarkAction = StatusAction(ReTypes.TWhenStatus.wsRemark);
      YesAction = StatusAction(ReTypes.TWhenStatus.wsYes);
      NoAction = StatusAction(ReTypes.TWhenStatus.wsNo);
      LetterToBoardOfDirectorsAction = StatusAction(ReTypes.TWhenStatus.wsLetterToBoardOfDirectors);
      ModificationAction = StatusAction(ReTypes.TWhenStatus.wsModification);

      WorkProgramListPopupMenu = new TPopupMenu(this) { OnPopup = WorkProgramListPopupMenuPopup };
      NewAuditStepMenuItem = MenuItem(WorkProgramListPopupMenu.Items, "Ny handling...", NewAuditStepActionExecute);
      DeletestepMenuItem = MenuItem(WorkProgramListPopupMenu.Items, "Slet handling", DeleteAuditStepActionExecute);
      SeparatorBeforeRunQueryMenuItem = MenuItem(WorkProgramListPopupMenu.Items, "-", null);
      RunSelectionQueryMenuItem = MenuItem(WorkProgramListPopupMenu.Items, "Kør forespørgsel", RunSelectionQueryActionExecute);
      EditSelectionQueryMenuItem = MenuItem(WorkProgramListPopupMenu.Items, "Rediger forespørgsel...", EditSelectionQueryButtonActionExecute);
      RemoveSelectionQueryMenuItem = MenuItem(WorkProgramListPopupMenu.Items, "Slå forespørgsel til/fra", RemoveSelectionQueryActionExecute);
      SeparatorBeforePreviewQueryMenuItem = MenuItem(WorkProgramListPopupMenu.Items, "-", null);
      PreviewQueryMenuItem = MenuItem(WorkProgramListPopupMenu.Items, "Vis udskrift af forespørgsel", PreviewQueryMenuItemClick);
      SeparatorBeforeShowReportMenuItem = MenuItem(WorkProgramListPopupMenu.Items, "-", null);
      ShowSelectionQueryReportMenuItem = MenuItem(WorkProgramListPopupMenu.Items, "Vis rapport", ShowSelectionQueryReportActionExecute);
      DeleteSelectionQueryReportMenuItem = MenuItem(WorkProgramListPopupMenu.Items, "Slet rapport", DeleteSelectionQueryReportActionExecute);

      RunQueryDropDownPopupMenu = new TPopupMenu(this) { OnPopup = RunQueryDropDownPopupMenuPopup };
      ShowReportMenuItem = MenuItem(RunQueryDropDownPopupMenu.Items, "Vis rapport", null);
      DeleteReportMenuItem = MenuItem(RunQueryDropDownPopupMenu.Items, "Slet rapport", null);

      // Top: state panel and account compilation.
      MainTopPanel = Put(new TPanel(this), this, DockStyle.Top, 170);
      StateTopPanel = Put(new TPanel(this), MainTopPanel, DockStyle.Top, 29);
      TopPanel = Put(new TPanel(this), MainTopPanel, DockStyle.Fill, 0);
      AccountCompilation_Panel = Put(new TPanel(this), TopPanel, DockStyle.Fill, 0);
      AccountCompilationShape = Put(new TShape(this), AccountCompilation_Panel, DockStyle.Top, 1);
      TPanel AccountHeader = Put(new TPanel(this), AccountCompilation_Panel, DockStyle.Top, 24);
      AccountCompilation_Label = Label(AccountHeader, "Kontospecifikation", 8, 4);
      SplitAccount_Label = Label(AccountHeader, "", 200, 4);
      ShowPostAccountTypesComboBox = At(new TComboBox(this) { DropDownStyle = ComboBoxStyle.DropDownList }, AccountHeader, 500, 1, 200, 21);
      ShowPostAccountTypesComboBox.Items.Add("Balance");
      ShowPostAccountTypesComboBox.Items.Add("Resultat");
      ShowPostAccountTypesComboBox.Items.Add("Balance og resultat");
      ShowPostAccountTypesComboBox.OnChange = ShowPostAccountTypesComboBoxChange;
      TPanel AccountSums = Put(new TPanel(this), AccountCompilation_Panel, DockStyle.Bottom, 24);
      PeriodEndSumFloatMvEdit = At(new TFloatMvEdit(this) { Address = "periodendsum-floatedit", ReadOnly = true }, AccountSums, 300, 2, 100, 20);
      VariationSumFloatMvEdit = At(new TFloatMvEdit(this) { Address = "variationsum-floatedit", ReadOnly = true }, AccountSums, 400, 2, 100, 20);
      PeriodStartSumFloatMvEdit = At(new TFloatMvEdit(this) { Address = "periodstartsum-floatedit", ReadOnly = true }, AccountSums, 500, 2, 100, 20);
      AccountCompilation_MvEndless = Endless(AccountCompilation_Panel, "accountcompilation-model-endless",
        new string[] { "account-edit", "term-edit", "periodend-floatedit", "variation-floatedit", "periodstart-floatedit", "ref-edit" },
        new string[] { "Konto", "Tekst", "", "Ændring", "", "Reference" });
      AccountCompilation_Account_StrMvEdit = new TStrMvEdit(this) { Address = "account-edit", Visible = false };
      AccountCompilation_Term_StrMvEdit = new TStrMvEdit(this) { Address = "term-edit", Visible = false };
      AccountCompilation_PeriodEnd_FloatMvEdit = new TFloatMvEdit(this) { Address = "periodend-floatedit", Visible = false };
      AccountCompilation_Variation_FloatMvEdit = new TFloatMvEdit(this) { Address = "variation-floatedit", Visible = false };
      AccountCompilation_Period_Start_FloatMvEdit = new TFloatMvEdit(this) { Address = "periodstart-floatedit", Visible = false };
      AccountCompilation_Reference_StrMvEdit = new TStrMvEdit(this) { Address = "ref-edit", Visible = false };

      // The pages.
      PageControl_Panel = Put(new TPanel(this), this, DockStyle.Fill, 0);
      WorkPaper_PageControl = Put(new TPageControl(this), PageControl_Panel, DockStyle.Fill, 0);
      TabSheet1 = new TTabSheet(this) { Caption = "Arbejdsprogram" };
      TabSheet2 = new TTabSheet(this) { Caption = "Delmål og konklusion" };
      TaSelectionQueriesTabSheet = new TTabSheet(this) { Caption = "Forespørgsler" };
      TabSheet1.PageControl = WorkPaper_PageControl;
      TabSheet2.PageControl = WorkPaper_PageControl;
      TaSelectionQueriesTabSheet.PageControl = WorkPaper_PageControl;
      WorkPaper_PageControl.OnChange = WorkPaper_PageControlChange;

      // Work program page.
      ScrollBox1 = Put(new TScrollBox(this), TabSheet1, DockStyle.Fill, 0);
      ScrollBox1.OnResize = ScrollBox1Resize;
      TabSheet1_Panel = Put(new TPanel(this), ScrollBox1, DockStyle.Top, 700);
      RisksPanel = Put(new TPanel(this), TabSheet1_Panel, DockStyle.Top, 120);
      RiskTopShape = At(new TShape(this), RisksPanel, 0, 24, 2000, 1);
      MaterialityLabel = Label(RisksPanel, "Væsentlighed:", 8, 4);
      InherentRiskLabel = Label(RisksPanel, "Iboende risiko:", 150, 4);
      ControlRiskLabel = Label(RisksPanel, "Kontrolrisiko:", 300, 4);
      CombinedRiskLabel = Label(RisksPanel, "Samlet risiko:", 450, 4);
      InherentSpecRiskLabel = Label(RisksPanel, "Særlig risiko:", 600, 4);
      ShowJudgmentCheckBox = At(new TCheckBox(this) { Caption = "Vis vurdering" }, RisksPanel, 750, 2, 120, 19);
      ShowJudgmentCheckBox.OnClick = ShowCheckBoxClick;
      EvaluationRichEdit = At(new TRichEdit(this) { ReadOnly = true }, RisksPanel, 8, 30, 860, 84);
      EvaluationRichEdit.DoubleClick += (S, E) => EvaluationRichEditDblClick(EvaluationRichEdit);

      WorkProgrammePanel = Put(new TPanel(this), TabSheet1_Panel, DockStyle.Top, 260);
      Shape3 = Put(new TShape(this), WorkProgrammePanel, DockStyle.Top, 1);
      ButtonsAndViewModePanel = Put(new TPanel(this), WorkProgrammePanel, DockStyle.Top, 30);
      WorkProgramme_Label = Label(ButtonsAndViewModePanel, "Arbejdsprogram", 8, 8);
      ButtonFramePanel = At(new TPanel(this), ButtonsAndViewModePanel, 110, 2, 330, 26);
      SelectionQuestionButtonPanel = At(new TPanel(this), ButtonsAndViewModePanel, 440, 2, 330, 26);
      Run_SelectionQueryButton = Button(SelectionQuestionButtonPanel, "Kør", 0, 1, 60, RunSelectionQueryActionExecute);
      Edit_SelectionQueryButton = Button(SelectionQuestionButtonPanel, "Rediger", 64, 1, 60, EditSelectionQueryButtonActionExecute);
      ToggleUse_SelectionQueryButton = Button(SelectionQuestionButtonPanel, "Til/fra", 128, 1, 60, RemoveSelectionQueryActionExecute);
      ShowWpButton = Button(SelectionQuestionButtonPanel, "Vis", 192, 1, 60, ShowSelectionQueryReportActionExecute);
      DeleteWpButton = Button(SelectionQuestionButtonPanel, "Slet", 256, 1, 60, DeleteSelectionQueryReportActionExecute);
      ViewModePanel = At(new TPanel(this), ButtonsAndViewModePanel, 770, 2, 400, 26);
      TypeOfAction_ComboBox = At(new TComboBox(this) { DropDownStyle = ComboBoxStyle.DropDownList }, ViewModePanel, 0, 2, 130, 21);
      TypeOfAction_ComboBox.OnChange = TypeOfAction_ComboBoxChange;
      StepItemViewOptionComboBox = At(new TComboBox(this) { DropDownStyle = ComboBoxStyle.DropDownList }, ViewModePanel, 134, 2, 160, 21);
      StepItemViewOptionComboBox.Items.Add("Handlinger");
      StepItemViewOptionComboBox.Items.Add("Handlinger og forespørgsler");
      StepItemViewOptionComboBox.Items.Add("Handlinger, forespørgsler og rapporter");
      StepItemViewOptionComboBox.OnChange = StepItemViewOptionComboBoxChange;
      ShowPUCheckBox = At(new TCheckBox(this) { Caption = "Vis PU" }, ViewModePanel, 300, 4, 90, 19);
      ShowPUCheckBox.OnClick = ShowPUCheckBoxClick;
      TPanel StepButtons = Put(new TPanel(this), WorkProgrammePanel, DockStyle.Bottom, 28);
      ErrorNoteButton = Button(StepButtons, "Fejlnotering...", 8, 2, 100, ErrorNoteActionExecute);
      NewActionButton = Button(StepButtons, "Ny handling...", 112, 2, 100, NewAuditStepActionExecute);
      DeleteActionButton = Button(StepButtons, "Slet handling", 216, 2, 100, DeleteAuditStepActionExecute);
      SpecialRiskButton = Button(StepButtons, "Særlig risiko", 320, 2, 100, SpecialRiskActionExecute);
      WorkProgramHeaderControl = Put(new THeaderControl(this), WorkProgrammePanel, DockStyle.Top, 22);
      string[] Sections = { "Handling", "Posttype", "SR", "Status", "Tidspunkt", "Note", "Reference" };
      int[] SectionWidths = { 380, 80, 30, 70, 90, 40, 80 };
      for (int I = 0; I < Sections.Length; I++)
      {
        THeaderSection Section = WorkProgramHeaderControl.Sections.Add();
        Section.Text = Sections[I];
        Section.MaxWidth = 1000;
        Section.Width = SectionWidths[I];
      }
      WorkProgramHeaderControl.ColumnWidthChanged += (S, E) => WorkProgramHeaderControlSectionResize(WorkProgramHeaderControl, WorkProgramHeaderControl.Sections.get_Items(E.ColumnIndex));
      NoteImage = new TImage(this) { Visible = false };
      WorkProgramListBox = Put(new TListBox(this) { DrawMode = DrawMode.OwnerDrawVariable, ContextMenuStrip = WorkProgramListPopupMenu }, WorkProgrammePanel, DockStyle.Fill, 0);
      WorkProgramListBox.MeasureItem += (S, E) => { int H = 0; WorkProgramListBoxMeasureItem(null, E.Index, ref H); E.ItemHeight = H; };
      WorkProgramListBox.DrawItem += (S, E) =>
      {
        if (E.Index < 0) return;
        TOwnerDrawState State = (E.State & DrawItemState.Selected) != 0 ? TOwnerDrawState.odSelected : 0;
        WorkProgramListBox.Canvas.FGraphics = E.Graphics;
        try { WorkProgramListBoxDrawItem(null, E.Index, new TRect(E.Bounds.Left, E.Bounds.Top, E.Bounds.Right, E.Bounds.Bottom), State); }
        finally { WorkProgramListBox.Canvas.FGraphics = null; }
      };
      WorkProgramListBox.Click += (S, E) => WorkProgramListBoxClick(WorkProgramListBox);
      WorkProgramListBox.DoubleClick += (S, E) => WorkProgramListBoxDblClick(WorkProgramListBox);

      // Fixed height: GetTabSheet1_Height adds it to the risks and the step list to size TabSheet1_Panel.
      WorkProgramPageControl = Put(new TPageControl(this), TabSheet1_Panel, DockStyle.Top, 250);
      TabSheet5 = new TTabSheet(this) { Caption = "Notering" };
      TabSheet6 = new TTabSheet(this) { Caption = "Tidligere år" };
      TabSheet3 = new TTabSheet(this) { Caption = "Rutinebeskrivelse" };
      TabSheet5.PageControl = WorkProgramPageControl;
      TabSheet6.PageControl = WorkProgramPageControl;
      TabSheet3.PageControl = WorkProgramPageControl;

      AuditStepDataPanel = Put(new TPanel(this), TabSheet5, DockStyle.Fill, 0);
      Shape1 = Put(new TShape(this), AuditStepDataPanel, DockStyle.Top, 1);
      AuditStepData_Label = Label(AuditStepDataPanel, "Handling", 8, 6);
      AuditstepText_Label = Label(AuditStepDataPanel, "Tekst", 8, 26);
      AuditStepTextMemo = At(new TMemo(this), AuditStepDataPanel, 8, 44, 420, 110);
      AuditStepTextMemo.OnChange = AuditStepTextMemoChange;
      AuditStepTextMemo.Leave += (S, E) => WorkProgramControlExit(AuditStepTextMemo);
      AuditStepTextMemo.DoubleClick += (S, E) => MemoDblClick(AuditStepTextMemo);
      AuditstepNotation_Label = Label(AuditStepDataPanel, "Notering", 440, 26);
      AuditStepNotationMemo = At(new TMemo(this) { ContextMenuStrip = IntermediateTabSheetPopupMenu }, AuditStepDataPanel, 440, 44, 420, 110);
      AuditStepNotationMemo.OnChange = AuditStepNotationMemoChange;
      AuditStepNotationMemo.Leave += (S, E) => WorkProgramControlExit(AuditStepNotationMemo);
      AuditStepNotationMemo.DoubleClick += (S, E) => MemoDblClick(AuditStepNotationMemo);
      Period_Number_Label = Label(AuditStepDataPanel, "Periode/antal", 8, 162);
      WPPeriodNumberEdit = At(new TEdit(this), AuditStepDataPanel, 100, 160, 100, 21);
      WPPeriodNumberEdit.OnExit = WorkProgramControlExit;
      Amount_Items_Label = Label(AuditStepDataPanel, "Beløb", 210, 162);
      WPAmountEdit = At(new TEdit(this), AuditStepDataPanel, 260, 160, 100, 21);
      WPAmountEdit.OnExit = WorkProgramControlExit;
      Label2 = Label(AuditStepDataPanel, "Dato", 370, 162);
      WPDateEdit = At(new TEdit(this), AuditStepDataPanel, 410, 160, 80, 21);
      WPDateEdit.OnExit = WPDateEditExit;
      Label5 = Label(AuditStepDataPanel, "Sign.", 500, 162);
      WPSignEdit = At(new TEdit(this), AuditStepDataPanel, 540, 160, 60, 21);
      WPSignEdit.OnExit = WorkProgramControlExit;
      Label6 = Label(AuditStepDataPanel, "Reference", 610, 162);
      WPReferenceEdit = At(new TEdit(this), AuditStepDataPanel, 680, 160, 100, 21);
      WPReferenceEdit.OnExit = WorkProgramControlExit;
      CopyNoteToSummaryButton = Button(AuditStepDataPanel, "Kopier til konklusion", 8, 188, 150, CopyNoteToSummaryButtonClick);

      PrevYearAuditStepDataPanel = Put(new TPanel(this), TabSheet6, DockStyle.Fill, 0);
      Shape12 = Put(new TShape(this), PrevYearAuditStepDataPanel, DockStyle.Top, 1);
      Label8 = Label(PrevYearAuditStepDataPanel, "Tidligere år", 8, 6);
      ChooseYear_Label = Label(PrevYearAuditStepDataPanel, "År", 8, 28);
      ChooseYearComboBox = At(new TComboBox(this) { DropDownStyle = ComboBoxStyle.DropDownList }, PrevYearAuditStepDataPanel, 40, 26, 120, 21);
      ChooseYearComboBox.Items.Add("Sidste år");
      ChooseYearComboBox.Items.Add("Forrige år");
      ChooseYearComboBox.OnChange = ChooseYearComboBoxChange;
      Label3 = Label(PrevYearAuditStepDataPanel, "Handling", 170, 28);
      PreviousStepsComboBox = At(new TComboBox(this) { DropDownStyle = ComboBoxStyle.DropDownList }, PrevYearAuditStepDataPanel, 230, 26, 400, 21);
      PreviousStepsComboBox.OnChange = PreviousStepsComboBoxChange;
      Label7 = Label(PrevYearAuditStepDataPanel, "Notering", 8, 54);
      PreviousAuditStepNotationMemo = At(new TMemo(this) { ReadOnly = true }, PrevYearAuditStepDataPanel, 8, 72, 620, 90);
      Label9 = Label(PrevYearAuditStepDataPanel, "Periode/antal", 8, 170);
      WPPreviousPeriodNumberEdit = At(new TEdit(this) { ReadOnly = true }, PrevYearAuditStepDataPanel, 100, 168, 100, 21);
      Label10 = Label(PrevYearAuditStepDataPanel, "Beløb", 210, 170);
      WPPreviousAmountEdit = At(new TEdit(this) { ReadOnly = true }, PrevYearAuditStepDataPanel, 260, 168, 100, 21);
      CopyText_Button = Button(PrevYearAuditStepDataPanel, "Kopier notering", 380, 166, 120, CopyText_ButtonClick);

      Shape2 = Put(new TShape(this), TabSheet3, DockStyle.Top, 1);
      Label11 = Put(new TLabel(this) { Caption = "Iagttagelser fra rutinebeskrivelsen" }, TabSheet3, DockStyle.Top, 18);
      RoutineDescriptionFindingsRichEdit = Put(new TRichEdit(this) { ReadOnly = true }, TabSheet3, DockStyle.Fill, 0);
      RoutineDescriptionFindingsRichEdit.DoubleClick += (S, E) => RoutineDescriptionFindingsRichEditDblClick(RoutineDescriptionFindingsRichEdit);

      // Intermediate goals, summary and conclusion page.
      ScrollBox2 = Put(new TScrollBox(this), TabSheet2, DockStyle.Fill, 0);
      TabSheet2_Panel = Put(new TPanel(this) { ContextMenuStrip = IntermediateTabSheetPopupMenu }, ScrollBox2, DockStyle.Top, 760);
      IntermediateGoalPanel = Put(new TPanel(this), TabSheet2_Panel, DockStyle.Top, 300);
      Shape10 = Put(new TShape(this), IntermediateGoalPanel, DockStyle.Top, 1);
      TPanel GoalHeader = Put(new TPanel(this), IntermediateGoalPanel, DockStyle.Top, 48);
      MaterialityLabel2 = Label(GoalHeader, "Væsentlighed:", 8, 4);
      InherentRiskLabel2 = Label(GoalHeader, "Iboende risiko:", 150, 4);
      ControlRiskLabel2 = Label(GoalHeader, "Kontrolrisiko:", 300, 4);
      CombinedRiskLabel2 = Label(GoalHeader, "Samlet risiko:", 450, 4);
      InherentSpecRiskLabel2 = Label(GoalHeader, "Særlig risiko:", 600, 4);
      FullfillAllButton = Button(GoalHeader, "Opfyld alle", 8, 22, 100, FullfillAllButtonClick);
      ClearAllButton = Button(GoalHeader, "Ryd alle", 8, 22, 100, ClearAllButtonClick);
      Outcome_Error_Label = Label(GoalHeader, "Resultatfejl", 300, 26);
      Outcome_Error_IntMvEdit = At(new TIntMvEdit(this) { ReadOnly = true }, GoalHeader, 380, 24, 80, 20);
      Classification_Error_Label = Label(GoalHeader, "Klassifikationsfejl", 480, 26);
      Classification_Error_IntMvEdit = At(new TIntMvEdit(this) { ReadOnly = true }, GoalHeader, 590, 24, 80, 20);
      IntermediateGoal_MvEndless = Endless(IntermediateGoalPanel, "intermediate-goal",
        new string[] { "intermediategoal", "inherent-risk", "control-risk", "combined-risk", "fulfillment", "date", "sign", "ref" },
        new string[] { "Delmål", "Iboende risiko", "Kontrolrisiko", "Samlet risiko", "Opfyldt", "Dato", "Sign.", "Reference" });
      IG_IntermediateGoalStrMvEdit = new TStrMvEdit(this) { Address = "intermediategoal", Visible = false };
      IG_InherentRiskStrMvEdit = new TStrMvEdit(this) { Address = "inherent-risk", Visible = false };
      IG_ControlRiskStrMvEdit = new TStrMvEdit(this) { Address = "control-risk", Visible = false };
      IG_CombinedRiskStrMvEdit = new TStrMvEdit(this) { Address = "combined-risk", Visible = false };
      IG_FulfillmentStrMvComboBox = new TStrMvComboBox(this) { Address = "fulfillment", Visible = false };
      IG_FulfillmentStrMvComboBox.Items.Add("");
      IG_FulfillmentStrMvComboBox.Items.Add("Ja");
      IG_FulfillmentStrMvComboBox.SelectionChangeCommitted += (S, E) => IG_FulfillmentStrMvComboBoxChange(IG_FulfillmentStrMvComboBox);
      IG_Date_DateMvEdit = new TDateMvEdit(this) { Address = "date", Visible = false };
      IG_Sign_StrMvEdit = new TStrMvEdit(this) { Address = "sign", Visible = false };
      IG_Reference_StrMvEdit = new TStrMvEdit(this) { Address = "ref", Visible = false };
      IntermediateGoalPanel.Controls.AddRange(new Control[] { IG_IntermediateGoalStrMvEdit, IG_InherentRiskStrMvEdit, IG_ControlRiskStrMvEdit, IG_CombinedRiskStrMvEdit, IG_FulfillmentStrMvComboBox, IG_Date_DateMvEdit, IG_Sign_StrMvEdit, IG_Reference_StrMvEdit });

      SummaryTextPanel = Put(new TPanel(this), TabSheet2_Panel, DockStyle.Top, 150);
      Shape4 = Put(new TShape(this), SummaryTextPanel, DockStyle.Top, 1);
      SummaryText_Label = Label(SummaryTextPanel, "Sammenfatning", 8, 6);
      MvLinkLabel1 = At(new TMvLinkLabel(this) { Text = "Sidste år" }, SummaryTextPanel, 640, 6, 80, 15);
      MvLinkLabel1.Click += (S, E) => GetPrevYears_Summary_MvLinkLabelClick(MvLinkLabel1);
      SummaryText_MvMemo = MvMemo(SummaryTextPanel, "summarytext-memo", 24);
      Print_to_PM_Summary_MvCheckBox = MvCheckBox(SummaryTextPanel, "add-to-pm-summary", "Til revisionsnotat", 8, 120);
      AddToLetterSummaryMvCheckBox = MvCheckBox(SummaryTextPanel, "add-to-letter-summary", "Til ledelsesbrev", 216, 120);
      AddToModifiedSummaryMvCheckBox = MvCheckBox(SummaryTextPanel, "add-to-modified-summary", "Til modificering", 424, 120);

      ConclusionTextPanel = Put(new TPanel(this), TabSheet2_Panel, DockStyle.Top, 150);
      Shape8 = Put(new TShape(this), ConclusionTextPanel, DockStyle.Top, 1);
      ConclusionText_Label = Label(ConclusionTextPanel, "Konklusion", 8, 6);
      MvLinkLabel2 = At(new TMvLinkLabel(this) { Text = "Sidste år" }, ConclusionTextPanel, 640, 6, 80, 15);
      MvLinkLabel2.Click += (S, E) => GetPrevYears_Conclution_MvLinkLabelClick(MvLinkLabel2);
      ConclusionText_MvMemo = MvMemo(ConclusionTextPanel, "conclusiontext-memo", 24);
      Print_to_PM_Conclusion_MvCheckBox = MvCheckBox(ConclusionTextPanel, "add-to-pm-conclusion", "Til revisionsnotat", 8, 120);
      AddToLetterConclusionMvCheckBox = MvCheckBox(ConclusionTextPanel, "add-to-letter-conclusion", "Til ledelsesbrev", 216, 120);
      AddToModifiedConclusionMvCheckBox = MvCheckBox(ConclusionTextPanel, "add-to-modified-conclusion", "Til modificering", 424, 120);
      RefMvMemo = new TMvMemo(this) { Visible = false };
      MvMemo1 = new TMvMemo(this) { Visible = false };

      // TA selection queries page.
      SelectionQueriesButtonPanel = Put(new TPanel(this), TaSelectionQueriesTabSheet, DockStyle.Top, 32);
      RunSelectionQueryButton = Button(SelectionQueriesButtonPanel, "Kør forespørgsel", 8, 4, 120, RunSelectionQueryButtonClick);
      RunQueryDropDownBitBtn = At(new TBitBtn(this) { Caption = "▼" }, SelectionQueriesButtonPanel, 128, 4, 20, 23);
      RunQueryDropDownBitBtn.OnClick = RunQueryDropDownBitBtnClick;
      EditQueryButton = Button(SelectionQueriesButtonPanel, "Rediger forespørgsel...", 156, 4, 140, EditQueryButtonClick);
      SelectionQueriesGridPanel = Put(new TPanel(this), TaSelectionQueriesTabSheet, DockStyle.Fill, 0);
      SelectionQueriesStringGrid = Put(new TStringGrid(this), SelectionQueriesGridPanel, DockStyle.Fill, 0);
      SelectionQueriesStringGrid.ColCount = 9;
      SelectionQueriesStringGrid.OnDrawCell = SelectionQueriesStringGridDrawCell;
      SelectionQueriesStringGrid.OnClick = SelectionQueriesStringGridClick;
      SelectionQueriesStringGrid.DoubleClick += (S, E) => SelectionQueriesStringGridDblClick(SelectionQueriesStringGrid);
    }
  }
}
