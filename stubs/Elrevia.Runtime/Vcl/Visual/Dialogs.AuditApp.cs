// Replacement of the VCL unit Dialogs' message dialogs that 016 shows: the dialog kinds and buttons (Delphi order) that
// AuditMessageDlg takes, the button set TMsgDlgButtons and MessageDlg (a modal dialog with the message, the kind's
// icon and title, one button per member of the set; the result is the chosen button's modal result).
using System.Drawing;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	public enum TMsgDlgType { mtWarning, mtError, mtInformation, mtConfirmation, mtCustom }

	public enum TMsgDlgBtn { mbYes, mbNo, mbOK, mbCancel, mbAbort, mbRetry, mbIgnore, mbAll, mbNoToAll, mbYesToAll, mbHelp, mbClose }

	/// <summary>A set of TMsgDlgBtn: bit n is the button of ordinal n.</summary>
	[System.Flags]
	public enum TMsgDlgButtons
	{
		mbYes = 1, mbNo = 2, mbOK = 4, mbCancel = 8, mbAbort = 16, mbRetry = 32, mbIgnore = 64, mbAll = 128, mbNoToAll = 256,
		mbYesToAll = 512, mbHelp = 1024, mbClose = 2048
	}
}

namespace Elrevia.Vcl.Units
{
	public sealed partial class Dialogs
	{
		static readonly string[] FBtnCaptions = { "&Yes", "&No", "OK", "Cancel", "&Abort", "&Retry", "&Ignore", "&All", "N&o to All", "Yes to &All", "&Help", "&Close" };
		// The modal result of each button (mrYes, mrNo, mrOk, mrCancel, ..., mrAll, mrNoToAll, mrYesToAll, -, mrClose).
		static readonly int[] FBtnResults = { 6, 7, 1, 2, 3, 4, 5, 8, 9, 10, 0, 11 };
		static readonly string[] FTypeCaptions = { "Warning", "Error", "Information", "Confirm" };

		/// <summary>Shows Msg modally with the buttons of Buttons (in Delphi's order) and returns the modal result of the one
		/// chosen; OK (else Yes) is the default button, Cancel (else No, else OK) answers Esc, closing the window gives mrCancel.</summary>
		public static int MessageDlg(string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx)
		{
			int Result = 2;
			using (Form F = new Form())
			{
				F.Text = DlgType == TMsgDlgType.mtCustom ? Forms.Application.Title : FTypeCaptions[(int)DlgType];
				F.FormBorderStyle = FormBorderStyle.FixedDialog;
				F.MaximizeBox = false;
				F.MinimizeBox = false;
				F.ShowInTaskbar = false;
				F.StartPosition = FormStartPosition.CenterScreen;
				F.AutoSize = true;
				F.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				Icon[] Icons = { SystemIcons.Warning, SystemIcons.Error, SystemIcons.Information, SystemIcons.Question, null };
				TableLayoutPanel Table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
				Table.Controls.Add(new PictureBox { Image = Icons[(int)DlgType] == null ? null : Icons[(int)DlgType].ToBitmap(), Size = new Size(32, 32), Margin = new Padding(8) }, 0, 0);
				Table.Controls.Add(new Label { Text = Msg, AutoSize = true, MaximumSize = new Size(480, 0), Margin = new Padding(8) }, 1, 0);
				FlowLayoutPanel Row = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.None, WrapContents = false };
				Table.Controls.Add(Row, 0, 1);
				Table.SetColumnSpan(Row, 2);
				Button DefaultButton = null, CancelButton = null, OkButton = null, YesButton = null, NoButton = null;
				for (int I = 0; I < FBtnCaptions.Length; I++)
				{
					if (((int)Buttons & (1 << I)) == 0) continue;
					int R = FBtnResults[I];
					Button B = new Button { Text = FBtnCaptions[I], AutoSize = true };
					if (R != 0) B.Click += (s, e) => { Result = R; F.Close(); };
					Row.Controls.Add(B);
					if (DefaultButton == null) DefaultButton = B;
					if (I == (int)TMsgDlgBtn.mbOK) OkButton = B;
					if (I == (int)TMsgDlgBtn.mbYes) YesButton = B;
					if (I == (int)TMsgDlgBtn.mbNo) NoButton = B;
					if (I == (int)TMsgDlgBtn.mbCancel) CancelButton = B;
				}
				F.Controls.Add(Table);
				F.AcceptButton = OkButton ?? YesButton ?? DefaultButton;
				F.CancelButton = CancelButton ?? NoButton ?? OkButton;
				if (F.AcceptButton != null) F.ActiveControl = (Control)F.AcceptButton;
				F.ShowDialog();
			}
			return Result;
		}
	}
}
