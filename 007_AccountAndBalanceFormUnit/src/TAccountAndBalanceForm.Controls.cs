// The controls of TAccountAndBalanceForm (its form resource): created, placed and wired here.
using Elrevia.Vcl;
using AccountTypeComboBoxUnit;

namespace AccountAndBalanceFormUnit
{
	public partial class TAccountAndBalanceForm
	{
		private TLabel NewLabel(System.Windows.Forms.Control AParent, string ACaption, int ALeft, int ATop)
		{
			TLabel Label = new TLabel(this);
			Label.Parent = AParent;
			Label.Caption = ACaption;
			Label.AutoSize = true;
			Label.SetBounds(ALeft, ATop, 0, 0);
			return Label;
		}

		private TEdit NewEdit(System.Windows.Forms.Control AParent, int ALeft, int ATop, int AWidth)
		{
			TEdit Edit = new TEdit(this);
			Edit.Parent = AParent;
			Edit.SetBounds(ALeft, ATop, AWidth, 21);
			return Edit;
		}

		private TButton NewButton(System.Windows.Forms.Control AParent, string ACaption, int ALeft, TNotifyEvent AOnClick)
		{
			TButton Button = new TButton(this);
			Button.Parent = AParent;
			Button.Caption = ACaption;
			Button.SetBounds(ALeft, 12, 75, 25);
			Button.OnClick = AOnClick;
			return Button;
		}

		protected override void CreateComponents()
		{
			Text = "Konto";
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			MaximizeBox = false;
			MinimizeBox = false;
			KeyPreview = true;
			ClientSize = new System.Drawing.Size(464, 232);

			Panel3 = new TPanel(this);
			Panel3.Parent = this;
			Panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			Panel2 = new TPanel(this);
			Panel2.Parent = this;
			Panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			Panel2.Height = 48;
			Panel3.BringToFront();

			AccountNoLabel = NewLabel(Panel3, "Kontonr.", 16, 12);
			AccountNoEdit = NewEdit(Panel3, 16, 28, 96);
			AccountNoEdit.OnEnter = AccountNoEditEnter;
			AccountNoEdit.OnExit = AccountNoEditExit;
			AccountNameLabel = NewLabel(Panel3, "Kontonavn", 128, 12);
			AccountNameEdit = NewEdit(Panel3, 128, 28, 320);
			AccountNameEdit.OnKeyPress = AccountNameEditKeyPress;

			AccountTypePanel = new TPanel(this);
			AccountTypePanel.Parent = Panel3;
			AccountTypePanel.SetBounds(16, 60, 432, 44);
			AccountTypeLabel = NewLabel(AccountTypePanel, "Kontotype", 0, 0);
			AccountTypeComboBox = new TAccountTypeComboBox(this);
			AccountTypeComboBox.Parent = AccountTypePanel;
			AccountTypeComboBox.SetBounds(0, 16, 200, 21);
			InternalCheckBox = new TCheckBox(this);
			InternalCheckBox.Parent = AccountTypePanel;
			InternalCheckBox.Caption = "Intern konto";
			InternalCheckBox.SetBounds(216, 18, 160, 17);

			OpeningBalanceLabel = NewLabel(Panel3, "Primosaldo", 16, 112);
			OpeningBalanceLine2Label = NewLabel(Panel3, "(indeværende år)", 16, 126);
			OpeningBalanceEdit = NewEdit(Panel3, 16, 144, 130);
			ClosingBalanceLabel = NewLabel(Panel3, "Ultimosaldo", 168, 112);
			ClosingBalanceLine2Label = NewLabel(Panel3, "(indeværende år)", 168, 126);
			ClosingBalanceEdit = NewEdit(Panel3, 168, 144, 130);
			OpeningBalanceEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ClosingBalanceEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			OpeningBalanceEdit.OnKeyPress = NumberEditKeyPress;
			ClosingBalanceEdit.OnKeyPress = NumberEditKeyPress;
			OpeningBalanceEdit.OnEnter = OpeningBalanceEditEnter;
			OpeningBalanceEdit.OnExit = OpeningBalanceEditExit;
			ClosingBalanceEdit.OnEnter = ClosingBalanceEditEnter;
			ClosingBalanceEdit.OnExit = ClosingBalanceEditExit;
			OnlyClosingBalanceCheckBox = new TCheckBox(this);
			OnlyClosingBalanceCheckBox.Parent = Panel3;
			OnlyClosingBalanceCheckBox.Caption = "Kun ultimosaldo";
			OnlyClosingBalanceCheckBox.SetBounds(316, 146, 140, 17);
			OnlyClosingBalanceCheckBox.OnClick = OnlyClosingBalanceCheckBoxClick;

			ButtonSectionSeparationBevel = new TBevel(this);
			ButtonSectionSeparationBevel.Parent = Panel2;
			ButtonSectionSeparationBevel.SetBounds(8, 2, 448, 2);
			// Button slots from the right: Help, Cancel, then the account list button and Save; OK
			// shares Cancel's slot until the modify command moves it (see Init).
			SaveButton = NewButton(Panel2, "Gem", 128, SaveButtonClick);
			SelectAccountFromAccountListButton = NewButton(Panel2, "Kontoplan...", 212, SelectAccountFromAccountListButtonClick);
			SelectAccountFromAccountListButton.Visible = false;
			OKButton = NewButton(Panel2, "OK", 296, OKButtonClick);
			OKButton.ModalResult = (TModalResult)Elrevia.Vcl.Units.Controls.mrOk;
			CancelButton = NewButton(Panel2, "Annuller", 296, null);
			CancelButton.ModalResult = (TModalResult)Elrevia.Vcl.Units.Controls.mrCancel;
			HelpButton = NewButton(Panel2, "Hjælp", 380, HelpButtonClick);
			CancelButton.BringToFront();
			((System.Windows.Forms.Form)this).CancelButton = CancelButton;

			OnKeyDown = FormKeyDown;
			OnShow = FormShow;
		}
	}
}
