/*
 * Declares the metaclass for TIdDiscardUDPServer, a UDP server. Its single Instance stores the
 * server's type handle and links to the UDP server metaclass. The two Create overrides construct
 * the server with or without an owner component.
 */
using System;
using System.ComponentModel;

namespace IdDiscardUDPServer
{
    using Elrevia.Delphi;
    using IdGlobal;
    using IdGlobalCoreTurbo;
    using IdResourceStringsCore;
    using IdSocketHandle;
    using IdUDPServer;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitNameAttribute("IdDiscardUDPServer")]
    public partial class TIdDiscardUDPServer : IdUDPServer.TIdUDPServer
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdDiscardUDPServer : IdUDPServer.TIdUDPServer.MetaTIdUDPServer
        {

            public MetaTIdDiscardUDPServer()
            {
                FInstanceTypeHandle = typeof(TIdDiscardUDPServer).TypeHandle;
                FClassParent = IdUDPServer.TIdUDPServer.MetaTIdUDPServer.Instance;
            }

            /// <summary>
            /// Runs at most once, and always before any other member of this metaclass is used. It
            /// assigns Instance first and only then starts TIdDiscardUDPServer's static setup.
            /// </summary>
            static MetaTIdDiscardUDPServer()
            {
                Instance = new TIdDiscardUDPServer.MetaTIdDiscardUDPServer();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdDiscardUDPServer).TypeHandle);
            }

            public override object Create()
            {
                object Result;
                Result = new TIdDiscardUDPServer();
                return Result;
            }

            public override object Create(System.ComponentModel.Component AOwner)
            {
                object Result;
                Result = new TIdDiscardUDPServer(AOwner);
                return Result;
            }


        }

    }


}
