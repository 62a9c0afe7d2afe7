/*
 * Forwards the standard lifetime and class-introspection members of TAuditMisc to TObjectHelper.
 * Instance members pass this, and static ones take a MiscClassHandle as Self. Two class-level
 * queries sit on top and ignore Self: ActiveMallType always yields ttARL_RS and IsArlActive always
 * yields true. Callers that branch on either one therefore take the same path on every call.
 */
using System;
using Elrevia.Delphi;
using System.Runtime.InteropServices;

namespace AuditMiscUnit
{
    [TUnitName("AuditMiscUnit")]
    public partial class TAuditMisc
    {
        public void Free() => TObjectHelper.Free(this);
        [return: TAliasType(typeof(ObjectClassRef))]
        public ObjectClassRef ClassType() => TObjectHelper.ClassType(this);
        [TMethod(4u)]
        public static string ClassName(TAuditMisc.MiscClassHandle Self) => TObjectHelper.ClassName(Self);
        [TMethod(4u)]
        public static bool ClassNameIs(TAuditMisc.MiscClassHandle Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);
        [TMethod(4u)]
        [return: TAliasType(typeof(ObjectClassRef))]
        public static ObjectClassRef ClassParent(TAuditMisc.MiscClassHandle Self) => TObjectHelper.ClassParent(Self);
        [TMethod(4u)]
        public static Type ClassInfo(TAuditMisc.MiscClassHandle Self) => TObjectHelper.ClassInfo(Self);
        [TMethod(4u)]
        public static bool InheritsFrom(TAuditMisc.MiscClassHandle Self, ObjectClassRef AClass) => TObjectHelper.InheritsFrom(Self, AClass);
        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TAuditMisc.MiscClassHandle Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);
        [TMethod(4u)]
        public static string MethodName(TAuditMisc.MiscClassHandle Self, System.Reflection.MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);
        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
        /// <summary>
        /// Self is accepted only to match the class-method shape. The result does not depend on
        /// which class handle is passed.
        /// </summary>
        [TMethod(4u)]
        public static ReSimpleTypesUnit.TTemplateType ActiveMallType(TAuditMisc.MiscClassHandle Self) => ReSimpleTypesUnit.TTemplateType.ttARL_RS;
        /// <summary>
        /// Constant true, so a caller's check on it never takes the inactive branch.
        /// </summary>
        [TMethod(4u)]
        public static bool IsArlActive(TAuditMisc.MiscClassHandle Self) => true;
    }
}
