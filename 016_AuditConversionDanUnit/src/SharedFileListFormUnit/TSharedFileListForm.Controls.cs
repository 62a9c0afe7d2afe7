// The controls of TSharedFileListForm (its form resource, not in the tree): one page (TabSheet1) with what the merge
// does, the shared files found (ticked), a button switching to all audit files and one to search another folder,
// whether the sharing is completed; OK, Close and Help below. F1 opens the help too.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace SharedFileListFormUnit
{
	public partial class TSharedFileListForm
	{
		protected override void CreateComponents()
		{
			ClientWidth = 560;
			ClientHeight = 460;
			StartPosition = FormStartPosition.CenterParent;
			KeyPreview = true;
			Guide_PageControl = new TPageControl(this) { Dock = DockStyle.Fill };
			TabSheet1 = new TTabSheet(this) { Caption = "Delte filer" };
			TabSheet1.PageControl = Guide_PageControl;
			SharedFileListPanel = new TPanel(this) { Dock = DockStyle.Fill };
			MergeInfo_Memo = new TMemo(this) { Left = 8, Top = 8, Width = 528, Height = 72, ReadOnly = true, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			CheckListBox = new TCheckListBox(this) { Left = 8, Top = 88, Width = 528, Height = 200, IntegralHeight = false, Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
			AllFiles_Button = new TButton(this) { Left = 8, Top = 296, Width = 200, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
			AllFiles_Button.OnClick = AllFiles_ButtonClick;
			SearchButton = new TButton(this) { Caption = "Søg i mappe...", Left = 216, Top = 296, Width = 120, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
			SearchButton.OnClick = SearchButtonClick;
			DoCompleteFileSharingRadioButton = new TRadioButton(this) { Caption = "Afslut fildelingen", Left = 8, Top = 330, Width = 400, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
			DoCompleteFileSharingRadioButton.OnClick = DoCompleteFileSharingRadioButtonClick;
			NotCompleteFileSharingRadioButton = new TRadioButton(this) { Caption = "Fortsæt fildelingen", Left = 8, Top = 352, Width = 400, Checked = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
			NotCompleteFileSharingRadioButton.OnClick = NotCompleteFileSharingRadioButtonClick;
			SharedFileListPanel.Controls.AddRange(new Control[] { MergeInfo_Memo, CheckListBox, AllFiles_Button, SearchButton, DoCompleteFileSharingRadioButton, NotCompleteFileSharingRadioButton });
			TabSheet1.Controls.Add(SharedFileListPanel);
			GuideButton_Panel = new TPanel(this) { Dock = DockStyle.Bottom, Height = 40 };
			Shape3 = new TShape(this) { Dock = DockStyle.Top, Height = 1, BackColor = System.Drawing.Color.Gray };
			OkButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 308, Top = 8, Anchor = AnchorStyles.Top | AnchorStyles.Right };
			OkButton.OnClick = OkButtonClick;
			CloseButton = new TButton(this) { Caption = "Luk", ModalResult = TModalResult.mrCancel, Left = 390, Top = 8, Anchor = AnchorStyles.Top | AnchorStyles.Right };
			HelpButton = new TButton(this) { Caption = "Hjælp", Left = 472, Top = 8, Anchor = AnchorStyles.Top | AnchorStyles.Right };
			HelpButton.OnClick = HelpButtonClick;
			GuideButton_Panel.Controls.AddRange(new Control[] { Shape3, OkButton, CloseButton, HelpButton });
			Controls.AddRange(new Control[] { Guide_PageControl, GuideButton_Panel });
			AcceptButton = OkButton;
			CancelButton = CloseButton;
			OnKeyDown = FormKeyDown;
		}
	}
}
