/*
 * Declares the advapi32 registry functions used to open, enumerate and read keys. Each returns a
 * Win32 status code, where 0 means success. SetLastError keeps the error code for
 * Marshal.GetLastWin32Error. SuppressUnmanagedCodeSecurity skips the runtime's unmanaged-code
 * permission check on each call.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units {

internal sealed class Windows
{
[DllImport("advapi32.dll", CharSet=CharSet.Ansi, SetLastError=true)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int RegCloseKey([THandle]IntPtr hKey);

/// <summary>
/// cbName gives the size of lpName, and callers pass the StringBuilder's capacity so the key name
/// fits the buffer.
/// </summary>
[DllImport("advapi32.dll", CharSet=CharSet.Auto, SetLastError=true)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int RegEnumKey([THandle]IntPtr hKey, uint dwIndex, StringBuilder lpName, uint cbName);

[DllImport("advapi32.dll", CharSet=CharSet.Auto, SetLastError=true)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int RegOpenKey([THandle]IntPtr hKey, String lpSubKey, [THandle]out IntPtr phkResult);

[DllImport("advapi32.dll", CharSet=CharSet.Auto, SetLastError=true)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int RegQueryValue([THandle]IntPtr hKey, String lpSubKey, StringBuilder lpValue, ref int lpcbValue);

/// <summary>
/// lpData receives the value as text. lpcbData goes in as the buffer size and comes back as the
/// size written.
/// </summary>
[DllImport("advapi32.dll", CharSet=CharSet.Auto, SetLastError=true)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int RegQueryValueEx([THandle]IntPtr hKey, String lpValueName, IntPtr lpReserved, IntPtr lpType, [In,Out] StringBuilder lpData, ref int lpcbData);

/// <summary>
/// Makes the dependency units initialize before any registry call here is used.
/// </summary>
static Windows()
{
    Elrevia.Delphi.Units.System.__initializer();
    Types.__initializer();
    Windows.__initializer();
}

private class UnitTypes
{
    private IntPtr LPCWSTR;
    private IntPtr PSID;
    private IntPtr PSECURITY_DESCRIPTOR;
    private IntPtr FARPROC;
    private IntPtr TFarProc;
    private IntPtr PROC_22;
    private IntPtr ENUMRESTYPEPROC;
    private IntPtr ENUMRESNAMEPROC;
    private IntPtr ENUMRESLANGPROC;
    private IntPtr TWinTrustSubject;
    private IntPtr HDEVNOTIFY;
} // UnitTypes

internal static void __initializer()
{
}

} // Windows

} // Elrevia.Vcl.Units
