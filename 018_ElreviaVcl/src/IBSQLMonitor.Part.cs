// The IBX unit IBSQLMonitor's hook: every IBX call reports to it, and it posts each trace record as a
// WM_IBSQL_MONITOR message to the window of every registered TIBCustomSQLMonitor (in this process).
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>One trace record, handed to the monitor window through LParam.</summary>
	[StructLayout(LayoutKind.Sequential)]
	[TUnitName("Elrevia.Vcl.IBSQLMonitor")]
	public partial class MonitorMessageData
	{
		[MarshalAs(UnmanagedType.LPWStr)]
		public string FMsg;
		public TDateTime FTimeStamp;
		public TTraceFlag FDataType;
	}

	[TUnitName("Elrevia.Vcl.IBSQLMonitor")]
	public partial class TIBSQLMonitorHook : IIBSQLMonitorHook
	{
		const int WM_IBSQL_MONITOR = 1025;
		internal readonly List<TIBCustomSQLMonitor> FMonitors = new List<TIBCustomSQLMonitor>();
		internal TTraceFlags FTraceFlags = (TTraceFlags)0x3FF;
		internal bool FEnabled = true;

		public void RegisterMonitor(TIBCustomSQLMonitor SQLMonitor)
		{
			lock (FMonitors)
				if (!FMonitors.Contains(SQLMonitor))
					FMonitors.Add(SQLMonitor);
		}

		public void UnregisterMonitor(TIBCustomSQLMonitor SQLMonitor)
		{
			lock (FMonitors)
				FMonitors.Remove(SQLMonitor);
		}

		/// <summary>Asks the monitor to free itself from its own message loop (CM_RELEASE).</summary>
		public void ReleaseMonitor(TIBCustomSQLMonitor Arg)
		{
			Windows.PostMessage(Arg.Handle, 45089, IntPtr.Zero, IntPtr.Zero);
		}

		public int GetMonitorCount()
		{
			lock (FMonitors)
				return FMonitors.Count;
		}

		/// <summary>Posts one record to every registered monitor; each gets its own unmanaged copy,
		/// which the monitor frees.</summary>
		internal void WriteSQLData(string Text, TTraceFlag DataType)
		{
			if (!FEnabled || ((int)FTraceFlags & (1 << (int)DataType)) == 0)
				return;
			TIBCustomSQLMonitor[] Monitors;
			lock (FMonitors)
				Monitors = FMonitors.ToArray();
			Text = "[Application: " + AppDomain.CurrentDomain.FriendlyName + "]\r\n" + Text;
			foreach (TIBCustomSQLMonitor M in Monitors)
			{
				if (M.Handle == IntPtr.Zero)
					continue;
				MonitorMessageData Data = new MonitorMessageData { FMsg = Text, FTimeStamp = TDateTime.Now, FDataType = DataType };
				IntPtr P = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MonitorMessageData)));
				Marshal.StructureToPtr(Data, P, false);
				Windows.PostMessage(M.Handle, WM_IBSQL_MONITOR, IntPtr.Zero, P);
			}
		}

		static string Name(object Component)
		{
			Component C = Component as Component;
			string N = C == null ? "" : TComponentHelper.GetName(C);
			return string.IsNullOrEmpty(N) ? (Component == null ? "" : Component.GetType().Name) : N;
		}

		static string QueryName(TIBSQL sql)
		{
			return sql.Owner != null && !(sql.Owner is TIBDatabase) ? Name(sql.Owner) + "." + Name(sql) : Name(sql);
		}

		public void SQLPrepare(TIBSQL qry)
		{
			string Plan = "";
			try { Plan = qry.Plan; } catch (EIBError) { }
			WriteSQLData(QueryName(qry) + ": [Prepare] " + qry.SQL.Text + "\r\n  Plan: " + Plan, TTraceFlag.tfQPrepare);
		}

		public void SQLExecute(TIBSQL qry)
		{
			string st = QueryName(qry) + ": [Execute] " + qry.SQL.Text;
			if (qry.FSQLParams.Count > 0)
			{
				st = st + "\r\n  Parameters:";
				for (int i = 0; i < qry.FSQLParams.Count; i++)
					st = st + "\r\n  " + qry.FSQLParams[i].Name + " = " + (qry.FSQLParams[i].IsNull ? "<NULL>" : qry.FSQLParams[i].AsString);
			}
			WriteSQLData(st, TTraceFlag.tfQExecute);
		}

		public void SQLFetch(TIBSQL qry)
		{
			WriteSQLData(QueryName(qry) + ": [Fetch] " + qry.SQL.Text + (qry.Eof ? "\r\n  End of file reached" : ""), TTraceFlag.tfQFetch);
		}

		public void DBConnect(TIBDatabase db) { WriteSQLData(Name(db) + ": [Connect]", TTraceFlag.tfConnect); }
		public void DBDisconnect(TIBDatabase db) { WriteSQLData(Name(db) + ": [Disconnect]", TTraceFlag.tfConnect); }
		public void TRStart(TIBTransaction tr) { WriteSQLData(Name(tr) + ": [Start transaction]", TTraceFlag.tfTransact); }
		public void TREnd(TIBTransaction tr, TIBTransactionAction Action)
		{
			string[] Names = { "Rollback", "Commit", "Rollback retaining", "Commit retaining" };
			WriteSQLData(Name(tr) + ": [" + Names[(int)Action] + "]", TTraceFlag.tfTransact);
		}
		public void ServiceAttach(TIBCustomService service) { WriteSQLData(Name(service) + ": [Attach]", TTraceFlag.tfService); }
		public void ServiceDetach(TIBCustomService service) { WriteSQLData(Name(service) + ": [Detach]", TTraceFlag.tfService); }
		public void ServiceQuery(TIBCustomService service) { WriteSQLData(Name(service) + ": [Query]", TTraceFlag.tfService); }
		public void ServiceStart(TIBCustomService service) { WriteSQLData(Name(service) + ": [Start]", TTraceFlag.tfService); }
		public void SendMisc(string Msg) { WriteSQLData(Msg, TTraceFlag.tfMisc); }
		public void SendError(string Msg, TIBDatabase db) { WriteSQLData(Name(db) + ": " + Msg, TTraceFlag.tfError); }
		public void SendError(string Msg) { WriteSQLData(Msg, TTraceFlag.tfError); }
	}

	public partial class TIBCustomSQLMonitor
	{
		internal TSQLEvent FOnSQLEvent;
		internal TTraceFlags FTraceFlags;
		internal bool FEnabled;
		internal IntPtr FHWnd;
		internal bool Disposed_;

		public partial class MonitorMetaclass
		{
			public static MonitorMetaclass SharedMetaclass;
		}
	}
}

namespace Elrevia.Vcl.Units
{
	[TUnitName("Elrevia.Vcl.IBSQLMonitor")]
	public sealed partial class IBSQLMonitor
	{
		static TIBSQLMonitorHook FMonitorHook;

		/// <summary>The process's monitor hook, created on first use.</summary>
		public static TIBSQLMonitorHook MonitorHook()
		{
			if (FMonitorHook == null)
				FMonitorHook = new TIBSQLMonitorHook();
			return FMonitorHook;
		}
	}
}
