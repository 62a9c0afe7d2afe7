/*
 * Exposes a child application server that is reached through a parent dispatch connection. Setting
 * ParentConnection registers ConnectEvent with the parent, so the child opens and closes along
 * with it. DoConnect connects the parent, asks its server's IDispatch for the member named
 * ChildName, and keeps the returned object as this connection's AppServer. Free notifications and
 * Destroy detach this connection from the parent so no registration outlives either side.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [TUnitName(@"Elrevia.Vcl.MConnect")]
    public class TSharedConnection : TCustomRemoteServer
    {
        internal TDispatchConnection FParentConnection;
        internal string FChildName;
        internal void SetParentConnection([In]TDispatchConnection Value)
        {
            if (! Object.Equals(Value, FParentConnection))
            {
                // The old parent drops this client before the new one registers it, so only one
                // parent at a time calls ConnectEvent.
                if (FParentConnection != null)
                    FParentConnection.UnRegisterClient(this);
                if (Value != null)
                {
                    Value.RegisterClient(this, ConnectEvent);
                    // FreeNotification lets the parent's removal reach Notification, which
                    // detaches it.
                    Value.FreeNotification(this);
                }
                FParentConnection = Value;
            }
        }
        protected internal void ConnectEvent(Object Sender, Boolean Connecting)
        {
            // A parent disconnect always closes this connection, while a parent connect opens it
            // only when ChildName is set. For example, with an empty ChildName and Connecting
            // true, nothing changes.
            if (! Connecting || ! string.IsNullOrEmpty(ChildName))
                base.Connected = Connecting;
        }
        protected internal override void DoConnect()
        {
            IDispatch ppDisp;
            int DispId;
            int Result;
            tagDISPPARAMS Params = default(tagDISPPARAMS);
            tagEXCEPINFO Except;
            object ChildServer;
            // Both checks come before the parent is touched, so a missing parent or a blank child
            // name raises a MidConst message without connecting anything.
            if (FParentConnection == null)
                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.MidConst), "Elrevia.Vcl.MidConst:SNoParentConnection"));
            if (string.IsNullOrEmpty(FChildName))
                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.MidConst), "Elrevia.Vcl.MidConst:SBlankChildName"));
            // Connecting the parent first makes its AppServer available for the dispatch calls
            // below.
            FParentConnection.Connected = true;
            ppDisp = (IDispatch)(object)FParentConnection.AppServer;
            // Resolves the child member's dispatch id by name; OleCheck raises on a failing
            // HRESULT.
            Elrevia.Vcl.Units.ComObj.OleCheck(ppDisp.GetIDsOfNames(Guid.Empty, ref FChildName, 1, 0, out DispId));
            // Calls that member with empty parameters. A non-zero HRESULT is reported through
            // DispatchInvokeError with the exception info; otherwise the returned object becomes
            // this connection's server.
            Result = ppDisp.Invoke(DispId, Guid.Empty, 0x400, 2, ref Params, out ChildServer, out Except, IntPtr.Zero);
            if (Result != 0)
                Elrevia.Vcl.Units.ComObj.DispatchInvokeError(Result, Except);
            SetAppServer((IAppServer)ChildServer);
        }
        protected internal override void DoDisconnect()
        {
            SetAppServer(null);
        }
        protected internal override Boolean GetConnected()
        {
            Boolean _Result;
            // Reports connected only when AppServer is not a null variant and does implement
            // IDispatch.
            _Result = ! Elrevia.Vcl.Units.Variants.VarIsNull(AppServer) && (AppServer is IDispatch);
            return _Result;
        }
        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            // Going through the ParentConnection setter also unregisters this client from the
            // parent being removed.
            if (Operation == TOperation.opRemove)
                if (Object.Equals(AComponent, ParentConnection))
                    ParentConnection = null;
        }
        public TSharedConnection(Component AOwner)
            : base(AOwner)
        {
        }
        public override void Destroy()
        {
            // The Disposed_ guard makes repeated Destroy calls do nothing.
            if (! Disposed_)
            {
                // Detaching first unregisters ConnectEvent, so the parent does not call into a
                // destroyed object.
                ParentConnection = null;
                base.Destroy();
                Disposed_ = true;
            }
        }
        public override IAppServer GetServer()
        {
            IAppServer _Result;
            // Connects first. The result is null if AppServer is still null afterwards; otherwise
            // it is a TDispatchAppServer wrapping the server's dispatch interface.
            base.Connected = true;
            _Result = null;
            if (AppServer != null)
                _Result = new TDispatchAppServer((object)(AppServer as IDispatch) as IAppServerDisp);
            return _Result;
        }
        [Browsable(true)]
        public TDispatchConnection ParentConnection
        {
            get
            {
                TDispatchConnection _Result;
                _Result = FParentConnection;
                return _Result;
            }
            [param: In]
            set
            {
                SetParentConnection(value);
            }
        }
        [Browsable(true)]
        public string ChildName
        {
            get
            {
                string _Result;
                _Result = FChildName;
                return _Result;
            }
            set
            {
                // Changing ChildName does not reconnect; the new name takes effect on the next
                // DoConnect.
                FChildName = value;
            }
        }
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
        static TSharedConnection()
        {
            // Forces the MConnect unit's static initialization to run before this class is first
            // used.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.MConnect).TypeHandle);
        }
    }
}
