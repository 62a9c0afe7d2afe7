// The controls of TAddUrlForm (its form resource, not in the tree): the address and its description, OK, Cancel and Help.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace AddUrlFormUnit
{
	public partial class TAddUrlForm
	{
		protected override void CreateComponents()
		{
			Text = "Tilføj link";
			ClientWidth = 420;
			ClientHeight = 150;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			KeyPreview = true;
			UrlLabel = new TLabel(this) { Caption = "Adresse", Left = 12, Top = 16, AutoSize = true };
			UrlEdit = new TEdit(this) { Left = 100, Top = 12, Width = 308 };
			DescriptionLabel = new TLabel(this) { Caption = "Beskrivelse", Left = 12, Top = 48, AutoSize = true };
			DescriptionEdit = new TEdit(this) { Left = 100, Top = 44, Width = 308 };
			Bevel1 = new TBevel(this) { Left = 12, Top = 100, Width = 396, Height = 2 };
			OkButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 172, Top = 114 };
			CancelButton = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 252, Top = 114 };
			HelpButton = new TButton(this) { Caption = "Hjælp", Left = 332, Top = 114 };
			Controls.AddRange(new Control[] { UrlLabel, UrlEdit, DescriptionLabel, DescriptionEdit, Bevel1, OkButton, CancelButton, HelpButton });
			AcceptButton = OkButton;
			((Form)this).CancelButton = CancelButton;
			HelpButton.OnClick = HelpButtonClick;
			OnKeyDown = FormKeyDown;
		}
	}
}
