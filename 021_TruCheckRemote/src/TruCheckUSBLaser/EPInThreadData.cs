/*
 * Holds the sizes, flags, wait handles and jagged buffer arrays for a queue of endpoint transfers,
 * and frees them on disposal: Dispose() calls Dispose(true), which calls eu.
 */
using System;
using MccDaq;
using System.Threading;

namespace TruCheckRemote.TruCheckUSBLaser
{
    partial class EPInThreadData : IDisposable
    {
        public int bufferSize;
        public int isoPacketBlockSize;

        public bool success;

        public int queueSize;
        public int packetsPerTransfer;

        public bool[] eventSuccess;
        public WaitHandle[] hEvents;

        public ValueType[][] gcHandles;
        public byte[][] ovLaps;
        public byte[][] cmdBufs;
        public byte[][] xferBufs;
        public CyUSB.ISO_PKT_INFO[][] isoPktBufs;

        /// <summary>
        /// Only a true argument calls eu; with false this method does nothing, so no cleanup runs
        /// from a finalizer path.
        /// </summary>
        protected virtual void Dispose(bool e)
        {
            if (e == true)
            {
                // Release managed resources
                eu();
            }
        }
        #region IDisposable Members

        public void Dispose()
        {
            // call our Dispose(bool) method with true specifying deterministic
            // finalization.
            Dispose(true);
            GC.SuppressFinalize(this); // turn off the finalizer
        }
        #endregion

    }
}
