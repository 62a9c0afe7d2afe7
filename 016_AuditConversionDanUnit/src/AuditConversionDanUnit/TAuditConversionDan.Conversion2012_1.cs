/*
 * Converts an audit file held in AppStorageUnit from the 2011_3 layout to the 2012_1 layout, as
 * part of the TAuditConversionDan class. From2011_3_TO_2012_1 drives the conversion in a fixed
 * order: stage data trees first, then new model items, then the used-law metadata and law text,
 * and the special-risk memos last. Every step casts the same AppStorageUnit to TAuditStorageUnit.
 * It finds nodes by GUID, address path, command name or key, and changes them in place.
 * ConvertRegnskapspaastander, SetAmountOfDocOnWorkPagesIfEmpty, CreateNewAnalysisMd and
 * MoveAndRenameTaTestPage are not called from From2011_3_TO_2012_1.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using MvAuditStepModelsUnit;
using MvCompanyDescriptionUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using NavigationViewTypesUnit;
using AuditStorageUnit;

namespace AuditConversionDanUnit {

public partial class TAuditConversionDan : AuditConversionUnit.TAuditConversion {
	/// <summary>
	/// Registers the conclusion-stage data nodes, then edits the conclusion navigation tree. Each
	/// CnvTreeItemAndFormModel call pairs a model kind with a form id and a document class name.
	/// The four graph entries share the same model kind and document class and differ only in form
	/// id.
	/// </summary>
	internal void Cnv2011_3_TO_2012_1ConclusionDataTree() {
		TAuditStorageUnit storage = (TAuditStorageUnit)AppStorageUnit;
		//----------------------Dataregister--------------------
		//					data/conclusion/summary-review-head
		CnvTreeItemAndFormModel(MvSummaryReviewUnit.TMvSummaryReviewHeadModel.SummaryReviewHeadKind.Instance,
							MvSummaryReviewUnit.TMvSummaryReviewHeadModel.SummaryReviewHeadKind.Instance.HardCodedFormId(),
							"TMvSummaryReviewHeadDoc",
							MvSummaryReviewUnit.TMvSummaryReviewModel.ReviewLookup.Instance);
		
		//					data/conclusion/error-notation-summary
		CnvTreeItemAndFormModel(MvErrorNotationSummaryDocumentUnit.TMvErrorNotationSummaryModel.ErrorNotationSummaryKind.Instance,
							"total-error",
							"TMvErrorNotationSummaryDoc",
							MvErrorNotationSummaryDocumentUnit.TMvErrorNotationSummaryModel.ErrorNotationSummaryKind.Instance);

		//					data/conclusion/key-ratio-summary
		CnvTreeItemAndFormModel(MvKeyRatioSummaryReviewUnit.TMvKeyRatioSummaryReviewModel.KeyRatioSummaryKind.Instance,
							MvKeyRatioSummaryReviewUnit.TMvKeyRatioSummaryReviewModel.KeyRatioSummaryKind.Instance.HardCodedFormId(),
							"TMvKeyRatioSummaryReviewDoc",
							MvKeyRatioSummaryReviewUnit.TMvKeyRatioSummaryReviewModel.KeyRatioSummaryKind.Instance);
		//				data/conclusion/TMvDiagram_AnalysisHead_Model
		CnvTreeItemAndFormModel(MvDiagram_AnalysisUnit.TMvDiagram_AnalysisHead_Model.MetaClass.Instance,
							"graph-conclusion-head",
							"TMvDiagram_AnalysisHeadDoc",
							MvDiagram_AnalysisUnit.TMvDiagram_AnalysisModel.MetaClass.Instance);
		//						data/conclusion/graph1
		CnvTreeItemAndFormModel(MvDiagram_AnalysisUnit.TMvDiagram_Analysis_Model.MetaClass.Instance,
							"graph1-conclusion",
							"TMvDiagram_AnalysisDoc",
							MvDiagram_AnalysisUnit.TMvDiagram_AnalysisModel.MetaClass.Instance);
		//						data/conclusion/graph2
		CnvTreeItemAndFormModel(MvDiagram_AnalysisUnit.TMvDiagram_Analysis_Model.MetaClass.Instance,
							"graph2-conclusion",
							"TMvDiagram_AnalysisDoc",
							MvDiagram_AnalysisUnit.TMvDiagram_AnalysisModel.MetaClass.Instance);
		//						data/conclusion/graph3
		CnvTreeItemAndFormModel(MvDiagram_AnalysisUnit.TMvDiagram_Analysis_Model.MetaClass.Instance,
							"graph3-conclusion",
							"TMvDiagram_AnalysisDoc",
							MvDiagram_AnalysisUnit.TMvDiagram_AnalysisModel.MetaClass.Instance);
		//						data/conclusion/graph4
		CnvTreeItemAndFormModel(MvDiagram_AnalysisUnit.TMvDiagram_Analysis_Model.MetaClass.Instance,
							"graph4-conclusion",
							"TMvDiagram_AnalysisDoc",
							MvDiagram_AnalysisUnit.TMvDiagram_AnalysisModel.MetaClass.Instance);
		//					data/conclusion/summary-review-one
		CnvTreeItemAndFormModel(MvSummaryReviewUnit.TMvSummaryReviewOneModel.SummaryReviewOneKind.Instance,
							MvSummaryReviewUnit.TMvSummaryReviewOneModel.SummaryReviewOneKind.Instance.HardCodedFormId(),
							"TMvSummaryReviewOneDoc",
							MvSummaryReviewUnit.TMvSummaryReviewModel.ReviewLookup.Instance);
		//----------------------Navigtreetree--------------------
		//"SammenfatningAfUdfortArbejde"
		TItemMd ItemMd = TItemMd.FindItemMdFromGuid("{1E3A239F-BB46-4BF3-9F39-CDE6A641B654}", storage);
		// Inserting at index 3 shifts the child that was at index 3 to index 4. The insert at
		// index 5 below counts this shift, and so do the caption edits at the end of the method.
		ItemMd.InsertModel(3, new TMvFormItemMd(ModelNode.ClassName(MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance), "followup", "Oppfølging", 1491, "{445C7733-B13B-49FC-B6DA-447E7C66E8C3}", false, false, TItemType.itForm, true, TVisible.vsAlways), true);
		// Registers the generic checklist data node before the next insert, which builds its tree
		// item from the same checklist model class.
		CnvTreeItemAndFormModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, "reviewing-audit-summery", "TGenericCheckListDoc", GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance);
		// SetSmallDocumentation is applied to the new form item before insertion. Index 5 here
		// means the position after the follow-up item has already been inserted at 3.
		ItemMd.InsertModel(5, CountrySpecificBaseUnit.TBaseCountrySpecific.SetSmallDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new TMvFormItemMd(ModelNode.ClassName(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance), "reviewing-review-summery", "Kvalitetssikring af udført review (ISRE 2400)", 0, "{8B4F301B-8736-4BB4-A505-897B71739BE5}", false, false, TItemType.itForm, true, TVisible.vsAlways), true), true);
		// The caption edits below run after both inserts, so every GetModel index refers to the
		// new child order.
		TItemMd ItMd1 = TItemMd.FindItemMdFromGuid("{F470ED0C-8625-4BEA-9F87-8BCF4744B179}", storage);
		ItMd1.Caption = "Konklusion";
		// Looks up the same GUID as ItemMd again. The lookup returns the node that now holds the
		// two inserted children.
		ItMd1 = TItemMd.FindItemMdFromGuid("{1E3A239F-BB46-4BF3-9F39-CDE6A641B654}", storage);
		ItMd1.Caption = "Sammenfatning af udført arbejde";
		// Indexes 0 and 2 lie before both inserts and are unaffected. Example: a child that sat at
		// index 3 before this method is now at index 4, and index 3 holds the inserted follow-up
		// item. Each cast assumes the child is a TItemMd.
		TItemMd ItemMd2 = (TItemMd)ItMd1.GetModel(0);
		ItemMd2.Caption = "Opsummering af fejl og afvigelser";
		ItemMd2 = (TItemMd)ItMd1.GetModel(2);
		ItemMd2.Caption = "Sammenfattende memo";
		ItemMd2 = (TItemMd)ItMd1.GetModel(3);
		ItemMd2.Caption = "Opfølgning";
		ItemMd2 = (TItemMd)ItMd1.GetModel(4);
		ItemMd2.Caption = "Kvalitetssikring af udført revision (ISA 220)";
	}

	/// <summary>
	/// Registers the reporting-stage audit report data node, using the Dan report model kind both
	/// as the tree item kind and as the form model. It then removes one form, identified by the
	/// pair of GUIDs passed to RemoveForm.
	/// </summary>
	internal void Cnv2011_3_TO_2012_1ReportingDataTree() {
		TAuditStorageUnit storage = (TAuditStorageUnit)AppStorageUnit;
		//----------------------Dataregister--------------------
		
		//					data/reporting/audit-report-data
		CnvTreeItemAndFormModel(AuditReportDanDocumentUnit.TMvAuditReportDanModel.AuditReportDanModelFactory.AuditReportKind,
                                "audit-report-data",
                                "TMvAuditReportDanDoc",
                                AuditReportDanDocumentUnit.TMvAuditReportDanModel.AuditReportDanModelFactory.AuditReportKind);

		//----------------------Navigtreetree--------------------

		RemoveForm("{0BA1FE78-3FCF-47F7-BA04-7398AF05D752}","{EF160FA0-8ECC-40CF-A323-206547B6E51F}");
	}

	/// <summary>
	/// Adds one special-risk memo for each of nine routine areas, keyed by the strings below, in
	/// the order written.
	/// </summary>
	internal void Cnv2011_3_TO_2012_1RoutineDescription() {
		AddSpecialRiskMemo(this, "PURCHASE");
		AddSpecialRiskMemo(this, "SALE");
		AddSpecialRiskMemo(this, "SALARY");
		AddSpecialRiskMemo(this, "STOCK");
		AddSpecialRiskMemo(this, "WORK-IN-PROGRESS");
		AddSpecialRiskMemo(this, "PAYMENT");
		AddSpecialRiskMemo(this, "OTHER");
		AddSpecialRiskMemo(this, "ACCOUNTING");
		AddSpecialRiskMemo(this, "IT-PROCESS");
	}

	/// <summary>
	/// Adds the fields introduced in 2012_1 to models in the first year ("/root/years[1]/"). Each
	/// target is looked up first, and if it comes back null, that block is skipped without error.
	/// </summary>
	internal void Cnv2011_3_TO_2012_1NewModelItems() {
		TAuditStorageUnit storage = (TAuditStorageUnit)AppStorageUnit;
		MvRoutineDescriptionUnit.TMvRoutineDescriptionModel RoutineDescriptionModel = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionModel(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress,
		                                                                                                                           storage,
		                                                                                                                           "/root/years[1]/",
		                                                                                                                           "head");
		// The routine description head gets a conclusion memo. Its value is copied from the
		// "consider" node if that node exists, otherwise it is the string "false".
		if (RoutineDescriptionModel != null) {
			MvRoutineDescriptionUnit.TMvRoutineDescriptionModel RDConsider = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionModel(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, storage, "/root/years[1]/", "consider");
			if (RDConsider != null) {
				// The cast assumes "conclusion-memo" on the consider node is a TStrMd.
				MvModelUnit.TStrMd ConclusionMemo_RDConsider = (MvModelUnit.TStrMd)RDConsider.GetModelWithAddress("conclusion-memo");
				RoutineDescriptionModel.AddModel(new MvModelUnit.TStrMd("conclusion-memo", ConclusionMemo_RDConsider.Value), true);
			} else
				RoutineDescriptionModel.AddModel(new MvModelUnit.TStrMd("conclusion-memo", "false"), true);
			// Adds an empty last-year conclusion and two boolean flags that start as false.
			RoutineDescriptionModel.AddModel(new MvModelUnit.TStrMd("conclusion-last-year", ""), true);
			RoutineDescriptionModel.AddModel(new MvModelUnit.TBoolMd("add-to-pm-concl", false,true), true);
			RoutineDescriptionModel.AddModel(new MvModelUnit.TBoolMd("add-to-letter-concl", false,true), true);

			// Builds a two-column grid: a memo column whose template is an empty string model, and
			// a checkbox column whose template is a false boolean model.
			TGridMd FillInApplicationsGrid = new TGridMd("applications-fillin");
			FillInApplicationsGrid.AddModel(new TColMd("application-memo",new TStrMd("", "")), true);
			FillInApplicationsGrid.AddModel(new TColMd("effective-checkbox",new TBoolMd("", false,true)), true);
			RoutineDescriptionModel.AddModel(FillInApplicationsGrid, true);

		}
		// The materiality number node gets an "other" string field and its pm and letter flags,
		// which start as false.
		ModelNode MaterialityNummberModel = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetMaterialityNumberModel(MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance, storage, "/root/years[1]/");
		if (MaterialityNummberModel != null) {
			MaterialityNummberModel.AddModel(new MvModelUnit.TStrMd("other"), true);
			MaterialityNummberModel.AddModel(new MvModelUnit.TBoolMd("add-to-pm-other", false,true), true);
			MaterialityNummberModel.AddModel(new MvModelUnit.TBoolMd("add-to-letter-other", false,true), true);
		}
		MvSummaryReviewUnit.TMvSummaryReviewModel SummaryReviewModel = MvSummaryReviewUnit.TMvSummaryReviewModel.GetSummaryModel(MvSummaryReviewUnit.TMvSummaryReviewModel.ReviewLookup.Instance, storage, "/root/years[1]/", "Summary Review");
		if (SummaryReviewModel != null) {
			SummaryReviewModel.AddModel(new MvModelUnit.TStrMd("meeting-notes"),true);
			SummaryReviewModel.AddModel(new MvModelUnit.TStrMd("changesandupdates-memo"),true);
		}
		// Adds four empty string fields to the "Summary" planning model found through
		// PlanningModelId.
		MvPlanningUnit.TMvPlanningModel PlanningModel = MvPlanningUnit.TMvPlanningModel.GetPlanningModel(MvPlanningUnit.TMvPlanningModel.PlanningKind.PlanningModelId, storage, "/root/years[1]/", "Summary");
		if (PlanningModel != null) {
			PlanningModel.AddModel(new MvModelUnit.TStrMd("risk"), true);
			PlanningModel.AddModel(new MvModelUnit.TStrMd("evaluation"), true);
			PlanningModel.AddModel(new MvModelUnit.TStrMd("selection"), true);
			PlanningModel.AddModel(new MvModelUnit.TStrMd("budget"), true);
		}

		// Bookkeeping principles get two empty memo fields, then pm and letter flag pairs for the
		// unsuffixed name and for suffixes 1 through 9. That makes ten pairs, twenty flags in all,
		// each starting as false.
		TMvCompanyDescriptionModel comp = TMvCompanyDescriptionModel.GetCompanyDescriptionModel(AppStorageUnit, "/root/years[1]/", "bookkeeping-principles");
		if (comp != null) {
			comp.AddModel(new TStrMd("accounttext-memo", ""), true);
			comp.AddModel(new TStrMd("unusualtext-memo", ""), true);
			comp.AddModel(new TBoolMd("add-to-pm-description", false, true), true);
			comp.AddModel(new TBoolMd("add-to-letter-description", false, true), true);
			
			comp.AddModel(new TBoolMd("add-to-pm-description1", false, true), true);
			comp.AddModel(new TBoolMd("add-to-letter-description1", false, true), true);
			comp.AddModel(new TBoolMd("add-to-pm-description2", false, true), true);
			comp.AddModel(new TBoolMd("add-to-letter-description2", false, true), true);
			comp.AddModel(new TBoolMd("add-to-pm-description3", false, true), true);
			comp.AddModel(new TBoolMd("add-to-letter-description3", false, true), true);
			
			comp.AddModel(new TBoolMd("add-to-pm-description4", false, true), true);
			comp.AddModel(new TBoolMd("add-to-letter-description4", false, true), true);
			comp.AddModel(new TBoolMd("add-to-pm-description5", false, true), true);
			comp.AddModel(new TBoolMd("add-to-letter-description5", false, true), true);
			
			comp.AddModel(new TBoolMd("add-to-pm-description6", false, true), true);
			comp.AddModel(new TBoolMd("add-to-letter-description6", false, true), true);
			comp.AddModel(new TBoolMd("add-to-pm-description7", false, true), true);
			comp.AddModel(new TBoolMd("add-to-letter-description7", false, true), true);
			comp.AddModel(new TBoolMd("add-to-pm-description8", false, true), true);
			comp.AddModel(new TBoolMd("add-to-letter-description8", false, true), true);
			comp.AddModel(new TBoolMd("add-to-pm-description9", false, true), true);
			comp.AddModel(new TBoolMd("add-to-letter-description9", false, true), true);
		}
			
		// The KeyRatio description model gets four date fields.
		TMvCompanyDescriptionModel comp2 = TMvCompanyDescriptionModel.GetCompanyDescriptionModel(AppStorageUnit, "/root/years[1]/", "KeyRatio");
		if (comp2 != null) {
			comp2.AddModel(new TDateMd("date1"), true);
			comp2.AddModel(new TDateMd("date2"), true);
			comp2.AddModel(new TDateMd("date3"), true);
			comp2.AddModel(new TDateMd("date4"), true);
		}

		// The three blocks below copy text from older planning nodes into the risk, evaluation and
		// budget fields of the summary planning model. A value is copied only when the old node
		// exists and has the named field.
		MvPlanningUnit.TMvPlanningModel SummaryPlanningModel = MvPlanningUnit.TMvPlanningModel.GetPlanningModel(MvPlanningUnit.TMvSummaryPlanningModel.SummaryPlanningKind.Instance, storage, "/root/years[1]/", "Summary");
		MvPlanningUnit.TMvPlanningModel OldPlanningModel = MvPlanningUnit.TMvPlanningModel.GetPlanningModel(MvPlanningUnit.TMvSummaryPlanningModel.SummaryPlanningKind.Instance, storage, "/root/years[1]/", "Summary");
		MvModelUnit.TStrMd OldValue;
		MvModelUnit.TStrMd NewValue;
		if (OldPlanningModel != null) {
			OldValue = (MvModelUnit.TStrMd)OldPlanningModel.GetModelWithAddress("inherred-risk-on-annual-report");
			NewValue = (MvModelUnit.TStrMd)SummaryPlanningModel.GetModelWithAddress("risk");
			if (OldValue != null) NewValue.Value = OldValue.Value;
		}
		// Copies the "descript" text of the Selection planning node into "evaluation".
		OldPlanningModel = MvPlanningUnit.TMvPlanningModel.GetPlanningModel(MvPlanningUnit.TMvPlanningModel.PlanningKind.PlanningModelId, storage, "/root/years[1]/", "Selection");
		if (OldPlanningModel != null) {
			OldValue = (MvModelUnit.TStrMd)OldPlanningModel.GetModelWithAddress("descript");
			NewValue = (MvModelUnit.TStrMd)SummaryPlanningModel.GetModelWithAddress("evaluation");
			if (OldValue != null) NewValue.Value = OldValue.Value;
		}
		// Copies the "annotations" text of the budget planning node into "budget".
		OldPlanningModel = MvPlanningUnit.TMvPlanningModel.GetPlanningModel(MvPlanningUnit.TMvPlanningModel.PlanningKind.PlanningModelId, storage, "/root/years[1]/", "budget");
		if (OldPlanningModel != null) {
			OldValue = (MvModelUnit.TStrMd)OldPlanningModel.GetModelWithAddress("annotations");
			NewValue = (MvModelUnit.TStrMd)SummaryPlanningModel.GetModelWithAddress("budget");
			if (OldValue != null) NewValue.Value = OldValue.Value;
		}

		// Removes account claims whose PostTypeItemRef is exactly "d8" or "d10" from every post in
		// the first year's audit post list.
		ModelNode PostList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(storage, 1);
		if (PostList != null) {
			for (int i = 0; i <= PostList.ModelCount() - 1; i++) {
				TPostMd PostMd = (TPostMd)PostList.GetModel(i);
				ModelNode PostTypeModel = MvAuditStepModelsUnit.TAuditStepHandler.FindPostTypeModel(AppStorageUnit, PostMd.Id, 1);
				// Walks backwards so Delete(j) does not skip the next claim. The bound comes from
				// the post type model, capped at the AccountClaimList count so the index stays
				// within the list.
				int ClaimBound = PostTypeModel == null ? 0 : Math.Min(PostTypeModel.ModelCount(), PostMd.AccountClaimList.Count);
				// Example: if the post type model has 12 children and the post has 10 claims,
				// ClaimBound is 10 and j runs from 9 down to 0. If no post type model is found,
				// ClaimBound is 0 and the post keeps all its claims.
				for (int j = ClaimBound - 1; j >= 0; j--) {
					TAccountClaim AccClaim = PostMd.AccountClaimList[j];
					// CompareOrdinal tests exact, case-sensitive equality, so "D8" does not match.
					if (System.String.CompareOrdinal("d8",AccClaim.PostTypeItemRef) == 0) {
						PostMd.AccountClaimList.Delete(j);
					} else if (System.String.CompareOrdinal("d10",AccClaim.PostTypeItemRef) == 0) {
						PostMd.AccountClaimList.Delete(j);
					}
				}
			}
		}
	}

	/// <summary>
	/// Removes the account claims tied to post types d8, d10 and d11 from every post, gives each
	/// post a d9 claim if it has none, and then drops d8, d10 and d11 from the template's p1
	/// post-type node. The order matters: claims are cleared before the template entries go.
	/// </summary>
	internal void ConvertRegnskapspaastander() {
        TAuditStorageUnit storage = (TAuditStorageUnit)AppStorageUnit;
		MvModelUnit.ModelNode StepData = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(storage, 1);
		// Finds "post-type-list" in the audit step template. Its "p1" child supplies the bound for
		// the claim scan below.
		MvModelUnit.ModelNode Model = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepTemplate(storage).FindModel("post-type-list", false); //Finds Post Type List in concept template
		int ModelCount = Model.ModelCount();
		MvModelUnit.ModelNode Model2 = Model.GetModelWithAddress("p1");
		ModelCount = Model2.ModelCount();
		Boolean NotUnamed = false;

		if (StepData != null) {
			int i;
			MvModelUnit.ModelNode PostTypeModel;
			TAccountClaim AccClaim;
			int j;

			TPostMd PostMd;
			for (int tempVar = 0; tempVar <= StepData.ModelCount() - 1; tempVar++) {
				i = tempVar;
				PostMd = (TPostMd)StepData.GetModel(i);
				PostTypeModel = MvAuditStepModelsUnit.TAuditStepHandler.FindPostTypeModel(AppStorageUnit, PostMd.Id, 1);
				// The bound is the p1 child count, capped at the post's claim count. Example: with
				// 11 children in p1 and 7 claims, j runs from 6 down to 0, so the index stays
				// inside the list.
				ModelCount = Model2.ModelCount();
				if (ModelCount > PostMd.AccountClaimList.Count) //to solve problem with deleting post types models
					ModelCount = PostMd.AccountClaimList.Count;
				// Walking downward keeps the remaining lower indexes valid after each Delete(j).
				for (int tempVar2 = ModelCount - 1; tempVar2 >= 0; tempVar2--) {
					j = tempVar2;
					// Prevents indexing into a list that has become empty.
					if (PostMd.AccountClaimList.Count != 0) {
						AccClaim = PostMd.AccountClaimList[j];
						if (System.String.CompareOrdinal("d8",AccClaim.PostTypeItemRef) == 0) {
							PostMd.AccountClaimList.Delete(j);
						} else if (System.String.CompareOrdinal("d10",AccClaim.PostTypeItemRef) == 0) {
							PostMd.AccountClaimList.Delete(j);
						} else if (System.String.CompareOrdinal("d11",AccClaim.PostTypeItemRef) == 0) {
							PostMd.AccountClaimList.Delete(j);
						}
					}
				}
			}

			// Second pass: scans every remaining claim of each post for a d9 reference and sets
			// NotUnamed if one is found.
			for (int tempVar3 = 0; tempVar3 <= StepData.ModelCount() - 1; tempVar3++) {
				i = tempVar3;
				PostMd = (TPostMd)StepData.GetModel(i);
				PostTypeModel = MvAuditStepModelsUnit.TAuditStepHandler.FindPostTypeModel(AppStorageUnit, PostMd.Id, 1);
				ModelCount = PostMd.AccountClaimList.Count;
				for (int tempVar4 = ModelCount - 1; tempVar4 >= 0; tempVar4--) {
					j = tempVar4;
					if (PostMd.AccountClaimList.Count != 0) {
						AccClaim = PostMd.AccountClaimList[j];
						if (System.String.CompareOrdinal("d9",AccClaim.PostTypeItemRef) == 0)
							NotUnamed = true;
					}
				}
				// A post without a d9 claim gets a new one with blank inherent and control risk
				// and empty text. Both branches reset NotUnamed, so the flag does not carry over
				// to the next post.
				if (!(NotUnamed)) {
					PostMd.AccountClaimList.Add(new TAccountClaim(PostMd, "d9", false, TInherentRisk.irBlank, TControlRisk.crBlank, ""));
					NotUnamed = false;
				} else {
					NotUnamed = false;
				}
			}
			// Removes the template entries whose claims were deleted from the posts above.
			Model2.DeleteModelIfExists("d8", true);
			Model2.DeleteModelIfExists("d10", true);
			Model2.DeleteModelIfExists("d11", true);
		}
	}

	/// <summary>
	/// Gives work pages in the examining stage the full documentation-amount set when their value
	/// is 0. It searches two lists under GUID-addressed nodes, then sets the account balance view
	/// item.
	/// </summary>
	internal void SetAmountOfDocOnWorkPagesIfEmpty() {
		TItemMd Item;
		TItemMd List;
		int i;
        TAuditStorageUnit storage = (TAuditStorageUnit)AppStorageUnit;
		// Finds the examining stage item in the navigation tree by the stage's text form.
		TItemMd iMd = TItemMd.FindProgramOrStageItemFromText(storage.GetTreeModel(true), TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asExamening));
		TItemMd iMd1 = (TItemMd)iMd.FindModel("{5163AF39-4E2B-4AF2-B5FB-C39530B9BEE1}", false);
		List = (TItemMd)iMd1.FindModel("{C83351E8-03D9-4809-BB60-B80803644A98}", false);
		for (int tempVar = 0; tempVar <= List.ModelCount() - 1; tempVar++) {
			i = tempVar;
			Item = (TItemMd)List.GetModel(i);
			if (Item.AmountOfDocumentation == 0) {
				// ORs the seven set members as ints and casts the result back, so the item holds
				// their combined value. Only items whose value is 0 are changed.
				Item.AmountOfDocumentation = (TAmountOfDocumentationSet)((int)TAmountOfDocumentationSet.amMinimal | (int)TAmountOfDocumentationSet.amLimited | (int)TAmountOfDocumentationSet.amFull | (int)TAmountOfDocumentationSet.amFull_Min | (int)TAmountOfDocumentationSet.amFull_Lim | (int)TAmountOfDocumentationSet.amFull_Full | (int)TAmountOfDocumentationSet.amFull_Acc);
			}
		}
		// Item is first used as the parent of the second list and is then reused as the loop
		// variable.
		Item = (TItemMd)iMd.FindModel("{1D5A7612-612A-4FFF-BAD7-EDF456CDB240}", false);
		List = (TItemMd)Item.FindModel("{98CEEAE5-BA02-475E-A448-11B20D772FB2}", false);
		for (int tempVar2 = 0; tempVar2 <= List.ModelCount() - 1; tempVar2++) {
			i = tempVar2;
			Item = (TItemMd)List.GetModel(i);
			if (Item.AmountOfDocumentation == 0) {
				Item.AmountOfDocumentation = (TAmountOfDocumentationSet)((int)TAmountOfDocumentationSet.amMinimal | (int)TAmountOfDocumentationSet.amLimited | (int)TAmountOfDocumentationSet.amFull | (int)TAmountOfDocumentationSet.amFull_Min | (int)TAmountOfDocumentationSet.amFull_Lim | (int)TAmountOfDocumentationSet.amFull_Full | (int)TAmountOfDocumentationSet.amFull_Acc);
			}
		}
		Item = TCommandItemMd.FindItemMdFromCommandName("ShowAccountBalanceView", storage);
		// The ShowAccountBalanceView command item is set unconditionally, even if it already had a
		// non-zero value.
		Item.AmountOfDocumentation = (TAmountOfDocumentationSet)((int)TAmountOfDocumentationSet.amMinimal | (int)TAmountOfDocumentationSet.amLimited | (int)TAmountOfDocumentationSet.amFull | (int)TAmountOfDocumentationSet.amFull_Min | (int)TAmountOfDocumentationSet.amFull_Lim | (int)TAmountOfDocumentationSet.amFull_Full | (int)TAmountOfDocumentationSet.amFull_Acc);
	}

	/// <summary>
	/// Adds an analysis head item, with an import control, under the GUID-addressed item. It then
	/// moves a second GUID-addressed item under that new head. Nothing happens if the parent is not
	/// found.
	/// </summary>
	internal void CreateNewAnalysisMd() {
		TItemMd ItemMd1;
		TItemMd Analysis;
        TAuditStorageUnit storage = (TAuditStorageUnit)AppStorageUnit;
		ItemMd1 = TItemMd.FindItemMdFromGuid("{F246568A-C8F4-4662-B8A2-058A6333EEBC}", storage);

		if (ItemMd1 != null) {
			Analysis = CountrySpecificDanUnit.TDanCountrySpecific.AddAnalysisHeadItemMd(ItemMd1, true);
			CountrySpecificDanUnit.TDanCountrySpecific.AddImportControlToItemMd(Analysis);

			TItemMd ItemMd2;
			// This lookup searches the tree model from GetTreeModel(true) instead of the storage.
			ItemMd2 = TItemMd.FindItemMdFromGuid("{4EBE44A8-E938-433C-9069-1461104F8648}", storage.GetTreeModel(true));
			if (ItemMd2 != null) { 
				// The item is extracted from its current owner before it is added, so it ends up
				// under the new analysis head alone.
				ItemMd2.Owner.ExtractModel(ItemMd2);
				Analysis.AddModel(ItemMd2, true);
			}
		}
	}

	/// <summary>
	/// Renames the GUID-addressed page and moves it to the front of another GUID-addressed item.
	/// The rename happens even if the destination is missing, but the move happens only when both
	/// items are found.
	/// </summary>
	internal void MoveAndRenameTaTestPage() {
		TItemMd ItemMd2;
		TItemMd ItemMd1;
        TAuditStorageUnit storage = (TAuditStorageUnit)AppStorageUnit;

		ItemMd2 = TItemMd.FindItemMdFromGuid("{4EBE44A8-E938-433C-9069-1461104F8648}", storage);
		if (ItemMd2 != null) {
			ItemMd2.Caption = "Transaktionsanalyse - test af posteringer";
			ItemMd1 = TItemMd.FindItemMdFromGuid("{F246568A-C8F4-4662-B8A2-058A6333EEBC}", storage);
			if (ItemMd1 != null) {
				ItemMd2.Owner.ExtractModel(ItemMd2);
				//The new model should be put first in list!
				ItemMd1.InsertModel(0, ItemMd2, true);
			}
		}
	}

	/// <summary>
	/// Runs the 2011_3 to 2012_1 conversion steps in a fixed order on the same storage.
	/// </summary>
	internal void From2011_3_TO_2012_1(VersionUnit.TBuildVersion FileVersion) {
		TAuditStorageUnit storage = (TAuditStorageUnit)AppStorageUnit;
	
		//old 2011_3:
		Cnv2011_3_TO_2012_1FundamentalDataTree();
		// The planning, examining, conclusion and reporting data trees are converted in stage
		// order after the fundamental tree.
		Cnv2011_3_TO_2012_1PlanningDataTree();
		Cnv2011_3_TO_2012_1ExameningDataTree();
		Cnv2011_3_TO_2012_1ConclusionDataTree();
		Cnv2011_3_TO_2012_1ReportingDataTree();

		// Runs after the data-tree conversions, so the new fields are added to the converted
		// structure.
		Cnv2011_3_TO_2012_1NewModelItems();
		// Records "DISA" as the used-law type in the file metadata.
		storage.SetMetadataValue(BaseAppStorageUnit.TReMetaData.mdUsedLawType,"DISA");

		MvModelUnit.TStrMd RS = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepTemplateLawMd(storage);
		// SameText compares without regard to case, so "rs" or "Rs" is also rewritten to "ÅRL-RS".
		// A missing law field is skipped.
		if (RS != null && Elrevia.Vcl.Units.SysUtils.SameText(RS.Value, "RS")) RS.Value =  "ÅRL-RS";
		// The special-risk memos for the routine areas are added last.
		Cnv2011_3_TO_2012_1RoutineDescription();

	}
}
}
