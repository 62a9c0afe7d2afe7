/*
 * Gives TAuditAccumulationMet the usual lifetime and class-introspection members by forwarding
 * each call to TObjectHelper. Instance members pass this. The class-level members are static and
 * take a TAuditAccumulationMet.MetClassHandle as Self, so they act on a class handle rather than
 * an instance. Nothing is stored here; results and behaviour, including repeated Free calls, come
 * from TObjectHelper.
 */
using System;
using Elrevia.Delphi;
using System.Runtime.InteropServices;

namespace AuditAccumulationMetUnit
{
    [TUnitName("AuditAccumulationMetUnit")]
    public partial class TAuditAccumulationMet
    {
        public void Free() => TObjectHelper.Free(this);
        [return: TAliasType(typeof(ObjectClassRef))]
        public ObjectClassRef ClassType() => TObjectHelper.ClassType(this);
        [TMethod(4u)]
        public static string ClassName(TAuditAccumulationMet.MetClassHandle Self) => TObjectHelper.ClassName(Self);
        [TMethod(4u)]
        public static bool ClassNameIs(TAuditAccumulationMet.MetClassHandle Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);
        [TMethod(4u)]
        [return: TAliasType(typeof(ObjectClassRef))]
        public static ObjectClassRef ClassParent(TAuditAccumulationMet.MetClassHandle Self) => TObjectHelper.ClassParent(Self);
        [TMethod(4u)]
        public static Type ClassInfo(TAuditAccumulationMet.MetClassHandle Self) => TObjectHelper.ClassInfo(Self);
        [TMethod(4u)]
        public static bool InheritsFrom(TAuditAccumulationMet.MetClassHandle Self, ObjectClassRef AClass) => TObjectHelper.InheritsFrom(Self, AClass);
        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TAuditAccumulationMet.MetClassHandle Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);
        [TMethod(4u)]
        public static string MethodName(TAuditAccumulationMet.MetClassHandle Self, System.Reflection.MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
        /// <summary>
        /// Looks up a field by name on this instance. The result comes back typed as object, so
        /// callers cast it to the field's type.
        /// </summary>
        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);
        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
    }
}
