// Replacement of the Win32 calls (unit Windows) TAuditApp and TAuditModelManager make: the single-instance mutex,
// file copy, the locale's language abbreviation, and showing the application's window (over WinForms).
using System;
using System.Globalization;
using System.Text;
using System.Threading;

namespace Elrevia.Vcl.Units
{
	public static partial class Windows
	{
		public const int LOCALE_SABBREVLANGNAME = 3;
		public const int SW_SHOWNOACTIVATE = 4;
		const int ERROR_ALREADY_EXISTS = 183, ERROR_INVALID_PARAMETER = 87;

		[ThreadStatic] static int FLastError;
		static readonly System.Collections.Generic.List<Mutex> FMutexes = new System.Collections.Generic.List<Mutex>();

		/// <summary>The error of the last of these calls (ERROR_ALREADY_EXISTS after CreateMutex of a name that exists).</summary>
		public static int GetLastError() { return FLastError; }

		/// <summary>A named mutex, owned when asked and new; a name that exists sets ERROR_ALREADY_EXISTS.</summary>
		public static IntPtr CreateMutex(IntPtr lpMutexAttributes, bool bInitialOwner, string lpName)
		{
			bool CreatedNew;
			Mutex M = new Mutex(bInitialOwner, lpName, out CreatedNew);
			lock (FMutexes) FMutexes.Add(M);
			FLastError = CreatedNew ? 0 : ERROR_ALREADY_EXISTS;
			return M.SafeWaitHandle.DangerousGetHandle();
		}

		public static bool CopyFile(string lpExistingFileName, string lpNewFileName, bool bFailIfExists)
		{
			try
			{
				System.IO.File.Copy(lpExistingFileName, lpNewFileName, !bFailIfExists);
				FLastError = 0;
				return true;
			}
			catch (Exception E)
			{
				FLastError = System.Runtime.InteropServices.Marshal.GetHRForException(E) & 0xFFFF;
				return false;
			}
		}

		/// <summary>LOCALE_SABBREVLANGNAME of a locale id: the three-letter Windows language name ("DAN", "SVE", "NOR", "ENU").</summary>
		public static int GetLocaleInfo(uint Locale, uint LCType, StringBuilder lpLCData, int cchData)
		{
			try
			{
				if (LCType != LOCALE_SABBREVLANGNAME)
					throw new ArgumentException();
				string S = new CultureInfo((int)Locale).ThreeLetterWindowsLanguageName;
				lpLCData.Clear().Append(S);
				FLastError = 0;
				return S.Length + 1;
			}
			catch (ArgumentException)
			{
				FLastError = ERROR_INVALID_PARAMETER;
				return 0;
			}
		}

		static System.Windows.Forms.Form FormOf(IntPtr hWnd)
		{
			return (hWnd == IntPtr.Zero ? Forms.Application.MainForm : System.Windows.Forms.Control.FromHandle(hWnd)) as System.Windows.Forms.Form;
		}

		public static bool IsIconic(IntPtr hWnd)
		{
			System.Windows.Forms.Form F = FormOf(hWnd);
			return F != null && F.WindowState == System.Windows.Forms.FormWindowState.Minimized;
		}

		public static bool ShowWindow(IntPtr hWnd, int nCmdShow)
		{
			System.Windows.Forms.Form F = FormOf(hWnd);
			if (F == null) return false;
			bool WasVisible = F.Visible;
			if (F.WindowState == System.Windows.Forms.FormWindowState.Minimized) F.WindowState = System.Windows.Forms.FormWindowState.Normal;
			F.Visible = true;
			return WasVisible;
		}

		public static bool BringWindowToTop(IntPtr hWnd)
		{
			System.Windows.Forms.Form F = FormOf(hWnd);
			if (F == null) return false;
			F.BringToFront();
			return true;
		}
	}
}
