// The controls of TFileSelectionForm (its form resource): created, placed and wired here, with the form's
// class reference markers and the routines that show the controls and actions the settings ask for.
using Elrevia.Vcl;

namespace FileSelectionDlgUnit
{
	public partial class TFileSelectionForm
	{
		/// <summary>The class reference of TFileSelectionForm that its class methods (ShowDlg) take as Self.</summary>
		public class MetaTFileSelectionForm
		{
			public static readonly MetaTFileSelectionForm Instance = new MetaTFileSelectionForm();
		}

		public class TSelectDialogType : MetaTFileSelectionForm
		{
			public static readonly MetaTFileSelectionForm sdtTiger = Instance;
		}

		// File types as bits of GetMask: the Tag of a column or filter control holds the file types it is shown for.
		private const int AllFileTypes = 2 | 4 | 8 | 16 | 32;

		/// <summary>A control is shown only when its Tag holds every bit of the mask (mask 0 shows all).</summary>
		internal static void SetHistoricalGUIPropertyUI(TFileSelectionForm AForm, ref int AMask, System.Windows.Forms.Control AControl)
		{
			AControl.Visible = ((int)(AControl.Tag ?? 0) & AMask) == AMask;
		}

		/// <summary>Shows the actions the settings give a handler for; deleting and changing the folder are for local files only.</summary>
		internal void SetAvailableActions()
		{
			ConvertAllAction.Visible = FSettings.OnConvertAll != null;
			EmailAction.Visible = FSettings.OnEmailAction != null;
			AnalysisReportAction.Visible = FSettings.OnAnalysisReport != null;
			OpenSingleFormAction.Visible = FSettings.OnOpenSingleForm != null;
			OpenSingleFormDlgAction.Visible = FSettings.OnOpenSingleFormDlg != null;
			PrintAction.Visible = FSettings.OnPrint != null;
			DeleteAction.Visible = !FSettings.IsBureauUsed;
			ChangePathAction.Visible = !FSettings.IsBureauUsed;
			FileContentPanel.Visible = FSettings.FOnFileContentOutline != null;
			FilterRadioGroup.Visible = FDirectSearch;
			SSNFilterEdit.Visible = FDirectSearch;
			Label3.Visible = FDirectSearch;
		}

		/// <summary>Places the visible buttons of the button row next to each other from the left.</summary>
		internal void RearrangeComponents()
		{
			int Left = 8;
			foreach (TButton Button in new[] { OpenButton, OpenSingleButton, OpenSingleFormButton, DeleteFileButton, ChangePathButton, ConvertAllButton, EmailButton, VPAnalysReportButton })
				if (Button.Visible)
				{
					Button.Left = Left;
					Left += Button.Width + 6;
				}
		}

		private T Place<T>(T AControl, System.Windows.Forms.Control AParent, int ALeft, int ATop, int AWidth, int AHeight, int ATag = AllFileTypes) where T : System.Windows.Forms.Control
		{
			AControl.Parent = AParent;
			AControl.SetBounds(ALeft, ATop, AWidth, AHeight);
			AControl.Tag = ATag;
			return AControl;
		}

		private TLabel NewLabel(System.Windows.Forms.Control AParent, string ACaption, int ALeft, int ATop, int ATag = AllFileTypes)
		{
			TLabel Label = Place(new TLabel(this), AParent, ALeft, ATop, 0, 0, ATag);
			Label.AutoSize = true;
			Label.Caption = ACaption;
			return Label;
		}

		private TAction NewAction(string ACaption, TNotifyEvent AOnExecute, TNotifyEvent AOnUpdate)
		{
			TAction Action = new TAction(this);
			Action.ActionList = ActionList;
			Action.Caption = ACaption;
			Action.OnExecute = AOnExecute;
			Action.OnUpdate = AOnUpdate;
			return Action;
		}

		private TButton NewButton(TAction AAction, int ALeft, int ATop, int AWidth = 96)
		{
			TButton Button = Place(new TButton(this), this, ALeft, ATop, AWidth, 25);
			Button.Anchors = TAnchors.akBottom | TAnchors.akLeft;
			Button.Action = AAction;
			return Button;
		}

		protected override void CreateComponents()
		{
			Text = "Vælg fil";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			KeyPreview = true;
			ClientSize = new System.Drawing.Size(900, 560);

			ActionList = new TActionList(this);
			OpenAction = NewAction("Åbn", OpenActionExecute, FileSelectedInList);
			OpenSingleFormAction = NewAction("Åbn blanket", OpenSingleFormActionExecute, OpenSingleFormActionUpdate);
			OpenSingleFormDlgAction = NewAction("Åbn blanket...", OpenSingleFormDlgActionExecute, OpenSingleFormDlgActionUpdate);
			DeleteAction = NewAction("Slet", DeleteActionExecute, FileSelectedInList);
			ChangeDescriptionAction = NewAction("Ret beskrivelse", null, FileSelectedInList);
			ChangePathAction = NewAction("Skift mappe...", ChangePathActionExecute, null);
			ConvertAllAction = NewAction("Konvertér alle", ConvertAllActionExecute, ConvertAllActionUpdate);
			EmailAction = NewAction("E-mail", EmailActionExecute, EmailActionUpdate);
			AnalysisReportAction = NewAction("Analyserapport", AnalysisReportActionExecute, AnalysisReportActionUpdate);
			PrintAction = NewAction("Udskriv", PrintActionExecute, PrintActionUpdate);
			ClearAction = NewAction("Ryd", null, null);

			// Search and filters above the list
			SearchTextLabel = NewLabel(this, "Søg:", 8, 12);
			SearchTextEdit = Place(new TEdit(this), this, 48, 8, 220, 21);
			SearchTextEdit.OnChange = SearchTextEditChange;
			SearchTextEdit.OnClick = SearchTextEditClick;
			FindSpeedButton = Place(new TSpeedButton(this), this, 272, 7, 60, 23);
			FindSpeedButton.Caption = "Find";
			FindSpeedButton.OnClick = FindSpeedButtonClick;
			FindSpeedButton.Enabled = false;
			TypeOfFileLabel = NewLabel(this, "Filtype:", 348, 12);
			FileExtentionComboBox = Place(new TComboBox(this), this, 400, 8, 100, 21);
			FileExtentionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			FileExtentionComboBox.OnChange = FileExtentionComboBoxChange;
			Label3 = NewLabel(this, "CVR-nr.:", 516, 12);
			SSNFilterEdit = Place(new TEdit(this), this, 572, 8, 120, 21);
			SSNFilterEdit.OnExit = SSNFilterEditExit;

			YearGroupBox = Place(new TGroupBox(this), this, 8, 36, 260, 44, 4);
			YearGroupBox.Caption = "År";
			PresentYearRadioButton = Place(new TRadioButton(this), YearGroupBox, 8, 18, 110, 17, 4);
			PresentYearRadioButton.Caption = "Indeværende år";
			PresentYearRadioButton.Checked = true;
			PresentYearRadioButton.OnClick = PresentYearRadioButtonClick;
			PreviousYearRadioButton = Place(new TRadioButton(this), YearGroupBox, 128, 18, 110, 17, 4);
			PreviousYearRadioButton.Caption = "Forrige år";
			PreviousYearRadioButton.OnClick = PreviousYearRadioButtonClick;
			FinancialYearEndYearLabel = NewLabel(this, "Regnskabsår slut, år:", 280, 40, 2 | 8 | 16 | 32);
			FinancialYearEndYearComboBox = Place(new TComboBox(this), this, 280, 56, 100, 21, 2 | 8 | 16 | 32);
			FinancialYearEndYearComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			FinancialYearEndYearComboBox.OnChange = FinancialYearEndYearComboBoxChange;
			FinancialYearEndDateLabel = NewLabel(this, "måned:", 392, 40, 2 | 8 | 16 | 32);
			FinancialYearEndDateComboBox = Place(new TComboBox(this), this, 392, 56, 110, 21, 2 | 8 | 16 | 32);
			FinancialYearEndDateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			FinancialYearEndDateComboBox.OnChange = FinancialYearEndDateComboBoxChange;
			OnlyShowFilesWithAHCheckBox = Place(new TCheckBox(this), this, 516, 40, 180, 17, 4);
			OnlyShowFilesWithAHCheckBox.Caption = "Kun filer med AH";
			OnlyShowFilesWithAHCheckBox.OnClick = OnlyShowFilesWithAHCheckBoxClick;
			K3CheckBox = Place(new TCheckBox(this), this, 516, 60, 180, 17, 2);
			K3CheckBox.Caption = "Kun K3";
			K3CheckBox.OnClick = K3CheckBoxClick;
			OnlyShowFilesWithFormXXLabel = NewLabel(this, "Blanket:", 708, 12, 4);
			OnlyShowFilesWithFormXXEdit = Place(new TEdit(this), this, 780, 8, 110, 21, 4);
			OnlyShowFilesWithFormXXEdit.OnExit = OnlyShowFilesWithFormXXEditExit;
			OnlyShowFilesWithAdminIdLabel = NewLabel(this, "Administrator:", 708, 40, 4);
			OnlyShowFilesWithAdminIdEdit = Place(new TEdit(this), this, 780, 36, 110, 21, 4);
			OnlyShowFilesWithAdminIdEdit.OnExit = OnlyShowFilesWithAdminIdEditExit;
			FilterRadioGroup = Place(new TRadioGroup(this), this, 708, 60, 182, 40, 0);
			FilterRadioGroup.Caption = "Vis";
			FilterRadioGroup.OnClick = FilterRadioGroupClick;

			// The list and the file content beside it
			ListView = Place(new TListView(this), this, 8, 104, 640, 380);
			ListView.Anchors = TAnchors.akTop | TAnchors.akBottom | TAnchors.akLeft | TAnchors.akRight;
			ListView.ViewStyle = TViewStyle.vsReport;
			ListView.RowSelect = true;
			ListView.ReadOnly = true;
			string[] Captions = { "Fil", "Ændret", "Beskrivelse", "Regnskabsår", "CVR-nr.", "Mappe", "Oprettet af", "Klientnr." };
			int[] Widths = { 160, 110, 200, 80, 90, 200, 90, 0 };
			for (int I = 0; I < Captions.Length; I++)
			{
				TListColumn Column = ListView.Columns.Add();
				Column.Caption = Captions[I];
				Column.Width = Widths[I];
				Column.Tag = AllFileTypes;
			}
			ListView.OnDblClick = ListViewDblClick;
			ListView.OnSelectItem = ListViewSelectItem;
			NumberOfFilesLabel = NewLabel(this, "", 8, 488);
			NumberOfFilesLabel.Anchors = TAnchors.akBottom | TAnchors.akLeft;

			FileContentPanel = Place(new TPanel(this), this, 656, 104, 236, 380);
			FileContentPanel.Anchors = TAnchors.akTop | TAnchors.akBottom | TAnchors.akRight;
			VisualVersionHeaderLabel = NewLabel(FileContentPanel, "Version:", 4, 4);
			VisualVersionLabel = NewLabel(FileContentPanel, "", 60, 4);
			FileContentOutline = Place(new TOutline(this), FileContentPanel, 4, 24, 228, 352);
			FileContentOutline.OnDblClick = FileContentOutlineDblClick;
			ExtraPanel = Place(new TPanel(this), this, 0, 0, 0, 0);
			ExtraPanel.Visible = false;
			Label1 = NewLabel(ExtraPanel, "", 0, 0);
			Label2 = NewLabel(ExtraPanel, "", 0, 0);

			// The button row
			ButtonSectionSeparationBevel = Place(new TBevel(this), this, 8, 508, 884, 2);
			ButtonSectionSeparationBevel.Anchors = TAnchors.akBottom | TAnchors.akLeft | TAnchors.akRight;
			OpenButton = NewButton(OpenAction, 8, 524);
			OpenSingleButton = NewButton(OpenSingleFormAction, 110, 524);
			OpenSingleFormButton = NewButton(OpenSingleFormDlgAction, 212, 524);
			DeleteFileButton = NewButton(DeleteAction, 314, 524);
			ChangePathButton = NewButton(ChangePathAction, 416, 524);
			ConvertAllButton = NewButton(ConvertAllAction, 518, 524);
			EmailButton = NewButton(EmailAction, 620, 524);
			VPAnalysReportButton = NewButton(AnalysisReportAction, 722, 524);
			PrintButton = NewButton(PrintAction, 716, 524, 84);
			PrintButton.Anchors = TAnchors.akBottom | TAnchors.akRight;
			CloseButton = Place(new TButton(this), this, 808, 524, 84, 25);
			CloseButton.Anchors = TAnchors.akBottom | TAnchors.akRight;
			CloseButton.Caption = "Luk";
			CloseButton.ModalResult = (TModalResult)Elrevia.Vcl.Units.Controls.mrCancel;
			this.CancelButton = CloseButton;
			ResizeSymbolPanel = Place(new TPanel(this), this, 0, 0, 0, 0);
			ResizeSymbolPanel.Visible = false;
			ResizeSymbolPanel2 = Place(new TPanel(this), ResizeSymbolPanel, 0, 0, 0, 0);
			ResizeSymbolStatusBar = Place(new TStatusBar(this), ResizeSymbolPanel, 0, 0, 0, 0);

			OnKeyDown = FormKeyDown;
			OnShow = FormShow;
			OnClose = FormClose;
			OnDestroy = FormDestroy;
		}
	}
}
