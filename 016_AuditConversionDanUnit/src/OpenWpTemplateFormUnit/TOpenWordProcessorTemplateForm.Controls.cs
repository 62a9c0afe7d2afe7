// The controls of TOpenWordProcessorTemplateForm (its form resource, not in the tree): the list of template archives
// (name, kind, template type: the columns UpdateListItems fills) and the buttons Open (OK), Delete, Rename, Cancel and
// Help; F1 opens the help (FormKeyDown). Captions and layout are guessed from the names.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace OpenWpTemplateFormUnit
{
	public partial class TOpenWordProcessorTemplateForm
	{
		protected override void CreateComponents()
		{
			ClientWidth = 520;
			ClientHeight = 320;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			KeyPreview = true;
			ListView = new TListView(this) { Left = 8, Top = 8, Width = 400, Height = 304, ViewStyle = TViewStyle.vsReport, RowSelect = true, ReadOnly = true, MultiSelect = false };
			ListView.Columns.Add().Caption = "Navn";
			ListView.Columns.Add().Caption = "Art";
			ListView.Columns.Add().Caption = "Skabelontype";
			ListView.get_Column(0).Width = 220;
			ListView.get_Column(1).Width = 100;
			ListView.get_Column(2).Width = 76;
			OpenButton = new TButton(this) { Caption = "Åbn", ModalResult = TModalResult.mrOk, Left = 424, Top = 8, Width = 88 };
			DeleteButton = new TButton(this) { Caption = "Slet", Left = 424, Top = 40, Width = 88 };
			RenameButton = new TButton(this) { Caption = "Omdøb", Left = 424, Top = 72, Width = 88 };
			CancelButton = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 424, Top = 248, Width = 88 };
			HelpButton = new TButton(this) { Caption = "Hjælp", Left = 424, Top = 280, Width = 88 };
			DeleteButton.OnClick = DeleteButtonClick;
			RenameButton.OnClick = RenameButtonClick;
			HelpButton.OnClick = HelpButtonClick;
			OnShow = FormShow;
			OnKeyDown = FormKeyDown;
			Controls.AddRange(new Control[] { ListView, OpenButton, DeleteButton, RenameButton, CancelButton, HelpButton });
			AcceptButton = OpenButton;
			((Form)this).CancelButton = CancelButton;
		}
	}
}
