/*
 * Defines the abstract base for language-specific checklist answer logic. Each subclass supplies a
 * language code and a row-locking rule for the information-system checklist. The remaining members
 * pass straight through to TObjectHelper for class-reference style queries. Callers create a
 * subclass, call IsDisabledRow, and release it with Free.
 */
namespace CheckListAnswer_InfoSystBaseUnit
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Reflection;
    using Elrevia.Delphi;
    using BaseAppStorageUnit;

    #region Classes

    [TUnitName("CheckListAnswer_InfoSystBaseUnit")]
    public abstract partial class TChLiAnswer_InfoSysBase
    {
        /// <summary>
        /// Returns the subclass's language code; the LocalLanguage property reads its value from
        /// here.
        /// </summary>
        protected internal abstract string GetLocalLanguage();
        /// <summary>
        /// Decides whether checklist row ARow is disabled. Through the ref parameters it also
        /// passes back the answer text to show and an index naming which answer combination was
        /// matched.
        /// </summary>
        public abstract bool IsDisabledRow(TBaseAppStorageUnit AppStorageUnit, int ARow, ref string AnswerStr, ref int UpdateIndex);
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        public ObjectClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        /// <summary>
        /// These static helpers take a factory reference as Self rather than an instance, so they
        /// answer class-level questions without needing an object of this type.
        /// </summary>
        public static string ClassName(ChLiAnswerInfoSysBaseFactory Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        public static bool ClassNameIs(ChLiAnswerInfoSysBaseFactory Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        public static ObjectClassRef ClassParent(ChLiAnswerInfoSysBaseFactory Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        public static Type ClassInfo(ChLiAnswerInfoSysBaseFactory Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        public static bool InheritsFrom(ChLiAnswerInfoSysBaseFactory Self, ObjectClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        public static MemberInfo MethodAddress(ChLiAnswerInfoSysBaseFactory Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        public static string MethodName(ChLiAnswerInfoSysBaseFactory Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        public TChLiAnswer_InfoSysBase()
        {}
        static TChLiAnswer_InfoSysBase()
        {
            // Forces the unit-level class constructor to run before this type is first used, so
            // any unit initialisation it performs happens first.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CheckListAnswer_InfoSystBaseUnit.Units.CheckListAnswer_InfoSystBaseUnit).TypeHandle);
        }
        #region Properties
        [Browsable(false)]
        public string LocalLanguage
        {
            get
            {
                return GetLocalLanguage();
            }
        }
        #endregion
    }
    #endregion
}
