/*
 * Converts Swedish-variant audit files forward from older build versions and rolls them into a new
 * financial year, by rewriting the model tree, tree items, key ratios, word-processor documents
 * and balance sheet rows held in the storage unit. FileNeedsConversion is the entry point for
 * version upgrades: it records conversion history, then calls the FromX_TO_Y steps in ascending
 * order, each guarded by a LessThan test on the file version, so an old file passes through nearly
 * every later step in turn. ConvertFinancialYear runs after the base year conversion and applies
 * year-rollover changes. Steps share state through AppStorageUnit, cast to TAuditStorageUnit, and
 * through ConversionContext or KeyRatioContext values passed by ref to the static helpers. Several
 * steps rely on fields added or items moved by earlier ones, so their order has to be kept.
 */
namespace AuditConversionSveUnit
{
    using System;

    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;

    using BaseAppStorageUnit;
    using AuditBasicUnit;
    using AuditStorageUnit;
    using AuditConversionUnit;

    using CustomDataRows;
    using AccountRows;
    using AccountRowIntervalUnit;
    using RowAttributeUnit;
    using RowUnit;
    using CompDataUnit;
    using WorkPageRowAttributeUnit;
    using KeyRatioRowAttributeUnit;
    using DataRowManagerAttributeConvertUnit;

    using WordProcessorAttributes;
    using WordProcessorModelManagerUnit;
    using WordProcessorModelUnit;
    using DocumentGeneratorModelManagerUnit;
    using DocumentGeneratorModelUnit;
    using CYVEVIAModelManagerUnit;

    using MvModelUnit;
    using MvNavigationTreeUnit;
    using MvPlanningUnit;
    using MvRoutineDescriptionUnit;
    using MvSummaryReviewUnit;
    using MvCompanyDescriptionUnit;
    using MvUtilsUnit;
    using MvStartPlanningHeadUnit;
    using MvFundamentalDataUnit;
    using MvDocumentationGuideUnit;
    using MvAuditStepModelsUnit;
    using MvAssignmentEntryUnit;
    using MvOtherInformationTopUnit;

    using AuditReportSveDocumentUnit;
    using AuditWpAttributeUnit;
    using AuditWpTemplateAttributeUnit;
    using AuditWpRoutinesUnit;
    using AuditFormMdUnit;
    using CountrySpecificBaseUnit;
    using CountrySpecificSveUnit;
    using GenericCheckListFrameUnit;
    using GenericCheckListDocumentUnit;
    using TopPanelFrameUnit;
    using CustMsgUnit;
    using BasicFunctionsUnit;
    using CYVEVIADateUnit;
    using LogNetUnit;
    using VersionUnit;
    using ReTypes;

    using UpdateBalanceSheet2020_1Unit;
    using UpdateBalanceSheet2020_2Unit;
    using UpdateBalanceSheet2021_2Unit;

    /// <summary>
    /// Swedish conversion rules on top of TAuditConversion: the overrides near the end are the
    /// entry points, and the internal methods above them are the steps and helpers they call. Most
    /// methods cast the inherited AppStorageUnit to TAuditStorageUnit, so they assume the storage
    /// unit is of that type.
    /// </summary>
    [TUnitName("AuditConversionSveUnit")]
    public class TAuditConversionSve : TAuditConversion
    {
        /// <summary>
        /// Inserts NewPost with its caption into the work page row attribute metadata of the given
        /// row manager, directly after the first post whose id equals PostToInsertAfter. Ids
        /// compare case-sensitively. A null manager or a missing anchor post leaves the metadata
        /// unchanged, and the method does not check whether NewPost already exists, which is why
        /// the caller tests ExistPostInRowmanager first. Example: posts 13C, 13D, 14A with anchor
        /// 13D become 13C, 13D, 13E, 14A.
        /// </summary>
        internal void InsertPostInRowmanager(TAuditStorageUnit AuditStorageUnit, TDataRowManager aDataRowManager, string NewPost, string NewPostCaption, string PostToInsertAfter)
        {
            if (aDataRowManager != null)
            {
                // The root metadata entry is fetched by a fixed attribute id and its instance is
                // cast to TWorkPageRowAttributeMetaData, so the manager must carry that metadata;
                // ExistPostInRowmanager reads the same entry.
                IRowAttributeMetaData RowAttributesRoot = aDataRowManager.RowAttributesMetaData.get_MetaData("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
                TWorkPageRowAttributeMetaData RowAttributInMetaData = (TWorkPageRowAttributeMetaData)RowAttributesRoot.GetInstance();
                for (int Ix = 0; Ix < RowAttributInMetaData.PostItemsCount; Ix++)
                {
                    if (SysUtils.CompareStr(RowAttributInMetaData.get_PostItems(Ix).PostId, PostToInsertAfter) == 0)
                    {
                        // Ix + 1 places the new post right after the anchor, and the break ends
                        // the scan, so only one copy is inserted even if the anchor id occurs more
                        // than once.
                        RowAttributInMetaData.InsertPost(AuditStorageUnit.LocalLanguage, NewPost, NewPostCaption, Ix+1);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when any post item in the work page row attribute metadata has exactly the
        /// id aPost, and false for a null manager or no match. The scan is linear and stops at the
        /// first hit. From2017_4_TO_2017_8 uses it as the guard that keeps a repeated run from
        /// inserting post 13E twice.
        /// </summary>
        internal bool ExistPostInRowmanager(TDataRowManager aDataRowManager, string aPost)
        {
            bool Result = false;
            if (aDataRowManager != null)
            {
                IRowAttributeMetaData RowAttributesRoot = aDataRowManager.RowAttributesMetaData.get_MetaData("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
                TWorkPageRowAttributeMetaData RowAttributInMetaData = (TWorkPageRowAttributeMetaData)RowAttributesRoot.GetInstance();
                for (int Ix = 0; Ix < RowAttributInMetaData.PostItemsCount; Ix++)
                {
                    if (SysUtils.CompareStr(RowAttributInMetaData.get_PostItems(Ix).PostId, aPost) == 0)
                    {
                        Result = true;
                        break;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Deletes planning models in the first year that carry the hard-coded materiality-and-risk
        /// form id but whose runtime class is exactly TMvPlanningModel. It walks two levels below
        /// /root/years[1]/: each child of the year is a group, and each child of a group is tested.
        /// A group is also deleted when this pass removed at least one model from it and left it
        /// empty; groups that were already empty stay.
        /// </summary>
        internal void RemoveAllOld_EvalOfMaterialityAndRisk()
        {
            TMd CompModel, ParentModel;
            string PathPart;
            TMd aMd;
            int i, k;
            bool DoSave;

            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            PathPart = SysUtils.AnsiLowerCase("/root/years[1]/");

            aMd = CompSt.ModelManager.GetModelWithAddress(PathPart);
            if (aMd != null)
            {
                // Both loops count down so that DeleteModel, which shifts later siblings down by
                // one, never makes the loop skip a model or read past the end.
                for (k = aMd.ModelCount() - 1; k >= 0; k--)
                {
                    // DoSave is reset per group, so the empty-group test below fires only for
                    // groups this pass actually changed.
                    DoSave = false;
                    ParentModel = aMd.GetModel(k);
                    for (i = ParentModel.ModelCount() - 1; i >= 0; i--)
                    {
                        CompModel = ParentModel.GetModel(i);
                        // The id test is case-insensitive, but the class name test is an exact
                        // ordinal match, so a model of a class derived from TMvPlanningModel
                        // reports its own class name and is kept even when it has the same form
                        // id.
                        if (SysUtils.SameText(CompModel.Id, TMvEvalOfMaterialityAndRiskPlanningModel.MaterialityRiskPlanningFactory.Instance.HardCodedFormId()) &&
                            SysUtils.CompareStr(
                                   TMd.ClassName(TObjectHelper.ClassType(CompModel) as TMd.MdClassBase),
                                   "TMvPlanningModel") == 0)
                        {
                            ParentModel.DeleteModel(i, true);
                            DoSave = true;
                        }
                    }
                    // A group left with zero models because of deletions here is removed from the
                    // year; testing ModelCount alone would also remove groups that were empty to
                    // begin with.
                    if ((ParentModel.ModelCount() == 0) && DoSave)
                        aMd.DeleteModel(k, true);
                }
            }
        }

        /// <summary>
        /// Removes every child of the item model found by the Group GUID whose Id equals Id
        /// exactly; a missing group does nothing. It counts down so that several matching children
        /// are all removed. Each child is cast to TItemMd, so the group is assumed to hold item
        /// models. From2013_3_TO_2013_4 uses it to drop the old start item before inserting its
        /// replacement.
        /// </summary>
        internal void RemoveForm(string Id, string Group)
        {
            TItemMd GroupModel, aFormItem;
            int i;

            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            
            GroupModel = TItemMd.FindItemMdFromGuid(Group, CompSt);
            if (GroupModel != null)
            {
                for (i = GroupModel.ModelCount() - 1; i >= 0; i--)
                {
                    aFormItem = (TItemMd)GroupModel.GetModel(i);
                    if (SysUtils.CompareStr(aFormItem.Id, Id) == 0)
                        GroupModel.DeleteModel(i, true);
                }
            }
        }

        /// <summary> Update Keyratios in data rowmanagers. </summary>
        internal void UpdateKeyratios()
        {
            // The context carries the storage unit into SplitPersonnelCostIntervals, which needs
            // it to read the chart-of-accounts metadata.
            KeyRatioContext Context = new KeyRatioContext();
            Context.AuditStorageUnit = (TAuditStorageUnit)AppStorageUnit;
            TCustomDataRow aRow;
            TDataRowManager IncomeStatementManager = Context.AuditStorageUnit.IncomeStatementDataRowManager;
            TDataRowManager BalanceSheetManager = Context.AuditStorageUnit.BalanceSheetDataRowManager;
            // Each manager is converted with KeyRatioRowAttributeConvertEvent as the per-row
            // mapping and KeyRatioRowAttributeRowNotFoundInTemplateEvent as the handler for rows
            // absent from the template, which opts those rows into conversion as well. A null
            // manager is skipped.
            if (IncomeStatementManager != null)
                TDataRowManagerAttributeConvert.Execute(Context.AuditStorageUnit, IncomeStatementManager, true, KeyRatioRowAttributeConvertEvent, KeyRatioRowAttributeRowNotFoundInTemplateEvent);
            if (BalanceSheetManager != null)
                TDataRowManagerAttributeConvert.Execute(Context.AuditStorageUnit, BalanceSheetManager, true, KeyRatioRowAttributeConvertEvent, KeyRatioRowAttributeRowNotFoundInTemplateEvent);

            // The personnel cost split runs after both conversions because it looks for intervals
            // tagged R5.1, the term the convert event assigns in place of R5. Only the income
            // statement is walked, and only TDataRow rows carry account intervals, so other row
            // kinds are passed over.
            if (IncomeStatementManager != null)
            {
                // GetNextRow with a null row is used here to get the first row; the loop then
                // follows GetNextRow on each row until it returns null, and an empty manager skips
                // the loop entirely.
                aRow = (TCustomDataRow)((TRowManager)IncomeStatementManager).GetNextRow((TRow)null);
                if (aRow != null)
                    do
                    {
                        if (aRow is TDataRow)
                            SplitPersonnelCostIntervals(ref Context, ((TDataRow)aRow).AccountIntervals);
                        aRow = (TCustomDataRow)((TRow)aRow).GetNextRow();
                    } while (aRow != null);
            }
        }

        /// <summary>
        /// Maps an old key ratio term on one row to its new term. R5 becomes R5.1. R3 becomes R3.1
        /// when the master row id is in the second group of three ids and R3.2 otherwise, so the
        /// first group of three and any unlisted row both give R3.2. R6.1, R21 and B27 are cleared
        /// to an empty term. Other terms, a null attribute list or a row without a key ratio
        /// attribute are left alone. Example: R3 on an unlisted master row becomes R3.2.
        /// </summary>
        internal void KeyRatioRowAttributeConvertEvent(TRowAttributeList CurrentAttributes, TRowAttributeList MasterAttributes, string MasterRowId)
        {
            if (CurrentAttributes != null)
            {
                TKeyRatioRowAttribute aKeyRatioAttribute;
                // The same fixed attribute id identifies the key ratio attribute in
                // SplitPersonnelCostIntervals, so both places have to change together.
                IRowAttribute aRowAttribute = CurrentAttributes.ContainsId("{14CAAB61-5005-4C5F-BF7D-D72C7C922C58}");
                if (aRowAttribute != null)
                {
                    aKeyRatioAttribute = (TKeyRatioRowAttribute)aRowAttribute.GetInstance();
                    string KeyRatioTerm = aKeyRatioAttribute.GetTerm();
                    if (SysUtils.CompareStr(KeyRatioTerm, "R5") == 0)
                        aKeyRatioAttribute.SetValueEx("R5.1", true);
                    else
                        if (SysUtils.CompareStr(KeyRatioTerm, "R3") == 0)
                        {
                            if ((SysUtils.CompareStr(MasterRowId, "{9D7F8D4C-464A-4C7F-A66E-901AA4B80115}") == 0) ||
                                (SysUtils.CompareStr(MasterRowId, "{FE2C5104-F64A-4F6E-B0D1-148948D726CF}") == 0) ||
                                (SysUtils.CompareStr(MasterRowId, "{0960163B-4E5C-4B61-AABF-6C51F70C5162}") == 0))
                                aKeyRatioAttribute.SetValueEx("R3.2", true);
                            else
                                if ((SysUtils.CompareStr(MasterRowId, "{53B21C42-A8FE-46A3-BE4E-27F4AAD8E5B3}") == 0) ||
                                (SysUtils.CompareStr(MasterRowId, "{7FA3D159-B1E5-48CD-B399-DD3616E87AA7}") == 0) ||
                                (SysUtils.CompareStr(MasterRowId, "{3D4A08E8-2C0A-48BB-B872-055DFA46AD3A}") == 0))
                                aKeyRatioAttribute.SetValueEx("R3.1", true);
                            else
                                aKeyRatioAttribute.SetValueEx("R3.2", true);
                        }
                        else
                        {
                            if ((SysUtils.CompareStr(KeyRatioTerm, "R6.1") == 0) ||
                                (SysUtils.CompareStr(KeyRatioTerm, "R21") == 0) ||
                                (SysUtils.CompareStr(KeyRatioTerm, "B27") == 0))
                            {
                                // Clearing these terms detaches the row from ratios that
                                // UpdateKeyRatioDefinitions deletes after this conversion has run.
                                aKeyRatioAttribute.SetValueEx("", true);
                            }
                        }
                }
            }
        }

        /// <summary>
        /// Sets the flag unconditionally, so rows missing from the template are converted by the
        /// same event as rows that match it.
        /// </summary>
        internal void KeyRatioRowAttributeRowNotFoundInTemplateEvent(TDataRow Row, ref bool DoConvertAttributes)
        {
            DoConvertAttributes = true;
        }

        /// <summary>
        /// Retitles the routine head tree item and adds four fields to its form model: two empty
        /// strings and two false flags. A missing tree item or form model leaves everything
        /// unchanged. The flag and memo names match those MoveRoutineDataFrom_Consider_Into_Head
        /// writes into, and From2013_3_TO_2013_4 calls this method just before that one.
        /// </summary>
        internal void AddConclutionIntoRoutineHeadModel()
        {
            TItemMd RoutineHeadItemMd;
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            // The search runs in the tree model from GetTreeModel(false), and the form model is
            // then resolved separately through the item's Mv address.
            RoutineHeadItemMd = TItemMd.FindItemMdFromGuid("{F246568A-C8F4-4662-B8A2-058A6333EEBC}", CompSt.GetTreeModel(false));
            if (RoutineHeadItemMd != null)
            {
                RoutineHeadItemMd.Caption = "Rutinbeskrivningar med \"Vad kan gå fel\"";

                TMd aModelBase = CompSt.ModelManager.GetModelWithAddress(RoutineHeadItemMd.GetMvAddress());
                if (aModelBase != null)
                {
                    aModelBase.AddModel(new TStrMd("conclusion-memo", ""), true);
                    aModelBase.AddModel(new TStrMd("conclusion-last-year", ""), true);
                    aModelBase.AddModel(new TBoolMd("add-to-pm-concl", false, true), true);
                    aModelBase.AddModel(new TBoolMd("add-to-letter-concl", false, true), true);
                }
            }
        }

        /// <summary>
        /// Moves data upward: the item found by GUID is treated as the head and its owner item as
        /// the target. The head's conclusion memo and two flags are copied into the owner's form
        /// model, where the flags live under shorter ids (add-to-pm-conclusion into
        /// add-to-pm-concl, add-to-letter-conclusion into add-to-letter-concl). The head tree item
        /// is detached from its owner and its form model removed from the parent model. A value is
        /// copied only when both source and target fields are found.
        /// </summary>
        internal void MoveRoutineDataFrom_Consider_Into_Head()
        {
            TItemMd RoutineConsiderItemMd, RoutineHeadItemMd;
            TMd aModelBase_Head, aModelBase_Consider, aModelBase_Parent;
            string RoutineDataStr;
            TMd foundModel = null, foundModelB = null;

            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            RoutineHeadItemMd = TItemMd.FindItemMdFromGuid("{DB819544-6EE1-436F-8359-43BC68E394BB}", CompSt.GetTreeModel(false));
            if (RoutineHeadItemMd != null)
            {
                // The head's form model is resolved by address first, before the tree item is
                // detached from its owner below.
                aModelBase_Head = CompSt.ModelManager.GetModelWithAddress(RoutineHeadItemMd.GetMvAddress());

                // GetModelsExtenders is given the head item while it is still a child, and only
                // then is the head removed from the owner's children.
                RoutineConsiderItemMd = (TItemMd)RoutineHeadItemMd.Owner;
                RoutineConsiderItemMd.GetModelsExtenders(RoutineHeadItemMd);
                RoutineConsiderItemMd.RemoveModel(RoutineHeadItemMd);

                if (aModelBase_Head != null)
                {
                    if (RoutineConsiderItemMd != null)
                    {
                        aModelBase_Consider = CompSt.ModelManager.GetModelWithAddress(RoutineConsiderItemMd.GetMvAddress());
                        if (aModelBase_Consider != null)
                        {
                            // foundModel serves both lookups, so the memo string is read into
                            // RoutineDataStr before the second lookup overwrites foundModel.
                            if (aModelBase_Head.FindModel("conclusion-memo", ref foundModel, false))
                            {
                                RoutineDataStr = ((TStrMd)foundModel).Value;
                                if (aModelBase_Consider.FindModel("conclusion-memo", ref foundModel, false))
                                    ((TStrMd)foundModel).Value = RoutineDataStr;
                            }
                            // The flags use two variables, foundModel for the source and
                            // foundModelB for the target, because both values are needed at the
                            // same time.
                            if (aModelBase_Head.FindModel("add-to-pm-conclusion", ref foundModel, false))
                                if (aModelBase_Consider.FindModel("add-to-pm-concl", ref foundModelB, false))
                                    ((TBoolMd)foundModelB).Value = ((TBoolMd)foundModel).Value;
                            if (aModelBase_Head.FindModel("add-to-letter-conclusion", ref foundModel, false))
                                if (aModelBase_Consider.FindModel("add-to-letter-concl", ref foundModelB, false))
                                    ((TBoolMd)foundModelB).Value = ((TBoolMd)foundModel).Value;
                        }
                    }
                    // The head form model is removed once its values have been read; this also
                    // happens when the owner's form model was not found, in which case none of the
                    // values are copied anywhere.
                    aModelBase_Parent = aModelBase_Head.Owner;
                    aModelBase_Parent.RemoveModel(aModelBase_Head);
                }
            }
        }

        /// <summary>
        /// Reshapes the bookkeeping principles form found by GUID into a new field layout. Old memo
        /// fields are renamed to new ids, texts that no longer have a field of their own are
        /// appended to the conclusion under a heading, and each section gets false pm and letter
        /// flags. Nothing happens when the form is not found. The fields read here are cast
        /// straight after FindModel, so they are assumed to exist.
        /// </summary>
        internal void BookkeepingPrinciplesSveToCommon()
        {
            TStrMd ConsolidationPrinciplesStrMd;
            TStrMd ConclusionStrMd;
            string StrPart;

            TItemMd BookkeepingPrinciplesItemMd;
            TMd BookkeepingPrinciplesModel;

            FindTreeNodeAndFormMd("{E7D3D0EE-29C1-4F19-BF0B-0D88F78507D2}", out BookkeepingPrinciplesItemMd, out BookkeepingPrinciplesModel);

            if (BookkeepingPrinciplesModel != null)
            {
                // The punctual text is captured before the rename, because the renamed field is
                // then emptied and the old text moves into the new accounting-issues field.
                // Example: punctualtext-memo holding X ends as an empty
                // accounting-and-valuation-principles and an accounting-issues holding X.
                StrPart = ((TStrMd)BookkeepingPrinciplesModel.FindModel("punctualtext-memo", false)).Value;
                BookkeepingPrinciplesModel.RenameChildModelId("punctualtext-memo", "accounting-and-valuation-principles");
                ((TStrMd)BookkeepingPrinciplesModel.FindModel("accounting-and-valuation-principles", false)).Value = "";
                BookkeepingPrinciplesModel.AddModel(new TBoolMd("add-to-pm-accounting-and-valuation-principles", false, true), false);
                BookkeepingPrinciplesModel.AddModel(new TBoolMd("add-to-letter-accounting-and-valuation-principles", false, true), false);
                BookkeepingPrinciplesModel.AddModel(new TStrMd("accounting-issues", StrPart), false);
                BookkeepingPrinciplesModel.AddModel(new TBoolMd("add-to-pm-accounting-issues", false, true), false);
                BookkeepingPrinciplesModel.AddModel(new TBoolMd("add-to-letter-accounting-issues", false, true), false);

                // ConclusionStrMd is held as a reference and appended to twice below; renaming it
                // last keeps the same object, so the appended text survives under the new id.
                ConsolidationPrinciplesStrMd = (TStrMd)BookkeepingPrinciplesModel.FindModel("consolidation-principlestext-memo", false);
                ConclusionStrMd = (TStrMd)BookkeepingPrinciplesModel.FindModel("conclusiontext-memo", false);
                // Consolidation text is appended only when non-empty. Example: conclusion C and
                // consolidation Y give C, a line break, the heading literal, a line break, then Y;
                // an empty Y leaves C unchanged.
                if (SysUtils.CompareStr(ConsolidationPrinciplesStrMd.Value, "") != 0)
                    ConclusionStrMd.Value =
                        ConclusionStrMd.Value +
                        Environment.NewLine +
                        "Koncernredovisningsprinciper:" +
                        Environment.NewLine +
                        ConsolidationPrinciplesStrMd.Value;
                // The consolidation field is emptied before it is renamed to related-parties, so
                // the new section starts blank and the old text lives on only in the conclusion.
                ConsolidationPrinciplesStrMd.Value = "";

                BookkeepingPrinciplesModel.RenameChildModelId("consolidation-principlestext-memo", "related-parties");
                BookkeepingPrinciplesModel.AddModel(new TBoolMd("add-to-pm-related-parties", false, true), false);
                BookkeepingPrinciplesModel.AddModel(new TBoolMd("add-to-letter-related-parties", false, true), false);

                // Other principles follow the same pattern: capture the text, rename the field to
                // accounting-estimates, empty it, then append the captured text to the conclusion
                // under its own heading if it was non-empty.
                StrPart = ((TStrMd)BookkeepingPrinciplesModel.FindModel("other-principlestext-memo", false)).Value;
                BookkeepingPrinciplesModel.RenameChildModelId("other-principlestext-memo", "accounting-estimates");
                ((TStrMd)BookkeepingPrinciplesModel.FindModel("accounting-estimates", false)).Value = "";
                if (SysUtils.CompareStr(StrPart, "") != 0)
                    ConclusionStrMd.Value =
                        ConclusionStrMd.Value +
                        Environment.NewLine +
                        "Övriga principer:" +
                        Environment.NewLine +
                        StrPart;

                BookkeepingPrinciplesModel.AddModel(new TBoolMd("add-to-pm-accounting-estimates", false, true), false);
                BookkeepingPrinciplesModel.AddModel(new TBoolMd("add-to-letter-accounting-estimates", false, true), false);

                // The account text field is dropped without its value being carried anywhere, and
                // unusual-transactions is added as a new empty section.
                BookkeepingPrinciplesModel.DeleteModelIfExists("accounttext-memo", false);
                BookkeepingPrinciplesModel.AddModel(new TStrMd("unusual-transactions", ""), false);
                BookkeepingPrinciplesModel.AddModel(new TBoolMd("add-to-pm-unusual-transactions", false, true), false);
                BookkeepingPrinciplesModel.AddModel(new TBoolMd("add-to-letter-unusual-transactions", false, true), false);

                // Fiscal, charge and audit texts keep their values and are only renamed, with new
                // flag pairs added beside them.
                BookkeepingPrinciplesModel.RenameChildModelId("fiscaltext-memo", "tax-issues");
                BookkeepingPrinciplesModel.AddModel(new TBoolMd("add-to-pm-tax-issues", false, true), false);
                BookkeepingPrinciplesModel.AddModel(new TBoolMd("add-to-letter-tax-issues", false, true), false);

                BookkeepingPrinciplesModel.RenameChildModelId("chargetext-memo", "charge-issues");
                BookkeepingPrinciplesModel.AddModel(new TBoolMd("add-to-pm-charge-issues", false, true), false);
                BookkeepingPrinciplesModel.AddModel(new TBoolMd("add-to-letter-charge-issues", false, true), false);

                BookkeepingPrinciplesModel.RenameChildModelId("audittext-memo", "audit-related-challenges");
                BookkeepingPrinciplesModel.AddModel(new TBoolMd("add-to-pm-audit-related-challenges", false, true), false);
                BookkeepingPrinciplesModel.AddModel(new TBoolMd("add-to-letter-audit-related-challenges", false, true), false);

                // The conclusion is renamed after all appends, so the text collected in
                // ConclusionStrMd ends up under the id conclusion.
                BookkeepingPrinciplesModel.RenameChildModelId("conclusiontext-memo", "conclusion");
                BookkeepingPrinciplesModel.RenameChildModelId("add-to-pm-conclusion", "add-to-pm-conclusion");
                BookkeepingPrinciplesModel.RenameChildModelId("add-to-letter-conclusion", "add-to-letter-conclusion");
            }
        }

        /// <summary>
        /// Reorganises the audit strategy area in three phases. Two specific children of the
        /// balance-point item are copied to the front of the goal item and the originals deleted.
        /// Texts from two other forms are then merged into the balance-point form's annotations,
        /// evaluation and risk fields. Finally those two source forms and their tree nodes are
        /// removed, which has to come after the reads.
        /// </summary>
        internal void HandleAuditstrategi()
        {
            TItemMd BarnItemMd;
            int Ix;
            TMd aMd;

            TItemMd StrategyBalPointItemMd, StrategyGoalItemMd;
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            StrategyBalPointItemMd = TItemMd.FindItemMdFromGuid("{DDE224D1-5B43-4D9C-AAE9-9F90CD856DBF}", CompSt);
            StrategyGoalItemMd = TItemMd.FindItemMdFromGuid("{FFA087FC-BCF0-4145-9704-8E8DB09D9269}", CompSt);
            // Only the first child with the matching Id is handled; the break also stops the loop
            // right after DeleteModel shifts the remaining indices.
            for (Ix = 0; Ix < StrategyBalPointItemMd.ModelCount(); Ix++)
            {
                BarnItemMd = (TItemMd)StrategyBalPointItemMd.GetModel(Ix);
                if (SysUtils.CompareStr(BarnItemMd.Id, "{B0DA4CEF-39B3-461C-9EF4-00C3BE63ECEA}") == 0)
                {
                    // DuplicateByStreaming makes a copy through the model manager class of this
                    // storage unit; the copy is inserted before the original is deleted, so the
                    // child's data exists in one place or the other throughout.
                    aMd = TModelManager.DuplicateByStreaming(TObjectHelper.ClassType(CompSt.ModelManager) as TModelManager.ModelManagerClassBase, BarnItemMd, "");
                    // Index 0 places the copy first. Because the second block below also inserts
                    // at 0, the child moved second ends up ahead of the one moved first.
                    StrategyGoalItemMd.InsertModel(0, aMd, true);
                    StrategyBalPointItemMd.DeleteModel(Ix, true);
                    break;
                }
            }

            // Both items are looked up again for the second move, and its scan restarts from index
            // 0 because the first move changed the child list.
            StrategyBalPointItemMd = TItemMd.FindItemMdFromGuid("{DDE224D1-5B43-4D9C-AAE9-9F90CD856DBF}", CompSt);
            StrategyGoalItemMd = TItemMd.FindItemMdFromGuid("{FFA087FC-BCF0-4145-9704-8E8DB09D9269}", CompSt);
            for (Ix = 0; Ix < StrategyBalPointItemMd.ModelCount(); Ix++)
            {
                BarnItemMd = (TItemMd)StrategyBalPointItemMd.GetModel(Ix);
                if (SysUtils.CompareStr(BarnItemMd.Id, "{1F8D8DDC-75CA-486B-A282-29B9365AAD6F}") == 0)
                {
                    aMd = TModelManager.DuplicateByStreaming(TObjectHelper.ClassType(CompSt.ModelManager) as TModelManager.ModelManagerClassBase, BarnItemMd, "");
                    StrategyGoalItemMd.InsertModel(0, aMd, true);
                    StrategyBalPointItemMd.DeleteModel(Ix, true);
                    break;
                }
            }

            TItemMd aItemMd;
            TMd RABData2008Model, RABDataModel;
            // Only the form models are used here; aItemMd is an out slot that each
            // FindTreeNodeAndFormMd call overwrites.
            FindTreeNodeAndFormMd("{DDE224D1-5B43-4D9C-AAE9-9F90CD856DBF}", out aItemMd, out RABDataModel);
            FindTreeNodeAndFormMd("{9DA805FB-29A8-47E2-83C7-5B894F5D75E8}", out aItemMd, out RABData2008Model);

            // The emphasis text is appended after two line breaks when annotations already holds
            // text, and replaces it when annotations is empty. Example: annotations A and emphasis
            // E give A, a blank line, then E.
            if ((RABData2008Model != null) && (RABDataModel != null))
                if (SysUtils.CompareStr(((TStrMd)RABDataModel.FindModel("annotations", false)).Value, "") != 0)
                    ((TStrMd)RABDataModel.FindModel("annotations", false)).Value =
                        ((TStrMd)RABDataModel.FindModel("annotations", false)).Value
                        + Environment.NewLine
                        + Environment.NewLine
                        + RABData2008Model.FindModel("evaluation-emphasis-text", false).ValueAsString();
                else
                    ((TStrMd)RABDataModel.FindModel("annotations", false)).Value =
                        RABData2008Model.FindModel("evaluation-emphasis-text", false).ValueAsString();

            // RABData2008Model is reused for a second source form, whose descript text overwrites
            // the evaluation field outright instead of being appended.
            FindTreeNodeAndFormMd("{52DACA35-8497-4F36-9C97-FAACC9A08946}", out aItemMd, out RABData2008Model);
            if ((RABData2008Model != null) && (RABDataModel != null))
                ((TStrMd)RABDataModel.FindModel("evaluation", false)).Value =
                    RABData2008Model.FindModel("descript", false).ValueAsString();

            // The inherent risk text is copied into risk and its field then removed, so the value
            // moves instead of being kept twice.
            if (RABDataModel != null)
            {
                ((TStrMd)RABDataModel.FindModel("risk", false)).Value = RABDataModel.FindModel("inherred-risk-on-annual-report", false).ValueAsString();
                RABDataModel.RemoveModel(RABDataModel.FindModel("inherred-risk-on-annual-report", false));
            }

            // The two source forms are removed last because the merges above read from them.
            RemoveTreeNodeAndFormMd("{9DA805FB-29A8-47E2-83C7-5B894F5D75E8}");
            RemoveTreeNodeAndFormMd("{52DACA35-8497-4F36-9C97-FAACC9A08946}");
        }

        /// <summary>
        /// Sets show-details to false on every routine description that is a process but not an IT
        /// process, and does nothing when TestOfInternalControls is true.
        /// SetModelOnTestOfInternalControlsOnRoutineDescription is its mirror; From2013_3_TO_2013_4
        /// calls both with the same value, so exactly one of them acts.
        /// </summary>
        internal void VerifyTestOfInternalControlsOnRoutineDescription(bool TestOfInternalControls)
        {
            TMd RoutineDescriptionModel;
            TMd aMd = null;
            int k;
            TMvRoutineDescription_Model aRoutineDescriptionModel;

            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            if (!TestOfInternalControls)
            {
                RoutineDescriptionModel = CompSt.ModelManager.GetModelWithAddress("/root/years[1]/routine-description");
                if (RoutineDescriptionModel != null)
                {
                    for (k = 0; k < RoutineDescriptionModel.ModelCount(); k++)
                    {
                        // Children of other classes are skipped by the type test, and a routine
                        // description without a show-details field is left unchanged.
                        if (RoutineDescriptionModel.GetModel(k) is TMvRoutineDescription_Model)
                        {
                            aRoutineDescriptionModel = RoutineDescriptionModel.GetModel(k) as TMvRoutineDescription_Model;
                            if (aRoutineDescriptionModel.IsProcess() && (!aRoutineDescriptionModel.IsItProcess()))
                            {
                                if (aRoutineDescriptionModel.FindModel("show-details", ref aMd, false))
                                    ((TBoolMd)aMd).Value = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of VerifyTestOfInternalControlsOnRoutineDescription: when TestOfInternalControls
        /// is true it sets show-details to true on routine descriptions that are processes but not
        /// IT processes, and when the flag is false it does nothing.
        /// </summary>
        internal void SetModelOnTestOfInternalControlsOnRoutineDescription(bool TestOfInternalControls)
        {
            TMd RoutineDescriptionModel;
            TMd aMd = null;
            int k;
            TMvRoutineDescription_Model aRoutineDescriptionModel;

            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            if (TestOfInternalControls)
            {
                RoutineDescriptionModel = CompSt.ModelManager.GetModelWithAddress("/root/years[1]/routine-description");
                if (RoutineDescriptionModel != null)
                {
                    for (k = 0; k < RoutineDescriptionModel.ModelCount(); k++)
                    {
                        if (RoutineDescriptionModel.GetModel(k) is TMvRoutineDescription_Model)
                        {
                            aRoutineDescriptionModel = RoutineDescriptionModel.GetModel(k) as TMvRoutineDescription_Model;
                            if (aRoutineDescriptionModel.IsProcess() && (!aRoutineDescriptionModel.IsItProcess()))
                            {
                                if (aRoutineDescriptionModel.FindModel("show-details", ref aMd, false))
                                    ((TBoolMd)aMd).Value = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the documentation guide form after a change of regulatory basis: it finds the
        /// guide's form item in the tree model, reloads the guide's question list from the question
        /// file path for the guide's class, and resets the guide help text in the top panel to the
        /// message tied to the item's guide text number. A missing form item or form model does
        /// nothing. ConvertFinancialYear calls it before it writes the new law type.
        /// </summary>
        internal void UpdateDocumentationGuideFromRsToIsa()
        {
            TMvFormItemMd aFormItemMd;
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;

            aFormItemMd = TMvFormItemMd.FindFormItemMd(TMvFormItemMd.TFormItemMdKind.formstate, TMd.ClassName((TMd.MdClassBase)TMvDocumentationGuideModel.DocumentationOptionSource.DefaultOptionSource), CompSt.GetTreeModel(true));
            if (aFormItemMd != null)
            {
                TAuditFormMd AuditFormMd = (TAuditFormMd)aFormItemMd.GetAuditFormMd();
                if (AuditFormMd != null)
                {
                    // The form model is cast to TMvDocumentationGuideModel, so the item found by
                    // the default option source class name must carry such a model.
                    TMvDocumentationGuideModel DocumentationGuideModel = (TMvDocumentationGuideModel)AuditFormMd;
                    DocumentationGuideModel.LoadQuestionList(TMvDocumentationGuideModel.QuestionFilePath(TObjectHelper.ClassType(DocumentationGuideModel) as TMvDocumentationGuideModel.DocumentationOptionSource));
                    TTopPanel_Frame.SetHelpText(TTopPanel_Frame.TMode.tpmDocGuide, DocumentationGuideModel, TCustomerOverrideMsg.GetMsg(TCustomerOverrideMsg.TOperation.imValueExplanation, aFormItemMd.GuideTextNumber));
                }
            }
        }
        
        /// <summary>
        /// Rearranges the analysis area. The analysis item is detached and reinserted directly
        /// after the relation cost item, a new analysis head is added under the routine head with
        /// an import control, and a tree-model analysis item is moved to index 1 under the routine
        /// head. Each part checks its own lookups; if the analysis item is found but the relation
        /// cost item is not, the analysis item stays detached.
        /// </summary>
        internal void CreateNewAnalysisMd()
        {
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            TItemMd AnalysisItemMd, RoutineHeadItemMd, TreeModelAnalysisItemMd;
            AnalysisItemMd = TItemMd.FindItemMdFromGuid("{470771ED-C640-4FB8-A3CE-0DEFDF94D026}", CompSt);
            if (AnalysisItemMd != null)
            {
                AnalysisItemMd.Owner.ExtractModel(AnalysisItemMd);
                TItemMd RelationCostItemMd = TItemMd.FindItemMdFromGuid("{28E899DD-7883-40D9-BA88-32A768CEE3C3}", CompSt);
                if (RelationCostItemMd != null)
                {
                    // The position is read after the analysis item was extracted. Example:
                    // relation cost at index 3 puts the analysis item at index 4, right behind it.
                    int pos = RelationCostItemMd.Owner.IndexOf(RelationCostItemMd);
                    RelationCostItemMd.Owner.InsertModel(pos + 1, AnalysisItemMd, true);
                }
            }

            // The routine head is searched in the storage unit here, while the analysis item that
            // moves under it at the end is searched in the tree model from GetTreeModel(true).
            RoutineHeadItemMd = TItemMd.FindItemMdFromGuid("{F246568A-C8F4-4662-B8A2-058A6333EEBC}", CompSt);
            if (RoutineHeadItemMd != null)
            {
                TItemMd aNewItmMd2 = TSveCountrySpecific.AddAnalysisHeadItemMd(RoutineHeadItemMd, true);
                TSveCountrySpecific.AddImportControlToItemMd(aNewItmMd2);
            }

            TreeModelAnalysisItemMd = TItemMd.FindItemMdFromGuid("{4EBE44A8-E938-433C-9069-1461104F8648}", CompSt.GetTreeModel(true));
            if ((TreeModelAnalysisItemMd != null) && (RoutineHeadItemMd != null))
            {
                // The item is extracted from its old owner before InsertModel, so it sits under
                // one parent only; index 1 places it second under the routine head.
                TreeModelAnalysisItemMd.Owner.ExtractModel(TreeModelAnalysisItemMd);
                RoutineHeadItemMd.InsertModel(1, TreeModelAnalysisItemMd, true);
            }
        }

        /// <summary>
        /// Removes the old checklist entry whose xcl-name is Note from the note's multi-checklist
        /// list and can add a large-company entry. Used is true when the note's current checklist
        /// file name is Note. The entry is deleted when DoDeleteIfUsed is true or when it is not
        /// used; then the file name is set to Note-small and true is returned. Example: (false,
        /// used) keeps the entry and returns false, while (true, used) deletes it. CreateK3 appends
        /// a Note-large entry whether or not anything was deleted.
        /// </summary>
        internal bool ChecklistDeleteGamlaAarl(bool DoDeleteIfUsed, bool CreateK3)
        {
            bool Result = false;
            int i;
            TMd NoteModel, ListModel, ItemModel;
            bool FoundGamlaAarl;
            bool Used;
            int GamlaAaarlIndex = default;

            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            NoteModel = CompSt.ModelManager.GetModelWithAddress("/root/years[1]/note");
            ListModel = CompSt.ModelManager.GetModelWithAddress("/root/years[1]/note/multichecklist-list");
            if (NoteModel != null && ListModel != null)
            {
                FoundGamlaAarl = false;
                Used = false;
                // The loop condition stops at the first Note entry; GamlaAaarlIndex records its
                // position, and only that one entry is considered for deletion.
                for (i = 0; (FoundGamlaAarl == false) && (i < ListModel.ModelCount()); i++)
                {
                    ItemModel = ListModel.GetModel(i);
                    string SelectedXclName = TMvUtil.GetStrModelValue(ItemModel, "xcl-name");
                    if (SysUtils.CompareStr(SelectedXclName, "Note") == 0)
                    {
                        FoundGamlaAarl = true;
                        GamlaAaarlIndex = i;
                        // The note is assumed to have a multiplechecklistfilename field, since the
                        // result of FindModel is cast and read without a check.
                        TStrMd aMd = (TStrMd)NoteModel.FindModel("multiplechecklistfilename", false);
                        if (SysUtils.CompareStr(aMd.ValueAsString(), SelectedXclName) == 0)
                            Used = true;
                    }
                }

                if (FoundGamlaAarl)
                    if (DoDeleteIfUsed || (!DoDeleteIfUsed && !Used))
                    {
                        ListModel.DeleteModel(GamlaAaarlIndex, true);
                        ((TStrMd)NoteModel.FindModel("multiplechecklistfilename", false)).Value = "Note-small";
                        Result = true;
                    }

                // The two callers pass opposite flags: From2021_3_TO_2021_5 passes (false, true)
                // and ConvertFinancialYear passes (true, false), so only the version step adds the
                // Note-large entry.
                if (CreateK3)
                {
                    // AddModel followed by GetModel at ModelCount minus one assumes the new item
                    // is appended at the end of the list.
                    ListModel.AddModel(new TMd("checklist-item"), true);
                    ItemModel = ListModel.GetModel(ListModel.ModelCount() - 1);
                    ItemModel.AddModel(new TStrMd("item-caption", "Noter K3-företag"), true);
                    ItemModel.AddModel(new TStrMd("xcl-name", "Note-large"), true);
                    ItemModel.AddModel(new TBoolMd("item-selected", false, true), true);
                }
            }

            return Result;
        }

        /// <summary>
        /// Renames captions and categories for files older than 2011.2. Under the item found by
        /// GUID, each child of type TReportToWp gets a new caption, and each word-processor
        /// document whose category matches the old literal case-insensitively gets the new
        /// category. Both renames sit inside the null check, so the document categories change only
        /// when the item exists. Start and end are logged.
        /// </summary>
        internal void From2011_1_TO_2011_2(TBuildVersion FileVersion)
        {
            TItemMd RoutineHeadItemMd;
            int i;
            TAuditWpAttribute aWpAttribute;

            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            TLog.Msg(TLog.LogClass.Instance, "{91DE5657-34EC-4FED-B58B-2AD009266CC8}", TLogLevel.llNormal, TLogType.ltInfo, "From2011_1_TO_2011_2 START");
            RoutineHeadItemMd = TItemMd.FindItemMdFromGuid("{F041CBAF-0562-4B44-A833-99707A6D053A}", CompSt);
            if (RoutineHeadItemMd != null)
            {
                for (i = 0; i < RoutineHeadItemMd.ModelCount(); i++)
                    if (RoutineHeadItemMd.GetModel(i) is TReportToWp)
                        ((TReportToWp)RoutineHeadItemMd.GetModel(i)).Caption = "Övergripande revisionsstrategi";
                for (i = 0; i < ((TMEPModelManager)CompSt.WpModelManager).ModelsCount; i++)
                {
                    // GetWpAttribute yields the audit attribute of each document, and its Category
                    // is compared with SameText, so casing differences still match.
                    aWpAttribute = TWpRoutines.GetWpAttribute(CompSt.WpModelManager.get_Models(i));
                    if (SysUtils.SameText(aWpAttribute.Category, "Övergripande revisionsplan"))
                        aWpAttribute.Category = "Övergripande revisionsstrategi";
                }
            }
            TLog.Msg(TLog.LogClass.Instance, "{817BF554-7C75-4598-8991-BD6155B835C6}", TLogLevel.llNormal, TLogType.ltInfo, "From2011_1_TO_2011_2 END");
        }

        /// <summary>
        /// Step for files older than 2011.3; its only work is
        /// RemoveAllOld_EvalOfMaterialityAndRisk, framed by start and end log lines.
        /// </summary>
        internal void From2011_2_TO_2011_3(TBuildVersion FileVersion)
        {
            TLog.Msg(TLog.LogClass.Instance, "{65B7688A-6449-4157-BD60-0634314D3825}", TLogLevel.llNormal, TLogType.ltInfo, "From2011_2_TO_2011_3 START");
            RemoveAllOld_EvalOfMaterialityAndRisk();
            TLog.Msg(TLog.LogClass.Instance, "{F862C806-5CA3-4AF4-9B9D-E786D58E3713}", TLogLevel.llNormal, TLogType.ltInfo, "From2011_2_TO_2011_3 END");
        }

        /// <summary>
        /// Adds two flags to the first year's audit report model, with the-board defaulting to
        /// true, and removes word-processor documents tied to older financial years.
        /// </summary>
        internal void From2011_3_TO_2012_1(TBuildVersion FileVersion)
        {
            TLog.Msg(TLog.LogClass.Instance, "{9951FDCD-F957-4926-875F-2FAA5647124C}", TLogLevel.llNormal, TLogType.ltInfo, "From2011_3_TO_2012_1 START");

            int i;
            TAuditWpAttribute aWpAttribute;
            TWordProcessorModel aWpModel;

            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;

            TMvAuditReportSveModel aModel = TMvAuditReportSveModel.GetAuditReportModel(TMvAuditReportSveModel.TModelTyp.mtAktiebolag, CompSt, TCompData.MakeYearsStr(1),
                                                    TMvAuditReportSveModel.TModelTyp.mtAktiebolag.HardCodedFormId());
            if (aModel != null)
            {
                aModel.AddModel(new TBoolMd("the-board", true, true), true);
                aModel.AddModel(new TBoolMd("articles-of-association-contain-dividends", false, true), true);
            }

            //Removed WP for older Financial years
            for (i = ((TMEPModelManager)CompSt.WpModelManager).ModelsCount - 1; i >= 0; i--)
            {
                // Counting down keeps indices valid while DeleteModel removes entries by
                // identifier. Documents not connected to a year, or with FinancialYearIndex 0 or
                // 1, are kept; index 2 and above are deleted.
                aWpModel = CompSt.WpModelManager.get_Models(i);
                aWpAttribute = TWpRoutines.GetWpAttribute(aWpModel);
                if (aWpAttribute.IsConnectedToFinancialYear && (aWpAttribute.FinancialYearIndex >= 2))
                        CompSt.WpModelManager.DeleteModel(aWpModel.Identifier);
            }

            TLog.Msg(TLog.LogClass.Instance, "{8496AA88-D565-4775-A816-AE0302F72E48}", TLogLevel.llNormal, TLogType.ltInfo, "From2011_3_TO_2012_1 END");
        }

        /// <summary>
        /// Adds materiality fields and renames three tree item captions. Despite the name,
        /// FileNeedsConversion runs this step for files older than 2012.3. When the first year's
        /// company description has isa-key-on-plan, overall work materiality is seeded from the
        /// limit-balance-sheet-item value; otherwise it is added with the TFloatMd default. Both
        /// branches add use-apta-dlg set to false.
        /// </summary>
        internal void From2012_2_TO_2013_1(TBuildVersion FileVersion)
        {
            TItemMd RoutineHeadItemMd;

            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;

            TMd aMaterialityModel = TMvCompanyDescriptionModel.GetMaterialityNumberModel(
                TMvCompanyDescriptionModel.TModelTyp.mtSummaryActivites, CompSt, TCompData.MakeYearsStr(1));
            if (aMaterialityModel != null)
            {
                // Presence of the isa-key-on-plan model at the fixed first-year address is the
                // only test that chooses between the two branches.
                if (((TAuditStorageUnit)AppStorageUnit).ModelManager.GetModelWithAddress(@"/root/years[1]/company-description/MaterialityNumber/isa-key-on-plan") != null)
                {
                    aMaterialityModel.AddModel(new TBoolMd("use-apta-dlg", false, true), true);
                    aMaterialityModel.AddModel(new TFloatMd("overall-work-materiality", aMaterialityModel.FindModel("limit-balance-sheet-item", false).ValueAsFloat()), true);
                }
                else
                {
                    aMaterialityModel.AddModel(new TBoolMd("use-apta-dlg", false, true), true);
                    aMaterialityModel.AddModel(new TFloatMd("overall-work-materiality"), true);
                }
            }

            // RoutineHeadItemMd is reused for three unrelated items, and each caption changes only
            // if its item is found.
            RoutineHeadItemMd = TItemMd.FindItemMdFromGuid("{505E8DFB-F993-4C72-A7A5-325DCA143C3D}", CompSt);
            if (RoutineHeadItemMd != null)
            {
                 RoutineHeadItemMd.Caption = "Förståelse av företaget och dess miljö/Sammanfattning";
            }

            RoutineHeadItemMd = TItemMd.FindItemMdFromGuid("{47C89EBB-FB43-4A85-A64D-19DF881451E9}", CompSt);
            if (RoutineHeadItemMd != null)
            {
                RoutineHeadItemMd.Caption = "Riskbedömning";
            }

            RoutineHeadItemMd = TItemMd.FindItemMdFromGuid("{9C791C62-77C3-458D-B0D4-23097D70C8AC}", CompSt);
            if (RoutineHeadItemMd != null)
            {
                RoutineHeadItemMd.Caption = "Riskhantering";
            }
        }

        /// <summary>
        /// Large restructuring step for files older than 2013.4. It removes two older settings and
        /// applies the returned internal-controls value, rebuilds the start head as a new form item
        /// with the same GUID, adds fields to several forms, runs helper conversions in a fixed
        /// order, merges IT-process texts, and finally refills the start item with copies of seven
        /// items in a fixed order. Later parts look items up again by GUID because earlier parts
        /// replace or move them.
        /// </summary>
        internal void From2013_3_TO_2013_4(TBuildVersion FileVersion)
        {
            TItemMd StartItemMd, RiskItemMd, NewHeadItemMd;
            int i;
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;

            Remove_doUseSpecialRisk();
            // The value returned while removing the internal-controls setting drives both
            // show-details methods below; depending on it, one of them sets the flag true or the
            // other sets it false.
            bool doTestOfInternalControls = Remove_doTestOfInternalControls();

            SetModelOnTestOfInternalControlsOnRoutineDescription(doTestOfInternalControls);
            VerifyTestOfInternalControlsOnRoutineDescription(doTestOfInternalControls);

            TStrMd AmountOfDocModel = (TStrMd)TMvUtil.GetModel(CompSt, "/root/years[1]/fundamentaldata/documentation-guide/amount-of-doc");
            // Replaces the stored value limeted with limited; the compare is exact, so other
            // spellings or casings are left alone.
            if ((AmountOfDocModel != null) && (SysUtils.CompareStr(AmountOfDocModel.Value, "limeted") == 0))
                AmountOfDocModel.Value = "limited";

            StartItemMd = TItemMd.FindItemMdFromGuid("{FFA087FC-BCF0-4145-9704-8E8DB09D9269}", CompSt);
            // The new head item is created with the same GUID as StartItemMd. It is not in the
            // tree yet, so StartItemMd still refers to the old item while its children are copied.
            NewHeadItemMd = TBaseCountrySpecific.SetSmallDocumentation(TBaseCountrySpecific.CountrySpecificClass.Instance, new TMvFormItemMd(
                                    TMd.ClassName((TMd.MdClassBase)TMvStartPlanningHeadModel.StartPlanningHeadClass.Instance),
                                    "head",
                                    "Inledande handlingar",
                                    1463,
                                    "{FFA087FC-BCF0-4145-9704-8E8DB09D9269}",
                                    true,
                                    false,
                                    TItemType.FormItem,
                                    true,
                                    TVisible.vsTrue), true);
            // Each child is copied by streaming and appended, so the new head receives copies in
            // the same order as the old head's children.
            for (i = 0; i < StartItemMd.ModelCount(); i++)
            {
                TMd aModel = (TItemMd)StartItemMd.GetModel(i);
                TMd NewModelFromDuplication = TModelManager.DuplicateByStreaming(TObjectHelper.ClassType(CompSt.ModelManager) as TModelManager.ModelManagerClassBase, aModel, "");
                NewHeadItemMd.AddModel(NewModelFromDuplication, true);
            }
            // The old item with this GUID is removed from the risk group and the new one inserted
            // at index 0 there, so from now on lookups of the GUID find the new head.
            RemoveForm("{FFA087FC-BCF0-4145-9704-8E8DB09D9269}", "{47C89EBB-FB43-4A85-A64D-19DF881451E9}");
            RiskItemMd = TItemMd.FindItemMdFromGuid("{47C89EBB-FB43-4A85-A64D-19DF881451E9}", CompSt);
            RiskItemMd.InsertModel(0, NewHeadItemMd, true);
            ConvertSmallDocToAmountDoc(AppStorageUnit);

            TMvCompanyDescriptionModel CompanyDescriptionModel = TMvCompanyDescriptionModel.GetCompanyDescriptionModel(CompSt, "/root/years[1]/", "KeyRatio");
            if (CompanyDescriptionModel != null)
            {
                CompanyDescriptionModel.AddModel(new TDateMd("date1"), true);
                CompanyDescriptionModel.AddModel(new TDateMd("date2"), true);
                CompanyDescriptionModel.AddModel(new TDateMd("date3"), true);
                CompanyDescriptionModel.AddModel(new TDateMd("date4"), true);
            }

            TMvSummaryReviewModel SummaryReviewModel = TMvSummaryReviewModel.GetSummaryModel(TMvSummaryReviewModel.SummaryReviewClass.Instance, CompSt, "/root/years[1]/", "Summary Review");
            if (SummaryReviewModel != null)
            {
                SummaryReviewModel.AddModel(new TStrMd("meeting-notes"), true);
                SummaryReviewModel.AddModel(new TStrMd("changesandupdates-memo"), true);
                SummaryReviewModel.AddModel(new TStrMd("changes-memo"), true);
                SummaryReviewModel.AddModel(new TStrMd("meeting-notes-last-year", ""), true);
                SummaryReviewModel.AddModel(new TStrMd("summary-last-year", ""), true);
                SummaryReviewModel.AddModel(new TStrMd("conclusionofrisk-memo-last-year", ""), true);
            }

            TMvPlanningModel SummaryPlanningModel = TMvPlanningModel.GetPlanningModel((TMvPlanningModel.PlanningModelFactory)TMvSummaryPlanningModel.SummaryPlanningClass.Instance, CompSt, "/root/years[1]/", "Summary");
            if (SummaryPlanningModel != null)
            {
                SummaryPlanningModel.AddModel(new TStrMd("evaluation", ""), true);
                SummaryPlanningModel.AddModel(new TStrMd("selection", ""), true);
                SummaryPlanningModel.AddModel(new TStrMd("risk", ""), true);
                SummaryPlanningModel.AddModel(new TStrMd("budget", ""), true);
            }

            TMvPlanningModel EventsPlanningModel = TMvPlanningModel.GetPlanningModel((TMvPlanningModel.PlanningModelFactory)TMvEventsAndObservationsPlanningModel.EventsAndObservationsClass.Instance, CompSt, "/root/years[1]/",
                                                    TMvEventsAndObservationsPlanningModel.EventsAndObservationsClass.Instance.HardCodedFormId());
            // The missing own-text field is the guard, so a model that already has it is left
            // alone. Otherwise the significant event text moves into own-text, the old field is
            // removed and editnotes is added as true.
            if ((EventsPlanningModel != null) && (EventsPlanningModel.GetModelWithAddress("own-text") == null))
            {
                string OwnText = EventsPlanningModel.GetModelWithAddress("significant-event-text").ValueAsString();
                EventsPlanningModel.AddModel(new TStrMd("own-text", OwnText), true);
                EventsPlanningModel.RemoveModel(EventsPlanningModel.GetModelWithAddress("significant-event-text"));
                EventsPlanningModel.AddModel(new TBoolMd("editnotes", true, true), true);
            }

            // Order matters here: AddConclutionIntoRoutineHeadModel adds fields that
            // MoveRoutineDataFrom_Consider_Into_Head may write to, and HandleAuditstrategi moves
            // two children under the start item before those items are copied further down.
            BookkeepingPrinciplesSveToCommon();
            MoveBudgetIntoAssignment("{BACDD4CF-6423-47AA-BC33-7DA8F431D501}", "{1C502C59-9E13-4772-B21E-6ABC3D5642B6}");
            AddConclutionIntoRoutineHeadModel();
            MoveRoutineDataFrom_Consider_Into_Head();
            AccountClaimHandle();
            AddAccountClaimInInherentRiskList_2_03();
            AddTextToTreeNode("{0580AE39-CAE4-43B6-95F3-1881D3869481}", " rullande 12 månader");
            HandleAuditstrategi();

            // Folds IT-process texts together. The walk-through text is appended to the
            // description after a blank line, or replaces an empty description, and is then
            // cleared; test-plan-ic and conclusion-of-tests are then appended into the
            // walk-through the same way. Example: description A, walk-through B, test plan C and
            // conclusion D end as description A, blank line, B and walk-through C, blank line, D.
            TMvRoutineDescriptionModel ItProcessModel = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.RoutineDescriptionClass.Instance, CompSt, "/root/years[1]/", "IT-PROCESS");
            if (ItProcessModel != null)
            {
                TMd DescriptionModel = ItProcessModel.GetModelWithAddress("descriptiontext-memo");
                TMd WalkThroughModel = ItProcessModel.GetModelWithAddress("walk-through-text");
                TMd PartModel;
                if (WalkThroughModel != null)
                {
                    if (SysUtils.CompareStr(DescriptionModel.ValueAsString(), "") != 0)
                        ((TStrMd)DescriptionModel).Value = DescriptionModel.ValueAsString() + Environment.NewLine + Environment.NewLine + WalkThroughModel.ValueAsString();
                    else
                        ((TStrMd)DescriptionModel).Value = WalkThroughModel.ValueAsString();
                    ((TStrMd)WalkThroughModel).Value = "";
                }
                PartModel = ItProcessModel.GetModelWithAddress("test-plan-ic");
                if (PartModel != null)
                    if (SysUtils.CompareStr(WalkThroughModel.ValueAsString(), "") != 0)
                        ((TStrMd)WalkThroughModel).Value = WalkThroughModel.ValueAsString() + Environment.NewLine + Environment.NewLine + PartModel.ValueAsString();
                    else
                        ((TStrMd)WalkThroughModel).Value = PartModel.ValueAsString();
                PartModel = ItProcessModel.GetModelWithAddress("conclusion-of-tests");
                if (PartModel != null)
                    if (SysUtils.CompareStr(WalkThroughModel.ValueAsString(), "") != 0)
                        ((TStrMd)WalkThroughModel).Value = WalkThroughModel.ValueAsString() + Environment.NewLine + Environment.NewLine + PartModel.ValueAsString();
                    else
                        ((TStrMd)WalkThroughModel).Value = PartModel.ValueAsString();
            }

            // Looked up again, this finds the new head inserted earlier under the risk group.
            StartItemMd = TItemMd.FindItemMdFromGuid("{FFA087FC-BCF0-4145-9704-8E8DB09D9269}", CompSt);

            // Copies of the seven items are taken before the start item is cleared, because some
            // of them, such as the two HandleAuditstrategi moved there, are children of the start
            // item and would be deleted with it.
            TItemMd PlanningBaseItemMd = TItemMd.FindItemMdFromGuid("{BC1CB0A8-9176-4381-8D65-E533C2D0F3BC}", CompSt);
            TMd PlanningBaseCopy = TModelManager.DuplicateByStreaming(TObjectHelper.ClassType(CompSt.ModelManager) as TModelManager.ModelManagerClassBase, PlanningBaseItemMd, "");

            TItemMd StrategyItemMd = TItemMd.FindItemMdFromGuid("{CF8BFC09-0844-4994-BEE4-6962B0746F80}", CompSt);
            TMd StrategyCopy = TModelManager.DuplicateByStreaming(TObjectHelper.ClassType(CompSt.ModelManager) as TModelManager.ModelManagerClassBase, StrategyItemMd, "");

            TItemMd PlanningItemMd = TItemMd.FindItemMdFromGuid("{84B17F1E-6D0A-4957-BECA-D8B5918C9F29}", CompSt);
            TMd PlanningCopy = TModelManager.DuplicateByStreaming(TObjectHelper.ClassType(CompSt.ModelManager) as TModelManager.ModelManagerClassBase, PlanningItemMd, "");

            TItemMd RiskOverallItemMd = TItemMd.FindItemMdFromGuid("{1F8D8DDC-75CA-486B-A282-29B9365AAD6F}", CompSt);
            TMd RiskOverallCopy = TModelManager.DuplicateByStreaming(TObjectHelper.ClassType(CompSt.ModelManager) as TModelManager.ModelManagerClassBase, RiskOverallItemMd, "");

            TItemMd GoalItemMd = TItemMd.FindItemMdFromGuid("{B0DA4CEF-39B3-461C-9EF4-00C3BE63ECEA}", CompSt);
            TMd GoalCopy = TModelManager.DuplicateByStreaming(TObjectHelper.ClassType(CompSt.ModelManager) as TModelManager.ModelManagerClassBase, GoalItemMd, "");

            TItemMd MaterialityItemMd = TItemMd.FindItemMdFromGuid("{F7B9D5FA-213C-4AD6-8854-ACAD5C177AE0}", CompSt);
            TMd MaterialityCopy = TModelManager.DuplicateByStreaming(TObjectHelper.ClassType(CompSt.ModelManager) as TModelManager.ModelManagerClassBase, MaterialityItemMd, "");

            TItemMd EventsItemMd = TItemMd.FindItemMdFromGuid("{96DB7CD1-B733-4A5C-A12A-F240C2ABB34A}", CompSt);
            TMd EventsCopy = TModelManager.DuplicateByStreaming(TObjectHelper.ClassType(CompSt.ModelManager) as TModelManager.ModelManagerClassBase, EventsItemMd, "");

            // Clear model collection inside documentation head
            int ModelCount = StartItemMd.ModelCount();
            // The count is captured before the loop because ModelCount shrinks with each deletion;
            // deleting index 0 that many times empties the item. Example: five children give five
            // deletions at index 0.
            for (i = 0; i < ModelCount; i++)
            {
                if (StartItemMd.GetModel(0) != null)
                    StartItemMd.DeleteModel(0, true);
            }

            // The copies are inserted at fixed positions 0 to 6, giving the cleared start item
            // these seven children in this order.
            StartItemMd.InsertModel(0, PlanningBaseCopy, true);
            StartItemMd.InsertModel(1, StrategyCopy, true);
            StartItemMd.InsertModel(2, PlanningCopy, true);
            StartItemMd.InsertModel(3, RiskOverallCopy, true);
            StartItemMd.InsertModel(4, GoalCopy, true);
            StartItemMd.InsertModel(5, MaterialityCopy, true);
            StartItemMd.InsertModel(6, EventsCopy, true);

            // The address joins the first year, the mtAktiebolag group string and its hard-coded
            // form id, then the qualified-opininion child spelled as stored; a missing model skips
            // the m17 to m20 additions.
            TMd QualifiedOpinionModel = TMvUtil.GetModel(CompSt, "/root/years[1]/" + TMvAuditReportSveModel.TModelTyp.mtAktiebolag.GroupString()
                                            + "/" + TMvAuditReportSveModel.TModelTyp.mtAktiebolag.HardCodedFormId() + "/" +
                                            "qualified-opininion");
            if (QualifiedOpinionModel != null)
            {
                QualifiedOpinionModel.AddModel(new TBoolMd("m17-use-block", false, true), true);
                QualifiedOpinionModel.AddModel(new TStrMd("m17-textblock", ""), true);
                QualifiedOpinionModel.AddModel(new TBoolMd("m18-use-block", false, true), true);
                QualifiedOpinionModel.AddModel(new TStrMd("m18-textblock", ""), true);
                QualifiedOpinionModel.AddModel(new TBoolMd("m19-use-block", false, true), true);
                QualifiedOpinionModel.AddModel(new TStrMd("m19-textblock", ""), true);
                QualifiedOpinionModel.AddModel(new TBoolMd("m20-use-block", false, true), true);
                QualifiedOpinionModel.AddModel(new TStrMd("m20-textblock", ""), true);
            }
        }

        /// <summary>
        /// Reloads the default key ratios and marks the engine for recalculation, but only when
        /// term T51 is present. FileNeedsConversion runs this step only for files newer than 2013.3
        /// and older than 2013.6.
        /// </summary>
        internal void From2013_4_TO_2013_6(TBuildVersion FileVersion)
        {
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            if (CompSt.KeyRatioManager.GetTermModel("T51") != null)
            {
                CompSt.KeyRatioManager.LoadDefaultKeyRatio(true, -1);
                CompSt.KeyRatioManager.KeyRatioEngineModel().CalculateOn_UpdateNeeded = true;
            }
        }

        /// <summary>
        /// Adds a new item at index 6 of the event item, available at all three documentation
        /// amounts, sets the same three amounts on one more item, and adds an empty user-input
        /// field to the qualified opinion model. The null-conditional call skips both the insert
        /// and the construction of the new item when the event item is missing.
        /// </summary>
        internal void From2013_6_TO_2014_1(TBuildVersion FileVersion)
        {
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            TItemMd aEventItemMd;

            aEventItemMd = TItemMd.FindItemMdFromGuid("{0DCC9C22-BDC8-414E-A0D3-A23A77A092BC}", CompSt);
            aEventItemMd?.InsertModel(6, TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.CountrySpecificClass.Instance, new TItemMd(
                                    "Pärmetiketter",
                                    "{D3E9DD89-A7C4-421D-A916-44356E984158}",
                                    true,
                                    false,
                                    false,
                                    TVisible.vsTrue),
                                    (TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull)), true);

            aEventItemMd = TItemMd.FindItemMdFromGuid("{1F8D8DDC-75CA-486B-A282-29B9365AAD6F}", CompSt);
            if (aEventItemMd != null)
                aEventItemMd.AmountOfDocumentation = TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull;

            TMd LetterModel = TMvUtil.GetModel(CompSt,
                                            "/root/years[1]/" + TMvAuditReportSveModel.TModelTyp.mtAktiebolag.GroupString()
                                            + "/" + TMvAuditReportSveModel.TModelTyp.mtAktiebolag.HardCodedFormId() + "/" +
                                            "qualified-opininion");
            if (LetterModel != null)
            {
                LetterModel.AddModel(new TStrMd("user-input", ""), true);
            }

        }

        /// <summary>
        /// Replaces three tree items with command items of the same GUID at the same positions,
        /// converts the stored file import checksum, then clears the Signable flag on the
        /// replacement row manager item and updates the own report option.
        /// </summary>
        internal void FromWIN32_2014_1_TO_NET_2015_1(TBuildVersion FileVersion)
        {
            TItemMd ItemMd;

            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            TLog.Msg(TLog.LogClass.Instance, "{1846A44C-97AE-44E5-99EE-740F0B3BA7C7}", TLogLevel.llNormal, TLogType.ltInfo, "FromWIN32_2014_1_TO_NET_2015_1 START");

            ItemMd = TItemMd.FindItemMdFromGuid("{0BE86A1B-AD4C-484B-8367-87D37CB92DD9}", CompSt);
            if (ItemMd != null)
            {
                TItemMd ItemMd2 = TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.CountrySpecificClass.Instance, new TCommandItemMd(
                                    "ShowAccountBalanceView",
                                    "Saldobalans",
                                    TItemType.DefaultItem,
                                    "{0BE86A1B-AD4C-484B-8367-87D37CB92DD9}",
                                    false,
                                    false,
                                    false),
                                    (TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull));
                // The extender lists are exchanged before the old item is deleted, so what hung on
                // the old item carries over to the replacement.
                ItemMd.SwapExtenderList(ItemMd2);

                TItemMd ItemMd2Owner = (TItemMd)ItemMd.Owner;
                // Delete and insert use the same index, which keeps the item's position among its
                // siblings. Example: an old item at index 2 is deleted and its replacement
                // inserted at index 2.
                int i = ItemMd2Owner.FindIndex(ItemMd.Id);
                ItemMd2Owner.DeleteModel(i, true);
                ItemMd2Owner.InsertModel(i, ItemMd2, true);
            }

            ItemMd = TItemMd.FindItemMdFromGuid("{C49DA2CE-2719-4155-B19A-8022D9DB08DA}", CompSt);
            if (ItemMd != null)
            {
                TItemMd ItemMd2 = TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.CountrySpecificClass.Instance, new TCommandItemMd(
                                    "ShowAccountRowManagerView",
                                    "Avsnittsindelning",
                                    TItemType.DefaultItem,
                                    "{C49DA2CE-2719-4155-B19A-8022D9DB08DA}",
                                    false,
                                    false,
                                    true),
                                    (TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull));
                ItemMd.SwapExtenderList(ItemMd2);

                TItemMd ItemMd2Owner = (TItemMd)ItemMd.Owner;
                int i = ItemMd2Owner.FindIndex(ItemMd.Id);
                ItemMd2Owner.DeleteModel(i, true);
                ItemMd2Owner.InsertModel(i, ItemMd2, true);
            }

            ItemMd = TItemMd.FindItemMdFromGuid("{1F8F47EE-4F3B-4762-B8E0-6B08EC3698B9}", CompSt);
            if (ItemMd != null)
            {
                TItemMd ItemMd2 = TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.CountrySpecificClass.Instance, new TCommandItemMd(
                                    "ShowAuditReportCommand",
                                    "Revisionsberättelse",
                                    TItemType.GotoItem,
                                    "{1F8F47EE-4F3B-4762-B8E0-6B08EC3698B9}",
                                    false,
                                    false,
                                    false),
                                    (TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull));
                ItemMd.SwapExtenderList(ItemMd2);

                TItemMd ItemMd2Owner = (TItemMd)ItemMd.Owner;
                int i = ItemMd2Owner.FindIndex(ItemMd.Id);
                ItemMd2Owner.DeleteModel(i, true);
                ItemMd2Owner.InsertModel(i, ItemMd2, true);
            }

            // The checksum is rewritten with Win32CrcConversion only when one is stored; an empty
            // value stays empty.
            string CheckSumStr = TCompData.GetFileImport_CheckSum(CompSt);
            if (SysUtils.CompareStr(CheckSumStr, "") != 0)
                TCompData.SetFileImport_CheckSum(CompSt, Cyvevia.Security.Crc32.Win32CrcConversion(CheckSumStr));
            TLog.Msg(TLog.LogClass.Instance, "{8D679469-3171-4169-AFB0-27B3A2BA2F53}", TLogLevel.llNormal, TLogType.ltInfo, "FromWIN32_2014_1_TO_NET_2015_1 END");

            // The lookup is repeated because the item found earlier was deleted and replaced; this
            // finds the new command item. The END log line above is written before these last two
            // steps.
            ItemMd = TItemMd.FindItemMdFromGuid("{C49DA2CE-2719-4155-B19A-8022D9DB08DA}", CompSt);
            ItemMd.Signable = false;
            UpdateOwnReportOption();
        }

        /// <summary>
        /// Adds a one-entry label list under the first year's money-laundering model, holding a
        /// caption, a link id and a hint. Each new level is fetched again by its absolute address
        /// after AddModel, and nothing is added when money-laundering is missing.
        /// </summary>
        internal void From2015_2_TO_2015_3(TBuildVersion FileVersion)
        {
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            TMd AMLModel = CompSt.ModelManager.GetModelWithAddress("/root/years[1]/money-laundering");
            if (AMLModel != null)
            {
                AMLModel.AddModel(new TMd("jump-http-label-list"), true);
                TMd aJumpLabListModel = CompSt.ModelManager.GetModelWithAddress("/root/years[1]/money-laundering/jump-http-label-list");
                aJumpLabListModel.AddModel(new TMd("jump-http-label"), true);
                TMd aJumpLabModel = CompSt.ModelManager.GetModelWithAddress("/root/years[1]/money-laundering/jump-http-label-list/jump-http-label");
                aJumpLabModel.AddModel(new TStrMd("jump-http-label-caption", "Penningtvätt: EtikU 11 och Checklista för kundkännedom enl penningtvättslagen. (Länk till FAR)"), true);
                aJumpLabModel.AddModel(new TStrMd("jump-http-label-linkid", "https://www.far.se/du-i-din-yrkesroll/etiska-regler/"), true);
                aJumpLabModel.AddModel(new TStrMd("jump-http-label-hint", "https://www.far.se/du-i-din-yrkesroll/etiska-regler/"), true);
            }
        }

        /// <summary>
        /// Runs three helper steps in order: the user control handler model, the password column in
        /// the assignment grid, and bookmark removal on the storage unit.
        /// </summary>
        internal void From2015_4_TO_2016_1(TBuildVersion FileVersion)
        {
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;

            InsertUserControlHandlerModel();

            AddPasswordColumnInAssignmentGrid();

            RemoveBookmarks(CompSt);
        }

        /// <summary>
        /// Adds report fields to the first-year audit report model: a year-end flag, law set to K3,
        /// use-other-info false and an empty other-info; duplicated account claims are then removed
        /// whether or not the model was found.
        /// </summary>
        internal void From2016_1_TO_2017_1(TBuildVersion FileVersion)
        {
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            TMvAuditReportSveModel aModel = TMvAuditReportSveModel.GetAuditReportModel(TMvAuditReportSveModel.TModelTyp.mtAktiebolag, CompSt, TCompData.MakeYearsStr(1),
                                                TMvAuditReportSveModel.TModelTyp.mtAktiebolag.HardCodedFormId());
            if (aModel != null)
            {
                // The end date is compared as a string, which orders dates correctly for a
                // fixed-width year-month-day form like the literal. Example: 2016-06-30 gives true
                // and 2016-12-31 gives false.
                TBoolMd aBoolMd = new TBoolMd("financial-year-end-before_2016_12_31",
                    SysUtils.CompareStr(TCompData.GetEndFinancialYear(CompSt, 1), "2016-12-31") < 0, true);
                aModel.AddModel(aBoolMd, true);

                TStrMd aStrMd2 = new TStrMd("law", "K3");
                aModel.AddModel(aStrMd2, true);

                aBoolMd = new TBoolMd("use-other-info", false, true);
                aModel.AddModel(aBoolMd, true);

                aStrMd2 = new TStrMd("other-info", "");
                aModel.AddModel(aStrMd2, true);
            }
            RemoveDuplicatedAccountClaims();
        }

        /// <summary>
        /// Adds web-reference to the first-year audit report model and six more block pairs, m21 to
        /// m26, to the qualified opinion model, each flag false and each text empty.
        /// </summary>
        internal void From2017_1_TO_2017_2(TBuildVersion FileVersion)
        {
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;

            TMvAuditReportSveModel aModel = TMvAuditReportSveModel.GetAuditReportModel(TMvAuditReportSveModel.TModelTyp.mtAktiebolag, CompSt, TCompData.MakeYearsStr(1),
                                                    TMvAuditReportSveModel.TModelTyp.mtAktiebolag.HardCodedFormId());
            if (aModel != null)
                aModel.AddModel(new TBoolMd("web-reference", false, true), true);

            TMd aModelQa = TMvUtil.GetModel(CompSt, "/root/years[1]/" + TMvAuditReportSveModel.TModelTyp.mtAktiebolag.GroupString()
                                            + "/" + TMvAuditReportSveModel.TModelTyp.mtAktiebolag.HardCodedFormId() + "/" +
                                            "qualified-opininion");
            if (aModelQa != null)
            {
                aModelQa.AddModel(new TBoolMd("m21-use-block", false, true), true);
                aModelQa.AddModel(new TStrMd("m21-textblock", ""), true);
                aModelQa.AddModel(new TBoolMd("m22-use-block", false, true), true);
                aModelQa.AddModel(new TStrMd("m22-textblock", ""), true);
                aModelQa.AddModel(new TBoolMd("m23-use-block", false, true), true);
                aModelQa.AddModel(new TStrMd("m23-textblock", ""), true);
                aModelQa.AddModel(new TBoolMd("m24-use-block", false, true), true);
                aModelQa.AddModel(new TStrMd("m24-textblock", ""), true);
                aModelQa.AddModel(new TBoolMd("m25-use-block", false, true), true);
                aModelQa.AddModel(new TStrMd("m25-textblock", ""), true);
                aModelQa.AddModel(new TBoolMd("m26-use-block", false, true), true);
                aModelQa.AddModel(new TStrMd("m26-textblock", ""), true);
            }
        }

        /// <summary>
        /// Adds a special-legal-requirements section with its flags to the bookkeeping principles
        /// form, and sets captions on three other items when they are found. From2017_4_TO_2017_8
        /// writes the same three captions again.
        /// </summary>
        internal void From2017_2_TO_2017_3(TBuildVersion FileVersion)
        {
            TItemMd BookkeepingPrinciplesItemMd;
            TMd BookkeepingPrinciplesModel;
            FindTreeNodeAndFormMd("{E7D3D0EE-29C1-4F19-BF0B-0D88F78507D2}", out BookkeepingPrinciplesItemMd, out BookkeepingPrinciplesModel);

            if (BookkeepingPrinciplesModel != null)
            {
                BookkeepingPrinciplesModel.AddModel(new TStrMd("special-legal-requirements", ""), false);
                BookkeepingPrinciplesModel.AddModel(new TBoolMd("add-to-pm-special-legal-requirements", false, true), false);
                BookkeepingPrinciplesModel.AddModel(new TBoolMd("add-to-letter-special-legal-requirements", false, true), false);
            }

            FindTreeNodeAndFormMd("{CF7EB761-0FE7-4C20-B07E-03087E0F50AF}", out BookkeepingPrinciplesItemMd, out BookkeepingPrinciplesModel);
            if (BookkeepingPrinciplesItemMd != null)
                BookkeepingPrinciplesItemMd.Caption = "Noter";

            FindTreeNodeAndFormMd("{C5777221-AC6D-4574-8B53-B9F3E10BC049}", out BookkeepingPrinciplesItemMd, out BookkeepingPrinciplesModel);
            if (BookkeepingPrinciplesItemMd != null)
                BookkeepingPrinciplesItemMd.Caption = "Ställda säkerheter och Eventualförpliktelser";

            FindTreeNodeAndFormMd("{8A9D47A1-9A1B-4D02-BAF1-022F106304B5}", out BookkeepingPrinciplesItemMd, out BookkeepingPrinciplesModel);
            if (BookkeepingPrinciplesItemMd != null)
                BookkeepingPrinciplesItemMd.Caption = "Kassaflödesanalys";
        }

        /// <summary>
        /// Step for files older than 2017.8. It adds file-import fields to fundamental data, sets
        /// up the notes multi-checklist with two entries, updates key ratio definitions, re-asserts
        /// three captions, and introduces post 13E: a workpaper item, an audit post with nine
        /// steps, cleared claim dates and, if absent, a row manager post after 13D.
        /// </summary>
        internal void From2017_4_TO_2017_8(TBuildVersion FileVersion)
        {
            ConversionContext Context = new ConversionContext();
            Context.AuditStorageUnit = (TAuditStorageUnit)AppStorageUnit;
            TStepMd stepMd;

            TMd FundamentaldataModel = TMvFundamentalDataModel.GetFundamentalModel(
                TMvFundamentalDataModel.TModelTyp.mtFundamentalData, Context.AuditStorageUnit,
                "/root/years[1]/");
            if (FundamentaldataModel != null)
            {
                FundamentaldataModel.AddModel(new TBoolMd("closing-acc_rowmanager-file-import-executedbybk", false, true), true);
                FundamentaldataModel.AddModel(new TDateMd("closing-acc-rowmanager-date-of-file-import-dateedit", (TDateTime)0), true);
                FundamentaldataModel.AddModel(new TDateMd("closing-acc-accmanager-date-of-file-import-dateedit", (TDateTime)0), true);
                FundamentaldataModel.AddModel(new TDateMd("closing-acc-fundamentaldata-date-of-file-import-dateedit", (TDateTime)0), true);
                FundamentaldataModel.AddModel(new TStrMd("closing-acc-file-name-edit", ""), true);
            }

            TMd NoteModel = Context.AuditStorageUnit.ModelManager.GetModelWithAddress("/root/years[1]/note");
            if (NoteModel != null)
            {
                // Each field is added only when missing, and an empty file name defaults to Note,
                // so this part keeps existing choices.
                if (NoteModel.FindModel("use-multiple-checklist", false) == null)
                    NoteModel.AddModel(new TBoolMd("use-multiple-checklist", true, true), true);
                if (NoteModel.FindModel("multiplechecklistfilename", false) == null)
                    NoteModel.AddModel(new TStrMd("multiplechecklistfilename", ""), true);
                if (SysUtils.CompareStr(((TStrMd)NoteModel.FindModel("multiplechecklistfilename", false)).Value, "") == 0)
                    ((TStrMd)NoteModel.FindModel("multiplechecklistfilename", false)).Value = "Note";
                // GetModel(0) and GetModel(1) below assume the two new checklist items are the
                // first two in the newly added list: the first is the Note-small entry, selected,
                // and the second the Note entry, unselected. ChecklistDeleteGamlaAarl later looks
                // for that Note entry.
                NoteModel.AddModel(new TMd("multichecklist-list"), true);
                TMd ListModel = Context.AuditStorageUnit.ModelManager.GetModelWithAddress("/root/years[1]/note/multichecklist-list");
                ListModel.AddModel(new TMd("checklist-item"), true);
                ListModel.AddModel(new TMd("checklist-item"), true);
                TMd ItemModel = ListModel.GetModel(0);
                ItemModel.AddModel(new TStrMd("item-caption", "Noter K2-företag"), true);
                ItemModel.AddModel(new TStrMd("xcl-name", "Note-small"), true);
                ItemModel.AddModel(new TBoolMd("item-selected", true, true), true);
                ItemModel = ListModel.GetModel(1);
                ItemModel.AddModel(new TStrMd("item-caption", "Tilläggsupplysningar (gamla ÅRL)"), true);
                ItemModel.AddModel(new TStrMd("xcl-name", "Note"), true);
                ItemModel.AddModel(new TBoolMd("item-selected", false, true), true);
            }
            // UpdateKeyRatioDefinitions adds, converts and deletes key ratio terms in a required
            // order, as its own comments describe.
            UpdateKeyRatioDefinitions(this, ref Context);

            TItemMd ItemMdNotesBookkeepingPrinciplesRow;
            TMd BookkeepingPrinciplesModel;
            FindTreeNodeAndFormMd("{CF7EB761-0FE7-4C20-B07E-03087E0F50AF}", out ItemMdNotesBookkeepingPrinciplesRow, out BookkeepingPrinciplesModel);
            // Each caption is written only when it differs; From2017_2_TO_2017_3 set the same
            // three values.
            if (ItemMdNotesBookkeepingPrinciplesRow != null)
                if (SysUtils.CompareStr(ItemMdNotesBookkeepingPrinciplesRow.Caption, "Noter") != 0)
                    ItemMdNotesBookkeepingPrinciplesRow.Caption = "Noter";

            FindTreeNodeAndFormMd("{C5777221-AC6D-4574-8B53-B9F3E10BC049}", out ItemMdNotesBookkeepingPrinciplesRow, out BookkeepingPrinciplesModel);
            if (ItemMdNotesBookkeepingPrinciplesRow != null)
                if (SysUtils.CompareStr(ItemMdNotesBookkeepingPrinciplesRow.Caption, "Ställda säkerheter och Eventualförpliktelser") != 0)
                    ItemMdNotesBookkeepingPrinciplesRow.Caption = "Ställda säkerheter och Eventualförpliktelser";

            FindTreeNodeAndFormMd("{8A9D47A1-9A1B-4D02-BAF1-022F106304B5}", out ItemMdNotesBookkeepingPrinciplesRow, out BookkeepingPrinciplesModel);
            if (ItemMdNotesBookkeepingPrinciplesRow != null)
                if (SysUtils.CompareStr(ItemMdNotesBookkeepingPrinciplesRow.Caption, "Kassaflödesanalys") != 0)
                    ItemMdNotesBookkeepingPrinciplesRow.Caption = "Kassaflödesanalys";

            TItemMd aFinalizingDocumentsItemMd;
            TMd aFinalizingDocumentsModel;
            FindTreeNodeAndFormMd("{8D8CBC7B-3169-49CD-B077-6DE7884A2F7D}", out aFinalizingDocumentsItemMd, out aFinalizingDocumentsModel);

            TItemMd ResultHeadItemMd = TItemMd.FindItemMdFromGuid("{6C4973A8-ADAE-4FD8-964C-B96B674229D6}", Context.AuditStorageUnit);
            // The workpaper item for 13E goes in at index 5 of the result head and is available at
            // all three documentation amounts; a missing head skips the insert.
            ResultHeadItemMd?.InsertModel(5, TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.CountrySpecificClass.Instance, new TWorkpaperItemMd(
                                    "13E",
                                    TMvWorkPaperKind.normal,
                                    -1,
                                    "{3EA9D4CC-C321-4D6D-A33E-B263D7C11F45}",
                                    false,
                                    TItemType.DefaultItem,
                                    true),
                                    (TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull)), true);

            // The year 1 audit post list receives post 13E at index 5. The steps are appended in
            // the order shown, and the last argument of AddStepMd is the when reference, w1 or w2,
            // attached to each step.
            TMd TapostListModel = TAuditStepHandler.FindAuditPostList(Context.AuditStorageUnit, 1);
            if (TapostListModel != null)
            {
                TPostMd postMd = new TPostMd("13E", "", "p1");
                InsertPostMd(ref Context, 5, TapostListModel, postMd);
                stepMd = new TStepMd("{82095499-8E84-49BB-AEA9-2723F2DDC345}", "", "Stäm av mot specifikation",             
                    "Inhämta specifikation av balansposten. Kontrollsummera och stäm av mot huvudbok och belopp i årsredovisningen.",
                        TActiveStages.siRoutine, "d1", "t2", "o", false, false, false);
                AddStepMd(ref Context, "13E", stepMd, "w2");
                stepMd = new TStepMd("{054EA273-E6D7-4C3C-966C-210BF9AD4D4E}", "", "Rimlighetsbedöm mot tidigare år",
                    "Inhämta specifikation av balansposten. Kontrollsummera och stäm av mot huvudbok och belopp i årsredovisningen.",
                        TActiveStages.siRoutine, "d1", "t2", "o", false, false, false);
                AddStepMd(ref Context, "13E", stepMd, "w2");
                stepMd = new TStepMd("{8AB08110-55EC-4D63-8FDF-504489FE8676}", "", "Innehav",                
                    "Rimlighetsbedöm posten genom jämförelse mot föregående år. Följ upp och kommentera större avvikelser. Vid ovanliga relationer - bedöm om något tyder på att det föreligger oegentligheter.",
                        TActiveStages.siRoutine, "d4", "t2", "o", false, false, false);
                AddStepMd(ref Context, "13E", stepMd, "w2");
                stepMd = new TStepMd("{B2C054BB-D756-4062-BA0D-BB4258A18FD5}", "", "Analysera årets förändring",                
                    "(Löp) Stäm av och kommentera årets förändring av ägarintressen i övriga företag. Följ upp formalia. OBS! Ev förändrad klassificering.",
                        TActiveStages.siRoutine, "d1", "t2", "m", false, false, false);
                AddStepMd(ref Context, "13E", stepMd, "w1");
                stepMd = new TStepMd("{FF18513B-8812-45AD-A5E3-34B2995DE99A}", "", "Aktieinventering",                         
                    "(Löp) Kontrollinventera aktieinnehavet. Finns fysiska aktiebrev för \"ägarintresseföretag\" och förvaras dessa i så fall på betryggande sätt?",
                        TActiveStages.siRoutine, "d1,d2", "t2", "m", false, false, false);
                AddStepMd(ref Context, "13E", stepMd, "w1");
                stepMd = new TStepMd("{B6F191F8-DEF4-4D95-890A-AA94F0FBD9E4}", "", "Beslutade investeringar",               
                    "Finns samtliga beslutade investeringar i aktier med i bokslutet? Läs styrelseprotokoll etc.",
                        TActiveStages.siRoutine, "d4", "t2", "o", false, false, false);
                AddStepMd(ref Context, "13E", stepMd, "w2");
                stepMd = new TStepMd("{B941EF97-CA12-4708-9AAD-B507449B31CD}", "", "Kontrollera bokfört värde. Nedskrivningsbehov?",
                    "Bedöm värdering och eventuellt nedskrivningsbehov (ÅRL 4 kap 5 § 1 st). Kontrollera att värdering och nedskrivningsprövning skett i enlighet med valt K-regelverk. Nedskrivning av finansiella tillgångar får ske även om värdenedgången ej kan antas vara bestående (ÅRL 4 kap 5 § 2 st).",
                        TActiveStages.siRoutine, "d5", "t2", "o", false, false, false);
                AddStepMd(ref Context, "13E", stepMd, "w2");
                stepMd = new TStepMd("{9DECBF18-35A1-4C49-BAB0-9E38BFD58E45}", "", "Återföring av nedskrivning",                        
                    "Återföring av nedskrivning (ÅRL 4 kap 5 § 3 st). Kontrollera att företaget har bedömt behovet av en eventuell återföring av nedskrivning och att återföring skett i enlighet med valt K-regelverk.",
                        TActiveStages.siRoutine, "d5", "t2", "m", false, false, false);
                AddStepMd(ref Context, "13E", stepMd, "w2");
                stepMd = new TStepMd("{C2AE9772-DC44-48B4-A9CF-4C1CA52A8DDD}", "", "Uppskrivning (endast K3)",                          
                    "Kontrollera eventuella uppskrivningar samt att uppskrivningsfonder redovisas på ett korrekt sätt (ÅRL 4 kap 6-8 §§). Är uppskrivningen rimlig?",
                        TActiveStages.siRoutine, "d5", "t2", "m", false, false, false);
                AddStepMd(ref Context, "13E", stepMd, "w2");
                // Claim dates are reset only after the post and its steps exist;
                // ClearAccountClaimDates finds the post through the same FindAuditPostModel lookup
                // AddStepMd falls back to.
                ClearAccountClaimDates(ref Context, "13E");
            }

            // The existence check keeps a second run from inserting 13E twice; the post goes right
            // after 13D in the balance sheet row manager.
            if (!ExistPostInRowmanager(Context.AuditStorageUnit.BalanceSheetDataRowManager, "13E"))
                InsertPostInRowmanager(Context.AuditStorageUnit, Context.AuditStorageUnit.BalanceSheetDataRowManager, "13E", "Ägarintressen i övriga företag", "13D");

        }

        /// <summary>
        /// Adds a zero sign-date-input to the audit report model and an empty import form field to
        /// fundamental data, then adds false modified-report flags to a long list of forms. Each
        /// AddBoolFieldsToForm call finds its form by GUID and adds the listed flags; forms that
        /// are not found are skipped without error.
        /// </summary>
        internal void From2018_1_TO_2018_2(TBuildVersion FileVersion)
        {
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;

            TMvAuditReportSveModel aModel = TMvAuditReportSveModel.GetAuditReportModel(TMvAuditReportSveModel.TModelTyp.mtAktiebolag, CompSt, TCompData.MakeYearsStr(1),
                                                    TMvAuditReportSveModel.TModelTyp.mtAktiebolag.HardCodedFormId());
            if (aModel != null)
                aModel.AddModel(new TDateMd("sign-date-input", (TDateTime)0), true);

            TMd FundamentaldataModel = TMvFundamentalDataModel.GetFundamentalModel(
                TMvFundamentalDataModel.TModelTyp.mtFundamentalData, CompSt,
                "/root/years[1]/");

            if (FundamentaldataModel != null)
                FundamentaldataModel.AddModel(new TStrMd("importform-of-acc-data", ""), true);

            AddBoolFieldsToForm(this, "{FFA087FC-BCF0-4145-9704-8E8DB09D9269}", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{BC1CB0A8-9176-4381-8D65-E533C2D0F3BC}", "add-description-to-modified", "add-note-to-modified");
            AddBoolFieldsToForm(this, "{CF8BFC09-0844-4994-BEE4-6962B0746F80}", "add-to-modified");
            AddBoolFieldsToForm(this, "{84B17F1E-6D0A-4957-BECA-D8B5918C9F29}", "add-to-modified-description");
            AddBoolFieldsToForm(this, "{1F8D8DDC-75CA-486B-A282-29B9365AAD6F}", "add-to-modified", "add-to-modified2");
            AddBoolFieldsToForm(this, "{B0DA4CEF-39B3-461C-9EF4-00C3BE63ECEA}", "add-to-modified");
            AddBoolFieldsToForm(this, "{F7B9D5FA-213C-4AD6-8854-ACAD5C177AE0}", "add-to-modified", "add-to-modified2");
            AddBoolFieldsToForm(this, "{96DB7CD1-B733-4A5C-A12A-F240C2ABB34A}", "add-to-modified");
            AddBoolFieldsToForm(this, "{505E8DFB-F993-4C72-A7A5-325DCA143C3D}", "add-to-modified-description");
            AddBoolFieldsToForm(this, "{0FB35BC5-4C43-4266-8D42-7551D61B7961}", "add-to-modified-description", "add-to-modified-business", "add-to-modified-management");
            AddBoolFieldsToForm(this, "{E1AE7843-CE7F-43B1-B47E-A0FF4DA0B26F}", "add-to-modified-special-interest", "add-to-modified-general-condition");
            AddBoolFieldsToForm(this, "{28E899DD-7883-40D9-BA88-32A768CEE3C3}", "add-to-modified-description");
            AddBoolFieldsToForm(this, "{04E23631-CF28-4328-890C-38ECE9D30CA4}", "add-to-modified-description");
            AddBoolFieldsToForm(this, "{25346112-F9EC-482B-B59F-C930E9C354E4}", "add-to-modified-description");
            AddBoolFieldsToForm(this, "{E6869588-7EA3-4416-97E8-48ED8387A099}", "add-to-modified-description");
            AddBoolFieldsToForm(this, "{EC73C668-2649-45E2-8843-CB82CF6DF507}", "add-to-modified-description");
            AddBoolFieldsToForm(this, "{F3C7C091-140A-4D95-8B42-644F3223C220}", "add-to-modified-description");
            AddBoolFieldsToForm(this, "{5ADCA2FA-D9D3-4E04-A1D9-9F2DDF06FDB8}", "add-to-modified-description");
            AddBoolFieldsToForm(this, "{E7F93E40-5F3A-48F9-AF17-6E64E0A85DC9}", "add-to-modified-description");
            AddBoolFieldsToForm(this, "{4185EC06-4AEC-4B73-AD0F-5A582E73ECBA}", "add-to-modified-description");
            AddBoolFieldsToForm(this, "{81956062-7436-4F4B-8B5E-0ADF811FB5A5}", "add-to-modified-description");
            AddBoolFieldsToForm(this, "{5675914F-85C4-41E3-98EA-C8CD2D551242}", "add-to-modified-description");
            AddBoolFieldsToForm(this, "{E7D3D0EE-29C1-4F19-BF0B-0D88F78507D2}",
                "add-to-modified-accounting-and-valuation-principles",
                "add-to-modified-special-legal-requirements",
                "add-to-modified-accounting-issues",
                "add-to-modified-related-parties",
                "add-to-modified-accounting-estimates",
                "add-to-modified-unusual-transactions",
                "add-to-modified-tax-issues",
                "add-to-modified-charge-issues",
                "add-to-modified-audit-related-challenges",
                "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{87A46439-2DE1-4F76-A7DD-438A9B53A601}", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{7B18ABB3-4B8F-4DAB-9D04-852F23D11318}", "add-to-modified-description");
            AddBoolFieldsToForm(this, "{0FE2733A-CE54-40C3-964C-3049C5222EE2}", "add-to-modified-other", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{FA24AD49-1F97-4E86-A67C-C3BA173EB432}", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{0B0012CD-7AA0-4229-BE89-C504D4CC6105}", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{F246568A-C8F4-4662-B8A2-058A6333EEBC}", "add-to-modified-conclusion", "add-to-modified-concl");
            AddBoolFieldsToForm(this, "{B6D95957-1371-4A6E-8EF5-833ADCE33FC9}", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{ACE7BD0C-A098-43BF-AAD9-453706349263}", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{BBFC27C6-7C3E-4AD0-A122-E31A8F46E19B}", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{72A5C5C8-4D98-461C-8309-68E74E373FC5}", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{137232C8-A4FF-431A-81B1-7A25F56015E2}", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{C6AA6E19-E639-490D-B8A4-B64568FAFE9C}", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{97588A67-7A27-4482-BC74-EEBDE72066C9}", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{B06352EC-82C4-46BB-B079-2904C5A9C494}", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{DDE224D1-5B43-4D9C-AAE9-9F90CD856DBF}", "add-to-modified-description");
            AddBoolFieldsToForm(this, "{1C181141-0CB8-4353-AC32-A0C12C1D445D}", "add-to-pm-note", "add-to-letter-note", "add-to-modified-note", "add-to-modified-description");
            AddBoolFieldsToForm(this, "{12E4A12E-2CDE-4246-BBD9-419040365A55}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{5CB79374-9804-43BA-909F-BAE8E87384E9}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{3B4EEE73-1C26-43BA-89B2-071FE27FEA2C}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{03FA4367-BA01-410C-B166-407BDFBC821F}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{47BBF228-B319-4014-9248-A97E3FE09D44}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{3EA9D4CC-C321-4D6D-A33E-B263D7C11F45}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{7B1E14DA-3B34-4122-87D6-982CEB1192DE}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{A2043F28-2415-45ED-9865-8E9BF0DDE70B}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{246CA1CB-4489-46C0-B9C5-7603E886D2CA}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{67BA9988-ECD7-4243-9291-412A5E962911}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{D7316AAC-8590-4A89-927F-31AB2E01392F}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{AD6C0C15-99DF-4B5E-8C97-07123C0A04ED}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{DEA34D82-12D4-434A-BE24-5493A72125BC}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{B09B0F24-2326-429B-9427-91709B628458}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{B06620E5-6B5C-41AC-9414-A5573DCA1035}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{ED434CF7-BDF3-4217-B351-24160D7520A1}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{1A5D3171-63F4-49E9-AFF7-26AF07C77A62}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{654D109D-7CF6-4039-9D97-C7E54C434031}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{9A8421FA-A492-458E-AA3D-90EB39AC60C7}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{D9D72A2B-AF30-4471-BE28-A2A75301AECF}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{5E583837-BA57-4037-9D31-A1536B46881A}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{46886196-51CA-4715-A38E-1B9C7F22E544}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{78AD7585-974A-4FD2-9458-C42E7F82F42D}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{027EDBDC-04E1-400F-8489-8773462D9C30}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{CB501E8E-EF1B-407A-9352-DBF406DC51B4}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{4D76B59E-9C56-458C-AAF9-15FA13C19555}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{A8CE38F5-C3BE-4C4A-9CE0-08D685B3E4DC}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{8EECD8D1-0209-4AFC-9B0B-3AE4A0CE145F}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{6F0B40EF-70D3-4FD7-99B9-F4890EDA3186}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{C0D2DCF2-31BE-40DB-A689-B3A55E5CC4D9}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{BF5D1892-7CDC-403D-825E-28300A862264}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{C47F10A8-0BAC-4069-9727-D35B6F04EE14}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{B7E9D8E4-2ED2-4F0D-9FEF-8F71FCD08694}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{1072ACFA-D85E-4E3E-8677-E738B2D71FF9}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{AC2A9867-1C6C-409A-AC87-C2C31487FCB5}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{E0F61766-FBCD-47FD-9E29-C1C0ED62BAE1}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{13C6FD23-15DE-4292-A627-625E8C29FC0E}", "add-to-modified-summary", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{9EE18505-25D9-4A46-97FF-C3BEDAFB84DA}", "add-to-modified-description");
            AddBoolFieldsToForm(this, "{62187BBA-D9D5-470A-A979-4405D263CCBA}", "add-to-pm-note", "add-to-letter-note", "add-to-modified-note", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{5CD1BE06-040C-4383-8DAD-689450CB8ABB}", "add-to-pm-note", "add-to-letter-note", "add-to-modified-note", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{A8BEE98D-3BFF-4F21-853E-502086E591C3}", "add-to-pm-note", "add-to-letter-note", "add-to-modified-note", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{4D3D1AEB-FFE6-4B0B-BDDE-0783E4ED8504}", "add-to-pm-note", "add-to-letter-note", "add-to-modified-note", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{27E11E41-4685-43A2-9F18-421870EE882B}", "add-to-pm-note", "add-to-letter-note", "add-to-modified-note", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{2AEF1150-8E0B-43DE-BA53-7E99141242DD}", "add-to-pm-note", "add-to-letter-note", "add-to-modified-note", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{597CFCA2-3C8C-469B-BE24-29CC16952328}", "add-to-pm-note", "add-to-letter-note", "add-to-modified-note", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{439CFDA2-BE9B-4734-BBC3-C550FAC88A70}", "add-to-pm-note", "add-to-letter-note", "add-to-modified-note", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{EAF239D4-173E-45AC-8F05-166FBA40150E}", "add-to-pm-note", "add-to-letter-note", "add-to-modified-note", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{091C934B-05D5-421C-A65D-3AA9B3EF5C9A}", "add-to-pm-note", "add-to-letter-note", "add-to-modified-note", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{396D5E57-5C0B-47BD-9D4B-664CCFF2A38B}", "add-to-pm-note", "add-to-letter-note", "add-to-modified-note", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{2D32F5B1-1201-499E-853C-95AA837362C5}", "add-to-pm-note", "add-to-letter-note", "add-to-modified-note", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{CF7EB761-0FE7-4C20-B07E-03087E0F50AF}", "add-to-pm-note", "add-to-letter-note", "add-to-modified-note", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{8A9D47A1-9A1B-4D02-BAF1-022F106304B5}", "add-to-pm-note", "add-to-letter-note", "add-to-modified-note", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{30812EDF-4B05-45B5-BE0F-B64EA67DCD80}", "add-to-pm-note", "add-to-letter-note", "add-to-modified-note", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{C5777221-AC6D-4574-8B53-B9F3E10BC049}", "add-to-pm-note", "add-to-letter-note", "add-to-modified-note", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{8D8CBC7B-3169-49CD-B077-6DE7884A2F7D}", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{15414AD5-3CD9-4C64-8AAF-7F7C43726413}", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{4A20083F-2D6D-4C67-9AFA-5D7B8A0C850F}", "add-to-modified-description");
            AddBoolFieldsToForm(this, "{E8E97DB5-22E0-43FA-AE92-185C780FE27B}", "add-to-modified-summary", "add-to-pm-conclusion2", "add-to-letter-conclusion2", "add-to-modified-conclusion2");
            AddBoolFieldsToForm(this, "{445C7733-B13B-49FC-B6DA-447E7C66E8C3}", "add-to-pm-conclusion", "add-to-letter-conclusion", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{B3B862F5-11DE-40A2-90F7-6F36BFF090DF}", "add-to-pm-note", "add-to-letter-note", "add-to-modified-note", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{6115DF3C-361D-4757-8F3D-618AA9BA3209}", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{199A0586-C908-4856-957C-CABD65FBB25F}", "add-to-modified-conclusion", "add-to-modified-summary");
            AddBoolFieldsToForm(this, "{EA38B791-BDA0-466B-96BD-2107810E512E}", "add-to-modified-conclusion", "add-to-modified-summary");
            AddBoolFieldsToForm(this, "{1456CEB4-EA0F-4E5D-B630-083786CC7B14}", "add-to-modified-conclusion", "add-to-modified-summary");
            AddBoolFieldsToForm(this, "{0580AE39-CAE4-43B6-95F3-1881D3869481}", "add-to-modified-conclusion", "add-to-modified-summary");
            AddBoolFieldsToForm(this, "{4EBE44A8-E938-433C-9069-1461104F8648}", "add-to-modified-conclusion", "add-to-modified-summary");
            AddBoolFieldsToForm(this, "{470771ED-C640-4FB8-A3CE-0DEFDF94D026}", "add-to-modified-conclusion");
            AddBoolFieldsToForm(this, "{FF7E1F28-5AB3-44BB-A0E0-EACAD0E5FC0C}", "add-to-modified-conclusion", "add-to-modified-summary");
            AddBoolFieldsToForm(this, "{1C24E7D7-43D8-4634-9F1F-4B5F0E0F96AA}", "add-to-modified-conclusion", "add-to-modified-summary");
            AddBoolFieldsToForm(this, "{7AFE6CCC-A1F2-42B8-AC1D-B4307DCBFB01}", "add-to-modified-conclusion", "add-to-modified-summary");
            AddBoolFieldsToForm(this, "{F85D5605-2E95-47BF-82FE-ED53ACA6E600}", "add-to-modified-conclusion", "add-to-modified-summary");
        }

        /// <summary>
        /// Replaces the sign date field with a string version. The stored date is formatted through
        /// ConvertDateToMask with mask 2, and a date whose year is not above 1900 gives an empty
        /// string instead. A sign-date-format field is added with its example literal, and the old
        /// date field is removed at the end.
        /// </summary>
        internal void From2018_2_TO_2018_3(TBuildVersion FileVersion)
        {
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;

            TMvAuditReportSveModel aModel = TMvAuditReportSveModel.GetAuditReportModel(TMvAuditReportSveModel.TModelTyp.mtAktiebolag, CompSt, TCompData.MakeYearsStr(1),
                                                    TMvAuditReportSveModel.TModelTyp.mtAktiebolag.HardCodedFormId());
            if (aModel != null)
            {
                // itm is read before anything is added and removed only at the end, after its
                // value has been converted.
                TMd itm = aModel.FindModel("sign-date-input", false);
                aModel.AddModel(new TStrMd("sign-date-format", "den 1 januari 20xx"), true);
                if (itm != null)
                {
                    string SignaturDate = TDateRules.GetInstance().ConvertDateToMask(((TDateMd)itm).Value, (byte)2);
                    if (((TDateMd)itm).Value.Year() > 1900)
                        aModel.AddModel(new TStrMd("sign-date-input-str", SignaturDate), true);
                    else
                        aModel.AddModel(new TStrMd("sign-date-input-str", ""), true);
                }
                else
                    aModel.AddModel(new TStrMd("sign-date-input-str", ""), true);

                aModel.RemoveModel(itm);
            }
        }

        /// <summary>
        /// Empty step; FileNeedsConversion still calls it for files older than 2019.1.
        /// </summary>
        internal void From2018_3_TO_2019_1(TBuildVersion FileVersion)
        {
        }

        /// <summary>
        /// Rearranges the analysis items through CreateNewAnalysisMd and adds an empty second
        /// street address line to fundamental data.
        /// </summary>
        internal void From2019_1_TO_2019_3(TBuildVersion FileVersion)
        {
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            CreateNewAnalysisMd();

            TMd Model = TMvFundamentalDataModel.GetFundamentalModel(
                    TMvFundamentalDataModel.TModelTyp.mtFundamentalData, CompSt,
                    "/root/years[1]/");
            if (Model != null)
                Model.AddModel(new TStrMd("address-street-2-edit", ""), true);
        }

        /// <summary>
        /// Casts the storage unit and does nothing else; FileNeedsConversion calls it for files
        /// older than 2019.4.
        /// </summary>
        internal void From2019_3_TO_2019_4(TBuildVersion FileVersion)
        {
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
        }

        /// <summary>
        /// Adds grids and fields for signatories, real owners and assignment staff. Grid columns
        /// are TColMd entries holding a typed template, and a new column in an existing grid has to
        /// get one cell per existing row to stay aligned, so the code reads the row count from an
        /// existing column and appends that many empty cells.
        /// </summary>
        internal void From2019_4_TO_2020_1(TBuildVersion FileVersion)
        {
            TGridMd aGridMd;
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;

            TMd Model = TMvFundamentalDataModel.GetFundamentalModel(
                    TMvFundamentalDataModel.TModelTyp.mtFundamentalData, CompSt,
                    "/root/years[1]/");
            if (Model != null)
            {
                // Each new grid starts with one empty row from AddRow.
                aGridMd = new TGridMd("authorizedsignatory");
                ((TMd)aGridMd).AddModel(new TColMd("name", new TStrMd("", "")), true);
                ((TMd)aGridMd).AddModel(new TColMd("function", new TStrMd("", "")), true);
                ((TMd)aGridMd).AddModel(new TColMd("startdate", new TDateMd("startdate", (TDateTime)0)), true);
                ((TMd)aGridMd).AddModel(new TColMd("enddate", new TDateMd("enddate", (TDateTime)0)), true);
                aGridMd.AddRow();
                Model.AddModel(aGridMd, true);
                // The two old signatory fields are joined with a line break. Example: A and B give
                // A, newline, B, while two empty fields give a lone newline.
                string newStrField = TMvUtil.GetStrModelValue(Model, "authorized-signatory-1-edit");
                newStrField += Environment.NewLine;
                newStrField += TMvUtil.GetStrModelValue(Model, "authorized-signatory-2-edit");

                Model.AddModel(new TStrMd("termsauthorizedsignatory", newStrField), true);

                aGridMd = new TGridMd("realowners");
                ((TMd)aGridMd).AddModel(new TColMd("id", new TStrMd("", "")), true);
                ((TMd)aGridMd).AddModel(new TColMd("name", new TStrMd("", "")), true);
                ((TMd)aGridMd).AddModel(new TColMd("ownership", new TStrMd("", "")), true);
                ((TMd)aGridMd).AddModel(new TColMd("votingrights", new TStrMd("", "")), true);
                ((TMd)aGridMd).AddModel(new TColMd("startdate", new TDateMd("startdate", (TDateTime)0)), true);
                ((TMd)aGridMd).AddModel(new TColMd("enddate", new TDateMd("enddate", (TDateTime)0)), true);
                aGridMd.AddRow();
                Model.AddModel(aGridMd, true);
            }

            // Adds assignment type, client environment and regulatory fields to the first-year
            // documentation guide.
            TMvDocumentationGuideModel DocGuideModel = TMvDocumentationGuideModel.GetDocumentationGuideModel(
                    TMvDocumentationGuideModel.DocumentationOptionSource.DefaultOptionSource, CompSt, "/root/years[1]/");
            if (DocGuideModel != null)
            {
                DocGuideModel.AddModel(new TStrMd("assignement-type", ""), true);
                DocGuideModel.AddModel(new TBoolMd("clientenvironment", ""), true);
                DocGuideModel.AddModel(new TStrMd("regulatory", ""), true);
            }

            DocGuideModel = TMvDocumentationGuideModel.GetDocumentationGuideModel(
                    TMvDocumentationGuideModel.DocumentationOptionSource.DefaultOptionSource, CompSt, "/root/years[1]/");
            if (DocGuideModel != null)
            {
                DocGuideModel.AddModel(new TBoolMd("clientenvironment", ""), true);
            }

            // The assignment staff grid gains a title column, filled with one empty cell per row
            // counted on the first-name-edit column. Example: three staff rows give three empty
            // title cells.
            TMvFormItemMd formItmMdPrinciples = CompSt.AuditManager.FindTreeItemMd(TMvAssignmentEntryModel.AssignmentEntryClass.Instance,
                            TMvAssignmentEntryModel.AssignmentEntryClass.Instance.HardCodedFormId());
            if (formItmMdPrinciples != null)
            {
                TMd AssignmentEntryModel = TMvAssignmentEntryModel.GetAssignmentEntryModel(formItmMdPrinciples);
                if (AssignmentEntryModel != null)
                {
                    TGridMd AssignmentStaffModel = (TGridMd)AssignmentEntryModel.GetModelWithAddress("assignmentstaff-model-endless");
                    if (AssignmentStaffModel != null)
                    {
                        ((TMd)AssignmentStaffModel).AddModel(new TColMd("titlevalue-position-strcombo", new TStrMd("", "")), true);

                        TColMd foundModel = (TColMd)((TMd)AssignmentStaffModel).GetModelWithAddress("first-name-edit");
                        if (foundModel != null)
                        {
                            int LargestSize = ((TMd)foundModel).ModelCount();
                            foundModel = (TColMd)((TMd)AssignmentStaffModel).GetModelWithAddress("titlevalue-position-strcombo");
                            if (foundModel != null)
                            {
                                for (int i = 0; i <= LargestSize - 1; i++)
                                {
                                    ((TMd)foundModel).AddModel(new TStrMd("titlevalue-position-strcombo", ""), true);
                                }
                            }
                        }
                    }
                }
            }

            TItemMd itmMd1 = TItemMd.FindItemMdFromGuid("{96DB7CD1-B733-4A5C-A12A-F240C2ABB34A}", CompSt);
            if (itmMd1 != null)
            {
                itmMd1.Caption = "Væsentlige hændelser";
            }

            TMvFundamentalDataModel FundamentalDataModel = TMvFundamentalDataModel.GetFundamentalModel(
                TMvFundamentalDataModel.TModelTyp.mtFundamentalData, CompSt,
                "/root/years[1]/");

            // The owners grid gains start and end date columns, filled with zero dates to match
            // the row count of the name column.
            if (FundamentalDataModel != null)
            {
                TGridMd OwnersModel = (TGridMd)FundamentalDataModel.GetModelWithAddress("owners");
                if (OwnersModel != null)
                {
                    ((TMd)OwnersModel).AddModel(new TColMd("startdate", new TDateMd("startdate", (TDateTime)0)), true);
                    ((TMd)OwnersModel).AddModel(new TColMd("enddate", new TDateMd("enddate", (TDateTime)0)), true);

                    TColMd foundModel = (TColMd)((TMd)OwnersModel).GetModelWithAddress("name");
                    if (foundModel != null)
                    {
                        int LargestSize = ((TMd)foundModel).ModelCount();
                        TColMd FStartDateModel = (TColMd)((TMd)OwnersModel).GetModelWithAddress("startdate");
                        TColMd FEndDateModel = (TColMd)((TMd)OwnersModel).GetModelWithAddress("enddate");

                        if (FStartDateModel != null)
                        {
                            for (int i = 0; i <= LargestSize - 1; i++)
                            {
                                ((TMd)FStartDateModel).AddModel(new TDateMd("startdate", (TDateTime)0), true);
                                ((TMd)FEndDateModel).AddModel(new TDateMd("enddate", (TDateTime)0), true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the other-assignments top item at index 5 of the risk management item, with two
        /// checklist children, but only when no item with its GUID exists yet, so a repeat run adds
        /// nothing. The children get an empty documentation amount set, the top item all three
        /// amounts.
        /// </summary>
        internal void From2020_1_TO_2020_5(TBuildVersion FileVersion)
        {
            TItemMd OtherAssignmentsItemMd;
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            OtherAssignmentsItemMd = TItemMd.FindItemMdFromGuid("{C98AC448-5B6B-4EB2-9E6B-EE80B175DB99}", CompSt);
            if (OtherAssignmentsItemMd == null)
            {
                TItemMd RiskManagementItemMd = TItemMd.FindItemMdFromGuid("{9C791C62-77C3-458D-B0D4-23097D70C8AC}", CompSt);
                OtherAssignmentsItemMd = TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.CountrySpecificClass.Instance, new TMvFormItemMd(
                                    TMd.ClassName((TMd.MdClassBase)TMvOtherInformationTopModel.OtherInformationTopFactory.Instance),
                                    "top",
                                    "Andra revisorsuppdrag",
                                    1503,
                                    "{C98AC448-5B6B-4EB2-9E6B-EE80B175DB99}",
                                    true,
                                    false,
                                    TItemType.FormItem,
                                    true,
                                    TVisible.vsTrue),
                                    (TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull));
                RiskManagementItemMd.InsertModel(5, OtherAssignmentsItemMd, true);
                OtherAssignmentsItemMd.AddModel(TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.CountrySpecificClass.Instance, new TMvFormItemMd(
                                    TMd.ClassName((TMd.MdClassBase)TGenericCheckListModel.GenericCheckListClass.Instance),
                                    "covid19-review-adjustmentsupport",
                                    "Covid-19: Granskning särsk. ö.k. omställningsstöd",
                                    0,
                                    "{B15D17A7-67A3-4C9D-A332-2EE8BD71781E}",
                                    false,
                                    false,
                                    TItemType.DefaultItem,
                                    true,
                                    TVisible.vsTrue),
                                    default(TAmountOfDocumentationSet)), true);
                OtherAssignmentsItemMd.AddModel(TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.CountrySpecificClass.Instance, new TMvFormItemMd(
                                    TMd.ClassName((TMd.MdClassBase)TGenericCheckListModel.GenericCheckListClass.Instance),
                                    "covid19-audit-adjustmentsupport",
                                    "Covid-19: Revision omställningsstöd",
                                    0,
                                    "{C8212870-7E88-47ED-B630-9409D1B79558}",
                                    false,
                                    false,
                                    TItemType.DefaultItem,
                                    true,
                                    TVisible.vsTrue),
                                    default(TAmountOfDocumentationSet)), true);
            }
        }

        /// <summary>
        /// Shortens two checklist captions and inserts two new checklists at index 0 of the
        /// other-assignments item. Because both go to index 0, the one inserted second comes first:
        /// the review checklist, then the audit checklist, then the older children.
        /// </summary>
        internal void From2020_5_TO_2020_6(TBuildVersion FileVersion)
        {
            TItemMd aItemMd;
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            aItemMd = TItemMd.FindItemMdFromGuid("{B15D17A7-67A3-4C9D-A332-2EE8BD71781E}", CompSt);
            if (aItemMd != null)
            {
                aItemMd.Caption = "Covid-19: Granskning särsk. ö.k. omst.stöd, mar-apr";
            }
            aItemMd = TItemMd.FindItemMdFromGuid("{C8212870-7E88-47ED-B630-9409D1B79558}", CompSt);
            if (aItemMd != null)
            {
                aItemMd.Caption = "Covid-19: Revision omst.stöd, mar-apr";
            }
            aItemMd = TItemMd.FindItemMdFromGuid("{C98AC448-5B6B-4EB2-9E6B-EE80B175DB99}", CompSt);
            TItemMd NewItemMd;
            if (aItemMd != null)
            {
                NewItemMd = TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.CountrySpecificClass.Instance, new TMvFormItemMd(
                                    TMd.ClassName((TMd.MdClassBase)TGenericCheckListModel.GenericCheckListClass.Instance),
                                    "covid19-audit-adjustmentsupport-mayjuly20",
                                    "Covid-19: Revision omst.stöd, maj",
                                    0,
                                    "{CCBB619B-00C0-48BF-9158-183C328E9810}",
                                    false,
                                    false,
                                    TItemType.DefaultItem,
                                    true,
                                    TVisible.vsTrue),
                                    default(TAmountOfDocumentationSet));
                aItemMd.InsertModel(0, NewItemMd, true);
                NewItemMd = TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.CountrySpecificClass.Instance, new TMvFormItemMd(
                                    TMd.ClassName((TMd.MdClassBase)TGenericCheckListModel.GenericCheckListClass.Instance),
                                    "covid19-review-adjustmentsupport-mayjuly20",
                                    "Covid-19: Granskning särsk. ö.k. omst.stöd, maj-juli",
                                    0,
                                    "{19F9B03C-E29C-4118-B62F-FB0B09120898}",
                                    false,
                                    false,
                                    TItemType.DefaultItem,
                                    true,
                                    TVisible.vsTrue),
                                    default(TAmountOfDocumentationSet));
                aItemMd.InsertModel(0, NewItemMd, true);
            }
        }

        /// <summary>
        /// Replaces the strategy item with a new evaluation checklist and tidies word-processor
        /// documents. The evaluation item goes in at index 1 of the start item, its form data is
        /// created, and fields from the strategy form are copied into it; the strategy item is then
        /// deleted from the head. The cleanup deletes documents linked to pure-WP templates and
        /// duplicate links to other templates, logging the state before and after.
        /// </summary>
        internal void From2020_6_TO_2021_1(TBuildVersion FileVersion)
        {
            int k;
            TWordProcessorModelManager WpMM;
            int i;
            TMd aModel;
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            TItemMd StartItemMd = TItemMd.FindItemMdFromGuid("{FFA087FC-BCF0-4145-9704-8E8DB09D9269}", CompSt);
            TItemMd StrategyItemMd, HeadItemMd, EvaluationItemMd;
            TMd EvaluationModel;
            TMvFormItemMd EvaluationFormItemMd = null;
            if (StartItemMd != null)
            {
                EvaluationFormItemMd = new TMvFormItemMd(
                                    TMd.ClassName((TMd.MdClassBase)TGenericCheckListModel.GenericCheckListClass.Instance),
                                    "data-evaluation",
                                    "Uppdragsbedömning",
                                    984,
                                    "{B676FE9A-B6BA-405B-AE30-208532140E1E}",
                                    true,
                                    false,
                                    TItemType.FormItem,
                                    true,
                                    TVisible.vsTrue);
                EvaluationItemMd = TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.CountrySpecificClass.Instance, EvaluationFormItemMd,
                                    (TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull));
                StartItemMd.InsertModel(1, EvaluationItemMd, true);
            }
            // FormDataNeeded supplies the evaluation item's form model, whose fields receive the
            // copied values below.
            EvaluationModel = EvaluationFormItemMd.FormDataNeeded();
            StrategyItemMd = TItemMd.FindItemMdFromGuid("{CF8BFC09-0844-4994-BEE4-6962B0746F80}", CompSt);
            aModel = CompSt.ModelManager.GetModelWithAddress(StrategyItemMd.GetMvAddress());
            if ((EvaluationModel != null) && (aModel != null))
            {
                string StrValue;
                bool BoolValue;
                TDateTime DateValue;
                // Field mapping from strategy to evaluation: observations-previous-audits-text
                // into note, add-to-pm into add-to-pm-note, add-to-letter-description into
                // add-to-letter-note, add-to-modified into add-to-modified-note, and the three
                // sign and date pairs under the same ids.
                StrValue = aModel.GetModelWithAddress("observations-previous-audits-text").ValueAsString();
                ((TStrMd)EvaluationModel.FindModel("note", false)).Value = StrValue;
                BoolValue = aModel.GetModelWithAddress("add-to-pm").ValueAsBoolean();
                ((TBoolMd)EvaluationModel.FindModel("add-to-pm-note", false)).Value = BoolValue;
                BoolValue = aModel.GetModelWithAddress("add-to-letter-description").ValueAsBoolean();
                ((TBoolMd)EvaluationModel.FindModel("add-to-letter-note", false)).Value = BoolValue;
                BoolValue = aModel.GetModelWithAddress("add-to-modified").ValueAsBoolean();
                ((TBoolMd)EvaluationModel.FindModel("add-to-modified-note", false)).Value = BoolValue;
                StrValue = aModel.GetModelWithAddress("approved-by-sign").ValueAsString();
                ((TStrMd)EvaluationModel.FindModel("approved-by-sign", false)).Value = StrValue;
                DateValue = aModel.GetModelWithAddress("approved-by-date").ValueAsDateTime();
                ((TDateMd)EvaluationModel.FindModel("approved-by-date", false)).Value = DateValue;
                StrValue = aModel.GetModelWithAddress("approved-by-client-sign").ValueAsString();
                ((TStrMd)EvaluationModel.FindModel("approved-by-client-sign", false)).Value = StrValue;
                DateValue = aModel.GetModelWithAddress("approved-by-client-date").ValueAsDateTime();
                ((TDateMd)EvaluationModel.FindModel("approved-by-client-date", false)).Value = DateValue;
                StrValue = aModel.GetModelWithAddress("approved-by-audit-sign").ValueAsString();
                ((TStrMd)EvaluationModel.FindModel("approved-by-audit-sign", false)).Value = StrValue;
                DateValue = aModel.GetModelWithAddress("approved-by-audit-date").ValueAsDateTime();
                ((TDateMd)EvaluationModel.FindModel("approved-by-audit-date", false)).Value = DateValue;
            }

            // The head has the same GUID as the start item, and the first child whose Id is the
            // strategy GUID is deleted; the break stops the scan once indices have shifted.
            HeadItemMd = TItemMd.FindItemMdFromGuid("{FFA087FC-BCF0-4145-9704-8E8DB09D9269}", CompSt);
            for (i = 0; i < HeadItemMd.ModelCount(); i++)
            {
                aModel = (TItemMd)HeadItemMd.GetModel(i);
                if (SysUtils.CompareStr(aModel.Id, "{CF8BFC09-0844-4994-BEE4-6962B0746F80}") == 0)
                {
                    HeadItemMd.DeleteModel(i, true);
                    break;
                }
            }

            TLog.Msg(TLog.LogClass.Instance, "{BCD22C11-B179-4801-9C44-3BAC1BE22881}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditConversionSve.From2020_6_TO_2021_1 BEGIN WpModule cleanup");
            WpMM = CompSt.WpModelManager;
            if (WpMM != null)
            {
                TDocumentGeneratorModelManager DgdMM = CompSt.DgdModelManager;
                TDocumentGeneratorModel DgdModel;
                TWordProcessorModel WpModel;
                IWordProcessorAttribute WpAttribute;
                TDocumentGeneratorWordProcessorAttribute DgdAttribute;
                bool FirstFound;

                TLog.Msg(TLog.LogClass.Instance, "{BCD22C11-B179-4801-9C44-3BAC1BE22881}", TLogLevel.llNormal, TLogType.ltInfo, "DGD/WP log BEFORE cleanup");
                LogDgdAndWpModels(WpMM, DgdMM);
                // Templates are visited from last to first. For each, documents are matched
                // through the attribute with the fixed id whose Identifier equals the template's
                // Identifier.
                for (i = ((TMEPModelManager)DgdMM).ModelsCount - 1; i >= 0; i--)
                {
                    DgdModel = DgdMM.get_Models(i);
                    // For a pure-WP template every linked document is deleted; the inner loop
                    // counts down so deletions do not shift documents still to be checked.
                    if (TWpRoutines.GetWpTemplateAttribute(DgdModel).MakePureWp)
                    {
                        for (k = ((TMEPModelManager)WpMM).ModelsCount - 1; k >= 0; k--)
                        {
                            // The fixed attribute id marks the link from a document to its
                            // template; the same id is read in LogDgdAndWpModels and removed in
                            // YearConvertConnectedWp.
                            WpAttribute = WpMM.get_Models(k).GetAttribute("{0A30AA8D-7B3A-49BF-977D-266BA1245199}");
                            if (WpAttribute != null)
                            {
                                DgdAttribute = (TDocumentGeneratorWordProcessorAttribute)WpAttribute.GetInstance();
                                if ((DgdAttribute != null) && (DgdAttribute.Identifier == DgdModel.Identifier))
                                {
                                    WpModel = CompSt.WpModelManager.get_Models(k);
                                    WpMM.DeleteModel(WpModel.Identifier);
                                    TLog.Msg(TLog.LogClass.Instance, "{BCD22C11-B179-4801-9C44-3BAC1BE22881}", TLogLevel.llNormal, TLogType.ltInfo,
                                        "MakePureWp, delete, wp id " + SysUtils.IntToStr(WpModel.Identifier) + " (Dgd Identifier " + SysUtils.IntToStr(DgdAttribute.Identifier) + ")");
                                }
                            }
                        }
                    }
                    else
                    {
                        // For other templates the first linked document found is kept and later
                        // ones are deleted.
                        FirstFound = true;
                        for (k = 0; k <= ((TMEPModelManager)WpMM).ModelsCount - 1; k++)
                        {
                            WpAttribute = WpMM.get_Models(k).GetAttribute("{0A30AA8D-7B3A-49BF-977D-266BA1245199}");
                            if (WpAttribute != null)
                            {
                                DgdAttribute = (TDocumentGeneratorWordProcessorAttribute)WpAttribute.GetInstance();
                                if ((DgdAttribute != null) && (DgdAttribute.Identifier == DgdModel.Identifier))
                                {
                                    if (!FirstFound)
                                    {
                                        WpModel = CompSt.WpModelManager.get_Models(k);
                                        WpMM.DeleteModel(WpModel.Identifier);
                                        // Stepping k back re-examines the index the deletion just
                                        // refilled. Example: documents at 2, 5 and 6 link to one
                                        // template; 2 is kept, 5 is deleted, k returns to 4 and
                                        // then 5, where the former 6 now sits and is deleted too.
                                        k--;
                                        TLog.Msg(TLog.LogClass.Instance, "{BCD22C11-B179-4801-9C44-3BAC1BE22881}", TLogLevel.llNormal, TLogType.ltInfo,
                                            "Not(MakePureWp), delete double, wp id " + SysUtils.IntToStr(WpModel.Identifier) + " (Dgd Identifier " + SysUtils.IntToStr(DgdAttribute.Identifier) + ")");
                                    }
                                    FirstFound = false;
                                }
                            }
                        }
                    }
                }
                TLog.Msg(TLog.LogClass.Instance, "{BCD22C11-B179-4801-9C44-3BAC1BE22881}", TLogLevel.llNormal, TLogType.ltInfo, "DGD/WP log AFTER cleanup");
                LogDgdAndWpModels(WpMM, DgdMM);
            }
            TLog.Msg(TLog.LogClass.Instance, "{BCD22C11-B179-4801-9C44-3BAC1BE22881}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditConversionSve.From2020_6_TO_2021_1 END WpModule cleanup");
        }

        /// <summary>
        /// Inserts one more checklist at index 0 of the other-assignments item when that item
        /// exists.
        /// </summary>
        internal void From2021_1_TO_2021_2(TBuildVersion FileVersion)
        {
            TItemMd aItemMd;
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            aItemMd = TItemMd.FindItemMdFromGuid("{C98AC448-5B6B-4EB2-9E6B-EE80B175DB99}", CompSt);
            TItemMd NewItemMd;
            if (aItemMd != null)
            {
                NewItemMd = TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.CountrySpecificClass.Instance, new TMvFormItemMd(
                                    TMd.ClassName((TMd.MdClassBase)TGenericCheckListModel.GenericCheckListClass.Instance),
                                    "covid19-review-adjustmentsupport-august20february21",
                                    "Covid-19: Granskning särsk. ö.k. omst.stöd, aug 20-feb 21",
                                    0,
                                    "{52B3E510-56B3-4A90-BAD1-43EE63D199AF}",
                                    false,
                                    false,
                                    TItemType.DefaultItem,
                                    true,
                                    TVisible.vsTrue),
                                    default(TAmountOfDocumentationSet));
                aItemMd.InsertModel(0, NewItemMd, true);
            }
        }

        /// <summary>
        /// Adds two checklists to the other-assignments item, the first at index 0 and the second
        /// at index 1, so they end first and second in the order written. Both blocks test the same
        /// lookup.
        /// </summary>
        internal void From2021_2_TO_2021_3(TBuildVersion FileVersion)
        {
            TItemMd aItemMd, NewItemMd;
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            aItemMd = TItemMd.FindItemMdFromGuid("{C98AC448-5B6B-4EB2-9E6B-EE80B175DB99}", CompSt);
            if (aItemMd != null)
            {
                NewItemMd = TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.CountrySpecificClass.Instance, new TMvFormItemMd(
                                    TMd.ClassName((TMd.MdClassBase)TGenericCheckListModel.GenericCheckListClass.Instance),
                                    "covid19-review-adjustmentsupport-mayjune21",
                                    "Covid-19: Granskning särsk. ö.k. omst.stöd, maj-juni 2021",
                                    0,
                                    "{F02D7B16-4858-4787-8E7F-5F42AC8BC821}",
                                    false,
                                    false,
                                    TItemType.DefaultItem,
                                    true,
                                    TVisible.vsTrue),
                                    default(TAmountOfDocumentationSet));
                aItemMd.InsertModel(0, NewItemMd, true);
            }
            if (aItemMd != null)
            {
                NewItemMd = TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.CountrySpecificClass.Instance, new TMvFormItemMd(
                                    TMd.ClassName((TMd.MdClassBase)TGenericCheckListModel.GenericCheckListClass.Instance),
                                    "covid19-review-adjustmentsupport-marchapril21",
                                    "Covid-19: Granskning särsk. ö.k. omst.stöd, mars-april 2021",
                                    0,
                                    "{158B3AD4-F7F7-4207-9AA5-F033293B2395}",
                                    false,
                                    false,
                                    TItemType.DefaultItem,
                                    true,
                                    TVisible.vsTrue),
                                    default(TAmountOfDocumentationSet));
                aItemMd.InsertModel(1, NewItemMd, true);
            }
        }

        /// <summary>
        /// Extends the real owners grid, refreshes the balance sheet row manager from its template,
        /// and removes the old notes checklist entry while adding the Note-large one.
        /// </summary>
        internal void From2021_3_TO_2021_5(TBuildVersion FileVersion)
        {
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            TGridMd RealOwnersModel;
            TMvFundamentalDataModel FundamentalDataModel = TMvFundamentalDataModel.GetFundamentalModel(
                TMvFundamentalDataModel.TModelTyp.mtFundamentalData, CompSt,
                "/root/years[1]/");
            if (FundamentalDataModel != null)
            {
                RealOwnersModel = (TGridMd)FundamentalDataModel.GetModelWithAddress("realowners");
                // Five columns go in at positions 2 to 6 and pep is appended. Example: id, name,
                // ownership, votingrights, startdate, enddate become id, name, ssn, adr, pnr,
                // city, country, ownership, votingrights, startdate, enddate, pep.
                if (RealOwnersModel != null)
                {
                    ((TMd)RealOwnersModel).InsertModel(2, new TColMd("ssn", new TStrMd("", "")), true);
                    ((TMd)RealOwnersModel).InsertModel(3, new TColMd("adr", new TStrMd("", "")), true);
                    ((TMd)RealOwnersModel).InsertModel(4, new TColMd("pnr", new TStrMd("", "")), true);
                    ((TMd)RealOwnersModel).InsertModel(5, new TColMd("city", new TStrMd("", "")), true);
                    ((TMd)RealOwnersModel).InsertModel(6, new TColMd("country", new TStrMd("", "")), true);
                    ((TMd)RealOwnersModel).AddModel(new TColMd("pep", new TBoolMd("", false, true)), true);

                    TColMd NameModel = (TColMd)((TMd)RealOwnersModel).GetModelWithAddress("name");
                    if (NameModel != null)
                    {
                        int RowCount = ((TMd)NameModel).ModelCount();
                        TColMd SsnModel = (TColMd)((TMd)RealOwnersModel).GetModelWithAddress("ssn");
                        TColMd AdrModel = (TColMd)((TMd)RealOwnersModel).GetModelWithAddress("adr");
                        TColMd PnrModel = (TColMd)((TMd)RealOwnersModel).GetModelWithAddress("pnr");
                        TColMd CityModel = (TColMd)((TMd)RealOwnersModel).GetModelWithAddress("city");
                        TColMd CountryModel = (TColMd)((TMd)RealOwnersModel).GetModelWithAddress("country");
                        TColMd PepModel = (TColMd)((TMd)RealOwnersModel).GetModelWithAddress("pep");
                        // Each new column gets one empty cell per row counted on the name column,
                        // so all columns keep the same length.
                        for (int i = 0; i <= RowCount - 1; i++)
                        {
                            ((TMd)SsnModel).AddModel(new TStrMd("", ""), true);
                            ((TMd)AdrModel).AddModel(new TStrMd("", ""), true);
                            ((TMd)PnrModel).AddModel(new TStrMd("", ""), true);
                            ((TMd)CityModel).AddModel(new TStrMd("", ""), true);
                            ((TMd)CountryModel).AddModel(new TStrMd("", ""), true);
                            ((TMd)PepModel).AddModel(new TBoolMd("pep", false, true), true);
                        }
                    }
                }
            }

            // The two balance sheet updates run only when the template load returns true.
            if (TDataRowManagerAttributeConvert.LoadDefaultFromTemplate2(TDataRowManagerAttributeConvert.TAccountListTyp.aclleaf_node, CompSt,
                                                                    CompSt.BalanceSheetDataRowManager, true))
            {
                TUpdateBalanceSheet2020_2.Execute(CompSt, CompSt.BalanceSheetDataRowManager);
                TUpdateBalanceSheet2021_2.Execute(CompSt, CompSt.BalanceSheetDataRowManager);
            }
            // Passing false, true deletes the Note entry only when it is not the selected
            // checklist, and adds the Note-large entry.
            ChecklistDeleteGamlaAarl(false, true);
        }

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        protected internal override void SameVersion(TBuildVersion AppVersion)
        {
            base.SameVersion(AppVersion);
        }

        /// <summary>
        /// Entry point for upgrading a file. It logs the start, writes a conversion history entry,
        /// then runs each step whose gate version the file is older than, in ascending order.
        /// Example: a 2017.2 file starts at From2017_2_TO_2017_3 and runs every step after it.
        /// Status stays Error unless every step completes, and the finally block logs it with the
        /// storage unit description.
        /// </summary>
        protected internal override void FileNeedsConversion(TBuildVersion FileVersion, TBuildVersion AppVersion)
        {
            TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)AppStorageUnit;

            TLog.Msg(TLog.LogClass.Instance, "{1EBEC9BD-50DB-420C-9D6A-207215478CF9}", TLogLevel.llNormal, TLogType.ltInfo,
                SysUtils.Format("TAuditConversionSve.FileNeedsConversion START [%S] [%S] [",
                    new object[] { FileVersion.ToString(), AppVersion.ToString() })
                  + TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicClass.Instance, AuditStorageUnit) + "]");
            String Status = "Error";
            try
            {
                // The history entry is written before any step runs, so it is recorded even when a
                // step throws.
                InsertConversionHistory(AuditStorageUnit, FileVersion, AppVersion);

                // The WP model conversion for files older than 2015.1 runs before all the version
                // steps.
                if (FileVersion.LessThan("2015.1"))
                    ConvertWpModelsFromWin32IntoNET();
                if (FileVersion.LessThan("2011.2"))
                    From2011_1_TO_2011_2(FileVersion);
                if (FileVersion.LessThan("2011.3"))
                    From2011_2_TO_2011_3(FileVersion);
                if (FileVersion.LessThan("2012.1"))
                    From2011_3_TO_2012_1(FileVersion);
                // The gate string, not the method name, decides which files run a step: this one
                // runs for files below 2012.3.
                if (FileVersion.LessThan("2012.3"))
                    From2012_2_TO_2013_1(FileVersion);
                if (FileVersion.LessThan("2013.4"))
                    From2013_3_TO_2013_4(FileVersion);
                // This step also needs the file to be newer than 2013.3. Example: 2013.5 runs it,
                // while 2013.3 and 2012.1 skip it even though they run the steps around it.
                if (FileVersion.LessThan("2013.6") && FileVersion.GreaterThan("2013.3"))
                    From2013_4_TO_2013_6(FileVersion);
                if (FileVersion.LessThan("2014.1"))
                    From2013_6_TO_2014_1(FileVersion);
                if (FileVersion.LessThan("2015.1"))
                    FromWIN32_2014_1_TO_NET_2015_1(FileVersion);
                if (FileVersion.LessThan("2015.3"))
                    From2015_2_TO_2015_3(FileVersion);
                if (FileVersion.LessThan("2016.1"))
                    From2015_4_TO_2016_1(FileVersion);
                if (FileVersion.LessThan("2017.1"))
                    From2016_1_TO_2017_1(FileVersion);
                if (FileVersion.LessThan("2017.2"))
                    From2017_1_TO_2017_2(FileVersion);
                if (FileVersion.LessThan("2017.3"))
                    From2017_2_TO_2017_3(FileVersion);
                if (FileVersion.LessThan("2017.8"))
                    From2017_4_TO_2017_8(FileVersion);
                if (FileVersion.LessThan("2018.2"))
                    From2018_1_TO_2018_2(FileVersion);
                if (FileVersion.LessThan("2018.3"))
                    From2018_2_TO_2018_3(FileVersion);
                if (FileVersion.LessThan("2019.1"))
                    From2018_3_TO_2019_1(FileVersion);
                if (FileVersion.LessThan("2019.3"))
                    From2019_1_TO_2019_3(FileVersion);
                if (FileVersion.LessThan("2019.4"))
                    From2019_3_TO_2019_4(FileVersion);
                if (FileVersion.LessThan("2020.1"))
                    From2019_4_TO_2020_1(FileVersion);
                if (FileVersion.LessThan("2020.5"))
                    From2020_1_TO_2020_5(FileVersion);
                if (FileVersion.LessThan("2020.6"))
                    From2020_5_TO_2020_6(FileVersion);
                if (FileVersion.LessThan("2021.1"))
                    From2020_6_TO_2021_1(FileVersion);
                if (FileVersion.LessThan("2021.2"))
                    From2021_1_TO_2021_2(FileVersion);
                if (FileVersion.LessThan("2021.3"))
                    From2021_2_TO_2021_3(FileVersion);
                if (FileVersion.LessThan("2021.5"))
                    From2021_3_TO_2021_5(FileVersion);

                Status = "Ok";
            }
            catch (Exception e)
            {
                Exception ex = e;
                TLog.Msg(TLog.LogClass.Instance, "{5C56B0C1-A4C4-468D-8F29-1C37579C38C7}", TLogLevel.llFull, TLogType.ltError,
                    SysUtils.Format("FileNeedsConversion Exception [Class=%S] \"%S\" \"%S\"",
                    new object[3] { TObjectHelper.ClassName(TObjectHelper.ClassType(ex)), ex.Message, ex.StackTrace }));
                // The exception is logged with class, message and stack trace and rethrown
                // unchanged, so the caller sees the failure; the finally block still logs END with
                // status Error.
                throw;
            }
            finally
            {
                TLog.Msg(TLog.LogClass.Instance, "{DD6B4FF5-0C9A-4B90-927E-0220802A5FA5}", TLogLevel.llNormal, TLogType.ltInfo,
                    "TAuditConversionSve.FileNeedsConversion END [" + Status + "] ["
                    + TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicClass.Instance, AuditStorageUnit) + "]");
            }
        }

        /// <summary>
        /// On year change, copies the document connected to the current audit report template into
        /// a new year-bound document. Nothing happens without a current template GUID, template or
        /// connected document, or when the template is not compiled. The copy takes the first free
        /// id, a new unique GUID, category Dokument, the template id and language of the original,
        /// year index 0, and a title of the template caption plus GetWholeFinancialYear for year 2.
        /// The parameter shadows the inherited AppStorageUnit.
        /// </summary>
        protected internal override void YearConvertConnectedWp(TBaseAppStorageUnit AppStorageUnit)
        {
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            // Add current Connected wp item
            string CurrentAuditReportGuid = CompSt.CountrySpecific.GetCurrentAuditReportGuid();
            TDocumentGeneratorModel aDocumentGeneratorModel;
            if (SysUtils.CompareStr(CurrentAuditReportGuid, "") != 0)
            {
                // The template is found through its doc id GUID, and the connected document
                // through FindWpConnectedToTemplate.
                aDocumentGeneratorModel = TWpRoutines.GetTemplateFromTemplateDocIdGuid(CompSt, CurrentAuditReportGuid);
                if (aDocumentGeneratorModel != null)
                {
                    TAuditWpTemplateAttribute TemplateWpAttribute = TWpRoutines.GetWpTemplateAttribute(aDocumentGeneratorModel);

                    TWordProcessorModel aWordProcessorModel;
                    aWordProcessorModel = TWpRoutines.FindWpConnectedToTemplate(CompSt, aDocumentGeneratorModel);
                    if (aWordProcessorModel != null)
                    {
                        TAuditWpAttribute aWpAttribute = TWpRoutines.GetWpAttribute(aWordProcessorModel);

                        if (aDocumentGeneratorModel.DocumentCompiled)
                        {
                            // A negative id skips the copy; DoNotCompile is still cleared below.
                            int NewWpId = TWpRoutines.FirstEmptyWpId(CompSt);
                            if (NewWpId >= 0)
                            {
                                TWordProcessorModel aNewWordProcessorModel;
                                aNewWordProcessorModel = CompSt.WpModelManager.InsertModel(NewWpId);
                                // Assign fills the new document from the connected one, and the
                                // attribute fields below then give the copy its own identity.
                                aNewWordProcessorModel.Assign(aWordProcessorModel);
                                if (aNewWordProcessorModel != null)
                                {
                                    TAuditWpAttribute NewWpAttribute = TWpRoutines.GetWpAttribute(aNewWordProcessorModel);
                                    NewWpAttribute.UniqueGuid = TAuditBasic.CreateGUID(false);
                                    NewWpAttribute.Category = "Dokument";
                                    NewWpAttribute.TemplateDocIdGuid = aWpAttribute.TemplateDocIdGuid;
                                    NewWpAttribute.LangText = aWpAttribute.LangText;
                                    NewWpAttribute.Lang = aWpAttribute.Lang;
                                    NewWpAttribute.IsConnectedToFinancialYear = true;
                                    NewWpAttribute.FinancialYearIndex = 0;
                                    // Deleting the attribute with the template link id detaches
                                    // the copy from the template, so the duplicate cleanup in
                                    // From2020_6_TO_2021_1 and LogDgdAndWpModels do not treat it
                                    // as one of that template's linked documents.
                                    aNewWordProcessorModel.DeleteAttribute("{0A30AA8D-7B3A-49BF-977D-266BA1245199}");
                                    aNewWordProcessorModel.Title = TemplateWpAttribute.TemplateDocCaption + " " + TCompData.GetWholeFinancialYear(CompSt, 2);
                                    // In a shared file the new document is also registered as an
                                    // access item under its title and GUID.
                                    if (CompSt.AccessManager.FileShared())
                                        CompSt.AddAccessItem(aNewWordProcessorModel.Title, NewWpAttribute.UniqueGuid, null);
                                }
                            }
                            // DoNotCompile is cleared for any compiled template that has a
                            // connected document, whether or not a copy was made.
                            aDocumentGeneratorModel.DoNotCompile = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Year rollover for the Swedish variant, run after the base conversion. Files with law
        /// type RS move to ISA, two forms are marked for small documentation, and guide texts are
        /// refreshed. Then two fields of one form are cleared, risks on account claims are switched
        /// on in the documentation guide, the balance sheet template updates run, and the old Note
        /// checklist is replaced by the Note-small template.
        /// </summary>
        public override void ConvertFinancialYear(TBaseAppStorageUnit AppStorageUnit, TDateTime NewStartDate, TDateTime NewEndDate)
        {
            base.ConvertFinancialYear(AppStorageUnit, NewStartDate, NewEndDate);
            TAuditStorageUnit CompSt = (TAuditStorageUnit)AppStorageUnit;
            
            // The compare is exact and case-sensitive, so only the RS value triggers the switch,
            // and since the block writes ISA it runs once per file.
            if (SysUtils.CompareStr(CompSt.GetMetadataValue(TReMetaData.mdUsedLawType), "RS") == 0)
            {
                // The documentation guide is refreshed before the law type metadata changes to
                // ISA, and the guide texts in the tree are forced to update after the two form
                // items are changed.
                UpdateDocumentationGuideFromRsToIsa();

                CompSt.SetMetadataValue(TReMetaData.mdUsedLawType, "ISA");

                TMvFormItemMd aFormMd = TMvFormItemMd.FindFormItemMd(TMvFormItemMd.TFormItemMdKind.formstate, TMd.ClassName((TMd.MdClassBase)TInregularityAndErrorsCompanyDescriptionModel.InregularityAndErrorsClass.Instance), CompSt.GetTreeModel(true));
                aFormMd.SmallDocumentation = true;
                aFormMd.ManuallyChecked = TVisible.vsNotSet;

                aFormMd = TMvFormItemMd.FindFormItemMd(TMvFormItemMd.TFormItemMdKind.formstate, TMd.ClassName((TMd.MdClassBase)TGenericCheckListModel.GenericCheckListClass.Instance), "related-party", CompSt.GetTreeModel(true));
                aFormMd.SmallDocumentation = true;
                aFormMd.ManuallyChecked = TVisible.vsNotSet;

                TMvFormItemMd.ForceUpdateOfGuideTextInModels(CompSt.GetTreeModel(true));
            }

            TMvFormItemMd aFormItemMd = (TMvFormItemMd)TItemMd.FindItemMdFromGuid("{ADC6B2C5-2E49-4834-A0AB-95D39DB235C3}", CompSt);
            if (aFormItemMd != null)
            {
                TAuditFormMd AuditFormMd = (TAuditFormMd)aFormItemMd.GetAuditFormMd();
                if (AuditFormMd != null)
                {
                    TMd aModelBase = null;
                    // Each field is cleared only if it is found.
                    if (AuditFormMd.FindModel("print-pages", ref aModelBase, false))
                        ((TStrMd)aModelBase).Value = "";
                    if (AuditFormMd.FindModel("date-of-auditors-report-last-year", ref aModelBase, false))
                        ((TStrMd)aModelBase).Value = "";
                }
            }

            TMvDocumentationGuideModel Model = TMvDocumentationGuideModel.GetDocumentationGuideModel(
                                             TMvDocumentationGuideModel.DocumentationOptionSource.DefaultOptionSource, CompSt,
                                             "/root/years[1]/");

            // OR-ing keeps the existing documentation options and adds the risks-on-account-claims
            // option.
            Model.DocumentationOptions = Model.DocumentationOptions | TDocumentationOptionSet.doRisksAreSetOnAccountClaims;

            // Unlike From2021_3_TO_2021_5, this run also applies the 2020_1 update before the
            // other two.
            if (TDataRowManagerAttributeConvert.LoadDefaultFromTemplate2(TDataRowManagerAttributeConvert.TAccountListTyp.aclleaf_node, CompSt,
                                                                    CompSt.BalanceSheetDataRowManager, true))
            {
                TUpdateBalanceSheet2020_1.Execute(CompSt, CompSt.BalanceSheetDataRowManager);
                TUpdateBalanceSheet2020_2.Execute(CompSt, CompSt.BalanceSheetDataRowManager);
                TUpdateBalanceSheet2021_2.Execute(CompSt, CompSt.BalanceSheetDataRowManager);
            }

            //// Ändra GamlaAarl model till K2 list
            string CheckListType = "";
            // Passing true, false deletes the Note entry even when it is selected and sets the
            // file name to Note-small; when that happened and the note had a checklist grid, the
            // grid is rebuilt and loaded from Note-small.xcl so it matches the new file name.
            if (ChecklistDeleteGamlaAarl(true, false))
            {
                TMd aMvModel = CompSt.ModelManager.GetModelWithAddress("/root/years[1]/note");
                if (aMvModel.DeleteModelIfExists("checklist", true))
                {
                    TGenericCheckListFrame.EstablishGridModels(TGenericCheckListFrame.TGroup.chk_selection, aMvModel, TCheckListType.cltNormalModel);
                    TGenericCheckListFrame.LoadTemplateFile(TGenericCheckListFrame.TGroup.chk_selection, "Note-small.xcl", ref CheckListType, null, (TGridMd)aMvModel.FindModel("checklist", false), false, false);
                }
            }
        }

        /// <summary>
        /// Reports 2011.1 as the oldest file version this class converts, which matches the first
        /// version step in FileNeedsConversion.
        /// </summary>
        public override TBuildVersion GetOldestConvertedVersion()
        {
            TBuildVersion ANetVersion = new TBuildVersion();
            ANetVersion.ParseVersion("2011.1");
            return ANetVersion;
        }

        /// <summary>
        /// Writes a diagnostic listing of templates and documents to the log, padded into columns.
        /// For each document linked to a template it flags an error when an earlier document links
        /// the same non-pure template, or when the linked template is pure WP. The linked template
        /// is fetched by passing the attribute's Identifier to get_Models. Any exception is caught
        /// and dropped, so logging cannot abort the conversion step that calls it.
        /// </summary>
        private static void LogDgdAndWpModels(TWordProcessorModelManager WPMM, TDocumentGeneratorModelManager DgdMM)
        {
            int i, k;
            TDocumentGeneratorWordProcessorAttribute EarlierAttribute, WpAttribute;
            string Line, ErrorText;
            TLogType LogType = default(TLogType);
            try
            {
                TLog.Msg(TLog.LogClass.Instance, "{BCD22C11-B179-4801-9C44-3BAC1BE22881}", TLogLevel.llNormal, TLogType.ltInfo, "DGD informations");
                for (i = 0; i < ((TMEPModelManager)DgdMM).ModelsCount; i++)
                {
                    Line = "DgdModel Id=" + DgdMM.get_Models(i).Identifier.ToString();
                    // PadRight with growing widths builds fixed columns. Example: DgdModel Id=7 is
                    // padded to 16 characters before the MakePureWp column starts.
                    Line = Line.PadRight(16);
                    Line = Line + "MakePureWp=" + TBasicFunction.BoolToStr(TBasicFunction.BasicFunctionClass.Instance, TWpRoutines.GetWpTemplateAttribute(DgdMM.get_Models(i)).MakePureWp);
                    Line = Line.PadRight(30);
                    Line += DgdMM.get_Models(i).Title;
                    Line = Line.PadRight(140);
                    Line = Line + "DocIdGuid=" + TWpRoutines.GetWpTemplateAttribute(DgdMM.get_Models(i)).TemplateDocIdGuid;
                    TLog.Msg(TLog.LogClass.Instance, "", TLogLevel.llFull, TLogType.ltInfo, Line);
                }
                TLog.Msg(TLog.LogClass.Instance, "{BCD22C11-B179-4801-9C44-3BAC1BE22881}", TLogLevel.llNormal, TLogType.ltInfo, "WP informations (DgdId only if MakePureWp=f, and only one!)");
                for (i = 0; i < ((TMEPModelManager)WPMM).ModelsCount; i++)
                {
                    Line = "Wp Id=" + WPMM.get_Models(i).Identifier.ToString();
                    Line = Line.PadRight(12);
                    WpAttribute = (TDocumentGeneratorWordProcessorAttribute)WPMM.get_Models(i).GetAttribute("{0A30AA8D-7B3A-49BF-977D-266BA1245199}");
                    if (WpAttribute != null)
                    {
                        ErrorText = "";
                        // The inner scan compares against earlier documents only and stops at the
                        // first duplicate, so the first linked document is never flagged as a
                        // duplicate, which matches the keep-the-first rule of the cleanup.
                        for (k = 0; (SysUtils.CompareStr(ErrorText, "") == 0) && (k < i); k++)
                        {
                            EarlierAttribute = (TDocumentGeneratorWordProcessorAttribute)WPMM.get_Models(k).GetAttribute("{0A30AA8D-7B3A-49BF-977D-266BA1245199}");
                            if ((EarlierAttribute != null) && (WpAttribute.Identifier == EarlierAttribute.Identifier) &&
                                !TWpRoutines.GetWpTemplateAttribute(DgdMM.get_Models(WpAttribute.Identifier)).MakePureWp)
                                ErrorText = "ERROR, MakePureWp=f then double must be deleted";
                        }
                        Line = Line + "DgdModel Id=" + WpAttribute.Identifier.ToString();
                        Line = Line.PadRight(28);
                        LogType = TLogType.ltInfo;
                        if (SysUtils.CompareStr(ErrorText, "") != 0)
                        {
                            Line += ErrorText;
                            Line = Line.PadRight(78);
                            LogType = TLogType.ltError;
                        }
                        if (TWpRoutines.GetWpTemplateAttribute(DgdMM.get_Models(WpAttribute.Identifier)).MakePureWp)
                            TLog.Msg(TLog.LogClass.Instance, "-", TLogLevel.llFull, TLogType.ltError, Line + "ERROR, MakePureWp=t then DgdModel should be null!!");
                        else
                            WriteLogLine(LogType, Line);
                    }
                    else
                        WriteLogLine(LogType, Line);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Error lines are logged as errors; other lines are logged as info with one leading space.
        /// </summary>
        private static void WriteLogLine(TLogType LogType, string LogTxt)
        {
            if (LogType == TLogType.ltError)
                TLog.Msg(TLog.LogClass.Instance, "-", TLogLevel.llFull, TLogType.ltError, LogTxt);
            else
                TLog.Msg(TLog.LogClass.Instance, "-", TLogLevel.llFull, TLogType.ltInfo, " " + LogTxt);
        }

        /// <summary>
        /// Adds each named flag as a false TBoolMd to the form found by GUID through the instance's
        /// FindTreeNodeAndFormMd. Nothing is added when the form is not found or the name array is
        /// null. AddModel is called with false, the same second argument
        /// BookkeepingPrinciplesSveToCommon uses when adding sections.
        /// </summary>
        private static void AddBoolFieldsToForm(TAuditConversionSve Self, string GUID, params string[] BoolFields)
        {
            TItemMd aItemMd;
            TMd FormMd;
            Self.FindTreeNodeAndFormMd(GUID, out aItemMd, out FormMd);
            if ((FormMd != null) && (BoolFields != null))
            {
                for (int i = 0; i < BoolFields.Length; i++)
                    FormMd.AddModel(new TBoolMd(BoolFields[i], false, true), false);
            }
        }

        /// <summary>
        /// Rebuilds the key ratio terms in the order the rows need them: R3.1, R3.2 and R5.2 are
        /// added and R5.1 renamed first, so UpdateKeyratios can point rows at them; only after that
        /// are the old terms deleted, R3, R5, R6.1 and R21 from the income statement and B27 from
        /// the balance sheet, so rows are moved off a term before it goes.
        /// </summary>
        private static void UpdateKeyRatioDefinitions(TAuditConversionSve Self, ref ConversionContext Context)
        {
            TDataRowManager IncomeStatementManager = Context.AuditStorageUnit.IncomeStatementDataRowManager;
            TDataRowManager BalanceSheetManager = Context.AuditStorageUnit.BalanceSheetDataRowManager;
            if (IncomeStatementManager != null)
            {
                Self.AddNewKeyRatio("R3.1", "R3.1 Handelsvaror", "R3", IncomeStatementManager);
                Self.AddNewKeyRatio("R3.2", "R3.2 Råvaror", "R3.1", IncomeStatementManager);
                Self.AddNewKeyRatio("R5.2", "R5.2 Övriga personalkostnader", "R5.1", IncomeStatementManager);
                Self.RenameKeyRatio("R5.1", "R5.1 Löner, ers, soc. avg och pensioner", IncomeStatementManager);
            }
            // UpdateKeyratios runs even when the income statement manager is null, since it
            // converts the balance sheet too.
            Self.UpdateKeyratios();
            if (IncomeStatementManager != null)
                Self.DeleteKeyRatios(new string[] { "R3", "R5", "R6.1", "R21" }, IncomeStatementManager);
            if (BalanceSheetManager != null)
                Self.DeleteKeyRatios(new string[] { "B27" }, BalanceSheetManager);
        }

        /// <summary>
        /// Inserts a post at index I, refreshes its account claim list for year 1, and gives it an
        /// empty audit-step-list if it has none. AddPostMd does the same but appends.
        /// </summary>
        private static void InsertPostMd(ref ConversionContext Context, int I, TMd PostListMd, TPostMd PostMd)
        {
            PostListMd.InsertModel(I, PostMd, true);
            PostMd.UpdateAccountClaimList(Context.AuditStorageUnit, 1);
            if (PostMd.FindModel("audit-step-list", false) == null)
                PostMd.AddModel(new TIndLstMd("audit-step-list"), true);
        }

        private static void AddPostMd(ref ConversionContext Context, TMd PostListMd, TPostMd PostMd)
        {
            PostListMd.AddModel(PostMd, true);
            PostMd.UpdateAccountClaimList(Context.AuditStorageUnit, 1);
            if (PostMd.FindModel("audit-step-list", false) == null)
                PostMd.AddModel(new TIndLstMd("audit-step-list"), true);
        }

        /// <summary>
        /// Appends a step to the audit-step-list of the named post in year 1, creating the list
        /// when the post has none, and returns without adding when neither list nor post is found.
        /// WRef w1w2 attaches two whens, w1 and w2; any other value attaches one when with that
        /// text. Example: w1 attaches only w1.
        /// </summary>
        private static void AddStepMd(ref ConversionContext Context, string Post, TStepMd StepMd, string WRef)
        {
            TMd StepListMd;
            TPostMd PostMd;
            string When = WRef;
            // The step list is looked up under the post first; only when that fails is the post
            // itself looked up so a list can be created on it.
            StepListMd = TAuditStepHandler.FindAuditStepListModelUnderPost(Context.AuditStorageUnit, Post, 1);
            if (StepListMd == null)
            {
                PostMd = TAuditStepHandler.FindAuditPostModel(Context.AuditStorageUnit, Post, 1);
                if (PostMd != null)
                    StepListMd = PostMd.AddModel(new TIndLstMd("audit-step-list"), true);
            }
            if (StepListMd == null)
                return;
            StepListMd.AddModel(StepMd, true);
            if (SysUtils.CompareStr(When, "w1w2") != 0)
                StepMd.AddWhen(new TWhen(StepMd, When, "", "", "", default(TWhenStatusSet), "", false));
            else
            {
                StepMd.AddWhen(new TWhen(StepMd, "w1", "", "", "", default(TWhenStatusSet), "", false));
                StepMd.AddWhen(new TWhen(StepMd, "w2", "", "", "", default(TWhenStatusSet), "", false));
            }
        }

        /// <summary>
        /// Sets the date of every account claim of the named post in year 1 to TDateTime zero; a
        /// missing post does nothing.
        /// </summary>
        private static void ClearAccountClaimDates(ref ConversionContext Context, string Post)
        {
            TPostMd PostMd = TAuditStepHandler.FindAuditPostModel(Context.AuditStorageUnit, Post, 1);
            if (PostMd != null)
            {
                int ClaimCount = PostMd.AccountClaimList.Count;
                TAccountClaim Claim;
                for (int i = 0; i < ClaimCount; i++)
                {
                    Claim = PostMd.AccountClaimList[i];
                    Claim.Date = (TDateTime)0;
                }
            }
        }

        /// <summary>
        /// Splits personnel costs on one row. Each interval tagged R5.1 gets an attribute copy
        /// retagged R5.2, and a range of accounts chosen by the chart of accounts is cut out of it
        /// at widths of three to six digits; the cut accounts are added back to the list under the
        /// R5.2 copy. Example: an R5.1 interval 7000 to 7699 under the matching chart has 7600 to
        /// 7699 cut out, and those accounts return as R5.2 entries.
        /// </summary>
        private static void SplitPersonnelCostIntervals(ref KeyRatioContext Context, TRowAccountIntervalList Intervals)
        {
            IntervalContext IntervalsContext = new IntervalContext();
            IntervalsContext.Intervals = Intervals;
            TRowAttributeList NewAttributes;
            // The loop runs from the last interval down, with its start fixed from the count
            // before any accounts are added, so entries added at higher indices during the loop
            // are not visited.
            for (int i = IntervalsContext.Intervals.Count - 1; i >= 0; i--)
            {
                TRowAccountInterval aInterval = IntervalsContext.Intervals.get_AccountInterval(i);
                IRowAttribute aRowAttribute = aInterval.RowAttributes.ContainsId("{14CAAB61-5005-4C5F-BF7D-D72C7C922C58}");
                if ((aRowAttribute != null) && (SysUtils.CompareStr(((TKeyRatioRowAttribute)aRowAttribute.GetInstance()).GetTerm(), "R5.1") == 0))
                {
                    NewAttributes = aInterval.RowAttributes.CreateCopy();
                    aRowAttribute = NewAttributes.ContainsId("{14CAAB61-5005-4C5F-BF7D-D72C7C922C58}");
                    if (aRowAttribute != null)
                        ((TKeyRatioRowAttribute)aRowAttribute.GetInstance()).SetValueEx("R5.2", false);
                    // The chart-of-accounts metadata selects which range is cut: one GUID selects
                    // the 760 to 769 family, any other value the 580 to 589 family. The comparison
                    // ignores case.
                    if (SysUtils.AnsiSameText("{49CA4231-9E8F-4146-BFDB-3D2636DDB83B}", Context.AuditStorageUnit.GetMetadataValue(TReMetaData.mdChartOfAccounts)))
                    {
                        // aInterval is passed by ref; once an exclusion removes the whole interval
                        // it becomes null and the remaining calls do nothing.
                        ExcludeAccounts(ref IntervalsContext, "760", "769", ref aInterval, NewAttributes);
                        ExcludeAccounts(ref IntervalsContext, "7600", "7699", ref aInterval, NewAttributes);
                        ExcludeAccounts(ref IntervalsContext, "76000", "76999", ref aInterval, NewAttributes);
                        ExcludeAccounts(ref IntervalsContext, "760000", "769999", ref aInterval, NewAttributes);
                    }
                    else
                    {
                        ExcludeAccounts(ref IntervalsContext, "580", "589", ref aInterval, NewAttributes);
                        ExcludeAccounts(ref IntervalsContext, "5800", "5899", ref aInterval, NewAttributes);
                        ExcludeAccounts(ref IntervalsContext, "58000", "58999", ref aInterval, NewAttributes);
                        ExcludeAccounts(ref IntervalsContext, "580000", "589999", ref aInterval, NewAttributes);
                    }
                    // The attribute copy is freed once all four exclusions are done.
                    NewAttributes.Free();
                }
            }
        }

        /// <summary>
        /// Cuts the account range aStartId to aStopId out of one interval. Exclude returns the
        /// removed accounts as a string and reports whether the interval vanished, in which case
        /// the caller's reference is set to null. A non-empty result is added to the context's
        /// interval list with the new attributes; a null interval does nothing.
        /// </summary>
        private static void ExcludeAccounts(ref IntervalContext Context, string aStartId, string aStopId, ref TRowAccountInterval aInterval, TRowAttributeList aNewAttributes)
        {
            if (aInterval != null)
            {
                string ExcludedAccounts;
                bool IntervalRemoved;
                ExcludedAccounts = aInterval.Exclude(aStartId, aStopId, out IntervalRemoved);
                if (IntervalRemoved)
                    aInterval = null;
                if (SysUtils.CompareStr(ExcludedAccounts, "") != 0)
                    Context.Intervals.AddAccounts(ExcludedAccounts, aNewAttributes);
            }
        }
    }
}
