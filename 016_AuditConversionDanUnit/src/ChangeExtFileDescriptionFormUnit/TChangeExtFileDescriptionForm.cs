/*
 * Modal dialog for editing one description. ShowDlg prefills the edit box with the current text,
 * shows the form, and writes the edited text back only when the user accepts with non-empty text.
 * The two constructors only pass their arguments to the form base class.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using VersionInfoUnit;
using FileHandlingUnit;
using Elrevia.Vcl.Units;

using DocAdapterUnit;
using StdDialogUnit;
using WPFileUnit;
using Elrevia.Vcl;
namespace ChangeExtFileDescriptionFormUnit
{
    [TUnitName("ChangeExtFileDescriptionFormUnit")]
    public partial class TChangeExtFileDescriptionForm : TForm
    {
        public TEdit Description_Edit;
        public TButton Ok_Button;
        public TButton Cancel_Button;
        public TLabel Edit_Label;

        #region Methods

        /// <summary>
        /// Returns true only when InDescription was replaced; on cancel or on empty text it keeps
        /// its old value and false is returned.
        /// </summary>
        public static bool ShowDlg(ref string InDescription)
        {
            TChangeExtFileDescriptionForm Dlg;

            bool Result = false;

            Dlg = new TChangeExtFileDescriptionForm(null );
            Dlg.Description_Edit.Text = InDescription;

            try
            {
                // Only a modal result of 1 counts as acceptance, and clearing the edit box is
                // treated like cancelling.
                if (Dlg.ShowModal() == 1 && !System.String.IsNullOrEmpty(Dlg.Description_Edit.Text))
                {
                    InDescription = Dlg.Description_Edit.Text;
                    Result = true;
                };
            }

            finally
            {
                // The form is freed in finally, so it is released even when ShowModal throws.
                Dlg.Free();
            };

            return Result;
        }

        #endregion Methods

        #region Constructors and Destructors

        public TChangeExtFileDescriptionForm(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }

        [Elrevia.Delphi.TIdentifierAttribute("CreateNew")]
        public TChangeExtFileDescriptionForm(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCustomForm.CustomFormCreateOption))] TCustomForm.CustomFormCreateOption CreateOption)
            : base(AOwner, Dummy, CreateOption)
        {
        }

        #endregion Constructors and Destructors

    };


}
