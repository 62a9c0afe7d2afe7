using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Elrevia.Vcl.Units;

/// <summary>
/// Import declarations for the kernel32 and user32 calls used by the helper.
/// </summary>
internal sealed class Windows
{
	[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true, ExactSpelling = false, EntryPoint = "CreateFile")]
	[SuppressUnmanagedCodeSecurity]
	[return: THandle]
	internal static extern IntPtr CreateFile([MarshalAs(UnmanagedType.LPTStr)][In] string lpFileName, [In] uint dwDesiredAccess, [In] uint dwShareMode, [In] IntPtr lpSecurityAttributes, [In] uint dwCreationDisposition, [In] uint dwFlagsAndAttributes, [THandle][In] IntPtr hTemplateFile);

	/// <summary>
	/// Used after each write to standard output so replies are not held in a buffer.
	/// </summary>
	[DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = false, EntryPoint = "FlushFileBuffers")]
	[SuppressUnmanagedCodeSecurity]
	internal static extern LongBool FlushFileBuffers([THandle][In] IntPtr hFile);

	[DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = false, EntryPoint = "GetCurrentProcessId")]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetCurrentProcessId();

	[DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = false, EntryPoint = "GetStdHandle")]
	[SuppressUnmanagedCodeSecurity]
	[return: THandle]
	internal static extern IntPtr GetStdHandle([In] uint nStdHandle);

	[DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = false, EntryPoint = "GetSystemDefaultLCID")]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetSystemDefaultLCID();

	[DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = false, EntryPoint = "GetSystemTime")]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void GetSystemTime([Out] out _SYSTEMTIME lpSystemTime);

	/// <summary>
	/// Supplies the locale base for number parsing; the decimal separator is then overridden.
	/// </summary>
	[DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = false, EntryPoint = "GetUserDefaultLCID")]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetUserDefaultLCID();

	/// <summary>
	/// Passing a null buffer with size 0 only asks how many bytes are waiting, without removing any
	/// from the pipe.
	/// </summary>
	[DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = false, EntryPoint = "PeekNamedPipe")]
	[SuppressUnmanagedCodeSecurity]
	internal static extern LongBool PeekNamedPipe([THandle][In] IntPtr hNamedPipe, [MarshalAs(UnmanagedType.LPArray)][Out] byte[] lpBuffer, [In] uint nBufferSize, [Out] out uint lpBytesRead, [Out] out uint lpTotalBytesAvail, [Out] out uint lpBytesLeftThisMessage);

	/// <summary>
	/// The byte count read is returned but the caller turns the whole buffer into a string.
	/// </summary>
	[DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = false, EntryPoint = "ReadFile")]
	[SuppressUnmanagedCodeSecurity]
	internal static extern LongBool ReadFile([THandle][In] IntPtr hFile, [MarshalAs(UnmanagedType.LPArray)][Out] byte[] Buffer, [In] uint nNumberOfBytesToRead, [Out] out uint lpNumberOfBytesRead, [In] IntPtr lpOverlapped);

	[DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = false, EntryPoint = "SetNamedPipeHandleState")]
	[SuppressUnmanagedCodeSecurity]
	internal static extern LongBool SetNamedPipeHandleState([THandle][In] IntPtr hNamedPipe, [In] ref uint lpMode, [In] IntPtr lpMaxCollectionCount, [In] IntPtr lpCollectDataTimeout);

	[DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = false, EntryPoint = "SetStdHandle")]
	[SuppressUnmanagedCodeSecurity]
	internal static extern LongBool SetStdHandle([In] uint nStdHandle, [THandle][In] IntPtr hHandle);

	/// <summary>
	/// Writes raw bytes; the caller decides the encoding and the byte count.
	/// </summary>
	[DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = false, EntryPoint = "WriteFile")]
	[SuppressUnmanagedCodeSecurity]
	internal static extern LongBool WriteFile([THandle][In] IntPtr hFile, [MarshalAs(UnmanagedType.LPArray)][In] byte[] Buffer, [In] uint nNumberOfBytesToWrite, [Out] out uint lpNumberOfBytesWritten, [In] IntPtr lpOverlapped);

	[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true, ExactSpelling = false, EntryPoint = "PostMessage")]
	[SuppressUnmanagedCodeSecurity]
	internal static extern LongBool PostMessage([THandle][In] IntPtr hWnd, [In] uint Msg, [THandle][In] IntPtr wParam, [THandle][In] IntPtr lParam);

	[DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = false, EntryPoint = "ShowWindow")]
	[SuppressUnmanagedCodeSecurity]
	internal static extern LongBool ShowWindow([THandle][In] IntPtr hWnd, [In] int nCmdShow);

	/// <summary>
	/// Runs the constructors of the units this one depends on before its own InitializeUnit, so
	/// their state exists first.
	/// </summary>
	static Windows()
	{
		RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Windows).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
		InitializeUnit();
	}

	internal static void InitializeUnit()
	{
	}

	/// <summary>
	/// Holds one field per Windows type name so each name stays tied to the .NET type it maps to;
	/// no field is read.
	/// </summary>
	private class TypeAliases
	{
		private LongBool BOOL;

		private IntPtr LPCWSTR;

		private IntPtr PSID;

		private IntPtr PSECURITY_DESCRIPTOR;

		private IntPtr FARPROC;

		private IntPtr TFarProc;

		private IntPtr PROC_22;

		private _SYSTEMTIME TSystemTime;

		private _SYSTEMTIME SYSTEMTIME;

		private IntPtr ENUMRESTYPEPROC;

		private IntPtr ENUMRESNAMEPROC;

		private IntPtr ENUMRESLANGPROC;

		private IntPtr TWinTrustSubject;

		private IntPtr HDEVNOTIFY;
	}
}
