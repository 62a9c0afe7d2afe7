// The controls of TModifyedAuditReportEditForm (its form resource, not in the tree): on top the area (Init adds it to
// Aria_Label), the report's text blocks to tick for the area, below the chosen block's caption with its original text
// (read only) and its edited text side by side; OK in the button panel.
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Vcl;

namespace ModifyedAuditReportEditFormUnit
{
	public partial class TModifyedAuditReportEditForm
	{
		protected override void CreateComponents()
		{
			Text = "Modificeret erklæring";
			ClientWidth = 760;
			ClientHeight = 520;
			StartPosition = FormStartPosition.CenterParent;
			BodyPanel = new TPanel(this) { Dock = DockStyle.Fill };
			Shape8 = new TShape(this) { Left = 0, Top = 0, Width = 760, Height = 28, BackColor = System.Drawing.Color.White, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			Aria_Label = new TLabel(this) { Caption = "Område", Left = 12, Top = 6, AutoSize = true, BackColor = System.Drawing.Color.White };
			Aria_Label.Font = new Font(Aria_Label.Font, FontStyle.Bold);
			Modifyed_Text_Block_CheckListBox = new TCheckListBox(this) { Left = 12, Top = 36, Width = 736, Height = 180, IntegralHeight = false, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			Modifyed_Text_Block_CheckListBox.OnClick = Modifyed_Text_Block_CheckListBoxClick;
			Modifyed_Text_Block_CheckListBox.OnClickCheck = Modifyed_Text_Block_CheckListBoxClickCheck;
			Modifyed_Label = new TLabel(this) { Caption = "", Left = 12, Top = 224, AutoSize = true };
			ModifyedText_Org_MvMemo = new MvModelViewControlsUnit.TMvMemo(this) { Left = 12, Top = 244, Width = 364, Height = 228, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left };
			ModifyedText_Edit_MvMemo = new MvModelViewControlsUnit.TMvMemo(this) { Left = 384, Top = 244, Width = 364, Height = 228, ScrollBars = ScrollBars.Vertical, Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
			BodyPanel.Controls.AddRange(new Control[] { Aria_Label, Shape8, Modifyed_Text_Block_CheckListBox, Modifyed_Label, ModifyedText_Org_MvMemo, ModifyedText_Edit_MvMemo });
			Shape8.SendToBack();
			Button_Panel = new TPanel(this) { Dock = DockStyle.Bottom, Height = 40 };
			OKButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 672, Top = 8, Anchor = AnchorStyles.Top | AnchorStyles.Right };
			Button_Panel.Controls.Add(OKButton);
			Controls.AddRange(new Control[] { BodyPanel, Button_Panel });
			AcceptButton = OKButton;
			CancelButton = OKButton;
			OnShow = FormShow;
		}
	}
}
