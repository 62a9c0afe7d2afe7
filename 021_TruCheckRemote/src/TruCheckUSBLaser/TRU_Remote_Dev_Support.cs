using System;
using System.Runtime.InteropServices;

namespace TruCheckRemote.TruCheckUSBLaser
{
    /// <summary>
    /// This Delegate is to support the scan data event
    /// </summary>
    /// <param name="hInt16">scan center of mass of centroid.</param>
    /// <param name="scanNum">the scan number of the data set.</param>
    /// <param name="scanDir">the scan direction.</param>
    public delegate void ScanDataEventHandler( UInt16[] hInt16, int scanNum,Byte scanDir );
    /// <summary>
    /// pass scan data as bytes.
    /// </summary>
    /// <param name="source">object</param>
    /// <param name="hByte">scan data</param>
    /// <param name="scanNum">scan number</param>
    public delegate void delegateByteScanData( Object source, byte[] hByte,int scanNum );

    /// <summary>
    /// This Delegate is to support the scan finish event.
    /// </summary>
    /// <param name="source">object that raised the event.</param>
    public delegate void ScanFinishedEventHandler( Object source );

    /// <summary>
    /// Support Event for Plug N Play Notification. This is the handler type to identify a device change. 
    /// </summary>
    /// <param name="device">The device that points to the matching USB interface</param>
    /// <param name="eventType">The device has been attached, detached,
    /// or removed.</param>
    public delegate void PlugNPlayHandler( Object device, DeviceMessage eventType );
    #region RemoteDSP File Delegates
    /// <summary>
    /// Raised during a remote file-system transfer, carrying the target EEPROM id, the start
    /// address and the running byte counts of the transfer.
    /// </summary>
    public delegate void delegateRmtFileSysXact(
        Object source,
        String hStrXact,
        Byte EEPromId,
        Int16 StartAddr,
        Int32 XactByteCnt,
        Int32 ByteBalCnt );
    #endregion RemotDSP FIle Delegates

    #region Enums and Constants

    #region Enums

    /// <summary>
    /// Request codes start at 1000 so they stay in a range apart from motor codes at 2000,
    /// diagnostics at 3000, EEPROM at 4000, file options at 5000 and events at 16000.
    /// </summary>
    enum TRU_REMOTE_REQ
    {
        REQUEST_CONFIG_METRICS =1000,
        REQUEST_MOTION_METRICS =1001,
        REQUEST_ID=1002,
        REQUEST_CUR_POS=1003,
        REQUEST_ABS_RNG=1004,
        REQUEST_REL_RNG=1005,
        REQUEST_TGT_VEL=1006,
        REQUEST_TGT_ACCEL=1007,
        REQUEST_SOS_DELTA=1008,
        /// <summary>
        /// The EOL_ member marks one past the last valid code and bounds range checks; new codes go
        /// before it so it stays last.
        /// </summary>
        EOL_TRU_REMOTE_REQ=1009,

    };

    /// <summary>
    /// Members count up from zero in declaration order, so TRUL_DBL is 0 and TRUL_BYTES is 5;
    /// reordering shifts every later value.
    /// </summary>
    enum TRUL_PAYLD_TYPES
    {
        TRUL_DBL=0,
        TRUL_FLT,
        TRUL_INT16,
        TRUL_INT32,
        TRUL_STR,
        TRUL_BYTES,
        EOL_TRUL_TYPES
    };
    enum CFG_CHG
    {
        DEV_ADDED=0,
        DEV_RMVD,
        EOL_CFG_CHG
    };

    /// <summary>
    /// WID, BMP, SYNTH and IOSTREAM sit beside the real hardware source; the EMULATE_EOL value of 5
    /// marks the end of the list.
    /// </summary>
    enum EP2DATASRC
    {
        TRU_RMT_HDW=0,
        WID,
        BMP,
        SYNTH,
        IOSTREAM,
        EMULATE_EOL
    };
    /// <summary>
    /// No member has an explicit value, so ABORT is 0 and SET_A2D_SMPL_RATE is 10; inserting a
    /// member renumbers every command after it.
    /// </summary>
    enum TRU_REMOTE_CMDS
    {
        ABORT,
        LOAD_SECRET,
        AUTHENTICATE,
        RSVD_BUT_AVAIL,
        SET_DOM,
        RESET_DOFU,
        SYMBOL_SCAN,
        STATIONARY_SCAN,
        SET_ASSY,
        SET_SCAN_LZR_STATE,
        SET_A2D_SMPL_RATE,
        EOL_TRU_REMOTE_CMDS
    };

    enum USB_XFER
    {
        USB_THRD_EXIT=0,
        USB_FAILURE,
        USB_DATA_IN,
        EOL_USB_XFER
    };
    enum TRUL_DIAGS
    {
        DIAG_RUNIN=3000,
        DIAG_SCANNER,
        DIAG_LASER,
        DIAG_A2D,
        DIAG_MTR_CUR,
        RUN_INTERNAL_DIAGS,
        /// <summary>
        /// Pinned to 3006, which equals the implicit count from DIAG_RUNIN at 3000 through
        /// RUN_INTERNAL_DIAGS at 3005, so a new diagnostic added before it collides with this
        /// value.
        /// </summary>
        EOL_TRUL_DIAGS=3006
    };
    enum MOTOR_CTL
    {
        SET_TGT_VEL=2000,
        SET_TGT_ACCEL,
        DEF_HOME,
        DEF_BOT,
        DEF_EOT,
        DEF_SCAN_BEG,
        DEF_SCAN_END,
        SET_SCAN_BEG_ABS,
        SET_SCAN_END_ABS,
        SET_SCAN_BEG_REL,
        SET_SCAN_END_REL,
        SET_SCAN_DIST,
        PARK,
        UNPARK,
        INIT,
        MOV_ABS,
        MOV_REL,
        MOV_HOME,
        MOV_BOT,
        MOV_EOT,
        MOV_BOS,
        MOV_EOS,
        MOV_NEG_LMT,
        MOV_POS_LMT,
        MEAS_AVAIL_SPAN,
        EOL_MTR_CTL
    };
    /// <summary>
    /// Start-button and acknowledgement codes begin at 16000, far above the command ranges.
    /// </summary>
    enum TRUL_EVENTS
    {
        START_BTN=16000,
        ACK,
        ACK_SCAN_COMPLETED,
        EOL_TRUL_EVENTS
    };
    enum TRUL_FILE_OPTS
    {
        FILE_READ=5000,
        FILE_WRITE, FILE_DELETE, FILE_FORMAT, EOL_TRUL_FILE_OPTS
    };

    enum TRUL_EEPROM_OPTS
    {
        SECURE_RD=4000,
        SECURE_WRT,
        EEPROM_RD,
        EEPROM_WRT,
        EEPROM_SERIALIZE,
        EOL_TRUL_EEPROM_OPTS
    };

    #endregion Enums
    enum WorkItemType
    {
        TriggerEvent,
        ScanCompletedEvent,
        NotificationEvent
    };

    #endregion Enums and Constants    

    #region Structs
    /// <summary>
    /// Pack = 1 removes padding, so the header is 28 bytes: 2 + 8 + 4 + 4 + 4 + 2 + 4. Field order
    /// and types fix the byte layout, so any change alters the size and every offset after it.
    /// </summary>
    [StructLayout( LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi )]
    struct CDBHeader
    {
        public Int16 opCode;
        /// <summary>
        /// The double sits at offset 2 with no alignment because of Pack = 1.
        /// </summary>
        public double utcJD;
        public Int32 flags;
        public Int32 diagLoopCount;
        public Int32 loopDelayInMilliSec;
        public Int16 version;
        public Int32 payLoadLen;
    };

    #endregion Structs

}
