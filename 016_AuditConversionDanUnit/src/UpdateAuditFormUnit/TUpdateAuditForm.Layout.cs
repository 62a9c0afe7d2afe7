// TUpdateAuditForm's controls (no form resource in the tree): created, placed and wired in code. At the top the template
// to compare with, the post (or all posts) and which steps to show; below, left the template's steps (MainListBox) and
// right the file's steps (StepsListBox), both drawn by the form (PrintOrCalcHeight*; image 1 unmarked, 2 marked: a click
// on it marks the step for the update); at the bottom the update, delete, version and remove-duplicates buttons.
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Vcl;

namespace UpdateAuditFormUnit
{
	public partial class TUpdateAuditForm
	{
		protected override void CreateComponents()
		{
			Text = "Opdater handlingsbanken";
			ClientWidth = 1100;
			ClientHeight = 700;
			StartPosition = FormStartPosition.CenterScreen;
			ImageList = new TImageList(this);
			AddCheckImages(ImageList);
			SearchTimer = new TTimer(this) { Enabled = false };
			SearchTimer.OnTimer = SearchTimerTimer;

			Top_Panel = new TPanel(this) { Dock = DockStyle.Top, Height = 96 };
			Label5 = new TLabel(this) { Caption = "Skabelon", Left = 12, Top = 12, AutoSize = true };
			TemplateSelectionComboBox = new TComboBox(this) { Left = 100, Top = 8, Width = 360, DropDownStyle = ComboBoxStyle.DropDownList };
			TemplateSelectionComboBox.OnChange = TemplateSelectionComboBoxChange;
			ChoosenATG_Label = new TLabel(this) { Caption = "", Left = 480, Top = 12, AutoSize = true };
			Label3 = new TLabel(this) { Caption = "Post", Left = 12, Top = 42, AutoSize = true };
			ProgrammeComboBox = new TComboBox(this) { Left = 100, Top = 38, Width = 360, DropDownStyle = ComboBoxStyle.DropDownList };
			ProgrammeComboBox.OnChange = ProgrammeComboBoxChange;
			Label2 = new TLabel(this) { Caption = "Vis", Left = 12, Top = 72, AutoSize = true };
			SelectionMainComboBox = new TComboBox(this) { Left = 100, Top = 68, Width = 360, DropDownStyle = ComboBoxStyle.DropDownList };
			SelectionMainComboBox.OnChange = SelectionMainComboBoxChange;
			SelectCheckBox = new TCheckBox(this) { Caption = "Marker alle", Left = 480, Top = 70, Width = 200 };
			SelectCheckBox.OnClick = SelectCheckBoxClick;
			Top_Panel.Controls.AddRange(new Control[] { Label5, TemplateSelectionComboBox, ChoosenATG_Label, Label3, ProgrammeComboBox, Label2, SelectionMainComboBox, SelectCheckBox });

			Button_Panel = new TPanel(this) { Dock = DockStyle.Bottom, Height = 44 };
			UpdateHeaderBitBtn = new TBitBtn(this) { Caption = "Opdater markerede", Left = 12, Top = 8, Width = 140 };
			UpdateHeaderBitBtn.OnClick = UpdateHeaderBitBtnClick;
			DeleteButton = new TButton(this) { Caption = "Slet markerede", Left = 160, Top = 8, Width = 120 };
			DeleteButton.OnClick = DeleteButtonClick;
			VersionNrButton = new TButton(this) { Caption = "Versionsnummer", Left = 288, Top = 8, Width = 120 };
			VersionNrButton.OnClick = VersionNrButtonClick;
			RemoveDblButton = new TSpeedButton(this) { Caption = "Fjern dubletter", Left = 416, Top = 8, Width = 120, Height = 23 };
			RemoveDblButton.OnClick = RemoveDblButtonClick;
			Button_Panel.Controls.AddRange(new Control[] { UpdateHeaderBitBtn, DeleteButton, VersionNrButton, RemoveDblButton });

			MainPanel = new TPanel(this) { Dock = DockStyle.Fill };
			TableLayoutPanel Lists = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
			Lists.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
			Lists.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
			Lists.RowStyles.Add(new RowStyle(SizeType.Absolute, 22));
			Lists.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
			Label1 = new TLabel(this) { Caption = "Handlinger i skabelonen", AutoSize = true };
			Label4 = new TLabel(this) { Caption = "Handlinger i revisionsfilen", AutoSize = true };
			MainListBox = NewStepList(true);
			StepsListBox = NewStepList(false);
			Lists.Controls.Add(Label1, 0, 0);
			Lists.Controls.Add(Label4, 1, 0);
			Lists.Controls.Add(MainListBox, 0, 1);
			Lists.Controls.Add(StepsListBox, 1, 1);
			MainPanel.Controls.Add(Lists);

			Controls.AddRange(new Control[] { MainPanel, Button_Panel, Top_Panel });
			OnShow = FormShow;
			OnClose = FormClose;
			OnDestroy = FormDestroy;
		}

		/// <summary>An owner-drawn step list; Main: the template's list (MainListBox*), else the file's (StepsListBox*).</summary>
		private TListBox NewStepList(bool Main)
		{
			TListBox L = new TListBox(this) { Dock = DockStyle.Fill, DrawMode = DrawMode.OwnerDrawVariable, IntegralHeight = false };
			L.MeasureItem += (Sender, E) =>
			{
				int H = 0;
				if (Main) MainListBoxMeasureItem(L, E.Index, ref H); else StepsListBoxMeasureItem(L, E.Index, ref H);
				E.ItemHeight = H;
			};
			L.DrawItem += (Sender, E) =>
			{
				if (E.Index < 0) return;
				TOwnerDrawState State = (E.State & DrawItemState.Selected) != 0 ? TOwnerDrawState.odSelected : 0;
				TRect R = new TRect(E.Bounds.Left, E.Bounds.Top, E.Bounds.Right, E.Bounds.Bottom);
				if (Main) MainListBoxDrawItem(L, E.Index, R, State); else StepsListBoxDrawItem(L, E.Index, R, State);
			};
			// As the VCL's OnClick, the user's click only (the form sets ItemIndex itself while it pairs the lists).
			L.Click += (Sender, E) => { if (Main) MainListBoxClick(L); else StepsListBoxClick(L); };
			L.DoubleClick += (Sender, E) => { if (Main) MainListBoxDblClick(L); else StepsListBoxDblClick(L); };
			L.MouseDown += (Sender, E) =>
			{
				TMouseButton B = E.Button == MouseButtons.Right ? TMouseButton.mbRight : E.Button == MouseButtons.Middle ? TMouseButton.mbMiddle : TMouseButton.mbLeft;
				TShiftState S = TShiftStateHelper.FromKeys(Control.ModifierKeys);
				if (Main) MainListBoxMouseDown(L, B, S, E.X, E.Y); else StepsListBoxMouseDown(L, B, S, E.X, E.Y);
			};
			return L;
		}

		/// <summary>The images the lists draw at a step: 0 none, 1 an unmarked box, 2 a marked box.</summary>
		private static void AddCheckImages(TImageList List)
		{
			for (int I = 0; I < 3; I++)
			{
				TBitmap B = new TBitmap();
				using (Bitmap Bm = new Bitmap(List.Width, List.Height))
				{
					using (Graphics G = Graphics.FromImage(Bm))
					{
						G.Clear(System.Drawing.Color.White);
						if (I > 0) ControlPaint.DrawCheckBox(G, 1, 1, List.Width - 2, List.Height - 2, I == 2 ? ButtonState.Checked : ButtonState.Normal);
					}
					B.LoadFromBitmap(Bm);
				}
				List.Add(B, null);
				B.Free();
			}
		}
	}
}
