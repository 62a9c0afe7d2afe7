/*
 * Supplies the metaclass for TIdDayTimeUDPServer, a UDP server. One shared Instance is built in
 * the static constructor, after which the server class's own static constructor is forced to run.
 * Two Create overrides build the server, with or without an owning component.
 */
using System;
using System.ComponentModel;

namespace IdDayTimeUDPServer
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using IdGlobal;
    using IdGlobalCoreTurbo;
    using IdResourceStringsCore;
    using IdSocketHandle;
    using IdUDPServer;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitNameAttribute("IdDayTimeUDPServer")]
    public partial class TIdDayTimeUDPServer : IdUDPServer.TIdUDPServer
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdDayTimeUDPServer : IdUDPServer.TIdUDPServer.MetaTIdUDPServer
        {

            public MetaTIdDayTimeUDPServer()
            {
                FInstanceTypeHandle = typeof(TIdDayTimeUDPServer).TypeHandle;
                // Linking to the UDP server metaclass's Instance makes this metaclass the child of
                // that one in the FClassParent chain.
                FClassParent = IdUDPServer.TIdUDPServer.MetaTIdUDPServer.Instance;
            }

            static MetaTIdDayTimeUDPServer()
            {
                Instance = new TIdDayTimeUDPServer.MetaTIdDayTimeUDPServer();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdDayTimeUDPServer).TypeHandle);
            }

            public override object Create()
            {
                object Result;
                Result = new TIdDayTimeUDPServer();
                return Result;
            }

            public override object Create(System.ComponentModel.Component AOwner)
            {
                object Result;
                Result = new TIdDayTimeUDPServer(AOwner);
                return Result;
            }


        }

    }


}
