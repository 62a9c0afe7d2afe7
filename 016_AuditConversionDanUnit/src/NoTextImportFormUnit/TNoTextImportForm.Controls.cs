// The controls of TNoTextImportForm (its form resource, not in the tree): the help header, the file row (name, open,
// OEM text), the field separator, decimal mark and rows to skip, the virtual list of the file's rows whose column
// headers choose what each column holds, and Import / Cancel; made in code with the names and handlers the form's
// code uses. Captions are words chosen from the control names.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace NoTextImportFormUnit
{
	public partial class TNoTextImportForm
	{
		protected override void CreateComponents()
		{
			Text = "Import af saldobalance fra tekstfil";
			ClientWidth = 640;
			ClientHeight = 480;
			KeyPreview = true;
			OpenDialog = new TOpenDialog(this) { Filter = "Tekstfiler (*.txt;*.csv;*.skv)|*.txt;*.csv;*.skv|Alle filer (*.*)|*.*" };
			EmbeddedHelpPanel = new TPanel(this) { Left = 0, Top = 0, Width = 640, Height = 48, Parent = this };
			EmbeddedHelpHeaderLabel = new TLabel(this) { Caption = "Tekstimport", Left = 8, Top = 4, AutoSize = true, Parent = EmbeddedHelpPanel };
			EmbeddedHelpLabel = new TLabel(this) { Caption = "Vælg filen og klik på kolonneoverskrifterne for at angive, hvad kolonnerne indeholder.", Left = 8, Top = 24, AutoSize = true, Parent = EmbeddedHelpPanel };
			EmbeddedHelpImagePanel = new TPanel(this) { Left = 600, Top = 4, Width = 36, Height = 36, Parent = EmbeddedHelpPanel };
			EmbeddedHelpImage = new TImage(this) { Left = 0, Top = 0, Width = 36, Height = 36, Parent = EmbeddedHelpImagePanel };
			EmbeddedHelpBevel = new TBevel(this) { Left = 0, Top = 48, Width = 640, Height = 2, Parent = this };
			Panel5 = new TPanel(this) { Left = 0, Top = 52, Width = 640, Height = 100, Parent = this };
			Label4 = Label(Panel5, "Fil", 8, 10);
			FileNameEdit = new TEdit(this) { Left = 120, Top = 6, Width = 420, ReadOnly = true, Parent = Panel5 };
			OpenButton = new TSpeedButton(this) { Caption = "...", Left = 544, Top = 5, Width = 30, Height = 23, Parent = Panel5 };
			OemCheckBox = new TCheckBox(this) { Caption = "DOS-tekst (OEM)", Left = 580, Top = 8, Width = 56, Parent = Panel5 };
			Label5 = Label(Panel5, "Feltadskiller", 8, 40);
			FieldSeparatorComboBox = new TComboBox(this) { Left = 120, Top = 36, Width = 120, DropDownStyle = ComboBoxStyle.DropDownList, Parent = Panel5 };
			foreach (string S in new[] { "Semikolon", "Komma", "Kolon", "Tabulator", "Andet" })
				FieldSeparatorComboBox.Items.Add(S);
			FieldSeparatorComboBox.ItemIndex = 0;
			OtherFieldSeparatorLabel = Label(Panel5, "Tegn", 250, 40);
			OtherFieldSeparatorLabel.Visible = false;
			OtherFieldSeparatorEdit = new TEdit(this) { Left = 290, Top = 36, Width = 30, MaxLength = 1, Visible = false, Parent = Panel5 };
			Label7 = Label(Panel5, "Decimaltegn", 340, 40);
			KommaRadioButton = new TRadioButton(this) { Caption = "Komma", Left = 420, Top = 38, Width = 70, Checked = true, Parent = Panel5 };
			PunktumRadioButton = new TRadioButton(this) { Caption = "Punktum", Left = 495, Top = 38, Width = 80, Parent = Panel5 };
			Label10 = Label(Panel5, "Spring over", 8, 72);
			SkipFirstPanel = new TPanel(this) { Left = 120, Top = 66, Width = 80, Height = 26, Parent = Panel5 };
			SkipFirstEdit = new TEdit(this) { Text = "0", Left = 2, Top = 2, Width = 40, Parent = SkipFirstPanel };
			SkipFirstUpDown = new TUpDown(this) { Left = 44, Top = 2, Width = 34, Max = 10000, Parent = SkipFirstPanel };
			Label1 = Label(Panel5, "første linjer", 210, 72);
			AccountGroupingButton = new TButton(this) { Caption = "Kontogruppering", Left = 340, Top = 66, Width = 120, Parent = Panel5 };
			ShowWarningsButton = new TSpeedButton(this) { Caption = "Advarsler", Left = 470, Top = 66, Width = 100, Height = 25, Parent = Panel5 };
			Panel1 = new TPanel(this) { Left = 0, Top = 152, Width = 640, Height = 272, Parent = this };
			Label6 = Label(Panel1, "Klik på en kolonneoverskrift for at vælge, hvad kolonnen indeholder.", 8, 4);
			ListView = new TListView(this) { Left = 8, Top = 24, Width = 624, Height = 240, ViewStyle = TViewStyle.vsReport, RowSelect = true, ReadOnly = true, Parent = Panel1 };
			AdjustLineHeightImageList = new TImageList(this);
			ImportColumnMenu = new TPopupMenu(this);
			Bevel1 = new TBevel(this) { Left = 0, Top = 428, Width = 640, Height = 2, Parent = this };
			Panel2 = new TPanel(this) { Left = 0, Top = 432, Width = 640, Height = 48, Parent = this };
			ImportButton = new TButton(this) { Caption = "Importér", Left = 460, Top = 12, Width = 80, Parent = Panel2 };
			CancelButton = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 548, Top = 12, Width = 80, Parent = Panel2 };
			((Form)this).CancelButton = CancelButton;

			OnCreate = FormCreate;
			OnShow = FormShow;
			OnKeyDown = FormKeyDown;
			FormClosed += (s, e) => FormDestroy(this);
			OpenButton.OnClick = OpenButtonClick;
			ImportButton.OnClick = ImportButtonClick;
			AccountGroupingButton.OnClick = AccountGroupingButtonClick;
			ShowWarningsButton.OnClick = ShowWarningsButtonClick;
			OemCheckBox.OnClick = OemCheckBoxClick;
			FieldSeparatorComboBox.OnChange = FieldSeparatorComboBoxChange;
			OtherFieldSeparatorEdit.OnChange = OtherFieldSeparatorEditChange;
			OtherFieldSeparatorEdit.OnExit = OtherFieldSeparatorEditExit;
			KommaRadioButton.OnClick = RadioButtonClick;
			PunktumRadioButton.OnClick = RadioButtonClick;
			SkipFirstEdit.OnChange = SkipFirstEditChange;
			SkipFirstEdit.OnExit = SkipFirstEditExit;
			SkipFirstEdit.OnKeyPress = SkipFirstEditKeyPress;
			SkipFirstEdit.KeyDown += (s, e) => { ushort Key = (ushort)e.KeyCode; SkipFirstEditKeyDown(SkipFirstEdit, ref Key, TShiftStateHelper.FromKeys(e.Modifiers)); e.Handled = Key == 0; };
			SkipFirstUpDown.OnClick = Sender => { bool Allow = true; SkipFirstUpDownChangingEx(SkipFirstUpDown, ref Allow, (short)SkipFirstUpDown.Position, TUpDownDirection.updNone); };
			ListView.OnData = ListViewData;
			ListView.OnSelectItem = ListViewSelectItem;
			ListView.ColumnClick += (s, e) => ListViewColumnClick(ListView, ListView.Columns[e.Column]);
		}

		TLabel Label(Control Parent, string Caption, int Left, int Top)
		{
			return new TLabel(this) { Caption = Caption, Left = Left, Top = Top, AutoSize = true, Parent = Parent };
		}
	}
}
