// The controls of TAttachExternalFileForm (its form resource, not in the tree): the file attached (read only), its
// description, whether it is attached as a link and whether it belongs to this year only, OK, Cancel and Help.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace AttachExternalFileFormUnit
{
	public partial class TAttachExternalFileForm
	{
		protected override void CreateComponents()
		{
			Text = "Vedhæft fil";
			ClientWidth = 460;
			ClientHeight = 190;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			KeyPreview = true;
			OriginalFileNameLabel = new TLabel(this) { Caption = "Fil", Left = 12, Top = 16, AutoSize = true };
			OriginalFileNameEdit = new TEdit(this) { Left = 100, Top = 12, Width = 348, ReadOnly = true };
			DescriptionLabel = new TLabel(this) { Caption = "Beskrivelse", Left = 12, Top = 48, AutoSize = true };
			DescriptionEdit = new TEdit(this) { Left = 100, Top = 44, Width = 348 };
			AsLinkCheckBox = new TCheckBox(this) { Caption = "Vedhæft som link", Left = 100, Top = 74, Width = 300 };
			YearIndependent_CheckBox = new TCheckBox(this) { Caption = "Kun for dette år", Left = 100, Top = 96, Width = 300 };
			Bevel1 = new TBevel(this) { Left = 12, Top = 136, Width = 436, Height = 2 };
			OkButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 212, Top = 152 };
			CancelButton = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 292, Top = 152 };
			HelpButton = new TButton(this) { Caption = "Hjælp", Left = 372, Top = 152 };
			Controls.AddRange(new Control[] { OriginalFileNameLabel, OriginalFileNameEdit, DescriptionLabel, DescriptionEdit, AsLinkCheckBox,
				YearIndependent_CheckBox, Bevel1, OkButton, CancelButton, HelpButton });
			AcceptButton = OkButton;
			((Form)this).CancelButton = CancelButton;
			AsLinkCheckBox.OnClick = AsLinkCheckBoxClick;
			HelpButton.OnClick = HelpButtonClick;
			OnKeyDown = FormKeyDown;
		}
	}
}
