/*
 * Provides the metaclass for TIdEcho, a custom TCP client. The static constructor builds the
 * single Instance and triggers TIdEcho's static constructor. The overridden Create forms construct
 * a TIdEcho, with or without an owner.
 */
using System;
using System.ComponentModel;

namespace IdEcho
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using IdGlobal;
    using IdGlobalCoreTurbo;
    using IdResourceStringsCore;
    using IdTCPClient;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitNameAttribute("IdEcho")]
    public partial class TIdEcho : IdTCPClient.TIdTCPClientCustom
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdEcho : IdTCPClient.TIdTCPClientCustom.MetaTIdTCPClientCustom
        {

            public MetaTIdEcho()
            {
                // The stored type handle identifies TIdEcho as the class this metaclass stands
                // for.
                FInstanceTypeHandle = typeof(TIdEcho).TypeHandle;
                FClassParent = IdTCPClient.TIdTCPClientCustom.MetaTIdTCPClientCustom.Instance;
            }

            static MetaTIdEcho()
            {
                Instance = new TIdEcho.MetaTIdEcho();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdEcho).TypeHandle);
            }

            public override object Create()
            {
                object Result;
                Result = new TIdEcho();
                return Result;
            }

            public override object Create(System.ComponentModel.Component AOwner)
            {
                object Result;
                Result = new TIdEcho(AOwner);
                return Result;
            }


        }

    }


}
