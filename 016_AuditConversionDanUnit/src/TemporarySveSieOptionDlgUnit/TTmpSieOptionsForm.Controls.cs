// The controls of TTmpSieOptionsForm (its form resource, not in the tree): the SIE file's values in a list view (filled
// by FormShow), whether to import the previous year too, OK, Cancel and Help; F1 opens the help too.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace TemporarySveSieOptionDlgUnit
{
	public partial class TTmpSieOptionsForm
	{
		protected override void CreateComponents()
		{
			Text = "SIE-import";
			ClientWidth = 440;
			ClientHeight = 300;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			KeyPreview = true;
			FileInfoListView = new TListView(this) { Left = 12, Top = 12, Width = 416, Height = 200, ViewStyle = TViewStyle.vsReport, ReadOnly = true, RowSelect = true };
			ImportPrevYearCheckBox = new TCheckBox(this) { Caption = "Importer også forrige år", Left = 12, Top = 224, Width = 416 };
			Button1 = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 188, Top = 264 };
			Button2 = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 270, Top = 264 };
			HelpButton = new TButton(this) { Caption = "Hjælp", Left = 352, Top = 264 };
			HelpButton.OnClick = HelpButtonClick;
			Controls.AddRange(new Control[] { FileInfoListView, ImportPrevYearCheckBox, Button1, Button2, HelpButton });
			AcceptButton = Button1;
			CancelButton = Button2;
			OnShow = FormShow;
			OnKeyDown = FormKeyDown;
		}
	}
}
