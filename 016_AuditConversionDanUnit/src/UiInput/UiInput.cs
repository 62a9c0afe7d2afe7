// UiInput (not in the tree): the input box the audit application asks a single text with: a caption, a prompt, the
// text (at most MaxLength characters), and a check of the text that must pass before OK closes the box.
using Elrevia.Vcl;

namespace UiInput
{
	/// <summary>True when the text may be taken; else the box stays open.</summary>
	public delegate bool TValidFunc(string Value);
}

namespace UiInput.Units
{
	public static class UiInput
	{
		/// <summary>Shows the box; 1 (mrOk) with Value changed when OK was chosen, else 2 (mrCancel).</summary>
		public static int InputBox(string Caption, string Prompt, ref string Value, int MaxLength, int HelpContext, global::UiInput.TValidFunc Valid, int Flags)
		{
			TForm Form = new TForm(null) { Caption = Caption, ClientWidth = 360, ClientHeight = 96 };
			try
			{
				new TLabel(Form) { Caption = Prompt, Left = 8, Top = 8, Parent = Form };
				TEdit Edit = new TEdit(Form) { Text = Value, MaxLength = MaxLength, Left = 8, Top = 28, Width = 344, Parent = Form };
				TButton Ok = new TButton(Form) { Caption = "OK", Left = 196, Top = 62, Default = true, Parent = Form };
				new TButton(Form) { Caption = "Annuller", Left = 276, Top = 62, ModalResult = TModalResult.mrCancel, Parent = Form };
				Ok.OnClick = Sender => { if (Valid == null || Valid(Edit.Text)) Form.ModalResult = TModalResult.mrOk; };
				if (Form.ShowModal() != (int)TModalResult.mrOk) return (int)TModalResult.mrCancel;
				Value = Edit.Text;
				return (int)TModalResult.mrOk;
			}
			finally { Form.Free(); }
		}
	}
}
