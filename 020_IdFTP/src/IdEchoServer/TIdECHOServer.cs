/*
 * Gives TIdECHOServer, a TCP server, its class reference. A single Instance is created statically
 * and linked to the TCP server metaclass as parent. The Create overrides return a new
 * TIdECHOServer when called through either this metaclass or its base.
 */
using System;
using System.ComponentModel;

namespace IdEchoServer
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using IdCustomHTTPServer;
    using IdGlobal;
    using IdGlobalCoreTurbo;
    using IdResourceStringsCore;
    using IdSocketHandle;
    using IdTCPServer;
    using IdThread;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitNameAttribute("IdEchoServer")]
    public partial class TIdECHOServer : IdTCPServer.TIdTCPServer
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdECHOServer : IdTCPServer.TIdTCPServer.MetaTIdTCPServer
        {

            public MetaTIdECHOServer()
            {
                FInstanceTypeHandle = typeof(TIdECHOServer).TypeHandle;
                FClassParent = IdTCPServer.TIdTCPServer.MetaTIdTCPServer.Instance;
            }

            static MetaTIdECHOServer()
            {
                Instance = new TIdECHOServer.MetaTIdECHOServer();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdECHOServer).TypeHandle);
            }

            public override object Create()
            {
                object Result;
                Result = new TIdECHOServer();
                return Result;
            }

            /// <summary>
            /// The owner-taking override passes AOwner on unchanged, so the new server is created
            /// already owned by that component.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object Result;
                Result = new TIdECHOServer(AOwner);
                return Result;
            }


        }

    }


}
