// The program's message boxes (CYVEVIAMessagesUnit): errors and questions shown to the user with their
// message number. The enums carry every name the parts use for a value.
using System;
using System.Windows.Forms;

namespace CYVEVIAMessagesUnit
{
	public enum TErrMsgKind
	{
		ekInformation,
		ekWarning,
		ekError,
		ekCritical,
		Information = ekInformation, amekInformation = ekInformation, emInfo = ekInformation, emInformation = ekInformation,
		emkInformation = ekInformation, emk_Info = ekInformation, mkInformation = ekInformation, ekMessage = ekInformation,
		ekOK = ekInformation, mtOk = ekInformation, Suggestion = ekInformation, emSimple = ekInformation, aemNoAction = ekInformation,
		Warning = ekWarning, WarningMsg = ekWarning, warningmsg = ekWarning, emWarning = ekWarning, emkWarning = ekWarning,
		erWarning = ekWarning, ltWarning = ekWarning, meWarning = ekWarning, mtWarning = ekWarning, WrongUsage = ekWarning, OutOfRange = ekWarning,
		EkError = ekError, Error = ekError, ErrorMsg = ekError, errmsg = ekError, emError = ekError, emkError = ekError, emk_Error = ekError,
		erError = ekError, ltError = ekError, msgError = ekError, msg_Error = ekError, meStop = ekError,
		EkSys = ekCritical, emSys = ekCritical, emBug = ekCritical, aemHalt = ekCritical
	}

	public enum TAskMsgBtn
	{
		abYesNo,
		abYesNoCancel,
		abOkCancel,
		abOk,
		abYes_No = abYesNo, abYes = abYesNo, ABYes = abYesNo, AmbYes_No = abYesNo, AskMsgBtnYesNo = abYesNo, FALSE2TRUE_BTN = abYesNo,
		Yes = abYesNo, YesNo = abYesNo, yesno = abYesNo, amMsgBoxYesNo = abYesNo, amYesNo = abYesNo, ambYesNo = abYesNo, amb_YesNo = abYesNo,
		amskType = abYesNo, aqmYesNo = abYesNo, aquYesNo = abYesNo, btYesNo = abYesNo, mabYesNo = abYesNo, mbYesNo = abYesNo, smbYesNo = abYesNo,
		abYes_No_Cancel = abYesNoCancel, smbYesNoCancel = abYesNoCancel,
		ABOkCancel = abOkCancel, abOKCancel = abOkCancel, absOkCancel = abOkCancel, amOKCancel = abOkCancel, ambOKCancel = abOkCancel,
		abAny = abOk
	}

	/// <summary>The button that has the focus when the question opens.</summary>
	public enum TAskMsgDefaultBtn
	{
		ambdbFirst,
		ambdbSecond,
		ambdbCancel,
		nobutton = ambdbSecond
	}

	/// <summary>The answer; arBtn1Clicked/arBtn2Clicked name the Yes and No buttons when they carry own captions.</summary>
	public enum TAskMsgResult
	{
		arYes,
		arNo,
		arOk,
		arCancel,
		ARYes = arYes, AmrYes = arYes, AskMsgYes = arYes, YES_RESULT = arYes, Yes = arYes, amMsgResYes = arYes, amYes = arYes, amrYes = arYes,
		amr_Yes = arYes, amskYes = arYes, aqmyes = arYes, aqrYes = arYes, mrYes = arYes, smrYes = arYes, yes = arYes, yesbutton = arYes,
		arBtn1Clicked = arYes, amrFirstBtn = arYes,
		ARNo = arNo, amrNo = arNo, amskNo = arNo, mrNo = arNo, arBtn2Clicked = arNo,
		amrOK = arOk, amrOk = arOk,
		ARCancel = arCancel, amskCancel = arCancel, smrCancel = arCancel
	}

	public static partial class TMEPMessages
	{
		/// <summary>The caption of the message boxes; the program sets its name here.</summary>
		public static string Title = Application.ProductName;

		private static string Caption(int AMsgNo)
		{
			return AMsgNo > 0 ? Title + " (" + AMsgNo + ")" : Title;
		}

		private static string Text(string AMsg, string AExtraText)
		{
			return string.IsNullOrEmpty(AExtraText) ? AMsg : AMsg + Environment.NewLine + Environment.NewLine + AExtraText;
		}

		/// <summary>Shows a message of the kind with its number; AExtraText is a second paragraph, AHelpTopic unused when empty.</summary>
		public static void ErrMsg(TErrMsgKind AKind, int AMsgNo, string AMsg, string AExtraText, string AHelpTopic)
		{
			MessageBoxIcon Icon;
			switch (AKind)
			{
				case TErrMsgKind.ekInformation: Icon = MessageBoxIcon.Information; break;
				case TErrMsgKind.ekWarning: Icon = MessageBoxIcon.Warning; break;
				default: Icon = MessageBoxIcon.Error; break;
			}
			MessageBox.Show(Text(AMsg, AExtraText), Caption(AMsgNo), MessageBoxButtons.OK, Icon);
		}

		public static TAskMsgResult AskMsg(int AMsgNo, string AMsg)
		{
			return AskMsg(AMsgNo, AMsg, TAskMsgBtn.abYesNo, "", "", TAskMsgDefaultBtn.ambdbFirst);
		}

		public static TAskMsgResult AskMsg(int AMsgNo, string AMsg, TAskMsgBtn AButtons)
		{
			return AskMsg(AMsgNo, AMsg, AButtons, "", "", TAskMsgDefaultBtn.ambdbFirst);
		}

		public static TAskMsgResult AskMsg(int AMsgNo, string AMsg, TAskMsgBtn AButtons, string AButton1Caption, string AButton2Caption)
		{
			return AskMsg(AMsgNo, AMsg, AButtons, AButton1Caption, AButton2Caption, TAskMsgDefaultBtn.ambdbFirst);
		}

		/// <summary>
		/// Asks the question with the buttons; when button captions are given they stand before the question
		/// as the meaning of the Yes and No buttons.
		/// </summary>
		public static TAskMsgResult AskMsg(int AMsgNo, string AMsg, TAskMsgBtn AButtons, string AButton1Caption, string AButton2Caption, TAskMsgDefaultBtn ADefaultButton)
		{
			MessageBoxButtons Buttons;
			switch (AButtons)
			{
				case TAskMsgBtn.abYesNoCancel: Buttons = MessageBoxButtons.YesNoCancel; break;
				case TAskMsgBtn.abOkCancel: Buttons = MessageBoxButtons.OKCancel; break;
				case TAskMsgBtn.abOk: Buttons = MessageBoxButtons.OK; break;
				default: Buttons = MessageBoxButtons.YesNo; break;
			}
			string Msg = AMsg;
			if (!string.IsNullOrEmpty(AButton1Caption) || !string.IsNullOrEmpty(AButton2Caption))
				Msg = Msg + Environment.NewLine + Environment.NewLine + "[1] " + AButton1Caption + "   [2] " + AButton2Caption;
			MessageBoxDefaultButton Default = ADefaultButton == TAskMsgDefaultBtn.ambdbFirst ? MessageBoxDefaultButton.Button1
				: ADefaultButton == TAskMsgDefaultBtn.ambdbSecond || Buttons == MessageBoxButtons.OKCancel ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button3;
			switch (MessageBox.Show(Msg, Caption(AMsgNo), Buttons, MessageBoxIcon.Question, Default))
			{
				case DialogResult.Yes: return TAskMsgResult.arYes;
				case DialogResult.No: return TAskMsgResult.arNo;
				case DialogResult.OK: return TAskMsgResult.arOk;
				default: return TAskMsgResult.arCancel;
			}
		}
	}
}
