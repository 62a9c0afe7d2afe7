/*
 * Wraps the standard message box for audit dialogs and returns plain numeric results, 1 to 7,
 * instead of DialogResult values. A dialog type picks the icon and caption through SetDlgType, and
 * LocalShow shows the box and maps the pressed button back to a number. One AuMessageDlg overload
 * takes a ready MessageBoxButtons value. The other takes an array of button flags and reduces it
 * to one of the fixed button layouts the message box supports. The static constructor makes sure
 * the units it depends on are initialised first.
 */
namespace AuditMessageDlg.Units
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Classes;
	using Elrevia.Delphi.SysUtils;
	using Elrevia.Delphi.Windows;
	using Elrevia.Delphi.Types;
	using Elrevia.Delphi.Boost;

	public sealed class AuditMessageDlg
	{
		/// <summary>
		/// Result codes returned by both AuMessageDlg overloads. They run 1 to 7 in the same order
		/// as the mapping in LocalShow.
		/// </summary>
		private const System.UInt16 mrOk = 1;
		private const System.UInt16 mrCancel = 2;
		private const System.UInt16 mrAbort = 3;
		private const System.UInt16 mrRetry = 4;
		private const System.UInt16 mrIgnore = 5;
		private const System.UInt16 mrYes = 6;
		private const System.UInt16 mrNo = 7;

		static AuditMessageDlg()
		{
			// RunClassConstructor runs a type's static constructor at most once, so each
			// dependency is set up before this unit, in the order listed.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditStrings.Units.AuditStrings).TypeHandle);
			InitializeAuditMessageDlg();
		}

		/// <summary>
		/// Both out values are reset before the switch. Any dialog type other than the four listed
		/// cases therefore gets no icon and an empty caption.
		/// </summary>
		internal static void SetDlgType(TMsgDlgType DlgType, ref System.Windows.Forms.MessageBoxIcon Icon, ref string Caption)
		{
			Caption = "";
			Icon = System.Windows.Forms.MessageBoxIcon.None;
			switch (DlgType)
			{
				case TMsgDlgType.mtWarning:
					{
						Icon = System.Windows.Forms.MessageBoxIcon.Warning;
						Caption = "Advarsel";
					}
					break;
				case TMsgDlgType.mtError:
					{
						Icon = System.Windows.Forms.MessageBoxIcon.Stop;
						Caption = "Fejl";
					}
					break;
				case TMsgDlgType.mtInformation:
					{
						Icon = System.Windows.Forms.MessageBoxIcon.Information;
						Caption = "Information";
					}
					break;
				case TMsgDlgType.mtConfirmation:
					{
						Icon = System.Windows.Forms.MessageBoxIcon.Question;
						Caption = "Spørgsmål";
					}
					break;
			}
		}

		// Show the message box with the specified buttons
		internal static System.UInt16 LocalShow(string Msg, string Caption, System.Windows.Forms.MessageBoxButtons LocalButtons, System.Windows.Forms.MessageBoxIcon Icon)
		{
			// Translates the pressed button into the mr codes. For example, DialogResult.No
			// becomes 7.
			switch (System.Windows.Forms.MessageBox.Show(Msg, Caption, LocalButtons, Icon))
			{
				case System.Windows.Forms.DialogResult.Yes:
					{
						return mrYes;
					}
				case System.Windows.Forms.DialogResult.No:
					{
						return mrNo;
					}
				case System.Windows.Forms.DialogResult.Cancel:
					{
						return mrCancel;
					}
				case System.Windows.Forms.DialogResult.OK:
					{
						return mrOk;
					}
				case System.Windows.Forms.DialogResult.Abort:
					{
						return mrAbort;
					}
				case System.Windows.Forms.DialogResult.Retry:
					{
						return mrRetry;
					}
				case System.Windows.Forms.DialogResult.Ignore:
					{
						return mrIgnore;
					}
			}
			// Any result not matched above, such as DialogResult.None, is reported as mrOk.
			return mrOk;
		}

		public static System.UInt16 AuMessageDlg([In] string Msg, TMsgDlgType DlgType, System.Windows.Forms.MessageBoxButtons Buttons, int HelpCtx)
		{
			System.Windows.Forms.MessageBoxIcon Icon = System.Windows.Forms.MessageBoxIcon.None;
			string Caption = "";
			// Caption and icon come only from the dialog type, and the chosen buttons are passed
			// through unchanged.
			SetDlgType(DlgType, ref Icon, ref Caption);
			return LocalShow(Msg, Caption, Buttons, Icon);
		}

		public static System.UInt16 AuMessageDlg([In] string Msg, TMsgDlgType DlgType, TMsgDlgBtn[] Buttons, int HelpCtx)
		{
			if (Buttons != null)
			{
				// Takes a copy, so the loop below reads its own array rather than the caller's.
				Buttons = (TMsgDlgBtn[])Buttons.Clone();
			}
			System.Windows.Forms.MessageBoxIcon Icon = System.Windows.Forms.MessageBoxIcon.None;
			string Caption = "";
			SetDlgType(DlgType, ref Icon, ref Caption);
			System.Boolean HasYes;
			HasYes = false;
			System.Boolean HasNo;
			HasNo = false;
			System.Boolean HasOK;
			HasOK = false;
			System.Boolean HasCancel;
			HasCancel = false;
			System.Boolean HasAbort;
			HasAbort = false;
			System.Boolean HasRetry;
			HasRetry = false;
			System.Boolean HasIgnore;
			HasIgnore = false;
			System.Int32 Cnt;
			Cnt = 0;
			// Each recognised flag sets its marker and adds to Cnt, and other flags are ignored. A
			// repeated flag is counted twice: [mbYes, mbYes] gives Cnt 2 with only HasYes set, so
			// none of the two-button layouts below matches and OK is shown.
			for (System.Int32 I = 0; Buttons != null && I < Buttons.Length; I = I + 1)
			{
				switch (Buttons[I])
				{
					case TMsgDlgBtn.mbYes:
						HasYes = true;
						Cnt++;
						break;
					case TMsgDlgBtn.mbNo:
						HasNo = true;
						Cnt++;
						break;
					case TMsgDlgBtn.mbOK:
						HasOK = true;
						Cnt++;
						break;
					case TMsgDlgBtn.mbCancel:
						HasCancel = true;
						Cnt++;
						break;
					case TMsgDlgBtn.mbAbort:
						HasAbort = true;
						Cnt++;
						break;
					case TMsgDlgBtn.mbRetry:
						HasRetry = true;
						Cnt++;
						break;
					case TMsgDlgBtn.mbIgnore:
						HasIgnore = true;
						Cnt++;
						break;
				}
			}
			System.Windows.Forms.MessageBoxButtons LocalButtons;
			// This is the fallback for a null or empty array and for any set not matched below.
			// For example, [mbAbort, mbRetry] shows only an OK button.
			LocalButtons = System.Windows.Forms.MessageBoxButtons.OK;
			// The & operator binds tighter than |, and | binds tighter than ||, so this reads as
			// three alternatives: exactly Yes and No, Yes alone, or No alone. A single [mbYes]
			// therefore still shows both Yes and No.
			if (Cnt == 2 & HasYes & HasNo | Cnt == 1 & HasYes & !HasNo || Cnt == 1 & !HasYes & HasNo)
			{
				LocalButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
			}
			else if (Cnt == 2 & HasYes & HasCancel || Cnt == 3 & HasYes & HasNo & HasCancel)
			{
				LocalButtons = System.Windows.Forms.MessageBoxButtons.YesNoCancel;
			}
			else if (Cnt == 2 & HasOK & HasCancel)
			{
				LocalButtons = System.Windows.Forms.MessageBoxButtons.OKCancel;
			}
			else if (Cnt == 2 & HasYes)
			{
				if (HasCancel)
				{
					LocalButtons = System.Windows.Forms.MessageBoxButtons.YesNoCancel;
				}
			}
			return LocalShow(Msg, Caption, LocalButtons, Icon);
		}

		/// <summary>
		/// Has an empty body. It is called once, at the end of the static constructor.
		/// </summary>
		public static void InitializeAuditMessageDlg()
		{
		}
	}
}
