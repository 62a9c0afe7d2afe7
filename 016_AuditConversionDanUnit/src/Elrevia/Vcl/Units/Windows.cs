/*
 * Gathers P/Invoke declarations for kernel32, gdi32 and user32, plus a few helpers for mutex
 * creation, word and colour unpacking, and the last error code. Every import sets SetLastError so
 * the Win32 error code is kept after the call, and suppresses the unmanaged code security check.
 * Every import with a string or StringBuilder parameter uses CharSet.Auto, which lets the
 * marshaller pick the matching A or W entry point. Imports without text parameters use Ansi, which
 * only affects how the entry point is looked up. Callers that receive handles own them and release
 * them through the matching API, such as CloseHandle or ReleaseMutex.
 */
using System;
using System.Text;
using System.Drawing;
using System.Security;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
    internal sealed class Windows
    {
        const string kernel32Dll = "kernel32.dll";
        const string gdi32Dll = "gdi32.dll";
        const string user32Dll = "user32.dll";

        #region kernel32.dll
        [DllImport(kernel32Dll, SetLastError = true, CharSet = CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern LongBool CloseHandle(IntPtr hObject); // external functions must be internal or private
        [DllImport(kernel32Dll, SetLastError = true, CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern LongBool CopyFile(string lpExistingFileName, string lpNewFileName, LongBool bFailIfExists); // external functions must be internal or private
        /// <summary>
        /// Bound under a leading underscore so that the public CreateMutex helper below can take a
        /// LongBool and convert it to a plain int.
        /// </summary>
        [DllImport(kernel32Dll, EntryPoint = "CreateMutex", SetLastError = true, CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern IntPtr _CreateMutex(IntPtr lpMutexAttributes, int bInitialOwner, string lpName); // external functions must be internal or private
        [DllImport(kernel32Dll, SetLastError = true, CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern LongBool DeleteFile(string lpFileName); // external functions must be internal or private
        [DllImport(kernel32Dll, SetLastError = true, CharSet = CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern LongBool GetExitCodeProcess(IntPtr hProcess, out uint lpExitCode); // external functions must be internal or private
        [DllImport(kernel32Dll, SetLastError = true, CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern uint GetFileAttributes(string lpFileName); // external functions must be internal or private
        /// <summary>
        /// cchData is the StringBuilder's capacity in characters. Passing 0 makes the native call
        /// return the needed length instead of writing text.
        /// </summary>
        [DllImport(kernel32Dll, SetLastError = true, CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int GetLocaleInfo(uint Locale, uint LCType, StringBuilder lpLCData, int cchData); // external functions must be internal or private
        /// <summary>
        /// The StringBuilder's capacity must be at least nBufferLength. A return value larger than
        /// the buffer means the path did not fit, and nothing usable was written.
        /// </summary>
        [DllImport(kernel32Dll, SetLastError = true, CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern uint GetTempPath(uint nBufferLength, StringBuilder lpBuffer); // external functions must be internal or private
        [DllImport(kernel32Dll, SetLastError = true, CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern LongBool GetVersionEx(ref _OSVERSIONINFO lpVersionInformation); // external functions must be internal or private
        [DllImport(kernel32Dll, SetLastError = true, CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern IntPtr OpenMutex(uint dwDesiredAccess, LongBool bInheritHandle, string lpName); // external functions must be internal or private
        [DllImport(kernel32Dll, SetLastError = true, CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern void OutputDebugString(string lpOutputString); // external functions must be internal or private
        [DllImport(kernel32Dll, SetLastError = true, CharSet = CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern LongBool ReleaseMutex(IntPtr hMutex); // external functions must be internal or private
        [DllImport(kernel32Dll, SetLastError = true, CharSet = CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern void Sleep(uint dwMilliseconds); // external functions must be internal or private

        #endregion

        #region gdi32.dll
        /// <summary>
        /// SavedDC is the value returned by an earlier SaveDC on the same DC. Saves and restores
        /// must be paired in stack order.
        /// </summary>
        [DllImport(gdi32Dll, SetLastError = true, CharSet = CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        extern internal static LongBool RestoreDC(IntPtr DC, int SavedDC);
        [DllImport(gdi32Dll, SetLastError = true, CharSet = CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int SaveDC(IntPtr DC);
        /// <summary>
        /// Point may be IntPtr.Zero when the previous origin is not wanted.
        /// </summary>
        [DllImport(gdi32Dll, SetLastError = true, CharSet = CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern LongBool SetViewportOrgEx(IntPtr DC, int X, int Y, IntPtr Point);

        #endregion

        #region user32.dll

        [DllImport(user32Dll, SetLastError = true, CharSet = CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern LongBool BringWindowToTop(IntPtr hWnd);
        /// <summary>
        /// nCount of -1 makes the native side measure the string itself. lpRect is passed by ref
        /// because some formats write a new rectangle back.
        /// </summary>
        [DllImport(user32Dll, SetLastError = true, CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int DrawText(IntPtr hDC, string lpString, int nCount, ref Elrevia.Vcl.TRect lpRect, uint uFormat);
        [DllImport(user32Dll, SetLastError = true, CharSet = CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern IntPtr GetFocus();
        [DllImport(user32Dll, SetLastError = true, CharSet = CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int GetSystemMetrics(int nIndex);
        [DllImport(user32Dll, SetLastError = true, CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern IntPtr GetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport(user32Dll, SetLastError = true, CharSet = CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern LongBool GetWindowRect(IntPtr hWnd, out Elrevia.Vcl.TRect lpRect);
        [DllImport(user32Dll, SetLastError = true, CharSet = CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern LongBool InflateRect(ref Elrevia.Vcl.TRect lprc, int dx, int dy);
        [DllImport(user32Dll, SetLastError = true, CharSet = CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern LongBool IsIconic(IntPtr hWnd);
        [DllImport(user32Dll, SetLastError = true, CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern LongBool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        [DllImport(user32Dll, SetLastError = true, CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern uint RegisterWindowMessage(string lpString);
        [DllImport(user32Dll, SetLastError = true, CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        [DllImport(user32Dll, SetLastError = true, CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern IntPtr SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong);
        [DllImport(user32Dll, SetLastError = true, CharSet = CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern LongBool ShowWindow(IntPtr hWnd, int nCmdShow);

        #endregion


        #region own code

        /// <summary>
        /// Turns any non-zero LongBool into exactly 1 and zero into 0 before calling _CreateMutex.
        /// The returned handle, or zero on failure, belongs to the caller.
        /// </summary>
        internal static IntPtr CreateMutex(IntPtr lpMutexAttributes, LongBool bInitialOwner, string lpName)
        {
            return _CreateMutex(lpMutexAttributes, (int)bInitialOwner != 0 ? 1 : 0, lpName);
        }

        /// <summary>
        /// Keeps the upper 16 bits. For example, 0x12345678 yields 0x1234.
        /// </summary>
        internal static ushort HiWord(uint l)
        {
            return (ushort)(l >> 16);
        }
        /// <summary>
        /// A COLORREF keeps red in the lowest byte, green in the next and blue in the third. For
        /// example, 0x00336699 gives red 0x99, green 0x66 and blue 0x33.
        /// </summary>
        internal static byte GetRValue(uint rgb)
        {
            return (byte)(rgb);
        }
        internal static byte GetGValue(uint rgb)
        {
            return (byte)(rgb >> 8);
        }
        internal static byte GetBValue(uint rgb)
        {
            return (byte)(rgb >> 16);
        }
        /// <summary>
        /// Reinterprets the signed value from the Delphi System unit as uint, so codes with the
        /// high bit set keep their bit pattern.
        /// </summary>
        internal static uint GetLastError()
        {
            return (uint)Elrevia.Delphi.Units.System.GetLastError();
        }

        #endregion
    }

}
