/*
 * Moves saved audit data from older layouts into the current one for the Danish variant, working
 * on the navigation tree and models held by the storage unit that `AppStorageUnit` casts to.
 * `CnvTreeItemAndFormModel` points one tree entry at a new form model class and swaps in the new
 * form model. `BookkeepingPrinciplesDanToCommon` renames child ids of the bookkeeping-principles
 * description to the common scheme. `FromWIN32_TO_NET` rebuilds several tree items in place,
 * converts the import checksum, reorders the main stages and adds checklist forms. Each step looks
 * its target up first and skips it when the lookup returns null.
 */
using AuditConversionUnit;
using AuditFormMdUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvCompanyDescriptionUnit;
using NavigationViewTypesUnit;
using CountrySpecificBaseUnit;
using LogNetUnit;
using CompDataUnit;
using Cyvevia.Security;
using GenericCheckListDocumentUnit;
using MvDocumentationGuideUnit;
using MvFundamentalDataUnit;
using MvAssignmentEntryUnit;
using Elrevia.Delphi;

namespace AuditConversionDanUnit
{
    [TUnitName("AuditConversionDanUnit")]
public partial class TAuditConversionDan : TAuditConversion
    {
        /// <summary>
        /// Points the navigation item for one form at NewModelClass and then swaps the stored form
        /// model. `FindFormItemMd_Cnv` gets the form id, old document name, old class and the tree
        /// model, so it can match an item still in the old layout. The struct is passed by ref so
        /// that `GetFormRoutinePath` and `ReplaceOldFormModel` see the FormItemMd found here.
        /// </summary>
        internal void CnvTreeItemAndFormModel(TAuditFormMd.AuditFormMdFactory NewModelClass, string FormId, string OldDocName, [TAliasType(typeof(ModelNode.ModelClassRef))] ModelNode.ModelClassRef OldFormMdClass)
        {
            // Collects the lookup inputs and the found item in one value that both helper calls
            // below share.
            DanFormItemRef formItemRef = default;
            formItemRef.OldFormMdClass = OldFormMdClass;
            formItemRef.FormId = FormId;
            formItemRef.NewModelClass = NewModelClass;
            TAuditStorageUnit storageUnit = ((TAuditStorageUnit)(AppStorageUnit));
            formItemRef.FormItemMd = TMvFormItemMd.FindFormItemMd_Cnv(TMvFormItemMd.FormItemHandle.Instance, formItemRef.NewModelClass, formItemRef.FormId, OldDocName, formItemRef.OldFormMdClass, ((TAuditStorageUnit)(AppStorageUnit)).GetTreeModel(true));
            // With no matching tree item the item fields stay untouched, but the model replacement
            // below still runs.
            if (formItemRef.FormItemMd != null)
            {
                // Stores the new model's class name and the form id, and clears `ReDocTypeStr`, so
                // the item refers only to the new form model.
                formItemRef.FormItemMd.AuditFormMdStr = ModelNode.ClassName(formItemRef.NewModelClass);
                formItemRef.FormItemMd.FormId = formItemRef.FormId;
                formItemRef.FormItemMd.ReDocTypeStr = "";
            }
            // The model address comes from the form routine path of this item reference and is
            // resolved through the storage unit's model manager.
            ReplaceOldFormModel(ref formItemRef, storageUnit.ModelManager.GetModelWithAddress(GetFormRoutinePath(ref formItemRef)));
        }

        /// <summary>
        /// Deletes every child of the group item (found by the Group guid) whose Id equals Id. The
        /// match is ordinal and case-sensitive, with null on either side read as an empty string.
        /// Duplicates are all removed. An unknown group or a group with no children changes
        /// nothing.
        /// </summary>
        internal void RemoveForm(string Id, string Group)
        {
            int index;
            TItemMd groupItem, item = null;
            TAuditStorageUnit storageUnit = ((TAuditStorageUnit)(AppStorageUnit));
            groupItem = TItemMd.FindItemMdFromGuid(Group, storageUnit);
            if (groupItem != null)
            {
                // Walks from the last child down to index 0, so a deletion never shifts a child
                // that is still to be checked. With 3 children the loop visits 2, 1 and 0 and
                // stops when index reaches -1.
                index = (groupItem).ModelCount() - 1;
                // The guard stops the do-while from running once with index -1 when the group is
                // empty.
                if (index >= 0) do
                {
                    item = (TItemMd)((groupItem).GetModel(index));
                    if (string.CompareOrdinal((item).Id ?? "", Id ?? "") == 0) groupItem.DeleteModel(index, true);
                    index--;
                } while (index != -1);
            }
        }

        /// <summary>
        /// Renames children of the bookkeeping-principles company description in the first year
        /// under root to the common ids. Each of the nine numbered sections has an add-to-pm and an
        /// add-to-letter entry, and the number maps to a topic. For example, description3 becomes
        /// related-parties, matching the renamed consolidation memo. If the description model is
        /// not found, nothing changes.
        /// </summary>
        internal void BookkeepingPrinciplesDanToCommon()
        {
            TMvCompanyDescriptionModel companyDescription;
            TAuditStorageUnit storageUnit = ((TAuditStorageUnit)(AppStorageUnit));
            companyDescription = TMvCompanyDescriptionModel.GetCompanyDescriptionModel(storageUnit, "/root/years[1]/", "bookkeeping-principles");
            if (companyDescription != null)
            {
                companyDescription.RenameChildModelId("punctualtext-memo", "accounting-and-valuation-principles");

                companyDescription.RenameChildModelId("add-to-pm-description1", "add-to-pm-accounting-and-valuation-principles");
                companyDescription.RenameChildModelId("add-to-letter-description1", "add-to-letter-accounting-and-valuation-principles");


                // Section 2 has no old memo to rename, so a new empty string model with the
                // accounting-issues id is added before its pm and letter entries are renamed.
                companyDescription.AddModel((ModelNode)(new TStrMd("accounting-issues", "")), true);
                companyDescription.RenameChildModelId("add-to-pm-description2", "add-to-pm-accounting-issues");
                companyDescription.RenameChildModelId("add-to-letter-description2", "add-to-letter-accounting-issues");


                companyDescription.RenameChildModelId("consolidation-principlestext-memo", "related-parties");

                companyDescription.RenameChildModelId("add-to-pm-description3", "add-to-pm-related-parties");
                companyDescription.RenameChildModelId("add-to-letter-description3", "add-to-letter-related-parties");


                companyDescription.RenameChildModelId("other-principlestext-memo", "accounting-estimates");

                companyDescription.RenameChildModelId("add-to-pm-description4", "add-to-pm-accounting-estimates");
                companyDescription.RenameChildModelId("add-to-letter-description4", "add-to-letter-accounting-estimates");


                companyDescription.RenameChildModelId("unusualtext-memo", "unusual-transactions");

                companyDescription.RenameChildModelId("add-to-pm-description5", "add-to-pm-unusual-transactions");
                companyDescription.RenameChildModelId("add-to-letter-description5", "add-to-letter-unusual-transactions");


                companyDescription.RenameChildModelId("fiscaltext-memo", "tax-issues");

                companyDescription.RenameChildModelId("add-to-pm-description6", "add-to-pm-tax-issues");
                companyDescription.RenameChildModelId("add-to-letter-description6", "add-to-letter-tax-issues");


                companyDescription.RenameChildModelId("chargetext-memo", "charge-issues");

                companyDescription.RenameChildModelId("add-to-pm-description7", "add-to-pm-charge-issues");
                companyDescription.RenameChildModelId("add-to-letter-description7", "add-to-letter-charge-issues");


                companyDescription.RenameChildModelId("audittext-memo", "audit-related-challenges");

                companyDescription.RenameChildModelId("add-to-pm-description8", "add-to-pm-audit-related-challenges");
                companyDescription.RenameChildModelId("add-to-letter-description8", "add-to-letter-audit-related-challenges");


                companyDescription.RenameChildModelId("conclusiontext-memo", "conclusion");

                companyDescription.RenameChildModelId("add-to-pm-description9", "add-to-pm-conclusion");
                companyDescription.RenameChildModelId("add-to-letter-description9", "add-to-letter-conclusion");
            }
        }

        /// <summary>
        /// Converts a document saved by the Win32 program to the .NET layout by running a fixed
        /// series of tree edits in order. The start and end log messages bracket only the first
        /// part: the documentation flags, the three item rebuilds and the checksum conversion.
        /// </summary>
        internal void FromWIN32_TO_NET()
        {
            TAuditStorageUnit storageUnit = ((TAuditStorageUnit)(AppStorageUnit));

            TLog.Msg(TLog.LogFactory.Audit, "{7DDF5182-7B42-4A71-BDEA-2209691F1EBA}", TLogLevel.llNormal, TLogType.ltInfo, "FromWIN32_2013_3_TO_NET_2014_1 START");

            // Applies the full set of documentation-amount flags, from minimal through every Full_
            // variant, to the whole tree, so every level includes the tree.
            TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, storageUnit.GetTreeModel(false), TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Add | TAmountOfDocumentationSet.amFull_Acc);


            // Each of the next three blocks replaces an item found by guid with a new command item
            // that keeps the same guid and gets the full documentation flags. `SwapExtenderList`
            // runs while the old item is still in the tree, before it is deleted. Deleting and
            // then inserting at the same index keeps the item's position among its siblings.
            TItemMd item = TItemMd.FindItemMdFromGuid("{9670A748-99F2-4020-98D3-1C708B217446}", storageUnit);
            TItemMd treeModel, owner;
            string checkSum;
            TItemMd newItem;
            int index;
            if (item != null)
            {
                newItem = TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new TCommandItemMd("ShowAccountBalanceView", "Saldobalance", TItemType.itForm, "{9670A748-99F2-4020-98D3-1C708B217446}", false, false, false), TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Add | TAmountOfDocumentationSet.amFull_Acc);
                item.SwapExtenderList(newItem);
                owner = (TItemMd)(item.Owner);
                index = owner.FindIndex(item.Id);
                owner.DeleteModel(index, true);
                owner.InsertModel(index, newItem, true);
            }

            item = TItemMd.FindItemMdFromGuid("{85DBA5E1-1BE3-44C4-9C74-0EC6F951ACA1}", storageUnit);
            if (item != null)
            {
                // Unlike the other two rebuilt items, this command item gets true as its last
                // constructor flag.
                newItem = TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new TCommandItemMd("ShowAccountRowManagerView", "Posttypeinddeling", TItemType.itForm, "{85DBA5E1-1BE3-44C4-9C74-0EC6F951ACA1}", false, false, true), TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Add | TAmountOfDocumentationSet.amFull_Acc);
                item.SwapExtenderList(newItem);
                owner = (TItemMd)(item.Owner);
                index = owner.FindIndex(item.Id);
                owner.DeleteModel(index, true);
                owner.InsertModel(index, newItem, true);
            }

            item = TItemMd.FindItemMdFromGuid("{1F8F47EE-4F3B-4762-B8E0-6B08EC3698B9}", storageUnit);
            if (item != null)
            {
                newItem = TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new TCommandItemMd("ShowAuditReportCommand", "Erklæring", TItemType.itReportAsWp, "{1F8F47EE-4F3B-4762-B8E0-6B08EC3698B9}", false, false, false), TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Add | TAmountOfDocumentationSet.amFull_Acc);
                item.SwapExtenderList(newItem);
                owner = (TItemMd)(item.Owner);
                index = owner.FindIndex(item.Id);
                owner.DeleteModel(index, true);
                owner.InsertModel(index, newItem, true);
            }

            // A stored import checksum is rewritten in the new form only when one exists; a null
            // or empty value is left as it is.
            checkSum = TCompData.GetFileImport_CheckSum(storageUnit);
            if (!string.IsNullOrEmpty(checkSum)) TCompData.SetFileImport_CheckSum(storageUnit, Crc32.Win32CrcConversion(checkSum));

            TLog.Msg(TLog.LogFactory.Audit, "{3126039B-40E9-4C76-A66A-1B962809CC7A}", TLogLevel.llNormal, TLogType.ltInfo, "FromWIN32_2013_1_TO_NET_2014_1 END");


            // Drops the report nodes with these report ids from the tree before the stages are
            // moved.
            TReportToWp.RemoveNodesWithIds(storageUnit.GetTreeModel(false), TReportIds.riOverallAuditStrategy | TReportIds.riOverallAuditPlan | TReportIds.riTotalAuditPlan | TReportIds.riNone);


            // Moves the fundamental-data stage, two items found by guid, then the planning,
            // examening, conclusion and reporting items, each with its children and in this order.
            // Stage items are found by their text, and the guid items are searched in the tree
            // model fetched here.
            treeModel = ((TAuditStorageUnit)(AppStorageUnit)).GetTreeModel(true);
            MoveAppItemWithChilds(this, treeModel, TItemMd.FindProgramOrStageItemFromText(storageUnit.GetTreeModel(true), TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asFundamentalData)), true);
            MoveAppItemWithChilds(this, treeModel, TItemMd.FindItemMdFromGuid("{4D8CC417-29AC-43FD-A005-B2AA25338708}", treeModel), true);
            MoveAppItemWithChilds(this, treeModel, TItemMd.FindProgramOrStageItemFromText(storageUnit.GetTreeModel(true), "planning"), true);
            MoveAppItemWithChilds(this, treeModel, TItemMd.FindProgramOrStageItemFromText(storageUnit.GetTreeModel(true), "examening"), true);
            MoveAppItemWithChilds(this, treeModel, TItemMd.FindProgramOrStageItemFromText(storageUnit.GetTreeModel(true), "conclusion"), true);
            MoveAppItemWithChilds(this, treeModel, TItemMd.FindItemMdFromGuid("{1E3A239F-BB46-4BF3-9F39-CDE6A641B654}", treeModel), true);
            MoveAppItemWithChilds(this, treeModel, TItemMd.FindProgramOrStageItemFromText(storageUnit.GetTreeModel(true), TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asReporting)), true);

            // Runs after the moves, so work pages in their new places that still have no
            // documentation amount get one.
            SetAmountOfDocOnWorkPagesIfEmpty();


            // Rebuilds the account balance item a second time in the same way as above, looking it
            // up by guid again after the tree moves.
            item = TItemMd.FindItemMdFromGuid("{9670A748-99F2-4020-98D3-1C708B217446}", storageUnit);
            if (item != null)
            {
                newItem = TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new TCommandItemMd("ShowAccountBalanceView", "Saldobalance", TItemType.itForm, "{9670A748-99F2-4020-98D3-1C708B217446}", false, false, false), TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Add | TAmountOfDocumentationSet.amFull_Acc);
                item.SwapExtenderList(newItem);
                owner = (TItemMd)(item.Owner);
                index = owner.FindIndex(item.Id);
                owner.DeleteModel(index, true);
                owner.InsertModel(index, newItem, true);
            }

            // If the checklist group exists, five generic checklist forms are appended to it, each
            // with its own id, caption and guid and marked through `SetSmallDocumentation`.
            TItemMd checkListGroup = TItemMd.FindItemMdFromGuid("{361BE9C5-67E1-426A-BF68-34CD3F6B022E}", storageUnit);
            if (checkListGroup != null)
            {
            (checkListGroup).AddModel((ModelNode)(TBaseCountrySpecific.SetSmallDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance), "founding-of-corporation", "Stiftelse af kapitalselskab", 0, "{DBA34E81-7A03-48D9-A7ED-A6DABC2E16F8}", false, false, TItemType.itForm, true, TVisible.vsNotSet), true)), true);
            (checkListGroup).AddModel((ModelNode)(TBaseCountrySpecific.SetSmallDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance), "changes-capital", "Kapitalforhøjelse og nedsættelse i Kapitalselskab", 0, "{E831954C-F6D7-4EA1-B1B8-AB11DD8E5569}", false, false, TItemType.itForm, true, TVisible.vsNotSet), true)), true);
            (checkListGroup).AddModel((ModelNode)(TBaseCountrySpecific.SetSmallDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance), "own-checklist", "Skatte- og momstjek", 0, "{764FCC4E-4C50-4783-A2EB-A9A63D9072A4}", false, false, TItemType.itForm, true, TVisible.vsNotSet), true)), true);
            (checkListGroup).AddModel((ModelNode)(TBaseCountrySpecific.SetSmallDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance), "ISAE3000", "Andre erklæringsopgaver med sikkerhed end... (ISAE 3000)", 0, "{156E615D-8DF3-4C68-A6F0-437A6A2D7490}", false, false, TItemType.itForm, true, TVisible.vsNotSet), true)), true);
            (checkListGroup).AddModel((ModelNode)(TBaseCountrySpecific.SetSmallDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance), "ISAE3400", "Erklæringsopgaver ifm. budgetter og fremskrivning (ISAE 3400)", 0, "{5EAD21C7-93C0-483A-990A-9F41AFC70FCB}", false, false, TItemType.itForm, true, TVisible.vsNotSet), true)), true);
            }

            // Runs last, after the report nodes were removed and the items were moved.
            UpdateOwnReportOption();

        }

        /// <summary>
        /// Converts three fundamental-data forms, the documentation guide, fundamental data and
        /// assignment entry, with `CnvTreeItemAndFormModel`. Each call passes the same class
        /// reference as both the new and the old model class, takes the form id from that class's
        /// `HardCodedFormId`, and names the old document class to match.
        /// </summary>
        internal void Cnv2011_3_TO_2012_1FundamentalDataTree()
        {
            CnvTreeItemAndFormModel(TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance.HardCodedFormId(), "TMvDocumentationGuideDoc", TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance);
            CnvTreeItemAndFormModel(TMvFundamentalDataModel.FormGroupKey.Instance, TMvFundamentalDataModel.FormGroupKey.Instance.HardCodedFormId(), "TMvFundamentalDataDoc", TMvFundamentalDataModel.FormGroupKey.Instance);

            CnvTreeItemAndFormModel(TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance, TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance.HardCodedFormId(), "TMvAssignmentEntryDoc", TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance);
        }
    }
}
