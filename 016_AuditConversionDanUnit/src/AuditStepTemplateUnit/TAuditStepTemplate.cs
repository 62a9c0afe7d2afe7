/*
 * Saves the audit step data of an audit storage unit as a template file, and passes the usual
 * object helpers on to TObjectHelper. SaveTemplate first asks TTemplateHandler for the template
 * metadata and target file name of the audit step template kind. Only when that succeeds does it
 * fetch the audit step stream, hand the stream and metadata to TTemplateHandler.SaveTemplate, and
 * free the stream again.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using DocumentGeneratorUnit;
using AuditPrint;
using VersionInfoUnit;

namespace AuditStepTemplateUnit
{
    [TUnitName("AuditStepTemplateUnit")]
    public partial class TAuditStepTemplate
    {
        #region Methods

        public static void SaveTemplate(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            // A direct cast: a storage unit of another type throws InvalidCastException here,
            // while null passes through as null and is caught by the check below.
            var auditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
            Elrevia.Vcl.TStream stream;
            TemplatesUnit.TTemplateMetaDataRec MetaData = new TemplatesUnit.TTemplateMetaDataRec();
            string FileName = null;
            // GetMetaData fills MetaData and FileName through ref; when it returns false, no
            // stream is fetched and nothing is saved.
            if (auditStorageUnit != null && TemplatesUnit.TTemplateHandler.GetMetaData(auditStorageUnit, TemplatesUnit.TTemplate.tpAuditStepTemplate, ref MetaData, ref FileName))
            {
                stream = MvAuditStepModelsUnit.TAuditStepHandler.GetAuditStepStream(auditStorageUnit);
                // The try/finally frees the stream even when SaveTemplate throws, and the
                // exception still reaches the caller.
                try
                {
                    TemplatesUnit.TTemplateHandler.SaveTemplate(FileName, MetaData, stream);
                }
                finally
                {
                    stream.Free();
                };
            }
        }
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
        public ObjectClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        public static string ClassName(TAuditStepTemplate.AuditStepTemplateSelfType Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        public static bool ClassNameIs(TAuditStepTemplate.AuditStepTemplateSelfType Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
        public static ObjectClassRef ClassParent(TAuditStepTemplate.AuditStepTemplateSelfType Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        public static Type ClassInfo(TAuditStepTemplate.AuditStepTemplateSelfType Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        public static bool InheritsFrom(TAuditStepTemplate.AuditStepTemplateSelfType Self, ObjectClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        public static MemberInfo MethodAddress(TAuditStepTemplate.AuditStepTemplateSelfType Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        public static String MethodName(TAuditStepTemplate.AuditStepTemplateSelfType Self, MemberInfo ACode)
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

        #endregion Methods

    };
}
