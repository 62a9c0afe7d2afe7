// The controls of TMvAssignmentEntryFrame (its form file is not in the tree): created, placed and wired in code, bound
// to the addresses of the assignment entry model (TMvAssignmentEntryModel.PageFactory). Top: the page's top panel.
// Pages: the staff ("assignmentstaff-model-endless": names, initials, personal number, function, employee and MNE
// numbers, title; the elected period, the fees, multi-user and lock options and the extent of the assignment), other
// services ("other-services-endless" and its remarks), the budget ("budget-grid" with five staff columns at a time, each
// showing the hours column its editor is given, and the sums) and the file sharing (the multi-user frame with share,
// merge and complete). The staff grid's columns are in the order InitGui deletes from (personal number 3 and employee
// number 5 are Swedish, MNE number 6 Danish).
using System.Windows.Forms;
using static ControlUtilsUnit.TControlPlacing;
using Elrevia.Vcl;
using MvModelViewControlsUnit;

namespace MvAssignmentEntryViewUnit
{
	public partial class TMvAssignmentEntryFrame
	{
		TLabel Label(Control Parent, string Caption, int Left, int Top)
		{
			return At(new TLabel(this) { Caption = Caption, AutoSize = true }, Parent, Left, Top, 100, 15);
		}

		TButton Button(Control Parent, string Caption, int Left, int Top, int Width, TNotifyEvent Click)
		{
			TButton Result = At(new TButton(this) { Caption = Caption }, Parent, Left, Top, Width, 23);
			Result.OnClick = Click;
			return Result;
		}

		/// <summary>A bound control placed on Parent (hidden when Parent is null: a grid column's editor).</summary>
		T Bound<T>(T C, string Address, Control Parent, int Left, int Top, int Width) where T : Control, MvViewUnit.IMvControl
		{
			C.Address = Address;
			if (Parent == null) { C.Visible = false; Parent = this; }
			At(C, Parent, Left, Top, Width, C is TMvMemo ? 80 : 21);
			C.ReconnectToView(AssignmentEntryModelView);
			return C;
		}

		MvEndlessControlUnit.TMvEndless Endless(Control Parent, string Address, string[] Columns, string[] Captions, int Left, int Top, int Width, int Height)
		{
			MvEndlessControlUnit.TMvEndless Result = At(new MvEndlessControlUnit.TMvEndless(this) { Address = Address }, Parent, Left, Top, Width, Height);
			for (int I = 0; I < Columns.Length; I++)
			{
				MvEndlessControlUnit.TEndlessColumn Column = Result.Columns.Add();
				Column.Address = Columns[I];
				Column.Caption = Captions[I];
				Column.Width = 90;
			}
			Result.ReconnectToView(AssignmentEntryModelView);
			return Result;
		}

		/// <summary>Makes the frame's controls (called first in the constructor).</summary>
		void CreateControls()
		{
			AssignmentEntryModelView = new MvViewUnit.TView(this) { OnUpdated = AssignmentEntryModelViewUpdated };
			MergeOpenDialog = new TOpenDialog(this);
			AssignmentStaff_PopupMenu = new TPopupMenu(this);
			UpdateSignAndDate = new TMenuItem(this) { Caption = "Opdater sign. og dato...", OnClick = UpdateSignAndDateClick };
			AssignmentStaff_PopupMenu.Items.Add(UpdateSignAndDate);

			MainTopPanel = Put(new TPanel(this), this, DockStyle.Top, 170);
			PageControl_Panel = Put(new TPanel(this), this, DockStyle.Fill, 0);
			AssignmetEntry_PageControl = Put(new TPageControl(this), PageControl_Panel, DockStyle.Fill, 0);
			TabSheet1 = new TTabSheet(this) { Caption = "Opgavebemanding", PageControl = AssignmetEntry_PageControl };
			TabSheet2 = new TTabSheet(this) { Caption = "Andre ydelser", PageControl = AssignmetEntry_PageControl };
			TabSheet3 = new TTabSheet(this) { Caption = "Budget", PageControl = AssignmetEntry_PageControl };
			MultiUserTabSheet = new TTabSheet(this) { Caption = "Fildeling", PageControl = AssignmetEntry_PageControl };
			AssignmetEntry_PageControl.OnChange = AssignmetEntry_PageControlChange;
			AssignmetEntry_PageControl.OnChanging = AssignmetEntry_PageControlChanging;
			AssignmetEntry_PageControl.Selected += (S, E) => { if (E.TabPage == MultiUserTabSheet) MultiUserTabSheetShow(MultiUserTabSheet); };
			AssignmetEntry_PageControl.Deselected += (S, E) =>
			{
				if (E.TabPage == MultiUserTabSheet) MultiUserTabSheetHide(MultiUserTabSheet);
				if (E.TabPage == TabSheet3) TabSheet3Hide(TabSheet3);
			};

			// Staff.
			ScrollBox1 = Put(new TScrollBox(this), TabSheet1, DockStyle.Fill, 0);
			TabSheet1_Panel = Put(new TPanel(this), ScrollBox1, DockStyle.Top, 660);
			AssignmentStaff_Panel = Put(new TPanel(this), TabSheet1_Panel, DockStyle.Top, 430);
			Shape1 = At(new TShape(this), AssignmentStaff_Panel, 8, 24, 780, 1);
			AssignmentStaffLabel = Label(AssignmentStaff_Panel, "Opgavebemanding", 8, 4);
			AssignmentStaff_MvEndless = Endless(AssignmentStaff_Panel, "assignmentstaff-model-endless",
				new[] { "first-name-edit", "surname-edit", "initials-edit", "perscode-edit", "value-position-strcombo", "employeno-edit", "mneno-edit", "titlevalue-position-strcombo" },
				new[] { "Fornavn", "Efternavn", "Initialer", "Personnr.", "Funktion", "Medarb.nr.", "MNE-nr.", "Titel" }, 8, 30, 780, 160);
			AssignmentStaff_MvEndless.ContextMenuStrip = AssignmentStaff_PopupMenu;
			AssignmentStaff_MvEndless.OnDeleteEndlessRow = AssignmentStaff_MvEndlessDeleteEndlessRow;
			AssignStaff_FirstName_StrMvEdit = Bound(new TStrMvEdit(this), "first-name-edit", null, 0, 0, 90);
			AssignStaff_FirstName_StrMvEdit.OnExit = AssignStaff_FirstName_StrMvEditExit;
			AssignStaff_Surname_StrMvEdit = Bound(new TStrMvEdit(this), "surname-edit", null, 0, 0, 90);
			AssignStaff_Surname_StrMvEdit.OnExit = AssignStaff_Surname_StrMvEditExit;
			AssignStaff_Initials_StrMvEdit = Bound(new TStrMvEdit(this), "initials-edit", null, 0, 0, 90);
			AssignStaff_Initials_StrMvEdit.OnExit = AssignStaff_Initials_StrMvEditExit;
			AssignStaff_PersCodeNo_StrMvEdit = Bound(new TStrMvEdit(this), "perscode-edit", null, 0, 0, 90);
			AssignStaff_PersCodeNo_StrMvEdit.OnChange = AssignStaff_PersCodeNo_StrMvEditChange;
			AssignStaff_Position_StrMvComboBox = Bound(new TStrMvComboBox(this), "value-position-strcombo", null, 0, 0, 178);
			AssignStaff_EmployeNo_StrMvEdit = Bound(new TStrMvEdit(this), "employeno-edit", null, 0, 0, 90);
			AssignStaff_MNENo_StrMvEdit = Bound(new TStrMvEdit(this), "mneno-edit", null, 0, 0, 90);
			AssignStaff_MNENo_StrMvEdit.OnExit = AssignStaff_MNENo_StrMvEditExit;
			Title_Position_StrMvComboBox = Bound(new TStrMvComboBox(this), "titlevalue-position-strcombo", null, 0, 0, 150);
			addPostionBUtton = Button(AssignmentStaff_Panel, "Tilføj funktion...", 8, 196, 110, addPostionBUttonClick);
			DeleteButton = Button(AssignmentStaff_Panel, "Slet funktion", 122, 196, 110, DeleteButtonClick);
			Label1 = Label(AssignmentStaff_Panel, "Valgt fra", 8, 232);
			ElectedStartDateMvEdit = Bound(new TDateMvEdit(this), "elected-start-date", AssignmentStaff_Panel, 90, 230, 100);
			Label2 = Label(AssignmentStaff_Panel, "Valgt til", 200, 232);
			ElectedEndDateMvEdit = Bound(new TDateMvEdit(this), "elected-end-date", AssignmentStaff_Panel, 260, 230, 100);
			MultiUserCheckBox = Bound(new TMvCheckBox(this) { Caption = "Flerbrugerfil" }, "multiuser-chkbox", AssignmentStaff_Panel, 8, 260, 200);
			MultiUserCheckBox.CheckedChanged += (S, E) => MultiUserCheckBoxClick(MultiUserCheckBox);
			LockSignedNodesMvCheckBox = Bound(new TMvCheckBox(this) { Caption = "Lås underskrevne punkter" }, "LockSignedNodes", AssignmentStaff_Panel, 8, 284, 200);
			LockSignedNodesMvCheckBox.CheckedChanged += (S, E) => LockSignedNodesMvCheckBoxClick(LockSignedNodesMvCheckBox);
			LockInfo_Memo = At(new TMemo(this) { ReadOnly = true, Text = "Punkter, der er underskrevet, kan ikke ændres, før underskriften fjernes." }, AssignmentStaff_Panel, 220, 260, 360, 44);
			BureauInfo_Panel = At(new TPanel(this), AssignmentStaff_Panel, 8, 312, 580, 40);
			Info_Image = At(new TImage(this), BureauInfo_Panel, 4, 4, 32, 32);
			Bureau_MultiUser_Info_Label = At(new TLabel(this), BureauInfo_Panel, 40, 4, 530, 32);
			StanKort_Panel = At(new TPanel(this), AssignmentStaff_Panel, 500, 196, 288, 60);
			audit_fees_Label = Label(StanKort_Panel, "Revisionshonorar", 4, 4);
			audit_fees_FloatMvEdit = Bound(new TFloatMvEdit(this), "audit-fees", StanKort_Panel, 180, 2, 100);
			audit_fees_FloatMvEdit.OnChange = audit_fees_FloatMvEditChange;
			Label10 = Label(StanKort_Panel, "Honorar for andre opgaver", 4, 22);
			fee_for_other_tasks_FloatMvEdit = Bound(new TFloatMvEdit(this), "fee-for-other-tasks", StanKort_Panel, 180, 20, 100);
			fee_for_other_tasks_FloatMvEdit.OnChange = fee_for_other_tasks_FloatMvEditChange;
			Label11 = Label(StanKort_Panel, "Honorar i alt", 4, 40);
			fee_in_total_FloatMvEdit = Bound(new TFloatMvEdit(this) { ReadOnly = true }, "fee-in-total", StanKort_Panel, 180, 38, 100);
			ExtentPanel = Put(new TPanel(this), TabSheet1_Panel, DockStyle.Top, 230);

			// Other services.
			ScrollBox2 = Put(new TScrollBox(this), TabSheet2, DockStyle.Fill, 0);
			TabSheet2_Panel = Put(new TPanel(this), ScrollBox2, DockStyle.Top, 520);
			OtherServices_Panel = Put(new TPanel(this), TabSheet2_Panel, DockStyle.Top, 380);
			Shape3 = At(new TShape(this), OtherServices_Panel, 8, 24, 560, 1);
			OtherServicesLabel = Label(OtherServices_Panel, "Andre ydelser", 8, 4);
			OtherServices_MvEndless = Endless(OtherServices_Panel, "other-services-endless", new[] { "labeltext-edit", "chkbox" }, new[] { "Ydelse", "Valgt" }, 8, 30, 560, 340);
			OtherServices_MvEndless.Columns.get_List(0).Width = 460;
			OtherServices_Label_StrMvEdit = Bound(new TStrMvEdit(this), "labeltext-edit", null, 0, 0, 460);
			OtherServicesChkBox_MvCheckBox = Bound(new TMvCheckBox(this), "chkbox", null, 0, 0, 60);
			OthAnnotationsText_Panel = Put(new TPanel(this), TabSheet2_Panel, DockStyle.Top, 130);
			Shape4 = At(new TShape(this), OthAnnotationsText_Panel, 8, 24, 560, 1);
			AnnotationsLabel = Label(OthAnnotationsText_Panel, "Bemærkninger", 8, 4);
			OtherAnnotationsText_MvMemo = Bound(new TMvMemo(this), "other-services-annotationstext-memo", OthAnnotationsText_Panel, 8, 30, 560);

			// Budget.
			ScrollBox4 = Put(new TScrollBox(this), TabSheet3, DockStyle.Fill, 0);
			Label4 = Label(ScrollBox4, "Budget", 8, 4);
			Shape2 = At(new TShape(this), ScrollBox4, 8, 24, 900, 1);
			MoveLeftSpeedButton = At(new TSpeedButton(this) { Text = "<" }, ScrollBox4, 252, 30, 23, 23);
			MoveLeftSpeedButton.OnClick = MoveLeftSpeedButtonClick;
			MoveRightSpeedButton = At(new TSpeedButton(this) { Text = ">" }, ScrollBox4, 729, 30, 23, 23);
			MoveRightSpeedButton.OnClick = MoveRightSpeedButtonClick;
			Label5 = Label(ScrollBox4, "Funktion", 8, 34);
			Label6 = Label(ScrollBox4, "Takst", 8, 58);
			Position1Label = Label(ScrollBox4, "", 279, 34);
			Position2Label = Label(ScrollBox4, "", 369, 34);
			Position3Label = Label(ScrollBox4, "", 459, 34);
			Position4Label = Label(ScrollBox4, "", 549, 34);
			Position5Label = Label(ScrollBox4, "", 639, 34);
			Tariff1FloatMvEdit = Bound(new TFloatMvEdit(this), "", ScrollBox4, 279, 56, 86);
			Tariff2FloatMvEdit = Bound(new TFloatMvEdit(this), "", ScrollBox4, 369, 56, 86);
			Tariff3FloatMvEdit = Bound(new TFloatMvEdit(this), "", ScrollBox4, 459, 56, 86);
			Tariff4FloatMvEdit = Bound(new TFloatMvEdit(this), "", ScrollBox4, 549, 56, 86);
			Tariff5FloatMvEdit = Bound(new TFloatMvEdit(this), "", ScrollBox4, 639, 56, 86);
			BudgetMvEndless = Endless(ScrollBox4, "budget-grid",
				new[] { "code", "text", "", "", "", "", "", "tot-operation-hours", "cost", "cost-last-year", "start", "end" },
				new[] { "Kode", "Handling", "", "", "", "", "", "Timer i alt", "Beløb", "Sidste år", "Start", "Slut" }, 8, 82, 1100, 300);
			BudgetMvEndless.Columns.get_List(1).Width = 180;
			BudgetMvEndless.OnDeleteEndlessRow = BudgetMvEndlessDeleteEndlessRow;
			CodeStrMvEdit = Bound(new TStrMvEdit(this), "code", null, 0, 0, 90);
			OperationStrMvEdit = Bound(new TStrMvEdit(this), "text", null, 0, 0, 180);
			Time1FloatMvEdit = Bound(new TFloatMvEdit(this), "", null, 0, 0, 90);
			Time2FloatMvEdit = Bound(new TFloatMvEdit(this), "", null, 0, 0, 90);
			Time3FloatMvEdit = Bound(new TFloatMvEdit(this), "", null, 0, 0, 90);
			Time4FloatMvEdit = Bound(new TFloatMvEdit(this), "", null, 0, 0, 90);
			Time5FloatMvEdit = Bound(new TFloatMvEdit(this), "", null, 0, 0, 90);
			SumTimeFloatMvEdit = Bound(new TFloatMvEdit(this) { ReadOnly = true }, "tot-operation-hours", null, 0, 0, 90);
			SumMoneyFloatMvEdit = Bound(new TFloatMvEdit(this) { ReadOnly = true }, "cost", null, 0, 0, 90);
			SumMoneyLastYearFloatMvEdit = Bound(new TFloatMvEdit(this) { ReadOnly = true }, "cost-last-year", null, 0, 0, 90);
			TFloatMvEdit[] Times = { Time1FloatMvEdit, Time2FloatMvEdit, Time3FloatMvEdit, Time4FloatMvEdit, Time5FloatMvEdit };
			for (int I = 0; I < Times.Length; I++)
				BudgetMvEndless.Columns.get_List(2 + I).Control = Times[I];
			StartDateStrMvEdit = Bound(new TStrMvEdit(this), "start", null, 0, 0, 90);
			EndDateStrMvEdit = Bound(new TStrMvEdit(this), "end", null, 0, 0, 90);
			Shape6 = At(new TShape(this), ScrollBox4, 8, 386, 1100, 1);
			Label7 = Label(ScrollBox4, "Timer", 8, 392);
			Label8 = Label(ScrollBox4, "Beløb", 8, 410);
			SumHoursCol1Label = Label(ScrollBox4, "", 279, 392);
			SumMoneyCol1Label = Label(ScrollBox4, "", 279, 410);
			SumHoursCol2Label = Label(ScrollBox4, "", 369, 392);
			SumMoneyCol2Label = Label(ScrollBox4, "", 369, 410);
			SumHoursCol3Label = Label(ScrollBox4, "", 459, 392);
			SumMoneyCol3Label = Label(ScrollBox4, "", 459, 410);
			SumHoursCol4Label = Label(ScrollBox4, "", 549, 392);
			SumMoneyCol4Label = Label(ScrollBox4, "", 549, 410);
			SumHoursCol5Label = Label(ScrollBox4, "", 639, 392);
			SumMoneyCol5Label = Label(ScrollBox4, "", 639, 410);
			TotalSumHoursLabel = Label(ScrollBox4, "", 729, 392);
			TotalSumMoneyLabel = Label(ScrollBox4, "", 819, 410);
			TotalSumMoneyLastYearLabel = Label(ScrollBox4, "", 909, 410);
			Shape7 = At(new TShape(this), ScrollBox4, 8, 430, 1100, 1);
			Shape8 = At(new TShape(this), ScrollBox4, 8, 436, 1100, 1);
			AnnotationMvMemo = Bound(new TMvMemo(this), "annotations", ScrollBox4, 8, 444, 900);

			// File sharing.
			ScrollBox3 = Put(new TScrollBox(this), MultiUserTabSheet, DockStyle.Fill, 0);
			Panel1 = Put(new TPanel(this), ScrollBox3, DockStyle.Top, 60);
			Shape5 = At(new TShape(this), Panel1, 8, 24, 560, 1);
			Label3 = Label(Panel1, "Fildeling", 8, 4);
			ShareBtn = Button(Panel1, "Del fil...", 8, 30, 100, ShareBtnClick);
			MergeBtn = Button(Panel1, "Sammenlæg...", 112, 30, 100, MergeBtnClick);
			CompleteBtn = Button(Panel1, "Afslut deling", 216, 30, 100, CompleteBtnClick);
			MultiUserFrame = Put(new ReMultiUserUnit.TMultiUserFrame(this), ScrollBox3, DockStyle.Fill, 0);
		}
	}
}
