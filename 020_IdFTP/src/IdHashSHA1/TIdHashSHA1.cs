/*
 * Holds the class reference for TIdHashSHA1, a subclass of TIdHash160. Its static constructor
 * builds the one Instance. Its single Create override builds a TIdHashSHA1, so code holding a
 * MetaTIdHash160 that points here gets this hash class.
 */
using System;

namespace IdHashSHA1
{
    using Elrevia.Delphi;
    using IdHash;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitNameAttribute("IdHashSHA1")]
    public partial class TIdHashSHA1 : IdHash.TIdHash160
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdHashSHA1 : IdHash.TIdHash160.MetaTIdHash160
        {

            public MetaTIdHashSHA1()
            {
                FInstanceTypeHandle = typeof(TIdHashSHA1).TypeHandle;
                FClassParent = IdHash.TIdHash160.MetaTIdHash160.Instance;
            }

            static MetaTIdHashSHA1()
            {
                Instance = new TIdHashSHA1.MetaTIdHashSHA1();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdHashSHA1).TypeHandle);
            }

            public override object Create()
            {
                object Result;
                Result = new TIdHashSHA1();
                return Result;
            }


        }

    }


}
