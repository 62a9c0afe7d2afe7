// The IBX unit IBServices: the services-manager bases TIBCustomService, TIBControlService and
// TIBControlAndQueryService (isc_service_attach/start/query), TUserInfo and the SPB constants.
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Units
{
	[TUnitName("Elrevia.Vcl.IBServices")]
	public sealed partial class IBServices
	{
		/// <summary>The SPB codes of the named parameters (user_name, sys_user_name, sys_user_name_enc, password,
		/// password_enc, command_line, db_name, verbose, options, connect_timeout, dummy_packet_interval,
		/// sql_role_name).</summary>
		public static readonly int[] SPBConstantValues = { 28, 19, 31, 29, 30, 105, 106, 107, 108, 57, 58, 60 };
		public static readonly string[] SPBConstantNames = { "user_name", "sys_user_name", "sys_user_name_enc", "password",
			"password_enc", "command_line", "db_name", "verbose", "options", "connect_timeout", "dummy_packet_interval", "sql_role_name" };
	}
}

namespace Elrevia.Vcl
{
	/// <summary>One user of the security database, as DisplayUsers returns it.</summary>
	[TUnitName("Elrevia.Vcl.IBServices")]
	public partial class TUserInfo
	{
		public string UserName;
		public string FirstName;
		public string MiddleName;
		public string LastName;
		public int GroupID;
		public int UserID;
		public string GroupName;
		public string SystemUserName;
		public string DefaultRole;
		public string Description;
		public bool ActiveUser;

		public void Free() { }
	}

	/// <summary>An attachment to the services manager of ServerName.</summary>
	[TUnitName("Elrevia.Vcl.IBServices")]
	public partial class TIBCustomService : TComponent
	{
		internal IGDSLibrary FGDSLibrary;
		/// <summary>Native cell holding the isc_svc_handle.</summary>
		internal IntPtr FHandle;
		internal string FServerName = "";
		internal TProtocol FProtocol = TProtocol.Local;
		internal TStrings FParams = new TStringList();
		internal bool FLoginPrompt;
		internal IntPtr FOutputBuffer;
		internal int FBufferSize = 32000;
		internal string FQueryParams = "";

		public TIBCustomService(Component AOwner) : base(AOwner)
		{
			FGDSLibrary = IBIntf.GetGDSLibrary();
			FHandle = Marshal.AllocHGlobal(IntPtr.Size);
			Marshal.WriteIntPtr(FHandle, IntPtr.Zero);
		}

		internal bool Disposed_;
		bool FDestroying;

		protected override void Dispose(bool disposing)
		{
			if (disposing && !FDestroying)
			{
				FDestroying = true;
				Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>Detaches and frees the buffers; descendants free their own objects first.</summary>
		public new virtual void Dispose()
		{
			if (FHandle != IntPtr.Zero)
			{
				if (Active)
					Detach();
				Marshal.FreeHGlobal(FHandle);
				FHandle = IntPtr.Zero;
				if (FOutputBuffer != IntPtr.Zero)
					Marshal.FreeHGlobal(FOutputBuffer);
				FOutputBuffer = IntPtr.Zero;
			}
			if (!FDestroying)
			{
				FDestroying = true;
				base.Dispose();
			}
		}

		public string ServerName { get { return FServerName; } set { CheckInactive(); FServerName = value; } }
		public TProtocol Protocol { get { return FProtocol; } set { CheckInactive(); FProtocol = value; } }
		public TStrings Params { get { return FParams; } set { FParams.Assign(value); } }
		/// <summary>There is no login dialog here: the user name and password come from Params.</summary>
		public bool LoginPrompt { get { return FLoginPrompt; } set { FLoginPrompt = value; } }
		public IntPtr Handle { get { return FHandle; } }
		public bool Active
		{
			get { return FHandle != IntPtr.Zero && Marshal.ReadInt32(FHandle) != 0; }
			set
			{
				if (value && !Active)
					Attach();
				else if (!value && Active)
					Detach();
			}
		}
		public IntPtr OutputBuffer { get { return FOutputBuffer; } }
		public string ServiceQueryParams { get { return FQueryParams; } set { FQueryParams = value; } }

		internal void CheckActive()
		{
			if (!Active)
				IB.IBError(TIBClientError.ibxeServiceActive, new object[] { null });
		}

		internal void CheckInactive()
		{
			if (Active)
				IB.IBError(TIBClientError.ibxeServiceInActive, new object[] { null });
		}

		internal static IntPtr ToNative(string S, out int Length)
		{
			byte[] B = Encoding.Default.GetBytes(S);
			IntPtr P = Marshal.AllocHGlobal(B.Length + 1);
			Marshal.Copy(B, 0, P, B.Length);
			Marshal.WriteByte(P, B.Length, 0);
			Length = B.Length;
			return P;
		}

		/// <summary>Attaches to "server:service_mgr" (TCP) or the local "service_mgr" with the SPB from Params.</summary>
		public void Attach()
		{
			CheckInactive();
			string ConnectString;
			switch (FProtocol)
			{
				case TProtocol.TCP:
					if (FServerName == "") IB.IBError(TIBClientError.ibxeServerNameMissing, new object[] { null });
					ConnectString = FServerName + ":service_mgr";
					break;
				case TProtocol.NamedPipe:
					ConnectString = "\\\\" + FServerName + "\\service_mgr";
					break;
				case TProtocol.SPX:
					ConnectString = FServerName + "@service_mgr";
					break;
				default:
					ConnectString = "service_mgr";
					break;
			}
			List<byte> SPB = new List<byte> { IBHeader.isc_spb_version, IBHeader.isc_spb_current_version };
			for (int i = 0; i < FParams.Count; i++)
			{
				string Line = FParams[i];
				int Eq = Line.IndexOf('=');
				string Name = (Eq < 0 ? Line : Line.Substring(0, Eq)).Trim().ToLowerInvariant();
				if (Name == "")
					continue;
				if (Name.StartsWith("isc_spb_"))
					Name = Name.Substring(8);
				int Idx = Array.IndexOf(IBServices.SPBConstantNames, Name);
				if (Idx < 0)
					IB.IBError(TIBClientError.ibxeSPBConstantUnknown, new object[] { Name });
				byte[] V = Encoding.Default.GetBytes(Eq < 0 ? "" : Line.Substring(Eq + 1));
				SPB.Add((byte)IBServices.SPBConstantValues[Idx]);
				SPB.Add((byte)V.Length);
				SPB.AddRange(V);
			}
			int Len;
			IntPtr PName = ToNative(ConnectString, out Len);
			IntPtr PSPB = Marshal.AllocHGlobal(SPB.Count);
			try
			{
				Marshal.Copy(SPB.ToArray(), 0, PSPB, SPB.Count);
				if (FGDSLibrary.isc_service_attach(IB.StatusVector, (ushort)Len, PName, FHandle, (ushort)SPB.Count, PSPB) > 0)
				{
					Marshal.WriteIntPtr(FHandle, IntPtr.Zero);
					IB.IBDataBaseError();
				}
			}
			finally
			{
				Marshal.FreeHGlobal(PName);
				Marshal.FreeHGlobal(PSPB);
			}
			IBSQLMonitor.MonitorHook().ServiceAttach(this);
		}

		public void Detach()
		{
			CheckActive();
			int Status = FGDSLibrary.isc_service_detach(IB.StatusVector, FHandle);
			Marshal.WriteIntPtr(FHandle, IntPtr.Zero);
			if (Status > 0)
				IB.IBDataBaseError();
			IBSQLMonitor.MonitorHook().ServiceDetach(this);
		}

		/// <summary>Runs isc_service_query with ServiceQueryParams as the request items into OutputBuffer.</summary>
		public void InternalServiceQuery()
		{
			CheckActive();
			if (FQueryParams.Length == 0)
				IB.IBError(TIBClientError.ibxeQueryParamsError, new object[] { null });
			if (FOutputBuffer == IntPtr.Zero)
				IB.IBAlloc(ref FOutputBuffer, 0, FBufferSize);
			byte[] Q = new byte[FQueryParams.Length];
			for (int i = 0; i < Q.Length; i++)
				Q[i] = (byte)FQueryParams[i];
			IntPtr PQ = Marshal.AllocHGlobal(Q.Length);
			try
			{
				Marshal.Copy(Q, 0, PQ, Q.Length);
				if (FGDSLibrary.isc_service_query(IB.StatusVector, FHandle, IntPtr.Zero, 0, IntPtr.Zero, (ushort)Q.Length, PQ, (ushort)FBufferSize, FOutputBuffer) > 0)
					IB.IBDataBaseError();
			}
			finally
			{
				Marshal.FreeHGlobal(PQ);
			}
			IBSQLMonitor.MonitorHook().ServiceQuery(this);
		}

		/// <summary>A string of the output buffer: a 2-byte length, then the text; P moves past it.</summary>
		public string ParseString(ref int P)
		{
			int Len = Marshal.ReadByte(FOutputBuffer, P) | (Marshal.ReadByte(FOutputBuffer, P + 1) << 8);
			P += 2;
			byte[] B = new byte[Len];
			Marshal.Copy(FOutputBuffer + P, B, 0, Len);
			P += Len;
			return Encoding.Default.GetString(B);
		}

		/// <summary>A 4-byte little-endian integer of the output buffer; P moves past it.</summary>
		public int ParseInteger(ref int P)
		{
			int Result = Marshal.ReadInt32(FOutputBuffer, P);
			P += 4;
			return Result;
		}
	}

	/// <summary>A service that starts an action (ServiceStart with the SPB built by SetServiceStartOptions).</summary>
	[TUnitName("Elrevia.Vcl.IBServices")]
	public partial class TIBControlService : TIBCustomService
	{
		internal string FStartParams = "";
		internal int FAction;

		public TIBControlService(Component AOwner) : base(AOwner) { }

		public string ServiceStartParams { get { return FStartParams; } set { FStartParams = value; } }
		public int Action { get { return FAction; } set { FAction = value; } }

		/// <summary>Adds a string item (code, 2-byte length, text); an empty value adds nothing.</summary>
		public void ServiceStartAddParam(string Value, int Param)
		{
			byte[] B = Encoding.Default.GetBytes(Value ?? "");
			if (B.Length == 0)
				return;
			StringBuilder S = new StringBuilder(FStartParams);
			S.Append((char)Param).Append((char)(B.Length & 0xFF)).Append((char)((B.Length >> 8) & 0xFF));
			foreach (byte b in B)
				S.Append((char)b);
			FStartParams = S.ToString();
		}

		/// <summary>Adds an integer item (code, 4 bytes little-endian).</summary>
		public void ServiceStartAddParam(int Value, int Param)
		{
			StringBuilder S = new StringBuilder(FStartParams);
			S.Append((char)Param);
			for (int i = 0; i < 4; i++)
				S.Append((char)((Value >> (8 * i)) & 0xFF));
			FStartParams = S.ToString();
		}

		protected internal virtual void SetServiceStartOptions() { }

		public void InternalServiceStart()
		{
			CheckActive();
			if (FStartParams.Length == 0)
				IB.IBError(TIBClientError.ibxeStartParamsError, new object[] { null });
			byte[] B = new byte[FStartParams.Length];
			for (int i = 0; i < B.Length; i++)
				B[i] = (byte)FStartParams[i];
			IntPtr P = Marshal.AllocHGlobal(B.Length);
			try
			{
				Marshal.Copy(B, 0, P, B.Length);
				IB.Call(FGDSLibrary.isc_service_start(IB.StatusVector, FHandle, IntPtr.Zero, (ushort)B.Length, P), true);
			}
			finally
			{
				Marshal.FreeHGlobal(P);
			}
			IBSQLMonitor.MonitorHook().ServiceStart(this);
		}

		/// <summary>Whether the last started action still runs on the server (isc_info_svc_running).</summary>
		public bool IsServiceRunning
		{
			get
			{
				ServiceQueryParams = ((char)67).ToString();
				InternalServiceQuery();
				if (Marshal.ReadByte(OutputBuffer) != 67)
					IB.IBError(TIBClientError.ibxeOutputParsingError, new object[] { null });
				bool Result = Marshal.ReadInt32(OutputBuffer, 1) == 1;
				if (Marshal.ReadByte(OutputBuffer, 5) != IBHeader.isc_info_end)
					IB.IBError(TIBClientError.ibxeOutputParsingError, new object[] { null });
				ServiceQueryParams = "";
				return Result;
			}
		}

		public void ServiceStart()
		{
			CheckActive();
			SetServiceStartOptions();
			InternalServiceStart();
		}
	}

	[TUnitName("Elrevia.Vcl.IBServices")]
	public partial class TIBControlAndQueryService : TIBControlService
	{
		public TIBControlAndQueryService(Component AOwner) : base(AOwner) { }

		/// <summary>The class reference of the service classes (their component factory).</summary>
		public partial class ComponentClassInfo : ClassReferenceBase
		{
			public static ComponentClassInfo Instance = new ComponentClassInfo(typeof(TIBControlAndQueryService));
			protected internal static ComponentClassInfo factoryInstance;

			public ComponentClassInfo() { }
			internal ComponentClassInfo(Type AType) { FInstanceTypeHandle = AType.TypeHandle; }

			public virtual object CreateInstance(Component AOwner)
			{
				return new TIBControlAndQueryService(AOwner);
			}
		}
	}

	public partial class TIBSecurityService
	{
		internal TUserInfo[] FUserInfo;
		internal TSecurityAction FSecurityAction;
		internal TSecurityModifyParams FModifyParams;
		internal string FUserName = "";
		internal string FFirstName = "";
		internal string FMiddleName = "";
		internal string FLastName = "";
		internal int FUserID;
		internal int FGroupID;
		internal string FPassword = "";
		internal string FSQLRole = "";
		internal string FDefaultRole = "";
		internal string FSystemUserName = "";
		internal string FGroupName = "";
		internal string FDescription = "";
		internal bool FActiveUser;
		internal string FUserDatabase = "";
	}
}
