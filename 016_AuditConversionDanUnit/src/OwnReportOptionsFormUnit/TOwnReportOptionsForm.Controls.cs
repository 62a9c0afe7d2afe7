// The controls of TOwnReportOptionsForm (its form resource, not in the tree; SetText gives the captions): on top the help
// texts of the two columns; left the report's headline, index and template (Panel2), the work pages to take (Panel3) and
// the posts (Panel4); right what the report holds (GroupBox1): notes of the summary and description fields, of the
// conclusion field, of the steps and of the check lists, and the defined risks. Below: OK (preview), Create report (a
// work paper), Save as template, Help, Cancel. F1 opens the help too.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace OwnReportOptionsFormUnit
{
	public partial class TOwnReportOptionsForm
	{
		protected override void CreateComponents()
		{
			Text = "Egen rapport";
			ClientWidth = 900;
			ClientHeight = 700;
			StartPosition = FormStartPosition.CenterParent;
			KeyPreview = true;
			SaveDialog = new TSaveDialog(this);

			Panel1 = new TPanel(this) { Dock = DockStyle.Top, Height = 110 };
			HeadLineMemoCol1 = Memo(Panel1, 8, 4, 30);
			HelpTextMemoCol1 = Memo(Panel1, 8, 36, 66);
			HeadLineMemoCol2 = Memo(Panel1, 456, 4, 30);
			HelpTextMemoCol2 = Memo(Panel1, 456, 36, 66);
			Bevel7 = new TBevel(this) { Dock = DockStyle.Bottom, Height = 2 };
			Panel1.Controls.Add(Bevel7);

			Button_Panel = new TPanel(this) { Dock = DockStyle.Bottom, Height = 40 };
			OkButton = new TButton(this) { Caption = "Vis rapport", ModalResult = TModalResult.mrOk, Left = 8, Top = 8, Width = 110 };
			CreateReportButton = new TButton(this) { Caption = "Opret arbejdspapir", ModalResult = TModalResult.mrYes, Left = 126, Top = 8, Width = 130 };
			SaveAsTemplateButton = new TButton(this) { Caption = "Gem som skabelon", Left = 264, Top = 8, Width = 130 };
			SaveAsTemplateButton.OnClick = SaveAsTemplateButtonClick;
			HelpButton = new TButton(this) { Caption = "Hjælp", Left = 724, Top = 8 };
			HelpButton.OnClick = HelpButtonClick;
			CancelButton = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 808, Top = 8 };
			Button_Panel.Controls.AddRange(new Control[] { OkButton, CreateReportButton, SaveAsTemplateButton, HelpButton, CancelButton });

			Panel5 = new TPanel(this) { Dock = DockStyle.Left, Width = 448 };
			Panel2 = new TPanel(this) { Left = 8, Top = 8, Width = 432, Height = 120 };
			Shape2 = Band(Panel2, 0);
			Label3 = Head(Panel2, 0);
			RptNameEdit = new TEdit(this) { Left = 8, Top = 22, Width = 416 };
			Shape7 = Band(Panel2, 46);
			HeadlineIndexLabel = Head(Panel2, 46);
			RptIndexEdit = new TEdit(this) { Left = 8, Top = 68, Width = 120 };
			Shape8 = Band(Panel2, 92);
			Label7 = new TLabel(this) { Left = 140, Top = 50, AutoSize = true };
			TemplateComboBox = new TComboBox(this) { Left = 140, Top = 68, Width = 284, DropDownStyle = ComboBoxStyle.DropDownList };
			TemplateComboBox.OnChange = TemplateComboBoxChange;
			Panel2.Controls.AddRange(new Control[] { RptNameEdit, RptIndexEdit, Label7, TemplateComboBox });

			Panel3 = new TPanel(this) { Left = 8, Top = 136, Width = 432, Height = 292 };
			Shape3 = Band(Panel3, 0);
			Label_1 = Head(Panel3, 0);
			PageGroupAllCheckBox = Check(Panel3, 8, 22, null);
			PageGroupAllCheckBox.OnClick = PageGroupAllCheckBoxClick;
			PageGroup1CheckBox = Check(Panel3, 24, 44, null);
			PageGroup2CheckBox = Check(Panel3, 24, 66, null);
			PageGroup3CheckBox = Check(Panel3, 24, 88, null);
			PageGroup4CheckBox = Check(Panel3, 24, 110, null);
			CheckBox10 = Check(Panel3, 24, 132, null);
			PageGroup5preCheckBox = Check(Panel3, 24, 154, null);
			PageGroup5CheckBox = Check(Panel3, 24, 176, null);
			PageGroup6CheckBox = Check(Panel3, 24, 198, null);
			PageGroup7CheckBox = Check(Panel3, 24, 220, null);
			PageGroup8CheckBox = Check(Panel3, 24, 242, null);
			PageGroup9CheckBox = Check(Panel3, 24, 264, null);

			Panel4 = new TPanel(this) { Left = 8, Top = 436, Width = 432, Height = 48 };
			Shape1 = Band(Panel4, 0);
			Label2 = Head(Panel4, 0);
			IncludePostsWithoutAnyNotesCheckBox = Check(Panel4, 8, 22, null);
			Panel5.Controls.AddRange(new Control[] { Panel2, Panel3, Panel4 });

			Panel7 = new TPanel(this) { Dock = DockStyle.Fill };
			GroupBox1 = new TGroupBox(this) { Left = 8, Top = 4, Width = 436, Height = 540 };
			GroupBoxIncentToReport = new TGroupBox(this) { Left = 4, Top = 16, Width = 428, Height = 518 };
			Shape5 = Band(GroupBoxIncentToReport, 8);
			Label1 = Head(GroupBoxIncentToReport, 8);
			rpNoteMarkedWithAddToPmCheckBox = Check(GroupBoxIncentToReport, 16, 30, null);
			rpNotesMarkedWithAddToLetterForBoardOfDirectorsCheckBox = Check(GroupBoxIncentToReport, 16, 52, null);
			rpNoteMarkedWithAddToRbMe = Check(GroupBoxIncentToReport, 16, 74, null);
			Shape9 = Band(GroupBoxIncentToReport, 100);
			Label6 = Head(GroupBoxIncentToReport, 100);
			rpConclusionMarkedWithAddToPmCheckBox = Check(GroupBoxIncentToReport, 16, 122, null);
			rpConclusionMarkedWithAddToLetterForBoardOfDirectorsCheckBox = Check(GroupBoxIncentToReport, 16, 144, null);
			rpConclusionMarkedWithAddToRbMe = Check(GroupBoxIncentToReport, 16, 166, null);
			Shape6 = Band(GroupBoxIncentToReport, 192);
			Label5 = Head(GroupBoxIncentToReport, 192);
			rnToPMCheckBox = Check(GroupBoxIncentToReport, 16, 214, null);
			rnLetterToBoardOfDirectorsCheckBox = Check(GroupBoxIncentToReport, 16, 236, null);
			rnModifiedCheckBox = Check(GroupBoxIncentToReport, 16, 258, null);
			// A status box clears "no status" when ticked, and "no status" clears them (rnSubstnasCheckBoxClick, rnNoStatusCheckboxClick).
			rnNoRemarkCheckBox = Check(GroupBoxIncentToReport, 16, 280, rnSubstnasCheckBoxClick);
			rnNotApplicableCheckBox = Check(GroupBoxIncentToReport, 16, 302, rnSubstnasCheckBoxClick);
			NoAuditActionCheckBox = Check(GroupBoxIncentToReport, 16, 324, rnSubstnasCheckBoxClick);
			rnRemarkCheckBox = Check(GroupBoxIncentToReport, 16, 346, rnSubstnasCheckBoxClick);
			rnNoStatusCheckbox = Check(GroupBoxIncentToReport, 16, 368, rnNoStatusCheckboxClick);
			Shape4 = Band(GroupBoxIncentToReport, 394);
			Label4 = Head(GroupBoxIncentToReport, 394);
			// The check list answers and "not filled in" likewise (rnChecklstBoxClick, rnNoStatus2CheckboxClick).
			rnYesCheckBox = Check(GroupBoxIncentToReport, 16, 416, rnChecklstBoxClick);
			rnNoCheckBox = Check(GroupBoxIncentToReport, 16, 438, rnChecklstBoxClick);
			rnNaEtCheckBox = Check(GroupBoxIncentToReport, 16, 460, rnChecklstBoxClick);
			rnPmRnCheckBox = Check(GroupBoxIncentToReport, 216, 416, rnChecklstBoxClick);
			rnNoStatus2Checkbox = Check(GroupBoxIncentToReport, 216, 438, rnNoStatus2CheckboxClick);
			rpAddDefinedRisksCheckBox = Check(GroupBoxIncentToReport, 16, 490, null);
			rpAddDefinedRisksCheckBox.Caption = "Medtag definerede risici";
			GroupBox1.Controls.Add(GroupBoxIncentToReport);
			Panel7.Controls.Add(GroupBox1);

			Controls.AddRange(new Control[] { Panel7, Panel5, Button_Panel, Panel1 });
			AcceptButton = OkButton;
			((Form)this).CancelButton = CancelButton;
			OnCreate = CreateDlg;
			OnShow = FormShow;
			OnKeyDown = FormKeyDown;
		}

		private TMemo Memo(Control Parent, int Left, int Top, int Height)
		{
			TMemo M = new TMemo(this) { Left = Left, Top = Top, Width = 436, Height = Height, ReadOnly = true, BorderStyle = BorderStyle.None, ScrollBars = ScrollBars.None };
			Parent.Controls.Add(M);
			return M;
		}

		/// <summary>A headline's band (a shape at the top of a group).</summary>
		private TShape Band(Control Parent, int Top)
		{
			TShape S = new TShape(this) { Left = 0, Top = Top, Width = Parent.Width, Height = 20, BackColor = System.Drawing.SystemColors.ControlLight };
			Parent.Controls.Add(S);
			return S;
		}

		/// <summary>A headline on its band.</summary>
		private TLabel Head(Control Parent, int Top)
		{
			TLabel L = new TLabel(this) { Left = 8, Top = Top + 3, AutoSize = true, BackColor = System.Drawing.SystemColors.ControlLight };
			L.Font = new System.Drawing.Font(L.Font, System.Drawing.FontStyle.Bold);
			Parent.Controls.Add(L);
			L.BringToFront();
			return L;
		}

		private TCheckBox Check(Control Parent, int Left, int Top, TNotifyEvent OnClick)
		{
			TCheckBox C = new TCheckBox(this) { Left = Left, Top = Top, Width = 400, Height = 20 };
			C.OnClick = OnClick;
			Parent.Controls.Add(C);
			return C;
		}
	}
}
