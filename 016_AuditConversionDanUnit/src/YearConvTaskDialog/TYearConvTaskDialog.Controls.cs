// The controls of TYearConvTaskDialog (its form resource, not in the tree): a headline band (Panel1), the year change's
// tasks to tick with the chosen task's explanation below (ConvertPanel), OK and Cancel in the button panel. Execute sets
// the captions.
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Vcl;

namespace YearConvTaskDialog
{
	public partial class TYearConvTaskDialog
	{
		protected override void CreateComponents()
		{
			ClientWidth = 560;
			ClientHeight = 440;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			Panel1 = new TPanel(this) { Dock = DockStyle.Top, Height = 56, BackColor = System.Drawing.Color.White };
			Shape15 = new TShape(this) { Dock = DockStyle.Bottom, Height = 1, BackColor = System.Drawing.Color.Gray };
			YearConversionOfPagesAndSign_Label = new TLabel(this) { Caption = "Årsskifte", Left = 12, Top = 8, AutoSize = true };
			YearConversionOfPagesAndSign_Label.Font = new Font(YearConversionOfPagesAndSign_Label.Font, FontStyle.Bold);
			GuidePage_HelpText_Label = new TLabel(this) { Caption = "", Left = 12, Top = 30, Width = 536, Height = 18, AutoSize = false };
			Panel1.Controls.AddRange(new Control[] { YearConversionOfPagesAndSign_Label, GuidePage_HelpText_Label, Shape15 });
			Button_Panel = new TPanel(this) { Dock = DockStyle.Bottom, Height = 40 };
			OkButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 388, Top = 8 };
			CancelButton = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 472, Top = 8 };
			Button_Panel.Controls.AddRange(new Control[] { OkButton, CancelButton });
			ConvertPanel = new TPanel(this) { Dock = DockStyle.Fill };
			ConversionByTask_Label = new TLabel(this) { Caption = "", Left = 12, Top = 8, AutoSize = true };
			YearConv_CheckListBox = new TCheckListBox(this) { Left = 12, Top = 28, Width = 536, Height = 180, IntegralHeight = false };
			YearConv_CheckListBox.OnClick = YearConv_CheckListBoxClick;
			YearConv_CheckListBox.OnClickCheck = YearConv_CheckListBoxClickCheck;
			ConversionByTask_HelpText_Label = new TLabel(this) { Caption = "", Left = 12, Top = 216, AutoSize = true };
			Explanation_Memo = new TMemo(this) { Left = 12, Top = 236, Width = 536, Height = 96, ReadOnly = true };
			ConvertPanel.Controls.AddRange(new Control[] { ConversionByTask_Label, YearConv_CheckListBox, ConversionByTask_HelpText_Label, Explanation_Memo });
			Controls.AddRange(new Control[] { ConvertPanel, Button_Panel, Panel1 });
			AcceptButton = OkButton;
			((Form)this).CancelButton = CancelButton;
			OnCloseQuery = FormCloseQuery;
		}
	}
}
