// Unit UiInput (not in the tree): InputBox, the dialog asking the user for one text (the name of a document template
// archive, a company name): at most MaxLength characters; OK closes it only when the check ValidFunc (if any) takes
// the text. Returns the modal result (1 = OK).
using Elrevia.Vcl;

namespace UiInput
{
	public delegate bool TValidFunc(string Value);
}

namespace UiInput.Units
{
	[Elrevia.Delphi.TUnitName("UiInput")]
	public sealed partial class UiInput
	{
		public static int InputBox(string ACaption, string APrompt, ref string Value, int MaxLength, int Flags, global::UiInput.TValidFunc ValidFunc, int HelpContext)
		{
			using (TForm Form = new TForm(null))
			{
				Form.Caption = ACaption;
				Form.Name = "InputBoxForm";
				Form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
				Form.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
				Form.ClientSize = new System.Drawing.Size(340, 100);
				TLabel Prompt = new TLabel(Form) { Caption = APrompt, Left = 12, Top = 12, Width = 316 };
				TEdit Edit = new TEdit(Form) { Name = "InputEdit", Text = Value ?? "", MaxLength = MaxLength, Left = 12, Top = 34, Width = 316 };
				TButton OkButton = new TButton(Form) { Name = "OkButton", Caption = "OK", Left = 172, Top = 66, Width = 75 };
				TButton CancelButton = new TButton(Form) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 253, Top = 66, Width = 75 };
				OkButton.OnClick = Sender => { if (ValidFunc == null || ValidFunc(Edit.Text)) Form.ModalResult = TModalResult.mrOk; };
				Form.Controls.AddRange(new System.Windows.Forms.Control[] { Prompt, Edit, OkButton, CancelButton });
				int Result = Form.ShowModal();
				if (Result == 1) Value = Edit.Text;
				return Result;
			}
		}
	}
}
