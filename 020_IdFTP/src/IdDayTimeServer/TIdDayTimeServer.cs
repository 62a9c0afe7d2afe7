/*
 * Declares the metaclass for TIdDayTimeServer, a TCP server. A static constructor creates the
 * shared Instance, which stores TIdDayTimeServer's type handle and links to the TCP server
 * metaclass as its parent. The two Create overrides return new TIdDayTimeServer objects, with or
 * without an owner.
 */
using System;
using System.ComponentModel;

namespace IdDayTimeServer
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using IdCustomHTTPServer;
    using IdGlobal;
    using IdGlobalCoreTurbo;
    using IdResourceStringsCore;
    using IdSocketHandle;
    using IdTask;
    using IdTCPServer;
    using IdThread;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitNameAttribute("IdDayTimeServer")]
    public partial class TIdDayTimeServer : IdTCPServer.TIdTCPServer
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdDayTimeServer : IdTCPServer.TIdTCPServer.MetaTIdTCPServer
        {

            public MetaTIdDayTimeServer()
            {
                FInstanceTypeHandle = typeof(TIdDayTimeServer).TypeHandle;
                FClassParent = IdTCPServer.TIdTCPServer.MetaTIdTCPServer.Instance;
            }

            static MetaTIdDayTimeServer()
            {
                Instance = new TIdDayTimeServer.MetaTIdDayTimeServer();
                // RunClassConstructor does nothing if TIdDayTimeServer's static constructor has
                // already run. It is called after Instance is set, so that setup can already see
                // the singleton.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdDayTimeServer).TypeHandle);
            }

            public override object Create()
            {
                object Result;
                Result = new TIdDayTimeServer();
                return Result;
            }

            public override object Create(System.ComponentModel.Component AOwner)
            {
                object Result;
                Result = new TIdDayTimeServer(AOwner);
                return Result;
            }


        }

    }


}
