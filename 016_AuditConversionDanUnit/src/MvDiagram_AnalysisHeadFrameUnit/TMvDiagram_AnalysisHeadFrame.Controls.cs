// The controls of TMvDiagram_AnalysisHeadFrame (its form file is not in the tree): created and placed in code. Top
// down: the top panel's host, the form checklist's host, and in the scrolling bottom the conclusion memo (its label's
// caption comes from TCompData.SetConclusionMemoCaption), bound to "conclusion-memo" of
// TMvDiagram_AnalysisHead_Model.PageFactory.
using System.Windows.Forms;
using static ControlUtilsUnit.TControlPlacing;
using Elrevia.Vcl;
using MvModelViewControlsUnit;

namespace MvDiagram_AnalysisHeadFrameUnit
{
	public partial class TMvDiagram_AnalysisHeadFrame
	{
		/// <summary>Makes the frame's controls (called in the constructor).</summary>
		private void CreateControls()
		{
			Diagram_AnalysisHeadView = new MvViewUnit.TView(this);
			MainTopPanel = Put(new TPanel(this) { Caption = "" }, this, DockStyle.Top, 80);
			FormCheckList_Panel = Put(new TPanel(this) { Caption = "" }, this, DockStyle.Top, 120);
			BottomScrollBox = Put(new TScrollBox(this), this, DockStyle.Fill, 0);
			ConclusionPanel = Put(new TPanel(this) { Caption = "" }, BottomScrollBox, DockStyle.Top, 200);
			Shape1 = At(new TShape(this), ConclusionPanel, 8, 4, 700, 1);
			ConclusionLabel = At(new TLabel(this) { AutoSize = true }, ConclusionPanel, 8, 10, 300, 15);
			ConclusionTextMvMemo = At(new TMvMemo(this) { Address = "conclusion-memo", ScrollBars = ScrollBars.Vertical }, ConclusionPanel, 8, 30, 700, 160);
			ConclusionTextMvMemo.ReconnectToView(Diagram_AnalysisHeadView);
		}
	}
}
