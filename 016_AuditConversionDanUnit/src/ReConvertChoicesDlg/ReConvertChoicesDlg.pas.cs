/*
 * A modal dialog returns two flags for a conversion. ShowDlg creates the form without an owner,
 * sets FUpdateAI to true and FUseFI_AI to false, and shows the form. It then copies both fields
 * into the ref arguments and frees the form in finally. The radio buttons set FUpdateAI and enable
 * or disable cb_UseFI, and the check box copies its state into FUseFI_AI.
 */
namespace ReConvertChoicesDlg
{
  using System.Windows.Forms;
  using System.Runtime.InteropServices;
  using Elrevia.Vcl;
  using Elrevia.Delphi;

  [TUnitName("ReConvertChoicesDlg")]
  public partial class TConvertChoicesDlg : Elrevia.Vcl.TForm
  {
    public Elrevia.Vcl.TGroupBox GroupBox1;
    public Elrevia.Vcl.TRadioButton rbYes;
    public Elrevia.Vcl.TRadioButton rbNo;
    public Elrevia.Vcl.TMemo Memo1;
    public Elrevia.Vcl.TCheckBox cb_UseFI;
    public Elrevia.Vcl.TButton OkButton;

    internal bool FUpdateAI;
    internal bool FUseFI_AI;

    public void cb_UseFIClick(object Sender)
    {
      FUseFI_AI = cb_UseFI.Checked;
    }

    public void rbNoClick(object Sender)
    {
      FUpdateAI = false;
      // Disabling the check box leaves FUseFI_AI at whatever value it last held.
      cb_UseFI.Enabled = false;
      
    }

    public void rbYesClick(object Sender)
    {
      FUpdateAI = true;
      cb_UseFI.Enabled = true;
    }

    public static void ShowDlg(ChoicesDlgSelf Self, ref bool UpdateAI, ref bool UseFI_AI)
    {
      TConvertChoicesDlg _ConvertChoicesDlg_ = default(TConvertChoicesDlg);
      _ConvertChoicesDlg_ = new TConvertChoicesDlg(null);
      try
      {
        _ConvertChoicesDlg_.FUpdateAI = true;
        _ConvertChoicesDlg_.FUseFI_AI = false;
        // The ShowModal result is not read; both fields are copied however the dialog was closed.
        _ConvertChoicesDlg_.ShowModal();
        UpdateAI = _ConvertChoicesDlg_.FUpdateAI;
        UseFI_AI = _ConvertChoicesDlg_.FUseFI_AI;
      }
      finally
      {
        _ConvertChoicesDlg_.Free();
      }
    }

    public TConvertChoicesDlg(System.ComponentModel.Component AOwner) : base(AOwner)
    {
    }
    [TIdentifier("CreateNew")]
    public TConvertChoicesDlg(System.ComponentModel.Component AOwner,
    [DefaultParameterValue(0)]
    int Dummy, [In, DefaultParameterValue(Elrevia.Vcl.TCustomForm.CustomFormCreateOption.False)]
    Elrevia.Vcl.TCustomForm.CustomFormCreateOption Option) : base(AOwner, Dummy, Option)
    {
    }
  }
}
