// Replacement of the VCL unit Dialogs' message-dialog kinds and buttons (Delphi order) that 016's AuditMessageDlg takes.
namespace Elrevia.Vcl
{
	public enum TMsgDlgType { mtWarning, mtError, mtInformation, mtConfirmation, mtCustom }

	public enum TMsgDlgBtn { mbYes, mbNo, mbOK, mbCancel, mbAbort, mbRetry, mbIgnore, mbAll, mbNoToAll, mbYesToAll, mbHelp, mbClose }
}
