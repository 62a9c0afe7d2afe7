// Unit AptaTestQueryFormUnit (not in the tree): the dialog that edits an APTA test question (TAptaTestQuery): caption
// and description, base accounts and side (debit/credit/both), least amount on the base accounts, journals, contra
// accounts, percentage range, least deviation and periods. The accounts are those of the chart of accounts in use; in
// template mode (the program's questions) those of both charts. An amount taken from a field of the file shows the
// field's caption and stays a field unless its text is changed. OK writes the values back to the question.
using System.Globalization;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using AmountExpressionUnit;
using AptaTestTypesUnit;
using TaExpressionUnit;

namespace AptaTestQueryFormUnit
{
	[TUnitName("AptaTestQueryFormUnit")]
	public partial class TAptaTestQueryForm : TForm
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class MetaTAptaTestQueryForm : ClassReference
		{
			public static readonly MetaTAptaTestQueryForm Instance = new MetaTAptaTestQueryForm();
			public MetaTAptaTestQueryForm() { FInstanceTypeHandle = typeof(TAptaTestQueryForm).TypeHandle; }
		}

		public TEdit CaptionEdit, DescriptionEdit, BaseAccountsEdit, OtherBaseAccountsEdit, SmallestSumBaseAccountEdit, JournalIdEdit,
			ContraAccountsEdit, OtherContraAccountsEdit, FromPercentageEdit, ToPercentageEdit, SmallestSumDifferenceEdit, FromPeriodEdit, ToPeriodEdit;
		public TComboBox DebitCreditComboBox;
		public TButton OkButton, CancelButton_;
		internal int FTop;

		public TAptaTestQueryForm(System.ComponentModel.Component AOwner) : base(AOwner) { }

		private TEdit AddEdit(string Caption)
		{
			TLabel Label = new TLabel(this) { Caption = Caption, Left = 12, Top = FTop + 4, AutoSize = true };
			TEdit Edit = new TEdit(this) { Left = 200, Top = FTop, Width = 340 };
			Controls.AddRange(new Control[] { Label, Edit });
			FTop += 28;
			return Edit;
		}

		protected override void CreateComponents()
		{
			Text = "Testspørgsmål";
			StartPosition = FormStartPosition.CenterParent;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			FTop = 12;
			CaptionEdit = AddEdit("Udvælgelse");
			DescriptionEdit = AddEdit("Beskrivelse");
			BaseAccountsEdit = AddEdit("Basiskonti");
			OtherBaseAccountsEdit = AddEdit("Basiskonti (anden kontoplan)");
			TLabel DebitCreditLabel = new TLabel(this) { Caption = "Debet/kredit", Left = 12, Top = FTop + 4, AutoSize = true };
			DebitCreditComboBox = new TComboBox(this) { Left = 200, Top = FTop, Width = 160, DropDownStyle = ComboBoxStyle.DropDownList };
			DebitCreditComboBox.Items.Add("Begge");
			DebitCreditComboBox.Items.Add("Debet");
			DebitCreditComboBox.Items.Add("Kredit");
			Controls.AddRange(new Control[] { DebitCreditLabel, DebitCreditComboBox });
			FTop += 28;
			SmallestSumBaseAccountEdit = AddEdit("Mindste beløb på basiskonto");
			JournalIdEdit = AddEdit("Journal");
			ContraAccountsEdit = AddEdit("Kontrolkonti");
			OtherContraAccountsEdit = AddEdit("Kontrolkonti (anden kontoplan)");
			FromPercentageEdit = AddEdit("Procent fra");
			ToPercentageEdit = AddEdit("Procent til");
			SmallestSumDifferenceEdit = AddEdit("Mindste afvigelse");
			FromPeriodEdit = AddEdit("Periode fra");
			ToPeriodEdit = AddEdit("Periode til");
			OkButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 380, Top = FTop + 8, Width = 75 };
			CancelButton_ = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 465, Top = FTop + 8, Width = 75 };
			Controls.AddRange(new Control[] { OkButton, CancelButton_ });
			AcceptButton = OkButton;
			CancelButton = CancelButton_;
			ClientSize = new System.Drawing.Size(556, FTop + 48);
		}

		private static string AmountText(TAmountValue Value)
		{
			if (Value.IsField()) return "[" + Value.AmmountAddress.Caption + "]";
			return Value.IsNothing ? "" : Value.Amount.Value.ToString(CultureInfo.CurrentCulture);
		}

		private static void SetAmount(TAmountValue Value, TEdit Edit)
		{
			if (Edit.Text == AmountText(Value)) return;
			decimal D;
			Value.AmmountAddress.Address = "";
			Value.AmmountAddress.Caption = "";
			if (decimal.TryParse(Edit.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out D)) Value.Amount = D;
			else { Value.FAmount = 0; Value.FIsNothing = true; }
		}

		private static int Period(TEdit Edit)
		{
			int Value;
			return int.TryParse(Edit.Text, out Value) ? Value : 0;
		}

		/// <summary>Edits Query; true when the user accepted (the question then holds the new values).</summary>
		public static bool ShowDlg(MetaTAptaTestQueryForm Self, TaStatementUnit.ITaNotifyApp TaQueryManager, TAptaTestQuery Query, bool NewChartOfAccountsTypeActive, bool TemplateMode)
		{
			TAptaTestQueryForm Form = new TAptaTestQueryForm(null);
			try
			{
				TAccountsExpression Base = NewChartOfAccountsTypeActive ? Query.BaseAccountsNewCOAT : Query.BaseAccountsOldCOAT;
				TAccountsExpression OtherBase = NewChartOfAccountsTypeActive ? Query.BaseAccountsOldCOAT : Query.BaseAccountsNewCOAT;
				TAccountsExpression Contra = NewChartOfAccountsTypeActive ? Query.ContraAccountsNewCOAT : Query.ContraAccountsOldCOAT;
				TAccountsExpression OtherContra = NewChartOfAccountsTypeActive ? Query.ContraAccountsOldCOAT : Query.ContraAccountsNewCOAT;
				Form.OtherBaseAccountsEdit.Enabled = TemplateMode;
				Form.OtherContraAccountsEdit.Enabled = TemplateMode;
				Form.CaptionEdit.Text = Query.Caption;
				Form.DescriptionEdit.Text = Query.Description;
				Form.BaseAccountsEdit.Text = Base.AccountIds;
				Form.OtherBaseAccountsEdit.Text = OtherBase.AccountIds;
				Form.DebitCreditComboBox.ItemIndex = (int)Query.DebitOrCredit;
				Form.SmallestSumBaseAccountEdit.Text = AmountText(Query.SmallestSumBaseAccount);
				Form.JournalIdEdit.Text = Query.JournalIdExpression.Text;
				Form.ContraAccountsEdit.Text = Contra.AccountIds;
				Form.OtherContraAccountsEdit.Text = OtherContra.AccountIds;
				Form.FromPercentageEdit.Text = AmountText(Query.FromPercentage);
				Form.ToPercentageEdit.Text = AmountText(Query.ToPercentage);
				Form.SmallestSumDifferenceEdit.Text = AmountText(Query.SmallestSumDifference);
				Form.FromPeriodEdit.Text = Query.FromPeriod == 0 ? "" : Query.FromPeriod.ToString();
				Form.ToPeriodEdit.Text = Query.ToPeriod == 0 ? "" : Query.ToPeriod.ToString();
				if (Form.ShowModal() != (int)TModalResult.mrOk) return false;
				Query.Caption = Form.CaptionEdit.Text;
				Query.Description = Form.DescriptionEdit.Text;
				Base.AccountIds = Form.BaseAccountsEdit.Text;
				if (TemplateMode) OtherBase.AccountIds = Form.OtherBaseAccountsEdit.Text;
				Query.DebitOrCredit = (TBothDebitCreditChoice)System.Math.Max(0, Form.DebitCreditComboBox.ItemIndex);
				SetAmount(Query.SmallestSumBaseAccount, Form.SmallestSumBaseAccountEdit);
				Query.JournalIdExpression.Text = Form.JournalIdEdit.Text;
				Contra.AccountIds = Form.ContraAccountsEdit.Text;
				if (TemplateMode) OtherContra.AccountIds = Form.OtherContraAccountsEdit.Text;
				SetAmount(Query.FromPercentage, Form.FromPercentageEdit);
				SetAmount(Query.ToPercentage, Form.ToPercentageEdit);
				SetAmount(Query.SmallestSumDifference, Form.SmallestSumDifferenceEdit);
				Query.FromPeriod = Period(Form.FromPeriodEdit);
				Query.ToPeriod = Period(Form.ToPeriodEdit);
				return true;
			}
			finally
			{
				Form.Free();
			}
		}
	}
}
