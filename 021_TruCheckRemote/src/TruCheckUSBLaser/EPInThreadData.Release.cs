// EPInThreadData's release of its transfer buffers (eu), missing from the tree.
using System.Runtime.InteropServices;

namespace TruCheckRemote.TruCheckUSBLaser
{
    partial class EPInThreadData
    {
        /// <summary>Frees the pinning handles of the transfer buffers and drops the buffers and events.</summary>
        private void eu()
        {
            if (gcHandles != null)
                foreach (System.ValueType[] handles in gcHandles)
                    if (handles != null)
                        foreach (System.ValueType h in handles)
                            if (h is GCHandle && ((GCHandle)h).IsAllocated)
                                ((GCHandle)h).Free();
            if (hEvents != null)
                foreach (System.Threading.WaitHandle e in hEvents)
                    if (e != null)
                        e.Close();
            gcHandles = null;
            hEvents = null;
            ovLaps = null;
            cmdBufs = null;
            xferBufs = null;
            isoPktBufs = null;
            success = false;
        }
    }
}
