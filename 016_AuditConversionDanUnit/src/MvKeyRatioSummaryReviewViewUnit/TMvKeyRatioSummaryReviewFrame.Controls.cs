// The controls of TMvKeyRatioSummaryReviewFrame (its form file is not in the tree): the view of the page's models, the
// top panel (InitGui puts the top panel frame in it) and the scroll box InitGui puts the key ratio frame in.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace MvKeyRatioSummaryReviewViewUnit
{
  public partial class TMvKeyRatioSummaryReviewFrame
  {
    /// <summary>Makes the frame's controls (called first in the constructor).</summary>
    private void CreateControls()
    {
      KeyRatioSummaryReviewModelView = new MvViewUnit.TView(this);
      MainTopPanel = new TPanel(this) { Dock = DockStyle.Top, Height = 170 };
      BottomScrollBox = new TScrollBox(this) { Dock = DockStyle.Fill };
      Controls.Add(BottomScrollBox);
      Controls.Add(MainTopPanel);
    }
  }
}
