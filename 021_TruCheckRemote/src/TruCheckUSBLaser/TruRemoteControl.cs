/*
 * Drives a USB scanning device through the CyUSB library. Commands go out as control data blocks
 * that mInitCDB builds and SendCDB sends, and scan data comes back over an isochronous endpoint.
 * During a scan, EP2InThread keeps a ring of overlapped transfers in flight, packs the good
 * packets into byte arrays, queues them in ep2XferBufs and signals ep2DataReadyEvent.
 * ProcessEP2DataThread drains that queue into a ScanBuilder and raises ScanDataEvent. Requests
 * that expect a reply call ArmOpCodeAck before the send and WaitForOpCodeAck after it, and
 * SetOpCodeAck releases cdbSyncEvent when the matching opcode is reported. A static device list is
 * built by EnumerateDevices, and work-item events reach listeners through the thread pool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Security.Cryptography;
using System.Timers;
using System.Windows.Forms;
using CyUSB;
using TruCheckRemote.TruCheckUSBLaser;
using FlyCapture2Managed;

namespace TruCheckRemote.TruCheckUSBLaser {
public partial class TruRemoteControl : System.IDisposable {
	/// <summary>
	/// Shared by all instances; EnumerateDevices sets these to 48 and 48 on Win32NT major version
	/// 6, and to 128 and 16 otherwise.
	/// </summary>
	static               int queueSize = 128;
    static               int packetsPerTransfer = 16;
	/// <summary>
	/// The enumeration and removal handlers compare against the literals 0x1FCE (8142) and 3 rather
	/// than reading these fields.
	/// </summary>
	static ushort        productID = 3;
    static ushort        vendorID = 8142;

	private bool        isDebugDevice;

	/// <summary>
	/// Taken from nextUnitIndex when EnumerateDevices creates the instance; neither CleanUp nor
	/// EnumerateDevices resets the counter, so indexes keep rising across re-enumerations.
	/// </summary>
	private long             unitIndex;
    public ulong            DeviceIndex { get {return (ulong)unitIndex;} }
	private string           unitSerial;
	public  string           DeviceSerial {get {return unitSerial;}}

	/// <summary>
	/// Rebuilt by every EnumerateDevices call; when the bus reports no devices it holds a single
	/// instance built with a null device.
	/// </summary>
	static private ArrayList laserDevices     = null;
	static        long       nextUnitIndex     = 0;

    static        USBDeviceList   cyUSBDeviceList = null;
    private readonly LzrRmtFS     m_trul_fs;
    /// <summary>
    /// opCodeToWaitFor and ackArmed form the handshake state shared by ArmOpCodeAck,
    /// WaitForOpCodeAck and SetOpCodeAck.
    /// </summary>
    private       int             scansToExpect;
    private       short           opCodeToWaitFor;
    private       bool            ackArmed;

    private       CyUSBDevice     cyUSBDevice;
    private       CyIsocEndPoint  ep2In;
    private       CyBulkEndPoint  ep1In;
    private       CyBulkEndPoint  ep1Out;
    /// <summary>
    /// SendBytes writes to ep1Out only for TRU_RMT_HDW with an endpoint present; any other case
    /// takes the emulated path, which replays ep2DebugStream for IOSTREAM.
    /// </summary>
    private       EP2DATASRC      ep2DataSource;
    private       Stream          ep2DebugStream;
    private       System.Timers.Timer cdbSendTimer;
    private       Stopwatch       scanAcquireTimer;

    // Thread variables
    private       Thread          threadEP1In;
    private       Thread          threadEP2In;
    private       Thread          threadProcessCDB;
    private       Thread          threadProcessScan;
    private       EPInThreadData  ep2ThreadData;

    // Data handlingstuff
    private       ScanBuilder     sBuilder;
    private       Queue           ep1XferBufs;
    /// <summary>
    /// Producer/consumer queue between EP2InThread (Enqueue) and ProcessEP2DataThread (Dequeue);
    /// each element is a byte[] sized exactly to the bytes received.
    /// </summary>
    private       Queue           ep2XferBufs;
    private       WaitCallback    eventWorkItem;
    private       AutoResetEvent  ep1DataReadyEvent;
    private       AutoResetEvent  ep2DataReadyEvent;
    private       ManualResetEvent bosSyncEvent;
    private       ManualResetEvent cdbSyncEvent;
    private       ManualResetEvent ep1ThreadExitEvent;
    private       ManualResetEvent ep2ThreadExitEvent;
    private       ManualResetEvent ep2ThreadReadyEvent;
    private       ManualResetEvent ep2DataThreadExitEvent;
    private       ManualResetEvent ep2DataThreadReadyEvent;
    private       RemoteConfiguration rConfig;
    private       byte[]          cdbBytesArray;
    private       ushort []       scanPosArray;

	/// <summary>
	/// Reset to zero at the start of every EP2InThread run, so they describe only the latest
	/// acquisition.
	/// </summary>
	public        long      ep2EmptyPackets;
	public        long      ep2BytesReceived;
	public        long      ep2PacketFailures;
	public        long      eepromBytesRead;
	public        long      eepromBytesWritten;

	// Externally generated event listener callbacks

	public  static event PlugNPlayHandler   PlugNPlay;
	public  event    EventHandler       TriggerEvent;
	public  event    ScanDataEventHandler ScanDataEvent;
	public  event    ScanFinishedEventHandler ScanFinishedEvent;
	public  event    NotificationEventHandler NotificationEvent;

	public    bool                   IsDebugDevice {get{return isDebugDevice;}}

	/// <summary>
	/// Two controllers are equal when they wrap equal USB devices. A raw CyFX2Device, CyUSBDevice
	/// or USBDevice is compared directly, and the exact-type tests reject other subclasses.
	/// </summary>
	public override bool Equals(Object obj) {
		bool     retVal;
		TruRemoteControl booth;
		
		if (obj == null) {
			retVal = false;
		}
		else if (obj.GetType() == this.GetType()) {
			booth = obj as TruRemoteControl;
			retVal = cyUSBDevice.Equals(booth.cyUSBDevice);
		}
		else if (obj.GetType() == typeof(CyFX2Device) || obj.GetType() == typeof(CyUSBDevice) || obj.GetType() == typeof(USBDevice)) {
			retVal = cyUSBDevice.Equals(obj);
		}
		else {
			retVal = false;
		}
		return retVal;
	}

	public int mGetNumberOfScans(){
		return sBuilder.ScanCount;
	}

	/// <summary>
	/// Stops any previous producer/consumer pair by setting its exit event and joining it, so one
	/// instance never runs two pairs. It then rewinds the builder and endpoint and clears all four
	/// handshake events. The consumer starts first because the producer blocks on
	/// ep2DataThreadReadyEvent. The producer is a foreground thread, so it keeps the process alive
	/// until it exits.
	/// </summary>
	public void StartEP2InThread() {
		if ((threadEP2In != null) && threadEP2In.IsAlive ) {
			ep2ThreadExitEvent.Set();
			threadEP2In.Join();
		}
		if ((threadProcessScan != null) && threadProcessScan.IsAlive) {
			ep2DataThreadExitEvent.Set();
			threadProcessScan.Join();
		}

		if (sBuilder != null) {
			sBuilder.NewScan();
		}
		if (ep2In != null) {
			ep2In.Reset();
			ep2ThreadExitEvent.Reset();
			ep2ThreadReadyEvent.Reset();
			ep2DataThreadExitEvent.Reset();
			ep2DataThreadReadyEvent.Reset();
			threadProcessScan               = new Thread(ProcessEP2DataThread);
			threadProcessScan.Name          = "TruRemoteControl::ProcessEP2DataThread";
			threadProcessScan.IsBackground  = true;
			threadProcessScan.Start();
			threadEP2In                     = new Thread(EP2InThread);
			threadEP2In.Name                = "TruRemoteControl::EP2InThread";
			threadEP2In.Priority            = ThreadPriority.AboveNormal;
			threadEP2In.IsBackground        = false;
			threadEP2In.Start();
		}
	}

	/// <summary>
	/// Only the producer is told to stop; the consumer runs until ep2DataThreadExitEvent is set by
	/// the scan-completed work item or the next StartEP2InThread.
	/// </summary>
	public void StopEP2InThread() {
		ep2ThreadExitEvent.Set();
	}

	/// <summary>
	/// Writes an Int32 scan count, then for each scan an Int32 length and that many UInt16 samples,
	/// which is the layout mEmulateEP2Rcpt_IOSTREAM reads back. For example, scans of 3 and 1
	/// samples give 4 + (4+6) + (4+2) = 20 bytes. Nothing is written for an empty path or when
	/// there are no scans.
	/// </summary>
	public void mSaveDebug(string hStrPath) {
		if ((hStrPath != null) && (hStrPath.Length > 0)) {
			if ((sBuilder != null) && (sBuilder.ScanCount > 0)) {
				FileStream bw     = new FileStream(hStrPath, FileMode.Create);
				BinaryWriter writer = new BinaryWriter(bw);

				writer.Write(sBuilder.ScanCount);
				for (int cnt = 0; cnt < sBuilder.ScanCount; ++cnt) {
					ushort[] rcArray = sBuilder.GetScan(cnt);
					writer.Write(rcArray.Length);
					for (int j = 0; j < rcArray.Length; ++j) {
						writer.Write(rcArray[j]);
					}
				}
				writer.Close();
				bw.Close();
			}
		}
	}

	public void FormatFileSytem() {
		// Bytes 0 to 31 get the values 32 to 63; the remaining 62 bytes stay zero before the
		// EEPROM write and the follow-up file command 5003.
		byte[] oosArray = new byte[94]; //- Out of sequence array;

		for (int i = 0; i < 32; i++) {
			oosArray[i] = Convert.ToByte(i + 32);
		}
		mEEPROM_Wrt(1, 0x1000, oosArray, null);
		mTruRmtFile(5003, null, null);
	}

	/// <summary>
	/// The shared command pattern: attempts starts at 1, so the loop body runs once. A null CDB
	/// leaves the result false; otherwise the result is SendCDB's. This one sends opcode 2018.
	/// </summary>
	public bool mMovBOT(CommandOptions hOpt) {
		bool retVal = false;
		short attempts;

		attempts = 1;
		do {
			ControlData cmdList = mInitCDB(2018, hOpt);
			if (cmdList == null) {
				break;
			}
			cmdList.m_Ver = 0;
			retVal = SendCDB(cmdList);
		}while (--attempts != 0);
		return retVal;
	}

	public bool mMovEOT(CommandOptions hOpt) {
		bool retVal = false;
		short attempts;

		attempts = 1;
		do {
			ControlData cmdList = mInitCDB(2019, hOpt);
			if (cmdList == null) {
				break;
			}
			cmdList.m_Ver = 0;
			retVal = SendCDB(cmdList);
		}while (--attempts != 0);
		return retVal;
	}

	public bool mMovBOS(CommandOptions hOpt) {
		bool retVal = false;
		short attempts;

		attempts = 1;
		do {
			ControlData cmdList = mInitCDB(2020, hOpt);
			if (cmdList == null) {
				break;
			}
			cmdList.m_Ver = 0;

			retVal = SendCDB(cmdList);
			// Flag 8 comes from CommandOptions.m_bAck in mInitCDB; after a successful acknowledged
			// send, bosSyncEvent is cleared so a wait on it blocks until something sets it again.
			if (retVal == true && ((cmdList.m_Flags & 8) != 0)) {
				bosSyncEvent.Reset();
			}
		}while (--attempts != 0);
		return retVal;
	}

	public bool mMovEOS(CommandOptions hOpt) {
		bool retVal = false;
		short attempts;

		attempts = 1;
		do {
			ControlData cmdList = mInitCDB(2021, hOpt);
			if (cmdList == null) {
				break;
			}
			cmdList.m_Ver = 0;
			retVal = SendCDB(cmdList);
		}while (--attempts != 0);
		return retVal;
	}

	public bool mMovHome(CommandOptions hOpt) {
		bool retVal = false;
		short attempts;

		attempts = 1;
		do {
			ControlData cmdList = mInitCDB(2017, hOpt);
			if (cmdList == null) {
				break;
			}
			cmdList.m_Ver = 0;
			retVal = SendCDB(cmdList);
		}while (--attempts != 0);
		return retVal;
	}

	public bool mMovNegLmt(CommandOptions hOpt) {
		bool retVal = false;
		short attempts;

		attempts = 1;
		do {
			ControlData cmdList = mInitCDB(2022, hOpt);
			if (cmdList == null) {
				break;
			}
			cmdList.m_Ver = 0;
			retVal = SendCDB(cmdList);
		}while (--attempts != 0);
		return retVal;
	}

	public bool mAbort(CommandOptions hOpt) {
		bool retVal = false;
		short attempts;

		attempts = 1;
		do {
			ControlData cmdList = mInitCDB(0, hOpt);
			if (cmdList == null) {
				break;
			}
			cmdList.m_Ver = 0;
			retVal = SendCDB(cmdList);
			// After the abort is sent, the producer thread is told to exit; it stops the
			// acquisition timer, aborts the endpoint and queues a notification with the elapsed
			// milliseconds.
			ep2ThreadExitEvent.Set();
		}while (--attempts != 0);
		return retVal;
	}

	public bool mBegScan(CommandOptions hOpt) {
		bool retVal = false;
		short attempts;

		attempts = 1;
		do {
			ControlData cmdList = mInitCDB(6, hOpt);
			if (cmdList == null) {
				break;
			}

			// For real hardware, the receive threads are started and fully primed before the
			// begin-scan CDB (opcode 6) goes out, so the first isochronous packets have transfers
			// waiting for them.
			if (!isDebugDevice) {
				StartEP2InThread();
				ep2ThreadReadyEvent.WaitOne();
			}

			cmdList.m_Ver = 0;
			retVal = SendCDB(cmdList);
			cdbSyncEvent.Reset();
		}while (--attempts != 0);
		return retVal;
	}

	public bool mDefScanBegPos(CommandOptions hOpt) {
		bool retVal = false;
		short attempts;

		attempts = 1;
		using (CUnitConvert convUnits = new CUnitConvert())	{
			do {
				ControlData cmdList = mInitCDB(2005, hOpt);
				if (cmdList == null) {
					break;
				}
				cmdList.m_Ver = 0;
				retVal = SendCDB(cmdList);
			}while (--attempts != 0);
		}
		return retVal;
	}

	public bool mDefScanEndPos(CommandOptions hOpt) {
		bool retVal = false;
		short attempts;

		attempts = 1;
		using (CUnitConvert convUnits = new CUnitConvert())	{
			do {
				ControlData cmdList = mInitCDB(2006, hOpt);
				if (cmdList == null) {
					break;
				}
				cmdList.m_Ver = 0;
				retVal = SendCDB(cmdList);
			}while (--attempts != 0);
		}
		return retVal;
	}

	public bool mRetrieveDeltaSOSArray() {
		// Arming before the send keeps a reply that arrives before WaitForOpCodeAck runs from
		// being lost to a Reset.
		ArmOpCodeAck(1008);
		if (mRequestDeltaSOSArray(null)) {
			WaitForOpCodeAck(1008);
		}
		return false;
	}

	public void mSetupPrgrmrDebug(Stream debugStream) {
		// From here on SendBytes skips USB, and each begin-scan command replays debugStream as
		// scan data.
		ep2DataSource = EP2DATASRC.IOSTREAM;
		ep2DebugStream = debugStream;
	}

	public double mRetrieveID(ref string hStr) {
		if (rConfig != null && rConfig.m_hID != null) {
			ConfigMetrics cMetrics = rConfig.m_hID;

			// The cached ID is used only if all three part numbers lie in 1..9998, the unique ID
			// is nonzero, the serial is non-empty, and the ID string is exactly 24 characters and
			// does not start with '.'. Otherwise the device is queried.
			if ((cMetrics.m_Assy > 0 && cMetrics.m_Assy < 9999) &&
				(cMetrics.m_CarriagePca > 0 && cMetrics.m_CarriagePca < 9999) &&
				(cMetrics.m_MainPca > 0 && cMetrics.m_MainPca < 9999) &&
				cMetrics.m_unique_id != 0.0d && cMetrics.m_hStrSN.Length > 0 &&
				rConfig.m_hID.m_hStrUniqueID.Length == 24 && rConfig.m_hID.m_hStrUniqueID.IndexOf('.') != 0)
			{
				if (rConfig.m_hID != null) {
					cMetrics = rConfig.m_hID;
					if (cMetrics.m_hStrPrvAcqDesc != null && cMetrics.m_hStrPrvAcqDesc.Length > 0) {
						rConfig.m_hStrNotifyMsg = rConfig.m_hID.m_hStrPrvAcqDesc;
					}
				}
				// The cached string is returned with its dots, whereas the query path through
				// mRetrieveIdMetrics strips them.
				hStr = rConfig.m_hID.m_hStrUniqueID;
					return rConfig.m_hID.m_unique_id;
			}
		}

		ConfigMetrics hConfigMetrics = mRetrieveIdMetrics(ref hStr);
		if (hConfigMetrics != null) {
			return hConfigMetrics.m_unique_id;
		}

		return 0.0d;
	}

	public double mGetScanPos(int ScanIndx, int reqUOM) {
		using (CUnitConvert convUnits = new CUnitConvert())	{
		}
		return Double.MaxValue;
	}

    public MotorMetrics mRetrieveMtrMetrics() {
		MotorMetrics mMetrics = null;

		// Opcode 1001 is not 4002 or 4003, so on a hardware device WaitForOpCodeAck blocks with no
		// timeout until the acknowledgement arrives.
		ArmOpCodeAck(1001);
		if (mRequestMotionMetrics(null)) {
			WaitForOpCodeAck(1001);
		}

		if (mMetrics == null) {
			if (rConfig.m_hMtrCfg != null) {
				mMetrics = rConfig.m_hMtrCfg;
			}
		}
		return mMetrics;
	}

	public ConfigMetrics mRetrieveIdMetrics(ref string hStr) {
		ConfigMetrics hIDMetrics = null;

		ArmOpCodeAck(1002);
		if (mRequestIdMetrics(null)) {
			WaitForOpCodeAck(1002);
		}

		if (hIDMetrics == null) {
			if (rConfig.m_hID != null) {
				hIDMetrics = rConfig.m_hID;
			}
		}

		// This placeholder is overwritten when metrics exist; dots are removed, so "12.34" becomes
		// "1234".
		hStr = "Unique ID Unavailable";
		if (hIDMetrics != null) {
			string tempStr = hIDMetrics.m_hStrUniqueID;
			if (tempStr != null) {
				hStr = tempStr;
				hStr = tempStr.Replace(".", "");
			}
		}
		return hIDMetrics;
	}

	public RemoteConfiguration mRetrieveCfgMetrics() {
		ArmOpCodeAck(1000);
		if (mRequestConfigMetrics(null)) {
			WaitForOpCodeAck(1000);
		}

		return (rConfig != null)? rConfig : rConfig;
	}

	private void EP2InThread() {
		int xferLen      = 0;
		int bytesXfrd    = 0;
		bool cancel = false;
		WaitHandle[] waitEvents = new WaitHandle[2];

		waitEvents[0] = ep2ThreadExitEvent;
		waitEvents[1] = null;

		// One contiguous output buffer of the transfer size is reused for every completed
		// transfer, with packets compacted into it.
		byte[] xferBufOut = new byte[ep2ThreadData.bufferSize];

		try {
			if (ep2ThreadData!=null && ep2ThreadData.success) {
			    int Index = 0;
			    ISO_PKT_INFO[] pktInfos;

			    ep2EmptyPackets = 0;
			    ep2BytesReceived = 0;
			    ep2PacketFailures = 0;
			    
			    ep2In.XferSize = ep2ThreadData.bufferSize;
			    
			    // Setup xfers
			    for (int i = 0; i < ep2ThreadData.queueSize; i++) {
			        xferLen = ep2ThreadData.bufferSize;
			        this.ep2In.BeginDataXfer(ref ep2ThreadData.cmdBufs[i], ref ep2ThreadData.xferBufs[i], ref xferLen, ref ep2ThreadData.ovLaps[i]);
			    }

			    if (scanAcquireTimer != null){
			    	IDisposable disposableTimer = (object)scanAcquireTimer as IDisposable;
			    	if (disposableTimer != null) {
			    		disposableTimer.Dispose();
			    	}
			    	scanAcquireTimer = null;
			    }
			    scanAcquireTimer = Stopwatch.StartNew();

			    // Wait for writer thread to get set up before we start generating events
			    ep2DataThreadReadyEvent.WaitOne();
			    ep2ThreadReadyEvent.Set();

			    while (!cancel) {
				    waitEvents[1] = ep2ThreadData.hEvents[Index];
			        
			        // Index 0 is the exit event and index 1 is completion of the oldest
			        // outstanding slot; slots complete in submission order, so only the current
			        // one needs watching.
			        int n = WaitHandle.WaitAny(waitEvents);
			        if (n == 1) {
			            bytesXfrd = 0;
			            
			            if (this.ep2In.FinishDataXfer(ref ep2ThreadData.cmdBufs[Index], ref ep2ThreadData.xferBufs[Index], ref xferLen, ref ep2ThreadData.ovLaps[Index], ref ep2ThreadData.isoPktBufs[Index])) {
					        pktInfos = ep2ThreadData.isoPktBufs[Index];
				            int rcvBufIndex = 0;
				            for (int j = 0; j < pktInfos.Length; j++) {
								ISO_PKT_INFO pktInfo = pktInfos[j];
								if (pktInfo.Status == 0) {
									uint pktLen = pktInfo.Length;
									if (pktLen > 0) {
										// Packet j sits at offset MaxPktSize*j in the transfer
										// buffer. For example, with MaxPktSize 1024 and packet
										// lengths 1024, 0 and 512, the code copies from offsets 0
										// and 2048 to output offsets 0 and 1024, counts one empty
										// packet, and bytesXfrd ends at 1536.
										Array.Copy(ep2ThreadData.xferBufs[Index], ep2In.MaxPktSize * j, xferBufOut, rcvBufIndex, (int)pktLen);
										rcvBufIndex  += (int) pktLen;
										bytesXfrd    += (int) pktLen;
										ep2BytesReceived += pktLen;
									}
									else {
										ep2EmptyPackets++;
									}
								}
								else {
									ep2PacketFailures++;
								}
								pktInfo.Length = 0;
							}
				    
				            if (bytesXfrd > 0) {
					            // A right-sized copy is queued because xferBufOut is overwritten
					            // by the next completion.
					            byte[] b = new byte[bytesXfrd];
	        			        Array.Copy(xferBufOut, b, bytesXfrd);
				                ep2XferBufs.Enqueue(b);
				                ep2DataReadyEvent.Set();
							}
			            }
		                else {
						    ep2PacketFailures++;
						}
			            
			            xferLen = ep2ThreadData.bufferSize;
			            // The slot is resubmitted at once to keep the ring full, and Index wraps
			            // at queueSize.
			            this.ep2In.BeginDataXfer(ref ep2ThreadData.cmdBufs[Index], ref ep2ThreadData.xferBufs[Index], ref xferLen, ref ep2ThreadData.ovLaps[Index]);
			            if (++Index == ep2ThreadData.queueSize)
			                Index = 0;
			        }
			        else {
			            cancel = true;
			            scanAcquireTimer.Stop();
			            this.ep2In.Abort();
			        }
			    }
			} else {
			    // The ready event is still set here so mBegScan's wait returns instead of hanging.
			    ep2ThreadReadyEvent.Set();
			    MessageBox.Show("Unable to acquire event handle", "Error");
			}
		}
		finally {
			// The finally block queues a notification carrying the elapsed milliseconds as its
			// message, whether the loop ended by exit event, setup failure or exception.
			long elapsedTicksMSec = (scanAcquireTimer != null) ? scanAcquireTimer.ElapsedMilliseconds : 0;
			string scanTime = elapsedTicksMSec.ToString();
			WorkItemState stateObj = new WorkItemState(WorkItemType.NotificationEvent, null, scanTime);
			ThreadPool.QueueUserWorkItem(eventWorkItem, stateObj);
		}
	}

	private void ProcessEP1DataThread() {
		return;
	}


	private void ProcessEP2DataThread() {
		WaitHandle[] waitEvents = new WaitHandle[2];

		waitEvents[0] = ep2DataThreadExitEvent;
		waitEvents[1] = ep2DataReadyEvent;

		// Signalling readiness before the loop releases EP2InThread, which waits on this event
		// before arming its own.
		ep2DataThreadReadyEvent.Set();

		// WaitAny returns the lowest signalled index, so a set exit event ends the loop even if
		// data is still queued; the scan-completed work item drains the queue first for that
		// reason.
		while (WaitHandle.WaitAny(waitEvents) == 1) {
			if (ep2XferBufs.Count > 0) {
				// An AutoResetEvent can absorb several Enqueue signals, so all pending buffers are
				// drained per wake-up.
				do {
					ScanBuilder builder;
					ushort[] scanData;
					byte[]      xferData = (byte[]) ep2XferBufs.Dequeue();

					scanData = sBuilder.ProcessBuffer(xferData, xferData.Length);
					// ScanDataEvent fires on this consumer thread only when ProcessBuffer returns
					// an array, passing the builder's current scan count and direction.
					if (scanData != null) {
						ScanDataEventHandler evHandler = ScanDataEvent;

						if (evHandler != null) {
							builder = sBuilder;
							evHandler(scanData, builder.ScanCount, builder.ScanDirection);
						}
					}
				} while (ep2XferBufs.Count > 0);
			}
		}
	}

	private void ExternalEventsWorkItem(object state) {
		WorkItemState wi = state as WorkItemState;
		CommandOptions options = new CommandOptions();

		switch ((WorkItemType)wi.wiType) {
			case WorkItemType.TriggerEvent: {
				EventHandler evHandler = TriggerEvent;
				if (evHandler != null)
					evHandler(wi.wiSource, null);
				break;
			}
			// Sends an acknowledged move to BOS, polls every 500 ms until the consumer has emptied
			// the queue, stops the consumer, and only then raises ScanFinishedEvent.
			case WorkItemType.ScanCompletedEvent: {
				options.m_bAck = true;
				mMovBOS(options);
				while (ep2XferBufs.Count > 0) {
					Thread.Sleep(500);	// Wait for consumer thread to finish...
				}
				ep2DataThreadExitEvent.Set();
				ScanFinishedEventHandler evHandler = ScanFinishedEvent;
				if (evHandler != null)
					evHandler(wi.wiSource);
				break;
			}
			case WorkItemType.NotificationEvent: {
				NotificationEventHandler evHandler = NotificationEvent;
				if (evHandler != null)
					evHandler(wi.wiSource, wi.wiMessage);
				break;
			}
			default:
				break;
		}
		// The options and the work-item state are disposed only if their types implement
		// IDisposable.
		IDisposable disposableStateObj = (object)options as IDisposable;
		if (disposableStateObj != null) {
			disposableStateObj.Dispose();
			disposableStateObj = null;
		}
		disposableStateObj = state as IDisposable;
		if (disposableStateObj != null) {
			disposableStateObj.Dispose();
			disposableStateObj = null;
		}
	}

	private void SetOpCodeAck(short opCode) {
		if (!isDebugDevice) {
			ManualResetEvent ev = cdbSyncEvent;
			// Only the opcode currently awaited releases the waiter; acknowledgements for other
			// opcodes are ignored.
			if (ev != null && (opCodeToWaitFor == opCode)) {
				ev.Set();
			}
		}
	}

	private bool WaitForOpCodeAck(short opCode) {
		bool retVal = true;
		int waitTime;

		// A prior ArmOpCodeAck for the same opcode lets an already arrived acknowledgement count.
		// The arm is one-shot because ackArmed is cleared here.
		bool armed = ackArmed && (opCodeToWaitFor == opCode);
		ackArmed = false;
		opCodeToWaitFor = opCode;
		switch (opCode) {
			default:
				waitTime = Timeout.Infinite;
				break;
			// Only opcodes 4002 and 4003 time out, after 4 seconds; every other opcode waits
			// indefinitely.
			case 4002:
			case 4003:
				waitTime = 4000;
				break;
		}

		if (!isDebugDevice) {
			if (!armed) {
				cdbSyncEvent.Reset();
			}
			retVal = cdbSyncEvent.WaitOne(waitTime);
			// After a timeout the event is set so later waits are not stuck, and false is
			// returned. A debug device never waits and returns true.
			if (retVal == false){
				cdbSyncEvent.Set();
			}
		}			
		return retVal;
	}

	private void ArmOpCodeAck(short opCode) {
		opCodeToWaitFor = opCode;
		cdbSyncEvent.Reset();
		ackArmed = true;
	}

	private void SendNotification(object source, string message) { 
		WorkItemState wi = new WorkItemState(WorkItemType.NotificationEvent, source, message);
		ThreadPool.QueueUserWorkItem(eventWorkItem, wi);
	}

	private void CDBSendTimer_Elapsed(object source, System.Timers.ElapsedEventArgs e) {
	}

	private bool mEmulateEP2Rcpt() { 
		bool retVal = false;
		if (ep2DataSource == EP2DATASRC.IOSTREAM) {
			retVal = mEmulateEP2Rcpt_IOSTREAM();
		}
		return retVal;
	}

	private bool mEmulateEP2Rcpt_IOSTREAM() { 
		Stream strm = ep2DebugStream;
		if (strm != null) {
		    int numScans;

			// The start position is restored after reading, so every begin-scan replays the same
			// recording.
			long fPos  = strm.Position;
			BinaryReader Reader = new BinaryReader(ep2DebugStream);
				if (Reader != null) {
			        numScans = Reader.ReadInt32();

					for (int cnt = 0; cnt < numScans; ++cnt) { 
						int rcLen = Reader.ReadInt32();
						ushort[] rcArray = new ushort[rcLen];
						for (int j = 0; j < rcLen; ++j) {
							rcArray[j] = (ushort)(Reader.ReadInt16());
						}
						ScanDataEventHandler evHandler = ScanDataEvent;
						if (evHandler != null)
							evHandler(rcArray, cnt, (byte)(rcArray[rcArray.Length - 1] & 1));
					}

			        if (ep2DebugStream != null)
			            ep2DebugStream.Seek(fPos, SeekOrigin.Begin);
					// Completion is queued to the thread pool, which runs the same BOS and
					// consumer-shutdown sequence as hardware scans.
					ThreadPool.QueueUserWorkItem(eventWorkItem, new WorkItemState(WorkItemType.ScanCompletedEvent, this));
				}
		}
		return false;
	}

	private bool SendBytes(byte[] hXmitByteArray, ControlData currentCDB) {
	    bool retVal = false;
		int bytesToXfer = hXmitByteArray.Length;
		try {
			if (ep2DataSource == EP2DATASRC.TRU_RMT_HDW && ep1Out != null) {
				retVal = ep1Out.XferData(ref hXmitByteArray, ref bytesToXfer);
			}
			else {
				// Without hardware, both sync events are set so any pending acknowledgement wait
				// returns at once, and a begin-scan (opcode 6) replays the debug stream
				// synchronously.
				if(!bosSyncEvent.WaitOne(0))
					bosSyncEvent.Set();
				if(!cdbSyncEvent.WaitOne(0))
					cdbSyncEvent.Set();
				if (currentCDB.m_OpCode == 6) {
					mEmulateEP2Rcpt();
				}
				retVal = true;
			}
		}
		catch (Exception x) {
			if (x is IDisposable) {
				((IDisposable)x).Dispose();
			}
	        retVal = false;
	    }
	    return retVal;
    }


	private bool mRequestConfigMetrics(CommandOptions hOpt) {
		bool retVal = false;
		short attempts;

		attempts = 1;
		do {
			ControlData cmdList = mInitCDB(1000, hOpt);
			if (cmdList == null) {
				break;
			}
			// Bit 4, the immediate flag, is always cleared on metric requests even when the
			// options asked for it.
			cmdList.m_Flags &= ~4;
			cmdList.m_Ver  = 0;
			retVal = SendCDB(cmdList);
		}while (--attempts != 0);
		return retVal;
	}

	private bool mRequestMotionMetrics(CommandOptions hOpt) {
		bool retVal = false;
		short attempts;

		attempts = 1;
		do {
			ControlData cmdList = mInitCDB(1001, hOpt);
			if (cmdList == null) {
				break;
			}
			cmdList.m_Flags &= ~4;
			cmdList.m_Ver  = 0;
			retVal = SendCDB(cmdList);
		}while (--attempts != 0);
		return retVal;
	}

	private bool mRequestIdMetrics(CommandOptions hOpt) {
		bool retVal = false;
		short attempts;

		attempts = 1;
		do {
			ControlData cmdList = mInitCDB(1002, hOpt);
			if (cmdList == null) {
				break;
			}
			cmdList.m_Flags &= ~4;
			cmdList.m_Ver  = 0;
			retVal = SendCDB(cmdList);
		}while (--attempts != 0);
		return retVal;

	}

	private bool mRequestCurPos(CommandOptions hOpt) {
		bool retVal = false;
		short attempts;

		attempts = 1;
		do {
			ControlData cmdList = mInitCDB(1003, hOpt);
			if (cmdList == null) {
				break;
			}
			cmdList.m_Flags &= ~4;
			cmdList.m_Ver  = 0;
			retVal = SendCDB(cmdList);
		}while (--attempts != 0);
		return retVal;
	}

	private bool mRequestDeltaSOSArray(CommandOptions hOpt) {
		bool retVal = false;
		short attempts;

		attempts = 1;
		do {
			ControlData cmdList = mInitCDB(1008, hOpt);
			if (cmdList == null) {
				break;
			}
			cmdList.m_Flags &= ~4;
			cmdList.m_Ver  = 0;
			retVal = SendCDB(cmdList);
		}while (--attempts != 0);
		return retVal;
	}

	private bool   mRcvdRequestArrayDeltaSOS(ControlData hCDB) {
		bool retVal = false;
		return retVal;
	}


	private bool  mRemoteSerialize(CommandOptions hOpt) {
		bool retVal = false;
		short attempts;

		attempts = 1;
		do {
			ControlData cmdList = mInitCDB(4004, hOpt);
			if (cmdList == null) {
				break;
			}
			cmdList.m_Ver  = 0;
			retVal = SendCDB(cmdList);
		}while (--attempts != 0);
		return retVal;
	}

	/// <summary>
	/// Returns a default ControlData without filling any fields if the modified Julian date of the
	/// current UTC time comes back as Double.MaxValue.
	/// </summary>
	private ControlData mInitCDB(short OpCode, CommandOptions hOpt) {
		ControlData hInitCDB;
		double tStmp;

		JulianDate jdate = new JulianDate();
		System.DateTime hDateTime = System.DateTime.UtcNow;

		hInitCDB = new ControlData();
		tStmp = jdate.mGetModJulianDate(hDateTime);
		if (tStmp != Double.MaxValue) {
			// A negative opcode is replaced with 32767.
			hInitCDB.m_OpCode = 32767;
			if (OpCode >= 0) {
				hInitCDB.m_OpCode = OpCode;
			}
			hInitCDB.m_UTC_JD = tStmp;
			hInitCDB.m_Flags = 0;

			if (hOpt != null) {
				if (hOpt.m_bAck) {
					// The ack flag is assigned and the others are ORed in, so ack plus immediate
					// gives 8 | 4 = 12; the third option sets the sign bit.
					hInitCDB.m_Flags = 8;
				}
				if (hOpt.m_bImmed) {
					hInitCDB.m_Flags |= 4;
				}
				if (hOpt.m_bRalmevioMfg) {
					hInitCDB.m_Flags |= int.MinValue;
				}
			}

			hInitCDB.m_rptCmdLoopCnt = 1;
			hInitCDB.m_Ver = 0;
			hInitCDB.m_hPayLoad = null;
			hInitCDB.m_PayLoadByteIndex = 0;
			hInitCDB.m_PayLoadItemIndex = 0;
			hInitCDB.m_PayLoadByteCnt = 0;
			hInitCDB.m_xmitTimeout_mSec = 0;

			if (hOpt != null) {
				// With options given, their repeat count, delay and timeout replace the defaults
				// of 1 repeat and 0 timeout.
				hInitCDB.m_rptCmdLoopCnt = hOpt.m_repeat;
				hInitCDB.m_loopDly_mSec = hOpt.m_repeatDly_mSec;
				hInitCDB.m_xmitTimeout_mSec = hOpt.m_xmitTimeout_mSec;
			}
		}
		return hInitCDB;
	}

	private bool mAppendPayload(ControlData CDB, string hStr) {
		bool retVal = false;

		if ((hStr != null) && (hStr.Length > 0)) {
			unsafe {
				// Builds a zero-terminated single-byte copy, so "AB" becomes 0x41 0x42 0x00 with
				// length 3. Convert.ToByte throws OverflowException for characters above 255.
				int sbyte_len = hStr.Length + 1;
				unsafe {
					byte* hPayLoadStr = (byte*) Marshal.AllocHGlobal(sbyte_len);
					if (hPayLoadStr != null) {
						int i;
						for (i = 0; i < hStr.Length; i++) {
							hPayLoadStr[i] = Convert.ToByte(hStr[i]);
						}
						hPayLoadStr[i] = 0;
						// The payload is tagged with type 4, and its length includes the
						// terminator; the unmanaged buffer is freed after the call.
						retVal = mProcessXmitPayload(CDB, 4, hPayLoadStr, (short)(hStr.Length + 1));
						Marshal.FreeHGlobal((IntPtr)hPayLoadStr);
					}
				}
			}
		}
		return retVal;
	}

	static public int NumberOfDevices { 
		get {
			if (laserDevices != null) {
				return laserDevices.Count;
			}
			return 0;
		}
	}

	static public int EnumerateDevices() {
		OperatingSystem os = Environment.OSVersion;
		if (os.Platform == PlatformID.Win32NT && os.Version.Major == 6) {
			queueSize = 48;
			packetsPerTransfer = 48;
		}
		else {
			queueSize = 128;
			packetsPerTransfer = 16;
		}

		// A previous enumeration's instances and USB list are disposed before rebuilding.
		if (cyUSBDeviceList != null) {
			CleanUp();
		}

		laserDevices                     = new ArrayList();
		cyUSBDeviceList                  = new USBDeviceList(0x01);
		cyUSBDeviceList.DeviceRemoved   += CyUSBDevice_DeviceRemoved;
		cyUSBDeviceList.DeviceAttached  += CyUSBDevice_DeviceAttached;
		if (cyUSBDeviceList.Count > 0) {
			foreach (CyUSBDevice dev in cyUSBDeviceList) {
				if (dev.VendorID == 0x1FCE  &&  dev.ProductID == 3) {
					TruRemoteControl hardware   = new TruRemoteControl(dev);
					hardware.unitIndex          = nextUnitIndex;
					++nextUnitIndex;
					// Reading the ID sends commands and may wait indefinitely for the
					// acknowledgement while enumeration is in progress.
					hardware.mRetrieveID(ref hardware.unitSerial);
					laserDevices.Add(hardware);
				}
			}
		}
		else {
			laserDevices.Add(new TruRemoteControl(null));
		}
		return laserDevices.Count;
	}

	static public void CleanUp() {
		if (laserDevices != null) {
			foreach (TruRemoteControl hardware in laserDevices) {
				// Each instance is sent mSetScanLzrState(false, null) before it is disposed.
				hardware.mSetScanLzrState(false, null);
				hardware.Dispose();
			}
			laserDevices.Clear();
		}
		if (cyUSBDeviceList != null) {
			cyUSBDeviceList.Dispose();
		}
	}

	static public TruRemoteControl GetDevice(int index) {
		TruRemoteControl device = null;
		// An index past the end yields null; a negative index makes ArrayList throw
		// ArgumentOutOfRangeException.
		if (laserDevices != null && index < laserDevices.Count) {
			device = laserDevices[index] as TruRemoteControl;
		}
		return device;
	}

	static private void CyUSBDevice_DeviceAttached(object sender, EventArgs e) {
	}

	static private void CyUSBDevice_DeviceRemoved(object sender, EventArgs e) {
		USBEventArgs    evArgs = e as USBEventArgs;
		// Listeners are told of removal with a null sender; the instance stays in laserDevices
		// until the next enumeration or CleanUp.
		if (evArgs.VendorID == 0x1FCE && evArgs.ProductID == 3) {
			PlugNPlayHandler     evHandler = PlugNPlay;
			if (evHandler != null) {
				evHandler(null, DeviceMessage.Removed);
			}
		}
	}

	static private void PNPEventCallback(IntPtr pnpEvent, IntPtr hRemovedDevice) {
		return;
	}


	private void fa() {
		// Every event is set first so any thread blocked in WaitOne or WaitAny wakes and sees its
		// exit signal before the joins and the Close calls.
		bosSyncEvent.Set();
		cdbSyncEvent.Set();
		ep1DataReadyEvent.Set();
		ep2DataReadyEvent.Set();
		ep1ThreadExitEvent.Set();
		ep2ThreadExitEvent.Set();
		ep2ThreadReadyEvent.Set();
		ep2DataThreadExitEvent.Set();
		ep2DataThreadReadyEvent.Set();
		if (threadEP1In != null && threadEP1In.IsAlive) {
			threadEP1In.Join();
		}
		if (threadEP2In != null && threadEP2In.IsAlive) {
			threadEP2In.Join();
		}
		bosSyncEvent.Close();
		cdbSyncEvent.Close();
		ep1DataReadyEvent.Close();
		ep2DataReadyEvent.Close();
		ep1ThreadExitEvent.Close();
		ep2ThreadExitEvent.Close();
		ep2ThreadReadyEvent.Close();
		ep2DataThreadExitEvent.Close();
		ep2DataThreadReadyEvent.Close();

		if (ep2ThreadData != null) {
			ep2ThreadData.Dispose();
		}

		IDisposable disposableObj = (object)rConfig as IDisposable;
		if (disposableObj != null) {
			disposableObj.Dispose();
		}

		disposableObj = (object)sBuilder as IDisposable;
		if (disposableObj != null) {
			disposableObj.Dispose();
		}

		disposableObj = (object)ep1XferBufs as IDisposable;
		if (disposableObj != null) {
			disposableObj.Dispose();
		}
		disposableObj = (object)ep2XferBufs as IDisposable;
		if (disposableObj != null) {
			disposableObj.Dispose();
		}
	}

	protected virtual void Dispose(bool disposing) {
		if (disposing) {
			// fa runs inside try so m_trul_fs is disposed even if teardown throws; a call with
			// disposing false does nothing.
			try {
				fa();
			}
			finally {
				m_trul_fs.Dispose();
			}
		}
	}

	public void Dispose() {
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
}
