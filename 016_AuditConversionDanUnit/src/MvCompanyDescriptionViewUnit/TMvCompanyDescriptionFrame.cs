/*
 * Shows one of several company description forms in a single frame; Init picks the tab page, panel
 * heights and grid colours from the runtime type of the form model handed to InitGui. Controls
 * reach their data through DescriptionModelView, whose base address is set to the form's company
 * description model, and handlers resolve grid and string models by address to read or write
 * values. Handlers open post and account claim connection dialogs, copy last year's text into
 * memos, reload checklists from template files and paint a checklist grid whose rows the model may
 * mark as disabled. InitGui must run first: it stores the storage unit and form model and creates
 * the top, risk and form checklist frames before calling Init and InitVisual. FUpdateCheckList,
 * FLastIndex and the Temp fields are state shared by the checklist reload, the cell painter and
 * IsDisabledRow.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Vcl;
using Elrevia.Delphi;
using MvModelUnit;

namespace MvCompanyDescriptionViewUnit {
	[Elrevia.Delphi.TUnitNameAttribute("MvCompanyDescriptionViewUnit")]
	public partial class TMvCompanyDescriptionFrame : Elrevia.Vcl.TFrame, AuditMvViewUnit.IAuditViewGui {
		/// <summary>
		/// Controls built by CreateControls; the tab pages group them per form type, and Init
		/// decides which page is active and how tall MultCompanyPanel becomes for it.
		/// </summary>
		public Elrevia.Vcl.TScrollBox BottomScrollBox;
		public Elrevia.Vcl.TPanel RiskPanel;
		public Elrevia.Vcl.TPanel MultCompanyPanel;
		public Elrevia.Vcl.TPageControl PageControl;
		public Elrevia.Vcl.TTabSheet TabSheet1;
		public Elrevia.Vcl.TTabSheet Bookkeeping_Text_TabSheet;
		public Elrevia.Vcl.TPanel Bookkeeping_TextPanel;
		public Elrevia.Vcl.TShape Shape16;
		public Elrevia.Vcl.TLabel Label17;
		public Elrevia.Vcl.TLabel Label18;
		public Elrevia.Vcl.TShape Shape17;
		public Elrevia.Vcl.TLabel Label22;
		public Elrevia.Vcl.TShape Shape21;
		public Elrevia.Vcl.TLabel Label19;
		public Elrevia.Vcl.TShape Shape15;
		public Elrevia.Vcl.TLabel Label23;
		public Elrevia.Vcl.TShape Shape22;
		public Elrevia.Vcl.TLabel Label25;
		public Elrevia.Vcl.TShape Shape25;
		public Elrevia.Vcl.TLabel Label26;
		public Elrevia.Vcl.TShape Shape26;
		public MvModelViewControlsUnit.TMvLinkLabel GetPrevYearConclBookMvLinkLabel;
		public MvModelViewControlsUnit.TMvMemo ChargeMvMemo;
		public MvModelViewControlsUnit.TMvMemo MvMemo3;
		public MvModelViewControlsUnit.TMvMemo MvMemo5;
		public MvModelViewControlsUnit.TMvMemo MvMemo4;
		public MvModelViewControlsUnit.TMvMemo MvMemo10;
		public MvModelViewControlsUnit.TMvMemo FiscalMvMemo;
		public MvModelViewControlsUnit.TMvMemo AuditMVMemo;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox4;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox9;
		public Elrevia.Vcl.TTabSheet ErrorPanel_TabSheet;
		public Elrevia.Vcl.TPanel Panel3;
		public Elrevia.Vcl.TShape Shape39;
		public Elrevia.Vcl.TLabel Result1Label;
		public Elrevia.Vcl.TLabel SmallCompanyLabel;
		public Elrevia.Vcl.TLabel ConsiderLabel;
		public Elrevia.Vcl.TShape Shape41;
		public Elrevia.Vcl.TShape Shape42;
		public Elrevia.Vcl.TShape Shape43;
		public Elrevia.Vcl.TLabel UnexpectedLabel;
		public Elrevia.Vcl.TLabel ConclusionLabel;
		public Elrevia.Vcl.TShape Shape44;
		public Elrevia.Vcl.TShape Shape24;
		public Elrevia.Vcl.TLabel Label24;
		public Elrevia.Vcl.TShape Shape12;
		public Elrevia.Vcl.TLabel InherentRiskWithSRLabel;
		public MvModelViewControlsUnit.TMvLabel PostConnectedToIRMvLabel;
		public MvModelViewControlsUnit.TMvLinkLabel GetPrevYearConclMvLinkLabel;
		public MvModelViewControlsUnit.TMvMemo Result1Memo;
		public MvModelViewControlsUnit.TMvMemo SmallCompanyMemo;
		public MvModelViewControlsUnit.TMvMemo UnexpectedMemo;
		public MvModelViewControlsUnit.TMvMemo ConclusionMemo;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox8;
		public MvEndlessControlUnit.TMvEndless FinancialReportErrorsMvEndless;
		public MvEndlessControlUnit.TMvEndless OwnerErrorsMvEndless;
		public MvEndlessControlUnit.TMvEndless InherentRiskWithSRMvEndless;
		public MvModelViewControlsUnit.TMvMemo PressFREMvMemo;
		public MvModelViewControlsUnit.TMvMemo ReasonFREMvMemo;
		public MvModelViewControlsUnit.TMvMemo BehaviourFREMvMemo;
		public MvModelViewControlsUnit.TMvMemo PressOEMvMemo;
		public MvModelViewControlsUnit.TMvMemo ReasonOEMvMemo;
		public MvModelViewControlsUnit.TMvMemo BehaviourOEMvMemo;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox12;
		public MvModelViewControlsUnit.TMvMemo InherentRiskSRMvMemo;
		public Elrevia.Vcl.TButton ConnectedPostsButton;
		public Elrevia.Vcl.TTabSheet ITPanel_TabSheet;
		public Elrevia.Vcl.TTabSheet CustomerKnowledge_TabSheet;
		public Elrevia.Vcl.TPanel Panel1;
		public Elrevia.Vcl.TPanel Bottom_ITPanel;
		public Elrevia.Vcl.TShape Shape4;
		public Elrevia.Vcl.TLabel Label5;
		public Elrevia.Vcl.TLabel Label6;
		public Elrevia.Vcl.TLabel Label7;
		public Elrevia.Vcl.TLabel Label8;
		public Elrevia.Vcl.TShape Shape5;
		public Elrevia.Vcl.TShape Shape6;
		public Elrevia.Vcl.TLabel Label10;
		public Elrevia.Vcl.TShape Shape8;
		public Elrevia.Vcl.TLabel Label11;
		public Elrevia.Vcl.TLabel Label12;
		public Elrevia.Vcl.TLabel Label13;
		public Elrevia.Vcl.TShape Shape9;
		public Elrevia.Vcl.TShape Shape10;
		public Elrevia.Vcl.TShape Shape11;
		public Elrevia.Vcl.TShape Shape1;
		public Elrevia.Vcl.TLabel Label1;
		public Elrevia.Vcl.TShape Shape2;
		public MvModelViewControlsUnit.TMvLinkLabel GetPrevYearsNotes_Conclution_MvLinkLabel;
		public MvModelViewControlsUnit.TMvMemo SystemManagerMvMemo;
		public MvModelViewControlsUnit.TMvMemo HardwareMvMemo;
		public MvModelViewControlsUnit.TMvMemo OperatingSystemMVMemo;
		public MvModelViewControlsUnit.TMvMemo ChangesAndUpdatesMvMemo;
		public MvModelViewControlsUnit.TMvMemo AdmissionMvMemo;
		public MvModelViewControlsUnit.TMvMemo BackupAndSavingMvMemo;
		public MvModelViewControlsUnit.TMvMemo SummaryMvMemo;
		public MvModelViewControlsUnit.TMvMemo EvaluationMemo;
		public MvEndlessControlUnit.TMvEndless ApplicationMvEndless;
		public MvModelViewControlsUnit.TStrMvEdit ApplicationStrMvEdit;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox6;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox14;
		public Elrevia.Vcl.TPanel ItEnvironmentsComplexity_Panel;
		public Elrevia.Vcl.TShape Shape13;
		public Elrevia.Vcl.TLabel Label3;
		public Elrevia.Vcl.TSpeedButton UpdateQuestionsSpeedButton;
		public MvModelViewControlsUnit.TMvLabel NumberMvLabel;
		public MvModelViewControlsUnit.TMvLabel QuestionMvLabel;
		public MvEndlessControlUnit.TMvEndless CompanyMvEndless;
		public MvModelViewControlsUnit.TMvCheckBox YesMvCheckBox;
		public MvModelViewControlsUnit.TMvCheckBox NoMvCheckBox;
		public Elrevia.Vcl.TRichEdit AnswerRichEdit;
		public Elrevia.Vcl.TTabSheet Evaluation_TabSheet;
		public Elrevia.Vcl.TPanel EvaluationPanel;
		public Elrevia.Vcl.TGridPanel GridPanel;
		public Elrevia.Vcl.TPanel Panel5;
		public Elrevia.Vcl.TLabel Label28;
		public Elrevia.Vcl.TShape Shape28;
		public MvModelViewControlsUnit.TMvCheckBox UseEvaluationCheckListMvCheckBox;
		public Elrevia.Vcl.TPanel Panel6;
		public MvModelViewControlsUnit.TMvMemo EvaluationMvMemo;
		public Elrevia.Vcl.TPanel Panel7;
		public Elrevia.Vcl.TLabel Label15;
		public Elrevia.Vcl.TShape Shape14;
		public MvModelViewControlsUnit.TMvCheckBox UseObservationCheckListMvCheckBox;
		public Elrevia.Vcl.TPanel Panel8;
		public MvModelViewControlsUnit.TMvMemo ObservationMvMemo;
		public Elrevia.Vcl.TPanel Panel2;
		public Elrevia.Vcl.TLabel Label4;
		public Elrevia.Vcl.TShape Shape3;
		public Elrevia.Vcl.TRichEdit Evaluation_RichEdit;
		public Elrevia.Vcl.TPanel Panel9;
		public Elrevia.Vcl.TLabel Label16;
		public Elrevia.Vcl.TShape Shape18;
		public Elrevia.Vcl.TPanel Panel10;
		public Elrevia.Vcl.TLabel Label21;
		public Elrevia.Vcl.TShape Shape20;
		public MvModelViewControlsUnit.TMvLinkLabel GetPreviousYearMvLinkLabel;
		public MvModelViewControlsUnit.TMvMemo SummaryMemo;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox7;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox13;
		public Elrevia.Vcl.TTabSheet Company_TabSheet;
		public Elrevia.Vcl.TPanel CompanyPanel;
		public Elrevia.Vcl.TLabel Label9;
		public Elrevia.Vcl.TLabel Label20;
		public Elrevia.Vcl.TShape Shape7;
		public Elrevia.Vcl.TShape Shape19;
		public MvModelViewControlsUnit.TMvMemo MvMemo1;
		public MvModelViewControlsUnit.TMvMemo MvMemo2;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox1;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox2;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox10;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox11;
		public Elrevia.Vcl.TTabSheet OwnerManagement_TabSheet;
		public Elrevia.Vcl.TPanel OwnerManagementPanel;
		public Elrevia.Vcl.TShape Shape29;
		public Elrevia.Vcl.TShape Shape30;
		public Elrevia.Vcl.TLabel Label29;
		public Elrevia.Vcl.TLabel Label30;
		public MvModelViewControlsUnit.TMvMemo MvMemo6;
		public MvModelViewControlsUnit.TMvMemo MvMemo7;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox3;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox5;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox15;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox16;
		public Elrevia.Vcl.TPanel FormCheckList_Panel;
		public Elrevia.Vcl.TPanel DescriptionMemo_Panel;
		public Elrevia.Vcl.TLabel Label2;
		public Elrevia.Vcl.TShape Shape23;
		public MvModelViewControlsUnit.TMvMemo DescriptionTextMvMemo;
		public MvModelViewControlsUnit.TMvCheckBox Print_to_PM_Conclusion_MvCheckBox;
		public MvModelViewControlsUnit.TMvCheckBox AddToLetterMvCheckBox;
		public Elrevia.Vcl.TPopupMenu Checklist_PopupMenu;
		public Elrevia.Vcl.TMenuItem Restoreallquestions1;
		/// <summary>
		/// Every GetModel address in this frame resolves through this view, relative to the
		/// BaseAddress that Init sets from the form's company description model.
		/// </summary>
		public MvViewUnit.TView DescriptionModelView;
		public Elrevia.Vcl.TPanel MainTopPanel;
		public MvModelViewControlsUnit.TMvCheckBox ItControlMvCheckBox;
		public Elrevia.Vcl.TPanel FlexPanel;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox17;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox18;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox19;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox20;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox21;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox22;
		public Elrevia.Vcl.TPanel Panel4;
		public MvModelViewControlsUnit.TMvMemo MvMemo8;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox23;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox24;
		public Elrevia.Vcl.TLabel Label14;
		public Elrevia.Vcl.TShape Shape27;
		public Elrevia.Vcl.TLabel Label27;
		public MvModelViewControlsUnit.TMvMemo MvMemo9;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox25;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox26;
		public Elrevia.Vcl.TShape Shape31;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox27;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox28;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox29;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox30;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox31;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox32;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox33;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox34;
		public MvEndlessControlUnit.TMvEndless Control_MvEndless;
		public MvModelViewControlsUnit.TStrMvEdit PostsMvEdit;
		public Elrevia.Vcl.TButton ConnectToPostButton2;
		public MvModelViewControlsUnit.TMvCheckBox EffectiveMvCheckBox;
		public MvModelViewControlsUnit.TStrMvEdit ConnectedAccountClaim_StrMvEdit;
		public Elrevia.Vcl.TBitBtn AccountClaimBitBtn;
		public MvModelViewControlsUnit.TMvMemo Description_MvMemo;
		public MvModelViewControlsUnit.TMvMemo PlannedMvMemo;
		public Elrevia.Vcl.TButton ConnectAccountClaimButton;
		public MvModelViewControlsUnit.TStrMvEdit AccountClaimStrMvEdit;
		public Elrevia.Vcl.TButton ConnectToSomethingButton;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox35;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox36;
		public Elrevia.Vcl.TLabel Label31;
		public Elrevia.Vcl.TShape Shape32;
		public MvModelViewControlsUnit.TMvMemo MvMemo11;
		public Elrevia.Vcl.TPanel CustomerKnowledgeComplexity_Panel;
		public Elrevia.Vcl.TShape Shape33;
		public Elrevia.Vcl.TLabel Label32;
		public Elrevia.Vcl.TSpeedButton UpdateQuestionsSpeedButton2;
		public MvModelViewControlsUnit.TMvLabel NumberMvLabel2;
		public MvModelViewControlsUnit.TMvLabel QuestionMvLabel2;
		public MvEndlessControlUnit.TMvEndless CustomerKnowledgeMvEndless;
		public MvModelViewControlsUnit.TMvCheckBox YesMvCheckBox2;
		public MvModelViewControlsUnit.TMvCheckBox NoMvCheckBox2;
		public Elrevia.Vcl.TRichEdit CKAnswerRichEdit;
		public Elrevia.Vcl.TPanel Bottom_CustomerKnowledgePanel;
		public Elrevia.Vcl.TShape Shape34;
		public Elrevia.Vcl.TShape Shape35;
		public Elrevia.Vcl.TLabel Label33;
		public Elrevia.Vcl.TLabel Label34;
		public MvModelViewControlsUnit.TMvMemo MvMemo12;
		public MvModelViewControlsUnit.TMvMemo MvMemo13;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox39;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox40;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox41;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox42;
		public MvModelViewControlsUnit.TMvCheckBox AddToModifiedMvCheckBox;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox37;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox38;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox43;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox44;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox45;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox46;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox47;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox48;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox49;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox50;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox51;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox52;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox53;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox54;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox55;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox56;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox57;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox58;
		public MvModelViewControlsUnit.TMvCheckBox MvCheckBox59;
		/// <summary>
		/// Last M/D ratio passed to ChangeScale, 1.0 until the first rescale; it scales the grid
		/// panel rows and the gap kept beside CompanyMvEndless.
		/// </summary>
		internal double FScaleRatio;
		/// <summary>
		/// Font size handed to FillControl when Evaluation_RichEdit is filled; InitGui sets it to
		/// 8.
		/// </summary>
		internal int FFontSizeEvaluation;
		/// <summary>
		/// Passed by reference to the models' static IsDisabledRow. Init resets it to -1, and
		/// whenever a lookup changes it the matching checklist grid is repainted.
		/// </summary>
		internal int FLastIndex;
		/// <summary>
		/// The checklist frames exist only for the IT-environment form: Init creates them inside
		/// Panel6 and Panel8 and frees them to null for every other form type.
		/// </summary>
		internal GenericCheckListFrameUnit.TGenericCheckListFrame FEvaluationCheckList;
		internal GenericCheckListFrameUnit.TGenericCheckListFrame FObservationCheckList;
		/// <summary>
		/// True only while a checklist reload runs; the cell painter then returns at once, draws
		/// nothing itself and does not call IsDisabledRow.
		/// </summary>
		internal bool FUpdateCheckList;
		/// <summary>
		/// The child frames are created in InitGui before Init runs, because Init calls Init on
		/// each of them.
		/// </summary>
		internal TopPanelFrameUnit.TTopPanel_Frame TopPanel_Frame;
		internal RiskPanelFrameUnit.TRiskPanel_Frame RiskPanelFrame;
		internal FormCheckListFrameUnit.TFormCheckList_Frame FormCheckList_Frame;
		internal CSharpApplicationEventsUnit.TCSharpApplicationEvents ApplicationEvents;
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		/// <summary>
		/// The form model given to InitGui; its runtime type decides the tab page, layout, grid
		/// widths on rescale and the help id.
		/// </summary>
		internal MvCompanyDescriptionUnit.TMvCompanyDescriptionModel FFormData;
		/// <summary>
		/// Cache for the customer-knowledge branch of IsDisabledRow: the last row looked up, its
		/// answer text and its result. TempClick forces the next lookup past the cache, and
		/// TempTime records when the cache was last filled.
		/// </summary>
		internal int TempARow;
		internal string TempAnswerStr;
		internal Elrevia.Delphi.TDateTime TempTime;
		internal bool TempClick;
		internal bool TempResult;
		
		/// <summary>
		/// Sets the scale ratio to 1.0 and hooks the idle handler before CreateControls builds the
		/// controls.
		/// </summary>
		public TMvCompanyDescriptionFrame(System.ComponentModel.Component AOwner) : base(AOwner) {
			this.FScaleRatio = 1.0;
			// The events object is created with a null owner, so this frame frees it itself in
			// Destroy.
			this.ApplicationEvents = new CSharpApplicationEventsUnit.TCSharpApplicationEvents(null);
			this.ApplicationEvents.OnIdle = new Elrevia.Vcl.TIdleEvent(this.ApplicationEventsIdle);
			CreateControls();
		}
		
		/// <summary>
		/// Each of the four link-label handlers appends text stored in last year's copy of this
		/// form to one memo. The address names the string model to copy, and this handler and the
		/// next share the summary address.
		/// </summary>
		public void GetPreviousYearMvLinkLabelClick(object Sender) {
			this.GetLastYearMemoText(this.SummaryMemo, "summary-last-year");
		}
		
		/// <summary>
		/// Reads the same summary-last-year address as the handler above but fills the IT page's
		/// summary memo.
		/// </summary>
		public void GetPrevYearsNotes_Conclution_MvLinkLabelClick(object Sender) {
			this.GetLastYearMemoText(this.SummaryMvMemo, "summary-last-year");
		}
		
		/// <summary>
		/// The bookkeeping page copies from conclusiontext-last-year, while the error page's
		/// handler below copies from conclusion-last-year.
		/// </summary>
		public void GetPrevYearConclBookMvLinkLabelClick(object Sender) {
			this.GetLastYearMemoText(this.MvMemo4, "conclusiontext-last-year");
		}
		
		public void GetPrevYearConclMvLinkLabelClick(object Sender) {
			this.GetLastYearMemoText(this.ConclusionMemo, "conclusion-last-year");
		}
		
		/// <summary>
		/// Asks for confirmation, then clears the checklist grid and reloads it from the template
		/// file, so all answers and notes in it are lost. Nothing changes unless the dialog returns
		/// 6.
		/// </summary>
		public void UpdateQuestionsSpeedButtonClick(object Sender) {
			string Msg = "Er du sikker på, at du vil opdatere til seneste version af tjeklisten, samt slette alle noteringer m.v.?";
			Elrevia.Vcl.TMsgDlgType DlgType = Elrevia.Vcl.TMsgDlgType.mtInformation;
			MvModelUnit.TGridMd Grid = null;
			Elrevia.Vcl.TMsgDlgBtn[] Buttons = new Elrevia.Vcl.TMsgDlgBtn[2] {Elrevia.Vcl.TMsgDlgBtn.mbYes, Elrevia.Vcl.TMsgDlgBtn.mbNo};
			if (AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(Msg, DlgType, Buttons, 0) == 6) {
				// Set before the rows are deleted so that any cell painting during the reload
				// takes the default path and skips IsDisabledRow.
				this.FUpdateCheckList = true;
				try {
					// A missing checklist model is tolerated: the delete is skipped and the
					// template is still loaded.
					Grid = (MvModelUnit.TGridMd)(this.DescriptionModelView.GetModel("checklist"));
					if (Grid != null) {
						Grid.DeleteAllRows();
					}
					// The template name is the form Id plus ".xcl"; for an Id of X the file X.xcl
					// is loaded into FFormData.
					MvCheckListUnit.TMvCheckListModel.LoadTemplateFile(MvCheckListUnit.TMvCheckListModel.MvCheckListModelFactory.Instance, this.FFormData.Id + ".xcl", this.FFormData, null);
					this.EvaluationMemo.SetFocus();
				}
				finally {
					// The finally block clears the flag even if loading throws, then invalidates
					// the grid so it repaints with the custom drawing again.
					this.FUpdateCheckList = false;
					this.CompanyMvEndless.Invalidate();
				}
			}
		}
		
		/// <summary>
		/// Evaluates the current row again after the Yes box is clicked and shows its answer at
		/// font size 8. The disabled result is ignored here; only AnswerStr is used.
		/// </summary>
		public void YesMvCheckBoxClick(object Sender) {
			string AnswerStr = null;
			bool Disabled = this.IsDisabledRow(this.CompanyMvEndless.Row, ref AnswerStr);
			ControlUtilsUnit.TCtrlUtils.SetRichEditFromHtml(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, this.AnswerRichEdit, 8, AnswerStr);
		}
		
		/// <summary>
		/// Custom painter for the checklist grid. Returning true lets the grid draw the cell
		/// itself; false means the cell was painted here. During a reload it returns true without
		/// doing anything.
		/// </summary>
		public bool CompanyMvEndlessSpecialDrawCellEvent(object Sender, int ACol, int ARow, Elrevia.Vcl.TRect ARect, Elrevia.Vcl.TGridDrawState AState) {
			Elrevia.Vcl.TCanvas ThisCanvas = null;
			bool BasicDraw = true;
			Elrevia.Vcl.TColor TempColor = default(Elrevia.Vcl.TColor);
			bool Disabled;
			string AnswerStr = null;
			if (!this.FUpdateCheckList) {
				// Each painted cell evaluates its own row and loads that row's answer into the
				// rich edit for the form type: CKAnswerRichEdit for customer knowledge,
				// AnswerRichEdit for every other type.
				if (this.FFormData is MvCompanyDescriptionUnit.TCustomerKnowledgeDescriptionModel) {
					Disabled = this.IsDisabledRow(ARow, ref AnswerStr);
					ControlUtilsUnit.TCtrlUtils.SetRichEditFromHtml(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, this.CKAnswerRichEdit, 8, AnswerStr);
				} else {
					Disabled = this.IsDisabledRow(ARow, ref AnswerStr);
					ControlUtilsUnit.TCtrlUtils.SetRichEditFromHtml(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, this.AnswerRichEdit, 8, AnswerStr);
				}
				string GridCellStrValue = null;
				// Column 0 is always painted here in the disabled colour. It shows the row number
				// when the caption is not blank after trimming and stays empty otherwise; row 3
				// with a caption draws "3".
				if (ACol == 0) {
					ThisCanvas = (Sender as MvEndlessControlUnit.TMvEndless).Canvas;
					// The brush colour is saved and put back after painting, so the grid's own
					// colour is unchanged for the next cell.
					TempColor = ThisCanvas.Brush.Color;
					ThisCanvas.Brush.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
					// GetGridCellStrValue takes the grid row ARow directly, the same index the
					// grid passes to this painter.
					GridCellStrValue = MvUtilsUnit.TMvUtil.GetGridCellStrValue((MvModelUnit.TGridMd)(this.DescriptionModelView.GetModel("checklist")), "caption", ARow);
					if (!string.IsNullOrEmpty(Elrevia.Vcl.Units.SysUtils.Trim(GridCellStrValue))) {
						MvEndlessControlUnit.TMvEndless.CalcOrDrawText(MvEndlessControlUnit.TMvEndless.TypeInfoForTMvEndless.Instance, false, ThisCanvas, ARect, Elrevia.Vcl.Units.SysUtils.IntToStr(ARow), Elrevia.Vcl.TAlignment.taLeftJustify, true, false);
					} else {
						MvEndlessControlUnit.TMvEndless.CalcOrDrawText(MvEndlessControlUnit.TMvEndless.TypeInfoForTMvEndless.Instance, false, ThisCanvas, ARect, "", Elrevia.Vcl.TAlignment.taLeftJustify, true, false);
					}
					ThisCanvas.Brush.Color = TempColor;
					BasicDraw = false;
				} else {
					// Columns other than 0 are painted here only for disabled rows; enabled rows
					// return true and are drawn normally.
					if (Disabled) {
						ThisCanvas = (Sender as MvEndlessControlUnit.TMvEndless).Canvas;
						TempColor = ThisCanvas.Brush.Color;
						ThisCanvas.Brush.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
						// In a disabled row, column 1 shows the caption and the row's answer cell
						// in the model is set to an empty string on every paint; the remaining
						// columns are only filled with the disabled colour.
						if (ACol == 1) {
							GridCellStrValue = MvUtilsUnit.TMvUtil.GetGridCellStrValue((MvModelUnit.TGridMd)(this.DescriptionModelView.GetModel("checklist")), "caption", ARow);
							MvUtilsUnit.TMvUtil.SetGridCell((MvModelUnit.TGridMd)(this.DescriptionModelView.GetModel("checklist")), "answer", ARow, "");
							MvEndlessControlUnit.TMvEndless.CalcOrDrawText(MvEndlessControlUnit.TMvEndless.TypeInfoForTMvEndless.Instance, false, ThisCanvas, ARect, GridCellStrValue, Elrevia.Vcl.TAlignment.taLeftJustify, true, false);
							ThisCanvas.Font.Style = default(Elrevia.Vcl.TFontStyles);
						} else {
							ThisCanvas.FillRect(ARect);
						}
						ThisCanvas.Brush.Color = TempColor;
						BasicDraw = false;
					}
				}
			}
			return BasicDraw;
		}
		
		/// <summary>
		/// Blocks selection of disabled rows by setting CanSelect to false, shows the row's answer
		/// and invalidates the grid so its colouring is redrawn.
		/// </summary>
		public void CompanyMvEndlessSelectCell(object Sender, int ACol, int ARow, ref bool CanSelect) {
			bool Disabled = false;
			string AnswerStr = null;
			Disabled = this.IsDisabledRow(ARow, ref AnswerStr);
			ControlUtilsUnit.TCtrlUtils.SetRichEditFromHtml(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, this.AnswerRichEdit, 8, AnswerStr);
			CanSelect = !Disabled;
			this.CompanyMvEndless.Invalidate();
		}
		
		/// <summary>
		/// Swaps between the free-text memo and the checklist frame, then sets GridPanel row 2 to
		/// the height of whichever is shown, with 10 pixels added for the memo. A memo 120 high
		/// makes the row 130. Init calls this with a null Sender to apply the stored checkbox
		/// state.
		/// </summary>
		public void UseEvaluationCheckListMvCheckBoxClick(object Sender) {
			this.EvaluationMvMemo.Visible = !this.UseEvaluationCheckListMvCheckBox.Checked;
			if (this.FEvaluationCheckList != null) {
				this.FEvaluationCheckList.Visible = this.UseEvaluationCheckListMvCheckBox.Checked;
			}
			this.GridPanel.RowCollection.get_Items(2).Value = Elrevia.Vcl.Units.Math.IfThen(this.EvaluationMvMemo.Visible, this.EvaluationMvMemo.Height + 10, this.FEvaluationCheckList.Height);
		}
		
		/// <summary>
		/// Same swap as the evaluation handler, for the observation memo and checklist in GridPanel
		/// row 4.
		/// </summary>
		public void UseObservationCheckListMvCheckBoxClick(object Sender) {
			this.ObservationMvMemo.Visible = !this.UseObservationCheckListMvCheckBox.Checked;
			if (this.FObservationCheckList != null) {
				this.FObservationCheckList.Visible = this.UseObservationCheckListMvCheckBox.Checked;
			}
			this.GridPanel.RowCollection.get_Items(4).Value = Elrevia.Vcl.Units.Math.IfThen(this.ObservationMvMemo.Visible, this.ObservationMvMemo.Height + 10, this.FObservationCheckList.Height);
		}
		
		/// <summary>
		/// Opens the post connection dialog for the selected inherent-risk row. Grid rows start at
		/// 1 and model rows at 0, so grid row 3 reads model row 2.
		/// </summary>
		public void ConnectedPostsButtonClick(object Sender) {
			MvModelUnit.TGridMd GridMd = (MvModelUnit.TGridMd)(this.DescriptionModelView.GetModel(this.InherentRiskWithSRMvEndless.Address));
			if (GridMd != null) {
				int Row = this.InherentRiskWithSRMvEndless.Row - 1;
				if (GridMd.RowCount() >= Row) {
					MvModelUnit.TColMd ColMd = (MvModelUnit.TColMd)(GridMd.FindModel("postconnectionlist-str", false));
					MvModelUnit.TStrMd Md = (MvModelUnit.TStrMd)(ColMd.get_Value(Row));
					string Value = Md.Value;
					bool OpenAccountClaim = false;
					// When the dialog confirms, the returned list is stored with a space after
					// each comma, so "1000,2000" becomes "1000, 2000", and the connected posts are
					// then raised to high materiality.
					if (PostConnectionsFormUnit.TPostConnectionsForm.ShowPostConnections(PostConnectionsFormUnit.TPostConnectionsForm.PostConnectionsFormFactory.Instance, this.FAppStorageUnit, ref Value, ref OpenAccountClaim)) {
						Md.Value = Elrevia.Vcl.Units.StrUtils.ReplaceStr(Value, ",", ", ");
						this.UpdateMaterialityOnPost();
						// When the dialog asks to open the account claim, only the text before the
						// first comma is queued with the command. Pos is one-based, so for
						// "1000,2000" it returns 5 and Substring(0, 4) yields "1000".
						if (OpenAccountClaim) {
							if (Elrevia.Delphi.Units.System.Pos(",", Value) > 0) {
								Value = Value.Substring(0, Elrevia.Delphi.Units.System.Pos(",", Value) - 1);
							}
							AuditAppUnit.Units.AuditAppUnit.AuditApp.EnqueueCommand("AuditStepViewCommand", Value);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Rescales the frame by the ratio M/D; 144/96 gives 1.5. Rich edit contents are saved as
		/// RTF before base scaling and loaded back afterwards, and the gap between CompanyMvEndless
		/// and AnswerRichEdit is measured before scaling so it can be scaled by the same ratio.
		/// </summary>
		protected internal override void ChangeScale(int M, int D) {
			this.FScaleRatio = M / (double)(D);
			int I = 0;
			Elrevia.Vcl.TStream AnswerRichEditStream = ScaleUtilsUnit.TScaleUtils.SaveTempRtf(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, this.AnswerRichEdit);
			Elrevia.Vcl.TStream EvaluationRichEditStream = ScaleUtilsUnit.TScaleUtils.SaveTempRtf(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, this.Evaluation_RichEdit);
			int DefaultSpace = this.AnswerRichEdit.Left - (this.CompanyMvEndless.Left + this.CompanyMvEndless.Width);
			base.ChangeScale(M, D);
			Elrevia.Vcl.TRowCollection Rows = this.GridPanel.RowCollection;
			// Each GridPanel row value is multiplied by the ratio and rounded with Math.Round,
			// whose default rounds halves to even; a row of 200 becomes 300 at 1.5. The checked
			// cast throws if the result does not fit.
			for (I = 0; I < this.GridPanel.RowCollection.Count; I++) {
				Rows.get_Items(I).Value = checked((long)System.Math.Round(FScaleRatio * Rows.get_Items(I).Value));
			}
			// The saved streams are loaded back into the same two rich edits and then released by
			// the helper.
			ScaleUtilsUnit.TScaleUtils.LoadTempRtfAndFreeStream(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, this.AnswerRichEdit, AnswerRichEditStream);
			ScaleUtilsUnit.TScaleUtils.LoadTempRtfAndFreeStream(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, this.Evaluation_RichEdit, EvaluationRichEditStream);
			// Grid widths are refitted only for the form type on show. The checklist grid gets the
			// width up to AnswerRichEdit minus a gap of at least 4 scaled pixels: with ratio 1.5,
			// an old gap of 6, AnswerRichEdit.Left 600 and CompanyMvEndless.Left 12, the gap is
			// max(6, 9) = 9 and the width 579.
			if (this.FFormData is MvCompanyDescriptionUnit.TInformationSystemCompanyDescriptionModel) {
				ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, this.ApplicationMvEndless, this.OperatingSystemMVMemo.Width, 0);
				int NewWidth = (int)(this.AnswerRichEdit.Left - checked(System.Math.Max((long)System.Math.Round(4 * FScaleRatio), (long)System.Math.Round(FScaleRatio * DefaultSpace))) - this.CompanyMvEndless.Left);
				ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, this.CompanyMvEndless, NewWidth, 1);
				ScaleUtilsUnit.TScaleUtils.ScaleImageAutoTransparent(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, this.UpdateQuestionsSpeedButton);
			}
			if (this.FFormData is MvCompanyDescriptionUnit.TCustomerKnowledgeDescriptionModel) {
				ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, this.ApplicationMvEndless, this.OperatingSystemMVMemo.Width, 0);
				int NewWidth = (int)(this.AnswerRichEdit.Left - checked(System.Math.Max((long)System.Math.Round(4 * FScaleRatio), (long)System.Math.Round(FScaleRatio * DefaultSpace))) - this.CompanyMvEndless.Left);
				ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, this.CompanyMvEndless, NewWidth, 1);
				ScaleUtilsUnit.TScaleUtils.ScaleImageAutoTransparent(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, this.UpdateQuestionsSpeedButton);
			}
			// The three grids of the error page follow the width of SmallCompanyMemo.
			if (this.FFormData is MvCompanyDescriptionUnit.TInregularityAndErrorsCompanyDescriptionModel) {
				ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, this.FinancialReportErrorsMvEndless, this.SmallCompanyMemo.Width, 0);
				ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, this.OwnerErrorsMvEndless, this.SmallCompanyMemo.Width, 0);
				ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, this.InherentRiskWithSRMvEndless, this.SmallCompanyMemo.Width, 0);
			}
			// The checklist frames exist only for this form type, because Init frees them for all
			// others.
			if (this.FFormData is MvCompanyDescriptionUnit.TItEnvironmentCompanyDescriptionModel) {
				ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, this.FEvaluationCheckList.ChecklistMvEndless, this.EvaluationMvMemo.Width, 0);
				ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, this.FObservationCheckList.ChecklistMvEndless, this.ObservationMvMemo.Width, 0);
			}
			// Control_MvEndless is refitted for every form type.
			ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, this.Control_MvEndless, this.SmallCompanyMemo.Width, 0);
		}
		
		/// <summary>
		/// Frees the application events object before the base destructor runs; Disposed_ makes any
		/// later call do nothing.
		/// </summary>
		public override void Destroy() {
			if (!Disposed_) {
				object Events = this.ApplicationEvents;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Events);
				this.ApplicationEvents = Events as CSharpApplicationEventsUnit.TCSharpApplicationEvents;
				base.Destroy();
				Disposed_ = true;
			}
		}
		
		public void DoneGui() {
		}
		
		/// <summary>
		/// Called before an application row is deleted. The grid row is turned into a model row by
		/// subtracting FixedRows, so with one fixed row, grid row 4 reads model row 3. Deletion is
		/// refused only when that row has non-blank connections and the user does not answer yes.
		/// </summary>
		public bool ApplicationMvEndlessDeleteEndlessRow(object Sender, int Row) {
			bool CanDelete = true;
			MvModelUnit.TGridMd ApplicationsGrid = (MvModelUnit.TGridMd)(this.FFormData.GetModelWithAddress("applications"));
			MvModelUnit.TColMd ConnectionsCol = (MvModelUnit.TColMd)(ApplicationsGrid.GetModelWithAddress("connections"));
			string Connections = ((MvModelUnit.TStrMd)(ConnectionsCol.get_Value(Row - this.ApplicationMvEndless.FixedRows))).Value;
			if (!string.IsNullOrEmpty(Elrevia.Vcl.Units.SysUtils.Trim(Connections)) && CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1418, "Du er ved at slette en applikation der refereres til fra processiderne. Hvis du sletter linjen fjernes applikationen fra processiderne. Er du sikker på at du vil fortsætte?", CYVEVIAMessagesUnit.TAskMsgBtn.abYesNo) != CYVEVIAMessagesUnit.TAskMsgResult.arYes) {
				CanDelete = false;
			}
			return CanDelete;
		}
		
		/// <summary>
		/// Both double-click handlers open the clicked rich edit in a modal editor; Sender is cast
		/// to a rich edit, so they suit only rich edit controls.
		/// </summary>
		public void AnswerRichEditDblClick(object Sender) {
			MvRichEditFormUnit.TMvRichEditForm.CreateModal(MvRichEditFormUnit.TMvRichEditForm.MvRichEditFormFactory.SpecialRiskText, ((Elrevia.Vcl.TRichEdit)(Sender)));
		}
		
		public void Evaluation_RichEditDblClick(object Sender) {
			MvRichEditFormUnit.TMvRichEditForm.CreateModal(MvRichEditFormUnit.TMvRichEditForm.MvRichEditFormFactory.SpecialRiskText, ((Elrevia.Vcl.TRichEdit)(Sender)));
		}
		
		/// <summary>
		/// Mirrors the checkbox into the IT-PROCESS tree item. Visibility is set by hand only when
		/// the documentation-based visibility differs from the box, so an item already in the
		/// wanted state is left alone.
		/// </summary>
		public void ItControlMvCheckBoxClick(object Sender) {
			MvNavigationTreeUnit.TItemMd ItemMd = ((AuditStorageUnit.TAuditStorageUnit)(this.FAppStorageUnit)).AuditManager.FindTreeItemMd(MvRoutineDescriptionUnit.TMvRoutineDescription_Model.MvRoutineDescriptionModelFactory.Instance, "IT-PROCESS");
			if (this.ItControlMvCheckBox.Checked) {
				if (!CountrySpecificBaseUnit.TBaseCountrySpecific.VisibleAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, ItemMd)) {
					ItemMd.SetVisibleManually(true);
				}
			} else {
				if (CountrySpecificBaseUnit.TBaseCountrySpecific.VisibleAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, ItemMd)) {
					ItemMd.SetVisibleManually(false);
				}
			}
		}
		
		/// <summary>
		/// Post connection dialog for the control grid. Unlike the inherent-risk handler, the value
		/// is stored exactly as returned, and the command is run through ExecuteCommand without a
		/// post argument instead of being queued.
		/// </summary>
		public void ConnectToPostButton2Click(object Sender) {
			MvModelUnit.TGridMd GridMd = (MvModelUnit.TGridMd)(this.DescriptionModelView.GetModel(this.Control_MvEndless.Address));
			if (GridMd != null) {
				int Row = this.Control_MvEndless.Row - 1;
				if (GridMd.RowCount() >= Row) {
					MvModelUnit.TColMd ColMd = (MvModelUnit.TColMd)(GridMd.FindModel("posts-edit", false));
					MvModelUnit.TStrMd Md = (MvModelUnit.TStrMd)(ColMd.get_Value(Row));
					string Value = Md.Value;
					bool OpenAccountClaim = false;
					if (PostConnectionsFormUnit.TPostConnectionsForm.ShowPostConnections(PostConnectionsFormUnit.TPostConnectionsForm.PostConnectionsFormFactory.Instance, this.FAppStorageUnit, ref Value, ref OpenAccountClaim)) {
						Md.Value = Value;
						if (OpenAccountClaim) {
							AuditAppUnit.Units.AuditAppUnit.AuditApp.ExecuteCommand("AuditStepViewCommand");
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Edits the account claims of the selected inherent-risk row. The dialog gets the first
		/// post of the same row's posts-edit cell; GetGridCellStrValue takes the grid row, hence
		/// Row + 1, while get_Value takes the model row.
		/// </summary>
		public void ConnectedAccountClaim_StrMvEditDblClick(object Sender) {
			MvModelUnit.TGridMd GridMd = (MvModelUnit.TGridMd)(this.DescriptionModelView.GetModel(this.InherentRiskWithSRMvEndless.Address));
			if (GridMd != null) {
				int Row = this.InherentRiskWithSRMvEndless.Row - 1;
				if (GridMd.RowCount() >= Row) {
					MvModelUnit.TColMd ColMd = (MvModelUnit.TColMd)(GridMd.FindModel("accountclaims-edit", false));
					MvModelUnit.TStrMd Md = (MvModelUnit.TStrMd)(ColMd.get_Value(Row));
					string Value = Md.Value;
					string PostsValue = MvUtilsUnit.TMvUtil.GetGridCellStrValue(GridMd, "posts-edit", Row + 1);
					// The value is written back only when the dialog reports success; otherwise
					// the model keeps its old text.
					if (AccountClaimConnectionFormUnit.TAccountClaimConnectionsForm.ShowAccountClaimConnections(AccountClaimConnectionFormUnit.TAccountClaimConnectionsForm.AccountClaimConnectionsFormFactory.Instance, this.FAppStorageUnit, ref Value, this.CurrentRow_FirstPost(PostsValue))) {
						Md.Value = Value;
					}
				}
			}
		}
		
		/// <summary>
		/// The same account claim edit, for the selected row of the control grid and its posts-edit
		/// column.
		/// </summary>
		public void AccountClaimBitBtnClick(object Sender) {
			MvModelUnit.TGridMd GridMd = (MvModelUnit.TGridMd)(this.DescriptionModelView.GetModel(this.Control_MvEndless.Address));
			if (GridMd != null) {
				int Row = this.Control_MvEndless.Row - 1;
				if (GridMd.RowCount() >= Row) {
					MvModelUnit.TColMd ColMd = (MvModelUnit.TColMd)(GridMd.FindModel("accountclaims-edit", false));
					MvModelUnit.TStrMd Md = (MvModelUnit.TStrMd)(ColMd.get_Value(Row));
					string Value = Md.Value;
					string PostsValue = MvUtilsUnit.TMvUtil.GetGridCellStrValue(GridMd, "posts-edit", Row + 1);
					if (AccountClaimConnectionFormUnit.TAccountClaimConnectionsForm.ShowAccountClaimConnections(AccountClaimConnectionFormUnit.TAccountClaimConnectionsForm.AccountClaimConnectionsFormFactory.Instance, this.FAppStorageUnit, ref Value, this.CurrentRow_FirstPost(PostsValue))) {
						Md.Value = Value;
					}
				}
			}
		}
		
		/// <summary>
		/// Convert from "ModelText" to what is displayed in the UI
		/// </summary>
		public string ConnectedAccountClaim_StrMvEditConvertMdTextToUiText(string ModelText) {
			// The model keeps the full connection text; the UI shows the short comma list that the
			// connections object builds from it with the storage unit.
			string Result = null;
			AccountClaimConnectionUnit.IAccountClaimConnections AccountClaimConnection = new AccountClaimConnectionUnit.TAccountClaimConnections(this.FAppStorageUnit, ModelText);
			Result = AccountClaimConnection.MakeShortValueCommaList();
			return Result;
		}
		
		/// <summary>
		/// Uses the accountclaimconnection-str and postconnectionlist-str columns of the
		/// inherent-risk grid instead of the -edit columns used by the double-click handler.
		/// </summary>
		public void ConnectAccountClaimButtonClick(object Sender) {
			MvModelUnit.TGridMd GridMd = (MvModelUnit.TGridMd)(this.DescriptionModelView.GetModel(this.InherentRiskWithSRMvEndless.Address));
			if (GridMd != null) {
				int Row = this.InherentRiskWithSRMvEndless.Row - 1;
				if (GridMd.RowCount() >= Row) {
					MvModelUnit.TColMd ColMd = (MvModelUnit.TColMd)(GridMd.FindModel("accountclaimconnection-str", false));
					MvModelUnit.TStrMd Md = (MvModelUnit.TStrMd)(ColMd.get_Value(Row));
					string Value = Md.Value;
					string PostsValue = MvUtilsUnit.TMvUtil.GetGridCellStrValue(GridMd, "postconnectionlist-str", Row + 1);
					if (AccountClaimConnectionFormUnit.TAccountClaimConnectionsForm.ShowAccountClaimConnections(AccountClaimConnectionFormUnit.TAccountClaimConnectionsForm.AccountClaimConnectionsFormFactory.Instance, this.FAppStorageUnit, ref Value, this.CurrentRow_FirstPost(PostsValue))) {
						Md.Value = Value;
					}
				}
			}
		}
		
		/// <summary>
		/// Queues the audit step command for the first post of the selected inherent-risk row. The
		/// command is queued even when no grid is found, with an empty string as its argument.
		/// </summary>
		public void ConnectToSomethingButtonClick(object Sender) {
			MvModelUnit.TGridMd GridMd = null;
			int Row = 0;
			MvModelUnit.TColMd ColMd = null;
			MvModelUnit.TStrMd Md = null;
			string Value = "";
			GridMd = (MvModelUnit.TGridMd)(this.DescriptionModelView.GetModel(this.InherentRiskWithSRMvEndless.Address));
			if (GridMd != null) {
				Row = this.InherentRiskWithSRMvEndless.Row - 1;
				if (GridMd.RowCount() >= Row) {
					ColMd = (MvModelUnit.TColMd)(GridMd.FindModel("postconnectionlist-str", false));
					Md = (MvModelUnit.TStrMd)(ColMd.get_Value(Row));
					Value = Md.Value;
					// Keeps the text before the first comma; "1000,2000" gives "1000", and a value
					// without a comma is used whole.
					if (Elrevia.Delphi.Units.System.Pos(",", Value) > 0) {
						Value = Value.Substring(0, Elrevia.Delphi.Units.System.Pos(",", Value) - 1);
					}
				}
			}
			AuditAppUnit.Units.AuditAppUnit.AuditApp.EnqueueCommand("AuditStepViewCommand", Value);
		}
		
		/// <summary>
		/// Customer-knowledge counterpart of CompanyMvEndlessSelectCell, writing the answer to
		/// CKAnswerRichEdit.
		/// </summary>
		public void CustomerKnowledgeMvEndlessSelectCell(object Sender, int ACol, int ARow, ref bool CanSelect) {
			bool Disabled = false;
			string AnswerStr = null;
			Disabled = this.IsDisabledRow(ARow, ref AnswerStr);
			ControlUtilsUnit.TCtrlUtils.SetRichEditFromHtml(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, this.CKAnswerRichEdit, 8, AnswerStr);
			CanSelect = !Disabled;
			this.CustomerKnowledgeMvEndless.Invalidate();
		}
		
		/// <summary>
		/// The same reload as UpdateQuestionsSpeedButtonClick for the customer knowledge list. The
		/// grid row is moved to 0 before the flag is set and the rows are deleted, and focus goes
		/// to MvMemo12 afterwards.
		/// </summary>
		public void UpdateQuestionsSpeedButton2Click(object Sender) {
			string Msg = "Er du sikker på, at du vil opdatere til seneste version af kundekendskabslisten, samt slette alle noteringer m.v.?";
			Elrevia.Vcl.TMsgDlgType DlgType = Elrevia.Vcl.TMsgDlgType.mtInformation;
			MvModelUnit.TGridMd Grid = null;
			Elrevia.Vcl.TMsgDlgBtn[] Buttons = new Elrevia.Vcl.TMsgDlgBtn[2] {Elrevia.Vcl.TMsgDlgBtn.mbYes, Elrevia.Vcl.TMsgDlgBtn.mbNo};
			if (AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(Msg, DlgType, Buttons, 0) == 6) {
				this.CustomerKnowledgeMvEndless.Row = 0;
				this.FUpdateCheckList = true;
				try {
					Grid = (MvModelUnit.TGridMd)(this.DescriptionModelView.GetModel("checklist"));
					if (Grid != null) {
						Grid.DeleteAllRows();
					}
					MvCheckListUnit.TMvCheckListModel.LoadTemplateFile(MvCheckListUnit.TMvCheckListModel.MvCheckListModelFactory.Instance, this.FFormData.Id + ".xcl", this.FFormData, null);
					this.MvMemo12.SetFocus();
				}
				finally {
					this.FUpdateCheckList = false;
					this.CustomerKnowledgeMvEndless.Invalidate();
				}
			}
		}
		
		/// <summary>
		/// Setting TempClick makes the next IsDisabledRow call ask the model again even though the
		/// row has not changed.
		/// </summary>
		public void YesMvCheckBox2Click(object Sender) {
			string AnswerStr = null;
			bool Disabled = false;
			this.TempClick = true;
			Disabled = this.IsDisabledRow(this.CustomerKnowledgeMvEndless.Row, ref AnswerStr);
			ControlUtilsUnit.TCtrlUtils.SetRichEditFromHtml(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, this.CKAnswerRichEdit, 8, AnswerStr);
		}
		
		/// <summary>
		/// Returns the first entry of a comma list, or an empty string for null, empty or
		/// entry-less input; "P1,P2" gives "P1".
		/// </summary>
		public string CurrentRow_FirstPost(string Value) {
			string Result = null;
			Elrevia.Vcl.TStringList PostsStrings = new Elrevia.Vcl.TStringList();
			Result = "";
			if (!string.IsNullOrEmpty(Value)) {
				PostsStrings.CommaText = Value;
				if (PostsStrings.Count > 0) {
					Result = PostsStrings.get_Strings(0);
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Finds this form in the previous year's data at /root/years[1]/ by form Id and appends
		/// the string stored at aAddress to the memo. Nothing happens when that year, the address
		/// or its text is missing or empty. The model found at the address is cast to a string
		/// model.
		/// </summary>
		internal void GetLastYearMemoText(MvModelViewControlsUnit.TMvMemo aMemo, string aAddress) {
			MvModelUnit.ModelNode LastYearModel = null;
			MvModelUnit.ModelNode Md;
			string S;
			LastYearModel = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetCompanyDescriptionModel(this.FAppStorageUnit, "/root/years[1]/", this.FFormData.Id);
			if (LastYearModel != null) {
				Md = LastYearModel.GetModelWithAddress(aAddress);
				if (Md != null) {
					S = ((MvModelUnit.TStrMd)(Md)).Value;
				} else {
					S = "";
				}
				if (!string.IsNullOrEmpty(S)) {
					aMemo.SetFocus();
					// AddTextToMemoText combines the existing memo text with last year's text, so
					// what the user already typed is passed along rather than dropped.
					aMemo.Text = AuditBasicUnit.TAuditBasic.AddTextToMemoText(aMemo.Text, S);
				}
			}
		}
		
		internal void RiskDialogClosed(object Sender) {
		}
		
		/// <summary>
		/// Lays the frame out for the runtime type of FFormData and needs the storage unit, form
		/// model and child frames from InitGui. The type checks are separate ifs, so a model
		/// matching several types ends on the page of the last match.
		/// </summary>
		internal void Init() {
			this.FLastIndex = -1;
			MvNavigationTreeUnit.TItemMd ITItemMd = null;
			MvEndlessControlUnit.TMvEndless Endless = null;
			// The storage unit is cast to the audit storage type, whose model manager and access
			// manager are used below.
			AuditStorageUnit.TAuditStorageUnit AuditStorage = (AuditStorageUnit.TAuditStorageUnit)(this.FAppStorageUnit);
			this.MultCompanyPanel.Visible = false;
			this.DescriptionModelView.ModelManager = AuditStorage.ModelManager;
			this.DescriptionModelView.BaseAddress = this.FFormData.GetCompanyDescriptionModel().GetAddress().GetAsString();
			// TopPanel_Frame.Init returns the height it needs, which becomes the top panel's
			// height.
			this.MainTopPanel.Height = this.TopPanel_Frame.Init(this.FAppStorageUnit, this.DescriptionModelView.GetModel(""), true);
			this.TopPanel_Frame.Align = Elrevia.Vcl.TAlign.alClient;
			// The risk panel stays visible either way: it is 63 high and enabled when used, and
			// shrunk to 1 pixel and disabled when not.
			if (MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.UseRiskPanel(this.FFormData.Id)) {
				this.RiskPanel.Visible = true;
				this.RiskPanelFrame.Init(this.FAppStorageUnit, this, this.DescriptionModelView);
				this.RiskPanel.Height = 63;
				this.RiskPanel.Enabled = true;
			} else {
				this.RiskPanel.Visible = true;
				this.RiskPanel.Height = 1;
				this.RiskPanel.Enabled = false;
			}
			this.RiskPanelFrame.Align = Elrevia.Vcl.TAlign.alClient;
			// The form checklist panel is shown and initialised only for the summary form.
			this.FormCheckList_Panel.Visible = (this.FFormData is MvCompanyDescriptionUnit.TSummaryCompanyDescriptionModel);
			if (this.FormCheckList_Panel.Visible) {
				this.FormCheckList_Frame.Init(this.FAppStorageUnit, this.FFormData.ItemMd);
			}
			// The description memo panel is 180 high when the model has a descriptiontext-memo
			// entry and collapsed to 1 pixel otherwise.
			if (this.DescriptionModelView.GetModel("descriptiontext-memo") != null) {
				this.DescriptionMemo_Panel.Enabled = true;
				this.DescriptionMemo_Panel.Height = 180;
			} else {
				this.DescriptionMemo_Panel.Enabled = false;
				this.DescriptionMemo_Panel.Height = 1;
			}
			// IT system form: the complexity panel sits on top of the bottom panel and both
			// MultCompanyPanel and the tab sheet are sized to hold the two. The three grids get
			// scheme colours, and the answer rich edit becomes read-only and is skipped by Tab.
			if (this.FFormData is MvCompanyDescriptionUnit.TInformationSystemCompanyDescriptionModel) {
				this.PageControl.ActivePage = this.ITPanel_TabSheet;
				this.MultCompanyPanel.Visible = true;
				this.ItEnvironmentsComplexity_Panel.Align = Elrevia.Vcl.TAlign.alTop;
				this.Bottom_ITPanel.Align = Elrevia.Vcl.TAlign.alBottom;
				this.MultCompanyPanel.Height = this.Bottom_ITPanel.Height + this.ItEnvironmentsComplexity_Panel.Height;
				this.ITPanel_TabSheet.Height = this.Bottom_ITPanel.Height + this.ItEnvironmentsComplexity_Panel.Height;
				Endless = this.CompanyMvEndless;
				Endless.Color = ColorStyleUnit.TColorStyle.GetMainEndlessColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				Endless.ColorActiveCell = ColorStyleUnit.TColorStyle.GetEndlessActiveCellColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				Endless.ColorActiveRow = ColorStyleUnit.TColorStyle.GetEndlessActiveRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				Endless.ColorEvenRow = ColorStyleUnit.TColorStyle.GetEndlessEvenRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				Endless.ColorOddRow = ColorStyleUnit.TColorStyle.GetEndlessOddRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				Endless.FixedColor = ColorStyleUnit.TColorStyle.GetEndlessFixedColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				Endless.DefaultRowHeight = 18;
				Endless = this.ApplicationMvEndless;
				Endless.Color = ColorStyleUnit.TColorStyle.GetMainEndlessColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				Endless.ColorActiveCell = ColorStyleUnit.TColorStyle.GetEndlessActiveCellColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				Endless.ColorActiveRow = ColorStyleUnit.TColorStyle.GetEndlessActiveRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				Endless.ColorEvenRow = ColorStyleUnit.TColorStyle.GetEndlessEvenRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				Endless.ColorOddRow = ColorStyleUnit.TColorStyle.GetEndlessOddRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				Endless.FixedColor = ColorStyleUnit.TColorStyle.GetEndlessFixedColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				Endless.DefaultRowHeight = 18;
				ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, this.ApplicationMvEndless, this.OperatingSystemMVMemo.Width, 0);
				Endless = this.Control_MvEndless;
				Endless.Color = ColorStyleUnit.TColorStyle.GetMainEndlessColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				Endless.ColorActiveCell = ColorStyleUnit.TColorStyle.GetEndlessActiveCellColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				Endless.ColorActiveRow = ColorStyleUnit.TColorStyle.GetEndlessActiveRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				Endless.ColorEvenRow = ColorStyleUnit.TColorStyle.GetEndlessEvenRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				Endless.ColorOddRow = ColorStyleUnit.TColorStyle.GetEndlessOddRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				Endless.FixedColor = ColorStyleUnit.TColorStyle.GetEndlessFixedColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				this.AnswerRichEdit.ReadOnly = true;
				this.AnswerRichEdit.TabStop = false;
				this.AnswerRichEdit.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				// Row 1 is selected before the grid is reconnected to its view.
				this.CompanyMvEndless.Row = 1;
				this.CompanyMvEndless.ReconnectToView(null);
			}
			if (this.FFormData is MvCompanyDescriptionUnit.TCustomerKnowledgeDescriptionModel) {
				this.PageControl.ActivePage = this.CustomerKnowledge_TabSheet;
				this.MultCompanyPanel.Visible = true;
				this.CustomerKnowledgeComplexity_Panel.Align = Elrevia.Vcl.TAlign.alTop;
				this.Bottom_CustomerKnowledgePanel.Align = Elrevia.Vcl.TAlign.alBottom;
				this.MultCompanyPanel.Height = this.Bottom_ITPanel.Height + this.ItEnvironmentsComplexity_Panel.Height;
				this.CustomerKnowledge_TabSheet.Height = this.Bottom_ITPanel.Height + this.ItEnvironmentsComplexity_Panel.Height;
				Endless = this.CustomerKnowledgeMvEndless;
				Endless.Color = ColorStyleUnit.TColorStyle.GetMainEndlessColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				Endless.ColorActiveCell = ColorStyleUnit.TColorStyle.GetEndlessActiveCellColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				Endless.ColorActiveRow = ColorStyleUnit.TColorStyle.GetEndlessActiveRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				Endless.ColorEvenRow = ColorStyleUnit.TColorStyle.GetEndlessEvenRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				Endless.ColorOddRow = ColorStyleUnit.TColorStyle.GetEndlessOddRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				Endless.FixedColor = ColorStyleUnit.TColorStyle.GetEndlessFixedColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				Endless.DefaultRowHeight = 18;
				this.CKAnswerRichEdit.ReadOnly = true;
				this.CKAnswerRichEdit.TabStop = false;
				this.CKAnswerRichEdit.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				this.CustomerKnowledgeMvEndless.Row = 1;
				this.CustomerKnowledgeMvEndless.ReconnectToView(null);
			}
			if (this.FFormData is MvCompanyDescriptionUnit.TInregularityAndErrorsCompanyDescriptionModel) {
				// Error page: MultCompanyPanel takes Panel3's height and the three grids follow
				// SmallCompanyMemo's width.
				this.PageControl.ActivePage = this.ErrorPanel_TabSheet;
				this.MultCompanyPanel.Height = this.Panel3.Height;
				this.MultCompanyPanel.Visible = true;
				ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, this.FinancialReportErrorsMvEndless, this.SmallCompanyMemo.Width, 0);
				ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, this.OwnerErrorsMvEndless, this.SmallCompanyMemo.Width, 0);
				ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, this.InherentRiskWithSRMvEndless, this.SmallCompanyMemo.Width, 0);
				// Lays the three connection buttons side by side: the account claim button at 415
				// and the next at 560, both 145 wide, so the overlap term is 0 and the posts
				// button ends just left of the account claim button. A posts button 100 wide lands
				// at 315.
				this.ConnectAccountClaimButton.Left = 415;
				this.ConnectAccountClaimButton.Width = 145;
				this.ConnectToSomethingButton.Left = 415 + 145;
				this.ConnectToSomethingButton.Width = 145;
				this.ConnectedPostsButton.Left = this.ConnectAccountClaimButton.Left - this.ConnectedPostsButton.Width - ((this.ConnectAccountClaimButton.Left + this.ConnectAccountClaimButton.Width) - this.ConnectToSomethingButton.Left);
			}
			if (this.FFormData is MvCompanyDescriptionUnit.TBookkeepingPrinciplesCompanyDescriptionModel) {
				this.PageControl.ActivePage = this.Bookkeeping_Text_TabSheet;
				this.MultCompanyPanel.Height = this.Bookkeeping_TextPanel.Height;
				this.MultCompanyPanel.Visible = true;
			}
			if (this.FFormData is MvCompanyDescriptionUnit.TItEnvironmentCompanyDescriptionModel) {
				this.PageControl.ActivePage = this.Evaluation_TabSheet;
				this.MultCompanyPanel.Height = this.EvaluationPanel.Height;
				this.MultCompanyPanel.Visible = true;
				// Fills the evaluation rich edit with the control risks of the forms in
				// group-sorted order, at FFontSizeEvaluation, then gives it the disabled colour.
				RiskFrameUnit.TRisk_Frame.GetRisksByRiskTypeStrList(this.FAppStorageUnit, ReTypes.TRiskTypes.rtControlRisk, MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(this.FAppStorageUnit), "", true, "").FillControl(this.FAppStorageUnit, this.Evaluation_RichEdit, this.FFontSizeEvaluation, false, false, true, false, false);
				this.Evaluation_RichEdit.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				// Any earlier frames are freed before new ones are created, so calling Init again
				// does not leave two frames in a panel.
				object EvaluationFrame = this.FEvaluationCheckList;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref EvaluationFrame);
				this.FEvaluationCheckList = EvaluationFrame as GenericCheckListFrameUnit.TGenericCheckListFrame;
				this.FEvaluationCheckList = new GenericCheckListFrameUnit.TGenericCheckListFrame(this);
				this.FEvaluationCheckList.Align = Elrevia.Vcl.TAlign.alNone;
				this.FEvaluationCheckList.Name = "EvaluationCheckListFrame";
				this.FEvaluationCheckList.Parent = (this.Panel6);
				this.FEvaluationCheckList.Top = 0;
				this.FEvaluationCheckList.Left = 0;
				// Each frame starts at its memo's height and a fixed width of 810, and its grid is
				// fitted to the memo's width.
				this.FEvaluationCheckList.Height = this.EvaluationMvMemo.Height;
				this.FEvaluationCheckList.Width = 810;
				ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, this.FEvaluationCheckList.ChecklistMvEndless, this.EvaluationMvMemo.Width, 0);
				// Binds the frame to the evaluation-checklist address before the checkbox handler
				// decides whether the frame or the memo is shown.
				this.FEvaluationCheckList.Init(this.FAppStorageUnit, this.DescriptionModelView, false, "evaluation-checklist", false, "");
				this.UseEvaluationCheckListMvCheckBoxClick(null);
				object ObservationFrame = this.FObservationCheckList;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ObservationFrame);
				this.FObservationCheckList = ObservationFrame as GenericCheckListFrameUnit.TGenericCheckListFrame;
				this.FObservationCheckList = new GenericCheckListFrameUnit.TGenericCheckListFrame(this);
				this.FObservationCheckList.Align = Elrevia.Vcl.TAlign.alNone;
				this.FObservationCheckList.Name = "ObservationCheckListFrame";
				this.FObservationCheckList.Parent = (this.Panel8);
				this.FObservationCheckList.Top = 0;
				this.FObservationCheckList.Left = 0;
				this.FObservationCheckList.Height = this.ObservationMvMemo.Height;
				this.FObservationCheckList.Width = 810;
				ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, this.FObservationCheckList.ChecklistMvEndless, this.ObservationMvMemo.Width, 0);
				this.FObservationCheckList.Init(this.FAppStorageUnit, this.DescriptionModelView, false, "observation-checklist", false, "");
				this.UseObservationCheckListMvCheckBoxClick(null);
			} else {
				// For every other form type both frames are freed and left null, which the
				// checkbox handlers test for.
				object EvaluationFrame = this.FEvaluationCheckList;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref EvaluationFrame);
				this.FEvaluationCheckList = EvaluationFrame as GenericCheckListFrameUnit.TGenericCheckListFrame;
				object ObservationFrame = this.FObservationCheckList;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ObservationFrame);
				this.FObservationCheckList = ObservationFrame as GenericCheckListFrameUnit.TGenericCheckListFrame;
			}
			if (this.FFormData is MvCompanyDescriptionUnit.TBusinessDescriptionModel) {
				this.PageControl.ActivePage = this.Company_TabSheet;
				this.MultCompanyPanel.Height = this.CompanyPanel.Height;
				this.MultCompanyPanel.Visible = true;
			}
			if (this.FFormData is MvCompanyDescriptionUnit.TOwnerManagementDescriptionModel) {
				this.PageControl.ActivePage = this.OwnerManagement_TabSheet;
				this.MultCompanyPanel.Height = this.OwnerManagementPanel.Height;
				this.MultCompanyPanel.Visible = true;
			}
			// Puts a space after commas in every posts-edit value of the control grid, then fits
			// the grid's width to SmallCompanyMemo.
			MvModelUnit.TGridMd GridMd = (MvModelUnit.TGridMd)(this.DescriptionModelView.GetModel(this.Control_MvEndless.Address));
			if (GridMd != null) {
				MvModelUnit.TColMd ColMd = (MvModelUnit.TColMd)(GridMd.FindModel("posts-edit", false));
				FormatColumnValues(this, GridMd, ColMd, "posts-edit");
			}
			ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, this.Control_MvEndless, this.SmallCompanyMemo.Width, 0);
			// For a shared file, editing of the application list follows the lock check. When it
			// is not locked to one user, every row is painted in the disabled colour and the
			// IT-control box is disabled with it.
			if (AuditStorage.AuditManager.AccessManager.FileShared()) {
				this.ApplicationMvEndless.Enabled = MvCompanyDescriptionUnit.TItEnvironmentCompanyDescriptionModel.IsItSystemApplicationsListLocked(MvCompanyDescriptionUnit.TItEnvironmentCompanyDescriptionModel.CompanyDescriptionModelClass.Instance, this.FAppStorageUnit);
				this.ItControlMvCheckBox.Enabled = this.ApplicationMvEndless.Enabled;
				if (!this.ApplicationMvEndless.Enabled) {
					Endless = this.ApplicationMvEndless;
					Endless.ColorActiveCell = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
					Endless.ColorActiveRow = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
					Endless.ColorEvenRow = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
					Endless.ColorOddRow = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
					Endless.DefaultRowHeight = 18;
				}
			} else {
				this.ItControlMvCheckBox.Enabled = true;
			}
			// The IT-control box follows the IT-PROCESS item. A manual off, or no manual setting
			// with the item hidden, unchecks it; a manual on, or no manual setting with the item
			// visible, checks it. Any other state leaves the box as it was.
			ITItemMd = ((AuditStorageUnit.TAuditStorageUnit)(this.FAppStorageUnit)).AuditManager.FindTreeItemMd(MvRoutineDescriptionUnit.TMvRoutineDescription_Model.MvRoutineDescriptionModelFactory.Instance, "IT-PROCESS");
			if ((ITItemMd.ManuallyChecked == MvNavigationTreeUnit.TVisible.vsOff) || (((ITItemMd.ManuallyChecked == MvNavigationTreeUnit.TVisible.vsNotSet) && !(ITItemMd.GetVisible(this.FAppStorageUnit))))) {
				this.ItControlMvCheckBox.Checked = false;
			} else {
				if ((ITItemMd.ManuallyChecked == MvNavigationTreeUnit.TVisible.vsOn) || (((ITItemMd.ManuallyChecked == MvNavigationTreeUnit.TVisible.vsNotSet) && ITItemMd.GetVisible(this.FAppStorageUnit)))) {
					this.ItControlMvCheckBox.Checked = true;
				}
			}
			// The same window message is sent to the multi-company panel and to the bottom scroll
			// box once layout is done.
			Elrevia.Vcl.Units.Windows.SendMessage(this.MultCompanyPanel.Handle, (0x0115), new System.IntPtr(6), System.IntPtr.Zero);
			Elrevia.Vcl.Units.Windows.SendMessage(this.BottomScrollBox.Handle, (0x0115), new System.IntPtr(6), System.IntPtr.Zero);
		}
		
		/// <summary>
		/// Applies the colour scheme and the captions of the checkbox triples. For each of the 20
		/// triples SetCbCaption sets the captions, and the third box is shown only when
		/// GetShowThirdCBAddToModified returns true.
		/// </summary>
		internal void InitVisual() {
			this.MainTopPanel.Color = ColorStyleUnit.TColorStyle.GetTopPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			this.BottomScrollBox.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			this.DescriptionTextMvMemo.Color = ColorStyleUnit.TColorStyle.GetMemoColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			this.MultCompanyPanel.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			this.Panel3.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			this.EvaluationPanel.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			// InitEndless colours the three error page grids from the default scheme.
			ColorStyleUnit.TColorStyle.InitEndless(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme, this.FinancialReportErrorsMvEndless);
			ColorStyleUnit.TColorStyle.InitEndless(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme, this.OwnerErrorsMvEndless);
			ColorStyleUnit.TColorStyle.InitEndless(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme, this.InherentRiskWithSRMvEndless);
			CompDataUnit.TCompData.SetCbCaption(this.Print_to_PM_Conclusion_MvCheckBox, this.AddToLetterMvCheckBox, this.AddToModifiedMvCheckBox);
			this.AddToModifiedMvCheckBox.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
			CompDataUnit.TCompData.SetCbCaption(this.MvCheckBox17, this.MvCheckBox18, this.MvCheckBox59);
			this.MvCheckBox59.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
			CompDataUnit.TCompData.SetCbCaption(this.MvCheckBox36, this.MvCheckBox35, this.MvCheckBox58);
			this.MvCheckBox58.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
			CompDataUnit.TCompData.SetCbCaption(this.MvCheckBox4, this.MvCheckBox9, this.MvCheckBox57);
			this.MvCheckBox57.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
			CompDataUnit.TCompData.SetCbCaption(this.MvCheckBox21, this.MvCheckBox22, this.MvCheckBox56);
			this.MvCheckBox56.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
			CompDataUnit.TCompData.SetCbCaption(this.MvCheckBox23, this.MvCheckBox24, this.MvCheckBox55);
			this.MvCheckBox55.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
			CompDataUnit.TCompData.SetCbCaption(this.MvCheckBox25, this.MvCheckBox26, this.MvCheckBox54);
			this.MvCheckBox54.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
			CompDataUnit.TCompData.SetCbCaption(this.MvCheckBox27, this.MvCheckBox28, this.MvCheckBox53);
			this.MvCheckBox53.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
			CompDataUnit.TCompData.SetCbCaption(this.MvCheckBox29, this.MvCheckBox30, this.MvCheckBox52);
			this.MvCheckBox52.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
			CompDataUnit.TCompData.SetCbCaption(this.MvCheckBox31, this.MvCheckBox32, this.MvCheckBox51);
			this.MvCheckBox51.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
			CompDataUnit.TCompData.SetCbCaption(this.MvCheckBox33, this.MvCheckBox34, this.MvCheckBox50);
			this.MvCheckBox50.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
			CompDataUnit.TCompData.SetCbCaption(this.MvCheckBox8, this.MvCheckBox12, this.MvCheckBox49);
			this.MvCheckBox49.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
			CompDataUnit.TCompData.SetCbCaption(this.MvCheckBox6, this.MvCheckBox14, this.MvCheckBox48);
			this.MvCheckBox48.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
			CompDataUnit.TCompData.SetCbCaption(this.MvCheckBox7, this.MvCheckBox13, this.MvCheckBox47);
			this.MvCheckBox47.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
			CompDataUnit.TCompData.SetCbCaption(this.MvCheckBox1, this.MvCheckBox10, this.MvCheckBox45);
			this.MvCheckBox45.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
			CompDataUnit.TCompData.SetCbCaption(this.MvCheckBox2, this.MvCheckBox11, this.MvCheckBox46);
			this.MvCheckBox46.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
			CompDataUnit.TCompData.SetCbCaption(this.MvCheckBox5, this.MvCheckBox15, this.MvCheckBox43);
			this.MvCheckBox43.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
			CompDataUnit.TCompData.SetCbCaption(this.MvCheckBox3, this.MvCheckBox16, this.MvCheckBox44);
			this.MvCheckBox44.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
			CompDataUnit.TCompData.SetCbCaption(this.MvCheckBox40, this.MvCheckBox41, this.MvCheckBox37);
			this.MvCheckBox37.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
			CompDataUnit.TCompData.SetCbCaption(this.MvCheckBox39, this.MvCheckBox42, this.MvCheckBox38);
			this.MvCheckBox38.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
		}
		
		/// <summary>
		/// Decides whether a checklist row is disabled and returns its answer text in AnswerStr.
		/// Result starts true, so when the form is neither an IT system form with exactly 7
		/// checklist rows nor a customer knowledge form with 19 or 54 rows, every row reports
		/// disabled and AnswerStr is left unchanged.
		/// </summary>
		internal bool IsDisabledRow(int ARow, ref string AnswerStr) {
			bool Result = true;
			int TempLastIndex = 0;
			if (this.FFormData is MvCompanyDescriptionUnit.TInformationSystemCompanyDescriptionModel && (this.DescriptionModelView.GetModel("checklist") as MvModelUnit.TGridMd).RowCount() == 7) {
				// FLastIndex goes to the model by reference; when the model changes it,
				// CompanyMvEndless is invalidated so the grid repaints.
				TempLastIndex = this.FLastIndex;
				Result = MvCompanyDescriptionUnit.TInformationSystemCompanyDescriptionModel.IsDisabledRow(this.FFormData.ClassType() as MvCompanyDescriptionUnit.TInformationSystemCompanyDescriptionModel.CompanyDescriptionForm, this.FAppStorageUnit, ARow, ref AnswerStr, ref this.FLastIndex);
				if (FLastIndex != TempLastIndex) {
					this.CompanyMvEndless.Invalidate();
				}
			} else {
				if (this.FFormData is MvCompanyDescriptionUnit.TCustomerKnowledgeDescriptionModel) {
					if ((this.DescriptionModelView.GetModel("checklist") as MvModelUnit.TGridMd).RowCount() == 19 || (this.DescriptionModelView.GetModel("checklist") as MvModelUnit.TGridMd).RowCount() == 54) {
						// Customer knowledge lookups are cached: the model is asked only after a
						// Yes/No click or when the row differs from the last one. The painter
						// calls this for every cell, so consecutive calls for the same row reuse
						// the stored answer and result.
						if (this.TempClick || ARow != this.TempARow) {
							TempLastIndex = this.FLastIndex;
							Result = MvCompanyDescriptionUnit.TCustomerKnowledgeDescriptionModel.IsDisabledRow(this.FFormData.ClassType() as MvCompanyDescriptionUnit.TCustomerKnowledgeDescriptionModel.CustomerKnowledgeDescriptionModelFactory, this.FAppStorageUnit, ARow, ref AnswerStr, ref this.FLastIndex);
							if (FLastIndex != TempLastIndex) {
								this.CustomerKnowledgeMvEndless.Invalidate();
							}
							// The cache is refilled after each real lookup, and TempClick is
							// cleared so the next call for this row uses it.
							TempARow = ARow;
							TempAnswerStr = AnswerStr;
							TempTime = Elrevia.Vcl.Units.SysUtils.Now();
							TempClick = false;
							TempResult = Result;
						} else {
							AnswerStr = TempAnswerStr;
							Result = TempResult;
						}
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Raises every post listed in the selected inherent-risk row to high materiality. The row
		/// comes from the grid control but the list is read from the form model's
		/// inherentrisk-grid. Row 0 or a missing grid does nothing; a list "1000,2000" updates
		/// posts 1000 and 2000.
		/// </summary>
		internal void UpdateMaterialityOnPost() {
			int I = 0;
			Elrevia.Vcl.TStringList TempStrings = new Elrevia.Vcl.TStringList();
			MvModelUnit.TGridMd InherentRiskGrid = (MvModelUnit.TGridMd)(this.FFormData.GetModelWithAddress("inherentrisk-grid"));
			string PostsString;
			int Row = this.InherentRiskWithSRMvEndless.Row;
			if (Row > 0) {
				if (InherentRiskGrid != null) {
					PostsString = MvUtilsUnit.TMvUtil.GetGridCellStrValue(InherentRiskGrid, "postconnectionlist-str", Row);
					TempStrings.CommaText = PostsString;
					for (I = 0; I < TempStrings.Count; I++) {
						SetPostMaterialityHigh(this, TempStrings.get_Strings(I));
					}
				}
			}
		}
		
		/// <summary>
		/// Entry point for the host: stores the storage unit and form model, creates the child
		/// frames, then runs Init and InitVisual. The customer-knowledge cache is reset last;
		/// TempARow -1 matches no grid row, so the first lookup goes to the model.
		/// </summary>
		public void InitGui(Elrevia.Vcl.TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd) {
			this.FAppStorageUnit = AppStorageUnit;
			this.FFormData = (MvCompanyDescriptionUnit.TMvCompanyDescriptionModel)(AuditFormMd);
			this.FUpdateCheckList = false;
			this.FEvaluationCheckList = null;
			this.FObservationCheckList = null;
			this.FFontSizeEvaluation = 8;
			// The top panel frame is created with MainTopPanel as owner, and the form checklist
			// frame with FormCheckList_Panel.
			this.TopPanel_Frame = new TopPanelFrameUnit.TTopPanel_Frame((this.MainTopPanel));
			this.RiskPanelFrame = new RiskPanelFrameUnit.TRiskPanel_Frame(this);
			// The risk frame takes the risk panel's bounds and is parented to it;
			// RiskDialogClosed, which has no body, receives its dialog-closed event.
			this.RiskPanelFrame.BoundsRect = this.RiskPanel.BoundsRect;
			this.RiskPanelFrame.Parent = (this.RiskPanel);
			this.RiskPanelFrame.Visible = true;
			this.RiskPanelFrame.set_OnRiskDialogClosed(new RiskPanelFrameUnit.TRiskDialogClosedEvent(this.RiskDialogClosed));
			this.FormCheckList_Frame = new FormCheckListFrameUnit.TFormCheckList_Frame(this.FormCheckList_Panel);
			// When the local language is NOR, compared without regard to case, hints are switched
			// on for the listed memos and for the control grid.
			if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "NOR")) {
				this.Description_MvMemo.ShowHint = true;
				this.ConclusionMemo.ShowHint = true;
				this.MvMemo10.ShowHint = true;
				this.MvMemo11.ShowHint = true;
				this.MvMemo3.ShowHint = true;
				this.MvMemo5.ShowHint = true;
				this.MvMemo8.ShowHint = true;
				this.MvMemo9.ShowHint = true;
				this.FiscalMvMemo.ShowHint = true;
				this.ChargeMvMemo.ShowHint = true;
				this.AuditMVMemo.ShowHint = true;
				this.MvMemo4.ShowHint = true;
				this.SummaryMemo.ShowHint = true;
				this.Control_MvEndless.ShowHint = true;
			}
			this.Init();
			this.InitVisual();
			this.TempARow = -1;
			this.TempAnswerStr = "";
			this.TempTime = (Elrevia.Delphi.TDateTime)(0);
		}
		
		/// <summary>
		/// Asks the country-specific layer for a help id first. Only when it returns false is the
		/// id chosen by exact class type, compared with object.Equals so subclasses do not match.
		/// Business description and owner management share the summary id, and any unmatched type
		/// gets "FTGB".
		/// </summary>
		public string GetHelpId() {
			string Result = null;
			if (!(((AuditStorageUnit.TAuditStorageUnit)(this.FAppStorageUnit)).CountrySpecific.GetFormHelpId(this.FFormData, this.GetType().Name, 0, out Result))) {
				if (object.Equals(this.FFormData.ClassType(), MvCompanyDescriptionUnit.TSummaryCompanyDescriptionModel.SummaryCompanyDescriptionKind.Instance)) {
					Result = "SummaryCompanyDescription_MONITOR";
				} else {
					if (object.Equals(this.FFormData.ClassType(), MvCompanyDescriptionUnit.TMvKeyRatioModel.KeyRatioKind.Instance)) {
						Result = "KeyRatioCompanyDescription_MONITOR";
					} else {
						if (object.Equals(this.FFormData.ClassType(), MvCompanyDescriptionUnit.TMvMaterialityNumberModel.MaterialityNumberModelFactory.Instance)) {
							Result = "MaterialityNumberCompanyDescription_MONITOR";
						} else {
							if (object.Equals(this.FFormData.ClassType(), MvCompanyDescriptionUnit.TInregularityAndErrorsCompanyDescriptionModel.IrregularityAndErrorsKind.Instance)) {
								Result = "InregularityAndErrorsCompanyDescription_MONITOR";
							} else {
								if (object.Equals(this.FFormData.ClassType(), MvCompanyDescriptionUnit.TItEnvironmentCompanyDescriptionModel.CompanyDescriptionModelClass.Instance)) {
									Result = "ItEnvirotmentCompanyDescription_MONITOR";
								} else {
									if (object.Equals(this.FFormData.ClassType(), MvCompanyDescriptionUnit.TInformationSystemCompanyDescriptionModel.CompanyDescriptionForm.InformationSystemRow)) {
										Result = "InformationSystemCompanyDescription_MONITOR";
									} else {
										if (object.Equals(this.FFormData.ClassType(), MvCompanyDescriptionUnit.TBookkeepingPrinciplesCompanyDescriptionModel.BookkeepingPrinciplesKind.Instance)) {
											Result = "BookkeepingPrinciplesCompanyDescription_MONITOR";
										} else {
											if (object.Equals(this.FFormData.ClassType(), MvCompanyDescriptionUnit.TBusinessDescriptionModel.BusinessDescriptionKind.Instance)) {
												Result = "SummaryCompanyDescription_MONITOR";
											} else {
												if (object.Equals(this.FFormData.ClassType(), MvCompanyDescriptionUnit.TOwnerManagementDescriptionModel.OwnerManagementDescriptionKind.Instance)) {
													Result = "SummaryCompanyDescription_MONITOR";
												} else {
													Result = "FTGB";
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Has no body, so idle events from ApplicationEvents change nothing.
		/// </summary>
		internal void ApplicationEventsIdle(object Sender, ref bool Done) {
		}
		
		/// <summary>
		/// Sets materiality high, substantive testing obligatory and inherent risk high on every
		/// post whose Id equals PostId exactly and case-sensitively, and high inherent risk on each
		/// of its account claims. The loop does not stop at the first match, so posts with
		/// duplicate ids are all updated.
		/// </summary>
		private static void SetPostMaterialityHigh(TMvCompanyDescriptionFrame Self, string PostId) {
			MvModelUnit.ModelNode PostList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(Self.FAppStorageUnit, 1);
			int PostCount = PostList.ModelCount();
			for (int I = 0; I < PostCount; I++) {
				MvAuditStepModelsUnit.TPostMd PostMd = (MvAuditStepModelsUnit.TPostMd)(PostList.GetModel(I));
				if (string.Equals(PostMd.Id, PostId)) {
					PostMd.Materiality = MvAuditStepModelsUnit.TMateriality.mtHigh;
					PostMd.SubstantiveTesting = MvAuditStepModelsUnit.TSubstantiveTesting.stObligatory;
					PostMd.InherentRisk = MvAuditStepModelsUnit.TInherentRisk.irHigh;
					int ClaimCount = PostMd.AccountClaimList.Count;
					for (int J = 0; J < ClaimCount; J++) {
						PostMd.AccountClaimList[J].InherentRisk = MvAuditStepModelsUnit.TInherentRisk.irHigh;
					}
				}
			}
		}
		
		private static void FormatColumnValues(TMvCompanyDescriptionFrame Self, MvModelUnit.TGridMd GridMd, MvModelUnit.TColMd ColMd, string Name) {
			if (ColMd != null) {
				int RowCount = GridMd.RowCount();
				for (int Row = 0; Row < RowCount; Row++) {
					string Value = ((MvModelUnit.TStrMd)(ColMd.get_Value(Row))).Value;
					if (string.Equals(Name, "accountclaims-edit")) {
						AccountClaimConnectionUnit.IAccountClaimConnections Connections = new AccountClaimConnectionUnit.TAccountClaimConnections(Self.FAppStorageUnit, Value);
						Value = Connections.MakeShortValueCommaList();
					}
					// Scanning backwards means each insert shifts only characters that were
					// already checked.
					for (int I = (Value == null ? 0 : Value.Length) - 2; I >= 1; I--) {
						if (Value[I - 1] == ',' && Value[I] != ' ') {
							Value = Value.Insert(I, " ");
						}
					}
					((MvModelUnit.TStrMd)(ColMd.get_Value(Row))).Value = Value;
				}
			}
		}
	}
}
