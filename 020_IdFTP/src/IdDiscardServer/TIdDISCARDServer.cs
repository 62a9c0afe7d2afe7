/*
 * Provides the class reference for TIdDISCARDServer, a TCP server. The static constructor creates
 * the single Instance, which records the server's type handle and the TCP server metaclass as
 * parent. The Create overrides return a new TIdDISCARDServer as object.
 */
using System;
using System.ComponentModel;

namespace IdDiscardServer
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using IdGlobal;
    using IdGlobalCoreTurbo;
    using IdResourceStringsCore;
    using IdSocketHandle;
    using IdTCPServer;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitNameAttribute("IdDiscardServer")]
    public partial class TIdDISCARDServer : IdTCPServer.TIdTCPServer
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdDISCARDServer : IdTCPServer.TIdTCPServer.MetaTIdTCPServer
        {

            public MetaTIdDISCARDServer()
            {
                FInstanceTypeHandle = typeof(TIdDISCARDServer).TypeHandle;
                FClassParent = IdTCPServer.TIdTCPServer.MetaTIdTCPServer.Instance;
            }

            static MetaTIdDISCARDServer()
            {
                Instance = new TIdDISCARDServer.MetaTIdDISCARDServer();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdDISCARDServer).TypeHandle);
            }

            /// <summary>
            /// For example, after IdTCPServer.TIdTCPServer.MetaTIdTCPServer m =
            /// TIdDISCARDServer.MetaTIdDISCARDServer.Instance, m.Create() returns a
            /// TIdDISCARDServer through this override.
            /// </summary>
            public override object Create()
            {
                object Result;
                Result = new TIdDISCARDServer();
                return Result;
            }

            public override object Create(System.ComponentModel.Component AOwner)
            {
                object Result;
                Result = new TIdDISCARDServer(AOwner);
                return Result;
            }


        }

    }


}
