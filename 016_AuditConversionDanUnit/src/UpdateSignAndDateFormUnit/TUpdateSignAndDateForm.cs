/*
 * Shows a modal dialog for editing the sign-and-date options record: six checkboxes, a signature
 * and a date. ShowDlg copies the record into the controls, shows the form, and copies the values
 * back only when the form closes with OK. FormCloseQuery checks the signature and the date before
 * it allows an OK close, so the record never receives values that failed those checks. Pressing F1
 * with no modifier opens the same help topic as the Help button.
 */
using Elrevia.Vcl;
using Elrevia.Delphi;
using CYVEVIAMessagesUnit;
using AuditBasicUnit;
using CYVEVIADateUnit;
using ColorStyleUnit;


namespace UpdateSignAndDateFormUnit
{
	[Elrevia.Delphi.TUnitNameAttribute("UpdateSignAndDateFormUnit")]
	public partial class TUpdateSignAndDateForm : Elrevia.Vcl.TForm
	{
		/// <summary>
		/// The Windows virtual-key code for F1.
		/// </summary>
		private const ushort VK_F1 = 0x70;

		public Elrevia.Vcl.TPanel Button_Panel;
		public Elrevia.Vcl.TButton OKButton;
		public Elrevia.Vcl.TButton CancelButton;
		public Elrevia.Vcl.TButton HelpButton;
		public Elrevia.Vcl.TPanel Options_Panel;
		public Elrevia.Vcl.TCheckBox OtherFormsCheckBox;
		public Elrevia.Vcl.TCheckBox AuditPlanningCheckBox;
		public Elrevia.Vcl.TCheckBox BookkeepingRoutinesCheckBox;
		public Elrevia.Vcl.TCheckBox RoutineDescriptionCheckBox;
		public Elrevia.Vcl.TCheckBox CompanyDescriptionCheckBox;
		public Elrevia.Vcl.TCheckBox IndependentAnalyzeCheckBox;
		public Elrevia.Vcl.TLabel Label3;
		public Elrevia.Vcl.TLabel Label1;
		public Elrevia.Vcl.TEdit SignEdit;
		public Elrevia.Vcl.TLabel Label2;
		public Elrevia.Vcl.TEdit DateEdit;
		public Elrevia.Vcl.TBevel Bevel1;
		public void HelpButtonClick(object Sender)
		{
			HelpSystemUnit.THelpSystem.ShowHelp("UpdateSignAndDate_DLG");
		}

		/// <summary>
		/// Shift must be empty, so Shift+F1 or Ctrl+F1 does not open help.
		/// </summary>
		public void FormKeyDown(object Sender, ref ushort Key, Elrevia.Vcl.TShiftState Shift)
		{
			if (Key == VK_F1 && Shift == default(Elrevia.Vcl.TShiftState))
				HelpButtonClick(Sender);
		}

		/// <summary>
		/// Validation runs only when the form is closing with mrOk, so Cancel always closes the
		/// form. A signature of 7 or more characters is rejected; for example, "ABCDEFG" fails and
		/// "ABCDEF" passes. The date is checked only when the signature passes, so at most one
		/// message is shown per attempt. Setting CanClose to false keeps the dialog open.
		/// </summary>
		public void FormCloseQuery(object Sender, ref bool CanClose)
		{
			if (ModalResult == Elrevia.Vcl.TModalResult.mrOk)
			{
				string SignEdittext = SignEdit.Text;
				if (SignEdittext != null && SignEdittext.Length >= 7)
				{
					TMEPMessages.ErrMsg(TErrMsgKind.emkInformation, 2100, TAuditBasic.GetMsgText(2), "", "");
					CanClose = false;
				}
				else if (TCyveviaDate.IsValidDate(TCyveviaDate.CyveviaDateClassRef.Instance, DateEdit.Text) == false)
				{
					TMEPMessages.ErrMsg(TErrMsgKind.emkInformation, 2100, TAuditBasic.GetMsgText(3), "", "");
					CanClose = false;
				}
			}
		}

		/// <summary>
		/// Self is not read. SignDate_Data is passed by ref and is changed only when the result is
		/// true, so on Cancel the caller's record is left as it was.
		/// </summary>
		public static bool ShowDlg(TUpdateSignAndDateForm.UpdateSignAndDateFormClassRef Self, ref  TUpdateSignAndDateOptions SignDate_Data)
		{
			TUpdateSignAndDateForm UpdateSignAndDateForm;
			bool Result = false;
			UpdateSignAndDateForm = new TUpdateSignAndDateForm(null);
			try
			{
				UpdateSignAndDateForm.Color = TColorStyle.GetMainPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
				UpdateSignAndDateForm.IndependentAnalyzeCheckBox.Checked = SignDate_Data.IndependentAnalyze;
				UpdateSignAndDateForm.CompanyDescriptionCheckBox.Checked = SignDate_Data.CompanyDescription;
				UpdateSignAndDateForm.RoutineDescriptionCheckBox.Checked = SignDate_Data.RoutineDescription;
				UpdateSignAndDateForm.BookkeepingRoutinesCheckBox.Checked = SignDate_Data.BookkeepingRoutines;
				UpdateSignAndDateForm.AuditPlanningCheckBox.Checked = SignDate_Data.AuditPlanning;
				UpdateSignAndDateForm.OtherFormsCheckBox.Checked = SignDate_Data.OtherForms;
				// The signature and date are stored in the record as short strings and are
				// converted to .NET strings for the edit boxes.
				UpdateSignAndDateForm.SignEdit.Text = Elrevia.Delphi.Units.System.ShortStringToString(SignDate_Data.Signum);
				UpdateSignAndDateForm.DateEdit.Text = Elrevia.Delphi.Units.System.ShortStringToString(SignDate_Data.Date);
				Result = UpdateSignAndDateForm.ShowModal() == (int) Elrevia.Vcl.TModalResult.mrOk;
				if (Result)
				{
					SignDate_Data.IndependentAnalyze = UpdateSignAndDateForm.IndependentAnalyzeCheckBox.Checked;
					SignDate_Data.CompanyDescription = UpdateSignAndDateForm.CompanyDescriptionCheckBox.Checked;
					SignDate_Data.RoutineDescription = UpdateSignAndDateForm.RoutineDescriptionCheckBox.Checked;
					SignDate_Data.BookkeepingRoutines = UpdateSignAndDateForm.BookkeepingRoutinesCheckBox.Checked;
					SignDate_Data.AuditPlanning = UpdateSignAndDateForm.AuditPlanningCheckBox.Checked;
					SignDate_Data.OtherForms = UpdateSignAndDateForm.OtherFormsCheckBox.Checked;
					// Each text is first packed into a 256-byte short-string buffer with a maximum
					// of 255 characters, then copied into the record field with 100 passed as the
					// length argument.
					byte[] arg = new byte[256];
					Elrevia.Delphi.Units.System.StringToShortString(ref arg, 255, UpdateSignAndDateForm.SignEdit.Text);
					Elrevia.Delphi.Units.System.CopyShortString(ref SignDate_Data.Signum, arg, 100);
					byte[] arg2 = new byte[256];
					Elrevia.Delphi.Units.System.StringToShortString(ref arg2, 255, UpdateSignAndDateForm.DateEdit.Text);
					Elrevia.Delphi.Units.System.CopyShortString(ref SignDate_Data.Date, arg2, 100);
				}
			}
			finally
			{
				// Runs in the finally block, so the form is freed even if one of the steps above
				// throws.
				UpdateSignAndDateForm.Free();
			}

			return Result;
		}


		public TUpdateSignAndDateForm(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
		}

		[Elrevia.Delphi.TIdentifierAttribute("CreateNew")]
		public TUpdateSignAndDateForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue((Elrevia.Vcl.TCustomForm.CustomFormCreateOption)0), System.Runtime.InteropServices.In()] Elrevia.Vcl.TCustomForm.CustomFormCreateOption a)
			: base(AOwner, Dummy, a)
		{
		}
		static TUpdateSignAndDateForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UpdateSignAndDateFormUnit.Units.UpdateSignAndDateFormUnit).TypeHandle);
		}
	}
}
