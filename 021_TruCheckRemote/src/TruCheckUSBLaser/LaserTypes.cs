// The laser remote's command options, command data block, configuration replies and work items, missing from the tree.
namespace TruCheckRemote.TruCheckUSBLaser
{
	/// <summary>Options of one command to the laser remote; mInitCDB turns them into the block's flags and repeat fields.</summary>
	public class CommandOptions
	{
		public bool m_bAck;              // the remote acknowledges the command (flag 8)
		public bool m_bImmed;            // a set command takes effect at once (flag 4)
		public bool m_bRalmevioMfg;      // manufacturing command (top flag bit)
		public int m_repeat = 1;
		public int m_repeatDly_mSec;
		public int m_xmitTimeout_mSec;
	}

	/// <summary>
	/// One command data block (CDB): the CDBHeader fields plus the payload that SendCDB puts behind the header.
	/// The payload holds typed items, each a TRUL_PAYLD_TYPES byte, an Int16 byte count and the bytes.
	/// </summary>
	public class ControlData
	{
		public short m_OpCode;
		public double m_UTC_JD;
		public int m_Flags;
		public int m_rptCmdLoopCnt;
		public int m_loopDly_mSec;
		public short m_Ver;
		public byte[] m_hPayLoad;
		public int m_PayLoadByteIndex;   // next free byte of m_hPayLoad
		public int m_PayLoadItemIndex;   // items appended
		public int m_PayLoadByteCnt;     // payload bytes sent behind the header
		public int m_xmitTimeout_mSec;
	}

	/// <summary>Motion metrics the remote reports (REQUEST_MOTION_METRICS), positions in inches.</summary>
	public class MotorMetrics
	{
		public double m_bot_pos_in;
		public double m_eot_pos_in;
		public double m_cur_pos_in;
	}

	/// <summary>Identity of a laser remote (REQUEST_ID): assembly and board part numbers, serial and unique ID.</summary>
	public class ConfigMetrics
	{
		public int m_Assy;
		public int m_MainPca;
		public int m_CarriagePca;
		public double m_unique_id;
		public string m_hStrSN = "";
		public string m_hStrUniqueID = "";
		public string m_hStrPrvAcqDesc;
	}

	/// <summary>What the remote has reported of itself: identity, motion metrics and its last notification text.</summary>
	public class RemoteConfiguration
	{
		public ConfigMetrics m_hID;
		public MotorMetrics m_hMtrCfg;
		public string m_hStrNotifyMsg;
	}

	/// <summary>An external event queued to the thread pool for ExternalEventsWorkItem.</summary>
	class WorkItemState
	{
		public int wiType;
		public object wiSource;
		public string wiMessage;

		public WorkItemState(WorkItemType type, object source, string message = null)
		{
			wiType = (int)type;
			wiSource = source;
			wiMessage = message;
		}
	}
}
