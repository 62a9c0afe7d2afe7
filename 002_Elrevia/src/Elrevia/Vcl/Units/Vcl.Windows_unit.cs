/*
 * The static constructor makes the System and Types units initialize first, then calls the empty
 * InitializeUnit.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Elrevia.Vcl.Units;

/// <summary>
/// The kernel32 and user32 calls used by the helper (Vcl.Windows_unit.Managed.cs).
/// </summary>
internal sealed partial class Windows
{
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
	/// Each private field pairs a Windows type name with the managed type it uses, for example BOOL
	/// with LongBool, SYSTEMTIME with _SYSTEMTIME and handle or pointer names with IntPtr.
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
