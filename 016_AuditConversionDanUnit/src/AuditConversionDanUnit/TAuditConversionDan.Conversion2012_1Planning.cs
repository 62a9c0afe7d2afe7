/*
 * Restructures the audit file's navigation tree, which is reached through AppStorageUnit, by
 * running one fixed sequence of edits. It first saves one text field from the planning data into a
 * static property on AuditBasicUnit. It then moves the planning node's children under a new head
 * item placed in another node, and inserts new form items into the planning node at fixed
 * positions. Next comes a long run of CnvTreeItemAndFormModel calls mixed with RemoveForm calls.
 * It ends by relabelling children of three nodes by position, so each step depends on the tree
 * exactly as the earlier steps left it.
 */
using AuditBasicUnit;
using AuditStorageUnit;
using CountrySpecificBaseUnit;
using GenericCheckListDocumentUnit;
using MvCompanyDescriptionUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvPlanningUnit;
using MvRoutineDescriptionUnit;
using MvStartPlanningHeadUnit;
using MvSummaryJudgeMentListUnit;

namespace AuditConversionDanUnit
{
    public partial class TAuditConversionDan : AuditConversionUnit.TAuditConversion
    {
        /// <summary>
        /// Takes no input and returns nothing. Every step reads or edits the shared tree, so moving
        /// a step can shift the children that sit at the positions used later by InsertModel and
        /// GetModel.
        /// </summary>
        internal void Cnv2011_3_TO_2012_1PlanningDataTree()
        {
            TMd md;
            // Each variable holds the node found by GUID at the time of lookup.
            // strategyAndSummaryPlanningModel is reassigned: first to the same GUID used for
            // eLetter, later to the same GUID used for riskAssessment.
            MvNavigationTreeUnit.TItemMd startingHead, planning, eLetter, strategyAndSummaryPlanningModel, procedureDescriptionWithRisk, riskAssessment;
            TAuditStorageUnit auditStorageUnit;
            TMvPlanningModel model;
            TStrMd columnStr;
            // x is the loop index and y is the inclusive last index, so the loop body runs
            // ModelCount times.
            int x, y;

            // Every GUID lookup below searches this storage unit. The cast throws
            // InvalidCastException if AppStorageUnit holds another type.
            auditStorageUnit = (TAuditStorageUnit)AppStorageUnit;

            // The second argument is the GUID later looked up as the planning node. This removal
            // runs before that node's data is read.
            RemoveForm("{84789DB1-E35A-4131-9031-1FD05194A2DC}", "{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}");
            // flyt Indledende handlinger
            planning = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", auditStorageUnit);
            // Both the read and the assignment below are skipped if no node has this GUID.
            if (planning != null)
            {
                model = TMvPlanningModel.GetPlanningModel(TMvPlanningModel.PlanningKind.PlanningModelId, auditStorageUnit, "/root/years[1]/", "starting-documents/EngagementLetterDoc");
                if (model != null)
                {
                    // An explicit cast of null gives null. A field of any other type than TStrMd
                    // makes the cast throw instead of reaching the null check.
                    columnStr = (TStrMd)model.GetModelWithAddress("observations-previous-audits-text");
                    // The value goes into a static property, where it outlives this conversion. It
                    // is written only when the planning node, the model and the field all exist.
                    if (columnStr != null)
                        AuditBasicUnit.Units.AuditBasicUnit.FromOldEngagementLetter = columnStr.Value;
                }
            }

            planning = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", auditStorageUnit);
            // Builds a form item with address "head", the order number 1500 and the same GUID as
            // the planning node. It is passed through SetSmallDocumentation, and the returned item
            // is the one used from here on.
            startingHead = TBaseCountrySpecific.SetSmallDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(TMd.ClassName(TMvStartPlanningHeadModel.StartPlanningHeadKind.Instance), "head", "Indledende handlinger", 1500, "{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", true, false, MvNavigationTreeUnit.TItemType.itForm, true, MvNavigationTreeUnit.TVisible.vsNotSet), true);
            // If the planning node has 3 children, x runs 0, 1, 2. If it has none, the body never
            // runs and startingHead stays empty.
            for (x = 0, y = planning.ModelCount() - 1; x <= y; x++)
            {
                md = (TItemMd)planning.GetModel(x);
                // Each child is passed through DuplicateByStreaming with the model manager's
                // metadata, and the result is added to startingHead. The planning node's own child
                // list is not changed by this loop.
                startingHead.AddModel(TModelManager.DuplicateByStreaming(Elrevia.Delphi.Units.System.GetMetaFromObject(auditStorageUnit.ModelManager) as TModelManager.DuplicatedModel, md, ""), true);
            }
            
            // Runs after the loop, so every child has already been handed to startingHead before
            // this removal.
            RemoveForm("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", "{47C89EBB-FB43-4A85-A64D-19DF881451E9}"); // slet gammelt indledende dokument
            eLetter = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{47C89EBB-FB43-4A85-A64D-19DF881451E9}", auditStorageUnit);
            eLetter.InsertModel(0, startingHead, true);

            planning = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", auditStorageUnit);
            // The planning node is looked up again before each insert. Inserting at 0 and then at
            // 1 puts these two items ahead of its existing children.
            planning.InsertModel(0, TBaseCountrySpecific.SetSmallDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(TMd.ClassName(TMvSummaryJudgementListModel.SummaryJudgementListKind.Instance), "summary-judgement", "Uafhængighedsvurdering", 990, "{A4C6D2E6-E26F-443B-A22B-F9BB801AF840}", true, false, MvNavigationTreeUnit.TItemType.itForm, true, MvNavigationTreeUnit.TVisible.vsNotSet), true), true);

            planning = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", auditStorageUnit);
            planning.InsertModel(1, TBaseCountrySpecific.SetSmallDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(TMd.ClassName(TGenericCheckListModel.ModelClassRef.Instance), "data-evaluation", "Opgavevurdering", 984, "{B676FE9A-B6BA-405B-AE30-208532140E1E}", true, false, MvNavigationTreeUnit.TItemType.itForm, true, MvNavigationTreeUnit.TVisible.vsNotSet), true), true);

            // Position 2 is not filled by an explicit insert. This conversion call runs between
            // the inserts at positions 1 and 3.
            CnvTreeItemAndFormModel(TMvRelationLetterModel.RelationLetterKind.Instance, TMvRelationLetterModel.RelationLetterKind.Instance.HardCodedFormId(), "TMvRelationLetterDoc", TMvPlanningModel.PlanningKind.PlanningModelId);

            planning = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", auditStorageUnit);
            planning.InsertModel(3, TBaseCountrySpecific.SetSmallDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(TMd.ClassName(TMvEventsAndObservationsPlanningModel.EventsObservationsPlanningKind.Instance), "EventsAndObservations", "Forhold fra tidligere års revision", 1169, "{331D0140-0110-432F-9140-B44B06D00EAC}", true, false, MvNavigationTreeUnit.TItemType.itForm, true, MvNavigationTreeUnit.TVisible.vsNotSet), true), true);

            planning = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", auditStorageUnit);
            planning.InsertModel(4, TBaseCountrySpecific.SetSmallDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(TMd.ClassName(TMvInstructionsPlanningModel.InstructionsPlanningKind.Instance), "Instructions", "Instruktioner til/fra andre revisorer", 1318, "{40BD757D-4BAF-418D-AC65-8F3FBCFE8D67}", true, false, MvNavigationTreeUnit.TItemType.itForm, true, MvNavigationTreeUnit.TVisible.vsNotSet), true), true);

            // Converts the two kinds whose tree items were just inserted at positions 3 and 4.
            // Each call passes the kind, its form id, a document class name and a key, here
            // PlanningModelId.
            CnvTreeItemAndFormModel(TMvEventsAndObservationsPlanningModel.EventsObservationsPlanningKind.Instance, TMvEventsAndObservationsPlanningModel.EventsObservationsPlanningKind.Instance.HardCodedFormId(), "TMvEventsAndObservationsPlanningDoc", TMvPlanningModel.PlanningKind.PlanningModelId);
            CnvTreeItemAndFormModel(TMvInstructionsPlanningModel.InstructionsPlanningKind.Instance, TMvInstructionsPlanningModel.InstructionsPlanningKind.Instance.HardCodedFormId(), "TMvInstructionsPlanningDoc", TMvPlanningModel.PlanningKind.PlanningModelId);
            CnvTreeItemAndFormModel(TMvPreparationMeetingModel.FormIdHolder.Instance, TMvPreparationMeetingModel.FormIdHolder.Instance.HardCodedFormId(), "TMvPreparationMeetingDoc", TMvPlanningModel.PlanningKind.PlanningModelId);
            CnvTreeItemAndFormModel(TMvEventsAndObservationsPlanning2Model.EventsObservationsPlanning2Kind.Instance, TMvEventsAndObservationsPlanning2Model.EventsObservationsPlanning2Kind.Instance.HardCodedFormId(), "TMvEventsAndObservationsPlanning2Doc", TMvPlanningModel.PlanningKind.PlanningModelId);
            CnvTreeItemAndFormModel(TSummaryCompanyDescriptionModel.SummaryCompanyDescriptionKind.Instance, TSummaryCompanyDescriptionModel.SummaryCompanyDescriptionKind.Instance.HardCodedFormId(), "TSummaryCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance);
            // The second GUID is the planning node's GUID again. This removal happens before the
            // business, owner and plain description conversions that follow.
            RemoveForm("{8AA3947B-D782-47B2-8579-21BEDE543CB4}", "{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}");
            // Passes a literal address string where other calls pass HardCodedFormId(), so the
            // string alone selects the entry.
            CnvTreeItemAndFormModel(TBusinessDescriptionModel.BusinessDescriptionKind.Instance, "business", "TBusinessDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance); // business description
            CnvTreeItemAndFormModel(TOwnerManagementDescriptionModel.OwnerManagementDescriptionKind.Instance, "owner-and-management", "TOwnerManagementDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance); // owner and management description
            CnvTreeItemAndFormModel(TMvKeyRatioModel.KeyRatioKind.Instance, TMvKeyRatioModel.KeyRatioKind.Instance.HardCodedFormId(), "TMvKeyRatioDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance); // key ratio

            CnvTreeItemAndFormModel(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance, "historical-development", "TPlainCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance); // historical development
            CnvTreeItemAndFormModel(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance, "financial-situation", "TPlainCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance); // financial situation
            CnvTreeItemAndFormModel(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance, "long-term-planning", "TPlainCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance); // long term planning
            CnvTreeItemAndFormModel(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance, "business-situation", "TPlainCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance); // business situation
            CnvTreeItemAndFormModel(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance, "organization", "TPlainCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance); // organization
            CnvTreeItemAndFormModel(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance, "personnel", "TPlainCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance); // personnel
            CnvTreeItemAndFormModel(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance, "insurance", "TPlainCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance); // insurance
            CnvTreeItemAndFormModel(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance, "customers-and-sales", "TPlainCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance); // customer and sales
            CnvTreeItemAndFormModel(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance, "contractor-and-purchasing", "TPlainCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance); // contractor and purchasing
            CnvTreeItemAndFormModel(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance, "production-services", "TPlainCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance); // production and services
            CnvTreeItemAndFormModel(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance, "financial-control", "TPlainCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance); // financial control
            CnvTreeItemAndFormModel(TBookkeepingPrinciplesCompanyDescriptionModel.BookkeepingPrinciplesKind.Instance, TBookkeepingPrinciplesCompanyDescriptionModel.BookkeepingPrinciplesKind.Instance.HardCodedFormId(), "TBookkeepingPrinciplesCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance); // bookkeping principles description
            CnvTreeItemAndFormModel(TInformationSystemCompanyDescriptionModel.CompanyDescriptionForm.InformationSystemRow, TInformationSystemCompanyDescriptionModel.CompanyDescriptionForm.InformationSystemRow.HardCodedFormId(), "TInformationSystemCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance); // information system

            CnvTreeItemAndFormModel(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance, "other", "TPlainCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance); // other
            
            CnvTreeItemAndFormModel(TMvMaterialityNumberModel.MaterialityNumberModelFactory.Instance, TMvMaterialityNumberModel.MaterialityNumberModelFactory.Instance.HardCodedFormId(), "TMvMaterialityNumberDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance); // materiality
            CnvTreeItemAndFormModel(TItEnvironmentCompanyDescriptionModel.CompanyDescriptionModelClass.Instance, TItEnvironmentCompanyDescriptionModel.CompanyDescriptionModelClass.Instance.HardCodedFormId(), "TItEnvironmentCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance);
            CnvTreeItemAndFormModel(TInregularityAndErrorsCompanyDescriptionModel.IrregularityAndErrorsKind.Instance, TInregularityAndErrorsCompanyDescriptionModel.IrregularityAndErrorsKind.Instance.HardCodedFormId(), "TInregularityAndErrorsCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance);
            CnvTreeItemAndFormModel(TMvRoutineDescriptionHeadModel.RoutineDescriptionHeadKind.Instance, "head", "TMvRoutineDescriptionHeadDoc", TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress);
            // The routine entries use upper-case addresses such as "PURCHASE". Each call differs
            // only in that address.
            CnvTreeItemAndFormModel(TMvRoutineDescription_Model.MvRoutineDescriptionModelFactory.Instance, "PURCHASE", "TMvRoutineDescriptionDoc", TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress); // purchase
            CnvTreeItemAndFormModel(TMvRoutineDescription_Model.MvRoutineDescriptionModelFactory.Instance, "SALE", "TMvRoutineDescriptionDoc", TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress); // sales
            CnvTreeItemAndFormModel(TMvRoutineDescription_Model.MvRoutineDescriptionModelFactory.Instance, "SALARY", "TMvRoutineDescriptionDoc", TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress); // salary
            CnvTreeItemAndFormModel(TMvRoutineDescription_Model.MvRoutineDescriptionModelFactory.Instance, "STOCK", "TMvRoutineDescriptionDoc", TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress); // stock
            CnvTreeItemAndFormModel(TMvRoutineDescription_Model.MvRoutineDescriptionModelFactory.Instance, "WORK-IN-PROGRESS", "TMvRoutineDescriptionDoc", TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress); // wip
            CnvTreeItemAndFormModel(TMvRoutineDescription_Model.MvRoutineDescriptionModelFactory.Instance, "PAYMENT", "TMvRoutineDescriptionDoc", TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress); // payment
            CnvTreeItemAndFormModel(TMvRoutineDescription_Model.MvRoutineDescriptionModelFactory.Instance, "OTHER", "TMvRoutineDescriptionDoc", TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress); // other
            CnvTreeItemAndFormModel(TMvRoutineDescription_Model.MvRoutineDescriptionModelFactory.Instance, "ACCOUNTING", "TMvRoutineDescriptionDoc", TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress); // accounting
            CnvTreeItemAndFormModel(TMvRoutineDescription_Model.MvRoutineDescriptionModelFactory.Instance, "IT-PROCESS", "TMvRoutineDescriptionDoc", TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress); // it-process
            RemoveForm("{CF166E5D-02C6-4577-A15F-CF9349809451}", "{F246568A-C8F4-4662-B8A2-058A6333EEBC}");
            // Switches the key back to PlanningModelId for the summary, budget and evaluation
            // conversions.
            CnvTreeItemAndFormModel(TMvSummaryPlanningModel.SummaryPlanningKind.Instance, TMvSummaryPlanningModel.SummaryPlanningKind.Instance.HardCodedFormId(), "TMvSummaryPlanningDoc", TMvPlanningModel.PlanningKind.PlanningModelId);
            CnvTreeItemAndFormModel(TMvBudgetPlanningModel.BudgetPlanningKind.Instance, TMvBudgetPlanningModel.BudgetPlanningKind.Instance.HardCodedFormId(), "TMvBudgetPlanningDoc", TMvPlanningModel.PlanningKind.PlanningModelId);
            RemoveForm("{331D0140-0110-432F-9140-B44B06D00EAC}", "{DDE224D1-5B43-4D9C-AAE9-9F90CD856DBF}");
            RemoveForm("{DEDF4724-56EA-4001-A591-A2C7480A0C1B}", "{DDE224D1-5B43-4D9C-AAE9-9F90CD856DBF}");
            RemoveForm("{40BD757D-4BAF-418D-AC65-8F3FBCFE8D67}", "{DDE224D1-5B43-4D9C-AAE9-9F90CD856DBF}");
            RemoveForm("{18A3716E-38E7-4B91-8024-D34B41293386}", "{DDE224D1-5B43-4D9C-AAE9-9F90CD856DBF}");
            CnvTreeItemAndFormModel(TMvEvalOfMaterialityAndRiskPlanningModel.EvalMaterialityAndRiskPlanningKind.Instance, TMvEvalOfMaterialityAndRiskPlanningModel.EvalMaterialityAndRiskPlanningKind.Instance.HardCodedFormId(), "TMvEvalOfMaterialityAndRiskPlanningDoc", TMvPlanningModel.PlanningKind.PlanningModelId);
                        
            riskAssessment = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{505E8DFB-F993-4C72-A7A5-325DCA143C3D}", auditStorageUnit);
            strategyAndSummaryPlanningModel = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{47C89EBB-FB43-4A85-A64D-19DF881451E9}", auditStorageUnit);
            // Positions 1 to 4 are relabelled in turn. The child at position 0 keeps its caption.
            md = (TItemMd)strategyAndSummaryPlanningModel.GetModel(1);
            md.Caption = "Forståelse af virksomheden og dens omgivelser";            
            md = (TItemMd)strategyAndSummaryPlanningModel.GetModel(2);
            md.Caption = "Procesbeskrivelse med \"hvad kan gå galt";
            md = (TItemMd)strategyAndSummaryPlanningModel.GetModel(3);
            md.Caption = "Revisionsstrategi/sammenfatning";
            md = (TItemMd)strategyAndSummaryPlanningModel.GetModel(4);
            md.Caption = "Anslået risiko";

            /* ret navne på models */
            strategyAndSummaryPlanningModel = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{505E8DFB-F993-4C72-A7A5-325DCA143C3D}", auditStorageUnit);
            // Only positions 0, 1, 2, 5 to 9, 12, 13 and 17 to 19 are relabelled, and the others
            // keep their captions. Each cast throws if the child at a position is not a TItemMd.
            md = (TItemMd)strategyAndSummaryPlanningModel.GetModel(0);
            md.Caption = "Virksomhed og forretningsdrift";            
            md = (TItemMd)strategyAndSummaryPlanningModel.GetModel(1);
            md.Caption = "Interessegrupper og rammevilkår";
            md = (TItemMd)strategyAndSummaryPlanningModel.GetModel(2);
            md.Caption = "Nøgletalsanalyse";
            md = (TItemMd)strategyAndSummaryPlanningModel.GetModel(5);
            md.Caption = "Langtidsplaner";            
            md = (TItemMd)strategyAndSummaryPlanningModel.GetModel(6);
            md.Caption = "Markedssituation og kritiske succesfaktorer";
            md = (TItemMd)strategyAndSummaryPlanningModel.GetModel(7);
            md.Caption = "Organisation";            
            md = (TItemMd)strategyAndSummaryPlanningModel.GetModel(8);
            md.Caption = "Personaleforhold";
            md = (TItemMd)strategyAndSummaryPlanningModel.GetModel(9);
            md.Caption = "Forsikringer";            
            md = (TItemMd)strategyAndSummaryPlanningModel.GetModel(12);
            md.Caption = "Produkter/produktion/tjenester";
            md = (TItemMd)strategyAndSummaryPlanningModel.GetModel(13);
            md.Caption = "Regnskabsfunktion og økonomistyring";            
            md = (TItemMd)strategyAndSummaryPlanningModel.GetModel(17);
            md.Caption = "Væsentlighedsniveau";
            md = (TItemMd)strategyAndSummaryPlanningModel.GetModel(18);
            md.Caption = "Vurdering af interne kontroller på virksomhedsniveau";            
            md = (TItemMd)strategyAndSummaryPlanningModel.GetModel(19);
            md.Caption = "Vurdering af risiko for besvigelse";

            // Runs before the renames of the node found next, whose GUID is the second argument
            // here. Positions 3 and 4 below are counted in the child list as it stands after this
            // call.
            RemoveForm("{AC42C829-4379-4A02-A60D-6A3FDFDBD806}", "{F246568A-C8F4-4662-B8A2-058A6333EEBC}");

            procedureDescriptionWithRisk = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{F246568A-C8F4-4662-B8A2-058A6333EEBC}", auditStorageUnit);
            // Positions 3 and 4 are relabelled. Any child added to or removed from this node
            // earlier in the sequence would change which items these positions reach.
            md = (TItemMd)procedureDescriptionWithRisk.GetModel(3);
            md.Caption = "Varelager, varer under udførelse";
            md = (TItemMd)procedureDescriptionWithRisk.GetModel(4);
            md.Caption = "Likvider/ind- og udbetalinger";
        }
    }
}
