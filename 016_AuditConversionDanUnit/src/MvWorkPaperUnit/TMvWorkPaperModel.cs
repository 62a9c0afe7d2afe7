/*
 * Serves as the workpaper model for a single audit post, identified by the inherited Id. It turns
 * that post's audit steps, post-type headers, selection queries and account claims into view lists
 * and grids, and it fills report pages from them. Row data is not copied into the grid:
 * CreateIntermediateGoalModel points each row at a TAccountClaim, and the get/set handlers at the
 * top read and write that claim through VirtualData. PageFactory has to add the named submodels
 * ("showPU", "conclusiontext-memo", "summarytext-memo" and the add-to flags) before HasData,
 * GenerateReport, AddOwnReportData or ShowPU look them up by address. The static [TMethod(4)]
 * helpers work on a whole year's workpaper list through addresses built from the year text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Elrevia.Vcl;
using Elrevia.Delphi;

namespace MvWorkPaperUnit
{
    [TUnitName("MvWorkPaperUnit")]
    public partial class TMvWorkPaperModel : AuditFormMdUnit.TAuditFormMd
    {
        /// <summary>
        /// Finds the tree item the first time it is needed and stores it in ItemMd, so later calls
        /// skip the tree search. It throws when no item is found or when the item is not a
        /// TWorkpaperItemMd. The Kind property goes through this method, so reading Kind can throw
        /// too.
        /// </summary>
        internal ReTypes.TMvWorkPaperKind GetKind()
        {
            // The search only runs while ItemMd is null. A search that finds nothing leaves ItemMd
            // null, so the next call searches again.
            if (ItemMd == null)
            {
                MvNavigationTreeUnit.TItemMd TreeModel = ((AuditStorageUnit.TAuditStorageUnit)MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(this)).GetTreeModel(true);
                // The form item is found by this model's class name and Id in the tree model that
                // the storage unit returns.
                ItemMd = MvNavigationTreeUnit.TMvFormItemMd.FindFormItemMd(MvNavigationTreeUnit.TMvFormItemMd.FormItemHandle.Instance, MvModelUnit.ModelNode.ClassName(TObjectHelper.ClassType(this) as MvWorkPaperModelFactory), Id, TreeModel);
            }
            // A missing item and an item of another type both end in the exception below.
            if ((ItemMd != null) && (ItemMd is MvNavigationTreeUnit.TWorkpaperItemMd))
                return ((MvNavigationTreeUnit.TWorkpaperItemMd)ItemMd).Kind;
            else throw new System.Exception("Internal error: TMvWorkPaperDoc has no treeitem or wrong type");
        }
        /// <summary>
        /// Adds the step models kept by CollectStepModels to List, choosing scAll and no post-unit
        /// reference. The caller creates both lists and frees them. CollectStepModels reads the
        /// post's Id, so a post model has to exist for this Id.
        /// </summary>
        internal void GetStepModels(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TList List,
          TList ExtraList)
        {
            // The struct passes the lists and the storage unit by ref into the static
            // CollectStepModels, so no instance state is needed there.
            WorkPaperListState State;
            State.ExtraList = ExtraList;
            State.List = List;
            State.AppStorageUnit = AppStorageUnit;
            // aExtraStep is false here, so kept steps go into List and not into ExtraList.
            CollectStepModels(ref State, StepChoice.scAll,
              MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(State.AppStorageUnit, Id, 1), "", false);
        }

        /// <summary>
        /// Works as the virtual getter of the control-risk column. VirtualData holds the row's
        /// TAccountClaim. A row with no claim, such as the single placeholder row, shows an empty
        /// string. Any non-null object of another type makes the cast throw.
        /// </summary>
        internal string GetControlRisk(MvModelUnit.TStrMd Md)
        {
            if (Md.VirtualData != null)
                return MvAuditStepModelsUnit.TPostMd.ControlRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance,
                  ((MvAuditStepModelsUnit.TAccountClaim)Md.VirtualData).ControlRisk, false);
            else return "";
        }

        internal void SetControlRisk(MvModelUnit.TStrMd Md, string Value)
        {
        }

        /// <summary>
        /// Works as the virtual getter of the inherent-risk column. It formats the claim's
        /// InherentRisk in the same way GetControlRisk formats ControlRisk, and returns "" when
        /// there is no claim.
        /// </summary>
        internal string GetInherentRisk(MvModelUnit.TStrMd Md)
        {
            if (Md.VirtualData != null)
                return MvAuditStepModelsUnit.TPostMd.InherentRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance,
                  ((MvAuditStepModelsUnit.TAccountClaim)Md.VirtualData).InherentRisk, false);
            else return "";
        }

        internal void SetInherentRisk(MvModelUnit.TStrMd Md, string Value)
        {
        }

        /// <summary>
        /// The claim does not store combined risk. It is worked out on each read by passing the
        /// claim's InherentRisk and ControlRisk to CountCombinedRisk and formatting the result, so
        /// it follows any change to either input.
        /// </summary>
        internal string GetCombinedRisk(MvModelUnit.TStrMd Md)
        {
            if (Md.VirtualData == null)
                return "";
            MvAuditStepModelsUnit.TAccountClaim AccountClaim = (MvAuditStepModelsUnit.TAccountClaim)Md.VirtualData;
            return MvAuditStepModelsUnit.TPostMd.CombinedRiskToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance,
              MvAuditStepModelsUnit.TPostMd.CountCombinedRisk(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, AccountClaim.InherentRisk, AccountClaim.ControlRisk), false);
        }

        internal void SetCombinedRisk(MvModelUnit.TStrMd Md, string Value)
        {
        }

        /// <summary>
        /// Returns false for a row with no claim. Otherwise it returns the claim's
        /// EssentialAccountClaim flag.
        /// </summary>
        internal bool GetEssential(MvModelUnit.TBoolMd Md)
        {
            return (Md.VirtualData != null) &&
              ((MvAuditStepModelsUnit.TAccountClaim)Md.VirtualData).EssentialAccountClaim;
        }

        internal void SetEssential(MvModelUnit.TBoolMd Md, bool Value, TCheckBoxState State)
        {
        }

        /// <summary>
        /// Returns the claim's Fulfillment text, or "" when the row has no claim. HasData also
        /// reads this field to decide whether the post holds data.
        /// </summary>
        internal string GetFulfillment(MvModelUnit.TStrMd Md)
        {
            if (Md.VirtualData != null)
                return ((MvAuditStepModelsUnit.TAccountClaim)Md.VirtualData).Fulfillment;
            else return "";
        }

        /// <summary>
        /// Writes the value only when it differs from the stored text, treating null as "". The
        /// field model is marked Changed only on a real write.
        /// </summary>
        internal void SetFulfillment(MvModelUnit.TStrMd Md, string Value)
        {
            MvAuditStepModelsUnit.TAccountClaim AccountClaim = Md.VirtualData as MvAuditStepModelsUnit.TAccountClaim;
            // Example: stored null and new "" count as equal, so nothing is written. Stored "ok"
            // and new null differ, so null is stored and Changed is set. Rows without a claim
            // ignore the value.
            if ((AccountClaim != null) && ((AccountClaim.Fulfillment ?? "") != (Value ?? "")))
            {
                AccountClaim.Fulfillment = Value;
                Md.Changed = true;
            }
        }

        /// <summary>
        /// Returns the claim's Date, or 0 when the row has no claim, so placeholder rows show the
        /// zero date.
        /// </summary>
        internal TDateTime GetDate(MvModelUnit.TDateMd Md)
        {
            if (Md.VirtualData != null)
                return ((MvAuditStepModelsUnit.TAccountClaim)Md.VirtualData).Date;
            else return 0;
        }

        /// <summary>
        /// Compares as double and writes only on a difference, so setting the same date again
        /// leaves Changed untouched.
        /// </summary>
        internal void SetDate(MvModelUnit.TDateMd Md, TDateTime Value)
        {
            MvAuditStepModelsUnit.TAccountClaim AccountClaim = Md.VirtualData as MvAuditStepModelsUnit.TAccountClaim;
            if ((AccountClaim != null) && (AccountClaim.Date != (double)Value))
            {
                AccountClaim.Date = (double)Value;
                Md.Changed = true;
            }
        }

        /// <summary>
        /// Returns the claim's Signature, or "" when the row has no claim.
        /// </summary>
        internal string GetSign(MvModelUnit.TStrMd Md)
        {
            if (Md.VirtualData != null)
                return ((MvAuditStepModelsUnit.TAccountClaim)Md.VirtualData).Signature;
            else return "";
        }

        /// <summary>
        /// Uses the same null-as-empty comparison as SetFulfillment, but on Signature. Equal values
        /// leave both the claim and Changed untouched.
        /// </summary>
        internal void SetSign(MvModelUnit.TStrMd Md, string Value)
        {
            MvAuditStepModelsUnit.TAccountClaim AccountClaim = Md.VirtualData as MvAuditStepModelsUnit.TAccountClaim;
            if ((AccountClaim != null) && ((AccountClaim.Signature ?? "") != (Value ?? "")))
            {
                AccountClaim.Signature = Value;
                Md.Changed = true;
            }
        }

        /// <summary>
        /// Returns the claim's Reference, or "" when the row has no claim.
        /// </summary>
        internal string GetRef(MvModelUnit.TStrMd Md)
        {
            if (Md.VirtualData != null)
                return ((MvAuditStepModelsUnit.TAccountClaim)Md.VirtualData).Reference;
            else return "";
        }

        /// <summary>
        /// Uses the same null-as-empty comparison as SetFulfillment, but on Reference.
        /// </summary>
        internal void SetRef(MvModelUnit.TStrMd Md, string Value)
        {
            MvAuditStepModelsUnit.TAccountClaim AccountClaim = Md.VirtualData as MvAuditStepModelsUnit.TAccountClaim;
            if ((AccountClaim != null) && ((AccountClaim.Reference ?? "") != (Value ?? "")))
            {
                AccountClaim.Reference = Value;
                Md.Changed = true;
            }
        }

        /// <summary>
        /// Builds a new list of TMvWorkPaperStepItem rows for this post, and the caller must free
        /// it. If no post-type model is found, the list stays empty and Sorted stays false. In
        /// sorted mode, header rows come first, one per post-type entry. Each shown step is then
        /// inserted under the headers named by its PostTypeRefs, and headers left without steps are
        /// removed. In unsorted mode, shown steps are appended in their collected order.
        /// Selection-query rows are appended last when the view option asks for them.
        /// </summary>
        public TObjectList CreateWorkProgramList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TStepItemViewOption StepItemViewOption,
          [In] string WhenRef, out bool Sorted)
        {
            int I, J;
            int WhenIndex = 0;
            TList PostTypeRefsList;
            TMvWorkPaperRow Row;
            TObjectList RetVal = new TObjectList();
            WorkPaperViewState State;
            State.StepItemViewOption = StepItemViewOption;
            State.AppStorageUnit = AppStorageUnit;
            MvAuditStepModelsUnit.TStepMd StepModel;
            MvAuditStepModelsUnit.TPostMd PostMd;
            MvAuditStepModelsUnit.TPostTypeMd PostTypeMd = MvAuditStepModelsUnit.TAuditStepHandler.FindPostTypeModel(
              AppStorageUnit, Id, 1);
            PostMd = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(AppStorageUnit, Id, 1);
            // Sorted defaults to false and only takes the post type's Sort flag when a post-type
            // model exists.
            Sorted = false;
            if (PostTypeMd != null)
            {
                Sorted = PostTypeMd.Sort;
                {
                    TList StepModels = new TList();
                    TObjectList ExtraStepModels = new TObjectList();
                    try
                    {
                        GetStepModels(AppStorageUnit, StepModels, ExtraStepModels);
                        // With no collected steps, no header rows or extra rows are added.
                        if (StepModels.Count > 0)
                        {
                            if (Sorted)
                            {
                                // Adds one header row per entry of the post-type model, in model
                                // order. Each header has a TShortStrMd value as its text and a
                                // null step.
                                for (I = 0; I <= PostTypeMd.ModelCount() - 1; I++)
                                {
                                    RetVal.Add(new TMvWorkPaperStepItem(new TMvWorkPaperRow(AppStorageUnit, "",
                                      ((MvAuditStepModelsUnit.TShortStrMd)PostTypeMd.GetModel(I)).Value, null, null), null,
                                      null, ""));
                                }
                                // Runs from the last step back to the first. Each step is inserted
                                // directly after its header, so later steps move down and the
                                // original order is kept. Example: steps A then B, both under H. B
                                // gives [H,B], then A goes after H, which gives [H,A,B].
                                for (I = StepModels.Count - 1; I >= 0; I--)
                                {
                                    StepModel = (MvAuditStepModelsUnit.TStepMd)StepModels[I];
                                    // Only this branch filters by WhenRef before placing a step.
                                    // An empty WhenRef accepts every shown step.
                                    if (StepModel.ShowOnWorkpaper(PostMd))
                                        if (string.IsNullOrEmpty(WhenRef) || StepModel.FindWhenRef(WhenRef, ref WhenIndex))
                                        {
                                            // Creates a fresh list of this step's post-type
                                            // references for each step. The finally below frees it
                                            // even if an insert throws.
                                            PostTypeRefsList = MvAuditStepModelsUnit.TAuditStepHandler.
                                              FindPostTypeRefsModelList(AppStorageUnit, Id, StepModel.PostTypeRefs, 1);
                                            try
                                            {
                                                // A step with no post-type references is inserted at
                                                // index 0, above all headers. Because the loop runs
                                                // backwards, these steps keep their order too.
                                                if (PostTypeRefsList.Count == 0)
                                                    TMvWorkPaperRow.AddInList(TMvWorkPaperRow.TMvWorkPaperRowClass.Instance, AppStorageUnit, RetVal, 0, Id, "", StepModel, StepItemViewOption,
                                                      WhenRef);
                                                else for (J = 0; J <= PostTypeRefsList.Count - 1; J++)
                                                        AddRowAfterPostTypeRow(this, ref State,
                                                          ((MvAuditStepModelsUnit.TShortStrMd)PostTypeRefsList[J]).Value, StepModel, RetVal, WhenRef);
                                            }
                                            finally
                                            {
                                                PostTypeRefsList.Free();
                                            }
                                        }
                                }
                                // Removes any header followed by another header or by nothing. The
                                // loop runs backwards so deletions do not shift the rows still to
                                // be checked. Example: [H1,s,H2,H3] drops H3, then H2, which is
                                // now last, and keeps H1.
                                for (I = RetVal.Count - 1; I >= 0; I--)
                                    if (((TMvWorkPaperStepItem)RetVal[I]).IsPostTypeModelRow())
                                        if ((I == RetVal.Count - 1) || ((TMvWorkPaperStepItem)RetVal[I + 1]).IsPostTypeModelRow())
                                            RetVal.Delete(I);
                            }
                            else
                            {
                                // Unsorted mode adds no header rows, and each shown step is
                                // appended at the current end.
                                for (I = 0; I <= StepModels.Count - 1; I++)
                                {
                                    StepModel = (MvAuditStepModelsUnit.TStepMd)StepModels[I];
                                    if (StepModel.ShowOnWorkpaper(PostMd))
                                        TMvWorkPaperRow.AddInList(TMvWorkPaperRow.TMvWorkPaperRowClass.Instance, AppStorageUnit, RetVal, RetVal.Count, Id, "", StepModel,
                                          StepItemViewOption, WhenRef);
                                }
                            }
                            // Extra steps are appended after the main rows. In sorted mode they
                            // sit under their own fixed header "Øvrigt".
                            if (ExtraStepModels.Count > 0)
                            {
                                if (Sorted)
                                    RetVal.Add(new TMvWorkPaperStepItem(new TMvWorkPaperRow(AppStorageUnit, "",
                                      "Øvrigt", null, null), null, null, ""));
                                for (I = 0; I <= ExtraStepModels.Count - 1; I++)
                                {
                                    // Each extra row is added with the extra step's own post Id
                                    // (FPost), not this model's Id.
                                    var ExtraStep = ExtraStepModels[I] as MvSummaryReviewUnit.TExtraStepsObj;
                                    TMvWorkPaperRow.AddInList(TMvWorkPaperRow.TMvWorkPaperRowClass.Instance, AppStorageUnit, RetVal, RetVal.Count, ExtraStep.FPost, "", ExtraStep.FStepModel,
                                      StepItemViewOption, WhenRef);
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Freeing these lists only happens after all rows have been added from
                        // them.
                        StepModels.Free();
                        ExtraStepModels.Free();
                    }
                    {
                        // Selection queries are listed only in the two selection query view options. This
                        // block runs even when PostTypeMd is null, and it reads
                        // PostMd.SelectionQueries without a null check, so it expects
                        // FindAuditPostModel to find a post for this Id.
                        var Tmp = StepItemViewOption;
                        if (Tmp == TStepItemViewOption.sivoStepAndSelectionQuery ||
                            Tmp == TStepItemViewOption.sivoStepSelectionQueryAndReport)
                        {
                            // The header text comes from a resource format string filled with the
                            // post Id. The query rows are then inserted at the end of the list,
                            // right after that header.
                            if (PostMd.SelectionQueries.Count > 0)
                            {
                                string Header = string.Format(AuditAppRes.Properties.Resources.ReAptaSelectionType_QueryTreesPostConnectionString, PostMd.Id);
                                Row = new TMvWorkPaperRow(AppStorageUnit, "", Header, null, null);
                                RetVal.Add(new TMvWorkPaperStepItem(Row, null, null, ""));
                                TMvWorkPaperRow.AddSelectionQueryAndReportInList(TMvWorkPaperRow.TMvWorkPaperRowClass.Instance, AppStorageUnit, RetVal, RetVal.Count, Row,
                                  PostMd.SelectionQueries, StepItemViewOption);
                            }
                        }
                    }
                }
            }
            return RetVal;
        }

        /// <summary>
        /// Builds the intermediate-goal grid with nine columns. The goal column holds plain text.
        /// The other eight hand reads and writes to this model's Get/Set handlers, which work on
        /// the TAccountClaim stored in each cell's VirtualData. When no post is found, one empty
        /// row is added, and its cells show "", false or 0. When the post exists but its post-type
        /// model is not found, the grid is left with no rows.
        /// </summary>
        public MvModelUnit.ModelNode CreateIntermediateGoalModel(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            MvModelUnit.ModelNode RetVal;
            MvModelUnit.TColMd GoalCol, ControlRiskCol, InherentRiskCol, CombinedRiskCol, EssentialCol,
              FulfillmentCol, DateCol, SignCol, RefCol;
            MvModelUnit.ModelNode FieldNamePostType = null;
            int I;
            RetVal = new MvModelUnit.TGridMd("intermediate-goal");
            GoalCol = new MvModelUnit.TColMd("intermediategoal", new MvModelUnit.TStrMd("", ""));
            // Columns are added in display order. The column addresses are the names
            // GetModelWithAddress-style lookups would use.
            RetVal.AddModel(GoalCol, true);
            ControlRiskCol = new MvModelUnit.TColMd("control-risk", new MvModelUnit.TStrMd("", ""));
            ((MvModelUnit.TStrMd)ControlRiskCol.DefaultValue).OnVirtualGetData = new MvModelUnit.TGetStrValueEvent(GetControlRisk);
            ((MvModelUnit.TStrMd)ControlRiskCol.DefaultValue).OnVirtualSetData = new MvModelUnit.TSetStrValueEvent(SetControlRisk);
            RetVal.AddModel(ControlRiskCol, true);
            InherentRiskCol = new MvModelUnit.TColMd("inherent-risk", new MvModelUnit.TStrMd("", ""));
            ((MvModelUnit.TStrMd)InherentRiskCol.DefaultValue).OnVirtualGetData = new MvModelUnit.TGetStrValueEvent(GetInherentRisk);
            ((MvModelUnit.TStrMd)InherentRiskCol.DefaultValue).OnVirtualSetData = new MvModelUnit.TSetStrValueEvent(SetInherentRisk);
            RetVal.AddModel(InherentRiskCol, true);
            CombinedRiskCol = new MvModelUnit.TColMd("combined-risk", new MvModelUnit.TStrMd("", ""));
            ((MvModelUnit.TStrMd)CombinedRiskCol.DefaultValue).OnVirtualGetData = new MvModelUnit.TGetStrValueEvent(GetCombinedRisk);
            ((MvModelUnit.TStrMd)CombinedRiskCol.DefaultValue).OnVirtualSetData = new MvModelUnit.TSetStrValueEvent(SetCombinedRisk);
            RetVal.AddModel(CombinedRiskCol, true);
            EssentialCol = new MvModelUnit.TColMd("essential", new MvModelUnit.TBoolMd("", false, true));
            ((MvModelUnit.TBoolMd)EssentialCol.DefaultValue).OnVirtualGetData = new MvModelUnit.TGetBoolValueEvent(GetEssential);
            ((MvModelUnit.TBoolMd)EssentialCol.DefaultValue).OnVirtualSetData = new MvModelUnit.TSetBoolValueEvent(SetEssential);
            RetVal.AddModel(EssentialCol, true);
            FulfillmentCol = new MvModelUnit.TColMd("fulfillment", new MvModelUnit.TStrMd("", ""));
            ((MvModelUnit.TStrMd)FulfillmentCol.DefaultValue).OnVirtualGetData = new MvModelUnit.TGetStrValueEvent(GetFulfillment);
            ((MvModelUnit.TStrMd)FulfillmentCol.DefaultValue).OnVirtualSetData = new MvModelUnit.TSetStrValueEvent(SetFulfillment);
            RetVal.AddModel(FulfillmentCol, true);
            DateCol = new MvModelUnit.TColMd("date", new MvModelUnit.TDateMd("", 0));
            ((MvModelUnit.TDateMd)DateCol.DefaultValue).OnVirtualGetData = new MvModelUnit.TGetDateValueEvent(GetDate);
            ((MvModelUnit.TDateMd)DateCol.DefaultValue).OnVirtualSetData = new MvModelUnit.TSetDateValueEvent(SetDate);
            RetVal.AddModel(DateCol, true);
            SignCol = new MvModelUnit.TColMd("sign", new MvModelUnit.TStrMd("", ""));
            ((MvModelUnit.TStrMd)SignCol.DefaultValue).OnVirtualGetData = new MvModelUnit.TGetStrValueEvent(GetSign);
            ((MvModelUnit.TStrMd)SignCol.DefaultValue).OnVirtualSetData = new MvModelUnit.TSetStrValueEvent(SetSign);
            RetVal.AddModel(SignCol, true);
            RefCol = new MvModelUnit.TColMd("ref", new MvModelUnit.TStrMd("", ""));
            ((MvModelUnit.TStrMd)RefCol.DefaultValue).OnVirtualGetData = new MvModelUnit.TGetStrValueEvent(GetRef);
            ((MvModelUnit.TStrMd)RefCol.DefaultValue).OnVirtualSetData = new MvModelUnit.TSetStrValueEvent(SetRef);
            RetVal.AddModel(RefCol, true);
            // The post is looked up by this model's Id. Its post type is then found by the post's
            // own PostTypeRef.
            MvAuditStepModelsUnit.TPostMd PostMd = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(AppStorageUnit, Id, 1);
            MvAuditStepModelsUnit.TPostTypeMd PostTypeMd;
            MvAuditStepModelsUnit.TAccountClaim AccountClaim = null;
            MvModelUnit.ModelNode PostTypeModel = MvAuditStepModelsUnit.TAuditStepHandler.FindPostTypeModel(AppStorageUnit, Id, 1);
            if (PostMd != null)
            {
                I = 0;
                PostTypeMd = MvAuditStepModelsUnit.TAuditStepHandler.FindPostTypeModelFromRef(AppStorageUnit,
                  PostMd.PostTypeRef, 1);
                ((MvModelUnit.TGridMd)RetVal).DeleteAllRows();
                if (PostTypeMd != null)
                {
                    for (int I1 = 0, _end = PostMd.AccountClaimList.Count - 1; I1 <= _end; I1 += 1)
                    {
                        AccountClaim = PostMd.AccountClaimList[I1];
                        if (AccountClaim != null)
                        {
                            ((MvModelUnit.TGridMd)RetVal).AddRow();
                            // Finds the post-type entry whose address is the claim's
                            // PostTypeItemRef. FieldNamePostType receives it by ref, and its text
                            // becomes the goal cell.
                            MvAuditStepModelsUnit.TAuditStepHandler.FindPostTypeModel(AppStorageUnit, Id, 1).
                              FindModel(AccountClaim.PostTypeItemRef, ref FieldNamePostType, false);
                            ((MvModelUnit.TStrMd)GoalCol.GetModel(I)).Value = ((MvAuditStepModelsUnit.TShortStrMd)FieldNamePostType).Value;
                            ((MvModelUnit.TFldMd)InherentRiskCol.GetModel(I)).VirtualData = AccountClaim;
                            ((MvModelUnit.TFldMd)ControlRiskCol.GetModel(I)).VirtualData = AccountClaim;
                            ((MvModelUnit.TFldMd)CombinedRiskCol.GetModel(I)).VirtualData = AccountClaim;
                            ((MvModelUnit.TFldMd)EssentialCol.GetModel(I)).VirtualData = AccountClaim;
                            ((MvModelUnit.TFldMd)FulfillmentCol.GetModel(I)).VirtualData = AccountClaim;
                            ((MvModelUnit.TFldMd)DateCol.GetModel(I)).VirtualData = AccountClaim;
                            ((MvModelUnit.TFldMd)SignCol.GetModel(I)).VirtualData = AccountClaim;
                            ((MvModelUnit.TFldMd)RefCol.GetModel(I)).VirtualData = AccountClaim;
                            ++I;
                        }
                    }
                }
            }
            else ((MvModelUnit.TGridMd)RetVal).AddRow();
            return RetVal;
        }

        /// <summary>
        /// Forwards to the static overload, passing this model's class type as Self.
        /// </summary>
        public MvModelUnit.ModelNode GetErrorNotationModel()
        {
            return GetErrorNotationModel(TObjectHelper.ClassType(this) as MvWorkPaperModelFactory, this);
        }

        public TMvWorkPaperModel GetWorkPaperModel()
        {
            return this;
        }

        /// <summary>
        /// Returnerer posterens vurdering som står angivet i afstemningsmodellen for posttypen.
        /// </summary>
        public string GetRiskEvaluation(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            // Returns the post's EvaluationText, or "" when no post model exists for this Id.
            string result = "";
            var claimList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(AppStorageUnit, Id, 1);
            if (claimList != null)
                return claimList.EvaluationText;
            return result;
        }

        #region GetErrorNotationModel
        /// <summary>
        /// Returns null for a null model. Otherwise it asks TErrorOnPost for the error-notation
        /// model of the model's post in the model's own storage unit.
        /// </summary>
        [TMethod(4)]
        public static MvModelUnit.ModelNode GetErrorNotationModel(MvWorkPaperModelFactory Self, TMvWorkPaperModel WorkPaperModel)
        {
            if (WorkPaperModel != null)
                return MvErrorOnPostUnit.TErrorOnPost.GetErrorNotationModel(MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(WorkPaperModel), WorkPaperModel.Id, false);
            else return null;
        }

        #endregion GetErrorNotationModel

        #region TMvWorkPaperModelHelperClass
        #region GetErrorTotals
        /// <summary>
        /// Summer alle afvigelser igennem hele aktivitetstyren og returnerer dette i aSum.
        /// </summary>
        /// <param name="AppStorageUnit"></param>
        [TMethod(4)]
        public static void GetErrorTotals(MvWorkPaperModelFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
          string aYear, TErrorNotationSum Sum)
        {
            // Adds every workpaper's error notations for one year into Sum. The year's workpaper
            // list is found at the lower-cased address of aYear followed by "workpaper". For
            // example, aYear "Ab" gives "abworkpaper". A missing list leaves Sum unchanged.
            int I;
            MvModelUnit.ModelNode ActivityModel;
            ActivityModel = MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(string.Concat(aYear, "workpaper")));
            // Each child is cast to TMvWorkPaperModel. A workpaper whose error grid fails the
            // checks in GetErrorSum adds nothing, because the return value is ignored here.
            if (ActivityModel != null)
                for (I = 0; I <= ActivityModel.ModelCount() - 1; I++)
                    GetErrorSum(Self, GetErrorNotationModel(Self, (TMvWorkPaperModel)ActivityModel.GetModel(I)), Sum);
        }

        #endregion GetErrorTotals

        #region GetErrorSum
        /// <summary>
        /// Adds one error model into Sum and returns true only when it did. It needs the grid
        /// "realized-error-model-endless" with the columns "corrected-checkbox",
        /// "deviation-intedit" and "class-intedit". A null model or a missing grid returns false
        /// and leaves Sum unchanged.
        /// </summary>
        [TMethod(4)]
        public static bool GetErrorSum(MvWorkPaperModelFactory Self, MvModelUnit.ModelNode ErrorModel, TErrorNotationSum Sum)
        {
            int I;
            bool RetVal = false;
            MvModelUnit.ModelNode ListModel = null;

            if (ErrorModel != null)
            {
                ErrorModel.FindModel("realized-error-model-endless", ref ListModel, false);
                if (ListModel != null)
                {
                    MvModelUnit.TColMd ColCorr = ((MvModelUnit.TColMd)((MvModelUnit.TGridMd)ListModel).GetModelWithAddress("corrected-checkbox"));
                    MvModelUnit.TColMd ColDev = ((MvModelUnit.TColMd)((MvModelUnit.TGridMd)ListModel).GetModelWithAddress("deviation-intedit"));
                    MvModelUnit.TColMd ColClass = ((MvModelUnit.TColMd)((MvModelUnit.TGridMd)ListModel).GetModelWithAddress("class-intedit"));
                    // Rows are read by the same index from all three columns, so the sum only goes
                    // ahead when all three have the same row count.
                    RetVal = (ColCorr.RowCount() == ColDev.RowCount()) && (ColCorr.RowCount() == ColClass.RowCount());
                    if (RetVal)
                    {
                        // Example: three rows in each column give three AddError calls. The
                        // model's single "estimated-dev-error" value is then added once to
                        // EstimatedErrorDeviation.
                        for (I = 0; I <= ColCorr.RowCount() - 1; I++)
                            Sum.AddError(((MvModelUnit.TBoolMd)ColCorr.GetModel(I)).Value, ((MvModelUnit.TIntMd)ColDev.GetModel(I)).Value,
                              ((MvModelUnit.TIntMd)ColClass.GetModel(I)).Value);
                        Sum.EstimatedErrorDeviation = Sum.EstimatedErrorDeviation +
                          ((MvModelUnit.TFloatMd)ErrorModel.GetModelWithAddress("estimated-dev-error")).Value;
                    }
                }
            }
            return RetVal;
        }

        #endregion GetErrorSum

        #region GetWorkPaperModel (Modellen der indeholder Spørgeteksterne og konklusionstekster m.m.

        /// <summary>
        /// Finds one workpaper by the lower-cased address of the year, "workpaper", "/" and the
        /// form id. For example, year "Ab" and form "P1" give "abworkpaper/p1". If nothing is
        /// found, the result is null, because casting null yields null.
        /// </summary>
        [TMethod(4)]
        public static TMvWorkPaperModel GetWorkPaperModel(MvWorkPaperModelFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
          string aYear, string aFormId)
        {
            return (TMvWorkPaperModel)MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(string.Concat(aYear, "workpaper",
              "/", aFormId)));
        }


        /// <summary>
        /// Takes the storage unit, year text and form id from the tree item and uses them for the
        /// address lookup above.
        /// </summary>
        [TMethod(4)]
        public static TMvWorkPaperModel GetWorkPaperModel(MvWorkPaperModelFactory Self, MvNavigationTreeUnit.TMvFormItemMd ItemMd)
        {
            return GetWorkPaperModel(Self, MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(ItemMd),
              ItemMd.GetYearStr(),
              ItemMd.FormId);
        }

        #endregion  GetWorkPaperModel

        #region UseSelectionQueries
        /// <summary>
        /// Turns selection queries on or off for the whole storage unit. Turning them on adds
        /// template connections for all posts, but only when AuditApp reports the documentation
        /// option for this unit and no selection queries exist yet. It then writes the two
        /// workpaper view settings. Turning them off deletes anything only when queries exist and
        /// the user answers yes.
        /// </summary>
        [TMethod(4)]
        public static void ChangeStateOnUseSelectionQueries(MvWorkPaperModelFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
          bool UseSelectionQueries)
        {
            if (UseSelectionQueries)
            {
                //Tilføj udvalgsspørgsmål
                if (AuditAppUnit.Units.AuditAppUnit.AuditApp.GetUseAptaDocumentation(AppStorageUnit))
                    if (!MvAuditStepModelsUnit.TAuditStepHandler.SelectionQueriesExists(AppStorageUnit))
                        MvAuditStepModelsUnit.TAuditStepHandler.InsertTemplateConnectionsForAllPosts(AppStorageUnit, false);
                // These settings are written every time the option is turned on, even when no
                // template connections were inserted.
                CYVEVIASettingsUnit.TMEPSettings.GetInstance().WriteInteger("WorkPaperSetting", "StepItemViewOptionIndex", 2, false);
                CYVEVIASettingsUnit.TMEPSettings.GetInstance().WriteInteger("WorkPaperSetting", "TypeOfActionIndex", 0, false);
            }
            else if (MvAuditStepModelsUnit.TAuditStepHandler.SelectionQueriesExists(AppStorageUnit))
                if (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1484, "Alle Udvalgs-spørgsmål vil blive fjernet fra Udførelse - Regnskabsposter. Tilpasninger og rapporter vil blive slettet.\r\nVil du fortsætte?",
                  CYVEVIAMessagesUnit.TAskMsgBtn.ambYesNo) == CYVEVIAMessagesUnit.TAskMsgResult.amrYes)
                    MvAuditStepModelsUnit.TAuditStepHandler.RemoveAllSelectionQueries(AppStorageUnit);

        }

        #endregion

        #region GetPostAccountType
        /// <summary>
        /// Passes the post id to the Standard account manager and returns the account type it
        /// reports.
        /// </summary>
        [TMethod(4)]
        public static ReTypes.TPostAccountType GetPostAccountType(MvWorkPaperModelFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [In] string Post)
        {
            return AccountUnit.TAccountManager.GetPostAccountType(AccountUnit.TAccountManager.AccountManagerFactory.Standard, AppStorageUnit, Post);
        }


        /// <summary>
        /// Does the same lookup for this model's own Id, using the storage unit this model belongs
        /// to.
        /// </summary>
        public ReTypes.TPostAccountType GetPostAccountType()
        {
            BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit = MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(this);
            return AccountUnit.TAccountManager.GetPostAccountType(AccountUnit.TAccountManager.AccountManagerFactory.Standard, AppStorageUnit, Id);
        }

        #endregion GetPostAccountType

        #region SetSignAndDate
        /// <summary>
        /// Sets sign, position and date on every workpaper of the year that already has approved-by
        /// data. Workpapers without it are not given any. The year list is found through the same
        /// "workpaper" address as in GetErrorTotals.
        /// </summary>
        [TMethod(4)]
        public static void SetSignAndDate(MvWorkPaperModelFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
           string aYear, string aSign, string aPosition, TDateTime aDate)
        {
            MvModelUnit.ModelNode ActivityModel;
            ActivityModel = MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(string.Concat(aYear, "workpaper")));
            if (ActivityModel != null)
            {
                for (int L = 0; L <= ActivityModel.ModelCount() - 1; L++)
                    if (SignatureFrameUnit.TSignatureFrame.ExistsApprovedBy(ActivityModel.GetModel(L)))
                        SignatureFrameUnit.TSignatureFrame.UpdateApprovedBy(ActivityModel.GetModel(L), aSign, aPosition, aDate);
            }
        }

        #endregion
        #endregion TMvWorkPaperModelHelperClass


        #region GetHasData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        /// <summary>
        /// Runs HasData on this model with no tree item, so all of its checks can be used.
        /// </summary>
        public override bool GetHasData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return HasData(AppStorageUnit, null, this);
        }

        #endregion GetHasData;

        #region GenerateReport
        /// <summary>
        /// Fills report data with this post's account sums and with the notes chosen by
        /// Settings.Statuses. Step notes are taken only when at least one of the three report
        /// statuses is requested. The conclusion and summary memos are passed to AddComment with
        /// captions read from a temporary view frame.
        /// </summary>
        public override AuditReportGeneratorUnit.TReportGeneratorData GenerateReport(AuditReportGeneratorUnit.TReportGeneratorSettings Settings)
        {
            string LocalLang = ((AuditStorageUnit.TAuditStorageUnit)MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(this)).LocalLanguage;
            AuditReportGeneratorUnit.TReportGeneratorData RetVal;
            RetVal = new AuditReportGeneratorUnit.TReportGeneratorData();
            Currency ThisYear, LastYear;
            GetAccountGridSums(out ThisYear, out LastYear);
            RetVal.ValueThisYear = ThisYear;
            RetVal.ValueLastYear = LastYear;
            // The three status flags are OR-ed together, so any one of them is enough to scan the
            // steps.
            if ((Settings.Statuses &
              (AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM | AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard | AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified)) != 0)
            {
                bool Sorted;
                TObjectList StepItems;
                TMvWorkPaperStepItem StepItem;
                // Uses the plain step view with no WhenRef filter. The try/finally frees the list
                // because this method owns it.
                StepItems = CreateWorkProgramList(MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(this), TStepItemViewOption.sivoStep, "", out Sorted);
                try
                {
                    for (int I = 0, _end1 = StepItems.Count - 1; I <= _end1; I += 1)
                    {
                        StepItem = (TMvWorkPaperStepItem)StepItems[I];
                        // Header rows are skipped. A step is added when its note is not blank
                        // after trimming and one of the requested report statuses has a matching
                        // flag in the step's When status.
                        if (StepItem.IsStepRow())
                            if (!string.IsNullOrEmpty(Elrevia.Vcl.Units.SysUtils.Trim(StepItem.StepRow.When.Note)))
                                if ((((Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0) &&
                                    ((StepItem.StepRow.When.Status & ReTypes.TWhenStatusSet.wsToAuditMemo) != 0)) ||
                                    ((((Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) !=
                                    0) && ((StepItem.StepRow.When.Status & ReTypes.TWhenStatusSet.wsLetterToBoardOfDirectors) != 0)) ||
                                    (((Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) !=
                                    0) && ((StepItem.StepRow.When.Status & ReTypes.TWhenStatusSet.wsModification) != 0))))
                                    RetVal.AddComment(StepItem.StepRow.StepModel.Header, StepItem.StepRow.When.Note);
                    }
                }
                finally
                {
                    StepItems.Free();
                }
            }
            {
                // The frame is made with a null owner only to read its label captions for use as
                // headings. The finally frees it.
                object ControlObj = new MvWorkPaperViewUnit.TMvWorkPaperFrame(null);
                try
                {
                    if (ControlObj != null)
                    {
                        string Dummy;
                        Dummy = ((MvWorkPaperViewUnit.TMvWorkPaperFrame)ControlObj).ConclusionText_Label.Caption;
                        // Each later AddComment call is made only when the one before it returned
                        // false. So for each memo, the letter flag is tried only after the PM
                        // attempt returns false, and the modified flag only after both.
                        if (!RetVal.AddComment(Dummy, this, "conclusiontext-memo", "add-to-pm-conclusion",
                          (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
                            if (!RetVal.AddComment(Dummy, this, "conclusiontext-memo", "add-to-letter-conclusion",
                              (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                                RetVal.AddComment(Dummy, this, "conclusiontext-memo", "add-to-modified-conclusion",
                                  (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);

                        Dummy = ((MvWorkPaperViewUnit.TMvWorkPaperFrame)ControlObj).SummaryText_Label.Caption;
                        {
                            if (!RetVal.AddComment(Dummy, this, "summarytext-memo", "add-to-pm-summary",
                              (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
                                if (!RetVal.AddComment(Dummy, this, "summarytext-memo", "add-to-letter-summary",
                                  (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                                    RetVal.AddComment(Dummy, this, "summarytext-memo", "add-to-modified-summary", (Settings.Statuses &
                                      AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
                        }
                    }
                }
                finally
                {
                    TObjectHelper.Free(ControlObj);
                }
            }
            return RetVal;
        }

        #endregion GenerateReport;

        /// <summary>
        /// Decides whether a post holds any data, using the first check that succeeds. First it
        /// checks non-blank conclusion or summary memos, then any claim fulfillment, then any step
        /// When with a note or a non-zero status. For "NOR" local language it then checks an
        /// account balance total of at least 1 in absolute value. Last, it checks for a non-empty
        /// first row in a freshly built account grid. With only a tree item, the model-based checks
        /// are skipped and the item's FormId is used. With neither argument, it returns false.
        /// </summary>
        public static bool HasData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
          MvNavigationTreeUnit.TWorkpaperItemMd WorkpaperItemMd, TMvWorkPaperModel WorkPaperModel)
        {
            WorkPaperState State;
            State.AppStorageUnit = AppStorageUnit;
            bool RetVal = false;
            string FormId;
            int I, J;
            MvAuditStepModelsUnit.TWhen StepModelWhen;
            MvAuditStepModelsUnit.TStepMd StepModel;
            MvAuditStepModelsUnit.TPostMd Post;
            AuditStorageUnit.TAuditStorageUnit AuditAppStorageUnit;
            MvModelUnit.ModelNode PostTypeItem;
            MvModelUnit.ModelNode ResAccountAttribute;
            MvModelUnit.TGridMd ResAccountAttributeGridMd;
            AccountUnit.IAccountList AccountList;
            double TotalBalance;
            // The storage unit is cast to TAuditStorageUnit before anything else, so any other
            // unit type throws, even when both models are null.
            AuditAppStorageUnit = (AuditStorageUnit.TAuditStorageUnit)State.AppStorageUnit;
            //Looking for notes and things in Post Types step
            TotalBalance = 0;
            if (WorkPaperModel != null)
            {
                FormId = WorkPaperModel.Id;
                // True when either memo still has text after trimming.
                RetVal = !(string.IsNullOrEmpty(Elrevia.Vcl.Units.SysUtils.Trim(((MvModelUnit.TStrMd)WorkPaperModel.GetModelWithAddress("conclusiontext-memo")).Value)) &&
                  string.IsNullOrEmpty(Elrevia.Vcl.Units.SysUtils.Trim(((MvModelUnit.TStrMd)WorkPaperModel.GetModelWithAddress("summarytext-memo")).Value)));
                if (RetVal)
                    return RetVal;
                Post = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(State.AppStorageUnit, WorkPaperModel.Id, 1);
                if (Post != null)
                {
                    for (I = 0; I <= Post.AccountClaimList.Count - 1; I++)
                    {
                        // The fulfillment text is not trimmed, so text made only of spaces counts
                        // as data.
                        RetVal = !string.IsNullOrEmpty(Post.AccountClaimList[I].Fulfillment);
                        if (RetVal)
                            return RetVal;
                    }
                    PostTypeItem = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepListModelUnderPost(State.AppStorageUnit, WorkPaperModel.Id, 1);
                    if (PostTypeItem != null)
                    for (I = 0; I <= PostTypeItem.ModelCount() - 1; I++)
                    {
                        StepModel = (MvAuditStepModelsUnit.TStepMd)PostTypeItem.GetModel(I);
                        for (J = 0; J <= StepModel.WhenListCount() - 1; J++)
                        {
                            StepModelWhen = StepModel[J];
                            // A When with a note, even one that is only spaces, or with any status
                            // bit set counts as data.
                            RetVal = !(string.IsNullOrEmpty(StepModelWhen.Note) && (StepModelWhen.Status == 0));
                            if (RetVal)
                                return RetVal;
                        }
                    }
                }
            }
            else if (WorkpaperItemMd != null)
                FormId = WorkpaperItemMd.FormId;
            else
                return RetVal;

            // Only for the "NOR" language setting, compared without case, does a non-zero balance
            // count as data.
            if ((Elrevia.Vcl.Units.SysUtils.AnsiSameText(AuditAppStorageUnit.LocalLanguage, "NOR")) && (AuditAppStorageUnit.PostAccountList.GetAccountList(FormId) != null))
            {
                AccountList = AuditAppStorageUnit.PostAccountList.GetAccountList(FormId);
                if (AccountList != null)
                {
                    for (int I1 = 0, _end = AccountList.GetAccountCount() - 1; I1 <= _end; I1 += 1)
                        TotalBalance = TotalBalance + AccountList.GetAccount(I1).GetUB(1);
                    // Balances are summed before the absolute value is taken, so they can cancel
                    // out. Example: 5 and -5 give 0, which is not data. 0.4 and 0.5 give 0.9,
                    // which is not data. -1.2 is data.
                    RetVal = System.Math.Abs(TotalBalance) >= 1;
                    if (RetVal)
                        return RetVal;
                }
            }
            // Builds a temporary account grid for this form. The filter set comes from
            // GetPostAccountTypeSet, which is 0 for types other than balance or income. The grid
            // is freed right after its first row is checked.
            ResAccountAttribute = AccountRowModelCollectUnit.TAccountRowModelCollect.CreateAccountGridModel(AccountRowModelCollectUnit.TAccountRowModelCollect.AccountRowModelClassRef.AccountGrid,
              State.AppStorageUnit, GetPostAccountTypeSet(ref State, FormId),
              FormId);
            ResAccountAttributeGridMd = ((MvModelUnit.TGridMd)ResAccountAttribute.GetModelWithAddress("accountcompilation-model-endless"));
            RetVal = (ResAccountAttributeGridMd.RowCount() > 0) && !ResAccountAttributeGridMd.EmptyRow(0);
            ResAccountAttribute.Free();
            return RetVal;
        }


        /// <summary>
        /// Inserts the step directly after the first header row whose text equals S, treating null
        /// as "". The break stops it after one insert. If no header matches, the step is not added
        /// for this reference.
        /// </summary>
        private static void AddRowAfterPostTypeRow([In] TMvWorkPaperModel Self, [In] ref WorkPaperViewState State, string S, MvAuditStepModelsUnit.TStepMd StepModel, TObjectList aStepsList,
          string aWhenRef)
        {
            int I;
            for (I = 0; I <= aStepsList.Count - 1; I++)
                if (((TMvWorkPaperStepItem)aStepsList[I]).IsPostTypeModelRow() &&
                  ((((TMvWorkPaperStepItem)aStepsList[I]).StepRow.FHeader ?? "") == (S ?? "")))
                {
                    TMvWorkPaperRow.AddInList(TMvWorkPaperRow.TMvWorkPaperRowClass.Instance, State.AppStorageUnit, aStepsList, I + 1, Self.Id, "", StepModel,
                      State.StepItemViewOption, aWhenRef);
                    break;
                }
        }


        /// <summary>
        /// Maps the single account type of the post to the set value of the same name. Any type
        /// other than balance or income gives an empty set (0).
        /// </summary>
        private static ReTypes.TPostAccountTypeSet GetPostAccountTypeSet([In] ref WorkPaperState State, string PostId)
        {
            ReTypes.TPostAccountTypeSet RetVal = 0;
            if (AccountUnit.TAccountManager.GetPostAccountType(AccountUnit.TAccountManager.AccountManagerFactory.Standard, State.AppStorageUnit, PostId) ==
              ReTypes.TPostAccountType.pacBalance) RetVal = ReTypes.TPostAccountTypeSet.pacBalance;
            else if (AccountUnit.TAccountManager.GetPostAccountType(AccountUnit.TAccountManager.AccountManagerFactory.Standard, State.AppStorageUnit, PostId) ==
              ReTypes.TPostAccountType.pacIncome) RetVal = ReTypes.TPostAccountTypeSet.pacIncome;
            return RetVal;
        }


        /// <summary>
        /// Goes through the steps listed under the given post and keeps those that the post's
        /// KeepAuditStepFilter accepts and whose scope has the bit chosen by aChoice. Kept steps go
        /// to List as they are, or to ExtraList wrapped with the post Id when aExtraStep is true.
        /// Nothing is added when the post has no step list.
        /// </summary>
        private static void CollectStepModels([In] ref WorkPaperListState State, StepChoice aChoice, MvAuditStepModelsUnit.TPostMd aPostMd,
          string aPURef, bool aExtraStep)
        {
            MvAuditStepModelsUnit.TStepMd StepModel;
            WorkPaperScope StepScope;
            var this1 = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepListModelUnderPost(State.AppStorageUnit, aPostMd.Id, 1);
            if (this1 != null)
                for (int I1 = 0, _end = this1.ModelCount() - 1; I1 <= _end; I1 += 1)
                {
                    StepModel = (MvAuditStepModelsUnit.TStepMd)this1.GetModel(I1);
                    StepScope = WorkPaperScope.scAll;
                    // The scPU flag is added when aPURef appears in the step's PostTypeRefs. Steps
                    // without it keep only scAll.
                    if (MvAuditStepModelsUnit.TAuditStepHandler.ExistInList(MvAuditStepModelsUnit.TAuditStepHandler.AuditStepHandlerFactory.Instance, aPURef, StepModel.PostTypeRefs))
                        StepScope |= WorkPaperScope.scPU;
                    if (aPostMd.KeepAuditStepFilter(StepModel))
                        if (((byte)StepScope & (1 << (byte)aChoice)) != 0)
                            if (aExtraStep) State.ExtraList.Add(new MvSummaryReviewUnit.TExtraStepsObj(aPostMd.Id, StepModel));
                            else State.List.Add(StepModel);
                }
        }

        #region ShowPU
        /// <summary>
        /// Reads the "showPU" flag that PageFactory adds. The model has to have been built by
        /// PageFactory before this lookup.
        /// </summary>
        internal bool GetShowPU()
        {
            return ((MvModelUnit.TBoolMd)GetModelWithAddress("showPU")).Value;
        }

        /// <summary>
        /// Writes the same "showPU" flag that GetShowPU reads.
        /// </summary>
        internal void SetShowPU([In] bool Value)
        {
            ((MvModelUnit.TBoolMd)GetModelWithAddress("showPU")).Value = Value;
        }

        #endregion
        #region GetAccountGridSums


        /// <summary>
        /// Sums the account list of this post into two totals. Each account's GetUB(1) goes into
        /// ThisYear and GetUB(2) into LastYear, each converted to Currency before it is added.
        /// Balance and income posts read the same list by Id. Any other type, or a missing list,
        /// leaves both totals at 0.
        /// </summary>
        internal void GetAccountGridSums(out Currency ThisYear, out Currency LastYear)
        {
            int __AccountList_I;
            ThisYear = 0;
            LastYear = 0;
            AuditStorageUnit.TAuditStorageUnit AuditAppStorageUnit =
              (AuditStorageUnit.TAuditStorageUnit)MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(this);
            AccountUnit.IAccountList AccountList;
            switch (GetPostAccountType())
            {
                case ReTypes.TPostAccountType.pacBalance:
                    AccountList = AuditAppStorageUnit.PostAccountList.GetAccountList(Id);
                    break;
                case ReTypes.TPostAccountType.pacIncome:
                    AccountList = AuditAppStorageUnit.PostAccountList.GetAccountList(Id);
                    break;
                default:
                    AccountList = null;
                    break;
            }
            if (AccountList != null)
                for (__AccountList_I = 0; __AccountList_I <= AccountList.GetAccountCount() - 1; __AccountList_I++)
                {
                    AccountUnit.IAccountYears Account = AccountList.GetAccount(__AccountList_I);
                    ThisYear += (Currency)(Account.GetUB(1));
                    LastYear += (Currency)(Account.GetUB(2));
                }
        }
        #endregion

        #region PageFactory
        /// <summary>
        /// Adds every named submodel that the other methods look up by address: the "showPU" flag,
        /// the caption, the signature panels, and the conclusion and summary memos with their
        /// last-year copies and three add-to flags each. It also runs the error-on-post factory for
        /// this Id, which GetErrorNotationModel later reads.
        /// </summary>
        public override void PageFactory(MvNavigationTreeUnit.TMvFormItemMd ItemMd, [In] string FormCaption)
        {
            BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit = MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(ItemMd);
            AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("showPU", false, true), true);
            AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("caption-label", FormCaption), true);
            TopPanelFrameUnit.TTopPanel_Frame.EstablishClientRespSignAndDateMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "", 0, false);
            TopPanelFrameUnit.TTopPanel_Frame.EstablishAuditRespSignAndDateMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "", 0, false);
            TopPanelFrameUnit.TTopPanel_Frame.EstablishApprovedByMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "", 0);
            MvErrorOnPostUnit.TErrorOnPost.Factory(AppStorageUnit, Id);
            AddModel(new MvModelUnit.TStrMd("conclusiontext-memo", ""), true);
            AddModel(new MvModelUnit.TStrMd("conclusiontext-memo-last-year", ""), true);
            AddModel(new MvModelUnit.TBoolMd("add-to-pm-conclusion", false, true), true);
            AddModel(new MvModelUnit.TBoolMd("add-to-letter-conclusion", false, true), true);
            AddModel(new MvModelUnit.TBoolMd("add-to-modified-conclusion", false, true), true);
            AddModel(new MvModelUnit.TStrMd("summarytext-memo", ""), true);
            AddModel(new MvModelUnit.TStrMd("summarytext-memo-last-year", ""), true);
            AddModel(new MvModelUnit.TBoolMd("add-to-pm-summary", false, true), true);
            AddModel(new MvModelUnit.TBoolMd("add-to-letter-summary", false, true), true);
            AddModel(new MvModelUnit.TBoolMd("add-to-modified-summary", false, true), true);
        }
        #endregion

        #region AddOwnReportData
        /// <summary>
        /// Fills a printed report page with this post's closing sums, the chosen audit steps, and
        /// the conclusion and summary memos. The caption is always shown when posts without notes
        /// are to be included.
        /// </summary>
        public override void AddOwnReportData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
          MvNavigationTreeUnit.TItemMd TreeMd, ReTypes.TOwnReportOptions ReportOptions, PrintOwnReportUnit.TOwnReportPage ReportPage)
        {
            // The status bits are split into two groups. A bit in AuditNoteStatusMask counts only
            // when the step also has a non-blank note. A bit in PostStatusMask counts whether or
            // not there is a note.
            const ushort AuditNoteStatusMask = 14;
            const ushort PostStatusMask = 240;
            string LocalLang = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).LocalLanguage;
            bool Sorted;
            TObjectList StepItems;
            TMvWorkPaperStepItem StepItem;
            Currency ThisYear, LastYear;
            GetAccountGridSums(out ThisYear, out LastYear);

            ReportPage.LastYearClosing = (double)LastYear;
            ReportPage.CurrentYearClosing = (double)ThisYear;
            //decide if workpapercaption shall be visible or not
            //if current workpaper does not have any steps, then only show caption if parameter is set
            ReportPage.AlwaysShowWorkpaperCaption = ReportOptions.IncludePostsWithoutAnyNotes;
            string Dummy;

            // Uses the same unfiltered step view as GenerateReport, and the finally frees the
            // list.
            StepItems = CreateWorkProgramList(AppStorageUnit, TStepItemViewOption.sivoStep, "", out Sorted);
            try
            {
                for (int I = 0, _end1 = StepItems.Count - 1; I <= _end1; I += 1)
                {
                    StepItem = (TMvWorkPaperStepItem)StepItems[I];
                    // A step is added when any one of four cases holds. It can have no status
                    // while wsNotSet is requested. It can have a non-blank note and a shared
                    // note-mask bit. It can have a shared post-mask bit. Or it can have no status
                    // while posts without status are included. Example: option 16 and status 16
                    // give 16 & 16 & 240 = 16, so the step is added even with an empty note.
                    if (StepItem.IsStepRow())
                        if ((((ReportOptions.Status & ReTypes.TWhenStatusSet.wsNotSet) != 0) && (StepItem.StepRow.When.Status == 0))
                          || ((!string.IsNullOrEmpty(Elrevia.Vcl.Units.SysUtils.Trim(StepItem.StepRow.When.Note))) &&
                          ((((ushort)ReportOptions.Status & (ushort)StepItem.StepRow.When.Status & AuditNoteStatusMask) != 0)))
                          || ((((ushort)ReportOptions.Status & (ushort)StepItem.StepRow.When.Status & PostStatusMask) != 0))
                          || ((StepItem.StepRow.When.Status == 0) && ReportOptions.IncludePostsWithoutStatus1))
                            ReportPage.AddAuditSteps(StepItem.StepRow.StepModel.Header, StepItem.StepRow.When.Note);
                }
            }
            finally
            {
                StepItems.Free();
            }

            {
                // The frame is created here only for its label captions, which become the memo
                // titles. The finally frees it.
                object ControlObj = new MvWorkPaperViewUnit.TMvWorkPaperFrame(null);
                try
                {
                    if (ControlObj != null)
                    {
                        Dummy = ((MvWorkPaperViewUnit.TMvWorkPaperFrame)ControlObj).ConclusionText_Label.Caption;
                        // Passes the memo address and the three checkbox addresses, so AddNoteCb3
                        // can read the memo text and its flags straight from this model.
                        ReportPage.AddNoteCb3(Dummy, this, "conclusiontext-memo", new string[]
            { "add-to-pm-conclusion", "add-to-letter-conclusion", "add-to-modified-conclusion" }, ReTypes.TReportIncludeNCOption.ncNotes,
                          ReportOptions.Options);
                        Dummy = ((MvWorkPaperViewUnit.TMvWorkPaperFrame)ControlObj).SummaryText_Label.Caption;

                        ReportPage.AddNoteCb3(Dummy, this, "summarytext-memo", new string[]
            { "add-to-pm-summary", "add-to-letter-summary", "add-to-modified-summary" }, ReTypes.TReportIncludeNCOption.ncConclusion,
                          ReportOptions.Options);
                    }
                }
                finally
                {
                    TObjectHelper.Free(ControlObj);
                }
            }
        }
        #endregion

        /// <summary>
        /// Hidden from the property browser. It reads and writes the "showPU" submodel.
        /// </summary>
        [Browsable(false)]
        public bool ShowPU
        {
            get { return GetShowPU(); }
            set { SetShowPU(value); }
        }

        /// <summary>
        /// Read-only. It goes through GetKind, so reading it can throw when there is no matching
        /// tree item.
        /// </summary>
        [Browsable(false)]
        public ReTypes.TMvWorkPaperKind Kind
        {
            get { return GetKind(); }
        }

        /// <summary>
        /// Sets nothing beyond the base form model built from the tree item. The named submodels
        /// come later from PageFactory.
        /// </summary>
        public TMvWorkPaperModel(MvNavigationTreeUnit.TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        /// <summary>
        /// Builds the model from stored XML through the base constructor. The identifier attribute
        /// gives it the name "CreateXml".
        /// </summary>
        [TIdentifier("CreateXml")]
        public TMvWorkPaperModel(IXMLNode ModelElement, string FileVersion,
          [In] MvModelUnit.ModelNode.OptionalModelFlag OptionalFlag = 0) : base(ModelElement, FileVersion, OptionalFlag)
        {
        }

        /// <summary>
        /// Its values are used as bit positions in CollectStepModels: the kept step's scope has to
        /// contain the bit 1 &lt;&lt; value.
        /// </summary>
        internal enum StepChoice : byte
        {
            scAll = 0,
            RiskReview = 1,
            FinancialReview = 2,
            PostUnitRef = 3,
        }
    }
}
