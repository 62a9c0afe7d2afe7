// The controls of TCopyAllDlg (its form resource, not in the tree): the from and to folders as combo boxes with their
// histories and browse buttons, OK (which checks both folders before it closes), Cancel and Help.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace CopyAllDlgUnit
{
	public partial class TCopyAllDlg
	{
		protected override void CreateComponents()
		{
			Text = "Kopier";
			ClientWidth = 460;
			ClientHeight = 150;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			KeyPreview = true;
			FromLabel = new TLabel(this) { Caption = "Fra", Left = 12, Top = 16, AutoSize = true };
			FromComboBox = new TComboBox(this) { Left = 60, Top = 12, Width = 300 };
			FromBrowseButton = new TButton(this) { Caption = "Gennemse...", Left = 368, Top = 11, Width = 80 };
			ToLabel = new TLabel(this) { Caption = "Til", Left = 12, Top = 48, AutoSize = true };
			ToComboBox = new TComboBox(this) { Left = 60, Top = 44, Width = 300 };
			ToBrowseButton = new TButton(this) { Caption = "Gennemse...", Left = 368, Top = 43, Width = 80 };
			Bevel1 = new TBevel(this) { Left = 12, Top = 100, Width = 436, Height = 2 };
			OKButton = new TButton(this) { Caption = "OK", Left = 212, Top = 114 };
			CancelButton = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 292, Top = 114 };
			HelpButton = new TButton(this) { Caption = "Hjælp", Left = 372, Top = 114 };
			Controls.AddRange(new Control[] { FromLabel, FromComboBox, FromBrowseButton, ToLabel, ToComboBox, ToBrowseButton, Bevel1,
				OKButton, CancelButton, HelpButton });
			AcceptButton = OKButton;
			((Form)this).CancelButton = CancelButton;
			OKButton.OnClick = OKButtonClick;
			HelpButton.OnClick = HelpButtonClick;
			FromBrowseButton.OnClick = FromBrowseButtonClick;
			ToBrowseButton.OnClick = ToBrowseButtonClick;
			// As the VCL's OnChange of an editable combo box, a change of the text, typed or chosen.
			FromComboBox.TextChanged += (s, e) => FromComboBoxChange(FromComboBox);
			ToComboBox.TextChanged += (s, e) => ToComboBoxChange(ToComboBox);
			OnShow = FormShow;
			OnKeyDown = FormKeyDown;
		}
	}
}
