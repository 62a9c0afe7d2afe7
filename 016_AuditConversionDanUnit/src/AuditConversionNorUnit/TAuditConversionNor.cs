/*
 * Rewrites the stored navigation tree and its form models into a revised layout. The two
 * Cnv2011_6_TO_2012_1 methods drive the work: they call RemoveForm to drop tree items by GUID from
 * a parent group, and CnvTreeItemAndFormModel to point an existing tree item at a new model class.
 * Every method reaches the tree through AppStorageUnit cast to TAuditStorageUnit, so they all
 * share that storage's tree and model manager. The planning conversion depends on the order of its
 * steps. It reads a value from the old engagement-letter model before the removals. It also
 * duplicates a group's children before deleting the group, then reinserts them under a new item
 * that reuses a GUID removed earlier.
 */
using System;
using Elrevia.Delphi;
using AuditBasicUnit;
using AuditConversionUnit;
using AuditFormMdUnit;
using AuditStorageUnit;
using CountrySpecificBaseUnit;
using GenericCheckListDocumentUnit;
using MvCompanyDescriptionUnit;
using MvDocumentationGuideUnit;
using MvFundamentalDataUnit;
using MvAssignmentEntryUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvPlanningUnit;
using MvRoutineDescriptionUnit;
using MvStartPlanningHeadUnit;
using MvSummaryJudgeMentListUnit;

namespace AuditConversionNorUnit
{
	[TUnitNameAttribute("AuditConversionNorUnit")]
	public partial class TAuditConversionNor : TAuditConversion
	{

		/// <summary>
		/// Finds the tree item that still refers to OldDocName and OldFormMdClass, rewrites it to
		/// describe NewModelClass under FormId, and then passes the form model to
		/// ReplaceFormModelIfClassChanged. When OldFormMdClass is the same object as NewModelClass,
		/// as in the fundamental-data calls, only the document name separates old from new. FormId
		/// tells apart several forms built by one factory.
		/// </summary>
		internal void CnvTreeItemAndFormModel(TAuditFormMd.AuditFormMdFactory NewModelClass, string FormId, string OldDocName, MvModelUnit.ModelNode.ModelClassRef OldFormMdClass)
		{
			// Starts from default(NorFormItemRef), so any field not set below keeps its default
			// value until the lookup fills FormItemMd.
			NorFormItemRef FormItem = default(NorFormItemRef);
			TAuditStorageUnit StorageUnit;
			FormItem.OldFormMdClass = OldFormMdClass;
			FormItem.FormId = FormId;
			FormItem.NewModelClass = NewModelClass;
			StorageUnit = (TAuditStorageUnit)AppStorageUnit;
			// GetTreeModel(true) supplies the tree that is searched. The result is null when no
			// item matches; the final replacement call still runs in that case.
			FormItem.FormItemMd = TMvFormItemMd.FindFormItemMd_Cnv(TMvFormItemMd.FormItemHandle.Instance, FormItem.NewModelClass, FormItem.FormId, OldDocName, FormItem.OldFormMdClass, StorageUnit.GetTreeModel(true));
			if (FormItem.FormItemMd != null)
			{
				// The item now records the new model's class name and the form id. ReDocTypeStr is
				// emptied, so the old document type does not stay on it.
				FormItem.FormItemMd.AuditFormMdStr = MvModelUnit.ModelNode.ClassName(FormItem.NewModelClass);
				FormItem.FormItemMd.FormId = FormItem.FormId;
				FormItem.FormItemMd.ReDocTypeStr = "";
			}
			// BuildFormRoutePath is evaluated as an argument before ReplaceFormModelIfClassChanged
			// runs. Both take FormItem by ref, so any field set while building the path is seen by
			// the replacement. The model found at that path is passed on even when no tree item
			// was found above.
			ReplaceFormModelIfClassChanged(ref FormItem, StorageUnit.ModelManager.GetModelWithAddress(BuildFormRoutePath(ref FormItem)));
		}

		/// <summary>
		/// Deletes each child of the group item whose Id equals Id; if the group is not found,
		/// nothing happens. Two specific ids are exceptions: for those, a child is deleted only
		/// when its Caption differs from a fixed text.
		/// </summary>
		internal void RemoveForm(string Id, string Group)
		{
			int I;
			TItemMd ItemMd;
			TItemMd GroupItemMd;
			TAuditStorageUnit StorageUnit = (TAuditStorageUnit)AppStorageUnit;
			GroupItemMd = TItemMd.FindItemMdFromGuid(Group, StorageUnit);
			if (GroupItemMd != null)
			{
				for (I = GroupItemMd.ModelCount() - 1; I >= 0; I--)
				{
					ItemMd = (TItemMd)GroupItemMd.GetModel(I);
					// String.Compare without options is culture-sensitive and case-sensitive. The
					// else branches below belong to the inner id tests, so every branch runs only
					// for a child that already matched Id.
					if (System.String.Compare(ItemMd.Id, Id) == 0)
						if (System.String.Compare(ItemMd.Id, "{FCC36502-C53E-4803-9DBE-66D441892874}") == 0)
						{
							// For this id, a child whose caption equals the given text is kept.
							if (System.String.Compare(ItemMd.Caption, "Vurdering av misligheter og feil") != 0)
								GroupItemMd.DeleteModel(I, true);
						}
						else if (System.String.Compare(ItemMd.Id, "{BB1ADF6A-966D-4D4D-B69D-6BCEFD7F73B4}") == 0)
					{
						if (System.String.Compare(ItemMd.Caption, "Hvitvaskingsforskriften") != 0)
							GroupItemMd.DeleteModel(I, true);
					}
					else
						GroupItemMd.DeleteModel(I, true);
				}
			}
		}

		/// <summary>
		/// Points three tree items at their model classes, with each item found by its old document
		/// name because the old and new class are the same object. Then adds one new item under an
		/// existing item.
		/// </summary>
		internal void Cnv2011_6_TO_2012_1FundamentalDataTree()
		{
			TAuditStorageUnit StorageUnit = (TAuditStorageUnit)AppStorageUnit;
			CnvTreeItemAndFormModel(TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance.HardCodedFormId(), "TMvDocumentationGuideDoc", TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance);
			CnvTreeItemAndFormModel(TMvFundamentalDataModel.FormGroupKey.Instance, TMvFundamentalDataModel.FormGroupKey.Instance.HardCodedFormId(), "TMvFundamentalDataDoc", TMvFundamentalDataModel.FormGroupKey.Instance);
			CnvTreeItemAndFormModel(TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance, TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance.HardCodedFormId(), "TMvAssignmentEntryDoc", TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance);

			TItemMd ItemMd = TItemMd.FindItemMdFromGuid("{A513B4E4-772A-4178-BF3E-31FC484D5EA8}", StorageUnit); //The item may no longer be in tree. If not, nothing will be done
			// The new item is built with its caption and GUID, passed through
			// SetSmallDocumentation, and only then attached.
			if (ItemMd != null)
				ItemMd.AddModel(TBaseCountrySpecific.SetSmallDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new TItemMd("Arkivindeks", "{4D8CC417-29AC-43FD-A005-B2AA25338708}", true, false, false, TVisible.vsAlways), true), true);
		}

		/// <summary>
		/// Reshapes the planning part of the tree in a fixed order. Removals come first, then forms
		/// are repointed. Next the start-planning group is rebuilt under a new item that reuses a
		/// GUID removed by the first call. Finally, further items are inserted at fixed child
		/// positions.
		/// </summary>
		internal void Cnv2011_6_TO_2012_1PlanningDataTree()
		{
			TStrMd StrMd;
			TItemMd ItemMd;
			TItemMd GroupItemMd;
			TItemMd SummaryModel;
			TItemMd SummaryHeadItemMd;
			MvModelUnit.ModelNode TreeModel;
			int I;
			int LastIndex;
			TItemMd SummaryItemMd;
			TMvPlanningModel ClientAcceptanceModel;
			TItemMd StartPlanningItemMd;
			TAuditStorageUnit StorageUnit = (TAuditStorageUnit)AppStorageUnit;

			// Removes the item whose GUID the rebuilt start-planning item reuses further down.
			RemoveForm("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", "{47C89EBB-FB43-4A85-A64D-19DF881451E9}");
			RemoveForm("{8AA3947B-D782-47B2-8579-21BEDE543CB4}", "{D063F93A-20EF-4BBD-BE74-4982F179BDB0}");
			// Runs only while this group exists, and reads the value before the removals that
			// follow.
			GroupItemMd = TItemMd.FindItemMdFromGuid("{D063F93A-20EF-4BBD-BE74-4982F179BDB0}", StorageUnit);
			if (GroupItemMd != null)
			{
				ClientAcceptanceModel = TMvPlanningModel.GetPlanningModel(TMvPlanningModel.PlanningKind.PlanningModelId, StorageUnit, "/root/years[1]/", "starting-documents/EngagementLetterDoc");
				if (ClientAcceptanceModel != null)
				{
					// The cast expects a TStrMd at this address. A missing node leaves
					// FromOldEngagementLetter unchanged, but a node of another type makes the cast
					// throw InvalidCastException.
					StrMd = (TStrMd)ClientAcceptanceModel.GetModelWithAddress("observations-previous-audits-text");
					if (StrMd != null)
						AuditBasicUnit.Units.AuditBasicUnit.FromOldEngagementLetter = StrMd.Value;
				}
			}
			RemoveForm("{84789DB1-E35A-4131-9031-1FD05194A2DC}", "{D063F93A-20EF-4BBD-BE74-4982F179BDB0}");
			RemoveForm("{90913752-3B03-422B-AFA0-1E92513E9BC8}", "{8AA3947B-D782-47B2-8579-21BEDE543CB4}");
			RemoveForm("{6E350200-18FF-4DFB-8841-03B4A6238734}", "{8AA3947B-D782-47B2-8579-21BEDE543CB4}");
			RemoveForm("{4BECAB22-9351-4C06-891A-BB60F45CCC01}", "{8AA3947B-D782-47B2-8579-21BEDE543CB4}");
			RemoveForm("{81C27A73-81CB-4981-8528-6F12D9F5A0F4}", "{8AA3947B-D782-47B2-8579-21BEDE543CB4}");
			RemoveForm("{BC9E1CE3-2FA7-4AEF-AD72-08A6F82551EE}", "{8AA3947B-D782-47B2-8579-21BEDE543CB4}");
			RemoveForm("{36573930-A31D-4C2E-A0A5-E5CB823F0981}", "{8AA3947B-D782-47B2-8579-21BEDE543CB4}");
			RemoveForm("{5A0E9668-AE56-41F3-8070-0574FFE12754}", "{8AA3947B-D782-47B2-8579-21BEDE543CB4}");
			RemoveForm("{017AD900-9158-43D7-9371-B792E206F1ED}", "{8AA3947B-D782-47B2-8579-21BEDE543CB4}");

			RemoveForm("{CF166E5D-02C6-4577-A15F-CF9349809451}", "{F246568A-C8F4-4662-B8A2-058A6333EEBC}");

			RemoveForm("{EFE0AB8C-1B9D-498F-8B50-0584BC05942C}", "{DDE224D1-5B43-4D9C-AAE9-9F90CD856DBF}");
			RemoveForm("{331D0140-0110-432F-9140-B44B06D00EAC}", "{DDE224D1-5B43-4D9C-AAE9-9F90CD856DBF}");
			RemoveForm("{DEDF4724-56EA-4001-A591-A2C7480A0C1B}", "{DDE224D1-5B43-4D9C-AAE9-9F90CD856DBF}");
			RemoveForm("{40BD757D-4BAF-418D-AC65-8F3FBCFE8D67}", "{DDE224D1-5B43-4D9C-AAE9-9F90CD856DBF}");
			RemoveForm("{18A3716E-38E7-4B91-8024-D34B41293386}", "{DDE224D1-5B43-4D9C-AAE9-9F90CD856DBF}");

			RemoveForm("{AC42C829-4379-4A02-A60D-6A3FDFDBD806}", "{F246568A-C8F4-4662-B8A2-058A6333EEBC}");

			RemoveForm("{F041CBAF-0562-4B44-A833-99707A6D053A}", "{47C89EBB-FB43-4A85-A64D-19DF881451E9}");

			// Removes all children of this item and gives it a new caption. With no children the
			// loop body never runs, so the caption is left as it was.
			ItemMd = TItemMd.FindItemMdFromGuid("{69AF2BA9-F6DD-408F-85A4-E263D430262B}", StorageUnit);
			if (ItemMd != null)
			{
				// Runs from the last index down so a removal does not shift the children not yet
				// visited.
				LastIndex = ItemMd.ModelCount() - 1;
				for (I = LastIndex; I >= 0; I--)
				{
					TreeModel = (MvModelUnit.ModelNode)ItemMd.GetModel(I);
					ItemMd.RemoveModel(TreeModel);
					ItemMd.Caption = "Engasjementbrev";
				}
			}
			// Each planning form passes PlanningKind.PlanningModelId as the old class, so the
			// lookup relies on the old document name and FormId to pick the right item.
			CnvTreeItemAndFormModel(TMvRelationLetterModel.RelationLetterKind.Instance, TMvRelationLetterModel.RelationLetterKind.Instance.HardCodedFormId(), "TMvRelationLetterDoc", TMvPlanningModel.PlanningKind.PlanningModelId);
			CnvTreeItemAndFormModel(TMvEventsAndObservationsPlanningModel.EventsObservationsPlanningKind.Instance, TMvEventsAndObservationsPlanningModel.EventsObservationsPlanningKind.Instance.HardCodedFormId(), "TMvEventsAndObservationsPlanningDoc", TMvPlanningModel.PlanningKind.PlanningModelId);
			CnvTreeItemAndFormModel(TMvInstructionsPlanningModel.InstructionsPlanningKind.Instance, TMvInstructionsPlanningModel.InstructionsPlanningKind.Instance.HardCodedFormId(), "TMvInstructionsPlanningDoc", TMvPlanningModel.PlanningKind.PlanningModelId);
			CnvTreeItemAndFormModel(TMvPreparationMeetingModel.FormIdHolder.Instance, TMvPreparationMeetingModel.FormIdHolder.Instance.HardCodedFormId(), "TMvPreparationMeetingDoc", TMvPlanningModel.PlanningKind.PlanningModelId);
			CnvTreeItemAndFormModel(TMvEventsAndObservationsPlanning2Model.EventsObservationsPlanning2Kind.Instance, TMvEventsAndObservationsPlanning2Model.EventsObservationsPlanning2Kind.Instance.HardCodedFormId(), "TMvEventsAndObservationsPlanning2Doc", TMvPlanningModel.PlanningKind.PlanningModelId);
			// The company-description forms share CompanyDescriptionKeys.Instance as their old
			// class. Several of them use one factory and differ only by a literal FormId, for
			// example "business" or "financial-situation".
			CnvTreeItemAndFormModel(TSummaryCompanyDescriptionModel.SummaryCompanyDescriptionKind.Instance, TSummaryCompanyDescriptionModel.SummaryCompanyDescriptionKind.Instance.HardCodedFormId(), "TSummaryCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance);
			CnvTreeItemAndFormModel(TBusinessDescriptionModel.BusinessDescriptionKind.Instance, "business", "TBusinessDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance);
			CnvTreeItemAndFormModel(TOwnerManagementDescriptionModel.OwnerManagementDescriptionKind.Instance, "owner-and-management", "TOwnerManagementDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance);
			CnvTreeItemAndFormModel(TMvKeyRatioModel.KeyRatioKind.Instance, TMvKeyRatioModel.KeyRatioKind.Instance.HardCodedFormId(), "TMvKeyRatioDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance);
			CnvTreeItemAndFormModel(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance, "historical-development", "TPlainCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance);
			CnvTreeItemAndFormModel(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance, "financial-situation", "TPlainCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance);
			CnvTreeItemAndFormModel(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance, "long-term-planning", "TPlainCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance);
			CnvTreeItemAndFormModel(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance, "business-situation", "TPlainCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance);
			CnvTreeItemAndFormModel(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance, "organization", "TPlainCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance);
			CnvTreeItemAndFormModel(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance, "personnel", "TPlainCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance);
			CnvTreeItemAndFormModel(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance, "customers-and-sales", "TPlainCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance);
			CnvTreeItemAndFormModel(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance, "contractor-and-purchasing", "TPlainCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance);
			CnvTreeItemAndFormModel(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance, "production-services", "TPlainCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance);
			CnvTreeItemAndFormModel(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance, "financial-control", "TPlainCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance);
			CnvTreeItemAndFormModel(TBookkeepingPrinciplesCompanyDescriptionModel.BookkeepingPrinciplesKind.Instance, TBookkeepingPrinciplesCompanyDescriptionModel.BookkeepingPrinciplesKind.Instance.HardCodedFormId(), "TBookkeepingPrinciplesCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance);
			CnvTreeItemAndFormModel(TInformationSystemCompanyDescriptionModel.CompanyDescriptionForm.InformationSystemRow, TInformationSystemCompanyDescriptionModel.CompanyDescriptionForm.InformationSystemRow.HardCodedFormId(), "TInformationSystemCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance);
			CnvTreeItemAndFormModel(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance, "other", "TPlainCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance);
			CnvTreeItemAndFormModel(TMvMaterialityNumberModel.MaterialityNumberModelFactory.Instance, TMvMaterialityNumberModel.MaterialityNumberModelFactory.Instance.HardCodedFormId(), "TMvMaterialityNumberDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance);
			CnvTreeItemAndFormModel(TItEnvironmentCompanyDescriptionModel.CompanyDescriptionModelClass.Instance, TItEnvironmentCompanyDescriptionModel.CompanyDescriptionModelClass.Instance.HardCodedFormId(), "TItEnvironmentCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance);
			CnvTreeItemAndFormModel(TInregularityAndErrorsCompanyDescriptionModel.IrregularityAndErrorsKind.Instance, TInregularityAndErrorsCompanyDescriptionModel.IrregularityAndErrorsKind.Instance.HardCodedFormId(), "TInregularityAndErrorsCompanyDescriptionDoc", TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance);
			// The routine descriptions share RoutineByAddress as their old class. There is a head
			// plus nine routines, each keyed by an uppercase FormId.
			CnvTreeItemAndFormModel(TMvRoutineDescriptionHeadModel.RoutineDescriptionHeadKind.Instance, "head", "TMvRoutineDescriptionHeadDoc", TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress);
			CnvTreeItemAndFormModel(TMvRoutineDescription_Model.MvRoutineDescriptionModelFactory.Instance, "PURCHASE", "TMvRoutineDescriptionDoc", TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress);
			CnvTreeItemAndFormModel(TMvRoutineDescription_Model.MvRoutineDescriptionModelFactory.Instance, "SALE", "TMvRoutineDescriptionDoc", TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress);
			CnvTreeItemAndFormModel(TMvRoutineDescription_Model.MvRoutineDescriptionModelFactory.Instance, "SALARY", "TMvRoutineDescriptionDoc", TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress);
			CnvTreeItemAndFormModel(TMvRoutineDescription_Model.MvRoutineDescriptionModelFactory.Instance, "STOCK", "TMvRoutineDescriptionDoc", TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress);
			CnvTreeItemAndFormModel(TMvRoutineDescription_Model.MvRoutineDescriptionModelFactory.Instance, "WORK-IN-PROGRESS", "TMvRoutineDescriptionDoc", TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress);
			CnvTreeItemAndFormModel(TMvRoutineDescription_Model.MvRoutineDescriptionModelFactory.Instance, "PAYMENT", "TMvRoutineDescriptionDoc", TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress);
			CnvTreeItemAndFormModel(TMvRoutineDescription_Model.MvRoutineDescriptionModelFactory.Instance, "OTHER", "TMvRoutineDescriptionDoc", TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress);
			CnvTreeItemAndFormModel(TMvRoutineDescription_Model.MvRoutineDescriptionModelFactory.Instance, "ACCOUNTING", "TMvRoutineDescriptionDoc", TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress);
			CnvTreeItemAndFormModel(TMvRoutineDescription_Model.MvRoutineDescriptionModelFactory.Instance, "IT-PROCESS", "TMvRoutineDescriptionDoc", TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress);
			CnvTreeItemAndFormModel(TMvSummaryPlanningModel.SummaryPlanningKind.Instance, TMvSummaryPlanningModel.SummaryPlanningKind.Instance.HardCodedFormId(), "TMvSummaryPlanningDoc", TMvPlanningModel.PlanningKind.PlanningModelId);
			CnvTreeItemAndFormModel(TMvBudgetPlanningModel.BudgetPlanningKind.Instance, TMvBudgetPlanningModel.BudgetPlanningKind.Instance.HardCodedFormId(), "TMvBudgetPlanningDoc", TMvPlanningModel.PlanningKind.PlanningModelId);
			CnvTreeItemAndFormModel(TMvEvalOfMaterialityAndRiskPlanningModel.EvalMaterialityAndRiskPlanningKind.Instance, TMvEvalOfMaterialityAndRiskPlanningModel.EvalMaterialityAndRiskPlanningKind.Instance.HardCodedFormId(), "TMvEvalOfMaterialityAndRiskPlanningDoc", TMvPlanningModel.PlanningKind.PlanningModelId);
			//Start planning renamed, remove the old and insert new model in new "Starting documents" group
			ItemMd = TItemMd.FindItemMdFromGuid("{D063F93A-20EF-4BBD-BE74-4982F179BDB0}", StorageUnit);
			// The new item reuses the GUID removed at the start of this method. It is built
			// detached and is inserted into the tree only after the old group is gone.
			SummaryItemMd = TBaseCountrySpecific.SetSmallDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new TMvFormItemMd(MvModelUnit.ModelNode.ClassName(TMvStartPlanningHeadModel.StartPlanningHeadKind.Instance), "head", "Innledende handlinger", 1500, "{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", true, false, TItemType.itActiveForms, true, TVisible.vsAlways), true);
			if (ItemMd != null)
			{
				LastIndex = ItemMd.ModelCount() - 1;
				// Each child of the old group is added to the new item as the node returned by
				// DuplicateByStreaming, not the original. This loop runs before RemoveForm deletes
				// the old group.
				for (I = 0; I <= LastIndex; I++)
				{
					TreeModel = (MvModelUnit.ModelNode)ItemMd.GetModel(I);
					SummaryItemMd.AddModel(MvModelUnit.TModelManager.DuplicateByStreaming((object)StorageUnit.ModelManager as MvModelUnit.TModelManager.DuplicatedModel, TreeModel, ""), true);
				}
			}
			// Deletes the old group together with its original children, while the new item holds
			// the duplicates.
			RemoveForm("{D063F93A-20EF-4BBD-BE74-4982F179BDB0}", "{47C89EBB-FB43-4A85-A64D-19DF881451E9}");
			StartPlanningItemMd = TItemMd.FindItemMdFromGuid("{47C89EBB-FB43-4A85-A64D-19DF881451E9}", StorageUnit);

			// Index 0 puts the new item first in its parent. StartPlanningItemMd is used without a
			// null check, so this group has to be found here.
			StartPlanningItemMd.InsertModel(0, SummaryItemMd, true);
			// Add Summative vurdering av uavhengighet
			SummaryHeadItemMd = TItemMd.FindItemMdFromGuid("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", StorageUnit);
			SummaryModel = TBaseCountrySpecific.SetSmallDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new TMvFormItemMd(MvModelUnit.ModelNode.ClassName(TMvSummaryJudgementListModel.SummaryJudgementListKind.Instance), "summary-judgement", "Uavhengighetssvurdering", 990, "{A4C6D2E6-E26F-443B-A22B-F9BB801AF840}", true, false, TItemType.itActiveForms, true, TVisible.vsAlways), true);
			SummaryHeadItemMd.InsertModel(0, SummaryModel, true);
			// Add Oppdragsvurdering
			SummaryHeadItemMd = TItemMd.FindItemMdFromGuid("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", StorageUnit);
			SummaryModel = TBaseCountrySpecific.SetSmallDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new TMvFormItemMd(MvModelUnit.ModelNode.ClassName(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance), "data-evaluation", "Oppdragsvurdering", 984, "{B676FE9A-B6BA-405B-AE30-208532140E1E}", true, false, TItemType.itActiveForms, true, TVisible.vsAlways), true);
			// Index 1 places the checklist item directly after the summary-judgement item inserted
			// at index 0.
			SummaryHeadItemMd.InsertModel(1, SummaryModel, true);

			ItemMd = TItemMd.FindItemMdFromGuid("{505E8DFB-F993-4C72-A7A5-325DCA143C3D}", StorageUnit);
			// Inserted at the fixed child position 7 as a plain form, not an active form, and
			// without the SetSmallDocumentation wrapper the other new items get.
			ItemMd.InsertModel(7, new TMvFormItemMd(MvModelUnit.ModelNode.ClassName(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance), "insurance", "Forsikringsforhold", 1462, "{5E07BE01-426E-4C2C-8C72-B5F29E7FA7D2}", false, false, TItemType.itForm, true, TVisible.vsAlways), true);
			SummaryHeadItemMd = TItemMd.FindItemMdFromGuid("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", StorageUnit);
			// Child 1 of this item is the checklist item inserted above, and its caption is set
			// again here.
			ItemMd = (TItemMd)SummaryHeadItemMd.GetModel(1);
			ItemMd.Caption = "Oppdragsvurdering";
		}

	}
}
