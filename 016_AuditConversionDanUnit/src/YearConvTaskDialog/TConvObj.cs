/*
 * Holds one entry for the YearConvTaskDialog unit as plain public fields: a TConvType value, a
 * label, a help text and a checked flag. The remaining members give the class the Delphi object
 * surface, such as Free, ClassType, ClassName, InheritsFrom and MethodAddress. Each one only
 * forwards to the matching TObjectHelper call, passing either this instance or the ConvObjClassRef
 * class reference.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using YearConvTaskDialog.Units;

namespace YearConvTaskDialog
{
    [Elrevia.Delphi.TUnitName("YearConvTaskDialog")]
    public partial class TConvObj
    {
        /// <summary>
        /// ConvLabel, ConvHelpText and ConvChecked go with this type; no member here checks or
        /// changes any of them.
        /// </summary>
        public OptionsUnit.TConvType ConvType;
        public string ConvLabel;
        public string ConvHelpText;
        public bool ConvChecked;
        
        /// <summary>
        /// Instances are released by calling Free, which hands this object to TObjectHelper.Free.
        /// </summary>
        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
        public Elrevia.Delphi.ObjectClassRef ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Static members take the class reference as Self, so they can be called without an
        /// instance.
        /// </summary>
        [Elrevia.Delphi.TMethod(4u)]
        public static string ClassName(ConvObjClassRef Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethod(4u)]
        public static bool ClassNameIs
        (
        ConvObjClassRef Self, 
        [In] string Name
        )
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethod(4u)]
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
        public static Elrevia.Delphi.ObjectClassRef ClassParent
        (
        ConvObjClassRef Self
        )
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethod(4u)]
        public static Type ClassInfo(ConvObjClassRef Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethod(4u)]
        public static bool InheritsFrom
        (
        ConvObjClassRef Self, 
        Elrevia.Delphi.ObjectClassRef AClass
        )
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        /// <summary>
        /// Returns a reflection MemberInfo for the named method; MethodName maps such a value back
        /// to a name.
        /// </summary>
        [Elrevia.Delphi.TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress
        (
        ConvObjClassRef Self, 
        [In] string AName
        )
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethod(4u)]
        public static string MethodName
        (
        ConvObjClassRef Self, 
        System.Reflection.MemberInfo ACode
        )
        {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// Looks up a field by name on this instance through TObjectHelper and returns it as
        /// object.
        /// </summary>
        public object FieldAddress
        (
        [In] string AName
        )
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Message is passed by reference, so TObjectHelper.Dispatch can hand a changed value back
        /// to the caller.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Runs the YearConvTaskDialog unit's static constructor before this class is used.
        /// </summary>
        static TConvObj()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
              typeof(YearConvTaskDialog.Units.YearConvTaskDialog).TypeHandle);
        }
        
        /// <summary>
        /// Fields keep their defaults: null strings and a false ConvChecked.
        /// </summary>
        public TConvObj()
        {
        }
    }
}
