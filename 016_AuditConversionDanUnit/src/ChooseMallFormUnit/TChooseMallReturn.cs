// The answer of the template dialog as TAuditApp.NewAppDocument reads it: a template chosen (the dialog's OK), no
// template (the no-template button), or cancelled; each the modal result the dialog closes with, so ShowDlg's
// result converts to it.
namespace ChooseMallFormUnit
{
	public enum TChooseMallReturn
	{
		cmrChooseMall = Elrevia.Vcl.TModalResult.mrOk,
		cmrCancel = Elrevia.Vcl.TModalResult.mrCancel,
		cmrOk = Elrevia.Vcl.TModalResult.mrIgnore
	}
}
