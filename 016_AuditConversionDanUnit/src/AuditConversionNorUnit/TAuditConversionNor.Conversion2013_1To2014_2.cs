/*
 * Converts the model tree of an opened audit file to newer formats, as methods of
 * TAuditConversionNor that all work on the shared AppStorageUnit cast to TAuditStorageUnit. Each
 * method finds tree items by GUID strings, stage names or form classes, then adds, replaces,
 * retypes or edits models in place, so the stored tree itself is changed.
 * CnvWIN32_2013_1_TO_NET_2014_1 rebuilds command items and stage items and sets documentation
 * levels and signability. CnvNET_2014_1_TO_NET_2014_2 adds checklist columns, forms and summary
 * fields, and turns string flags into booleans. Several steps first check whether a node is
 * missing or has the wrong type, so those parts stay unchanged on data that already has the new
 * shape.
 */
using MvModelUnit;
using BaseAppStorageUnit;
using LogNetUnit;
using MvNavigationTreeUnit;
using MvAuditStepModelsUnit;
using CyveviaAddressInterfaceUnit;
using CountrySpecificBaseUnit;
using AuditStorageUnit;
using BasicFunctionsUnit;
using NavigationViewTypesUnit;
using AuditConversionUnit;
using MvCompanyDescriptionUnit;
using GenericCheckListDocumentUnit;
using MvPlanningUnit;
using MvRoutineDescriptionUnit;
using MvSummaryReviewUnit;
using MvStartPlanningHeadUnit;

namespace AuditConversionNorUnit
{
	public partial class TAuditConversionNor : TAuditConversion
	{
		/// <summary>
		/// Upgrades the tree in a fixed sequence of independent edits: documentation levels on the
		/// account balance item, "add-to-pm" columns in two company-description checklists, four
		/// new checklist forms, an exchange of two summary-planning values, retyping of one flag in
		/// eight routine descriptions, new summary-review fields, and a conditional work-page
		/// update. Most edits are guarded by null or type checks, so a missing part of the tree
		/// skips only that edit.
		/// </summary>
		internal void CnvNET_2014_1_TO_NET_2014_2()
		{
			TMvRoutineDescriptionModel RoutineDescriptionModel;
			TAuditStorageUnit AuditStorage = (TAuditStorageUnit) (AppStorageUnit);
			TItemMd AccountObject = TItemMd.FindItemMdFromGuid("{A513B4E4-772A-4178-BF3E-31FC484D5EA8}", (TBaseAppStorageUnit) AuditStorage);
			// The GUID searched for here is the same string that CnvWIN32_2013_1_TO_NET_2014_1
			// gives the new account-balance command item. The search runs beneath the item found
			// on the line above.
			TItemMd AccBalItemMd = TItemMd.FindItemMdFromGuid("{0BE86A1B-AD4C-484B-8367-87D37CB92DD9}", AccountObject);
			if (AccBalItemMd != null)
			{
				// Combines all seven amount-of-documentation flags listed here, so the item is set
				// for each of those levels at once. Any earlier value is overwritten rather than
				// merged.
				AccBalItemMd.AmountOfDocumentation = 
					TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited 
					| TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min 
					| TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full 
					| TAmountOfDocumentationSet.amFull_Acc;
			}
			TMvFormItemMd CompanyDescriptionItemMd;
			CompanyDescriptionItemMd = (((TAuditStorageUnit) (AppStorageUnit))).AuditManager.FindTreeItemMd(
				TItEnvironmentCompanyDescriptionModel.CompanyDescriptionModelClass.Instance, 
				TItEnvironmentCompanyDescriptionModel.CompanyDescriptionModelClass.Instance.HardCodedFormId());
			// The company description is reached through its form item, which is looked up by
			// model class and hard-coded form id. If either the item or its model is absent, both
			// checklist edits are skipped.
			if (CompanyDescriptionItemMd != null)
			{
				TMvCompanyDescriptionModel CompanyDescriptionModel;
				CompanyDescriptionModel = TMvCompanyDescriptionModel.GetCompanyDescriptionModel(CompanyDescriptionItemMd);
				if (CompanyDescriptionModel != null)
				{
					ModelNode EvalCheckDocModel = CompanyDescriptionModel.GetModelWithAddress("evaluation-checklist");
					ModelNode EvalModel = EvalCheckDocModel.GetModelWithAddress("checklist");
					ModelNode EvalColumnModel = EvalModel.GetModelWithAddress("add-to-pm");
					// The column is added only when "add-to-pm" is absent, so a checklist that
					// already has it is not given a second column.
					if (EvalColumnModel == null)
					{
						// The column is created with a boolean template field, and the field's
						// value is false. The cells are added one by one below, because the new
						// column starts without rows matching the existing ones.
						EvalModel.AddModel((TMd) (new TColMd("add-to-pm", (TFldMd) (new TBoolMd("", false, true)))), true);
						EvalColumnModel = EvalModel.GetModelWithAddress("add-to-pm");
						// The row count is read from the first column, so the new column gets one
						// cell per row. For example, a first column with 5 cells gives lastIndex 4
						// and 5 cells.
						int lastIndex = (EvalModel.GetModel(0).ModelCount() - 1);
						int i = 0;
						// When the first column has no cells, lastIndex is -1, so this check skips
						// the do-while entirely. The loop always runs at least once, so it needs
						// this guard to avoid adding a cell to an empty checklist.
						if (lastIndex >= i)
						{
							do
							{
								EvalColumnModel.AddModel((TMd) (new TBoolMd("", false, true)), true);
								i = i + 1;
							} while (i != (lastIndex + 1));
						}
					}
					ModelNode ObsCheckDocModel = CompanyDescriptionModel.GetModelWithAddress("observation-checklist");
					ModelNode ObsModel = ObsCheckDocModel.GetModelWithAddress("checklist");
					ModelNode ObsColumnModel = ObsModel.GetModelWithAddress("add-to-pm");
					// Unlike the evaluation checklist, the row count here is fixed and not read
					// from an existing column.
					if (ObsColumnModel == null)
					{
						ObsModel.AddModel((TMd) (new TColMd("add-to-pm", (TFldMd) (new TBoolMd("", false, true)))), true);
						ObsColumnModel = ObsModel.GetModelWithAddress("add-to-pm");
						int i = 0;
						// The do-while runs for i = 0 through 18, so it adds exactly 19 false
						// cells. If the checklist does not have 19 rows, the new column will not
						// match it.
						do
						{
							ObsColumnModel.AddModel((TMd) (new TBoolMd("", false, true)), true);
							i = i + 1;
						} while (i != 19);
					}
				}
			}
			// The accounting item is found anywhere in storage by GUID. Four generic-checklist
			// form items are then appended to it, each passed through SetSmallDocumentation first.
			// These additions have no existence check, so each call adds the forms again.
			TItemMd AccountingItemMd;
			AccountingItemMd = TItemMd.FindItemMdFromGuid("{9EE18505-25D9-4A46-97FF-C3BEDAFB84DA}", 
				(TBaseAppStorageUnit) AuditStorage);
			// Each form item gets the generic checklist model class, an address id, a caption, a
			// GUID string, form item type and vsAlways visibility. Only the id, caption and GUID
			// differ among the four calls.
			AccountingItemMd.AddModel((TMd) 
				((TBaseCountrySpecific.SetSmallDocumentation
				(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, 
				new TMvFormItemMd(TMd.ClassName((TMd.ModelClassRef) TGenericCheckListModel.ModelClassRef.Instance), 
				"founding-of-corporation", "Stiftelse av aksjeselskap", 0, 
				"{DBA34E81-7A03-48D9-A7ED-A6DABC2E16F8}", false, false, 
				TItemType.itForm, true, TVisible.vsAlways), true))), true);
			AccountingItemMd.AddModel((TMd) 
				((TBaseCountrySpecific.SetSmallDocumentation
				(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, 
				new TMvFormItemMd(TMd.ClassName((TMd.ModelClassRef) TGenericCheckListModel.ModelClassRef.Instance), 
				"changes-capital", "Kapitalendringer", 0, 
				"{E831954C-F6D7-4EA1-B1B8-AB11DD8E5569}", false, false, 
				TItemType.itForm, true, TVisible.vsAlways), true))), true);
			AccountingItemMd.AddModel((TMd) 
				((TBaseCountrySpecific.SetSmallDocumentation
				(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, 
				new TMvFormItemMd(TMd.ClassName((TMd.ModelClassRef) TGenericCheckListModel.ModelClassRef.Instance), 
				"transactions", "Transaksjoner mellom selskapet og aksjeeiere", 0, 
				"{81A8E968-957D-4368-B346-D4514FCE79E7}", false, false, 
				TItemType.itForm, true, TVisible.vsAlways), true))), true);
			AccountingItemMd.AddModel((TMd) 
				((TBaseCountrySpecific.SetSmallDocumentation
				(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, 
				new TMvFormItemMd(TMd.ClassName((TMd.ModelClassRef) TGenericCheckListModel.ModelClassRef.Instance), 
				"own-checklist", "Annen egentilpasset sjekkliste", 0, 
				"{764FCC4E-4C50-4783-A2EB-A9A63D9072A4}", false, false, 
				TItemType.itForm, true, TVisible.vsAlways), true))), true);
			TMd PlanningModel, DestinationModel;
			// Both lookups use the same planning kind, storage, path and "Summary" name. The
			// "evaluation" field is read through DestinationModel and "selection" through
			// PlanningModel.
			PlanningModel = TMvPlanningModel.GetPlanningModel((TMvPlanningModel.PlanningKind) TMvSummaryPlanningModel.SummaryPlanningKind.Instance, 
				(TBaseAppStorageUnit) AuditStorage, "/root/years[1]/", "Summary");
			DestinationModel = TMvPlanningModel.GetPlanningModel((TMvPlanningModel.PlanningKind) TMvSummaryPlanningModel.SummaryPlanningKind.Instance, 
				(TBaseAppStorageUnit) AuditStorage, "/root/years[1]/", "Summary");
			// Exchanges the text of "evaluation" and "selection". ValueStr keeps the old
			// "selection" text so it can be written into "evaluation" after "selection" is
			// overwritten. For example, "A"/"B" becomes "B"/"A". If "evaluation" is missing,
			// nothing changes.
			if (DestinationModel != null)
			{
				TStrMd SourceFieldMd, DestFieldMd;
				SourceFieldMd = (TStrMd) DestinationModel.GetModelWithAddress("evaluation");
				DestFieldMd = (TStrMd) PlanningModel.GetModelWithAddress("selection");
				string ValueStr;
				ValueStr = DestFieldMd.Value;
				if (SourceFieldMd != null)
				{
					DestFieldMd.Value = SourceFieldMd.Value;
					SourceFieldMd.Value = ValueStr;
				}
			}
			// The same retyping is repeated for the routine descriptions PURCHASE, SALE, SALARY,
			// STOCK, PAYMENT, OTHER, ACCOUNTING and IT-PROCESS, each read from "/root/years[1]/".
			// A routine that is not found is skipped.
			RoutineDescriptionModel = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(
				TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, 
				(TBaseAppStorageUnit) AuditStorage, "/root/years[1]/", "PURCHASE");
			if (RoutineDescriptionModel != null)
			{
				ModelNode AddressedModel = RoutineDescriptionModel.FindModel("wcgw-use-action-list", false);
				CyveviaAddressInterfaceUnit.TAddressType TypeAddress;
				TypeAddress = AddressedModel.GetAddressType();
				// Retypes "wcgw-use-action-list" from a string node to a boolean node. Nodes that
				// are already boolean are left alone, so repeating the conversion does nothing.
				if (!(TypeAddress == CyveviaAddressInterfaceUnit.TAddressType.atBoolean))
				{
					string Val = ((TStrMd) (AddressedModel)).Value;
					bool NewVal;
					// CompareOrdinal is exact and case-sensitive. "true" becomes true, while
					// "True", "1" or an empty string all become false.
					if (string.CompareOrdinal(Val, "true") == 0)
					{
						NewVal = true;
					}
					else
					{
						NewVal = false;
					}
					// The old string node is removed before the boolean with the same address is
					// added, so the routine never holds two nodes named "wcgw-use-action-list".
					RoutineDescriptionModel.RemoveModel(AddressedModel);
					RoutineDescriptionModel.AddModel((TMd) 
						(new TBoolMd("wcgw-use-action-list", NewVal, true)), true);
				}
			}
			RoutineDescriptionModel = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(
				TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, 
				(TBaseAppStorageUnit) AuditStorage, "/root/years[1]/", "SALE");
			if (RoutineDescriptionModel != null)
			{
				ModelNode AddressedModel = RoutineDescriptionModel.FindModel("wcgw-use-action-list", false);
				CyveviaAddressInterfaceUnit.TAddressType TypeAddress;
				TypeAddress = AddressedModel.GetAddressType();
				// Same retyping as for PURCHASE, applied to the SALE routine description.
				if (!(TypeAddress == CyveviaAddressInterfaceUnit.TAddressType.atBoolean))
				{
					string Val = ((TStrMd) (AddressedModel)).Value;
					bool NewVal;
					if (string.CompareOrdinal(Val, "true") == 0)
					{
						NewVal = true;
					}
					else
					{
						NewVal = false;
					}
					RoutineDescriptionModel.RemoveModel(AddressedModel);
					RoutineDescriptionModel.AddModel((TMd) 
						(new TBoolMd("wcgw-use-action-list", NewVal, true)), true);
				}
			}
			RoutineDescriptionModel = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(
				TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, 
				(TBaseAppStorageUnit) AuditStorage, "/root/years[1]/", "SALARY");
			if (RoutineDescriptionModel != null)
			{
				ModelNode AddressedModel = RoutineDescriptionModel.FindModel("wcgw-use-action-list", false);
				CyveviaAddressInterfaceUnit.TAddressType TypeAddress;
				TypeAddress = AddressedModel.GetAddressType();
				// Same retyping, applied to the SALARY routine description.
				if (!(TypeAddress == CyveviaAddressInterfaceUnit.TAddressType.atBoolean))
				{
					string Val = ((TStrMd) (AddressedModel)).Value;
					bool NewVal;
					if (string.CompareOrdinal(Val, "true") == 0)
					{
						NewVal = true;
					}
					else
					{
						NewVal = false;
					}
					RoutineDescriptionModel.RemoveModel(AddressedModel);
					RoutineDescriptionModel.AddModel((TMd) 
						(new TBoolMd("wcgw-use-action-list", NewVal, true)), true);
				}
			}
			RoutineDescriptionModel = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(
				TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, 
				(TBaseAppStorageUnit) AuditStorage, "/root/years[1]/", "STOCK");
			if (RoutineDescriptionModel != null)
			{
				ModelNode AddressedModel = RoutineDescriptionModel.FindModel("wcgw-use-action-list", false);
				CyveviaAddressInterfaceUnit.TAddressType TypeAddress;
				TypeAddress = AddressedModel.GetAddressType();
				// Same retyping, applied to the STOCK routine description.
				if (!(TypeAddress == CyveviaAddressInterfaceUnit.TAddressType.atBoolean))
				{
					string Val = ((TStrMd) (AddressedModel)).Value;
					bool NewVal;
					if (string.CompareOrdinal(Val, "true") == 0)
					{
						NewVal = true;
					}
					else
					{
						NewVal = false;
					}
					RoutineDescriptionModel.RemoveModel(AddressedModel);
					RoutineDescriptionModel.AddModel((TMd) 
						(new TBoolMd("wcgw-use-action-list", NewVal, true)), true);
				}
			}
			RoutineDescriptionModel = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(
				TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, 
				(TBaseAppStorageUnit) AuditStorage, "/root/years[1]/", "PAYMENT");
			if (RoutineDescriptionModel != null)
			{
				ModelNode AddressedModel = RoutineDescriptionModel.FindModel("wcgw-use-action-list", false);
				CyveviaAddressInterfaceUnit.TAddressType TypeAddress;
				TypeAddress = AddressedModel.GetAddressType();
				// Same retyping, applied to the PAYMENT routine description.
				if (!(TypeAddress == CyveviaAddressInterfaceUnit.TAddressType.atBoolean))
				{
					string Val = ((TStrMd) (AddressedModel)).Value;
					bool NewVal;
					if (string.CompareOrdinal(Val, "true") == 0)
					{
						NewVal = true;
					}
					else
					{
						NewVal = false;
					}
					RoutineDescriptionModel.RemoveModel(AddressedModel);
					RoutineDescriptionModel.AddModel((TMd) 
						(new TBoolMd("wcgw-use-action-list", NewVal, true)), true);
				}
			}
			RoutineDescriptionModel = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(
				TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, 
				(TBaseAppStorageUnit) AuditStorage, "/root/years[1]/", "OTHER");
			if (RoutineDescriptionModel != null)
			{
				ModelNode AddressedModel = RoutineDescriptionModel.FindModel("wcgw-use-action-list", false);
				CyveviaAddressInterfaceUnit.TAddressType TypeAddress;
				TypeAddress = AddressedModel.GetAddressType();
				// Same retyping, applied to the OTHER routine description.
				if (!(TypeAddress == CyveviaAddressInterfaceUnit.TAddressType.atBoolean))
				{
					string Val = ((TStrMd) (AddressedModel)).Value;
					bool NewVal;
					if (string.CompareOrdinal(Val, "true") == 0)
					{
						NewVal = true;
					}
					else
					{
						NewVal = false;
					}
					RoutineDescriptionModel.RemoveModel(AddressedModel);
					RoutineDescriptionModel.AddModel((TMd) 
						(new TBoolMd("wcgw-use-action-list", NewVal, true)), true);
				}
			}
			RoutineDescriptionModel = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(
				TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, 
				(TBaseAppStorageUnit) AuditStorage, "/root/years[1]/", "ACCOUNTING");
			if (RoutineDescriptionModel != null)
			{
				ModelNode AddressedModel = RoutineDescriptionModel.FindModel("wcgw-use-action-list", false);
				CyveviaAddressInterfaceUnit.TAddressType TypeAddress;
				TypeAddress = AddressedModel.GetAddressType();
				// Same retyping, applied to the ACCOUNTING routine description.
				if (!(TypeAddress == CyveviaAddressInterfaceUnit.TAddressType.atBoolean))
				{
					string Val = ((TStrMd) (AddressedModel)).Value;
					bool NewVal;
					if (string.CompareOrdinal(Val, "true") == 0)
					{
						NewVal = true;
					}
					else
					{
						NewVal = false;
					}
					RoutineDescriptionModel.RemoveModel(AddressedModel);
					RoutineDescriptionModel.AddModel((TMd) 
						(new TBoolMd("wcgw-use-action-list", NewVal, true)), true);
				}
			}
			RoutineDescriptionModel = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(
				TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, 
				(TBaseAppStorageUnit) AuditStorage, "/root/years[1]/", "IT-PROCESS");
			if (RoutineDescriptionModel != null)
			{
				ModelNode AddressedModel = RoutineDescriptionModel.FindModel("wcgw-use-action-list", false);
				CyveviaAddressInterfaceUnit.TAddressType TypeAddress;
				TypeAddress = AddressedModel.GetAddressType();
				// Same retyping, applied to the IT-PROCESS routine description.
				if (!(TypeAddress == CyveviaAddressInterfaceUnit.TAddressType.atBoolean))
				{
					string Val = ((TStrMd) (AddressedModel)).Value;
					bool NewVal;
					if (string.CompareOrdinal(Val, "true") == 0)
					{
						NewVal = true;
					}
					else
					{
						NewVal = false;
					}
					RoutineDescriptionModel.RemoveModel(AddressedModel);
					RoutineDescriptionModel.AddModel((TMd) 
						(new TBoolMd("wcgw-use-action-list", NewVal, true)), true);
				}
			}
			TItemMd ConclusionsModel;
			// The conclusion stage is found by its stage text. The item with the given GUID is
			// then searched for beneath it, and that result is searched again for the same GUID.
			// The final item is reused in the CompanyDescriptionItemMd variable, although it holds
			// a summary-review form.
			ConclusionsModel = TItemMd.FindProgramOrStageItemFromText(
				(((TAuditStorageUnit) (AppStorageUnit))).AuditManager.GetTreeModel(
				true), TNavigationViewTypesConverter.ConvertToStr(NavigationViewTypesUnit.TActiveStage.asConclusion));
			ConclusionsModel = 
				TItemMd.FindItemMdFromGuid("{8459637E-BFC1-44C1-9B9B-563BDFDA7B59}", ConclusionsModel);
			CompanyDescriptionItemMd = (TMvFormItemMd) 
				(TItemMd.FindItemMdFromGuid("{8459637E-BFC1-44C1-9B9B-563BDFDA7B59}", ConclusionsModel));
			if (CompanyDescriptionItemMd != null)
			{
				TMvSummaryReviewModel CompanyDescriptionModel;
				CompanyDescriptionModel = TMvSummaryReviewModel.GetSummaryModel(TMvSummaryReviewModel.ReviewLookup.Instance, 
					CompanyDescriptionItemMd);
				if (CompanyDescriptionModel != null)
				{
					ModelNode EvalModel = CompanyDescriptionModel.GetModelWithAddress("summation-memo");
					// "summation-memo" serves as the marker: if it is absent, all sixteen fields
					// are added together, with empty strings and false booleans. If it already
					// exists, none are added, even if some of the others are missing.
					if (EvalModel == null)
					{
						CompanyDescriptionModel.AddModel((TMd) (new TStrMd("summation-memo", "")), 
							true);
						CompanyDescriptionModel.AddModel((TMd) 
							(new TBoolMd("add-to-pm-summary", false, true)), true);
						CompanyDescriptionModel.AddModel((TMd) 
							(new TBoolMd("add-to-letter-summary", false, true)), 
							true);
						CompanyDescriptionModel.AddModel((TMd) 
							(new TStrMd("summation-last-year", "")), true);
						CompanyDescriptionModel.AddModel((TMd) (new TStrMd("affirmation-memo", "")), 
							true);
						CompanyDescriptionModel.AddModel((TMd) 
							(new TStrMd("conclusionofrisk-memo", "")), true);
						CompanyDescriptionModel.AddModel((TMd) (new TStrMd("minutes-memo", "")), 
							true);
						CompanyDescriptionModel.AddModel((TMd) 
							(new TStrMd("minutes-last-year", "")), true);
						CompanyDescriptionModel.AddModel((TMd) (new TStrMd("update-memo", "")), 
							true);
						CompanyDescriptionModel.AddModel((TMd) 
							(new TStrMd("update-last-year", "")), true);
						CompanyDescriptionModel.AddModel((TMd) (new TStrMd("summary-memo", "")), 
							true);
						CompanyDescriptionModel.AddModel((TMd) 
							(new TStrMd("conclusion-memo", "")), true);
						CompanyDescriptionModel.AddModel((TMd) 
							(new TStrMd("conclusion-last-year", "")), true);
						CompanyDescriptionModel.AddModel((TMd) 
							(new TStrMd("conclusion-caption", "")), true);
						CompanyDescriptionModel.AddModel((TMd) 
							(new TStrMd("meeting-notes", "")), true);
						CompanyDescriptionModel.AddModel((TMd) 
							(new TStrMd("changes-memo", "")), true);
					}
				}
			}
			ModelNode AccountingModel;
			// Reads the audit post list with the argument 1. Work pages are updated only when that
			// list's first post has the id "10" exactly.
			AccountingModel = TAuditStepHandler.FindAuditPostList(AuditStorage, 1);
			if (AccountingModel != null)
			{
				if (string.CompareOrdinal(((TPostMd) (AccountingModel.GetModel
					(0))).Id, "10") == 0)
				{
					TBasicFunction.UpdateWorkPages(false, true);
				}
			}
		}
		
		/// <summary>
		/// Upgrades the tree in this order: it sets documentation levels on the whole tree,
		/// replaces two account items with command items, sets a guide text number, removes report
		/// nodes, swaps stage items, fills empty documentation levels on work pages and clears the
		/// signable setting on eleven items. It logs a start message first, so the log shows where
		/// the conversion began.
		/// </summary>
		internal void CnvWIN32_2013_1_TO_NET_2014_1()
		{
			TAuditStorageUnit AuditStorage = (TAuditStorageUnit) (AppStorageUnit);
			TLog.Msg(TLog.LogFactory.Audit, "{6B6429B9-02EC-4664-9A5D-C190FED07635}", 
				TLogLevel.llNormal, TLogType.ltInfo, "CnvWIN32_2013_1_TO_NET_2014_1 START");
			// Applies all seven documentation flags across the whole tree returned by
			// GetTreeModel(false), before individual items are replaced below.
			TBaseCountrySpecific.SetAmountOfDocumentation(
				TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, 
				AuditStorage.GetTreeModel(false), 
				TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited 
				| TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min 
				| TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full 
				| TAmountOfDocumentationSet.amFull_Acc);
			TItemMd AccountObject, PostAccObject;
			AccountObject = TItemMd.FindItemMdFromGuid("{9670A748-99F2-4020-98D3-1C708B217446}", 
				(TBaseAppStorageUnit) AuditStorage);
			TItemMd CopyOfAccountObject;
			// Replaces the found account item with a command item that opens the account balance
			// view, is set for all seven documentation levels and carries the GUID string that
			// CnvNET_2014_1_TO_NET_2014_2 later looks up.
			if (AccountObject != null)
			{
				CopyOfAccountObject = TBaseCountrySpecific.SetAmountOfDocumentation
					(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, 
					new TCommandItemMd("ShowAccountBalanceView", "Saldobalanse", 
					TItemType.itForm, "{0BE86A1B-AD4C-484B-8367-87D37CB92DD9}", false, false, false), 
					TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited 
					| TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min 
					| TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full 
					| TAmountOfDocumentationSet.amFull_Acc);
				// SwapExtenderList is called while the old item is still in the tree, before it is
				// deleted.
				AccountObject.SwapExtenderList((TItemMd) (CopyOfAccountObject));
				PostAccObject = (TItemMd) (AccountObject.Owner);
				int ModelIndex;
				// The old item's index within its owner is taken before deletion. The new item is
				// then inserted at that same index, so it takes the old item's place among its
				// siblings.
				ModelIndex = PostAccObject.FindIndex(AccountObject.Id);
				PostAccObject.DeleteModel(ModelIndex, true);
				PostAccObject.InsertModel(ModelIndex, (TMd) (CopyOfAccountObject), true);
			}
			AccountObject = TItemMd.FindItemMdFromGuid("{85DBA5E1-1BE3-44C4-9C74-0EC6F951ACA1}", 
				(TBaseAppStorageUnit) AuditStorage);
			// Same replacement for the row-manager item. Here the command item is created with the
			// same GUID string that was used to find the item it replaces.
			if (AccountObject != null)
			{
				CopyOfAccountObject = TBaseCountrySpecific.SetAmountOfDocumentation
					(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, 
					new TCommandItemMd("ShowAccountRowManagerView", "Linjeinndeling(mapping)", 
					TItemType.itForm, "{85DBA5E1-1BE3-44C4-9C74-0EC6F951ACA1}", false, false, true), 
					TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited 
					| TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min 
					| TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full 
					| TAmountOfDocumentationSet.amFull_Acc);
				AccountObject.SwapExtenderList((TItemMd) (CopyOfAccountObject));
				PostAccObject = (TItemMd) (AccountObject.Owner);
				int ModelIndex;
				ModelIndex = PostAccObject.FindIndex(AccountObject.Id);
				PostAccObject.DeleteModel(ModelIndex, true);
				PostAccObject.InsertModel(ModelIndex, (TMd) (CopyOfAccountObject), true);
			}
			TItemMd EvaluatingItemMd;
			// The accounting and VAT items are found by GUID under the examination stage, through
			// direct FindModel calls that are not null-checked.
			EvaluatingItemMd = TItemMd.FindProgramOrStageItemFromText((((TAuditStorageUnit) 
				(AppStorageUnit))).AuditManager.GetTreeModel(true), TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asExamening));
			TItemMd AccountingItemMd, VatItemMd;
			AccountingItemMd = (TItemMd) (EvaluatingItemMd.FindModel(
				"{9EE18505-25D9-4A46-97FF-C3BEDAFB84DA}", false));
			VatItemMd = (TItemMd) (AccountingItemMd.FindModel(
				"{7C79DB26-3639-4379-960C-B079E13F0D17}", false));
			TMvFormItemMd StartPlanningHeadItemMd;
			// Finds the start-planning head form item by model class name across the tree and, if
			// present, sets its guide text number.
			StartPlanningHeadItemMd = TMvFormItemMd.FindFormItemMd(TMvFormItemMd.FormItemHandle.Instance, 
				TMd.ClassName((TMd.ModelClassRef) TMvStartPlanningHeadModel.StartPlanningHeadKind.Instance), 
				AuditStorage.GetTreeModel(true));
			if (StartPlanningHeadItemMd != null)
			{
				StartPlanningHeadItemMd.GuideTextNumber = 1463;
			}
			// Removes the report nodes whose ids match any of the combined TReportIds flags from
			// the whole tree.
			TReportToWp.RemoveNodesWithIds(AuditStorage.GetTreeModel(false), 
				TReportIds.riOverallAuditStrategy | TReportIds.riOverallAuditPlan 
				| TReportIds.riTotalAuditPlan | TReportIds.riNone);
			TItemMd TreeItemMd;
			TreeItemMd = ((TAuditStorageUnit) (AppStorageUnit))
				.GetTreeModel(true);
			TItemMd FundementalItemMd, ExecuteScanningItemMd, PlanningItemMd, 
				ImplementItemMd, ConclusionItemMd, CompletetItemMd, ReportingItemMd;
			// Each of the seven stage or form items is found by stage text or GUID and passed to
			// SwapItemMdIfMvFormItem together with the tree root. The helper's name implies that
			// only form items are swapped.
			FundementalItemMd = TItemMd.FindProgramOrStageItemFromText(AuditStorage.GetTreeModel(
				true), TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asFundamentalData));
			SwapItemMdIfMvFormItem(this, TreeItemMd, FundementalItemMd, true);
			ExecuteScanningItemMd = TItemMd.FindItemMdFromGuid(
				"{4D8CC417-29AC-43FD-A005-B2AA25338708}", TreeItemMd);
			SwapItemMdIfMvFormItem(this, TreeItemMd, ExecuteScanningItemMd, true);
			PlanningItemMd = TItemMd.FindProgramOrStageItemFromText(AuditStorage.GetTreeModel(
				true), "planning");
			SwapItemMdIfMvFormItem(this, TreeItemMd, PlanningItemMd, true);
			ImplementItemMd = TItemMd.FindProgramOrStageItemFromText(AuditStorage.GetTreeModel(
				true), "examening");
			SwapItemMdIfMvFormItem(this, TreeItemMd, ImplementItemMd, true);
			ConclusionItemMd = TItemMd.FindProgramOrStageItemFromText(AuditStorage.GetTreeModel(
				true), "conclusion");
			SwapItemMdIfMvFormItem(this, TreeItemMd, ConclusionItemMd, true);
			CompletetItemMd = TItemMd.FindItemMdFromGuid(
				"{1E3A239F-BB46-4BF3-9F39-CDE6A641B654}", TreeItemMd);
			SwapItemMdIfMvFormItem(this, TreeItemMd, CompletetItemMd, true);
			ReportingItemMd = TItemMd.FindProgramOrStageItemFromText(AuditStorage.GetTreeModel(
				true), TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asReporting));
			SwapItemMdIfMvFormItem(this, TreeItemMd, ReportingItemMd, true);
			// Runs after the stage swaps, so it fills documentation levels on the items now in the
			// tree.
			SetAmountOfDocOnWorkPagesIfEmpty();
			// Sets the signable setting to false on each of these eleven items, identified by GUID
			// string.
			ChangeSignable("{C83351E8-03D9-4809-BB60-B80803644A98}", false);
			ChangeSignable("{A44FFE38-192F-4B74-B779-380571C73445}", false);
			ChangeSignable("{9EAE06F8-6BB6-48EA-B50D-C6B900049B64}", false);
			ChangeSignable("{7F728A28-2932-4ECA-9660-F71CFFA3A29E}", false);
			ChangeSignable("{4704DFF7-6B71-402F-939B-75BAA886EF20}", false);
			ChangeSignable("{9A89005E-F117-4BAE-88F1-ED0AF7F1B484}", false);
			ChangeSignable("{98CEEAE5-BA02-475E-A448-11B20D772FB2}", false);
			ChangeSignable("{3F86D237-FA1E-4A17-8380-71DE018E12AA}", false);
			ChangeSignable("{12CEC183-60E5-428E-BA00-56689AF0EF92}", false);
			ChangeSignable("{3DDF1725-B7D6-4597-8F5F-404C61FA6CD1}", false);
			ChangeSignable("{62D17BF8-2098-4AE6-86B4-0A2629E8E626}", false);
		}
		/// <summary>
		/// Converts from 2013_1 to 2013_2: runs ConvertRegnskapspastander and then fills empty
		/// documentation levels on work pages.
		/// </summary>
		internal void Cnv2013_1_TO_2013_2()
		{
			ConvertRegnskapspastander();
			SetAmountOfDocOnWorkPagesIfEmpty();
		}
		/// <summary>
		/// Same as Cnv2013_1_TO_2013_2 but without the work-page documentation step; it runs only
		/// ConvertRegnskapspastander.
		/// </summary>
		internal void Cnv2013_1_TO_2013_1()
		{
			ConvertRegnskapspastander();
		}
	}
}
