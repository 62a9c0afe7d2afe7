/*
 * Provides the metaclass for TIdZLibCompressorBase, a base component. The static constructor
 * creates the one Instance, which records the compressor's type handle and the base component
 * metaclass as parent. Both Create overrides build a TIdZLibCompressorBase, with or without an
 * owner.
 */
using System;
using System.ComponentModel;

namespace IdZLibCompressorBase
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using IdBaseComponent;
    using IdCompressorZLibEx;
    using IdCustomHTTPServer;
    using IdException;
    using IdResourceStringsProtocols;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitNameAttribute("IdZLibCompressorBase")]
    public partial class TIdZLibCompressorBase : IdBaseComponent.TIdBaseComponent
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdZLibCompressorBase : IdBaseComponent.TIdBaseComponent.MetaTIdBaseComponent
        {

            public MetaTIdZLibCompressorBase()
            {
                FInstanceTypeHandle = typeof(TIdZLibCompressorBase).TypeHandle;
                FClassParent = IdBaseComponent.TIdBaseComponent.MetaTIdBaseComponent.Instance;
            }

            static MetaTIdZLibCompressorBase()
            {
                Instance = new TIdZLibCompressorBase.MetaTIdZLibCompressorBase();
                // Called after Instance is assigned, so any class-level setup in
                // TIdZLibCompressorBase that reads this metaclass finds it ready.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdZLibCompressorBase).TypeHandle);
            }

            /// <summary>
            /// Because this overrides the base component metaclass's Create, a MetaTIdBaseComponent
            /// reference that points here creates a TIdZLibCompressorBase.
            /// </summary>
            public override object Create()
            {
                object Result;
                Result = new TIdZLibCompressorBase();
                return Result;
            }

            public override object Create(System.ComponentModel.Component AOwner)
            {
                object Result;
                Result = new TIdZLibCompressorBase(AOwner);
                return Result;
            }


        }

    }


}
