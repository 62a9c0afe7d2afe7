/*
 * Supplies the metaclass for TIdEchoUDP, a UDP client. Its static constructor creates the one
 * Instance, whose constructor records TIdEchoUDP's type handle and the UDP client metaclass as
 * parent. Two Create overrides build a TIdEchoUDP.
 */
using System;
using System.ComponentModel;

namespace IdEchoUDP
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using IdGlobal;
    using IdGlobalCoreTurbo;
    using IdResourceStringsCore;
    using IdSocketHandle;
    using IdUDPClient;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitNameAttribute("IdEchoUDP")]
    public partial class TIdEchoUDP : IdUDPClient.TIdUDPClient
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdEchoUDP : IdUDPClient.TIdUDPClient.MetaTIdUDPClient
        {

            public MetaTIdEchoUDP()
            {
                FInstanceTypeHandle = typeof(TIdEchoUDP).TypeHandle;
                FClassParent = IdUDPClient.TIdUDPClient.MetaTIdUDPClient.Instance;
            }

            static MetaTIdEchoUDP()
            {
                Instance = new TIdEchoUDP.MetaTIdEchoUDP();
                // Forcing TIdEchoUDP's static constructor here, after Instance is set, finishes
                // class-level setup before the metaclass is first used.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdEchoUDP).TypeHandle);
            }

            public override object Create()
            {
                object Result;
                Result = new TIdEchoUDP();
                return Result;
            }

            public override object Create(System.ComponentModel.Component AOwner)
            {
                object Result;
                Result = new TIdEchoUDP(AOwner);
                return Result;
            }


        }

    }


}
