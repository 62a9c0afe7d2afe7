/*
 * A modal dialog that lets the user pick one help-text option from a radio group, with each option
 * mapped to a display text. ShowDlg creates, shows and frees the form in one call, so callers
 * never hold an instance.
 */
namespace SelectHelpTextOptionsFormUnit
{
   using Elrevia.Delphi;

   using Elrevia.Vcl;

   using Elrevia.Vcl.Units;
   
   using AuditBasicUnit;
   
   using System;

/// <summary>
/// Form for selecting printout options
/// </summary>
  public partial class TSelectHelpTextOptionsForm : TForm
  	{
		public TRadioGroup HelpOptionsRadioGroup;
		public TButton OkButton;
		public TButton CancelButton;

		public TSelectHelpTextOptionsForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		public TSelectHelpTextOptionsForm(System.ComponentModel.Component AOwner, int Dummy = 0, TCustomForm.CustomFormCreateOption CreateOption = default(TCustomForm.CustomFormCreateOption)) : base(AOwner, Dummy, CreateOption)
		{
		}
    	
    /// <summary>
    /// Show the form modally and default position
    /// </summary>
		public static bool ShowDlg(TSelectHelpTextOptionsForm.SelectHelpClassRef Self, ref THelpTextOptions Options)
		{
			bool result;
			TSelectHelpTextOptionsForm frm;
			frm = new TSelectHelpTextOptionsForm(null);
			try
			{
				// The order of the radio items must match THelpTextOptions, because the enum's
				// byte value is used directly as ItemIndex and is read back the same way.
				frm.HelpOptionsRadioGroup.ItemIndex = (Byte)(Options);
				// Only a modal result of 1 counts as acceptance. On any other result, Options is
				// left as passed in and false is returned.
				result = frm.ShowModal() == 1;
				if (result)
				{
					Options = (THelpTextOptions)(((Byte)(frm.HelpOptionsRadioGroup.ItemIndex)));
				}
			}
			finally
			{
				frm.Free();
			}
			return result;
		}

    /// <summary>
    /// Cnv printout options to string
    /// </summary>
		public static string CnvPrintoutOptionsToString(TSelectHelpTextOptionsForm.SelectHelpClassRef Self, THelpTextOptions Options)
		{
			string result;
			result = "";
			// Each of the three listed options maps to a fixed message number through
			// TAuditBasic.GetMsgText, and any other value returns an empty string.
			switch (Options)
			{
				case THelpTextOptions.htoDescriptionWithoutHelptext:
					result = TAuditBasic.GetMsgText(333);
					break;
				case THelpTextOptions.htoDescriptionWithHelptext:
					result = TAuditBasic.GetMsgText(334);
					break;
				case THelpTextOptions.htoFormWithHelptext:
					result = TAuditBasic.GetMsgText(690);
					break;
			}
			return result;
		}
	}

}
