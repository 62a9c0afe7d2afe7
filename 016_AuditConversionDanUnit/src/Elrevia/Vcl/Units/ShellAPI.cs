/*
 * Declares shell32 imports for file operations and ShellExecuteEx, and adds a SHFileOperation
 * overload that picks a struct layout by process pointer size. In a 32-bit process the caller's
 * _SHFILEOPSTRUCT goes straight to the _SHFileOperation import. Otherwise every field is copied
 * into a _SHFILEOPSTRUCT64 and the overload taking that struct is called. Callers only need the
 * by-value overload and never choose the layout themselves.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
    internal sealed class ShellAPI
    {
        const string shell32Dll = "shell32.dll";

        #region

        /// <summary>
        /// EntryPoint binds the same native SHFileOperation under a second managed name, so the two
        /// struct layouts can coexist as separate imports.
        /// </summary>
        [DllImport(shell32Dll, EntryPoint = "SHFileOperation", SetLastError = true, CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int _SHFileOperation([In] ref _SHFILEOPSTRUCT lpFileOp);
        [DllImport(shell32Dll, SetLastError = true, CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int SHFileOperation([In] ref _SHFILEOPSTRUCT64 lpFileOp);
        [DllImport(shell32Dll, SetLastError = true, CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern LongBool ShellExecuteEx([In] ref _SHELLEXECUTEINFO lpExecInfo);

        #endregion

        #region own code

        /// <summary>
        /// lpFileOp is a by-value copy on both paths, so fields the native call writes back stay in
        /// the local copies and are not seen by the caller.
        /// </summary>
        internal static int SHFileOperation([In] _SHFILEOPSTRUCT lpFileOp)
        {
            int result;
            // A 4-byte IntPtr means a 32-bit process, where the original struct layout already
            // matches what shell32 expects.
            if (IntPtr.Size == 4)
            {
                result = _SHFileOperation(ref lpFileOp);
                return result;
            }
            // All eight fields are copied one by one. A field added to _SHFILEOPSTRUCT must also
            // be copied here, or the 64-bit path sends it uninitialised.
            _SHFILEOPSTRUCT64 fop64;
            fop64.Wnd = lpFileOp.Wnd;
            fop64.wFunc = lpFileOp.wFunc;
            fop64.pFrom = lpFileOp.pFrom;
            fop64.pTo = lpFileOp.pTo;
            fop64.fFlags = lpFileOp.fFlags;
            fop64.fAnyOperationsAborted = lpFileOp.fAnyOperationsAborted;
            fop64.hNameMappings = lpFileOp.hNameMappings;
            fop64.lpszProgressTitle = lpFileOp.lpszProgressTitle;
            result = SHFileOperation(ref fop64);
            return result;
        }

        #endregion
    }
}
