// The controls of TSelectProcessControlsForm (its form resource, not in the tree): the process's controls to tick, OK,
// Cancel and Help; F1 opens the help too.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace SelectProcessControlsFormUnit
{
	public partial class TSelectProcessControlsForm
	{
		protected override void CreateComponents()
		{
			Text = "Vælg kontroller";
			ClientWidth = 460;
			ClientHeight = 340;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			KeyPreview = true;
			Label1 = new TLabel(this) { Caption = "Vælg de kontroller der skal med i testplanen", Left = 12, Top = 10, AutoSize = true };
			CheckListBox = new TCheckListBox(this) { Left = 12, Top = 30, Width = 436, Height = 264, IntegralHeight = false };
			OkButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 208, Top = 306 };
			CancelButton = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 290, Top = 306 };
			HelpButton = new TButton(this) { Caption = "Hjælp", Left = 372, Top = 306 };
			HelpButton.OnClick = HelpButtonClick;
			Controls.AddRange(new Control[] { Label1, CheckListBox, OkButton, CancelButton, HelpButton });
			AcceptButton = OkButton;
			((Form)this).CancelButton = CancelButton;
			OnCreate = FormCreate;
			OnKeyDown = FormKeyDown;
		}
	}
}
