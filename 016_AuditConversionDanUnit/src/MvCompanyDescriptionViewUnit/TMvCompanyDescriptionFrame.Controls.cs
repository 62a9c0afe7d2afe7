// The controls of TMvCompanyDescriptionFrame (its form file is not in the tree): created, placed and wired in code. Top:
// the top panel's host; below it, in the scrolling box, the risk panel's host, the form check list's host, the
// description ("descriptiontext-memo" and its flags) and the page control of the company description forms, whose page
// Init chooses by the form's model: bookkeeping principles (its texts and flags), the fraud risk assessment (results,
// the risk factor grids "financial-report-errors" / "owner-errors", the inherent risks "inherentrisk-grid", conclusion),
// the IT systems (the check list "checklist", "applications" and the IT memos), the customer knowledge (its check list
// and memos), the evaluation of internal controls (the check lists' rows of GridPanel, "controls-model-endless", the
// summary), the business and the owners and management. The addresses are those the forms' page factories make (and
// their printouts read); the flag captions are set by InitVisual (TCompData.SetCbCaption). A grid's cell editors are made
// hidden, as the other pages make theirs.
using System.Windows.Forms;
using static ControlUtilsUnit.TControlPlacing;
using Elrevia.Vcl;
using MvEndlessControlUnit;
using MvModelViewControlsUnit;
using MvViewUnit;

namespace MvCompanyDescriptionViewUnit
{
	public partial class TMvCompanyDescriptionFrame
	{
		private T Put<T>(T C, Control Parent, DockStyle Dock, int Height) where T : Control
		{
			C.Dock = Dock;
			if (Height > 0) C.Height = Height;
			Parent.Controls.Add(C);
			C.BringToFront();
			return C;
		}

		private T Bind<T>(T C, Control Parent, string Address, int Left, int Top, int Width, int Height) where T : Control, IMvControl
		{
			C.Address = Address;
			C.ReconnectToView(DescriptionModelView);
			return At(C, Parent, Left, Top, Width, Height);
		}

		private TLabel Lbl(Control Parent, string Caption, int Left, int Top)
		{
			return At(new TLabel(this) { Caption = Caption, AutoSize = true }, Parent, Left, Top, 300, 15);
		}

		private TShape Line(Control Parent, int Top) { return At(new TShape(this), Parent, 8, Top, 850, 1); }

		private TMvMemo Memo(Control Parent, string Address, int Top, int Height)
		{
			return Bind(new TMvMemo(this) { ScrollBars = ScrollBars.Vertical }, Parent, Address, 8, Top, 850, Height);
		}

		private TMvCheckBox Check(Control Parent, string Address, int Left, int Top)
		{
			return Bind(new TMvCheckBox(this), Parent, Address, Left, Top, 190, 17);
		}

		private TMvLinkLabel Link(Control Parent, int Top, TNotifyEvent Click)
		{
			TMvLinkLabel Result = At(new TMvLinkLabel(this) { Text = "Sidste år", AutoSize = true }, Parent, 780, Top, 80, 15);
			Result.Click += (S, E) => Click(Result);
			return Result;
		}

		private TButton Button(Control Parent, string Caption, int Left, int Top, TNotifyEvent Click)
		{
			TButton Result = At(new TButton(this) { Caption = Caption }, Parent, Left, Top, 140, 23);
			Result.Click += (S, E) => Click(Result);
			return Result;
		}

		private TMvEndless Grid(Control Parent, string Address, int Top, int Height, string[] Columns, string[] Titles)
		{
			TMvEndless Result = Bind(new TMvEndless(this), Parent, Address, 8, Top, 850, Height);
			for (int I = 0; I < Columns.Length; I++)
			{
				TEndlessColumn Column = Result.Columns.Add();
				Column.Address = Columns[I];
				Column.Caption = Titles[I];
				Column.Width = 850 / Columns.Length - 2;
			}
			return Result;
		}

		/// <summary>A note: its line, heading, memo and the add-to flags of Suffix (planning memo, letter, modified report).</summary>
		private int Note(Control Parent, int Top, out TShape Shape, out TLabel Label, string Caption, out TMvMemo Memo, string Address,
			out TMvCheckBox Pm, out TMvCheckBox Letter, out TMvCheckBox Modified, string Suffix)
		{
			Shape = Line(Parent, Top);
			Label = Lbl(Parent, Caption, 8, Top + 4);
			Memo = this.Memo(Parent, Address, Top + 22, 90);
			Flags(Parent, Top + 116, Suffix, out Pm, out Letter, out Modified);
			return Top + 140;
		}

		private void Flags(Control Parent, int Top, string Suffix, out TMvCheckBox Pm, out TMvCheckBox Letter, out TMvCheckBox Modified)
		{
			Pm = Check(Parent, "add-to-pm-" + Suffix, 8, Top);
			Letter = Check(Parent, "add-to-letter-" + Suffix, 204, Top);
			Modified = Check(Parent, "add-to-modified-" + Suffix, 400, Top);
		}

		private TTabSheet Sheet(string Caption)
		{
			TTabSheet Result = new TTabSheet(this) { Caption = Caption };
			Result.PageControl = PageControl;
			return Result;
		}

		/// <summary>Makes the frame's controls (called in the constructor).</summary>
		private void CreateControls()
		{
			DescriptionModelView = new TView(this);
			Checklist_PopupMenu = new TPopupMenu(this);
			Restoreallquestions1 = new TMenuItem(this) { Caption = "Gendan alle spørgsmål" };
			Checklist_PopupMenu.Items.Add(Restoreallquestions1);
			MainTopPanel = Put(new TPanel(this), this, DockStyle.Top, 80);
			BottomScrollBox = Put(new TScrollBox(this) { AutoScroll = true }, this, DockStyle.Fill, 0);
			RiskPanel = Put(new TPanel(this), BottomScrollBox, DockStyle.Top, 63);
			FormCheckList_Panel = Put(new TPanel(this), BottomScrollBox, DockStyle.Top, 200);

			DescriptionMemo_Panel = Put(new TPanel(this), BottomScrollBox, DockStyle.Top, 180);
			Note(DescriptionMemo_Panel, 0, out Shape23, out Label2, "Beskrivelse", out DescriptionTextMvMemo, "descriptiontext-memo",
				out Print_to_PM_Conclusion_MvCheckBox, out AddToLetterMvCheckBox, out AddToModifiedMvCheckBox, "description");

			MultCompanyPanel = Put(new TPanel(this), BottomScrollBox, DockStyle.Top, 600);
			// Init chooses the form's page: the page control shows no tabs
			PageControl = Put(new TPageControl(this) { Appearance = TabAppearance.FlatButtons, ItemSize = new System.Drawing.Size(0, 1), SizeMode = TabSizeMode.Fixed }, MultCompanyPanel, DockStyle.Fill, 0);
			TabSheet1 = Sheet("Generelt");
			CreateBookkeepingControls();
			CreateErrorControls();
			CreateItControls();
			CreateCustomerKnowledgeControls();
			CreateEvaluationControls();

			Company_TabSheet = Sheet("Virksomhed");
			CompanyPanel = Put(new TPanel(this), Company_TabSheet, DockStyle.Top, 300);
			int Y = Note(CompanyPanel, 0, out Shape7, out Label9, "Virksomhedens forretningsmål", out MvMemo1, "businessgoal-memo", out MvCheckBox1, out MvCheckBox10, out MvCheckBox45, "business");
			Note(CompanyPanel, Y, out Shape19, out Label20, "Ledelsens mål", out MvMemo2, "managementgoal-memo", out MvCheckBox2, out MvCheckBox11, out MvCheckBox46, "management");

			OwnerManagement_TabSheet = Sheet("Ejere og ledelse");
			OwnerManagementPanel = Put(new TPanel(this), OwnerManagement_TabSheet, DockStyle.Top, 300);
			Y = Note(OwnerManagementPanel, 0, out Shape29, out Label29, "Særlige interesser", out MvMemo6, "specialinterest-memo", out MvCheckBox3, out MvCheckBox16, out MvCheckBox44, "special-interest");
			Note(OwnerManagementPanel, Y, out Shape30, out Label30, "Generelle forhold", out MvMemo7, "generalcondition-memo", out MvCheckBox5, out MvCheckBox15, out MvCheckBox43, "general-condition");

		}

		/// <summary>The bookkeeping principles' texts (TBookkeepingPrinciplesCompanyDescriptionModel, and the printout's
		/// "special-legal-requirements"), each with its flags.</summary>
		private void CreateBookkeepingControls()
		{
			Bookkeeping_Text_TabSheet = Sheet("Regnskabsprincipper");
			Bookkeeping_TextPanel = Put(new TPanel(this), Bookkeeping_Text_TabSheet, DockStyle.Top, 1420);
			TPanel P = Bookkeeping_TextPanel;
			int Y = Note(P, 0, out Shape16, out Label17, "Regnskabs- og værdiansættelsesprincipper", out MvMemo3, "accounting-and-valuation-principles", out MvCheckBox4, out MvCheckBox9, out MvCheckBox57, "accounting-and-valuation-principles");
			FlexPanel = At(new TPanel(this), P, 0, Y, 866, 280);
			int F = Note(FlexPanel, 0, out Shape17, out Label18, "Særlige lovkrav", out MvMemo10, "special-legal-requirements", out MvCheckBox17, out MvCheckBox18, out MvCheckBox59, "special-legal-requirements");
			MvCheckBox19 = At(new TMvCheckBox(this) { Visible = false }, FlexPanel, 596, F - 24, 120, 17);
			MvCheckBox20 = At(new TMvCheckBox(this) { Visible = false }, FlexPanel, 720, F - 24, 120, 17);
			Note(FlexPanel, F, out Shape21, out Label22, "Regnskabsmæssige problemstillinger", out MvMemo5, "accounting-issues", out MvCheckBox21, out MvCheckBox22, out MvCheckBox56, "accounting-issues");
			Y += 280;
			Panel4 = At(new TPanel(this), P, 0, Y, 866, 140);
			Note(Panel4, 0, out Shape15, out Label19, "Nærtstående parter", out MvMemo8, "related-parties", out MvCheckBox23, out MvCheckBox24, out MvCheckBox55, "related-parties");
			Y += 140;
			Y = Note(P, Y, out Shape22, out Label23, "Regnskabsmæssige skøn", out MvMemo9, "accounting-estimates", out MvCheckBox25, out MvCheckBox26, out MvCheckBox54, "accounting-estimates");
			Y = Note(P, Y, out Shape25, out Label25, "Usædvanlige transaktioner", out MvMemo11, "unusual-transactions", out MvCheckBox27, out MvCheckBox28, out MvCheckBox53, "unusual-transactions");
			Y = Note(P, Y, out Shape26, out Label26, "Skatteforhold", out FiscalMvMemo, "tax-issues", out MvCheckBox29, out MvCheckBox30, out MvCheckBox52, "tax-issues");
			Y = Note(P, Y, out Shape27, out Label14, "Afgiftsforhold", out ChargeMvMemo, "charge-issues", out MvCheckBox31, out MvCheckBox32, out MvCheckBox51, "charge-issues");
			Y = Note(P, Y, out Shape31, out Label27, "Revisionsmæssige udfordringer", out AuditMVMemo, "audit-related-challenges", out MvCheckBox33, out MvCheckBox34, out MvCheckBox50, "audit-related-challenges");
			Note(P, Y, out Shape32, out Label31, "Konklusion", out MvMemo4, "conclusion", out MvCheckBox36, out MvCheckBox35, out MvCheckBox58, "conclusion");
			GetPrevYearConclBookMvLinkLabel = Link(P, Y + 4, GetPrevYearConclBookMvLinkLabelClick);
		}

		/// <summary>The fraud risk assessment (inregularity-and-errors): results, risk factors, inherent risks, conclusion.</summary>
		private void CreateErrorControls()
		{
			ErrorPanel_TabSheet = Sheet("Besvigelser");
			Panel3 = Put(new TPanel(this), ErrorPanel_TabSheet, DockStyle.Top, 1130);
			TPanel P = Panel3;
			Shape39 = Line(P, 0);
			Result1Label = Lbl(P, "Resultat af forespørgsler", 8, 4);
			Result1Memo = Memo(P, "result1-memo", 22, 90);
			Shape41 = Line(P, 120);
			SmallCompanyLabel = Lbl(P, "Mindre virksomheder", 8, 124);
			SmallCompanyMemo = Memo(P, "smallcompany-memo", 142, 90);

			string[] Factors = { "press", "reason", "behaviour" };
			string[] FactorTitles = { "Pres", "Anledning", "Holdning" };
			Shape42 = Line(P, 240);
			ConsiderLabel = Lbl(P, "Risikofaktorer for besvigelser i regnskabsaflæggelsen", 8, 244);
			FinancialReportErrorsMvEndless = Grid(P, "financial-report-errors", 262, 100, Factors, FactorTitles);
			PressFREMvMemo = Editor(new TMvMemo(this), P, "press");
			ReasonFREMvMemo = Editor(new TMvMemo(this), P, "reason");
			BehaviourFREMvMemo = Editor(new TMvMemo(this), P, "behaviour");
			Shape24 = Line(P, 370);
			Label24 = Lbl(P, "Risikofaktorer for besvigelser ved misbrug af aktiver", 8, 374);
			OwnerErrorsMvEndless = Grid(P, "owner-errors", 392, 100, Factors, FactorTitles);
			PressOEMvMemo = Editor(new TMvMemo(this), P, "press");
			ReasonOEMvMemo = Editor(new TMvMemo(this), P, "reason");
			BehaviourOEMvMemo = Editor(new TMvMemo(this), P, "behaviour");

			Shape43 = Line(P, 500);
			UnexpectedLabel = Lbl(P, "Usædvanlige eller uventede forhold", 8, 504);
			UnexpectedMemo = Memo(P, "unexpected-memo", 522, 90);

			Shape12 = Line(P, 620);
			InherentRiskWithSRLabel = Lbl(P, "Iboende risici med betydelig risiko", 8, 624);
			PostConnectedToIRMvLabel = At(new TMvLabel(this), P, 400, 624, 300, 15);
			InherentRiskWithSRMvEndless = Grid(P, "inherentrisk-grid", 642, 150,
				new[] { "inherentrisknot-str", "inherentspecialrisk-toggel", "postconnectionlist-str", "accountclaimconnection-str" },
				new[] { "Iboende risiko", "Betydelig risiko", "Regnskabsposter", "Revisionsmål" });
			InherentRiskSRMvMemo = Editor(new TMvMemo(this), P, "inherentrisknot-str");
			ConnectedAccountClaim_StrMvEdit = Editor(new TStrMvEdit(this), P, "accountclaimconnection-str");
			ConnectedAccountClaim_StrMvEdit.DoubleClick += (S, E) => ConnectedAccountClaim_StrMvEditDblClick(ConnectedAccountClaim_StrMvEdit);
			ConnectedAccountClaim_StrMvEdit.OnConvertMdTextToUiText = ConnectedAccountClaim_StrMvEditConvertMdTextToUiText;
			InherentRiskWithSRMvEndless.Columns.get_List(3).Control = ConnectedAccountClaim_StrMvEdit;
			ConnectedPostsButton = Button(P, "Regnskabsposter...", 270, 798, ConnectedPostsButtonClick);
			ConnectAccountClaimButton = Button(P, "Revisionsmål...", 415, 798, ConnectAccountClaimButtonClick);
			ConnectToSomethingButton = Button(P, "Gå til handlinger", 560, 798, ConnectToSomethingButtonClick);

			Shape44 = Line(P, 830);
			ConclusionLabel = Lbl(P, "Konklusion", 8, 834);
			GetPrevYearConclMvLinkLabel = Link(P, 834, GetPrevYearConclMvLinkLabelClick);
			ConclusionMemo = Memo(P, "conclusion-memo", 852, 90);
			Flags(P, 946, "conclusion", out MvCheckBox8, out MvCheckBox12, out MvCheckBox49);
		}

		/// <summary>The IT systems (information-system): the check list of complexity with its answer, the applications and the IT memos.</summary>
		private void CreateItControls()
		{
			ITPanel_TabSheet = Sheet("IT-systemer");
			Panel1 = Put(new TPanel(this), ITPanel_TabSheet, DockStyle.Fill, 0);
			ItEnvironmentsComplexity_Panel = Put(new TPanel(this), Panel1, DockStyle.Top, 260);
			TPanel P = ItEnvironmentsComplexity_Panel;
			Shape13 = Line(P, 0);
			NumberMvLabel = At(new TMvLabel(this), P, 8, 4, 40, 15);
			QuestionMvLabel = At(new TMvLabel(this), P, 50, 4, 500, 15);
			UpdateQuestionsSpeedButton = At(new TSpeedButton(this) { Caption = "Opdater" }, P, 780, 2, 80, 20);
			UpdateQuestionsSpeedButton.Click += (S, E) => UpdateQuestionsSpeedButtonClick(UpdateQuestionsSpeedButton);
			CompanyMvEndless = Bind(new TMvEndless(this), P, "checklist", 8, 26, 520, 226);
			CompanyMvEndless.Columns.Add().Caption = "Nr.";
			TEndlessColumn Question = CompanyMvEndless.Columns.Add();
			Question.Address = "caption"; Question.Caption = "Spørgsmål"; Question.Width = 380; Question.ReadOnly = true;
			TEndlessColumn Answer = CompanyMvEndless.Columns.Add();
			Answer.Address = "answer"; Answer.Caption = "Svar"; Answer.Width = 80;
			CompanyMvEndless.ContextMenuStrip = Checklist_PopupMenu;
			CompanyMvEndless.OnSelectCell = CompanyMvEndlessSelectCell;
			CompanyMvEndless.OnSpecialDrawCellEvent = CompanyMvEndlessSpecialDrawCellEvent;
			YesMvCheckBox = Editor(new TMvCheckBox(this) { Caption = "Ja" }, P, "answer");
			YesMvCheckBox.Click += (S, E) => YesMvCheckBoxClick(YesMvCheckBox);
			NoMvCheckBox = Editor(new TMvCheckBox(this) { Caption = "Nej" }, P, "answer");
			AnswerRichEdit = At(new TRichEdit(this), P, 536, 26, 322, 226);
			AnswerRichEdit.DoubleClick += (S, E) => AnswerRichEditDblClick(AnswerRichEdit);

			Bottom_ITPanel = Put(new TPanel(this), Panel1, DockStyle.Top, 1340);
			P = Bottom_ITPanel;
			Shape4 = Line(P, 0);
			Label5 = Lbl(P, "Revisors beskrivelse", 8, 4);
			EvaluationMemo = Memo(P, "auditor-memo", 22, 90);
			Shape5 = Line(P, 120);
			Label6 = Lbl(P, "Anvendte applikationer", 8, 124);
			ItControlMvCheckBox = At(new TMvCheckBox(this) { Caption = "Generelle IT-kontroller" }, P, 600, 122, 250, 17);
			ItControlMvCheckBox.Click += (S, E) => ItControlMvCheckBoxClick(ItControlMvCheckBox);
			ApplicationMvEndless = Grid(P, "applications", 142, 120, new[] { "application", "effective", "connections" }, new[] { "Applikation", "Effektiv", "Processer" });
			ApplicationStrMvEdit = Editor(new TStrMvEdit(this), P, "application");
			EffectiveMvCheckBox = Editor(new TMvCheckBox(this), P, "effective");
			ApplicationMvEndless.OnDeleteEndlessRow = ApplicationMvEndlessDeleteEndlessRow;
			Shape6 = Line(P, 270);
			Label7 = Lbl(P, "Systemansvarlig", 8, 274);
			SystemManagerMvMemo = Memo(P, "systemmanager-memo", 292, 90);
			Shape8 = Line(P, 390);
			Label8 = Lbl(P, "Hardware", 8, 394);
			HardwareMvMemo = Memo(P, "hardware-memo", 412, 90);
			Shape9 = Line(P, 510);
			Label10 = Lbl(P, "Operativsystem", 8, 514);
			OperatingSystemMVMemo = Memo(P, "operatingsystem-memo", 532, 90);
			Shape10 = Line(P, 630);
			Label11 = Lbl(P, "Ændringer og opdateringer", 8, 634);
			ChangesAndUpdatesMvMemo = Memo(P, "changesandupdates-memo", 652, 90);
			Shape11 = Line(P, 750);
			Label12 = Lbl(P, "Adgangskontrol", 8, 754);
			AdmissionMvMemo = Memo(P, "admission-memo", 772, 90);
			Shape1 = Line(P, 870);
			Label13 = Lbl(P, "Backup og opbevaring", 8, 874);
			BackupAndSavingMvMemo = Memo(P, "backup-memo", 892, 90);
			Shape2 = Line(P, 990);
			Label3 = Lbl(P, "Sammenfatning", 8, 994);
			Label1 = Lbl(P, "IT-miljø", 300, 124);
			GetPrevYearsNotes_Conclution_MvLinkLabel = Link(P, 994, GetPrevYearsNotes_Conclution_MvLinkLabelClick);
			SummaryMvMemo = Memo(P, "summary-memo", 1012, 90);
			Flags(P, 1106, "conclusion", out MvCheckBox6, out MvCheckBox14, out MvCheckBox48);
		}

		/// <summary>The customer knowledge (customer-knowledge): its check list with the answer, the countermeasures and the notes.</summary>
		private void CreateCustomerKnowledgeControls()
		{
			CustomerKnowledge_TabSheet = Sheet("Kundekendskab");
			CustomerKnowledgeComplexity_Panel = Put(new TPanel(this), CustomerKnowledge_TabSheet, DockStyle.Top, 260);
			TPanel P = CustomerKnowledgeComplexity_Panel;
			Shape33 = Line(P, 0);
			Label32 = Lbl(P, "Kundekendskab", 8, 4);
			NumberMvLabel2 = At(new TMvLabel(this), P, 150, 4, 40, 15);
			QuestionMvLabel2 = At(new TMvLabel(this), P, 200, 4, 400, 15);
			UpdateQuestionsSpeedButton2 = At(new TSpeedButton(this) { Caption = "Opdater" }, P, 780, 2, 80, 20);
			UpdateQuestionsSpeedButton2.Click += (S, E) => UpdateQuestionsSpeedButton2Click(UpdateQuestionsSpeedButton2);
			CustomerKnowledgeMvEndless = Bind(new TMvEndless(this), P, "checklist", 8, 26, 520, 226);
			CustomerKnowledgeMvEndless.Columns.Add().Caption = "Nr.";
			TEndlessColumn Question = CustomerKnowledgeMvEndless.Columns.Add();
			Question.Address = "caption"; Question.Caption = "Spørgsmål"; Question.Width = 380; Question.ReadOnly = true;
			CustomerKnowledgeMvEndless.OnSelectCell = CustomerKnowledgeMvEndlessSelectCell;
			CustomerKnowledgeMvEndless.OnSpecialDrawCellEvent = CompanyMvEndlessSpecialDrawCellEvent;
			TEndlessColumn Answer = CustomerKnowledgeMvEndless.Columns.Add();
			Answer.Address = "answer"; Answer.Caption = "Svar"; Answer.Width = 80;
			YesMvCheckBox2 = Editor(new TMvCheckBox(this) { Caption = "Ja" }, P, "answer");
			YesMvCheckBox2.Click += (S, E) => YesMvCheckBox2Click(YesMvCheckBox2);
			NoMvCheckBox2 = Editor(new TMvCheckBox(this) { Caption = "Nej" }, P, "answer");
			CKAnswerRichEdit = At(new TRichEdit(this), P, 536, 26, 322, 226);
			CKAnswerRichEdit.DoubleClick += (S, E) => AnswerRichEditDblClick(CKAnswerRichEdit);

			Bottom_CustomerKnowledgePanel = Put(new TPanel(this), CustomerKnowledge_TabSheet, DockStyle.Top, 290);
			P = Bottom_CustomerKnowledgePanel;
			int Y = Note(P, 0, out Shape34, out Label33, "Modforanstaltninger", out MvMemo12, "countermeasure-memo", out MvCheckBox40, out MvCheckBox41, out MvCheckBox37, "countermeasure");
			Note(P, Y, out Shape35, out Label34, "Noter", out MvMemo13, "note-memo", out MvCheckBox39, out MvCheckBox42, out MvCheckBox38, "note");
		}

		/// <summary>The evaluation of internal controls (it-environment): the control risks recorded, the evaluation and the
		/// observation (memo or check list, rows 2 and 4 of GridPanel), the controls and the summary.</summary>
		private void CreateEvaluationControls()
		{
			Evaluation_TabSheet = Sheet("Interne kontroller");
			EvaluationPanel = Put(new TPanel(this), Evaluation_TabSheet, DockStyle.Top, 1290);
			GridPanel = Put(new TGridPanel(this) { ColumnCount = 1 }, EvaluationPanel, DockStyle.Fill, 0);
			GridPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			int[] Heights = { 150, 24, 160, 24, 160, 380, 160 };
			foreach (int H in Heights)
				GridPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, H));
			GridPanel.RowCount = Heights.Length;

			Panel2 = new TPanel(this) { Dock = DockStyle.Fill };
			Shape3 = Put(new TShape(this), Panel2, DockStyle.Top, 1);
			Label4 = Put(new TLabel(this) { Caption = "Kontrolrisici registreret på arbejdssiderne" }, Panel2, DockStyle.Top, 18);
			Evaluation_RichEdit = Put(new TRichEdit(this) { ReadOnly = true }, Panel2, DockStyle.Fill, 0);
			Evaluation_RichEdit.DoubleClick += (S, E) => Evaluation_RichEditDblClick(Evaluation_RichEdit);

			Panel5 = new TPanel(this) { Dock = DockStyle.Fill };
			Shape28 = At(new TShape(this), Panel5, 8, 0, 850, 1);
			Label28 = Lbl(Panel5, "Vurdering", 8, 4);
			UseEvaluationCheckListMvCheckBox = Bind(new TMvCheckBox(this) { Caption = "Anvend tjekliste" }, Panel5, "use-evaluation-checklist", 700, 2, 150, 17);
			UseEvaluationCheckListMvCheckBox.Click += (S, E) => UseEvaluationCheckListMvCheckBoxClick(UseEvaluationCheckListMvCheckBox);
			Panel6 = new TPanel(this) { Dock = DockStyle.Fill };
			EvaluationMvMemo = Memo(Panel6, "evaluation-memo", 0, 150);

			Panel7 = new TPanel(this) { Dock = DockStyle.Fill };
			Shape14 = At(new TShape(this), Panel7, 8, 0, 850, 1);
			Label15 = Lbl(Panel7, "Observationer", 8, 4);
			UseObservationCheckListMvCheckBox = Bind(new TMvCheckBox(this) { Caption = "Anvend tjekliste" }, Panel7, "use-observation-checklist", 700, 2, 150, 17);
			UseObservationCheckListMvCheckBox.Click += (S, E) => UseObservationCheckListMvCheckBoxClick(UseObservationCheckListMvCheckBox);
			Panel8 = new TPanel(this) { Dock = DockStyle.Fill };
			ObservationMvMemo = Memo(Panel8, "observation", 0, 150);

			Panel9 = new TPanel(this) { Dock = DockStyle.Fill };
			Shape18 = At(new TShape(this), Panel9, 8, 0, 850, 1);
			Label16 = Lbl(Panel9, "Kontroller", 8, 4);
			Control_MvEndless = Grid(Panel9, "controls-model-endless", 22, 320,
				new[] { "description-edit", "planned-edit", "posts-edit", "accountclaims-edit" },
				new[] { "Kontrol", "Planlagt test", "Regnskabsposter", "Revisionsmål" });
			Description_MvMemo = Editor(new TMvMemo(this), Panel9, "description-edit");
			PlannedMvMemo = Editor(new TMvMemo(this), Panel9, "planned-edit");
			PostsMvEdit = Editor(new TStrMvEdit(this), Panel9, "posts-edit");
			AccountClaimStrMvEdit = Editor(new TStrMvEdit(this), Panel9, "accountclaims-edit");
			ConnectToPostButton2 = Button(Panel9, "Regnskabsposter...", 8, 348, ConnectToPostButton2Click);
			AccountClaimBitBtn = At(new TBitBtn(this) { Caption = "Revisionsmål..." }, Panel9, 152, 348, 140, 23);
			AccountClaimBitBtn.Click += (S, E) => AccountClaimBitBtnClick(AccountClaimBitBtn);

			Panel10 = new TPanel(this) { Dock = DockStyle.Fill };
			Shape20 = At(new TShape(this), Panel10, 8, 0, 850, 1);
			Label21 = Lbl(Panel10, "Sammenfatning", 8, 4);
			GetPreviousYearMvLinkLabel = Link(Panel10, 4, GetPreviousYearMvLinkLabelClick);
			SummaryMemo = Memo(Panel10, "summary-memo", 22, 110);
			Flags(Panel10, 136, "conclusion", out MvCheckBox7, out MvCheckBox13, out MvCheckBox47);

			Control[] Rows = { Panel2, Panel5, Panel6, Panel7, Panel8, Panel9, Panel10 };
			for (int I = 0; I < Rows.Length; I++)
				GridPanel.Controls.Add(Rows[I], 0, I);
		}
	}
}
