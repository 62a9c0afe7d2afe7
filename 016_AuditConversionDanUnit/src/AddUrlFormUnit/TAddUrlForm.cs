/*
 * Modal dialog that collects a URL and a description. ShowDlg creates the form with no owner and
 * shows it modally. Only when the modal result is OK does it copy both edit texts into the
 * caller's ref parameters, and it frees the form afterwards. The Help button and key code 112
 * pressed with no modifier both open the same help topic.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace AddUrlFormUnit
{
    [TUnitName("AddUrlFormUnit")]
    public partial class TAddUrlForm: TForm
    {
        public TLabel UrlLabel;
        public TEdit UrlEdit;
        public TLabel DescriptionLabel;
        public TEdit DescriptionEdit;
        public TButton OkButton;
        public TButton CancelButton;
        public TButton HelpButton;
        public TBevel Bevel1;
        public void HelpButtonClick(Object Sender) {
            HelpSystemUnit.THelpSystem.ShowHelp("AddUrl_DLG");
        }
        /// <summary>
        /// Any modifier held makes Shift nonzero, so only the bare key opens help.
        /// </summary>
        public void FormKeyDown(Object Sender, ref ushort Key, TShiftState Shift) 
		{
            if ((Key == 112) && (Shift == 0)) 
                HelpButtonClick(Sender);
        }
        /// <summary>
        /// On cancel this returns false and leaves Url and Description as the caller passed them.
        /// The finally block frees the form even if ShowModal throws.
        /// </summary>
        public static bool ShowDlg(ref String Url, ref String Description) {
            TAddUrlForm AddUrlForm;
            bool Result = false;
            AddUrlForm = new TAddUrlForm(null);
            try {
                if (AddUrlForm.ShowModal() == Elrevia.Vcl.Units.Controls.mrOk) 
				{
					Url = AddUrlForm.UrlEdit.Text;
                    Description = AddUrlForm.DescriptionEdit.Text;
                    Result = true;
                }
            } finally {
                AddUrlForm.Free();
            }
            return Result;
        }
        public TAddUrlForm(Component AOwner) : base(AOwner) {}
        [TIdentifier(@"CreateNew")]
        public TAddUrlForm(Component AOwner, int Dummy = 0, [In] TCustomForm.CustomFormCreateOption CreateOption = 0) : base(AOwner, Dummy, CreateOption) {}
    }
}
