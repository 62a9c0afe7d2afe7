// EPInThreadData's constructor, missing from the tree: the ring of isochronous transfers EP2InThread keeps queued.
using System;
using System.Runtime.InteropServices;
using System.Threading;
using CyUSB;

namespace TruCheckRemote.TruCheckUSBLaser
{
    partial class EPInThreadData
    {
        /// <summary>
        /// queueSize transfers of packetsPerTransfer packets each: a pinned command, data and OVERLAPPED buffer
        /// per transfer, the OVERLAPPED's event in hEvents, and the packet records FinishDataXfer fills.
        /// </summary>
        public EPInThreadData(int queueSize, int packetsPerTransfer, int maxPktSize)
        {
            this.queueSize = queueSize;
            this.packetsPerTransfer = packetsPerTransfer;
            bufferSize = maxPktSize * packetsPerTransfer;
            isoPacketBlockSize = packetsPerTransfer * Marshal.SizeOf(typeof(ISO_PKT_INFO));
            int overlappedSize = 3 * IntPtr.Size + 8;   // OVERLAPPED; hEvent is its last member

            eventSuccess = new bool[queueSize];
            hEvents = new WaitHandle[queueSize];
            gcHandles = new ValueType[queueSize][];
            ovLaps = new byte[queueSize][];
            cmdBufs = new byte[queueSize][];
            xferBufs = new byte[queueSize][];
            isoPktBufs = new ISO_PKT_INFO[queueSize][];
            for (int i = 0; i < queueSize; i++)
            {
                ManualResetEvent ev = new ManualResetEvent(false);
                hEvents[i] = ev;
                cmdBufs[i] = new byte[CyConst.SINGLE_XFER_LEN + isoPacketBlockSize];
                xferBufs[i] = new byte[bufferSize];
                ovLaps[i] = new byte[overlappedSize];
                isoPktBufs[i] = new ISO_PKT_INFO[packetsPerTransfer];
                long hEvent = ev.SafeWaitHandle.DangerousGetHandle().ToInt64();
                Array.Copy(BitConverter.GetBytes(hEvent), 0, ovLaps[i], overlappedSize - IntPtr.Size, IntPtr.Size);
                gcHandles[i] = new ValueType[] {
                    GCHandle.Alloc(cmdBufs[i], GCHandleType.Pinned),
                    GCHandle.Alloc(xferBufs[i], GCHandleType.Pinned),
                    GCHandle.Alloc(ovLaps[i], GCHandleType.Pinned) };
                eventSuccess[i] = true;
            }
            success = true;
        }
    }
}
