// Unit AptaSelectionQueryFormUnit (not in the tree): the dialog that edits a selection query (TAptaSelectionQuery): its
// caption and description, the conditions on journal and ledger entries (journal id, entry id, dates, texts), the
// accounts in the chart of accounts in use (new or old type), the ledger entry amount with debit/credit/both, and the
// MUS amount. OK writes the fields back to the query. In template mode the library's own query is edited.
using System.Globalization;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using AmountExpressionUnit;
using AptaSelectionTypesUnit;

namespace AptaSelectionQueryFormUnit
{
	[TUnitName("AptaSelectionQueryFormUnit")]
	public partial class TAptaSelectionQueryForm : TForm
	{
		public TEdit CaptionEdit, DescriptionEdit, JournalIdEdit, JournalEntryIdEdit, JournalEntryDateEdit, LedgerEntryDateEdit,
			JournalEntryTextEdit, LedgerEntryTextEdit, AccountsEdit, AmountEdit, MusAmountEdit;
		public TComboBox DebitCreditComboBox;
		public TButton OkButton, CancelButton_;
		internal int FTop;

		public TAptaSelectionQueryForm(System.ComponentModel.Component AOwner) : base(AOwner) { }

		private TEdit AddEdit(string Caption)
		{
			TLabel Label = new TLabel(this) { Caption = Caption, Left = 12, Top = FTop + 4, AutoSize = true };
			TEdit Edit = new TEdit(this) { Left = 180, Top = FTop, Width = 360 };
			Controls.AddRange(new Control[] { Label, Edit });
			FTop += 28;
			return Edit;
		}

		protected override void CreateComponents()
		{
			Text = "Udvælgelse";
			StartPosition = FormStartPosition.CenterParent;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			FTop = 12;
			CaptionEdit = AddEdit("Overskrift");
			DescriptionEdit = AddEdit("Beskrivelse");
			JournalIdEdit = AddEdit("Kladde");
			JournalEntryIdEdit = AddEdit("Bilag");
			JournalEntryDateEdit = AddEdit("Bilagsdato");
			LedgerEntryDateEdit = AddEdit("Posteringsdato");
			JournalEntryTextEdit = AddEdit("Bilagstekst");
			LedgerEntryTextEdit = AddEdit("Posteringstekst");
			AccountsEdit = AddEdit("Konti");
			AmountEdit = AddEdit("Beløb (mindst)");
			TLabel DebitCreditLabel = new TLabel(this) { Caption = "Debet/kredit", Left = 12, Top = FTop + 4, AutoSize = true };
			DebitCreditComboBox = new TComboBox(this) { Left = 180, Top = FTop, Width = 160, DropDownStyle = ComboBoxStyle.DropDownList };
			DebitCreditComboBox.Items.Add("Begge");
			DebitCreditComboBox.Items.Add("Debet");
			DebitCreditComboBox.Items.Add("Kredit");
			Controls.AddRange(new Control[] { DebitCreditLabel, DebitCreditComboBox });
			FTop += 28;
			MusAmountEdit = AddEdit("MUS-beløb");
			OkButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 380, Top = FTop + 8, Width = 75 };
			CancelButton_ = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 465, Top = FTop + 8, Width = 75 };
			Controls.AddRange(new Control[] { OkButton, CancelButton_ });
			AcceptButton = OkButton;
			CancelButton = CancelButton_;
			ClientSize = new System.Drawing.Size(556, FTop + 48);
		}

		private static string AmountText(TAmountValue Value)
		{
			return Value.FIsNothing ? "" : Value.Amount.Value.ToString(CultureInfo.CurrentCulture);
		}

		private static void SetAmount(TAmountValue Value, string S)
		{
			decimal D;
			if (decimal.TryParse(S, NumberStyles.Number, CultureInfo.CurrentCulture, out D)) Value.Amount = D;
			else { Value.FAmount = 0; Value.FIsNothing = true; }
		}

		/// <summary>Edits Query; true when the user accepted (the query then holds the new values).</summary>
		public static bool ShowDlg(TaStatementUnit.ITaNotifyApp TaQueryManager, TAptaSelectionQuery Query, bool NewChartOfAccountsTypeActive, bool TemplateMode)
		{
			TAptaSelectionQueryForm Form = new TAptaSelectionQueryForm(null);
			try
			{
				TaExpressionUnit.TAccountsExpression Accounts = NewChartOfAccountsTypeActive ? Query.AccountsNewCOAT : Query.AccountsOldCOAT;
				Form.CaptionEdit.Text = Query.Caption;
				Form.DescriptionEdit.Text = Query.Description;
				Form.JournalIdEdit.Text = Query.JournalIdExpression.Text;
				Form.JournalEntryIdEdit.Text = Query.JournalEntryIdExpression.Text;
				Form.JournalEntryDateEdit.Text = Query.JournalEntryDateExpression.Text;
				Form.LedgerEntryDateEdit.Text = Query.LedgerEntryDateExpression.Text;
				Form.JournalEntryTextEdit.Text = Query.JournalEntryTextExpression.Text;
				Form.LedgerEntryTextEdit.Text = Query.LedgerEntryTextExpression.Text;
				Form.AccountsEdit.Text = Accounts.AccountIds;
				Form.AmountEdit.Text = AmountText(Query.LedgerEntryAmountExpression.Amount1);
				Form.DebitCreditComboBox.ItemIndex = (int)Query.LedgerEntryAmountExpression.AmountDebitCreditChoice;
				Form.MusAmountEdit.Text = AmountText(Query.MusAmount);
				if (Form.ShowModal() != (int)TModalResult.mrOk) return false;
				Query.Caption = Form.CaptionEdit.Text;
				Query.Description = Form.DescriptionEdit.Text;
				Query.JournalIdExpression.Text = Form.JournalIdEdit.Text;
				Query.JournalEntryIdExpression.Text = Form.JournalEntryIdEdit.Text;
				Query.JournalEntryDateExpression.Text = Form.JournalEntryDateEdit.Text;
				Query.LedgerEntryDateExpression.Text = Form.LedgerEntryDateEdit.Text;
				Query.JournalEntryTextExpression.Text = Form.JournalEntryTextEdit.Text;
				Query.LedgerEntryTextExpression.Text = Form.LedgerEntryTextEdit.Text;
				Accounts.AccountIds = Form.AccountsEdit.Text;
				SetAmount(Query.LedgerEntryAmountExpression.Amount1, Form.AmountEdit.Text);
				Query.LedgerEntryAmountExpression.AmountDebitCreditChoice = (TAmountDebitCreditChoice)System.Math.Max(0, Form.DebitCreditComboBox.ItemIndex);
				SetAmount(Query.MusAmount, Form.MusAmountEdit.Text);
				return true;
			}
			finally
			{
				Form.Free();
			}
		}
	}
}
