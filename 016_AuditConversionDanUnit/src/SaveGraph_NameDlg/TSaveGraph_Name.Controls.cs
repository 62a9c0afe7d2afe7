// The controls of TSaveGraph_Name (its form resource, not in the tree): the name of the graph to save in the top
// panel, OK and Cancel in the button panel.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace SaveGraph_NameDlg
{
	public partial class TSaveGraph_Name
	{
		protected override void CreateComponents()
		{
			Text = "Gem graf";
			ClientWidth = 320;
			ClientHeight = 110;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			Top_Panel = new TPanel(this) { Dock = DockStyle.Fill };
			Graph_Name_Label = new TLabel(this) { Caption = "Grafens navn", Left = 12, Top = 12, AutoSize = true };
			Graph_Name_Edit = new TEdit(this) { Left = 12, Top = 32, Width = 296 };
			Top_Panel.Controls.AddRange(new Control[] { Graph_Name_Label, Graph_Name_Edit });
			Button_Panel = new TPanel(this) { Dock = DockStyle.Bottom, Height = 40 };
			OKBtn = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 148, Top = 8 };
			CancelBtn = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 232, Top = 8 };
			Button_Panel.Controls.AddRange(new Control[] { OKBtn, CancelBtn });
			Controls.AddRange(new Control[] { Top_Panel, Button_Panel });
			AcceptButton = OKBtn;
			CancelButton = CancelBtn;
		}
	}
}
