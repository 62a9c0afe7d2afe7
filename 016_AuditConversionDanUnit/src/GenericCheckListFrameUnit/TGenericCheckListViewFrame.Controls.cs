// The controls of TGenericCheckListViewFrame (its form file is not in the tree): the top panel's host with the top
// panel (caption, approvals and guide text of the page) and, in the scrolling box below, the checklist frame (its own
// controls made by TGenericCheckListFrame.CreateControls; InitGui binds both to the page's view).
using System.Windows.Forms;
using static ControlUtilsUnit.TControlPlacing;
using Elrevia.Vcl;

namespace GenericCheckListFrameUnit
{
	public partial class TGenericCheckListViewFrame
	{
		/// <summary>Makes the frame's controls (called in the constructor).</summary>
		private void CreateControls()
		{
			CheckListView = new MvViewUnit.TView(this);
			MainTopPanel = Put(new TPanel(this), this, DockStyle.Top, 170);
			TopPanel_Frame = Put(new TopPanelFrameUnit.TTopPanel_Frame(this), MainTopPanel, DockStyle.Fill, 0);
			BottomScrollBox = Put(new TScrollBox(this), this, DockStyle.Fill, 0);
			CheckListFrame = Put(new TGenericCheckListFrame(this), BottomScrollBox, DockStyle.Top, 0);
		}
	}
}
