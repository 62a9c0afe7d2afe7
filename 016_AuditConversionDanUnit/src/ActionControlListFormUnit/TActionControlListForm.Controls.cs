// The controls of TActionControlListForm (its form resource, not in the tree): the grid of the process's controls (image
// of whether it is used, text, number of uses; drawn by DrawGridDrawCell), the buttons New, Change, Delete, Close and
// Help. The image list's two pictures (unused, used) were in the resource: it stands empty here.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace ActionControlListFormUnit
{
	public partial class TActionControlListForm
	{
		protected override void CreateComponents()
		{
			Text = "Kontroller";
			ClientWidth = 620;
			ClientHeight = 360;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			KeyPreview = true;
			ImageList = new TImageList(this);
			Shape1 = new TShape(this) { Left = 0, Top = 0, Width = 620, Height = 4, BackColor = System.Drawing.SystemColors.Highlight };
			DrawGrid = new TDrawGrid(this) { Left = 8, Top = 12, Width = 604, Height = 300, FixedCols = 0, FixedRows = 1 };
			NewButton = new TButton(this) { Caption = "Ny", Left = 8, Top = 324 };
			ChangeButton = new TButton(this) { Caption = "Ret", Left = 88, Top = 324 };
			DeleteButton = new TButton(this) { Caption = "Slet", Left = 168, Top = 324 };
			CloseButton = new TButton(this) { Caption = "Luk", ModalResult = TModalResult.mrOk, Left = 456, Top = 324 };
			HelpButton = new TButton(this) { Caption = "Hjælp", Left = 536, Top = 324 };
			Controls.AddRange(new Control[] { Shape1, DrawGrid, NewButton, ChangeButton, DeleteButton, CloseButton, HelpButton });
			this.CancelButton = CloseButton;
			DrawGrid.OnDrawCell = DrawGridDrawCell;
			NewButton.OnClick = NewButtonClick;
			ChangeButton.OnClick = ChangeButtonClick;
			DeleteButton.OnClick = DeleteButtonClick;
			HelpButton.OnClick = HelpButtonClick;
			OnShow = FormShow;
			OnKeyDown = FormKeyDown;
		}
	}
}
