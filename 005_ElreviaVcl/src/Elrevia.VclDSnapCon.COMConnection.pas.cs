/*
 * Connects to an application server through a local COM object. DoConnect creates the object from
 * the class id that GetServerCLSID resolves and stores it with SetAppServer. SetConnected checks
 * that class id before any connect, and the static constructor runs the MConnect unit's
 * initialization first.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [TUnitName(@"Elrevia.Vcl.MConnect")]
    public class TCOMConnection : TDispatchConnection
    {
        protected internal override void SetConnected(Boolean Value)
        {
            // This check is skipped while the component is being read from a stream, so a blank
            // server id raises only on a real connect request and not during loading.
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0)
                if (Value && ! Connected)
                    if (GetServerCLSID().CompareTo(Guid.Empty) == 0)
                        throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.MidConst), "Elrevia.Vcl.MidConst:SServerNameBlank"), new object[] { base.Name }));
            base.SetConnected(Value);
        }
        protected internal override void DoConnect()
        {
            SetAppServer((IAppServer)Elrevia.Vcl.Units.ComObj.CreateComObject(GetServerCLSID()));
        }
        static TCOMConnection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.MConnect).TypeHandle);
        }
        public TCOMConnection(Component AOwner)
            : base(AOwner)
        {
        }
    }
}
