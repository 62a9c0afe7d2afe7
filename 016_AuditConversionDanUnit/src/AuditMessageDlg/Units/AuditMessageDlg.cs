// Unit AuditMessageDlg (not in the tree): the audit program's message dialog. Shows the text with the kind's icon and
// the buttons asked for, and gives the Delphi modal result of the button pressed (mrOk 1, mrCancel 2, mrAbort 3,
// mrRetry 4, mrIgnore 5, mrYes 6, mrNo 7: the numbers of WinForms' DialogResult).
using System.Linq;
using System.Windows.Forms;
using Elrevia.Vcl;

namespace AuditMessageDlg.Units
{
	[Elrevia.Delphi.TUnitName("AuditMessageDlg")]
	public sealed partial class AuditMessageDlg
	{
		public static int AuMessageDlg(string Msg, TMsgDlgType DlgType, TMsgDlgBtn[] Buttons, int HelpCtx)
		{
			return Show(Msg, DlgType, Buttons, Buttons.Length > 0 ? Buttons[0] : TMsgDlgBtn.mbOK);
		}

		public static int AuMessageDlg(string Msg, TMsgDlgType DlgType, TMsgDlgBtn[] Buttons, TMsgDlgBtn DefaultButton)
		{
			return Show(Msg, DlgType, Buttons, DefaultButton);
		}

		private static int Show(string Msg, TMsgDlgType DlgType, TMsgDlgBtn[] Buttons, TMsgDlgBtn DefaultButton)
		{
			bool Has(TMsgDlgBtn B) => Buttons.Contains(B);
			MessageBoxButtons Kind;
			TMsgDlgBtn[] Order;
			if (Has(TMsgDlgBtn.mbAbort) || Has(TMsgDlgBtn.mbIgnore)) { Kind = MessageBoxButtons.AbortRetryIgnore; Order = new[] { TMsgDlgBtn.mbAbort, TMsgDlgBtn.mbRetry, TMsgDlgBtn.mbIgnore }; }
			else if (Has(TMsgDlgBtn.mbRetry)) { Kind = MessageBoxButtons.RetryCancel; Order = new[] { TMsgDlgBtn.mbRetry, TMsgDlgBtn.mbCancel }; }
			else if (Has(TMsgDlgBtn.mbNo) && Has(TMsgDlgBtn.mbCancel)) { Kind = MessageBoxButtons.YesNoCancel; Order = new[] { TMsgDlgBtn.mbYes, TMsgDlgBtn.mbNo, TMsgDlgBtn.mbCancel }; }
			else if (Has(TMsgDlgBtn.mbNo)) { Kind = MessageBoxButtons.YesNo; Order = new[] { TMsgDlgBtn.mbYes, TMsgDlgBtn.mbNo }; }
			else if (Has(TMsgDlgBtn.mbCancel)) { Kind = MessageBoxButtons.OKCancel; Order = new[] { Has(TMsgDlgBtn.mbYes) ? TMsgDlgBtn.mbYes : TMsgDlgBtn.mbOK, TMsgDlgBtn.mbCancel }; }
			else { Kind = MessageBoxButtons.OK; Order = new[] { Has(TMsgDlgBtn.mbYes) ? TMsgDlgBtn.mbYes : TMsgDlgBtn.mbOK }; }
			MessageBoxIcon Icon = DlgType == TMsgDlgType.mtWarning ? MessageBoxIcon.Warning : DlgType == TMsgDlgType.mtError ? MessageBoxIcon.Error
				: DlgType == TMsgDlgType.mtInformation ? MessageBoxIcon.Information : DlgType == TMsgDlgType.mtConfirmation ? MessageBoxIcon.Question : MessageBoxIcon.None;
			int Default = System.Array.IndexOf(Order, DefaultButton);
			MessageBoxDefaultButton DefaultKind = Default == 1 ? MessageBoxDefaultButton.Button2 : Default == 2 ? MessageBoxDefaultButton.Button3 : MessageBoxDefaultButton.Button1;
			DialogResult Result = MessageBox.Show(Msg, Application.ProductName, Kind, Icon, DefaultKind);
			// A lone Yes (or Yes with Cancel) is shown as OK: pressing it answers Yes.
			if (Result == DialogResult.OK && Order[0] == TMsgDlgBtn.mbYes) return 6;
			return (int)Result;
		}
	}
}
