// The controls of TMvPlanning_EvaluationOfInternalControlFrame (its form file is not in the tree): created, placed and
// wired in code. Top: the top panel's host (bound to the top panel's models, the only ones
// TMvEvalOfInternalControlPlanningModel makes); below, in the scrolling box, the evaluation of the internal control
// (a read-only text, double-click opens the editor), the internal control's text and the notes; the memos have no
// address (the model makes none for them).
using System.Windows.Forms;
using static ControlUtilsUnit.TControlPlacing;
using Elrevia.Vcl;
using MvModelViewControlsUnit;
using MvViewUnit;

namespace MvPlanning_EvaluationOfInternalControlViewUnit
{
  public partial class TMvPlanning_EvaluationOfInternalControlFrame
  {
    /// <summary>Makes the frame's controls (called in the constructor).</summary>
    private void CreateControls()
    {
      PlanningModelView = new TView(this);
      MainTopPanel = new TPanel(this) { Dock = DockStyle.Top, Height = 80 };
      BottomScrollBox = new TScrollBox(this) { Dock = DockStyle.Fill, AutoScroll = true };
      Controls.Add(BottomScrollBox);
      Controls.Add(MainTopPanel);
      BottomPanel = At(new TPanel(this), BottomScrollBox, 0, 0, 880, 560);

      Shape1 = At(new TShape(this), BottomPanel, 8, 0, 850, 1);
      Label1 = At(new TLabel(this) { Caption = "Vurdering af intern kontrol", AutoSize = true }, BottomPanel, 8, 4, 300, 15);
      ScrollBox1 = At(new TScrollBox(this), BottomPanel, 8, 22, 850, 150);
      EvalOfInternalControlMemo = new TMemo(this) { Dock = DockStyle.Fill, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
      EvalOfInternalControlMemo.DoubleClick += (S, E) => EvalOfInternalControlMemoDblClick(EvalOfInternalControlMemo);
      ScrollBox1.Controls.Add(EvalOfInternalControlMemo);

      Shape2 = At(new TShape(this), BottomPanel, 8, 180, 850, 1);
      Label2 = At(new TLabel(this) { Caption = "Intern kontrol", AutoSize = true }, BottomPanel, 8, 184, 300, 15);
      MvLinkLabel1 = At(new TMvLinkLabel(this) { Text = "Hent konklusion", AutoSize = true }, BottomPanel, 740, 184, 120, 15);
      MvLinkLabel1.Click += (S, E) => FetchConclusionFromInternalControlButtonClick(MvLinkLabel1);
      InternalControlTextMvMemo = At(new TMvMemo(this) { ScrollBars = ScrollBars.Vertical }, BottomPanel, 8, 202, 850, 150);

      Shape4 = At(new TShape(this), BottomPanel, 8, 360, 850, 1);
      Label4 = At(new TLabel(this) { Caption = "Bemærkninger", AutoSize = true }, BottomPanel, 8, 364, 300, 15);
      MvMemo1 = At(new TMvMemo(this) { ScrollBars = ScrollBars.Vertical }, BottomPanel, 8, 382, 850, 150);
      Shape3 = At(new TShape(this), BottomPanel, 8, 540, 850, 1);
    }
  }
}
