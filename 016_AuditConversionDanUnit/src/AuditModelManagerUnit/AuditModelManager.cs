/*
 * Provides the audit model manager through a creator interface and two storage read entries for
 * loading stored data. The creator hands out a fresh TAuditModelManager on each request through
 * IMEPModelManagerCreator. TAuditModelManagerReadEntry leaves reading entirely to the base class.
 * TMvXmlFormArchiveReadEntry instead passes the stream to the audit manager of the storage unit
 * whose Id comes from the info object.
 */
namespace AuditModelManagerUnit
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using AuditStorageUnit;
    using DataModelTypes;
    using CYVEVIAModelManagerFactoryUnit;
    using StorageTypes;
    using StorageXmlIndexUnit;

    internal partial class TAuditModelManagerCreator : IMEPModelManagerCreator
    {
        /// <summary>
        /// Returns a new instance on every call and keeps no reference to it, so each caller gets
        /// its own manager.
        /// </summary>
        internal IMEPModelManager CreateModelManager() => new TAuditModelManager();

        /// <summary>
        /// The explicit interface member forwards to the internal method, so callers through the
        /// interface and callers inside the assembly get the same result.
        /// </summary>
        IMEPModelManager IMEPModelManagerCreator.CreateModelManager()
        {
            return CreateModelManager();
        }

        public void Free() => TObjectHelper.Free(this);
        [return: TAliasType(typeof(ObjectClassRef))]
        public ObjectClassRef ClassType() => TObjectHelper.ClassType(this);
        [TMethod(4)] public static string ClassName(TAuditModelManagerCreator.MetaTAuditModelManagerCreator Self) => TObjectHelper.ClassName(Self);
        [TMethod(4)] public static bool ClassNameIs(TAuditModelManagerCreator.MetaTAuditModelManagerCreator Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);
        [TMethod(4)]
        [return: TAliasType(typeof(ObjectClassRef))]
        public static ObjectClassRef ClassParent(TAuditModelManagerCreator.MetaTAuditModelManagerCreator Self) => TObjectHelper.ClassParent(Self);
        [TMethod(4)] public static Type ClassInfo(TAuditModelManagerCreator.MetaTAuditModelManagerCreator Self) => TObjectHelper.ClassInfo(Self);
        [TMethod(4)] public static bool InheritsFrom(TAuditModelManagerCreator.MetaTAuditModelManagerCreator Self, ObjectClassRef AClass) => TObjectHelper.InheritsFrom(Self, AClass);
        [TMethod(4)] public static MemberInfo MethodAddress(TAuditModelManagerCreator.MetaTAuditModelManagerCreator Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);
        [TMethod(4)] public static string MethodName(TAuditModelManagerCreator.MetaTAuditModelManagerCreator Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);
        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
        static TAuditModelManagerCreator() { RuntimeHelpers.RunClassConstructor(typeof(AuditModelManagerUnit.Units.AuditModelManagerUnit).TypeHandle); }
    }

    internal class TAuditModelManagerReadEntry : TStorageReadEntry
    {
        /// <summary>
        /// Only delegates to the base implementation and adds no behaviour of its own.
        /// </summary>
        public override void ReadData(ref TStream aStream, [In] int aIndex, object aInfo) => base.ReadData(ref aStream, aIndex, aInfo);
        static TAuditModelManagerReadEntry() { RuntimeHelpers.RunClassConstructor(typeof(AuditModelManagerUnit.Units.AuditModelManagerUnit).TypeHandle); }
        public TAuditModelManagerReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData) : base(aIndexNode, MetaData)
        {
        }
    }

    internal class TMvXmlFormArchiveReadEntry : TStorageReadEntry
    {
        /// <summary>
        /// aInfo must be a TMEPStorageUnit, or the cast throws. Its Id must also be in AuditApp's
        /// AuditStorageUnitList, because the Find result is used directly. aIndex is not used here.
        /// </summary>
        public override void ReadData(ref TStream aStream, [In] int aIndex, object aInfo)
        {
            TAuditStorageUnit AuditStorageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.AuditStorageUnitList.Find(((CYVEVIAStorageUnitUnit.TMEPStorageUnit)aInfo).Id);
            // The stream is passed through unchanged, so the read position the caller left in it
            // is where loading starts.
            AuditStorageUnit.AuditManager.LoadModelToManager(aStream);
        }
        static TMvXmlFormArchiveReadEntry() { RuntimeHelpers.RunClassConstructor(typeof(AuditModelManagerUnit.Units.AuditModelManagerUnit).TypeHandle); }
        public TMvXmlFormArchiveReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData) : base(aIndexNode, MetaData)
        {
        }
    }
}
