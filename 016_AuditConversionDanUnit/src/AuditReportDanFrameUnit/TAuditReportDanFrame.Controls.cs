// The controls of TAuditReportDanFrame (its form file is not in the tree): created, placed and wired in code. The top
// panel hosts the top panel frame; the scrolling bottom holds a one-column grid panel with one panel per row: 0 statement
// type, 1 elected auditor and parent company, 2-4 the rows UpdateVisibleData always switches off (CEO, cash flow
// statement, statement of changes in equity), 5 opinion on the management report, 6 the modified-report panel's host,
// 7 the author (I / we), 8 the signing place, date and signers. The bound controls take the addresses
// TMvAuditReportDanModel.PageFactory makes; the row order and the captions of the lost form file are not in the tree
// (these are Danish texts chosen here).
using System.Windows.Forms;
using Elrevia.Vcl;
using MvEndlessControlUnit;
using MvModelViewControlsUnit;
using MvViewUnit;

namespace AuditReportDanFrameUnit
{
	public partial class TAuditReportDanFrame
	{
		private TPanel Row(int Index, int Height)
		{
			TPanel Result = new TPanel(this) { Dock = DockStyle.Fill };
			BottomGridPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, Height));
			BottomGridPanel.RowCount = Index + 1;
			BottomGridPanel.ControlCollection.AddControl(Result, 0, Index);
			return Result;
		}

		private T Bind<T>(T C, Control Parent, string Address, int Left, int Top, int Width) where T : Control, IMvControl
		{
			C.Left = Left; C.Top = Top; C.Width = Width;
			C.Address = Address;
			C.ReconnectToView(View);
			Parent.Controls.Add(C);
			return C;
		}

		private TLabel Text(Control Parent, string Caption, int Left, int Top)
		{
			TLabel Result = new TLabel(this) { Caption = Caption, Left = Left, Top = Top, AutoSize = true };
			Parent.Controls.Add(Result);
			return Result;
		}

		/// <summary>Makes the frame's controls (called in the constructor).</summary>
		private void CreateControls()
		{
			View = new TView(this);
			MainTopPanel = new TPanel(this) { Dock = DockStyle.Top, Height = 80 };
			BottomScrollBox = new TScrollBox(this) { Dock = DockStyle.Fill };
			Controls.Add(BottomScrollBox);
			Controls.Add(MainTopPanel);
			BottomGridPanel = new TGridPanel(this) { Dock = DockStyle.Top, Height = 620, ColumnCount = 1 };
			BottomGridPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			BottomScrollBox.Controls.Add(BottomGridPanel);

			Panel1 = Row(0, 40);
			CompanyTypeLabel = Text(Panel1, "Erklæringstype", 8, 12);
			StatementTypeStrMvComboBox = Bind(new TStrMvComboBox(this) { DropDownStyle = ComboBoxStyle.DropDownList }, Panel1, "statement-type", 160, 8, 400);
			StatementTypeStrMvComboBox.SelectionChangeCommitted += (S, E) => StatementTypeStrMvComboBoxChange(StatementTypeStrMvComboBox);
			Panel5 = Row(1, 56);
			FirmIsElectedAuditorMvCheckBox = Bind(new TMvCheckBox(this) { Caption = "Revisionsfirmaet er valgt som revisor" }, Panel5, "firm-is-elected-auditor", 8, 6, 400);
			ParentCompanyMvCheckBox = Bind(new TMvCheckBox(this) { Caption = "Virksomheden er modervirksomhed" }, Panel5, "parent-company", 8, 30, 400);
			Panel3 = Row(2, 30);
			CeoMvCheckBox = Bind(new TMvCheckBox(this) { Caption = "Direktion" }, Panel3, "CEO", 8, 6, 400);
			Panel8 = Row(3, 30);
			CashFlowStatementInAnnualReportMvCheckBox = Bind(new TMvCheckBox(this) { Caption = "Pengestrømsopgørelse i årsrapporten" }, Panel8, "cash-flow-statement-in-annual-report", 8, 6, 400);
			Panel4 = Row(4, 30);
			MvCheckBox1 = Bind(new TMvCheckBox(this) { Caption = "Egenkapitalopgørelse" }, Panel4, "changes-in-equity", 8, 6, 400);
			Panel7 = Row(5, 30);
			MvCheckBox2 = Bind(new TMvCheckBox(this) { Caption = "Udtalelse om ledelsesberetningen" }, Panel7, "opinion-on-management-report", 8, 6, 400);
			Modifyed_Panel = Row(6, 120);
			Panel6 = Row(7, 30);
			IRadioButton = new TRadioButton(this) { Caption = "Jeg", Left = 8, Top = 6, Width = 80 };
			IRadioButton.OnClick = IRadioButtonClick;
			WeRadioButton = new TRadioButton(this) { Caption = "Vi", Left = 96, Top = 6, Width = 80 };
			WeRadioButton.OnClick = IRadioButtonClick;
			Panel6.Controls.AddRange(new Control[] { IRadioButton, WeRadioButton });

			Panel10 = Row(8, 220);
			Label5 = Text(Panel10, "Underskriftssted", 8, 10);
			SignPlaceStrMvEdit = Bind(new TStrMvEdit(this), Panel10, "sign-place", 160, 6, 250);
			Label6 = Text(Panel10, "Dato", 8, 38);
			SignDateStrMvEdit = Bind(new TStrMvEdit(this), Panel10, "sign-date", 160, 34, 250);
			Label7 = Text(Panel10, "Underskrivere", 8, 66);
			GetSigersSpeedButton = new TSpeedButton(this) { Caption = "Hent underskrivere...", Left = 160, Top = 62, Width = 150, Height = 24 };
			GetSigersSpeedButton.OnClick = GetSigersSpeedButtonClick;
			Panel10.Controls.Add(GetSigersSpeedButton);
			SignerListMvEndless = Bind(new TMvEndless(this) { Height = 120 }, Panel10, "signer-list", 8, 92, 700);
			string[] Columns = { "first-name", "last-name", "auditor-title", "mneno" };
			string[] Titles = { "Fornavn", "Efternavn", "Titel", "MNE-nr." };
			for (int I = 0; I < Columns.Length; I++)
			{
				TEndlessColumn Col = SignerListMvEndless.Columns.Add();
				Col.Address = Columns[I];
				Col.Caption = Titles[I];
				Col.Width = 170;
			}
			// The grid's cell editors.
			FistNameStrMvEdit = new TStrMvEdit(this) { Address = "first-name", Visible = false };
			LastNameStrMvEdit = new TStrMvEdit(this) { Address = "last-name", Visible = false };
			AuditorsTitleStrMvComboBox = new TStrMvComboBox(this) { Address = "auditor-title", Visible = false };
			MNENo_StrMvEdit = new TStrMvEdit(this) { Address = "mneno", Visible = false };
			Panel10.Controls.AddRange(new Control[] { FistNameStrMvEdit, LastNameStrMvEdit, AuditorsTitleStrMvComboBox, MNENo_StrMvEdit });
		}
	}
}
