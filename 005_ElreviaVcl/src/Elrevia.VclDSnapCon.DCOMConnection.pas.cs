/*
 * Extends the COM connection so the server object is created on a named remote machine. The
 * computer name comes from ComputerName or, when an object broker is set, from the broker, which
 * is told whether each attempt succeeded. With no broker and no name, the base class's local COM
 * path is used.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [TUnitName(@"Elrevia.Vcl.MConnect")]
    public class TDCOMConnection : TCOMConnection
    {
        internal string FComputerName;
        internal void SetComputerName([In]string Value)
        {
            // Null and empty count as equal here, so switching between them neither disconnects
            // nor stores anything.
            if ((Value ?? "") != (FComputerName ?? ""))
            {
                // Disconnects first, so an open connection does not stay bound to a machine other
                // than the stored name.
                SetConnected(false);
                FComputerName = Value;
            }
        }
        internal Boolean IsComputerNameStored()
        {
            Boolean _Result;
            // The name is streamed only when no broker is set, because with a broker the name is
            // filled in at connect time.
            _Result = (FObjectBroker == null) && ! string.IsNullOrEmpty(ComputerName);
            return _Result;
        }
        protected internal override void DoConnect()
        {
            if (FObjectBroker != null)
            {
                // Each failed attempt reports that machine as down and clears the name, so the
                // next pass asks the broker for a computer again. The loop ends once SetAppServer
                // has left AppServer non-null, which is what Connected reports.
                do  {
                    if (string.IsNullOrEmpty(FComputerName))
                        FComputerName = FObjectBroker.GetComputerForGUID(GetServerCLSID());
                    try
                    {
                        SetAppServer((IAppServer)Elrevia.Vcl.Units.ComObj.CreateRemoteComObject(ComputerName, GetServerCLSID()));
                        FObjectBroker.SetConnectStatus(ComputerName, true);
                    } catch (Exception)
                    {
                        FObjectBroker.SetConnectStatus(ComputerName, false);
                        FComputerName = "";
                    }
                } while (! Connected); 
            }
            else
            {
                if (! string.IsNullOrEmpty(ComputerName))
                    SetAppServer((IAppServer)Elrevia.Vcl.Units.ComObj.CreateRemoteComObject(ComputerName, GetServerCLSID()));
                else
                    base.DoConnect();
            }
        }
        public TDCOMConnection(Component AOwner)
            : base(AOwner)
        {
        }
        public string ComputerName
        {
            get
            {
                string _Result;
                _Result = FComputerName;
                return _Result;
            }
            [param: In]
            set
            {
                SetComputerName(value);
            }
        }
        public Boolean stored_ComputerName()
        {
            Boolean _Result;
            _Result = IsComputerNameStored();
            return _Result;
        }
        [Browsable(true)]
        public TCustomObjectBroker ObjectBroker
        {
            get
            {
                TCustomObjectBroker _Result;
                _Result = base.ObjectBroker;
                return _Result;
            }
            set
            {
                base.ObjectBroker = value;
            }
        }
        static TDCOMConnection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.MConnect).TypeHandle);
        }
    }
}
