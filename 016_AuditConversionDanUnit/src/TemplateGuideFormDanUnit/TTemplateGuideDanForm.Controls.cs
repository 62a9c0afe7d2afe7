// The controls of TTemplateGuideDanForm (its form file is not in the tree): created, placed and wired in code, in a
// plain layout: the notebook NbkGuide with one panel per page, a status line and the button row below it.
// Pages as the code implies them: 0 documentation level (DocLimitationPanel, whose radio buttons FormActivate makes;
// the question list QuestionsMvEndless over MvView), 1 chart of accounts (GrpAccount), 2 account-row layout
// (ChkBehallAvsn, LstAvsn), 3 audit steps (GrpRtg, GrpAsStatus, LstAtgTemplate), 4 document templates (the frame in
// TemplateFileListFramePanel, the file's own templates), 5 year conversion (YearConv_CheckListBox, Explanation_Memo).
// Captions from the code: "&Næste >" / "Afslut" (SetButtonStatus), "Nuværende handlinger: " (ShowDlg), the chart names
// "Artsopdelt" / "Funktionsopdelt" (TranslateChartOfAccountsGroupToString), the audit-step kinds Revision / Review /
// Udvidet / Assistance (InitTemplateList). The tree gives no other captions: the rest are short plain Danish ones made
// here ("< &Forrige", "Annuller", "Udskriv", the group and page headings, the own-template and keep items of GrpRtg, the
// three GrpAsStatus items, "Behold nuværende posttypeinddeling", "Behold intervaller", "Brug udvalgsspørgsmål", "Vis
// dokumentskabeloner i filen", "Slet valgte").
using System.Windows.Forms;
using Elrevia.Vcl;

namespace TemplateGuideFormDanUnit
{
	public partial class TTemplateGuideDanForm
	{
		private static T Put<T>(T C, Control Parent, int Left, int Top, int Width, int Height) where T : Control
		{
			C.SetBounds(Left, Top, Width, Height);
			Parent.Controls.Add(C);
			return C;
		}

		private TPanel Page(string Heading)
		{
			TPanel P = new TPanel(this);
			P.SetBounds(0, 0, NbkGuide.ClientSize.Width, NbkGuide.ClientSize.Height);
			NbkGuide.Controls.Add(P);
			Put(new TLabel(this) { Caption = Heading, AutoSize = false }, P, 8, 8, 560, 20);
			return P;
		}

		private TRadioGroup Group(Control Parent, string Caption, int Top, int Height, params string[] Items)
		{
			TRadioGroup G = Put(new TRadioGroup(this) { Caption = Caption }, Parent, 8, Top, 580, Height);
			foreach (string S in Items)
				G.Items.Add(S);
			return G;
		}

		/// <summary>Makes the form's controls (the form resource of the VCL).</summary>
		protected override void CreateComponents()
		{
			Caption = "Skabelonguide";
			ClientSize = new System.Drawing.Size(600, 480);
			KeyPreview = true;

			NbkGuide = Put(new TNotebook(this), this, 0, 0, 600, 400);
			TPanel P0 = Page("Dokumentationsomfang");
			DocLimitationPanel = Put(new TPanel(this), P0, 8, 32, 580, 105);
			MvView = new MvViewUnit.TView(this);
			QuestionsMvEndless = Put(new MvEndlessControlUnit.TMvEndless(this), P0, 8, 150, 580, 240);

			TPanel P1 = Page("Kontoplan");
			GrpAccount = Group(P1, "Kontoplan", 32, 100, "Artsopdelt", "Funktionsopdelt", "Ingen");

			TPanel P2 = Page("Posttypeinddeling");
			ChoosenRowmanager_Label = Put(new TLabel(this) { AutoSize = false }, P2, 8, 32, 580, 18);
			GrpAvsn = Put(new TGroupBox(this) { Text = "Posttypeinddeling" }, P2, 8, 56, 580, 300);
			ChkBehallAvsn = Put(new TCheckBox(this) { Caption = "Behold nuværende posttypeinddeling" }, GrpAvsn, 8, 20, 400, 20);
			LstAvsn = Put(new TListBox(this), GrpAvsn, 8, 44, 560, 220);
			KeepIntervalsCheckBox = Put(new TCheckBox(this) { Caption = "Behold intervaller" }, GrpAvsn, 8, 270, 400, 20);

			TPanel P3 = Page("Handlinger");
			ChoosenATG_Panel = Put(new TPanel(this), P3, 8, 30, 580, 20);
			ChoosenATG_Head_Label = Put(new TLabel(this) { AutoSize = true }, ChoosenATG_Panel, 0, 2, 150, 16);
			ChoosenATG_Label = Put(new TLabel(this) { AutoSize = false }, ChoosenATG_Panel, 150, 2, 420, 16);
			GrpRtg = Group(P3, "Handlinger", 54, 140, "Revision", "Review", "Udvidet gennemgang", "Assistance", "Egen skabelon", "Behold nuværende handlinger");
			LstAtgTemplate = Put(new TListBox(this), P3, 8, 198, 580, 80);
			GrpAsStatus = Group(P3, "Markering af handlinger", 282, 80, "Uændret", "Markér alle handlinger", "Fjern alle markeringer");
			UseSelectionQueriesCheckBox = Put(new TCheckBox(this) { Caption = "Brug udvalgsspørgsmål", Visible = false }, P3, 8, 368, 400, 20);

			TPanel P4 = Page("Dokumentskabeloner");
			TemplateFileListFramePanel = Put(new TPanel(this), P4, 8, 30, 580, 230);
			CurrentTemplatesList_Panel = Put(new TPanel(this), P4, 8, 264, 580, 132);
			ExistingDocTemplates_CheckBox = Put(new TCheckBox(this) { Caption = "Vis dokumentskabeloner i filen" }, CurrentTemplatesList_Panel, 0, 0, 300, 20);
			Delete_Button = Put(new TButton(this) { Caption = "Slet valgte" }, CurrentTemplatesList_Panel, 480, 0, 96, 24);
			CurrentTemplatesList_CheckListBox = Put(new TCheckListBox(this), CurrentTemplatesList_Panel, 0, 26, 576, 104);

			TPanel P5 = Page("Årsskifte");
			ConvertPanel = Put(new TPanel(this), P5, 8, 30, 580, 360);
			YearConv_CheckListBox = Put(new TCheckListBox(this), ConvertPanel, 0, 0, 580, 200);
			Explanation_Memo = Put(new TMemo(this) { ReadOnly = true }, ConvertPanel, 0, 206, 580, 150);

			PnlStatus = Put(new TPanel(this), this, 0, 402, 600, 30);
			PnlTxtMsg = Put(new TPanel(this), PnlStatus, 8, 4, 584, 22);

			BtnPrev = Put(new TButton(this) { Caption = "< &Forrige" }, this, 200, 444, 90, 26);
			BtnNext = Put(new TButton(this) { Caption = "&Næste >" }, this, 296, 444, 90, 26);
			BtnPrint = Put(new TButton(this) { Caption = "Udskriv" }, this, 392, 444, 90, 26);
			BtnCancel = Put(new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel }, this, 500, 444, 90, 26);

			BtnPrev.OnClick = BtnPrevClick;
			BtnNext.OnClick = BtnNextClick;
			GrpAccount.OnClick = GrpAccountClick;
			GrpRtg.OnClick = GrpRtgClick;
			ChkBehallAvsn.OnClick = ChkBehallAvsnClick;
			// As the runtime's TCheckListBox does, a list box's OnClick follows the change of its selection.
			LstAvsn.SelectedIndexChanged += (s, e) => LstAvsnClick(LstAvsn);
			LstAtgTemplate.SelectedIndexChanged += (s, e) => LstAtgTemplateClick(LstAtgTemplate);
			KeepIntervalsCheckBox.OnClick = KeepIntervalsCheckBoxClick;
			ExistingDocTemplates_CheckBox.OnClick = ExistingDocTemplates_CheckBoxClick;
			Delete_Button.OnClick = Delete_ButtonClick;
			YearConv_CheckListBox.OnClick = YearConv_CheckListBoxClick;
			YearConv_CheckListBox.OnClickCheck = YearConv_CheckListBoxClickCheck;
			OnCreate = FormCreate;
			// As in the VCL, the form shows (OnShow) and then is activated (OnActivate) when it opens.
			OnShow = Sender => { FormShow(Sender); FormActivate(Sender); };
			OnKeyDown = FormKeyDown;
			OnCloseQuery = FormCloseQuery;
			FormClosed += (s, e) => { TCloseAction Action = TCloseAction.caHide; FormClose(this, ref Action); };
		}
	}
}
