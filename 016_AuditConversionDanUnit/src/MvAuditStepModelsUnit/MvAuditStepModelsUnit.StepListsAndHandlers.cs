/*
 * Groups the audit steps of one post by post type, and adds per-language process lists and
 * audit-step structures to an audit storage. TSortedStepsList first creates one empty bucket per
 * post type from the year-1 post type model. It then walks the step models under the post for the
 * requested year and files each step into every bucket whose post type appears among that step's
 * post-type references. TAuditStepWithProcessHandler and TAuditStepStructureHandler each look up
 * the audit step template and, only if it exists, branch on a three-letter language code to a
 * per-language builder.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using MvModelUnit;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MvAuditStepModelsUnit
{
    [TUnitName("MvAuditStepModelsUnit")]
    public class TSortedStepsList
    {
        /// <summary>
        /// Buckets exist before any step is distributed, so a step whose references match no bucket
        /// is silently dropped by Add. For example, with post types A and B, step S1 referencing A
        /// and S2 referencing A and B, bucket A ends as [S1, S2] and B as [S2]. If no step list
        /// model is found, every bucket stays empty but still counts.
        /// </summary>
        public TSortedStepsList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post, int YearIndex = 1)
        {
            TObjectList StepList;
            TStepMd StepMd = default;
            int PostTypeIndex, StepIndex;
            FList = new TObjectList();
            FillPostTypeLists(AppStorageUnit, Post);
            StepIndex = 0;
            PostTypeIndex = 0;
            ModelNode stepModel = TAuditStepHandler.FindAuditStepListModelUnderPost(AppStorageUnit, Post, YearIndex);
            if (stepModel is not null)
            {
                PostTypeIndex = 0;
                for (StepIndex = PostTypeIndex; StepIndex <= stepModel.ModelCount() - 1; ++StepIndex)
                {
                    StepMd = (TStepMd)stepModel.GetModel(StepIndex);
                    // The per-step reference list is released in the finally block once its items
                    // have been handed to Add, even if Add throws.
                    StepList = TAuditStepHandler.FindPostTypeRefsModelList(AppStorageUnit, Post, StepMd.PostTypeRefs, YearIndex);
                    try
                    {
                        if (StepList.Count > 0)
                        {
                            PostTypeIndex = 0;
                            for (int stop = StepList.Count - 1, index = PostTypeIndex; index <= stop; ++index)
                            {
                                Add(StepList.get_Items(index) as TShortStrMd, StepMd);
                            }
                        }
                    }
                    finally
                    {
                        StepList.Free();
                    }
                }
            }
        }

        /// <summary>
        /// Always reads year index 1, whatever YearIndex the constructor received. Bucket order
        /// follows the order of the post type model.
        /// </summary>
        private void FillPostTypeLists(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post)
        {
            ModelNode PostTypeModel = TAuditStepHandler.FindPostTypeModel(AppStorageUnit, Post, 1);
            for (int stop = PostTypeModel.ModelCount() - 1, i = 0; i <= stop; ++i)
            {
                FList.Add(new TStepListUnderPostType((TShortStrMd)PostTypeModel.GetModel(i)));
            }
        }

        /// <summary>
        /// Matching uses Equals, so unless TShortStrMd overrides it, only the same instance
        /// matches. A step is added to each matching bucket, not just the first, and nothing
        /// happens when none match.
        /// </summary>
        public void Add(TShortStrMd PostTypeItem, TStepMd StepMd)
        {
            int Index = 0;
            for (int stop = FList.Count - 1, i = Index; i <= stop; ++i)
            {
                if (Equals(this[i].PostTypeItem, PostTypeItem))
                    this[i].Add(StepMd);
            }
        }

        /// <summary>
        /// The as-cast yields null if the stored object is not a TStepListUnderPostType.
        /// </summary>
        internal TStepListUnderPostType GetItem(int I) => FList.get_Items(I) as TStepListUnderPostType;

        internal int GetCount() => FList.Count;

        internal TObjectList FList;

        [IndexerName("Items")]
        [Browsable(false)]
        public TStepListUnderPostType this[int I] => GetItem(I);

        [Browsable(false)]
        public int Count => GetCount();
    }

    [TUnitName("MvAuditStepModelsUnit")]
    public class TStepListUnderPostType
    {
        internal TShortStrMd FPostTypeItem;

        internal TObjectList FList;

        internal TStepMd GetItem(int I) => FList.get_Items(I) as TStepMd;

        internal int GetCount() => FList.Count;

        public void Add(TStepMd StepMd) => FList.Add(StepMd);

        public TStepListUnderPostType(TShortStrMd PostTypeItem)
        {
            FList = new TObjectList();
            // The same step can sit in several buckets, so the list holds references only and must
            // not free the steps it contains.
            FList.OwnsObjects = false;
            FPostTypeItem = PostTypeItem;
        }

        [IndexerName("Items")]
        [Browsable(false)]
        public TStepMd this[int I] => GetItem(I);

        [Browsable(false)]
        public int Count => GetCount();

        [Browsable(false)]
        public TShortStrMd PostTypeItem => FPostTypeItem;
    }
}

namespace CnvToIncludeProcessUnit
{
    [TUnitName("CnvToIncludeProcessUnit")]
    public partial class TAuditStepWithProcessHandler
    {
        [TMethod(4u)]
        public static void AddProcessStructure(ProcessHandlerRef Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            // Throws InvalidCastException if the storage is not a TAuditStorageUnit.
            AuditStorageUnit.TAuditStorageUnit AuditStorage = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
            ModelNode AuditModel = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepTemplate(AuditStorage);
            if (AuditModel is not null)
            {
                // Processes are only added when this node is created here. An existing
                // "audit-process-list" is left unchanged, so repeated calls do not duplicate its
                // contents.
                ModelNode AuditProcessList = AuditModel.FindModel("audit-process-list", false);
                if (AuditProcessList is null)
                {
                    AuditProcessList = AuditModel.AddModel(new ModelNode("audit-process-list"), true);
                    AddLanguageDependentProcesses(Self, AuditStorage.LocalLanguage, AuditProcessList);
                }
            }
        }

        [TMethod(4u)]
        public static void AddLanguageDependentProcesses(ProcessHandlerRef Self, string LangStr, ModelNode AuditProcessList)
        {
            // Codes compare case-insensitively, so "SVE" selects the same branch as "sve". An
            // unmatched code shows a message and leaves the freshly created list empty.
            if (SysUtils.AnsiSameText(LangStr, "sve"))
                AddSweProcesses(Self, AuditProcessList);
            else
            if (SysUtils.AnsiSameText(LangStr, "nor"))
                AddNorProcesses(Self, AuditProcessList);
            else
            if (SysUtils.AnsiSameText(LangStr, "dan"))
                AddDanProcesses(Self, AuditProcessList);
            else
            if (SysUtils.AnsiSameText(LangStr, "enu"))
                AddEnuProcesses(Self, AuditProcessList);
            else
                Dialogs.ShowMessage("There is no processes implemented for this language in TAuditStepWithProcessHandler");
        }

        [TMethod(4u)]
        internal static void AddSweProcesses(ProcessHandlerRef Self, ModelNode AuditProcessList) => CnvToIncludeProcessSweUnit.Units.CnvToIncludeProcessSweUnit.SweProcesses(AuditProcessList);

        [TMethod(4u)]
        internal static void AddNorProcesses(ProcessHandlerRef Self, ModelNode AuditProcessList) => CnvToIncludeProcessNorUnit.Units.CnvToIncludeProcessNorUnit.NorProcesses(AuditProcessList);

        [TMethod(4u)]
        internal static void AddDanProcesses(ProcessHandlerRef Self, ModelNode AuditProcessList) => CnvToIncludeProcessNorUnit.Units.CnvToIncludeProcessNorUnit.NorProcesses(AuditProcessList);

        [TMethod(4u)]
        internal static void AddEnuProcesses(ProcessHandlerRef Self, ModelNode AuditProcessList) => CnvToIncludeProcessEnuUnit.Units.CnvToIncludeProcessEnuUnit.EnuProcesses(AuditProcessList);
    }
}

namespace AuditStepStructureBaseUnit
{
    [TUnitName("AuditStepStructureBaseUnit")]
    public partial class TAuditStepStructureHandler
    {
        [TMethod(4u)]
        public static void AddAuditStepStructure(StructureHandlerRef Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            // The cast throws InvalidCastException for storage of any other type. The template
            // lookup is only a presence check; its result is not passed on.
            AuditStorageUnit.TAuditStorageUnit AuditStorage = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
            ModelNode AuditModel = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepTemplate(AppStorageUnit);
            // The language here is read from the storage's AuditManager, not from the storage's
            // own LocalLanguage as in AddProcessStructure.
            if (AuditModel is not null)
                AddLanguageDependentAuditStepStructure(Self, AuditStorage.AuditManager.LocalLanguage, AuditStorage);
        }

        [TMethod(4u)]
        public static void AddLanguageDependentAuditStepStructure(StructureHandlerRef Self, string LangStr, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            // Unlike the process branch, an unmatched language code does nothing and shows no
            // message.
            if (SysUtils.AnsiSameText(LangStr, "sve"))
                AddSweAuditStepStructure(Self, AppStorageUnit);
            else
            if (SysUtils.AnsiSameText(LangStr, "nor"))
                AddNorAuditStepStructure(Self, AppStorageUnit);
            else
            if (SysUtils.AnsiSameText(LangStr, "dan"))
                AddDanAuditStepStructure(Self, AppStorageUnit);
            else
            if (SysUtils.AnsiSameText(LangStr, "enu"))
                AddEnuAuditStepStructure(Self, AppStorageUnit);
        }

        [TMethod(4u)]
        internal static void AddSweAuditStepStructure(StructureHandlerRef Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) => MvAuditStep_Swe_Unit.Units.MvAuditStep_Swe_Unit.AddSwePosts(AppStorageUnit);

        /// <summary>
        /// The Norwegian builder gets the fixed arguments "all" and false; the other builders take
        /// only the storage.
        /// </summary>
        [TMethod(4u)]
        internal static void AddNorAuditStepStructure(StructureHandlerRef Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) => MvAuditStep_NO_Unit.Units.MvAuditStep_NO_Unit.AddNorwayPosts(AppStorageUnit, "all", false);

        [TMethod(4u)]
        internal static void AddDanAuditStepStructure(StructureHandlerRef Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
        }

        [TMethod(4u)]
        internal static void AddEnuAuditStepStructure(StructureHandlerRef Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) => MvAuditStep_Enu_Unit.Units.MvAuditStep_Enu_Unit.AddEnuPosts(AppStorageUnit);
    }
}
