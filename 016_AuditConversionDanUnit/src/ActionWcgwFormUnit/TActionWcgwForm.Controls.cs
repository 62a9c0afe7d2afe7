// The controls of TActionWcgwForm (its form resource, not in the tree): the text of what can go wrong, whether it is on
// and of special risk, the post type's account claims and the process's controls as check lists, OK, Cancel and Help.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace ActionWcgwFormUnit
{
	public partial class TActionWcgwForm
	{
		protected override void CreateComponents()
		{
			Text = "Hvad kan gå galt";
			ClientWidth = 520;
			ClientHeight = 420;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			KeyPreview = true;
			Shape1 = new TShape(this) { Left = 0, Top = 0, Width = 520, Height = 4, BackColor = System.Drawing.SystemColors.Highlight };
			DescriptionLabel = new TLabel(this) { Caption = "Beskrivelse", Left = 12, Top = 14, AutoSize = true };
			DescriptionEdit = new TEdit(this) { Left = 12, Top = 32, Width = 496 };
			IsOnCheckBox = new TCheckBox(this) { Caption = "Aktiv", Left = 12, Top = 60, Width = 200 };
			SpecialRiskCheckBox = new TCheckBox(this) { Caption = "Betydelig risiko", Left = 220, Top = 60, Width = 200 };
			AuditClaimsLabel = new TLabel(this) { Caption = "Revisionsmål", Left = 12, Top = 90, AutoSize = true };
			AuditClaimsCheckListBox = new TCheckListBox(this) { Left = 12, Top = 108, Width = 496, Height = 120 };
			ControlsLabel = new TLabel(this) { Caption = "Kontroller", Left = 12, Top = 236, AutoSize = true };
			ControlsCheckListBox = new TCheckListBox(this) { Left = 12, Top = 254, Width = 496, Height = 120 };
			OkButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 272, Top = 386 };
			CancelButton = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 352, Top = 386 };
			HelpButton = new TButton(this) { Caption = "Hjælp", Left = 432, Top = 386 };
			Controls.AddRange(new Control[] { Shape1, DescriptionLabel, DescriptionEdit, IsOnCheckBox, SpecialRiskCheckBox, AuditClaimsLabel,
				AuditClaimsCheckListBox, ControlsLabel, ControlsCheckListBox, OkButton, CancelButton, HelpButton });
			AcceptButton = OkButton;
			((Form)this).CancelButton = CancelButton;
			HelpButton.OnClick = HelpButtonClick;
			OnKeyDown = FormKeyDown;
			OnCreate = FormCreate;
		}
	}
}
