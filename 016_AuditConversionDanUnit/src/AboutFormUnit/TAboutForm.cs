// Unit AboutFormUnit (not in the tree): the About dialog: the program's texts and version, an optional logo, and a
// check box whose state the caller passes in and gets back; controls created in code.
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace AboutFormUnit
{
	public enum TAboutCheckBoxState { cbsUnchecked, cbsChecked }

	[TUnitName("AboutFormUnit")]
	public partial class TAboutForm : TForm
	{
		public TLabel CaptionLabel;
		public TLabel TextLabel;
		public TLabel VersionLabel;
		public TCheckBox CheckBox;
		public PictureBox LogoImage;
		public TButton OKButton;

		public TAboutForm(Component AOwner) : base(AOwner) { }

		protected override void CreateComponents()
		{
			ClientWidth = 440;
			ClientHeight = 260;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			LogoImage = new PictureBox { Left = 16, Top = 16, Width = 64, Height = 64, SizeMode = PictureBoxSizeMode.Zoom };
			CaptionLabel = new TLabel(this) { Left = 96, Top = 16, Width = 328, Height = 24, AutoSize = false };
			CaptionLabel.Font = new System.Drawing.Font(CaptionLabel.Font, System.Drawing.FontStyle.Bold);
			VersionLabel = new TLabel(this) { Left = 96, Top = 42, Width = 328, Height = 20, AutoSize = false };
			TextLabel = new TLabel(this) { Left = 96, Top = 66, Width = 328, Height = 110, AutoSize = false };
			CheckBox = new TCheckBox(this) { Left = 96, Top = 184, Width = 328 };
			OKButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 180, Top = 224 };
			Controls.AddRange(new Control[] { LogoImage, CaptionLabel, VersionLabel, TextLabel, CheckBox, OKButton });
			AcceptButton = OKButton;
		}

		/// <summary>Shows the dialog: Caption, the texts (Format'ed with Args), Version and ExtraText; the check box
		/// (CheckBoxText, shown when ShowCheckBox) starts as CheckBoxState and its state is given back.</summary>
		public static void AboutDlg(string[] Args, string Caption, string Text1, string Text2, string CheckBoxText, System.Drawing.Image Logo,
			ref TAboutCheckBoxState CheckBoxState, bool ShowCheckBox, string Version, string ExtraText, bool ShowExtraText)
		{
			TAboutForm Form = new TAboutForm(null);
			try
			{
				Form.Text = Caption;
				Form.CaptionLabel.Caption = Caption;
				Form.VersionLabel.Caption = Version;
				string Text = Text1 + "\r\n\r\n" + Text2;
				if (ShowExtraText && !string.IsNullOrEmpty(ExtraText))
					Text += "\r\n\r\n" + ExtraText;
				Form.TextLabel.Caption = Args != null && Args.Length > 0 ? string.Format(Text, Args) : Text;
				Form.LogoImage.Image = Logo;
				Form.LogoImage.Visible = Logo != null;
				Form.CheckBox.Text = CheckBoxText;
				Form.CheckBox.Visible = ShowCheckBox;
				Form.CheckBox.Checked = CheckBoxState == TAboutCheckBoxState.cbsChecked;
				Form.ShowModal();
				if (ShowCheckBox)
					CheckBoxState = Form.CheckBox.Checked ? TAboutCheckBoxState.cbsChecked : TAboutCheckBoxState.cbsUnchecked;
			}
			finally
			{
				Form.Free();
			}
		}
	}
}
