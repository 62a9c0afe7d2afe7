/*
 * Upgrades an audit storage unit's navigation tree and data models, in the steps the method names
 * mark as 2011_6 to 2012_1. Each method casts AppStorageUnit to TAuditStorageUnit and finds tree
 * nodes by guid. It then uses the inherited helpers RemoveForm and CnvTreeItemAndFormModel to
 * remove, rebuild, reorder or re-point nodes and form items. Other methods add new string and flag
 * fields to existing data models, or clean up the account claims on audit posts. The methods share
 * only the storage they all edit. Inside each one the order of steps matters, because later steps
 * look up nodes, ids or counts that earlier steps have created, renamed or left in place.
 */
using System;
using System.Windows.Forms;
using Elrevia.Vcl.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using ExceptionUnit;

namespace AuditConversionNorUnit
{
    public partial class TAuditConversionNor : AuditConversionUnit.TAuditConversion
    {
        /// <summary>
        /// Rebuilds the examining part of the tree. The old incoming-balance node's children are
        /// duplicated into a new form item before that node is removed, and the new item goes first
        /// under the same parent. Several form ids are renamed before the CnvTreeItemAndFormModel
        /// calls that are given the new ids. The guid lookups here are used without null checks, so
        /// each looked-up node must be present in the tree, or the next member access throws.
        /// </summary>
        internal void Cnv2011_6_TO_2012_1ExameningDataTree()
        {
            {
                MvNavigationTreeUnit.TItemMd ItemMd;
                // A storage of any other type makes this cast throw InvalidCastException before
                // any change is made.
                AuditStorageUnit.TAuditStorageUnit a = (AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit);

                // The first guid names the node to remove and the second names the node it sits
                // under. That parent is looked up again further down and receives new items.
                RemoveForm("{3AB16D50-8A8A-421A-8E5A-06BB0309A9AE}", "{9EE18505-25D9-4A46-97FF-C3BEDAFB84DA}");

                // The old incoming-balance node is kept here so its children can be copied before
                // the RemoveForm call below takes it out of the tree.
                ItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{1C181141-0CB8-4353-AC32-A0C12C1D445D}", a);

                // The replacement is a checklist form item. It is passed through
                // SetSmallDocumentation, and the returned item is the one that gets filled and
                // inserted.
                MvNavigationTreeUnit.TItemMd _incomming = CountrySpecificBaseUnit.TBaseCountrySpecific.SetSmallDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef)GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance),
                "Incomming balance", "Gjennomgang av inngående balanse", 1345,
                "{A26B0DE0-8A4C-4311-9C36-260A2276C2B1}", false, true, MvNavigationTreeUnit.TItemType.itForm,
                true, MvNavigationTreeUnit.TVisible.vsAlways), true);

                {
                    // The bound is the child count minus one, and the if guard skips the do-while
                    // when there are no children (bound -1). With three children the bound is 2,
                    // so i runs 0, 1, 2 and the loop stops when i reaches 3.
                    int TmpForVar1 = (int)((int)(ItemMd.ModelCount() - 1));
                    int i = (int)0;
                    if (i <= TmpForVar1)
                        do
                        {
                            MvModelUnit.ModelNode Md = (MvModelUnit.ModelNode)((MvNavigationTreeUnit.TItemMd)(ItemMd.GetModel(i)));
                            // Each child is copied with DuplicateByStreaming through the model
                            // manager's metaclass, and only the copy is added to the new node. The
                            // originals stay with the old node that is removed next.
                            MvModelUnit.ModelNode NewMd = MvModelUnit.TModelManager.DuplicateByStreaming((Elrevia.Delphi.Units.System.GetMetaFromObject(((Object)(a.ModelManager))) as MvModelUnit.TModelManager.DuplicatedModel), Md, "");

                            _incomming.AddModel(NewMd, true);
                            i++;
                        } while (i != TmpForVar1+1);
                }

                // The removal comes only after every child has been duplicated, because ItemMd
                // still points at this node while the loop runs.
                RemoveForm("{1C181141-0CB8-4353-AC32-A0C12C1D445D}", "{9C791C62-77C3-458D-B0D4-23097D70C8AC}");

                // This parent guid is the one passed to RemoveForm just above. Inserting at index
                // 0 puts the new incoming-balance item first among its siblings.
                MvNavigationTreeUnit.TItemMd ParentMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{9C791C62-77C3-458D-B0D4-23097D70C8AC}", a);

                ParentMd.InsertModel(0, _incomming, true);

                // Re-points the incoming-balance item to its own model kind and doc class.
                // Workpaper form types are then reset across the whole tree model fetched with
                // true.
                CnvTreeItemAndFormModel(MvIncommingBalanceUnit.TMvIncommingBalanceModel.IncommingModelClassRef.Instance, "Incomming balance", "TMvIncommingBalanceDoc", MvIncommingBalanceUnit.TMvIncommingBalanceModel.IncommingModelClassRef.Instance);
                ResetWorkpaperFormTypes(a.GetTreeModel(true));

                // Each of these calls pairs a form id with a doc class name. All of them use the
                // generic checklist model kind as both the first and the last argument.
                CnvTreeItemAndFormModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, "head", "TMvClosingAuditHeadDoc", GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance);
                CnvTreeItemAndFormModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, "bookkeeping-act", "TMvBookkeepingCACheckListDoc", GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance);
                CnvTreeItemAndFormModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, "money-laundering", "TMvMoneyCACheckListDoc", GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance);
                CnvTreeItemAndFormModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, "evaluation-of-irregularity-and-errors", "TMvEvaluationCACheckListDoc", GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance);
                CnvTreeItemAndFormModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, "communication", "TMvCommunicationCACheckListDoc", GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance);
                CnvTreeItemAndFormModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, "related-party", "TMvRelatedCACheckListDoc", GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance);
                CnvTreeItemAndFormModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, "service-organization", "TMvServiceCACheckListDoc", GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance);
                CnvTreeItemAndFormModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, "using-other-experts-work", "TMvUsingCACheckListDoc", GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance);
                CnvTreeItemAndFormModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, "event-after-the-balance-sheet-date", "TMvEventCACheckListDoc", GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance);
                CnvTreeItemAndFormModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, "going-on-concern", "TMvGoingCACheckListDoc", GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance);
                CnvTreeItemAndFormModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, "written-statement-from-the-board-of-directors", "TMvStatementCACheckListDoc", GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance);

                // This is the parent that lost a child at the start of the method. It gets a plain
                // item node at index 0, a checklist form at index 1, and two checklist forms
                // appended after its existing children.
                ItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{9EE18505-25D9-4A46-97FF-C3BEDAFB84DA}", a);

                // Unlike the form items around it, this is a plain TItemMd with its own guid. Like
                // the incoming-balance item, it is passed through SetSmallDocumentation.
                MvNavigationTreeUnit.TItemMd MD = CountrySpecificBaseUnit.TBaseCountrySpecific.SetSmallDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TItemMd("Fullstendighetserklæring", "{BDBCCD50-7954-4878-A88F-69C27EDBAD40}", true, false, false, MvNavigationTreeUnit.TVisible.vsAlways), true);

                ItemMd.InsertModel(0, MD, true);

                // This is inserted at index 1 after the insert at index 0, so it lands directly
                // below that new node and ahead of the older children.
                ItemMd.InsertModel(1, new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef)GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance),
                "directors-compliance-with-the-formalities", "Forvaltning og overholdelse av lover og forskrifter", 0, "{65F3F1EF-9993-45A9-A14A-71516A83D9D2}",
                false, false, MvNavigationTreeUnit.TItemType.itForm, true,
                MvNavigationTreeUnit.TVisible.vsAlways), true);

                ItemMd.AddModel(new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef)GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance),
                "panthers-securities-and-contingent-liabilities", "Pantstillelse og sikkerhetsstillelse", 0, "{1AC9A944-EE41-42A5-A42E-F52F0248ACD4}",
                false, false, MvNavigationTreeUnit.TItemType.itForm, true,
                MvNavigationTreeUnit.TVisible.vsAlways), true);

                ItemMd.AddModel(new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef)GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance),
                "other-requirements", "Andre revisjonsoppgaver", 0, "{DB7DD3CB-CDE9-48ED-BDBD-C81F3B163E62}",
                false, false, MvNavigationTreeUnit.TItemType.itForm, true,
                MvNavigationTreeUnit.TVisible.vsAlways), true);

                // Finds the assessment head form by its doc class and its old id "head". The id is
                // changed here, before the CnvTreeItemAndFormModel call below, which is passed the
                // new id "assesm-head".
                MvNavigationTreeUnit.TMvFormItemMd ta = MvNavigationTreeUnit.TMvFormItemMd.FindFormItemMd(MvNavigationTreeUnit.TMvFormItemMd.FormItemHandle.Instance,
                "TMvAssessmentHeadDoc", "head", ((AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit)).GetTreeModel(true));

                ta.FormId = "assesm-head";

                CnvTreeItemAndFormModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, "assesm-head", "TMvAssessmentHeadDoc", GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance);
                CnvTreeItemAndFormModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, "assesm", "TMvAssessMDoc", GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance);
                CnvTreeItemAndFormModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, "accounting-note", "TMvAccountingNoteDoc", GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance);
                CnvTreeItemAndFormModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, "note", "TMvNoteDoc", GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance);
                CnvTreeItemAndFormModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, "cashflow", "TMvCashFlowDoc", GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance);
                CnvTreeItemAndFormModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, "koncern", "TMvKoncernDoc", GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance);

                // The FSCP checklist form is inserted at index 0, ahead of this node's existing
                // children.
                ItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{091C934B-05D5-421C-A65D-3AA9B3EF5C9A}", a);

                // add fsc audit view here
                ItemMd.InsertModel(0, new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef)GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance),
                "fscp", "Regnskapsavslutning (FSCP)",
                0, "{BDF32ABE-249C-4F91-9408-7025FE970B72}",
                false, false, MvNavigationTreeUnit.TItemType.itForm, true,
                MvNavigationTreeUnit.TVisible.vsAlways), true);

                ItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{091C934B-05D5-421C-A65D-3AA9B3EF5C9A}", a);

                // This follows the same rename-then-convert order as the assessment head. The
                // "head" form of the accounts review doc becomes "accounts-head" before the call
                // that is given that id.
                ta = MvNavigationTreeUnit.TMvFormItemMd.FindFormItemMd(MvNavigationTreeUnit.TMvFormItemMd.FormItemHandle.Instance,
                "TMvReviewAccountsHeadDoc", "head", ((AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit)).GetTreeModel(true));

                ta.FormId = "accounts-head";

                CnvTreeItemAndFormModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, "accounts-head", "TMvReviewAccountsHeadDoc", GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance);
                CnvTreeItemAndFormModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, "Accounts", "TMvReviewAccountsMDoc", GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance);
            }
        }

        /// <summary>
        /// Re-points the conclusion section's summary, error-notation, key-ratio, follow-up and
        /// checklist forms to their model kinds, then removes two forms under one parent. Where the
        /// form id comes from a kind's HardCodedFormId(), the id follows what that kind reports
        /// rather than a literal. The storage cast in a is not used further in this method.
        /// </summary>
        internal void Cnv2011_6_TO_2012_1ConclusionDataTree()
        {
            {
                AuditStorageUnit.TAuditStorageUnit a = (AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit);

                // Here the first and last arguments differ: the head kind comes first and the
                // ReviewLookup kind last. The next calls mostly pass the same kind twice.
                CnvTreeItemAndFormModel(MvSummaryReviewUnit.TMvSummaryReviewHeadModel.SummaryReviewHeadKind.Instance, MvSummaryReviewUnit.TMvSummaryReviewHeadModel.SummaryReviewHeadKind.Instance.HardCodedFormId(), "TMvSummaryReviewHeadDoc", MvSummaryReviewUnit.TMvSummaryReviewModel.ReviewLookup.Instance);

                CnvTreeItemAndFormModel(MvErrorNotationSummaryDocumentUnit.TMvErrorNotationSummaryModel.ErrorNotationSummaryKind.Instance, "total-error", "TMvErrorNotationSummaryDoc", MvErrorNotationSummaryDocumentUnit.TMvErrorNotationSummaryModel.ErrorNotationSummaryKind.Instance);

                CnvTreeItemAndFormModel(MvKeyRatioSummaryReviewUnit.TMvKeyRatioSummaryReviewModel.KeyRatioSummaryKind.Instance, MvKeyRatioSummaryReviewUnit.TMvKeyRatioSummaryReviewModel.KeyRatioSummaryKind.Instance.HardCodedFormId(), "TMvKeyRatioSummaryReviewDoc", MvKeyRatioSummaryReviewUnit.TMvKeyRatioSummaryReviewModel.KeyRatioSummaryKind.Instance);
                // This call takes its form id from the SummaryReviewOne kind but passes the
                // ReviewLookup kind as both model arguments.
                CnvTreeItemAndFormModel(MvSummaryReviewUnit.TMvSummaryReviewModel.ReviewLookup.Instance, MvSummaryReviewUnit.TMvSummaryReviewOneModel.SummaryReviewOneKind.Instance.HardCodedFormId(), "TMvSummaryReviewOneDoc", MvSummaryReviewUnit.TMvSummaryReviewModel.ReviewLookup.Instance);
                CnvTreeItemAndFormModel(MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance, MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance.HardCodedFormId(), "TMvFollowUpOnCheckListDoc", MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance);

                CnvTreeItemAndFormModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, "reviewing-audit-summery", "TMvFirstEACheckListDoc", GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance);

                // Both removals name the same parent guid and differ only in the form removed.
                RemoveForm("{6B1063C8-9FC7-4166-928A-5F3693FC2EA2}", "{1E3A239F-BB46-4BF3-9F39-CDE6A641B654}");
                RemoveForm("{6B1063C8-9FC7-4166-928A-5F3693FC2EA2}", "{F470ED0C-8625-4BEA-9F87-8BCF4744B179}");
            }
        }

        /// <summary>
        /// Sets up the reporting section by one of two paths, then renames a correspondence node
        /// and appends two nodes under the reporting node. If the reporting guid is already
        /// present, only its caption is set. Otherwise an older node, if found, is rebuilt under
        /// the reporting guid, with copies of its children.
        /// </summary>
        internal void Cnv2011_6_TO_2012_1ReportingDataTree()
        {
            {
                AuditStorageUnit.TAuditStorageUnit a = (AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit);
                MvNavigationTreeUnit.TItemMd itemMd;

                // change caption on Rapportering node
                itemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{EF160FA0-8ECC-40CF-A323-206547B6E51F}", a);

                // Finding this guid means the reporting node is already in place, so only its
                // caption changes and nothing is moved.
                if (itemMd != null)
                {
                    itemMd.Caption = "Rapportering";
                }
                else
                {
                    // When neither this older node nor the reporting node exists, nothing is built
                    // and the method carries on with the later steps.
                    itemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{90FBBA53-9900-4F26-AB3A-90A401DC8C14}", a);

                    if (itemMd != null)
                    {
                        MvNavigationTreeUnit.TItemMd ParentMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{D8A7461C-FBF4-40BC-A841-24EAB6E67BB5}", a);

                        // The new node takes the guid checked for at the start, so a later run of
                        // this method goes down the caption-only branch. Its view-type string
                        // comes from converting TActiveStage.asReporting.
                        MvNavigationTreeUnit.TItemMd _Report = CountrySpecificBaseUnit.TBaseCountrySpecific.SetSmallDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TItemMd("Rapportering", NavigationViewTypesUnit.TNavigationViewTypesConverter.ConvertToStr(NavigationViewTypesUnit.TActiveStage.asReporting), "{EF160FA0-8ECC-40CF-A323-206547B6E51F}", true, false, false,
                        MvNavigationTreeUnit.TVisible.vsAlways), true);

                        {
                            MvNavigationTreeUnit.TItemMd ModelItemMd;
                            MvModelUnit.ModelNode NewModelItemMd;
                            // This uses the same guarded do-while as the examining loop: no
                            // children means no copies, and n children give copies for indexes 0
                            // to n-1.
                            int TmpForVar1 = (int)((int)(itemMd.ModelCount() - 1));
                            int i = (int)0;
                            if (i <= TmpForVar1)
                                do
                                {
                                    ModelItemMd = (MvNavigationTreeUnit.TItemMd)(itemMd.GetModel(i));
                                    // Each child is duplicated by streaming, and the copy is added
                                    // to the new reporting node.
                                    NewModelItemMd = MvModelUnit.TModelManager.DuplicateByStreaming((Elrevia.Delphi.Units.System.GetMetaFromObject(((Object)(a.ModelManager))) as MvModelUnit.TModelManager.DuplicatedModel), (MvModelUnit.ModelNode)ModelItemMd, "");
                                    _Report.AddModel(NewModelItemMd, true);
                                    i++;
                                } while (i != TmpForVar1+1);
                        }

                        // The old node is removed only after all copies are made. The new node
                        // then takes index 0 under the same parent the old node was removed from.
                        RemoveForm("{90FBBA53-9900-4F26-AB3A-90A401DC8C14}", "{D8A7461C-FBF4-40BC-A841-24EAB6E67BB5}");
                        ParentMd.InsertModel(0, _Report, true);
                    }
                }
                // change caption on External Corrispondence node
                itemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{4FC0A957-5DF3-4555-B4B4-5580A222188B}", a);
                // Only the third child (index 2) of this node is renamed, so the node must have at
                // least three children when it is found.
                if (itemMd != null)
                {
                    itemMd = (MvNavigationTreeUnit.TItemMd)(itemMd.GetModel(2));
                    itemMd.Caption = "Andre eksterne korrespondanser";
                }

                // This repeats the reporting-guid lookup. After the rebuild branch, that guid
                // belongs to the node just inserted, so the two new nodes are appended on either
                // path whenever the node can be found.
                itemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{EF160FA0-8ECC-40CF-A323-206547B6E51F}", a);
                if (itemMd != null)
                {
                    // Two plain item nodes are appended after the existing children in this order,
                    // each passed through SetSmallDocumentation first.
                    itemMd.AddModel(CountrySpecificBaseUnit.TBaseCountrySpecific.SetSmallDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TItemMd("Avtalebrev", "{A1AB470D-15B5-482E-A2FE-DB8C4354257B}", true, true, false,
                    MvNavigationTreeUnit.TVisible.vsAlways), true), true);
                    itemMd.AddModel(CountrySpecificBaseUnit.TBaseCountrySpecific.SetSmallDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TItemMd("Uttalelser", "{B81D615B-501A-44AA-A7AC-5E2AA4C92DFB}", true, true, false,
                    MvNavigationTreeUnit.TVisible.vsAlways), true), true);
                }
            }
        }

        /// <summary>
        /// Calls AddSpecialRiskMemoModel once for each of nine area keys, passing this converter
        /// each time.
        /// </summary>
        internal void Cnv2011_6_TO_2012_1RoutineDescription()
        {
            AddSpecialRiskMemoModel(this, "PURCHASE");
            AddSpecialRiskMemoModel(this, "SALE");
            AddSpecialRiskMemoModel(this, "SALARY");
            AddSpecialRiskMemoModel(this, "STOCK");
            AddSpecialRiskMemoModel(this, "WORK-IN-PROGRESS");
            AddSpecialRiskMemoModel(this, "PAYMENT");
            AddSpecialRiskMemoModel(this, "OTHER");
            AddSpecialRiskMemoModel(this, "ACCOUNTING");
            AddSpecialRiskMemoModel(this, "IT-PROCESS");
        }

        /// <summary>
        /// Adds new string and flag fields to existing models under the first year path,
        /// "/root/years[1]/". Each target is fetched by kind, storage, path and key, and fields are
        /// added only when the fetch returns non-null, so a missing model is skipped. The method
        /// ends by copying one summary risk value and running the key-ratio conversion.
        /// </summary>
        internal void Cnv2011_6_TO_2012_1NewModelItems()
        {
            AuditStorageUnit.TAuditStorageUnit a = (AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit);

            // Both company-description models are fetched up front. Only the bookkeeping one is
            // filled, further down.
            MvCompanyDescriptionUnit.TMvCompanyDescriptionModel BookkeepCompanyModel = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetCompanyDescriptionModel(a, "/root/years[1]/", "bookkeeping-principles");
            MvCompanyDescriptionUnit.TMvCompanyDescriptionModel ITCompanyModel = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetCompanyDescriptionModel(a, "/root/years[1]/", "it-environment");

            // New conversion for conclusion to PM
            MvPlanningUnit.TMvPlanningModel EventsPlanningModel = MvPlanningUnit.TMvPlanningModel.GetPlanningModel(MvPlanningUnit.TMvPlanningModel.PlanningKind.PlanningModelId, a,
            "/root/years[1]/", "TMvEventsAndObservationsPlanningModel");

            if (EventsPlanningModel != null)
            {
                EventsPlanningModel.AddModel(new MvModelUnit.TBoolMd("add-to-pm2", false, true), true);
                EventsPlanningModel.AddModel(new MvModelUnit.TBoolMd("add-to-letter-description2", false, true), true);
            }

            // The materiality number model gets a string field "other" plus a pair of pm and
            // letter flags for it.
            MvModelUnit.ModelNode NumModel = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetMaterialityNumberModel(MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance,
            a, "/root/years[1]/");

            if (NumModel != null)
            {
                NumModel.AddModel(new MvModelUnit.TStrMd("other"), true);
                NumModel.AddModel(new MvModelUnit.TBoolMd("add-to-pm-other", false, true), true);
                NumModel.AddModel(new MvModelUnit.TBoolMd("add-to-letter-other", false, true), true);
            }

            MvPlanningUnit.TMvPlanningModel SummaryPlanningModel = MvPlanningUnit.TMvPlanningModel.GetPlanningModel(MvPlanningUnit.TMvPlanningModel.PlanningKind.PlanningModelId, a,
            "/root/years[1]/", "Summary");

            // The summary planning model gains only a "budget" string field.
            if (SummaryPlanningModel != null)
                SummaryPlanningModel.AddModel(new MvModelUnit.TStrMd("budget"), true);

            MvRoutineDescriptionUnit.TMvRoutineDescriptionModel RoutineDescModel = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionModel(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress,
            a, "/root/years[1]/", "head");

            // The routine-description head gets two empty conclusion memo strings and a pm and
            // letter flag pair.
            if (RoutineDescModel != null)
            {
                RoutineDescModel.AddModel(new MvModelUnit.TStrMd("conclusion-memo", ""), true);
                RoutineDescModel.AddModel(new MvModelUnit.TStrMd("conclusion-last-year", ""), true);
                RoutineDescModel.AddModel(new MvModelUnit.TBoolMd("add-to-pm-concl", false, true), true);
                RoutineDescModel.AddModel(new MvModelUnit.TBoolMd("add-to-letter-concl", false, true), true);
            }

            if (BookkeepCompanyModel != null)
            {
                // Three empty memo strings come first, then pm and letter flag pairs: one
                // unnumbered pair and pairs numbered 1 through 9, twenty flags in all.
                BookkeepCompanyModel.AddModel(new MvModelUnit.TStrMd("accounttext-memo", ""), true);
                BookkeepCompanyModel.AddModel(new MvModelUnit.TStrMd("unusual-text", ""), true);
                BookkeepCompanyModel.AddModel(new MvModelUnit.TStrMd("problems-memo", ""), true);
                BookkeepCompanyModel.AddModel(new MvModelUnit.TBoolMd("add-to-pm-description", false, true), true);
                BookkeepCompanyModel.AddModel(new MvModelUnit.TBoolMd("add-to-letter-description", false, true), true);
                BookkeepCompanyModel.AddModel(new MvModelUnit.TBoolMd("add-to-pm-description1", false, true), true);
                BookkeepCompanyModel.AddModel(new MvModelUnit.TBoolMd("add-to-letter-description1", false, true), true);
                BookkeepCompanyModel.AddModel(new MvModelUnit.TBoolMd("add-to-pm-description2", false, true), true);
                BookkeepCompanyModel.AddModel(new MvModelUnit.TBoolMd("add-to-letter-description2", false, true), true);
                BookkeepCompanyModel.AddModel(new MvModelUnit.TBoolMd("add-to-pm-description3", false, true), true);
                BookkeepCompanyModel.AddModel(new MvModelUnit.TBoolMd("add-to-letter-description3", false, true), true);
                BookkeepCompanyModel.AddModel(new MvModelUnit.TBoolMd("add-to-pm-description4", false, true), true);
                BookkeepCompanyModel.AddModel(new MvModelUnit.TBoolMd("add-to-letter-description4", false, true), true);
                BookkeepCompanyModel.AddModel(new MvModelUnit.TBoolMd("add-to-pm-description5", false, true), true);
                BookkeepCompanyModel.AddModel(new MvModelUnit.TBoolMd("add-to-letter-description5", false, true), true);
                BookkeepCompanyModel.AddModel(new MvModelUnit.TBoolMd("add-to-pm-description6", false, true), true);
                BookkeepCompanyModel.AddModel(new MvModelUnit.TBoolMd("add-to-letter-description6", false, true), true);
                BookkeepCompanyModel.AddModel(new MvModelUnit.TBoolMd("add-to-pm-description7", false, true), true);
                BookkeepCompanyModel.AddModel(new MvModelUnit.TBoolMd("add-to-letter-description7", false, true), true);
                BookkeepCompanyModel.AddModel(new MvModelUnit.TBoolMd("add-to-pm-description8", false, true), true);
                BookkeepCompanyModel.AddModel(new MvModelUnit.TBoolMd("add-to-letter-description8", false, true), true);
                BookkeepCompanyModel.AddModel(new MvModelUnit.TBoolMd("add-to-pm-description9", false, true), true);
                BookkeepCompanyModel.AddModel(new MvModelUnit.TBoolMd("add-to-letter-description9", false, true), true);
            }

            MvModelUnit.TStrMd SumAuditRisk;
            // ModelItemMd and SumAuditRiskModel are fetched with the same kind, year path and key.
            // One uses a fresh cast of AppStorageUnit and the other uses a.
            MvPlanningUnit.TMvPlanningModel ModelItemMd = MvPlanningUnit.TMvPlanningModel.GetPlanningModel((MvPlanningUnit.TMvPlanningModel.PlanningKind)MvPlanningUnit.TMvSummaryPlanningModel.SummaryPlanningKind.Instance,((AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit)),
                    "/root/years[1]/", "Summary");

            MvPlanningUnit.TMvPlanningModel SumAuditRiskModel = MvPlanningUnit.TMvPlanningModel.GetPlanningModel((MvPlanningUnit.TMvPlanningModel.PlanningKind)MvPlanningUnit.TMvSummaryPlanningModel.SummaryPlanningKind.Instance,
                a, "/root/years[1]/", "Summary");

            if (SumAuditRiskModel != null)
            {
                // The source entry is found by address and cast to TStrMd. Its value is copied
                // into the "risk" entry only when the source entry exists.
                SumAuditRisk = (MvModelUnit.TStrMd)(SumAuditRiskModel.GetModelWithAddress("inherred-risk-on-annual-report"));

                MvModelUnit.TStrMd AnnualRisk = (MvModelUnit.TStrMd)(ModelItemMd.GetModelWithAddress("risk"));

                if (SumAuditRisk != null)
                    AnnualRisk.Value  = SumAuditRisk.Value;
            }

            // The key-ratio conversion runs last, after all fields above have been added, and is
            // passed false.
            this.ConvertKeyRatio(false);
        }

        /// <summary>
        /// Cleans the account claims of every audit post in post list 1. The first pass deletes
        /// claims that refer to post types d8, d10 and d11, and the second pass adds a d9 claim to
        /// each post without one. At the end the same three entries are deleted from the p1
        /// post-type list. Those p1 deletions come after both passes, so the first pass still sees
        /// p1's count from before the deletion.
        /// </summary>
        internal void ConvertRegnskapspastander()
        {
            MvAuditStepModelsUnit.TPostMd APSL;

            int i2;

            int i;

            int ClaimListCnt, PTypeCnt;
            int TmpForVar0;

            MvModelUnit.ModelNode ItemMd;

            MvModelUnit.ModelNode PTypeTreeItemMd;

            AuditStorageUnit.TAuditStorageUnit a = (AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit);

            // The post list and the template's "post-type-list" child p1 are found first. Both are
            // used without a null check, and p1's child count later caps the claim scan.
            ItemMd = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(AppStorageUnit, 1);
            PTypeTreeItemMd = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepTemplate(a).FindModel("post-type-list", false);
            PTypeCnt = (int)PTypeTreeItemMd.ModelCount();
            MvModelUnit.ModelNode P1 = PTypeTreeItemMd.GetModelWithAddress("p1");
            PTypeCnt = (int)(P1.ModelCount());
            bool capPresent = false;

            if (ItemMd != null)
            {
                // Replace handler
                {
                    // Both passes loop over all posts with the same guard, so an empty post list
                    // runs neither loop body.
                    TmpForVar0 = (int)((int)(ItemMd.ModelCount() - 1));
                    int TmpMdIndex0 = 0;
                    if (TmpMdIndex0 <= TmpForVar0)
                        do
                        {
                            APSL = (MvAuditStepModelsUnit.TPostMd)(ItemMd.GetModel(TmpMdIndex0));
                            PTypeTreeItemMd = (MvModelUnit.ModelNode)(MvAuditStepModelsUnit.TAuditStepHandler.FindPostTypeModel(AppStorageUnit,
                                    APSL.Id, 1));
                            // The scan limit is set again for each post as the smaller of p1's
                            // count and the post's claim count. With 11 p1 entries and 8 claims
                            // the scan starts at index 7. With 5 p1 entries and 8 claims it starts
                            // at index 4, and claims 5 to 7 are not visited.
                            PTypeCnt = (int)P1.ModelCount();

                            if (PTypeCnt > APSL.AccountClaimList.Count)
                                PTypeCnt = APSL.AccountClaimList.Count;
                            {
                                int TmpForVar1 = (int)((int)(PTypeCnt - 1));
                                i2 = TmpForVar1;
                                // A limit of 0 leaves i2 at -1 and skips the loop. Walking down
                                // from the top means a deletion at i2 moves no entry that is still
                                // to be visited.
                                if (i2 >= 0)
                                    do
                                    {
                                        if (((int)APSL.AccountClaimList.Count != 0) && ((int)APSL.AccountClaimList.Count != 0))
                                        {
                                            // ClaimItem is read before any deletion, so the three
                                            // comparisons all test the same claim. At most one of
                                            // them matches, so at most one entry is deleted per
                                            // index.
                                            MvAuditStepModelsUnit.TAccountClaim ClaimItem = APSL.AccountClaimList[i2];

                                            // Remove deprecated TVA and Restanse caps.
                                            if (ClaimItem.PostTypeItemRef == "d8")
                                                APSL.AccountClaimList.Delete(i2);

                                            if (ClaimItem.PostTypeItemRef == "d10")
                                                APSL.AccountClaimList.Delete(i2);

                                            if (ClaimItem.PostTypeItemRef == "d11")
                                                APSL.AccountClaimList.Delete(i2);
                                        }

                                        i2--;
                                    } while (i2 != -1);
                            }

                            TmpMdIndex0++;
                        } while (TmpMdIndex0 != TmpForVar0+1);
                }

                // add missing nav
                {
                    TmpForVar0 = (int)((int)(ItemMd.ModelCount() - 1));
                    int TmpMdIndex0 = 0;
                    if (TmpMdIndex0 <= TmpForVar0)
                        do
                        {
                            APSL = (MvAuditStepModelsUnit.TPostMd)(ItemMd.GetModel(TmpMdIndex0));
                            PTypeTreeItemMd = (MvModelUnit.ModelNode)(MvAuditStepModelsUnit.TAuditStepHandler.FindPostTypeModel(AppStorageUnit,
                                    APSL.Id, 1));
                            // The second pass scans each post's whole claim list, with no cap from
                            // p1, looking for any d9 claim.
                            ClaimListCnt = APSL.AccountClaimList.Count;
                            for (i = (int)(ClaimListCnt - 1);
                            i >= 0;
                            i += -1)
                            {
                                if (((int)APSL.AccountClaimList.Count != 0) && ((int)APSL.AccountClaimList.Count != 0))
                                {
                                    MvAuditStepModelsUnit.TAccountClaim ClaimItem = APSL.AccountClaimList[i];

                                    //The tree and the claimitem list is made of different "object groups"
                                    //Therefor we can not trust that a tree list will hold any objects at all.
                                    if (ClaimItem.PostTypeItemRef == "d9")
                                        capPresent = true;
                                }
                            }

                            // A missing d9 claim is added with false, blank inherent and control
                            // risk, and an empty string. capPresent is set back to false on both
                            // branches, so each post is judged only on its own claims.
                            if (!(capPresent))
                            {
                                APSL.AccountClaimList.Add(new MvAuditStepModelsUnit.TAccountClaim(APSL, "d9", false,
                                    MvAuditStepModelsUnit.TInherentRisk.irBlank, MvAuditStepModelsUnit.TControlRisk.crBlank, ""));

                                capPresent = false;
                            }
                            else
                                capPresent = false;

                            TmpMdIndex0++;
                        } while (TmpMdIndex0 != TmpForVar0+1);
                }

                // Delete TVA entries from Post type list(p1) tree
                P1.DeleteModelIfExists("d8", true);

                // Delete Restanse entries from Post type list(p1) tree
                P1.DeleteModelIfExists("d10", true);

                // Like d8 and d10 above, d11 is removed from p1 only when the post list was found;
                // the DeleteModelIfExists calls are passed true.
                P1.DeleteModelIfExists("d11", true);
            }
        }
    }
}
