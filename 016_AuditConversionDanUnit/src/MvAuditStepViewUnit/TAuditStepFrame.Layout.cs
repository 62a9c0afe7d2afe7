// TAuditStepFrame's controls (no frame resource in the tree): created, placed and wired in code. At the top the post,
// the item filter and the mark filter with the step buttons; the post's steps in the owner-drawn list (a click on the
// image marks the step for the work programme: ImageList 0 off, 1 in the template, 2 on the work programme, 3 not
// complete, 4 forced); below, the selected step (header, text, review type, covered items, connected posts, the times
// of the when-list in the grid over TmpModelManager), folded by the arrow of PaintBox (ImageList1 0 fold, 1 unfold).
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Vcl;

namespace MvAuditStepViewUnit
{
	public partial class TAuditStepFrame
	{
		protected override void CreateComponents()
		{
			ImageList = new TImageList(this);
			AddImages(ImageList, new ButtonState[] { ButtonState.Inactive, ButtonState.Normal, ButtonState.Checked, ButtonState.Flat, ButtonState.Checked | ButtonState.Inactive }, false);
			ImageList1 = new TImageList(this);
			AddImages(ImageList1, new ButtonState[] { ButtonState.Normal, ButtonState.Normal }, true);
			TmpModelManager = new MvModelUnit.TModelManager(this);
			View1 = new MvViewUnit.TView(this) { ModelManager = TmpModelManager };

			MainTopPanel = new TPanel(this) { Dock = DockStyle.Top, Height = 100 };
			ProgrammeLabel = new TLabel(this) { Left = 12, Top = 6, AutoSize = true, Font = new Font("Arial", 12, FontStyle.Bold) };
			TopPanel = new TPanel(this) { Left = 0, Top = 30, Width = 1000, Height = 68, Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right };
			Label2 = new TLabel(this) { Caption = "Post", Left = 12, Top = 8, AutoSize = true };
			ProgrammeComboBox = new TComboBox(this) { Left = 80, Top = 4, Width = 300, DropDownStyle = ComboBoxStyle.DropDownList };
			ProgrammeComboBox.OnChange = ProgrammeComboBoxChange;
			Label3 = new TLabel(this) { Caption = "Vis", Left = 400, Top = 8, AutoSize = true };
			FulFillComboBox = new TComboBox(this) { Left = 440, Top = 4, Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
			FulFillComboBox.OnChange = FulFillComboBoxChange;
			MarkComboBox = new TComboBox(this) { Left = 650, Top = 4, Width = 150, DropDownStyle = ComboBoxStyle.DropDownList };
			MarkComboBox.Items.Add("Alle");
			MarkComboBox.Items.Add("Markerede");
			MarkComboBox.Items.Add("Ikke markerede");
			MarkComboBox.OnChange = FulFillComboBoxChange;
			NewAuditStepButton = NewButton("Ny", 12, NewAuditStepButtonClick);
			DeleteAuditStepButton = NewButton("Slet", 92, DeleteAuditStepButtonClick);
			ToggleSelectionButton = NewButton("Marker", 172, ToggleSelectionButtonClick);
			GetFarStepButton = NewButton("Hent", 252, GetFarStepButtonClick);
			UpButton = NewButton("Op", 332, UpButtonClick);
			DownButton = NewButton("Ned", 412, UpButtonClick);
			ConnectSelectionQueriesButton = NewButton("Udvælgelser", 492, ConnectSelectionQueriesButtonClick);
			UpdateAuditButton = NewButton("Opdater handlinger", 572, UpdateAuditButtonClick);
			UpdateAuditButton.Width = 130;
			TopPanel.Controls.AddRange(new Control[] { Label2, ProgrammeComboBox, Label3, FulFillComboBox, MarkComboBox, NewAuditStepButton, DeleteAuditStepButton,
				ToggleSelectionButton, GetFarStepButton, UpButton, DownButton, ConnectSelectionQueriesButton, UpdateAuditButton });
			MainTopPanel.Controls.AddRange(new Control[] { ProgrammeLabel, TopPanel });

			StepPanel = new TPanel(this) { Dock = DockStyle.Bottom, Height = 290 };
			SelectedStepHeaderPanel = new TPanel(this) { Dock = DockStyle.Top, Height = 22 };
			PaintBox = new TPaintBox(this) { Left = 2, Top = 2, Width = 20, Height = 18 };
			PaintBox.OnPaint = PaintBoxPaint;
			PaintBox.Click += (Sender, E) => PaintBoxClick(PaintBox);
			Label6 = new TLabel(this) { Caption = "Valgt handling", Left = 26, Top = 4, AutoSize = true };
			SelectedStepHeaderPanel.Controls.AddRange(new Control[] { PaintBox, Label6 });
			StepScrollBox = new TScrollBox(this) { Dock = DockStyle.Fill };
			StepScrollBox.Leave += (Sender, E) => StepScrollBoxExit(StepScrollBox);
			HeaderEdit = new TEdit(this) { Left = 8, Top = 8, Width = 480 };
			HeaderEdit.OnExit = HeaderEditExit;
			DescriptionMemo = new TMemo(this) { Left = 8, Top = 34, Width = 480, Height = 110 };
			DescriptionMemo.Leave += (Sender, E) => HeaderEditExit(DescriptionMemo);
			DescriptionMemo.DoubleClick += (Sender, E) => DescriptionMemoDblClick(DescriptionMemo);
			ObligatoryRadioButton = NewRadioButton("Obligatorisk", 8);
			ExtendedRadioButton = NewRadioButton("Udvidet", 108);
			ManuallyRadioButton = NewRadioButton("Manuel", 208);
			AnalyticRadioButton = NewRadioButton("Analytisk", 308);
			TestRadioButton = NewRadioButton("Test", 408);
			Label7 = new TLabel(this) { Caption = "Dækker", Left = 500, Top = 8, AutoSize = true };
			// A WinForms check list box draws its own items (no owner draw): FulFilledCheckListBoxDrawItem is not needed.
			FulFilledCheckListBox = new TCheckListBox(this) { Left = 500, Top = 24, Width = 220, Height = 120 };
			FulFilledCheckListBox.OnClickCheck = FulFilledCheckListBoxClick;
			Label9 = new TLabel(this) { Caption = "Forbundne poster", Left = 730, Top = 8, AutoSize = true };
			PostConnectionsCheckListBox = new TCheckListBox(this) { Left = 730, Top = 24, Width = 220, Height = 120 };
			PostConnectionsCheckListBox.OnClickCheck = PostConnectionsCheckListBoxClickCheck;
			TimeOfControlMvEndless = new MvEndlessControlUnit.TMvEndless(this) { Left = 8, Top = 176, Width = 940, Height = 100, Address = "/tmp" };
			TimeOfControlMvEndless.ReconnectToView(View1);
			TimeOfControlMvCheckBox = new MvModelViewControlsUnit.TMvCheckBox(this) { Address = "on", Visible = false };
			TimeOfControlTextMvLabel = new MvModelViewControlsUnit.TMvLabel(this) { Address = "text", Visible = false };
			PeriodStrMvEdit = new MvModelViewControlsUnit.TStrMvEdit(this) { Address = "period", Visible = false };
			AmountStrMvEdit = new MvModelViewControlsUnit.TStrMvEdit(this) { Address = "amount", Visible = false };
			StepScrollBox.Controls.AddRange(new Control[] { HeaderEdit, DescriptionMemo, ObligatoryRadioButton, ExtendedRadioButton, ManuallyRadioButton,
				AnalyticRadioButton, TestRadioButton, Label7, FulFilledCheckListBox, Label9, PostConnectionsCheckListBox, TimeOfControlMvEndless });
			StepPanel.Controls.AddRange(new Control[] { StepScrollBox, SelectedStepHeaderPanel });

			MiddleLine_Panel = new TPanel(this) { Dock = DockStyle.Bottom, Height = 4 };
			StepsListBox = new TListBox(this) { Dock = DockStyle.Fill, DrawMode = DrawMode.OwnerDrawVariable, IntegralHeight = false };
			StepsListBox.MeasureItem += (Sender, E) => { int H = 0; StepsListBoxMeasureItem(StepsListBox, E.Index, ref H); E.ItemHeight = H; };
			StepsListBox.DrawItem += (Sender, E) =>
			{
				if (E.Index < 0) return;
				TOwnerDrawState State = (E.State & DrawItemState.Selected) != 0 ? TOwnerDrawState.odSelected : 0;
				StepsListBoxDrawItem(StepsListBox, E.Index, new TRect(E.Bounds.Left, E.Bounds.Top, E.Bounds.Right, E.Bounds.Bottom), State);
			};
			// As the VCL's OnClick, the user's click only (the frame sets ItemIndex itself while it rebuilds the list).
			StepsListBox.Click += (Sender, E) => StepsListBoxClick(StepsListBox);
			StepsListBox.DoubleClick += (Sender, E) => StepsListBoxDblClick(StepsListBox);
			StepsListBox.MouseDown += (Sender, E) =>
			{
				TMouseButton B = E.Button == MouseButtons.Right ? TMouseButton.mbRight : E.Button == MouseButtons.Middle ? TMouseButton.mbMiddle : TMouseButton.mbLeft;
				StepsListBoxMouseDown(StepsListBox, B, TShiftStateHelper.FromKeys(Control.ModifierKeys), E.X, E.Y);
			};

			Controls.AddRange(new Control[] { StepsListBox, MiddleLine_Panel, StepPanel, MainTopPanel });
		}

		private TButton NewButton(string Caption, int Left, TNotifyEvent OnClick)
		{
			TButton B = new TButton(this) { Caption = Caption, Left = Left, Top = 36, Width = 75 };
			B.OnClick = OnClick;
			return B;
		}

		private TRadioButton NewRadioButton(string Caption, int Left)
		{
			TRadioButton B = new TRadioButton(this) { Caption = Caption, Left = Left, Top = 150, Width = 96 };
			B.OnClick = HeaderEditExit;
			return B;
		}

		/// <summary>One image per state: a check box drawn in it (Flat: a red mark of a step not complete), or with Arrows
		/// the fold (up) and unfold (down) arrows.</summary>
		private static void AddImages(TImageList List, ButtonState[] States, bool Arrows)
		{
			for (int I = 0; I < States.Length; I++)
			{
				TBitmap B = new TBitmap();
				using (Bitmap Bm = new Bitmap(List.Width, List.Height))
				{
					using (Graphics G = Graphics.FromImage(Bm))
					{
						G.Clear(System.Drawing.Color.White);
						Rectangle R = new Rectangle(1, 1, List.Width - 2, List.Height - 2);
						if (Arrows) ControlPaint.DrawScrollButton(G, R, I == 0 ? ScrollButton.Up : ScrollButton.Down, ButtonState.Flat);
						else if (States[I] == ButtonState.Flat) G.FillEllipse(Brushes.Red, R);
						else ControlPaint.DrawCheckBox(G, R, States[I]);
					}
					B.LoadFromBitmap(Bm);
				}
				List.Add(B, null);
				B.Free();
			}
		}
	}
}
