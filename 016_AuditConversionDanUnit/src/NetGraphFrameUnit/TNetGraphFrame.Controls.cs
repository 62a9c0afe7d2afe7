// The controls of TNetGraphFrame (its form file is not in the tree): created, placed and wired in code. The graph image
// fills the frame above the button panel (OK, help, save, advanced, copy, each showing its action); the popup menu
// offers copy, save and advanced.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace NetGraphFrameUnit
{
	public partial class TNetGraphFrame
	{
		private TButton ActionButton(TAction Action, int Left)
		{
			TButton Result = new TButton(this) { Left = Left, Top = 8, Width = 75, Height = 25 };
			Result.Action = Action;
			ButtonPanel.Controls.Add(Result);
			return Result;
		}

		/// <summary>Makes the frame's controls (called first in the constructor).</summary>
		private void CreateControls()
		{
			ActionList = new TActionList(this);
			AdvancedDlgAction = new TAction(this) { Caption = "Avanceret...", ActionList = ActionList };
			CopyAction = new TAction(this) { Caption = "Kopier", ActionList = ActionList };
			SaveAction = new TAction(this) { Caption = "Gem...", ActionList = ActionList };
			CloseAction = new TAction(this) { Caption = "OK", ActionList = ActionList };
			HelpAction = new TAction(this) { Caption = "Hjælp", ActionList = ActionList };

			ButtonPanel = new TPanel(this) { Dock = DockStyle.Bottom, Height = 41 };
			Bevel2 = new TBevel(this) { Dock = DockStyle.Top, Height = 2 };
			ButtonPanel.Controls.Add(Bevel2);
			OKButton = ActionButton(CloseAction, 8);
			HelpButton = ActionButton(HelpAction, 88);
			SaveButton = ActionButton(SaveAction, 168);
			AdvancedButton = ActionButton(AdvancedDlgAction, 248);
			CopyButton = ActionButton(CopyAction, 328);

			PopupMenu = new TPopupMenu(this);
			CopyAction1 = new TMenuItem(this) { Caption = "Kopier" };
			Save1 = new TMenuItem(this) { Caption = "Gem..." };
			N1 = new TMenuItem(this) { Caption = "-" };
			Advanced1 = new TMenuItem(this) { Caption = "Avanceret..." };
			PopupMenu.Items.Add(CopyAction1);
			PopupMenu.Items.Add(Save1);
			PopupMenu.Items.Add(N1);
			PopupMenu.Items.Add(Advanced1);

			SavePictureDialog = new TSavePictureDialog(this);
			GraphImage = new TImage(this) { Dock = DockStyle.Fill, ContextMenuStrip = PopupMenu };
			Controls.Add(GraphImage);
			Controls.Add(ButtonPanel);
		}
	}
}
