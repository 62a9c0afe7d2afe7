/*
 * Wraps two common-control messages in helpers. Each sends its message synchronously through
 * Windows.SendMessage to the given list view or tree view handle and returns the reply.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
    internal sealed class CommCtrl
    {
        #region own code

        internal static IntPtr ListView_GetHeader(IntPtr hwnd)
        {
            // LVM_GETHEADER
            return Windows.SendMessage(hwnd, 0x101F, IntPtr.Zero, IntPtr.Zero);
        }

        internal static int TreeView_SetItemHeight(IntPtr hwnd, int iHeight)
        {
            int result;
            // TVM_SETITEMHEIGHT
            result = (int)Windows.SendMessage(hwnd, 0x111B, new IntPtr(iHeight), IntPtr.Zero).ToInt64();
            return result;
        }
        #endregion
    }
}
