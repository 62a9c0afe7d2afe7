// The template dialog's class reference and controls (no form resource in the tree): created, placed and wired in code. The list is drawn
// by ListBoxDrawItem (one empty item per template of FFileList); use the template = OK, no template = Ignore.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace ChooseMallFormUnit
{
	public partial class TChooseMallForm
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class ChooseMallFormClassRef : TForm.FormClassRef
		{
			public static readonly new ChooseMallFormClassRef Instance = new ChooseMallFormClassRef();
			public ChooseMallFormClassRef() { FInstanceTypeHandle = typeof(TChooseMallForm).TypeHandle; FClassParent = TForm.FormClassRef.Instance; }
			public override object Create(System.ComponentModel.Component AOwner) { return new TChooseMallForm(AOwner); }
		}

		protected override void CreateComponents()
		{
			Text = "Vælg skabelon";
			ClientWidth = 560;
			ClientHeight = 470;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			KeyPreview = true;
			Shape1 = new TShape(this) { Dock = DockStyle.Top, Height = 4 };
			Panel1 = new TPanel(this) { Left = 12, Top = 12, Width = 536, Height = 250 };
			Label3 = new TLabel(this) { Caption = "Vælg den skabelon den nye fil skal laves ud fra:", Left = 0, Top = 0, AutoSize = true };
			HeaderPanel = new TPanel(this) { Left = 0, Top = 20, Width = 536, Height = 22 };
			HeaderControl = new THeaderControl(this) { Left = 0, Top = 0, Width = 536, Height = 22 };
			string[] Titles = { "Beskrivelse", "Filnavn", "Dato" };
			int[] Widths = { 240, 200, 96 };
			for (int I = 0; I < 3; I++)
			{
				THeaderSection S = HeaderControl.Sections.Add();
				S.Text = Titles[I];
				S.Width = Widths[I];
			}
			TextBevel = new TBevel(this) { Left = 0, Top = 0, Width = 240, Height = 22, Visible = false };
			FileNameBevel = new TBevel(this) { Left = 240, Top = 0, Width = 200, Height = 22, Visible = false };
			DateBevel = new TBevel(this) { Left = 440, Top = 0, Width = 96, Height = 22, Visible = false };
			TextLabel = new TLabel(this) { Visible = false };
			FileNameLabel = new TLabel(this) { Visible = false };
			DateLabel = new TLabel(this) { Visible = false };
			HeaderPanel.Controls.Add(HeaderControl);
			ListBox = new TListBox(this) { Left = 0, Top = 44, Width = 536, Height = 200, DrawMode = DrawMode.OwnerDrawFixed, ItemHeight = 16 };
			ListBox.DrawItem += (Sender, E) =>
			{
				if (E.Index < 0) return;
				TOwnerDrawState State = (E.State & DrawItemState.Selected) != 0 ? TOwnerDrawState.odSelected : 0;
				ListBoxDrawItem(ListBox, E.Index, new TRect(E.Bounds.Left, E.Bounds.Top, E.Bounds.Right, E.Bounds.Bottom), State);
			};
			ListBox.SelectedIndexChanged += (Sender, E) => ListBoxClick(ListBox);
			Panel1.Controls.AddRange(new Control[] { Label3, HeaderPanel, ListBox });
			GroupBox1 = new TGroupBox(this) { Text = "Opdater signatur og dato", Left = 12, Top = 270, Width = 536, Height = 150 };
			Label1 = new TLabel(this) { Caption = "Signatur", Left = 12, Top = 24, AutoSize = true };
			SignEdit = new TEdit(this) { Left = 90, Top = 20, Width = 80 };
			Label2 = new TLabel(this) { Caption = "Dato", Left = 200, Top = 24, AutoSize = true };
			DateEdit = new TEdit(this) { Left = 250, Top = 20, Width = 100 };
			DateEdit.OnChange = DateEditChange;
			Label4 = new TLabel(this) { Caption = "for:", Left = 12, Top = 52, AutoSize = true };
			IndependentAnalyzeCheckBox = new TCheckBox(this) { Text = "Uafhængighedsanalyse", Left = 12, Top = 72, Width = 250 };
			CompanyDescriptionCheckBox = new TCheckBox(this) { Text = "Virksomhedsbeskrivelse", Left = 12, Top = 96, Width = 250 };
			RoutineDescriptionCheckBox = new TCheckBox(this) { Text = "Rutinebeskrivelse", Left = 12, Top = 120, Width = 250 };
			BookkeepingRoutinesCheckBox = new TCheckBox(this) { Text = "Bogføringsrutiner", Left = 270, Top = 72, Width = 250 };
			AuditPlanningCheckBox = new TCheckBox(this) { Text = "Revisionsplanlægning", Left = 270, Top = 96, Width = 250 };
			OtherFormsCheckBox = new TCheckBox(this) { Text = "Øvrige skemaer", Left = 270, Top = 120, Width = 250 };
			GroupBox1.Controls.AddRange(new Control[] { Label1, SignEdit, Label2, DateEdit, Label4, IndependentAnalyzeCheckBox, CompanyDescriptionCheckBox,
				RoutineDescriptionCheckBox, BookkeepingRoutinesCheckBox, AuditPlanningCheckBox, OtherFormsCheckBox });
			Bevel1 = new TBevel(this) { Left = 12, Top = 426, Width = 536, Height = 2 };
			ButtonSectionSeparationBevel = Bevel1;
			UseTemplateButton = new TButton(this) { Caption = "Brug skabelon", ModalResult = TModalResult.mrOk, Left = 200, Top = 436, Width = 100 };
			NoTemplateButton = new TButton(this) { Caption = "Uden skabelon", ModalResult = TModalResult.mrIgnore, Left = 306, Top = 436, Width = 100 };
			CancelButton = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 412, Top = 436, Width = 80 };
			HelpButton = new TButton(this) { Caption = "Hjælp", Left = 498, Top = 436, Width = 50 };
			HelpButton.OnClick = HelpButtonClick;
			Controls.AddRange(new Control[] { Shape1, Panel1, GroupBox1, Bevel1, UseTemplateButton, NoTemplateButton, CancelButton, HelpButton });
			base.CancelButton = CancelButton;
			OnShow = FormShow;
			OnCloseQuery = FormCloseQuery;
			OnKeyDown = FormKeyDown;
			FormClosed += (Sender, E) => FormDestroy(this);
		}
	}
}
