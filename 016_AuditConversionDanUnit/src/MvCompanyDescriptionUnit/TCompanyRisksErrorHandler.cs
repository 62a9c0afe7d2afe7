/*
 * Checks the audit storage unit's company-description models for special risks and updates three
 * warning statuses in the error register. The first warning uses a special-risk flag taken from
 * the first year's models, combined with the audit-objective check. The three static checks read
 * the inherent-risk grid by column: one against audit objectives, one against account lines, and
 * one against audit steps. Each warning is looked up by a fixed GUID key. If a model or the grid
 * is missing, its flags stay false.
 */
namespace MvCompanyDescriptionUnit
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using BaseAppStorageUnit;
    using AuditStorageUnit;
    using ErrorRegistrationUnit;
    using MvAuditStepModelsUnit;
    using MvModelUnit;
    using NavigationViewTypesUnit;
    using RiskFrameUnit;

    internal partial class TCompanyRisksErrorHandler : IErrorSeeker
    {
        /// <summary>
        /// AppStorageUnit must be a TAuditStorageUnit when non-null, since it is cast without a
        /// check. A null argument skips everything, including the status updates.
        /// </summary>
        public void SeekErrors(TBaseAppStorageUnit AppStorageUnit, TTimePoint TimePoint)
        {
            int yearIndex, lastYearIndex;
            if (AppStorageUnit != null)
            {
                TAuditStorageUnit LAppStorageUnit = (TAuditStorageUnit)AppStorageUnit;
                bool hasSpecialRisk = false;
                bool NotConnectedRiskToAccountLine = false;
                bool NotConnectedRiskToAuditObjective = false;
                bool NotConnectedRiskToAction = false;

                ModelNode YearListMd = LAppStorageUnit.ModelManager.GetModelWithAddress("/root/years[1]/company-description");
                if (YearListMd != null)
                {
                    // The loop does not stop at the first hit, so every year model is passed to
                    // GetAllRisksCheckError. Any single true makes hasSpecialRisk true.
                    for (yearIndex = 0, lastYearIndex = YearListMd.ModelCount() - 1; yearIndex <= lastYearIndex; yearIndex++)
                    {
                        ModelNode YearMd = YearListMd.GetModel(yearIndex);
                        if (TRisk_Frame.GetAllRisksCheckError(YearMd))
                            hasSpecialRisk = true;
                    }

                    ModelNode InherentMd = LAppStorageUnit.ModelManager.GetModelWithAddress("/root/years[1]//company-description/inregularity-and-errors");
                    if (InherentMd != null)
                    {
                        TGridMd InherentGridMd = (TGridMd)InherentMd.GetModelWithAddress("inherentrisk-grid");
                        // The grid checks only run when the grid exists and has at least one row.
                        // Otherwise their three flags keep their false start value.
                        if (InherentGridMd != null && InherentGridMd.ModelCount() >= 1)
                        {
                            NotConnectedRiskToAuditObjective = CheckWhetherAllRiskIsConnectedToAuditionObjectives(InherentGridMd);
                            NotConnectedRiskToAccountLine = CheckWhetherAllRisksAreConnectedToAccountLines(InherentGridMd);
                            NotConnectedRiskToAction = CheckWhetherAllRiskIsConnectedToAction(InherentGridMd, LAppStorageUnit);
                        }
                    }
                }

                // All three updates run on every call with a non-null unit, so each warning
                // receives its current flag even when it is false. The first warning is raised by
                // either a special risk or a risk without an audit objective.
                TRegisterError.GetInstance().UpdateErrorStatus(LAppStorageUnit, "{79FE2BD9-05C1-4FAF-AE0B-A3675BD8F07D}", "company-description", hasSpecialRisk || NotConnectedRiskToAuditObjective, TValidationControlType.vcWarning, "Der er registeret en særskilt risiko som ikke er koblet til revisionsmål", "Vælg \"Opret dokument\" og rapporten \"Registrerede risikofaktorer\" for at se hvad der mangler", new TExecuteMvForm("company-description"));
                TRegisterError.GetInstance().UpdateErrorStatus(LAppStorageUnit, "{4EF44904-223D-4D05-A562-5270AEB34AC4}", "company-description", NotConnectedRiskToAccountLine, TValidationControlType.vcWarning, "Der er registeret en særskilt risiko som ikke er koblet til regnskabslinje", "Vælg \"Opret dokument\" og rapporten \"Registrerede risikofaktorer\" for at se hvad der mangler", new TExecuteMvForm("company-description"));
                TRegisterError.GetInstance().UpdateErrorStatus(LAppStorageUnit, "{EF6C752F-9B16-480A-9FC7-AB25E5A3C72E}", "company-description", NotConnectedRiskToAction, TValidationControlType.vcWarning, "Der er registreret særskilt risiko som ikke er koblet til en handling, der dækker den særskilte risiko.", "Der er registreret særskilt risiko som ikke er koblet til en handling, der dækker den særskilte risiko.", new TExecuteMvForm("company-description"));
            }
        }
        public void Free() => TObjectHelper.Free(this);
        [return: TAliasType(typeof(ObjectClassRef))]
        public ObjectClassRef ClassType() => TObjectHelper.ClassType(this);
        [TMethod(4)] public static string ClassName(TCompanyRisksErrorHandler.MetaTCompanyRisksErrorHandler Self) => TObjectHelper.ClassName(Self);
        [TMethod(4)] public static bool ClassNameIs(TCompanyRisksErrorHandler.MetaTCompanyRisksErrorHandler Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);
        [TMethod(4)]
        [return: TAliasType(typeof(ObjectClassRef))]
        public static ObjectClassRef ClassParent(TCompanyRisksErrorHandler.MetaTCompanyRisksErrorHandler Self) => TObjectHelper.ClassParent(Self);
        [TMethod(4)] public static Type ClassInfo(TCompanyRisksErrorHandler.MetaTCompanyRisksErrorHandler Self) => TObjectHelper.ClassInfo(Self);
        [TMethod(4)] public static bool InheritsFrom(TCompanyRisksErrorHandler.MetaTCompanyRisksErrorHandler Self, ObjectClassRef AClass) => TObjectHelper.InheritsFrom(Self, AClass);
        [TMethod(4)] public static MemberInfo MethodAddress(TCompanyRisksErrorHandler.MetaTCompanyRisksErrorHandler Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);
        [TMethod(4)] public static string MethodName(TCompanyRisksErrorHandler.MetaTCompanyRisksErrorHandler Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);
        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
        static TCompanyRisksErrorHandler() { RuntimeHelpers.RunClassConstructor(typeof(MvCompanyDescriptionUnit.Units.MvCompanyDescriptionUnit).TypeHandle); }
        /// <summary>
        /// Returns true if any row has a non-empty inherent-risk value and an empty account-claim
        /// value. For example, inherent values ["A","B"] with claim values ["x",""] give true
        /// because of row 1. Both columns must exist, since the FindModel results are cast and used
        /// unchecked.
        /// </summary>
        static bool CheckWhetherAllRiskIsConnectedToAuditionObjectives(TGridMd GridMd)
        {
            int rowIndex, lastRowIndex;
            TColMd InherentNot, AccountClaimConnection;
            bool result = false;

            InherentNot = (TColMd)GridMd.FindModel("inherentrisknot-str", false);
            AccountClaimConnection = (TColMd)GridMd.FindModel("accountclaimconnection-str", false);
            // If row 0 has no inherent-risk value, no rows are checked and the result is false.
            // The loop counts the account-claim column's rows, so the inherent column needs at
            // least that many rows.
            if (!string.IsNullOrEmpty(InherentNot.GetModel(0).ValueAsString()))
            {
                for (rowIndex = 0, lastRowIndex = AccountClaimConnection.RowCount() - 1; rowIndex <= lastRowIndex; rowIndex++)
                {
                    ModelNode connectionMd = AccountClaimConnection.GetModel(rowIndex);
                    if (!string.IsNullOrEmpty(InherentNot.GetModel(rowIndex).ValueAsString()) && string.IsNullOrEmpty(connectionMd.ValueAsString()))
                    {
                        result = true;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Same rule as the audit-objective check, but against the post-connection column. A row
        /// with an inherent-risk value and an empty post list makes the result true. Row 0 gates
        /// the check in the same way.
        /// </summary>
        static bool CheckWhetherAllRisksAreConnectedToAccountLines(TGridMd GridMd)
        {
            int rowIndex, lastRowIndex;
            TColMd InherentNot, PostConnection;
            bool result = false;

            InherentNot = (TColMd)GridMd.FindModel("inherentrisknot-str", false);
            PostConnection = (TColMd)GridMd.FindModel("postconnectionlist-str", false);
            if (!string.IsNullOrEmpty(InherentNot.GetModel(0).ValueAsString()))
            {
                for (rowIndex = 0, lastRowIndex = PostConnection.RowCount() - 1; rowIndex <= lastRowIndex; rowIndex++)
                {
                    ModelNode postMd = PostConnection.GetModel(rowIndex);
                    if (!string.IsNullOrEmpty(InherentNot.GetModel(rowIndex).ValueAsString()) && string.IsNullOrEmpty(postMd.ValueAsString()))
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// For each grid row with both an inherent-risk value and post ids, collects the claim ids
        /// that are covered by a special-risk audit step. Then each of that row's claim ids must
        /// appear in the collected list. Any claim id not found there makes the result true.
        /// </summary>
        static bool CheckWhetherAllRiskIsConnectedToAction(TGridMd GridMd, TAuditStorageUnit AuditStorageUnit)
        {
            int rowIndex, lastRowIndex, postIndex, lastPostIndex, claimIndex, lastClaimIndex, stepIndex, lastStepIndex;
            int refIndex, lastRefIndex, whenIndex, lastWhenIndex, controlIndex, lastControlIndex, specialIndex, lastSpecialIndex;
            TColMd InherentNot, PostConnection, AccountClaimConnection;
            bool result = false;
            bool SpecialRiskConnected;
            ModelNode AuditStepListModel;
            TStepMd AuditStepModel;
            string PostId = null;
            string PostIdToControl = null;
            string PostToControl;
            string RefId;
            TStringList PostList = new TStringList();
            TStringList ResultControlList = new TStringList();
            // This list is not cleared between rows, so claim ids collected for earlier rows still
            // count as covered for later ones.
            TStringList AuditStepSpecialRiskPosts = new TStringList();
            TObjectList VisitedRefsModelList;

            InherentNot = (TColMd)GridMd.FindModel("inherentrisknot-str", false);
            PostConnection = (TColMd)GridMd.FindModel("postconnectionlist-str", false);
            AccountClaimConnection = (TColMd)GridMd.FindModel("accountclaimconnection-str", false);
            if (!string.IsNullOrEmpty(InherentNot.GetModel(0).ValueAsString()))
            {
                for (rowIndex = 0, lastRowIndex = PostConnection.RowCount() - 1; rowIndex <= lastRowIndex; rowIndex++)
                {
                    ModelNode postMd = PostConnection.GetModel(rowIndex);
                    SpecialRiskConnected = false;
                    PostId = null;
                    PostIdToControl = null;
                    PostList.Clear();
                    ResultControlList.Clear();
                    if (!string.IsNullOrEmpty(InherentNot.GetModel(rowIndex).ValueAsString()) && !string.IsNullOrEmpty(postMd.ValueAsString()))
                        PostId = postMd.ValueAsString();
                    // CommaText splits the stored value into separate entries, so "P1,P2" becomes
                    // two post ids. A row without an inherent value or a post list leaves PostList
                    // empty, so the loop below does nothing for it.
                    if (PostId != null) PostList.CommaText = PostId;
                    for (postIndex = 0, lastPostIndex = PostList.Count - 1; postIndex <= lastPostIndex; postIndex++)
                    {
                        // This value depends only on rowIndex, so every post in the row reads the
                        // same claim list.
                        PostToControl = AccountClaimConnection.GetModel(rowIndex).ValueAsString();
                        if (!string.IsNullOrEmpty(PostToControl))
                            PostIdToControl = PostToControl;
                        // The claim ids for the row are taken from the account-claim column and
                        // split the same way. Like PostId, PostIdToControl is reset for each
                        // row.
                        if (PostIdToControl != null) ResultControlList.CommaText = PostIdToControl;
                        for (claimIndex = 0, lastClaimIndex = ResultControlList.Count - 1; claimIndex <= lastClaimIndex; claimIndex++)
                        {
                            // The step list is looked up again for each claim id even though it
                            // depends only on the post. Posts without a step list contribute
                            // nothing.
                            AuditStepListModel = TAuditStepHandler.FindAuditStepListModelUnderPost(AuditStorageUnit, PostList.get_Strings(postIndex), 1);
                            if (AuditStepListModel != null)
                            {
                                for (stepIndex = 0, lastStepIndex = AuditStepListModel.ModelCount() - 1; stepIndex <= lastStepIndex; stepIndex++)
                                {
                                    AuditStepModel = (TStepMd)AuditStepListModel.GetModel(stepIndex);
                                    VisitedRefsModelList = TAuditStepHandler.FindPostTypeRefsModelList(AuditStorageUnit, PostList.get_Strings(postIndex), AuditStepModel.PostTypeRefs, 1);
                                    for (refIndex = 0, lastRefIndex = VisitedRefsModelList.Count - 1; refIndex <= lastRefIndex; refIndex++)
                                    {
                                        RefId = (VisitedRefsModelList.get_Items(refIndex) as TShortStrMd).Id;
                                        // A claim id counts only when it equals a reference Id of
                                        // the step. It is added once for each special-risk entry
                                        // in the step's when list, so the same id can appear
                                        // several times.
                                        if (ResultControlList.get_Strings(claimIndex) == RefId)
                                        {
                                            for (whenIndex = 0, lastWhenIndex = AuditStepModel.WhenListCount() - 1; whenIndex <= lastWhenIndex; whenIndex++)
                                            {
                                                if (AuditStepModel[whenIndex].SpecialRisk)
                                                    AuditStepSpecialRiskPosts.Add(ResultControlList.get_Strings(claimIndex));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // ResultControlList is filled only inside the post loop, so a row without post
                    // ids or claim ids runs no iterations here and cannot set the result.
                    for (controlIndex = 0, lastControlIndex = ResultControlList.Count - 1; controlIndex <= lastControlIndex; controlIndex++)
                    {
                        SpecialRiskConnected = false;
                        if (AuditStepSpecialRiskPosts.Count != 0)
                        {
                            // A match anywhere sets SpecialRiskConnected before the last entry is
                            // reached, so only a claim with no match at all reaches the last entry
                            // unconnected and sets result. For example, with special list
                            // ["c2","c1"], claim c1 matches at index 1, while c3 fails at index 1
                            // and sets result.
                            for (specialIndex = 0, lastSpecialIndex = AuditStepSpecialRiskPosts.Count - 1; specialIndex <= lastSpecialIndex; specialIndex++)
                            {
                                if (ResultControlList.get_Strings(controlIndex) == AuditStepSpecialRiskPosts.get_Strings(specialIndex))
                                    SpecialRiskConnected = true;
                                else if (specialIndex == AuditStepSpecialRiskPosts.Count - 1 && SpecialRiskConnected == false)
                                    result = true;
                            }
                        }
                        else
                            result = true;
                    }
                }
            }
            return result;
        }
    }
}
