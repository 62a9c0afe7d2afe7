// TruRemoteControl's members missing from the tree: the constructor, the command data block (CDB) send, the
// payload items, and the commands RemoteLaser calls (positions, laser state, static scan, assembly details,
// EEPROM write, remote file requests).
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using CyUSB;

namespace TruCheckRemote.TruCheckUSBLaser {
public partial class TruRemoteControl {
	// The file requests of mTruRmtFile (TRUL_FILE_OPTS): read, write, delete.
	public const short mIO_R5000 = 5000;
	public const short mIO_W5001 = 5001;
	public const short mIO_W5002 = 5002;

	/// <summary>
	/// A unit on the USB bus, or with a null device the debug unit that EnumerateDevices adds when no laser is
	/// attached: it sends nothing, never waits for an acknowledgement, and replays its scans from the stream
	/// set by mSetupPrgrmrDebug.
	/// </summary>
	private TruRemoteControl(CyUSBDevice dev) {
		cyUSBDevice   = dev;
		isDebugDevice = (dev == null);
		ep2DataSource = isDebugDevice ? EP2DATASRC.IOSTREAM : EP2DATASRC.TRU_RMT_HDW;
		m_trul_fs     = new LzrRmtFS();
		rConfig       = new RemoteConfiguration();
		sBuilder      = new ScanBuilder();
		ep1XferBufs   = Queue.Synchronized(new Queue());
		ep2XferBufs   = Queue.Synchronized(new Queue());
		eventWorkItem = new WaitCallback(ExternalEventsWorkItem);

		bosSyncEvent            = new ManualResetEvent(false);
		cdbSyncEvent            = new ManualResetEvent(false);
		ep1DataReadyEvent       = new AutoResetEvent(false);
		ep2DataReadyEvent       = new AutoResetEvent(false);
		ep1ThreadExitEvent      = new ManualResetEvent(false);
		ep2ThreadExitEvent      = new ManualResetEvent(false);
		ep2ThreadReadyEvent     = new ManualResetEvent(false);
		ep2DataThreadExitEvent  = new ManualResetEvent(false);
		ep2DataThreadReadyEvent = new ManualResetEvent(false);

		if (dev != null) {
			ep1In  = dev.BulkInEndPt;
			ep1Out = dev.BulkOutEndPt;
			ep2In  = dev.IsocInEndPt;
			if (ep2In != null) {
				ep2ThreadData = new EPInThreadData(queueSize, packetsPerTransfer, ep2In.MaxPktSize);
			}
		}
	}

	/// <summary>
	/// Puts the block on the wire: the CDBHeader (28 bytes, packed) from the block's fields, then its payload.
	/// </summary>
	private bool SendCDB(ControlData cdb) {
		CDBHeader header;
		header.opCode              = cdb.m_OpCode;
		header.utcJD               = cdb.m_UTC_JD;
		header.flags               = cdb.m_Flags;
		header.diagLoopCount       = cdb.m_rptCmdLoopCnt;
		header.loopDelayInMilliSec = cdb.m_loopDly_mSec;
		header.version             = cdb.m_Ver;
		header.payLoadLen          = cdb.m_PayLoadByteCnt;

		int headerLen = Marshal.SizeOf(typeof(CDBHeader));
		cdbBytesArray = new byte[headerLen + cdb.m_PayLoadByteCnt];
		GCHandle pin = GCHandle.Alloc(cdbBytesArray, GCHandleType.Pinned);
		try {
			Marshal.StructureToPtr(header, pin.AddrOfPinnedObject(), false);
		}
		finally {
			pin.Free();
		}
		if (cdb.m_PayLoadByteCnt > 0) {
			Array.Copy(cdb.m_hPayLoad, 0, cdbBytesArray, headerLen, cdb.m_PayLoadByteCnt);
		}
		return SendBytes(cdbBytesArray, cdb);
	}

	/// <summary>
	/// Appends one payload item: its TRUL_PAYLD_TYPES byte, its Int16 byte count, then byteCnt bytes from data.
	/// An unknown type or a count below 1 appends nothing and returns false.
	/// </summary>
	private unsafe bool mProcessXmitPayload(ControlData CDB, int payloadType, void* data, short byteCnt) {
		if (CDB == null || data == null || byteCnt <= 0 ||
			payloadType < 0 || payloadType >= (int)TRUL_PAYLD_TYPES.EOL_TRUL_TYPES) {
			return false;
		}
		int indx = CDB.m_PayLoadByteIndex;
		if (CDB.m_hPayLoad == null || CDB.m_hPayLoad.Length < indx + 3 + byteCnt) {
			Array.Resize(ref CDB.m_hPayLoad, indx + 3 + byteCnt);
		}
		CDB.m_hPayLoad[indx++] = (byte)payloadType;
		CDB.m_hPayLoad[indx++] = (byte)byteCnt;
		CDB.m_hPayLoad[indx++] = (byte)(byteCnt >> 8);
		Marshal.Copy((IntPtr)data, CDB.m_hPayLoad, indx, byteCnt);
		CDB.m_PayLoadByteIndex = indx + byteCnt;
		CDB.m_PayLoadByteCnt   = CDB.m_PayLoadByteIndex;
		CDB.m_PayLoadItemIndex++;
		return true;
	}

	/// <summary>Sends a position command; the position is given in unit uom and goes out in inches.</summary>
	private unsafe bool mSendPosition(MOTOR_CTL opCode, double pos, int uom, CommandOptions hOpt) {
		bool retVal = false;
		using (CUnitConvert convUnits = new CUnitConvert()) {
			double pos_in = convUnits.mConvert(pos, uom, CUnitConvert.UOM_INCH);
			ControlData cmdList = mInitCDB((short)opCode, hOpt);
			if (cmdList != null && pos_in != Double.MaxValue &&
				mProcessXmitPayload(cmdList, (int)TRUL_PAYLD_TYPES.TRUL_DBL, &pos_in, sizeof(double))) {
				cmdList.m_Ver = 0;
				retVal = SendCDB(cmdList);
			}
		}
		return retVal;
	}

	public bool mSetScanBegPosAbs(double pos, int uom, CommandOptions hOpt) {
		return mSendPosition(MOTOR_CTL.SET_SCAN_BEG_ABS, pos, uom, hOpt);
	}

	public bool mSetScanEndPosAbs(double pos, int uom, CommandOptions hOpt) {
		return mSendPosition(MOTOR_CTL.SET_SCAN_END_ABS, pos, uom, hOpt);
	}

	public bool mMovAbs(double pos, int uom, CommandOptions hOpt) {
		return mSendPosition(MOTOR_CTL.MOV_ABS, pos, uom, hOpt);
	}

	/// <summary>Switches the scan laser on or off.</summary>
	public unsafe bool mSetScanLzrState(bool on, CommandOptions hOpt) {
		bool retVal = false;
		short state = (short)(on ? 1 : 0);
		ControlData cmdList = mInitCDB((short)TRU_REMOTE_CMDS.SET_SCAN_LZR_STATE, hOpt);
		if (cmdList != null && mProcessXmitPayload(cmdList, (int)TRUL_PAYLD_TYPES.TRUL_INT16, &state, sizeof(short))) {
			cmdList.m_Ver = 0;
			retVal = SendCDB(cmdList);
		}
		return retVal;
	}

	/// <summary>
	/// Starts (state 1) or ends (state 0) scanning at the current laser position. Starting readies the EP2
	/// reader first, as mBegScan does.
	/// </summary>
	public unsafe bool mBegStaticScan(CommandOptions hOpt, int state) {
		bool retVal = false;
		short scanState = (short)state;
		ControlData cmdList = mInitCDB((short)TRU_REMOTE_CMDS.STATIONARY_SCAN, hOpt);
		if (cmdList != null) {
			if (state != 0 && !isDebugDevice) {
				StartEP2InThread();
				ep2ThreadReadyEvent.WaitOne();
			}
			if (mProcessXmitPayload(cmdList, (int)TRUL_PAYLD_TYPES.TRUL_INT16, &scanState, sizeof(short))) {
				cmdList.m_Ver = 0;
				retVal = SendCDB(cmdList);
			}
		}
		return retVal;
	}

	/// <summary>Writes the assembly and board part numbers and the serial number into the remote.</summary>
	public unsafe bool mSetAssyDetails(ConfigMetrics hMetrics, CommandOptions hOpt) {
		bool retVal = false;
		int assy = hMetrics.m_Assy, mainPca = hMetrics.m_MainPca, carriagePca = hMetrics.m_CarriagePca;
		ControlData cmdList = mInitCDB((short)TRU_REMOTE_CMDS.SET_ASSY, hOpt);
		if (cmdList != null &&
			mProcessXmitPayload(cmdList, (int)TRUL_PAYLD_TYPES.TRUL_INT32, &assy, sizeof(int)) &&
			mProcessXmitPayload(cmdList, (int)TRUL_PAYLD_TYPES.TRUL_INT32, &mainPca, sizeof(int)) &&
			mProcessXmitPayload(cmdList, (int)TRUL_PAYLD_TYPES.TRUL_INT32, &carriagePca, sizeof(int)) &&
			mAppendPayload(cmdList, hMetrics.m_hStrSN)) {
			cmdList.m_Ver = 0;
			retVal = SendCDB(cmdList);
		}
		return retVal;
	}

	/// <summary>
	/// Writes data into EEPROM devId from byte address addr and waits (at most 4 s) for the acknowledgement.
	/// </summary>
	public unsafe bool mEEPROM_Wrt(byte devId, short addr, byte[] data, delegateRmtFileSysXact xactEvent) {
		bool retVal = false;
		ControlData cmdList = mInitCDB((short)TRUL_EEPROM_OPTS.EEPROM_WRT, null);
		fixed (byte* pData = data) {
			if (cmdList != null &&
				mProcessXmitPayload(cmdList, (int)TRUL_PAYLD_TYPES.TRUL_BYTES, &devId, 1) &&
				mProcessXmitPayload(cmdList, (int)TRUL_PAYLD_TYPES.TRUL_INT16, &addr, sizeof(short)) &&
				mProcessXmitPayload(cmdList, (int)TRUL_PAYLD_TYPES.TRUL_BYTES, pData, (short)data.Length)) {
				cmdList.m_Ver = 0;
				ArmOpCodeAck((short)TRUL_EEPROM_OPTS.EEPROM_WRT);
				retVal = SendCDB(cmdList) && WaitForOpCodeAck((short)TRUL_EEPROM_OPTS.EEPROM_WRT);
			}
		}
		if (retVal) {
			eepromBytesWritten += data.Length;
			if (xactEvent != null) {
				xactEvent(this, "EEPROM_WRT", devId, addr, data.Length, 0);
			}
		}
		return retVal;
	}

	/// <summary>
	/// A request on the remote's file system (TRUL_FILE_OPTS): read, write (the local file's bytes go along),
	/// delete or format. The file is named by its name alone, as the remote's file table holds it. Returns
	/// whether the remote acknowledged the request; after a format the local image of its file table is reset.
	/// </summary>
	public unsafe bool mTruRmtFile(short fileOpt, string hStrFilePath, delegateRmtFileSysXact xactEvent) {
		if (fileOpt < (short)TRUL_FILE_OPTS.FILE_READ || fileOpt >= (short)TRUL_FILE_OPTS.EOL_TRUL_FILE_OPTS) {
			return false;
		}
		ControlData cmdList = mInitCDB(fileOpt, null);
		if (cmdList == null) {
			return false;
		}
		if (hStrFilePath != null && !mAppendPayload(cmdList, Path.GetFileName(hStrFilePath))) {
			return false;
		}
		if (fileOpt == mIO_W5001) {
			if (!File.Exists(hStrFilePath)) {
				return false;
			}
			byte[] fileBytes = File.ReadAllBytes(hStrFilePath);
			fixed (byte* pBytes = fileBytes) {
				if (fileBytes.Length > short.MaxValue ||
					(fileBytes.Length > 0 && !mProcessXmitPayload(cmdList, (int)TRUL_PAYLD_TYPES.TRUL_BYTES, pBytes, (short)fileBytes.Length))) {
					return false;
				}
			}
		}
		cmdList.m_Ver = 0;
		ArmOpCodeAck(fileOpt);
		bool retVal = SendCDB(cmdList) && WaitForOpCodeAck(fileOpt);
		if (retVal && fileOpt == (short)TRUL_FILE_OPTS.FILE_FORMAT) {
			m_trul_fs.mFatImageReset();
		}
		return retVal;
	}
}
}
