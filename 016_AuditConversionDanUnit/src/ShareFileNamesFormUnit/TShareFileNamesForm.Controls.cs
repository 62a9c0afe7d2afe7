// The controls of TShareFileNamesForm (its form file is not in the tree): a text, the list of the copies, OK and Cancel.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace ShareFileNamesFormUnit
{
	public partial class TShareFileNamesForm
	{
		void CreateControls()
		{
			Text = "Del revisionsfil";
			ClientWidth = 420;
			ClientHeight = 260;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			Info_Label = new TLabel(this) { Caption = "Revisionsfilen deles i disse filer:", Left = 12, Top = 12, Width = 396 };
			Files_ListBox = new TListBox(this) { Left = 12, Top = 36, Width = 396, Height = 176 };
			OKButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 248, Top = 224 };
			CancelButton = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 332, Top = 224 };
			Controls.AddRange(new Control[] { Info_Label, Files_ListBox, OKButton, CancelButton });
			AcceptButton = OKButton;
			((Form)this).CancelButton = CancelButton;
		}
	}
}
