// The controls of TKeyRatio_Frame (its form file is not in the tree): created, placed and wired in code. Top: the key
// ratio grid ("year-data" of the key ratio manager's parent model, through FGridView: the key ratio's text and the four
// years, with their edits) with the period dates ("date1".."date4") and the buttons (update, the key ratio dialogs,
// properties); middle: the annotations ("annotations", the last year's link, the add-to flags); bottom: the graph panel
// the net graph frame fills.
using System.Windows.Forms;
using Elrevia.Vcl;
using MvModelViewControlsUnit;

namespace KeyRatioFrameUnit
{
	public partial class TKeyRatio_Frame
	{
		private TButton Button(Control Parent, string Caption, int Left, int Top, TNotifyEvent Click)
		{
			TButton Result = new TButton(this) { Caption = Caption, Left = Left, Top = Top, Width = 110, Height = 25 };
			Result.OnClick = Click;
			Parent.Controls.Add(Result);
			return Result;
		}

		private TDateMvEdit DateEdit(string Address, int Left, TNotifyEvent Exit)
		{
			TDateMvEdit Result = new TDateMvEdit(this) { Address = Address, Left = Left, Top = 28, Width = 80 };
			Result.Leave += (S, E) => Exit(Result);
			KeyRatioList_Panel.Controls.Add(Result);
			return Result;
		}

		private TMvCheckBox CheckBox(string Address, string Caption, int Left)
		{
			TMvCheckBox Result = new TMvCheckBox(this) { Address = Address, Caption = Caption, Left = Left, Top = 150, Width = 220 };
			Annotations_Panel.Controls.Add(Result);
			return Result;
		}

		/// <summary>Makes the frame's controls (called first in the constructor).</summary>
		private void CreateControls()
		{
			MainPanel = new TPanel(this) { Dock = DockStyle.Fill };
			KeyRatioList_Panel = new TPanel(this) { Dock = DockStyle.Top, Height = 300 };
			Shape11 = new TShape(this) { Dock = DockStyle.Top, Height = 1 };
			KeyRatioValuesLabel = new TLabel(this) { Caption = "Nøgletal", Left = 8, Top = 8, AutoSize = true };
			KeyRatioList_Panel.Controls.AddRange(new Control[] { Shape11, KeyRatioValuesLabel });
			Date1MvEdit = DateEdit("date1", 360, Date1MvEditExit);
			Date2MvEdit = DateEdit("date2", 450, Date2MvEditExit);
			Date3MvEdit = DateEdit("date3", 540, Date3MvEditExit);
			Date4MvEdit = DateEdit("date4", 630, Date4MvEditExit);

			KeyRatioMvEndless = new MvEndlessControlUnit.TMvEndless(this) { Address = "year-data", Left = 8, Top = 56, Width = 720, Height = 200 };
			string[] ColumnAddresses = { "text", "year1", "year2", "year3", "year4" };
			foreach (string A in ColumnAddresses)
			{
				MvEndlessControlUnit.TEndlessColumn Column = KeyRatioMvEndless.Columns.Add();
				Column.Address = A;
				Column.Width = A == "text" ? 340 : 90;
			}
			KeyRatioNameStrMvComboBox = new TStrMvComboBox(this) { Address = "text", Visible = false };
			KeyRatioNameStrMvComboBox.DropDown += (S, E) => KeyRatioNameStrMvComboBoxDropDown(KeyRatioNameStrMvComboBox);
			KeyRatioNameStrMvComboBox.DropDownClosed += (S, E) => KeyRatioNameStrMvComboBoxCloseUp(KeyRatioNameStrMvComboBox);
			KeyRatioNameStrMvComboBox.Leave += (S, E) => KeyRatioNameStrMvComboBoxExit(KeyRatioNameStrMvComboBox);
			KeyRatioYear1FloatMvEdit = new TFloatMvEdit(this) { Address = "year1", Visible = false };
			KeyRatioYear2FloatMvEdit = new TFloatMvEdit(this) { Address = "year2", Visible = false };
			KeyRatioYear3FloatMvEdit = new TFloatMvEdit(this) { Address = "year3", Visible = false };
			KeyRatioYear4FloatMvEdit = new TFloatMvEdit(this) { Address = "year4", Visible = false };
			KeyRatioList_Panel.Controls.AddRange(new Control[] { KeyRatioMvEndless, KeyRatioNameStrMvComboBox, KeyRatioYear1FloatMvEdit, KeyRatioYear2FloatMvEdit, KeyRatioYear3FloatMvEdit, KeyRatioYear4FloatMvEdit });
			UpdateButton = Button(KeyRatioList_Panel, "Opdater", 8, 264, UpdateButtonClick);
			KeyRatioButton = Button(KeyRatioList_Panel, "Nøgletal...", 126, 264, KeyRatioButtonClick);
			IncomeStatementButton = Button(KeyRatioList_Panel, "Resultatopgørelse...", 244, 264, IncomeStatementButtonClick);
			BalanceSheetButton = Button(KeyRatioList_Panel, "Balance...", 362, 264, BalanceSheetButtonClick);
			KeyRatioPropertiesButton = Button(KeyRatioList_Panel, "Egenskaber...", 480, 264, KeyRatioPropertiesButtonClick);

			Annotations_Panel = new TPanel(this) { Dock = DockStyle.Top, Height = 180 };
			Shape6 = new TShape(this) { Dock = DockStyle.Top, Height = 1 };
			AnnotationsLabel1 = new TLabel(this) { Caption = "Bemærkninger", Left = 8, Top = 8, AutoSize = true };
			AnnotationMvLinkLabel = new TMvLinkLabel(this) { Text = "Sidste år", Left = 640, Top = 8, AutoSize = true };
			AnnotationMvLinkLabel.Click += (S, E) => AnnotationMvLinkLabelClick(AnnotationMvLinkLabel);
			KeyRatioAnnotations_MvMemo = new TMvMemo(this) { Address = "annotations", Left = 8, Top = 28, Width = 720, Height = 115, ScrollBars = ScrollBars.Vertical };
			Annotations_Panel.Controls.AddRange(new Control[] { Shape6, AnnotationsLabel1, AnnotationMvLinkLabel, KeyRatioAnnotations_MvMemo });
			Print_to_PM_Conclusion_MvCheckBox = CheckBox("add-to-pm-conclusion", "Til revisionsnotat", 8);
			AddToLetterMvCheckBox = CheckBox("add-to-letter-description", "Til ledelsesbrev", 236);
			AddToModifiedMvCheckBox = CheckBox("add-to-modified-description", "Til modificering", 464);

			Graph_Panel = new TPanel(this) { Dock = DockStyle.Fill };
			// Docked in reverse order: the graph fills what the grid and annotation panels leave.
			MainPanel.Controls.AddRange(new Control[] { Graph_Panel, Annotations_Panel, KeyRatioList_Panel });
			Controls.Add(MainPanel);
		}
	}
}
