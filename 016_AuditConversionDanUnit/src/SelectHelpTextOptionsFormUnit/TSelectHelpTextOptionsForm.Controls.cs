// The controls of TSelectHelpTextOptionsForm (its form resource, not in the tree): the printout options as a radio group,
// one line per THelpTextOptions value in its order, OK and Cancel.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace SelectHelpTextOptionsFormUnit
{
	public partial class TSelectHelpTextOptionsForm
	{
		protected override void CreateComponents()
		{
			Text = "Udskrift af hjælpetekster";
			ClientWidth = 360;
			ClientHeight = 150;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			HelpOptionsRadioGroup = new TRadioGroup(this) { Caption = "Udskriv", Left = 12, Top = 8, Width = 336, Height = 96 };
			HelpOptionsRadioGroup.Items.Add("Beskrivelse uden hjælpetekst");
			HelpOptionsRadioGroup.Items.Add("Beskrivelse med hjælpetekst");
			HelpOptionsRadioGroup.Items.Add("Formular med hjælpetekst");
			OkButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 188, Top = 116 };
			CancelButton = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 272, Top = 116 };
			Controls.AddRange(new Control[] { HelpOptionsRadioGroup, OkButton, CancelButton });
			AcceptButton = OkButton;
			((Form)this).CancelButton = CancelButton;
		}
	}
}
