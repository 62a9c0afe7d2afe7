/*
 * Exposes static entry points that resolve an IConvertMdbToSQLite implementation from the
 * TDelphiUnity singleton container and forward the call to it, returning its boolean result
 * unchanged. The remaining members reproduce the Delphi TObject surface by delegating each call to
 * TObjectHelper, passing either the instance or the class reference Self. The static constructor
 * forces the unit's class constructor to run first, so unit-level initialization is complete
 * before any member here is used.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using DelphiUnityUnit;
namespace ConvertMdbToSQLiteUnit
{
    [TUnitName("ConvertMdbToSQLiteUnit")]
    public partial class TConvertMdbToSQLite
    {
        [TMethod(4)]
        public static bool ConvertSQLiteToMdb(ClassRef Self, string aFromDBFilename, string aToDBFilename, string aDBType)
        {
            // The implementation is resolved anew on every call rather than cached, so whatever
            // the container has registered at call time is used.
            IConvertMdbToSQLite @new =
                                    (IConvertMdbToSQLite)
                                    (TDelphiUnity.GetInstance().Resolve(typeof (IConvertMdbToSQLite)));
            return @new.ConvertSQLiteToMdb(aFromDBFilename, aToDBFilename, aDBType);
        }

        /// <summary>
        /// Same resolve-and-delegate pattern as ConvertSQLiteToMdb, but without a class reference
        /// parameter.
        /// </summary>
        public static bool GetConvertedMdb(string aIdentifier, string aToDBFilename)
        {
            IConvertMdbToSQLite @new =
                                    (IConvertMdbToSQLite)
                                    (TDelphiUnity.GetInstance().Resolve(typeof (IConvertMdbToSQLite)));
            return @new.GetConvertedMdb(aIdentifier, aToDBFilename);
        }

        /// <summary>
        /// These instance and class members add no logic of their own; any behaviour comes from
        /// TObjectHelper.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof (ObjectClassRef))]
        public ObjectClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(4)]
        public static string ClassName(ClassRef Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        public static bool ClassNameIs(ClassRef Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4)]
        [return: TAliasType(typeof (ObjectClassRef))]
        public static ObjectClassRef ClassParent(ClassRef Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4)]
        public static Type ClassInfo(ClassRef Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4)]
        public static bool InheritsFrom(ClassRef Self, ObjectClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4)]
        public static MemberInfo MethodAddress(ClassRef Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(ClassRef Self, MemberInfo ACode)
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

        static TConvertMdbToSQLite()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                typeof (ConvertMdbToSQLiteUnit.Units.ConvertMdbToSQLiteUnit).TypeHandle);
        }
    }
}
