/*
 * Defines the class reference for TIdOTPCalculator, which has no base class besides object. For
 * that reason no FClassParent is set, and Create is declared virtual instead of overriding
 * anything. The static constructor builds the single Instance and then runs TIdOTPCalculator's
 * static constructor.
 */
using System;

namespace IdOTPCalculator
{
    using Elrevia.Delphi;
    using IdGlobal;
    using IdGlobalCoreTurbo;
    using IdHash;
    using IdHashMessageDigest;
    using IdHashSHA1;
    using IdResourceStrings;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitNameAttribute("IdOTPCalculator")]
    public partial class TIdOTPCalculator
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdOTPCalculator : Elrevia.Delphi.ObjectClassRef
        {

            public MetaTIdOTPCalculator()
            {
                FInstanceTypeHandle = typeof(TIdOTPCalculator).TypeHandle;
            }

            static MetaTIdOTPCalculator()
            {
                Instance = new TIdOTPCalculator.MetaTIdOTPCalculator();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdOTPCalculator).TypeHandle);
            }

            public virtual object Create()
            {
                object Result;
                Result = new TIdOTPCalculator();
                return Result;
            }


        }

    }


}
