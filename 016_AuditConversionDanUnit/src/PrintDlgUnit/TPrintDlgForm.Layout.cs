// The print dialog's controls (no form resource in the tree): created, placed and wired in code. The print tree sits in
// Tree_Panel on the left (the constructor puts the tree frame in it); the printer, the options, the saved selections and
// the buttons (whose actions enable them while something is chosen) on the right.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace PrintDlgUnit
{
	public partial class TPrintDlgForm
	{
		protected override void CreateComponents()
		{
			Text = "Udskriv";
			ClientSize = new System.Drawing.Size(640, 480);
			MinimumSize = new System.Drawing.Size(560, 420);
			StartPosition = FormStartPosition.CenterScreen;
			KeyPreview = true;
			ImageList1 = new TImageList(this);
			ActionList = new TActionList(this);
			PrintAction = new TAction(this) { Caption = "Udskriv", ActionList = ActionList, OnExecute = PrintActionExecute, OnUpdate = PrintActionUpdate };
			PreviewAction = new TAction(this) { Caption = "Vis udskrift", ActionList = ActionList, OnExecute = PreviewActionExecute, OnUpdate = PreviewActionUpdate };
			PrintPDFAction = new TAction(this) { Caption = "Gem som PDF", ActionList = ActionList, OnExecute = PrintPDFActionExecute, OnUpdate = PrintPDFActionUpdate };
			Tree_Panel = new TPanel(this) { Left = 8, Top = 8, Width = 400, Height = 440, Anchors = TAnchors.akLeft | TAnchors.akTop | TAnchors.akRight | TAnchors.akBottom };
			PrintAllCheckBox = new TCheckBox(this) { Caption = "Vælg alle", Left = 8, Top = 452, Width = 200, Anchor = AnchorStyles.Left | AnchorStyles.Bottom, OnClick = PrintAllCheckBoxClick };
			XSelectedPrinterLabel = new TLabel(this) { Caption = "Printer:", Left = 420, Top = 8, AutoSize = true, Anchors = TAnchors.akTop | TAnchors.akRight };
			SelectedPrinterLabel = new TLabel(this) { Left = 420, Top = 26, Width = 210, Anchors = TAnchors.akTop | TAnchors.akRight };
			SelectPrinterButton = new TButton(this) { Caption = "Vælg printer...", Left = 420, Top = 46, Width = 210, Anchors = TAnchors.akTop | TAnchors.akRight, OnClick = SelectPrinterButtonClick };
			PrinterSectionSeparationBevel = new TBevel(this) { Left = 420, Top = 78, Width = 210, Height = 2, Anchors = TAnchors.akTop | TAnchors.akRight };
			PrintPageBreakCheckBox = new TCheckBox(this) { Caption = "Sideskift mellem siderne", Left = 420, Top = 88, Width = 210, Anchor = AnchorStyles.Top | AnchorStyles.Right, OnClick = PrintPageBreakCheckBoxClick };
			PdfWithAttchmentCheckBox = new TCheckBox(this) { Caption = "PDF med vedhæftede dokumenter", Left = 420, Top = 112, Width = 210, Anchor = AnchorStyles.Top | AnchorStyles.Right };
			SelectAllButton = new TButton(this) { Caption = "Vælg alle", Left = 420, Top = 142, Width = 102, Anchors = TAnchors.akTop | TAnchors.akRight, OnClick = SelectAllButtonClick };
			UnselectAllButton = new TButton(this) { Caption = "Fravælg alle", Left = 528, Top = 142, Width = 102, Anchors = TAnchors.akTop | TAnchors.akRight, OnClick = UnselectAllButtonClick };
			Label1 = new TLabel(this) { Caption = "Gemte valg:", Left = 420, Top = 178, AutoSize = true, Anchors = TAnchors.akTop | TAnchors.akRight };
			SavedSettingsListComboBox = new TComboBox(this) { Left = 420, Top = 196, Width = 210, DropDownStyle = ComboBoxStyle.DropDownList, Anchor = AnchorStyles.Top | AnchorStyles.Right };
			SavedSettingsListComboBox.SelectedIndexChanged += (s, e) => SavedSettingsListComboBoxChange(SavedSettingsListComboBox);
			SaveButton = new TButton(this) { Caption = "Gem valg...", Left = 420, Top = 224, Width = 210, Anchors = TAnchors.akTop | TAnchors.akRight, OnClick = SaveButtonClick };
			PrintButton = new TButton(this) { Left = 420, Top = 300, Width = 210, Anchors = TAnchors.akRight | TAnchors.akBottom };
			PrintButton.Action = PrintAction;
			PreviewButton = new TButton(this) { Left = 420, Top = 330, Width = 210, Anchors = TAnchors.akRight | TAnchors.akBottom };
			PreviewButton.Action = PreviewAction;
			PrintPDFButton = new TButton(this) { Left = 420, Top = 360, Width = 210, Anchors = TAnchors.akRight | TAnchors.akBottom };
			PrintPDFButton.Action = PrintPDFAction;
			HelpButton = new TButton(this) { Caption = "Hjælp", Left = 420, Top = 420, Width = 102, Anchors = TAnchors.akRight | TAnchors.akBottom, OnClick = HelpButtonClick };
			CancelButton = new TButton(this) { Caption = "Luk", Left = 528, Top = 420, Width = 102, ModalResult = TModalResult.mrCancel, Anchors = TAnchors.akRight | TAnchors.akBottom };
			ResizeSymbolStatusBar = new TStatusBar(this) { SizingGrip = true };
			ResizeSymbolPanel = new TPanel(this) { Width = 12, Height = 12 };
			ResizeSymbolPanel2 = new TPanel(this) { Width = 12, Height = 12 };
			Controls.AddRange(new Control[] { Tree_Panel, PrintAllCheckBox, XSelectedPrinterLabel, SelectedPrinterLabel, SelectPrinterButton, PrinterSectionSeparationBevel,
				PrintPageBreakCheckBox, PdfWithAttchmentCheckBox, SelectAllButton, UnselectAllButton, Label1, SavedSettingsListComboBox, SaveButton,
				PrintButton, PreviewButton, PrintPDFButton, HelpButton, CancelButton, ResizeSymbolStatusBar, ResizeSymbolPanel, ResizeSymbolPanel2 });
			base.CancelButton = CancelButton;
			OnShow = FormShow;
			OnKeyDown = FormKeyDown;
		}
	}
}
