// The dialog behind IUpdateAllegations (no implementation in the tree; the application registers one instance with
// TUpdateAllegations.SetInterface(new TUpdateAllegationsForm(null))): asks how a checklist's questions are updated: reload them from the template (answers
// and notes go), clear every answer, or clear every note and to-PM mark. Cancel leaves the checklist as it is.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace UpdateAllegationsUnit
{
	[Elrevia.Delphi.TUnitName("UpdateAllegationsUnit")]
	public partial class TUpdateAllegationsForm : TForm, IUpdateAllegations
	{
		public TRadioGroup ChoiceRadioGroup;
		public TButton OkButton;
		public TButton CancelButton_;

		public TUpdateAllegationsForm(System.ComponentModel.Component AOwner) : base(AOwner) { }

		protected override void CreateComponents()
		{
			Text = "Opdater spørgsmål";
			ClientWidth = 440;
			ClientHeight = 170;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ChoiceRadioGroup = new TRadioGroup(this) { Caption = "Vælg", Left = 12, Top = 8, Width = 416, Height = 112 };
			ChoiceRadioGroup.Items.Add("Hent spørgsmålene igen fra skabelonen (svar og noter slettes)");
			ChoiceRadioGroup.Items.Add("Slet alle svar");
			ChoiceRadioGroup.Items.Add("Slet alle noter og markeringer til PM");
			ChoiceRadioGroup.ItemIndex = 0;
			OkButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 268, Top = 132, Width = 75 };
			CancelButton_ = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 353, Top = 132, Width = 75 };
			Controls.AddRange(new Control[] { ChoiceRadioGroup, OkButton, CancelButton_ });
			AcceptButton = OkButton;
			CancelButton = CancelButton_;
		}

		/// <summary>Shows the dialog (again) and gives the user's choice; uaCancel when cancelled.</summary>
		public TAskResultUpdateAllegation AskUpdateAllegations()
		{
			ChoiceRadioGroup.ItemIndex = 0;
			if (ShowModal() != (int)TModalResult.mrOk)
				return TAskResultUpdateAllegation.uaCancel;
			switch (ChoiceRadioGroup.ItemIndex)
			{
				case 0: return TAskResultUpdateAllegation.uaOk;
				case 1: return TAskResultUpdateAllegation.uaAllCb;
				case 2: return TAskResultUpdateAllegation.uaAllNotes;
				default: return TAskResultUpdateAllegation.uaCancel;
			}
		}
	}
}
