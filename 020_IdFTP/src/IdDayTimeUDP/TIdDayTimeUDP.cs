/*
 * Gives TIdDayTimeUDP, a UDP client, its metaclass. The single Instance is made in the static
 * constructor and linked to the UDP client metaclass as parent. The Create overrides let code
 * holding that base metaclass construct a TIdDayTimeUDP instead.
 */
using System;
using System.ComponentModel;

namespace IdDayTimeUDP
{
    using Elrevia.Delphi;
    using IdGlobal;
    using IdGlobalCoreTurbo;
    using IdResourceStringsCore;
    using IdUDPClient;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitNameAttribute("IdDayTimeUDP")]
    public partial class TIdDayTimeUDP : IdUDPClient.TIdUDPClient
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdDayTimeUDP : IdUDPClient.TIdUDPClient.MetaTIdUDPClient
        {

            public MetaTIdDayTimeUDP()
            {
                FInstanceTypeHandle = typeof(TIdDayTimeUDP).TypeHandle;
                FClassParent = IdUDPClient.TIdUDPClient.MetaTIdUDPClient.Instance;
            }

            static MetaTIdDayTimeUDP()
            {
                Instance = new TIdDayTimeUDP.MetaTIdDayTimeUDP();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdDayTimeUDP).TypeHandle);
            }

            public override object Create()
            {
                object Result;
                Result = new TIdDayTimeUDP();
                return Result;
            }

            /// <summary>
            /// AOwner is handed unchanged to the TIdDayTimeUDP constructor. The result comes back
            /// as object, so callers cast it.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object Result;
                Result = new TIdDayTimeUDP(AOwner);
                return Result;
            }


        }

    }


}
