// UpdateFinancialYearFormUnit (not in the tree): the dialog that adds a financial year to the audit file's years
// (its start and end date; by default the year after the last one, or the calendar year before this one when there
// is none), as the text import asks for the years its columns need. True when a year was added.
using Elrevia.Delphi;
using Elrevia.Vcl;
using FinancialYearsManagerUnit;

namespace UpdateFinancialYearFormUnit
{
	public partial class TUpdateFinancialYearForm : TForm
	{
		public TLabel CaptionLabel, StartLabel, EndLabel;
		public TDateTimePicker StartDatePicker, EndDatePicker;
		public TButton OkButton, CancelButton;

		public TUpdateFinancialYearForm(System.ComponentModel.Component AOwner) : base(AOwner) { }

		protected override void CreateComponents()
		{
			Text = "Regnskabsår";
			ClientWidth = 360;
			ClientHeight = 140;
			CaptionLabel = new TLabel(this) { Left = 8, Top = 8, Width = 344, Parent = this };
			StartLabel = new TLabel(this) { Caption = "Startdato", Left = 8, Top = 40, Parent = this };
			StartDatePicker = new TDateTimePicker(this) { Left = 120, Top = 36, Width = 150, Parent = this };
			EndLabel = new TLabel(this) { Caption = "Slutdato", Left = 8, Top = 72, Parent = this };
			EndDatePicker = new TDateTimePicker(this) { Left = 120, Top = 68, Width = 150, Parent = this };
			OkButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 196, Top = 106, Parent = this };
			CancelButton = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 276, Top = 106, Parent = this };
			AcceptButton = OkButton;
			((System.Windows.Forms.Form)this).CancelButton = CancelButton;
		}

		/// <summary>Asks for one more financial year (Caption says why) and adds it to FinancialYears.</summary>
		public static bool ShowDlg(TFinancialYearsManager FinancialYears, bool AllowPeriods, bool AllowChange, string Caption)
		{
			TUpdateFinancialYearForm Form = new TUpdateFinancialYearForm(null);
			try
			{
				Form.CaptionLabel.Caption = Caption;
				System.DateTime Start = FinancialYears.Count > 0
					? ((System.DateTime)FinancialYears.get_FinancialYears(FinancialYears.Count - 1).GetEndDate()).AddDays(1)
					: new System.DateTime(System.DateTime.Today.Year - 1, 1, 1);
				Form.StartDatePicker.Value = Start;
				Form.EndDatePicker.Value = Start.AddYears(1).AddDays(-1);
				if (Form.ShowModal() != (int)TModalResult.mrOk) return false;
				if (Form.EndDatePicker.Value.Date < Form.StartDatePicker.Value.Date) return false;
				FinancialYears.AddFinancialYear(new TDateTime(Form.StartDatePicker.Value.Date), new TDateTime(Form.EndDatePicker.Value.Date));
				return true;
			}
			finally { Form.Free(); }
		}
	}
}
