/*
 * Shows a modal dialog prefilled with a sign and a date and returns true only when the user
 * accepts with both fields filled in. In that case the sign is written back and the typed date is
 * parsed and reformatted through the shared date rules instance. The form and the temporary date
 * object are freed on every path, including exceptions.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using CYVEVIADateUnit;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EditSignFormUnit
{
    [TUnitName("EditSignFormUnit")]
    public partial class TEditSignForm : TForm
    {
        public TPanel Bottom_Panel;
        public TButton Ok_Button;
        public TEdit Sign_Edit;
        public TEdit Date_Edit;
        public TShape Shape42;
        public TLabel Sign_Label;
        public TLabel Date_Label;
        public TButton Cancel_Button;
        public static bool ShowDlg(ref string Sign, ref string Date)
        {
            TEditSignForm ESF;
            TCyveviaDate MDate;
            bool Result = false;

            ESF = new TEditSignForm(null);
            MDate = new TCyveviaDate();
            try
            {
                ESF.Sign_Edit.Text = Sign;
                ESF.Date_Edit.Text = Date;

                // Only a modal result of 1 with both fields non-empty counts as acceptance;
                // otherwise Sign and Date keep the values they came in with.
                if (ESF.ShowModal() == 1 && (ESF.Sign_Edit.Text != "") && (ESF.Date_Edit.Text != ""))
                {
                    Result = true;
                    Sign = ESF.Sign_Edit.Text;
                    // The text is first parsed into MDate and then rendered back, so Date receives
                    // the mask-formatted form rather than the raw text the user typed.
                    TDateRules.GetInstance().GetDate(MDate, ESF.Date_Edit.Text, "");
                    Date = TDateRules.GetInstance().ConvertDateToMask(MDate, 2);
                }
            }
            finally
            {
                MDate.Free();
                ESF.Free();
            }
            return Result;
        }

        public TEditSignForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        [TIdentifier("CreateNew")]
        public TEditSignForm(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(default(TCustomForm.CustomFormCreateOption))] TCustomForm.CustomFormCreateOption a) : base(AOwner, Dummy, a)
        {
        }

        static TEditSignForm()
        {
            // Forces the unit's static initializer to run before any form instance is used.
            RuntimeHelpers.RunClassConstructor(typeof (EditSignFormUnit.Units.EditSignFormUnit).TypeHandle);
        }
    }
}
