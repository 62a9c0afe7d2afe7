// The controls of TMvDiagram_AnalysisFrame (its form file is not in the tree): created, placed and wired in code. Top:
// the page's top panel. Below, scrolling: the diagram (its update button and the image CreateDiagram draws into), the
// conclusion and the summary, each a memo with the link that fetches last year's text and the three add-to flags whose
// captions InitGui sets. The bound controls take the addresses TMvDiagram_AnalysisModel.PageFactory makes; captions are
// Danish words chosen here.
using System.Windows.Forms;
using static ControlUtilsUnit.TControlPlacing;
using Elrevia.Vcl;
using MvModelViewControlsUnit;

namespace MvDiagram_AnalysisFrameUnit
{
	public partial class TMvDiagram_AnalysisFrame
	{
		T Bound<T>(T C, string Address, Control Parent, int Left, int Top, int Width, int Height) where T : Control, MvViewUnit.IMvControl
		{
			C.Address = Address;
			At(C, Parent, Left, Top, Width, Height);
			C.ReconnectToView(Diagram_AnalysisModelView);
			return C;
		}

		/// <summary>A text part (the conclusion or the summary): its line, heading, link to last year's text, memo and flags.</summary>
		TPanel TextPanel(string Caption, string Prefix, string Suffix, out TShape Line, out TLabel Heading, out TMvLinkLabel Link, out TMvMemo Memo,
			out TMvCheckBox ToPM, out TMvCheckBox ToLetter, out TMvCheckBox ToModified)
		{
			TPanel Result = new TPanel(this) { Dock = DockStyle.Top, Height = 190, Caption = "" };
			BottomPanel.Controls.Add(Result);
			Result.BringToFront();
			Line = At(new TShape(this), Result, 8, 4, 700, 1);
			Heading = At(new TLabel(this) { Caption = Caption, AutoSize = true }, Result, 8, 10, 200, 15);
			Link = At(new TMvLinkLabel(this) { Caption = "Hent sidste års tekst", AutoSize = true }, Result, 500, 10, 200, 15);
			Memo = Bound(new TMvMemo(this), Prefix + "-memo", Result, 8, 30, 700, 100);
			ToPM = Bound(new TMvCheckBox(this), "add-to-pm" + Suffix, Result, 8, 136, 230, 21);
			ToLetter = Bound(new TMvCheckBox(this), "add-to-letter-description" + Suffix, Result, 244, 136, 230, 21);
			ToModified = Bound(new TMvCheckBox(this), "add-to-modified" + Suffix, Result, 480, 136, 230, 21);
			return Result;
		}

		/// <summary>Makes the frame's controls (called in the constructor).</summary>
		private void CreateControls()
		{
			Diagram_AnalysisModelView = new MvViewUnit.TView(this);
			MainTopPanel = new TPanel(this) { Dock = DockStyle.Top, Height = 80, Caption = "" };
			BottomScrollBox = new TScrollBox(this) { Dock = DockStyle.Fill };
			Controls.Add(BottomScrollBox);
			Controls.Add(MainTopPanel);
			BottomPanel = new TPanel(this) { Dock = DockStyle.Top, Height = 830, Caption = "" };
			BottomScrollBox.Controls.Add(BottomPanel);

			Main_DiagramPanel = new TPanel(this) { Dock = DockStyle.Top, Height = 440, Caption = "" };
			BottomPanel.Controls.Add(Main_DiagramPanel);
			DiagramButton_Panel = new TPanel(this) { Dock = DockStyle.Top, Height = 36, Caption = "" };
			Main_DiagramPanel.Controls.Add(DiagramButton_Panel);
			Update_Button = At(new TButton(this) { Caption = "Opdater" }, DiagramButton_Panel, 8, 6, 100, 23);
			Update_Button.OnClick = Update_ButtonClick;
			PolyDiagramPanel = new TPanel(this) { Dock = DockStyle.Fill, Caption = "" };
			Main_DiagramPanel.Controls.Add(PolyDiagramPanel);
			PolyDiagramPanel.BringToFront();
			PolynomialDiagramImage = At(new TImage(this), PolyDiagramPanel, 8, 4, 700, 390);

			ConclusionPanel = TextPanel("Konklusion", "conclusion", "", out Shape2, out ConclusionLabel, out GetPrevYears_Conclusion_MvLinkLabel, out ConclusionTextMvMemo,
				out Print_Description_to_PM_MvCheckBox, out AddToLetterMvCheckBox, out AddToModifiedMvCheckBox);
			GetPrevYears_Conclusion_MvLinkLabel.OnClick = GetPrevYears_Conclusion_MvLinkLabelClick;
			SummaryPanel = TextPanel("Opsummering", "summary", "-summary", out Shape4, out SummaryText_Label, out GetPrevYears_Summary_MvLinkLabel, out SummaryText_MvMemo,
				out Print_to_PM_Summary_MvCheckBox, out AddToLetterSummaryMvCheckBox, out AddToModifiedSummaryMvCheckBox);
			GetPrevYears_Summary_MvLinkLabel.OnClick = GetPrevYears_Summary_MvLinkLabelClick;
		}
	}
}
