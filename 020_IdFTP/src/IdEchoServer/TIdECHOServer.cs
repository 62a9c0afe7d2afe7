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

            /// <summary>
            /// Places the echo server in the TCP server metaclass chain.
            /// </summary>
            public MetaTIdECHOServer()
            {
                FInstanceTypeHandle = typeof(TIdECHOServer).TypeHandle;
                FClassParent = IdTCPServer.TIdTCPServer.MetaTIdTCPServer.__nb235c1e93c71e7796b98d39c;
            }

            /// <summary>
            /// Instance is published before the echo server's class constructor runs.
            /// </summary>
            static MetaTIdECHOServer()
            {
                Instance = new TIdECHOServer.MetaTIdECHOServer();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdECHOServer).TypeHandle);
            }

            /// <summary>
            /// Unowned echo server.
            /// </summary>
            public override object __n44d8890f883820620ec58307()
            {
                object Result;
                Result = new TIdECHOServer();
                return Result;
            }

            /// <summary>
            /// Echo server owned by AOwner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object Result;
                Result = new TIdECHOServer(AOwner);
                return Result;
            }


        }

    }


}
