/*
 * Declares the class reference for TIdEchoUDPServer, a UDP server. The static constructor builds
 * the shared Instance, which links to the UDP server metaclass. Both Create overrides produce a
 * TIdEchoUDPServer, typed as object.
 */
using System;
using System.ComponentModel;

namespace IdEchoUDPServer
{
    using Elrevia.Delphi;
    using IdGlobal;
    using IdGlobalCoreTurbo;
    using IdResourceStringsCore;
    using IdSocketHandle;
    using IdUDPServer;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitNameAttribute("IdEchoUDPServer")]
    public partial class TIdEchoUDPServer : IdUDPServer.TIdUDPServer
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdEchoUDPServer : IdUDPServer.TIdUDPServer.MetaTIdUDPServer
        {

            public MetaTIdEchoUDPServer()
            {
                FInstanceTypeHandle = typeof(TIdEchoUDPServer).TypeHandle;
                FClassParent = IdUDPServer.TIdUDPServer.MetaTIdUDPServer.Instance;
            }

            static MetaTIdEchoUDPServer()
            {
                Instance = new TIdEchoUDPServer.MetaTIdEchoUDPServer();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdEchoUDPServer).TypeHandle);
            }

            /// <summary>
            /// For example, a MetaTIdUDPServer variable holding
            /// TIdEchoUDPServer.MetaTIdEchoUDPServer.Instance returns a TIdEchoUDPServer from
            /// Create() through this override.
            /// </summary>
            public override object Create()
            {
                object Result;
                Result = new TIdEchoUDPServer();
                return Result;
            }

            public override object Create(System.ComponentModel.Component AOwner)
            {
                object Result;
                Result = new TIdEchoUDPServer(AOwner);
                return Result;
            }


        }

    }


}
