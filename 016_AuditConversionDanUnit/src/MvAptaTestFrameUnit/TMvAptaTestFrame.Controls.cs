// The controls of TMvAptaTestFrame (its form file is not in the tree): created, placed and wired in code. Top: the state
// panel (the top panel frame goes in it). Below, in a scroll box: the test questions grid (painted and measured by the
// frame) with its buttons (test report and its options menu, edit, new, delete, move up/down, the template menu in
// template mode), then the conclusion and the summary ("conclusion-memo", "summary-memo" and their add-to flags of the
// APTA test model, last year's text fetched by the link labels). Also the two handlers of the report documents'
// submenus: show a test report document, delete one (the menu item's Tag counts the documents with menu items).
using System.Windows.Forms;
using static ControlUtilsUnit.TControlPlacing;
using Elrevia.Vcl;
using MvModelViewControlsUnit;

namespace MvAptaTestFrameUnit
{
	public partial class TMvAptaTestFrame
	{
		private T Button<T>(T Result, string Caption, int Left, int Width, TNotifyEvent Click) where T : TButton
		{
			Result.Caption = Caption;
			Result.OnClick = Click;
			return At(Result, ButtonsPanel, Left, 6, Width, 25);
		}

		private TMenuItem MenuItem(TMenuItem Parent, string Caption, TNotifyEvent Click)
		{
			TMenuItem Result = new TMenuItem(this) { Caption = Caption, OnClick = Click };
			Parent.Add(Result);
			return Result;
		}

		private TMvCheckBox MvCheckBox(Control Parent, string Address, int Left)
		{
			TMvCheckBox Result = At(new TMvCheckBox(this) { Address = Address }, Parent, Left, 128, 180, 17);
			Result.ReconnectToView(AptaTestModelView);
			return Result;
		}

		/// <summary>A conclusion or summary block: its frame, caption, last year's link, memo and three add-to flags.</summary>
		private TPanel Block(string Caption, string LinkCaption, out TShape Shape, out TLabel Label, out TMvLinkLabel Link, TNotifyEvent LinkClick,
			string MemoAddress, out TMvMemo Memo)
		{
			TPanel Result = Put(new TPanel(this), BottomPanel, DockStyle.Top, 155);
			Shape = At(new TShape(this), Result, 4, 2, 2, 148);
			Label = At(new TLabel(this) { Caption = Caption, AutoSize = true }, Result, 12, 4, 200, 15);
			Link = At(new TMvLinkLabel(this) { Caption = LinkCaption }, Result, 500, 4, 200, 15);
			Link.OnClick = LinkClick;
			Memo = At(new TMvMemo(this) { Address = MemoAddress, ScrollBars = ScrollBars.Vertical }, Result, 12, 22, 700, 100);
			Memo.ReconnectToView(AptaTestModelView);
			return Result;
		}

		/// <summary>Makes the frame's controls (called first in the constructor).</summary>
		private void CreateControls()
		{
			AptaTestModelView = new MvViewUnit.TView(this);
			SaveDialog = new TSaveDialog(this);

			TemplatePopupMenu = new TPopupMenu(this);
			GenerateTemplateFromCode = MenuItem(TemplatePopupMenu.Items, "Dan skabelon fra kode", GenerateTemplateFromCodeClick);
			GenerateTemplateFromGrid = MenuItem(TemplatePopupMenu.Items, "Gem spørgsmål som skabelon...", GenerateTemplateFromGridClick);
			GenerateTestReportOptionPopupMenu = new TPopupMenu(this) { OnPopup = GenerateTestReportOptionPopupMenuPopup };
			GenerateHitListMenuItem = MenuItem(GenerateTestReportOptionPopupMenu.Items, "Dan hitliste", GenerateHitListMenuItemClick);
			PreviewReportMenuItem = MenuItem(GenerateTestReportOptionPopupMenu.Items, "Vis testrapport", PreviewReportMenuItemClick);
			MenuSeparatorOne = MenuItem(GenerateTestReportOptionPopupMenu.Items, "-", null);
			ShowReportMenuItem = MenuItem(GenerateTestReportOptionPopupMenu.Items, "Vis rapport", null);
			DeleteReportMenuItem = MenuItem(GenerateTestReportOptionPopupMenu.Items, "Slet rapport", null);
			MenuSeparatorTwo = MenuItem(GenerateTestReportOptionPopupMenu.Items, "-", null);
			GetDefaultQueriesMenuItem = MenuItem(GenerateTestReportOptionPopupMenu.Items, "Hent standardspørgsmål", GetDefaultQueriesMenuItemClick);
			GetDefaultForActiveQuery = MenuItem(GenerateTestReportOptionPopupMenu.Items, "Hent standard for valgte spørgsmål", GetDefaultForActiveQueryClick);
			UndeleteSystemQueries = MenuItem(GenerateTestReportOptionPopupMenu.Items, "Gendan slettede standardspørgsmål...", UndeleteSystemQueriesClick);

			MainTopPanel = Put(new TPanel(this), this, DockStyle.Top, 120);
			BottomScrollBox = Put(new TScrollBox(this) { AutoScroll = true }, this, DockStyle.Fill, 0);
			BottomPanel = Put(new TPanel(this), BottomScrollBox, DockStyle.Top, 800);

			TestPanel = Put(new TPanel(this), BottomPanel, DockStyle.Top, 480);
			ButtonsPanel = Put(new TPanel(this), TestPanel, DockStyle.Bottom, 37);
			TestQuestionsStringGrid = Put(new TStringGrid(this) { DefaultRowHeight = 18, FixedCols = 0, FixedRows = 1, RowCount = 1 }, TestPanel, DockStyle.Fill, 0);
			TestQuestionsStringGrid.OnDrawCell = TestQuestionsStringGridDrawCell;
			GenerateTestReportButton = Button(new TButton(this), "Testrapport...", 8, 100, GenerateTestReportButtonClick);
			GenerateTestReportOptionsBitBtn = Button(new TBitBtn(this), "▼", 108, 22, GenerateTestReportOptionsBitBtnClick);
			EditTestButton = Button(new TButton(this), "Rediger...", 140, 80, EditTestButtonClick);
			NewTestButton = Button(new TButton(this), "Ny...", 225, 80, NewTestButtonClick);
			DeleteTestButton = Button(new TButton(this), "Slet", 310, 80, DeleteTestButtonClick);
			MoveTestUpBitBtn = Button(new TBitBtn(this), "Op", 395, 50, MoveTestUpBitBtnClick);
			MoveTestDownBitBtn = Button(new TBitBtn(this), "Ned", 450, 50, MoveTestDownBitBtnClick);
			TemplateBitBtn = Button(new TBitBtn(this), "Skabelon", 520, 80, TemplateBitBtnClick);

			ConclusionPanel = Block("Konklusion", "Hent sidste års tekst", out Shape2, out ConclusionLabel, out GetPrevYears_Conclusion_MvLinkLabel,
				GetPrevYears_Conclusion_MvLinkLabelClick, "conclusion-memo", out ConclusionTextMvMemo);
			Print_Description_to_PM_MvCheckBox = MvCheckBox(ConclusionPanel, "add-to-pm-conclusion", 12);
			AddToLetterMvCheckBox = MvCheckBox(ConclusionPanel, "add-to-letter-conclusion", 200);
			AddToModifiedMvCheckBox = MvCheckBox(ConclusionPanel, "add-to-modified-conclusion", 390);
			SummaryPanel = Block("Opsummering", "Hent sidste års tekst", out Shape4, out SummaryText_Label, out GetPrevYears_Summary_MvLinkLabel,
				GetPrevYears_Summary_MvLinkLabelClick, "summary-memo", out SummaryText_MvMemo);
			Print_to_PM_Summary_MvCheckBox = MvCheckBox(SummaryPanel, "add-to-pm-summary", 12);
			AddToLetterSummaryMvCheckBox = MvCheckBox(SummaryPanel, "add-to-letter-summary", 200);
			AddToModifiedSummaryMvCheckBox = MvCheckBox(SummaryPanel, "add-to-modified-summary", 390);
		}

		/// <summary>The test report document of a submenu item: the Tag-th of FTestWpDocs not connected to a template.</summary>
		private WordProcessorModelUnit.TWordProcessorModel QueryWp(object Sender)
		{
			int Index = ((TMenuItem)Sender).Tag;
			for (int I = 0; I < FTestWpDocs.Count; I++)
			{
				WordProcessorModelUnit.TWordProcessorModel Wp = (WordProcessorModelUnit.TWordProcessorModel)FTestWpDocs[I];
				if (!AuditWpRoutinesUnit.TWpRoutines.IsWpConnectedToTemplate(Wp) && Index-- == 0)
					return Wp;
			}
			return null;
		}

		internal void ShowQueryWp(object Sender)
		{
			WordProcessorModelUnit.TWordProcessorModel Wp = QueryWp(Sender);
			if (Wp != null)
				AuditWpRoutinesUnit.TWpDlg.ShowDlg(FAppStorageUnit, Wp);
		}

		internal void DeleteQueryWp(object Sender)
		{
			WordProcessorModelUnit.TWordProcessorModel Wp = QueryWp(Sender);
			if (Wp != null && CYVEVIAMessagesUnit.TMEPMessages.AskMsg(8732, Elrevia.Vcl.Units.SysUtils.Format("Vil slette rapporten \"%0:S\"?", new object[] { Wp.Title })) == 0)
				((AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).WpModelManager.DeleteModel(Wp.Identifier);
		}
	}
}
