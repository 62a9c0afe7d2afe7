/*
 * Provides the class reference for TIdDateTimeStamp, a base component that is also IDisposable.
 * The static constructor builds the single Instance and then runs TIdDateTimeStamp's own static
 * constructor. Both Create overrides construct a TIdDateTimeStamp, with or without an owner, and
 * return it as object.
 */
using System;
using System.ComponentModel;

namespace IdDateTimeStamp
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using IdBaseComponent;
    using IdComponent;
    using IdGlobal;
    using IdGlobalCoreTurbo;
    using IdResourceStringsCore;
    using IdTCPClient;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitNameAttribute("IdDateTimeStamp")]
    public partial class TIdDateTimeStamp : IdBaseComponent.TIdBaseComponent, System.IDisposable
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdDateTimeStamp : IdBaseComponent.TIdBaseComponent.MetaTIdBaseComponent
        {

            public MetaTIdDateTimeStamp()
            {
                FInstanceTypeHandle = typeof(TIdDateTimeStamp).TypeHandle;
                // The parent is the base component metaclass, which keeps the FClassParent chain
                // in step with the class's inheritance.
                FClassParent = IdBaseComponent.TIdBaseComponent.MetaTIdBaseComponent.Instance;
            }

            static MetaTIdDateTimeStamp()
            {
                Instance = new TIdDateTimeStamp.MetaTIdDateTimeStamp();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdDateTimeStamp).TypeHandle);
            }

            public override object Create()
            {
                object Result;
                Result = new TIdDateTimeStamp();
                return Result;
            }

            /// <summary>
            /// AOwner goes unchanged to the TIdDateTimeStamp constructor.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object Result;
                Result = new TIdDateTimeStamp(AOwner);
                return Result;
            }


        }

    }


}
