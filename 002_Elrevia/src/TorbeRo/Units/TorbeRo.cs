/*
 * Static handlers turn callbacks from a TruCheckUSB.TruCheckControl into WM_USER messages posted
 * to TheRalmevioWrapperHandle. The wParam says what happened: 0 is a valid decode, 1 an invalid
 * one, 2 a button press, 3 a new image, 4 a valid decode matching one of two fixed strings, and 5
 * a component message whose case is chosen by lParam. Data too large for a message is first stored
 * in static fields for the receiver to read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace TorbeRo.Units
{
	public sealed partial class TorbeRo
	{

		internal static TScanMode ScanMode;
		internal static IntPtr TheRalmevioWrapperHandle;
		internal static Bitmap LastImage;
		internal static TruCheckUSB.TruCheckControl TheGlobalControl;
		internal static string DialogText;
		internal static string DialogCaption;

		/// <summary>
		/// Maps the incoming text to a mode by exact ordinal comparison. For example, "Go Live"
		/// sets smReady. Any other text shows a message and falls back to smReady.
		/// </summary>
		internal static void ScanModeChange(object Sender, string ScanModeString)
		{
			if (String.CompareOrdinal(ScanModeString, "Verify Code") == 0)
				ScanMode = TScanMode.smLive;
			else if (String.CompareOrdinal(ScanModeString, "Abort Verification") == 0)
				ScanMode = TScanMode.smScanning;
			else if (String.CompareOrdinal(ScanModeString, "Go Live") == 0)
				ScanMode = TScanMode.smReady;
			else
			{
				Dialogs.ShowMessageFmt("Unexpected ScanMode string \"%s\"", new object[] { ScanModeString });
				ScanMode = TScanMode.smReady;
			}
		}

		internal static void NewImageHandler(Bitmap Image)
		{
			// Stored before posting, so the image is already in LastImage when the receiver
			// handles wParam 3.
			LastImage = Image;
			Windows.PostMessage(TorbeRo.TheRalmevioWrapperHandle, Messages.WM_USER, (IntPtr)3, IntPtr.Zero);
		}

		internal static void CameraViewFormClosing(object Sender, System.ComponentModel.CancelEventArgs e)
		{
			((Form)Sender).Hide();
			// Cancelling the close and hiding instead keeps the form alive so it can be shown
			// again.
			e.Cancel = true;
		}

		internal static void OnButtonPress(object Sender, EventArgs e)
		{
			Windows.PostMessage(TheRalmevioWrapperHandle, Messages.WM_USER, (IntPtr)2, IntPtr.Zero);
		}

		internal static void OnScanResults(object Sender, TruCheckUSB.DecodeResults e)
		{
			if (e.resultValid)
			{
				// Only exact ordinal matches with one of the two strings post wParam 4; any other
				// valid text posts 0.
				if (String.CompareOrdinal(e.decodedData, "Ralmevio TruCheck") == 0 || String.CompareOrdinal(e.decodedData, "Renbero X508") == 0)
					Windows.PostMessage(TorbeRo.TheRalmevioWrapperHandle, Messages.WM_USER, (IntPtr)4, IntPtr.Zero);
				else
					Windows.PostMessage(TorbeRo.TheRalmevioWrapperHandle, Messages.WM_USER, IntPtr.Zero, IntPtr.Zero);
			}
			else
				Windows.PostMessage(TheRalmevioWrapperHandle, Messages.WM_USER, (IntPtr)1, IntPtr.Zero);
		}

		internal static void ComponentMessage(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon)
		{
			// For two known calibration texts, lParam 0 or 1 identifies the text, so nothing is
			// stored.
			if (String.CompareOrdinal(Caption, "Calibration Successful") == 0 &&
				String.CompareOrdinal(Text, "Successfully set RMax and RMin") == 0)
				Windows.PostMessage(TheRalmevioWrapperHandle, Messages.WM_USER, (IntPtr)5, IntPtr.Zero);
			else if (String.CompareOrdinal(Caption, "Calibration Successful") == 0 &&
				String.CompareOrdinal(Text, "Successfully set Pixels/Mil\nPlease calibrate remote using\nOptions->Calibrate Remote") == 0)
				Windows.PostMessage(TheRalmevioWrapperHandle, Messages.WM_USER, (IntPtr)5, (IntPtr)1);
			else
			{
				// Stored before posting, so the receiver can read the caption and text for lParam
				// 2.
				DialogCaption = Caption;
				DialogText = Text;
				Windows.PostMessage(TheRalmevioWrapperHandle, Messages.WM_USER, (IntPtr)5, (IntPtr)2);
			}

			// Runs in all three cases and resets the control's MessageBoxResult to None.
			TheGlobalControl.MessageBoxResult = DialogResult.None;
		}
	}
}
