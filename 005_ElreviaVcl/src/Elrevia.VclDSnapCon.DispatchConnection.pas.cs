/*
 * Base connection that holds a dispatch-based application server and identifies it by a class id,
 * a program id, or both. ServerGUID and ServerName are kept in step through COM registry lookups,
 * and GetServerCLSID turns them into the class id that subclasses' DoConnect uses. The connection
 * counts as open exactly while AppServer is non-null. SetConnected wraps the base connect in an
 * optional login prompt, and an object broker reference is held and cleared through component free
 * notifications. The event accessors forward to the base class under a lock on the instance.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [TUnitName(@"Elrevia.Vcl.MConnect")]
    public class TDispatchConnection : TCustomRemoteServer
    {
        /// <summary>
        /// An empty value means unset, and GetServerCLSID then falls back to FServerName.
        /// </summary>
        internal Guid FServerGUID;
        internal string FServerName;
        internal string GetServerGUID()
        {
            string _Result;
            byte[] GuidArray;
            GuidArray = FServerGUID.ToByteArray();
            // Only the first eight bytes are tested (an Int32 at 0 and Int16s at 4 and 6). When
            // all three are zero the property shows an empty string.
            if ((BitConverter.ToInt32(GuidArray, 0) != 0) || (BitConverter.ToInt16(GuidArray, 4) != 0) || (BitConverter.ToInt16(GuidArray, 6) != 0))
                _Result = FServerGUID.ToString();
            else
                _Result = "";
            return _Result;
        }
        internal void SetServerGUID([In]string Value)
        {
            IntPtr pRes = IntPtr.Zero;
            // While the component is loading from a stream the connection is left alone;
            // otherwise, changing the server always drops the current connection first.
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
                SetConnected(false);
            // An empty value clears only the GUID and keeps FServerName, so GetServerCLSID can
            // still resolve the class from the name.
            if (string.IsNullOrEmpty(Value))
                FServerGUID = Guid.Empty;
            else  {
                // The Guid constructor throws on text that is not a valid GUID, and FServerGUID is
                // then left unchanged.
                FServerGUID = new Guid(Value);
                // A zero result means the registry has a program id for this class. The
                // COM-allocated string is copied and then released. If the lookup fails,
                // FServerName keeps its old value.
                if (Elrevia.Vcl.Units.ActiveX.ProgIDFromCLSID(FServerGUID, out pRes) == 0)
                {
                    FServerName = Marshal.PtrToStringUni(pRes);
                    Marshal.FreeCoTaskMem(pRes);
                }
            }  
        }
        internal void SetServerName([In]string Value)
        {
            // Null and empty compare equal, so assigning one over the other is a no-op.
            if ((Value ?? "") != (FServerName ?? ""))
            {
                // During loading only the name is stored, so a ServerGUID streamed alongside it is
                // not overwritten by a registry lookup.
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
                {
                    SetConnected(false);
                    // The program id is marshalled to COM memory for the lookup and freed in the
                    // finally block, even if the call throws.
                    IntPtr pName = Marshal.StringToCoTaskMemUni(Value);
                    try
                    {
                        // An unknown program id leaves the GUID empty, so GetServerCLSID later
                        // converts the name again at connect time.
                        if (Elrevia.Vcl.Units.ActiveX.CLSIDFromProgID(pName, out FServerGUID) != 0)
                            FServerGUID = Guid.Empty;
                    } finally
                    {
                        Marshal.FreeCoTaskMem(pName);
                    }
                }
                FServerName = Value;
            }
        }
        internal void SetObjectBroker(TCustomObjectBroker Value)
        {
            if (! Object.Equals(Value, FObjectBroker))
            {
                // FreeNotification makes the broker send opRemove to Notification when it is
                // destroyed, which clears FObjectBroker.
                if (Value != null)
                    Value.FreeNotification(this);
                FObjectBroker = Value;
            }
        }
        protected internal override void DoDisconnect()
        {
            // Disconnecting only releases the server reference, after which GetConnected reports
            // false.
            if (AppServer != null)
                SetAppServer(null);
        }
        protected internal override Boolean GetConnected()
        {
            Boolean _Result;
            _Result = AppServer != null;
            return _Result;
        }
        protected internal override void SetConnected(Boolean Value)
        {
            Boolean DoPrompt;
            string UserStr = default(string);
            string PassStr = default(string);
            // The prompt runs only when LoginPrompt is on, the call is a connect on a closed
            // connection, and the component is not in design mode. For example, setting Connected
            // to true on an already open connection skips it.
            DoPrompt = (LoginPrompt && Value) && ! Connected && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0);
            if (DoPrompt)
            {
                // The username handler may pre-fill UserStr before the login dialog receives it.
                if (OnGetUsername != null)
                    OnGetUsername(this, ref UserStr);
                // If a dialog procedure is installed and returns false, Abort stops here, before
                // any connect happens. With no procedure installed, the connect proceeds with
                // whatever UserStr holds and an empty password.
                if ((Elrevia.Vcl.Units.Db.RemoteLoginDialogProc != null) && ! Elrevia.Vcl.Units.Db.RemoteLoginDialogProc(ref UserStr, ref PassStr))
                    Elrevia.Vcl.Units.SysUtils.Abort();
            }
            base.SetConnected(Value);
            // OnLogin receives the credentials only after the connect has actually succeeded.
            if (DoPrompt && Connected && OnLogin != null)
                OnLogin(this, UserStr, PassStr);
        }
        protected internal Guid GetServerCLSID()
        {
            Guid _Result;
            // The stored GUID is preferred. With no GUID the program id is converted, and with
            // neither the SServerNameBlank message is raised, formatted with the component name.
            if (FServerGUID.CompareTo(Guid.Empty) == 0)
            {
                if (string.IsNullOrEmpty(FServerName))
                    throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.MidConst), "Elrevia.Vcl.MidConst:SServerNameBlank"), new object[] { base.Name }));
                _Result = Elrevia.Vcl.Units.ComObj.ProgIDToClassID(FServerName);
            }
            else
                _Result = FServerGUID;
            return _Result;
        }
        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            // Drops the broker reference as that broker is removed.
            if (Operation == TOperation.opRemove)
                if (Object.Equals(AComponent, FObjectBroker))
                    FObjectBroker = null;
        }
        protected internal override void RegisterClient(object Client, TConnectChangeEvent Event = null)
        {
            base.RegisterClient(Client, Event);
        }
        protected internal override void UnRegisterClient(object Client)
        {
            base.UnRegisterClient(Client);
        }
        protected internal TCustomObjectBroker ObjectBroker
        {
            get
            {
                TCustomObjectBroker _Result;
                _Result = FObjectBroker;
                return _Result;
            }
            set
            {
                SetObjectBroker(value);
            }
        }
        public TDispatchConnection(Component AOwner)
            : base(AOwner)
        {
            // Login prompting is off by default for this connection type.
            LoginPrompt = false;
        }
        public override IAppServer GetServer()
        {
            IAppServer _Result;
            // Setting Connected runs the full connect path, including the login prompt, before the
            // server is returned.
            Connected = true;
            _Result = AppServer;
            return _Result;
        }
        [return: OleVariant]
        public override Object GetServerList()
        {
            Object _Result;
            TStringList I_List;
            int I;
            object V;
            // When no server names are found, the result stays a null variant rather than an empty
            // array.
            _Result = OleVariantHelper.op_Implicit(Elrevia.Vcl.Units.Variants.Null());
            I_List = new TStringList();
            try
            {
                Elrevia.Vcl.Units.MConnect.GetMIDASAppServerList(I_List, "");
                if (I_List.Count > 0)
                {
                    // For example, three names give an array indexed 0 to 2, with one element per
                    // list entry.
                    V = OleVariantHelper.op_Implicit(Elrevia.Vcl.Units.Variants.VarArrayCreate(new int[] { 0, I_List.Count - 1 }, 8));
                    for (I = 0; I <= I_List.Count - 1; I++)
                        OleVariantHelper.set_Items(V, new int[] { I }, OleVariantHelper.op_Implicit(I_List.get_Strings(I)));
                    _Result = V;
                }
            } finally
            {
                // The list is freed even when the enumeration throws.
                I_List.Free();
            }
            return _Result;
        }
        [DefaultValue(((short)(0)))]
        [Browsable(true)]
        public Boolean Connected
        {
            get
            {
                Boolean _Result;
                _Result = base.Connected;
                return _Result;
            }
            set
            {
                base.Connected = value;
            }
        }
        [Browsable(true)]
        [DefaultValue(((short)(0)))]
        public Boolean LoginPrompt
        {
            get
            {
                Boolean _Result;
                _Result = base.LoginPrompt;
                return _Result;
            }
            set
            {
                base.LoginPrompt = value;
            }
        }
        [Browsable(true)]
        public string ServerGUID
        {
            get
            {
                string _Result;
                _Result = GetServerGUID();
                return _Result;
            }
            [param: In]
            set
            {
                SetServerGUID(value);
            }
        }
        [Browsable(true)]
        public string ServerName
        {
            get
            {
                string _Result;
                _Result = FServerName;
                return _Result;
            }
            [param: In]
            set
            {
                SetServerName(value);
            }
        }
        /// <summary>
        /// Synchronized locks on the instance, so these accessors serialize with each other on the
        /// same connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_AfterConnect()
        {
            TNotifyEvent _Result;
            _Result = base.AfterConnect;
            return _Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterConnect(TNotifyEvent Value)
        {
            base.AfterConnect = Value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_AfterDisconnect()
        {
            TNotifyEvent _Result;
            _Result = base.AfterDisconnect;
            return _Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterDisconnect(TNotifyEvent Value)
        {
            base.AfterDisconnect = Value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_BeforeConnect()
        {
            TNotifyEvent _Result;
            _Result = base.BeforeConnect;
            return _Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeConnect(TNotifyEvent Value)
        {
            base.BeforeConnect = Value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_BeforeDisconnect()
        {
            TNotifyEvent _Result;
            _Result = base.BeforeDisconnect;
            return _Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeDisconnect(TNotifyEvent Value)
        {
            base.BeforeDisconnect = Value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TGetUsernameEvent get_OnGetUsername()
        {
            TGetUsernameEvent _Result;
            _Result = base.OnGetUsername;
            return _Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetUsername(TGetUsernameEvent Value)
        {
            base.OnGetUsername = Value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TLoginEvent get_OnLogin()
        {
            TLoginEvent _Result;
            _Result = base.OnLogin;
            return _Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnLogin(TLoginEvent Value)
        {
            base.OnLogin = Value;
        }
        /// <summary>
        /// Forces the MConnect unit's static initialization to run before this class is first used.
        /// </summary>
        static TDispatchConnection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.MConnect).TypeHandle);
        }
    }
}
