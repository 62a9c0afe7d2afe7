// The rich-text edit dialog of the frames (its body is not in the tree; TMvRichEditForm.cs holds its class reference):
// shows a rich edit's text in a larger window and, on OK, puts the edited text back.
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Vcl;

namespace MvRichEditFormUnit
{
	public partial class TMvRichEditForm
	{
		public TRichEdit RichEdit;
		public TButton OkButton;
		public TButton CancelButton_;

		public TMvRichEditForm(Component AOwner) : base(AOwner) { }
		public TMvRichEditForm(Component AOwner, int Dummy, TCustomForm.CustomFormCreateOption Option) : base(AOwner, Dummy, Option) { }

		protected override void CreateComponents()
		{
			Width = 800;
			Height = 600;
			StartPosition = FormStartPosition.CenterParent;
			OkButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Dock = DockStyle.Right };
			CancelButton_ = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Dock = DockStyle.Right };
			TPanel Buttons = new TPanel(this) { Dock = DockStyle.Bottom, Height = 32 };
			Buttons.Controls.Add(OkButton);
			Buttons.Controls.Add(CancelButton_);
			RichEdit = new TRichEdit(this) { Dock = DockStyle.Fill };
			Controls.Add(RichEdit);
			Controls.Add(Buttons);
			CancelButton = CancelButton_;
		}

		/// <summary>Edits the rich edit's text in the dialog; OK writes it back (formatting kept), Cancel leaves it.</summary>
		public static void CreateModal(MvRichEditFormFactory Self, TCustomRichEdit RichEdit)
		{
			TMvRichEditForm F = (TMvRichEditForm)Self.Create(null);
			try
			{
				F.RichEdit.Rtf = RichEdit.Rtf;
				F.RichEdit.ReadOnly = RichEdit.ReadOnly;
				if (F.ShowModal() == (int)TModalResult.mrOk && !RichEdit.ReadOnly)
					RichEdit.Rtf = F.RichEdit.Rtf;
			}
			finally
			{
				F.Free();
			}
		}

		public partial class MvRichEditFormFactory
		{
			public static MvRichEditFormFactory SpecialRiskText;
		}
	}
}
