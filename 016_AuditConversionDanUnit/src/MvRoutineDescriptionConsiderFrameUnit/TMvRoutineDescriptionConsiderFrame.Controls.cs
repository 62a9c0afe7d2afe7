// The controls of TMvRoutineDescriptionConsiderFrame (its form file is not in the tree): the top panel's host with the
// top panel (caption, approvals and guide text of the page, the models TMvRoutineDescriptionModel.PageFactory makes).
using System.Windows.Forms;
using Elrevia.Vcl;

namespace MvRoutineDescriptionConsiderFrameUnit
{
	public partial class TMvRoutineDescriptionConsiderFrame
	{
		internal TPanel MainTopPanel;
		internal TopPanelFrameUnit.TTopPanel_Frame TopPanel_Frame;

		/// <summary>Makes the frame's controls (called in the constructor).</summary>
		private void CreateControls()
		{
			MainTopPanel = new TPanel(this) { Dock = DockStyle.Top, Height = 80 };
			Controls.Add(MainTopPanel);
			TopPanel_Frame = new TopPanelFrameUnit.TTopPanel_Frame(MainTopPanel) { Dock = DockStyle.Fill };
		}
	}
}
