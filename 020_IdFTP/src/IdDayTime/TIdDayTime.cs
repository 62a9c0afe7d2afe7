/*
 * Provides the class reference for TIdDayTime, a custom TCP client. Its static constructor creates
 * the single Instance. The instance constructor records TIdDayTime's type handle and the TCP
 * client metaclass as parent, and two Create overrides return a new TIdDayTime with or without an
 * owner.
 */
using System;
using System.ComponentModel;

namespace IdDayTime
{
    using Elrevia.Delphi;
    using IdGlobal;
    using IdGlobalCoreTurbo;
    using IdResourceStringsCore;
    using IdTCPClient;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitNameAttribute("IdDayTime")]
    public partial class TIdDayTime : IdTCPClient.TIdTCPClientCustom
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdDayTime : IdTCPClient.TIdTCPClientCustom.MetaTIdTCPClientCustom
        {

            public MetaTIdDayTime()
            {
                FInstanceTypeHandle = typeof(TIdDayTime).TypeHandle;
                FClassParent = IdTCPClient.TIdTCPClientCustom.MetaTIdTCPClientCustom.Instance;
            }

            static MetaTIdDayTime()
            {
                Instance = new TIdDayTime.MetaTIdDayTime();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdDayTime).TypeHandle);
            }

            /// <summary>
            /// Because this overrides the TCP client metaclass's Create, a MetaTIdTCPClientCustom
            /// reference set to this Instance produces a TIdDayTime.
            /// </summary>
            public override object Create()
            {
                object Result;
                Result = new TIdDayTime();
                return Result;
            }

            public override object Create(System.ComponentModel.Component AOwner)
            {
                object Result;
                Result = new TIdDayTime(AOwner);
                return Result;
            }


        }

    }


}
