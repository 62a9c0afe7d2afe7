/*
 * Upgrades a stored audit document's model tree from one format version to the next, with each
 * internal method handling one version step. Every method first casts the inherited AppStorageUnit
 * to TAuditStorageUnit, then edits models in place: it adds missing fields, moves or rewrites
 * values, replaces flags with typed models and sets which amount-of-documentation levels a tree
 * item is shown for. Models are found by address under "/root/years[1]/", by GUID or by stage
 * text, and most edits are skipped when the lookup returns null, so a document lacking a model is
 * converted only as far as its models exist. Several steps rerun ConvertRegnskapspaastander and
 * reapply documentation levels to the same list of tree items.
 */
using AuditConversionUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using GenericCheckListDocumentUnit;
using GenericCheckListFrameUnit;
using MvAuditStepModelsUnit;
using MvDocumentationGuideUnit;
using MvErrorNotationSummaryDocumentUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvPlanningUnit;
using MvRoutineDescriptionUnit;
using MvSummaryReviewUnit;
using MvUtilsUnit;
using NavigationViewTypesUnit;
using VersionUnit;

namespace AuditConversionDanUnit
{
	public partial class TAuditConversionDan : TAuditConversion
	{
		 /// <summary>
		 /// Runs the 2012_1 to 2013_1 step as a fixed sequence: helper conversions first, then
		 /// edits to individual models, and finally full documentation reapplied to seven tree
		 /// items.
		 /// </summary>
		 internal void From2012_1_TO_2013_1( TBuildVersion FileVersion)
		 {
				  TMvRoutineDescriptionModel RoutineDescriptionModel;
				  TAuditStorageUnit StorageUnit;
				  // The explicit cast throws InvalidCastException if AppStorageUnit is not a
				  // TAuditStorageUnit, and every lookup below depends on this typed unit.
				  StorageUnit = (TAuditStorageUnit)AppStorageUnit;
				  Remove_doUseSpecialRisk();
				  Remove_doTestOfInternalControls();
				  ModelNode FindTd;
				  TItemMd TreeItemMd;
				  ModelNode FormMd;
				  FindTd = null;
				  // FindTd stays null when the guide model is missing, so the add below is skipped
				  // as well.
				  TMvDocumentationGuideModel DocumentationGuideModel = TMvDocumentationGuideModel.GetDocumentationGuideModel(TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, StorageUnit, "/root/years[1]/");
				  // Skapa Dokumentationsalternativ
				  if (DocumentationGuideModel != null) FindTd = DocumentationGuideModel.GetModelWithAddress("documentation-options");
				  // The node is added only when it is absent, so running this step twice does not
				  // create a second documentation-options node.
				  if (DocumentationGuideModel != null && FindTd == null) DocumentationGuideModel.AddModel((ModelNode)(new TStrMd("documentation-options", "")), true);
				  // Byt ut värdet 'Limeted' mot 'Limited'
				  TStrMd AmountStrMd = (TStrMd)TMvUtil.GetModel(StorageUnit, "/root/years[1]/fundamentaldata/documentation-guide/amount-of-doc");
				  // The string comparison is ordinal and case-sensitive, so only the exact
				  // lowercase "limeted" is rewritten and a value such as "Limeted" is left
				  // unchanged.
				  if (AmountStrMd != null)
				  {
						  if (AmountStrMd.Value == "limeted") AmountStrMd.Value = "limited";
				  }
				  // Flytta Budget till Annat
				  MoveBudgetIntoAssignment("{90094DD6-9662-4001-9204-72CE19DDF97D}", "{9956C756-CCA8-4919-BB28-84FCE9020905}");
				  // Koppla bokslutsposten på finns det i både förra och i år
				  AccountClaimHandle();
				  // Flytta bokföringsprinciperna(fältet bookkeepingprinciple) till Tillämpade redovisningsprinciper
				  BookkeepingPrinciplesDanToCommon();
				  // Kolla i riskkartan för demitska riskområden och kolla i existerande rutiner för bokslutsposten
				  AddAccountClaimInInherentRiskList_2_03();
				  // This helper receives the uncast AppStorageUnit rather than the typed
				  // StorageUnit.
				  ConvertSmallDocToAmountDoc( AppStorageUnit);
				  // Convert Budget To Annotation
				  FindTreeNodeAndFormMd("{DDE224D1-5B43-4D9C-AAE9-9F90CD856DBF}", out TreeItemMd, out FormMd);
				  // FormMd is null when the tree node is not found, and then the budget text stays
				  // where it is.
				  if (FormMd != null)
				  {
						  // When annotations already has text, the budget text is appended after a
						  // blank line: annotations "A" and budget "B" give "A\r\n\r\nB". When
						  // annotations is null or empty, it takes the budget text alone. Both
						  // child models are expected to exist as TStrMd.
						  if (!string.IsNullOrEmpty(((TStrMd)FormMd.FindModel("annotations", false)).Value))
								  ((TStrMd)FormMd.FindModel("annotations", false)).Value = ((TStrMd)FormMd.FindModel("annotations", false)).Value + "\r\n" + "\r\n" + ((TStrMd)FormMd.FindModel("budget", false)).Value;
						  else
								  ((TStrMd)FormMd.FindModel("annotations", false)).Value = ((TStrMd)FormMd.FindModel("budget", false)).Value;
						  // Budget is removed only after its text has been copied, so these steps
						  // cannot be reordered.
						  FormMd.RemoveModel(FormMd.FindModel("budget", false));
				  }
				  // The same block runs for eight routines (PURCHASE, SALE, SALARY, STOCK,
				  // PAYMENT, OTHER, ACCOUNTING, IT-PROCESS), and each routine missing from storage
				  // is skipped.
				  RoutineDescriptionModel = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, StorageUnit, "/root/years[1]/", "PURCHASE");
				  if (RoutineDescriptionModel != null)
				  {
						  FindTd = RoutineDescriptionModel.GetModelWithAddress("show-details");
						  if (FindTd != null)
						  {
								  string ModelValAsStr = FindTd.ValueAsString();
								  bool NewValue;
								  // The old string value is inverted into a boolean: an empty or
								  // null value becomes true and any other text, for example "1",
								  // becomes false.
								  if (string.IsNullOrEmpty(ModelValAsStr)) NewValue = true; else NewValue = false;
								  // The old node is removed before the new TBoolMd with the same
								  // name is added, so the routine does not end up holding two
								  // show-details nodes.
								  RoutineDescriptionModel.RemoveModel(FindTd);
								  RoutineDescriptionModel.AddModel((ModelNode)(new TBoolMd("show-details", NewValue, true)), true);
						  }
				  }
				  // The same show-details conversion is applied to the SALE routine.
				  RoutineDescriptionModel = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, StorageUnit, "/root/years[1]/", "SALE");
				  if (RoutineDescriptionModel != null)
				  {
						  FindTd = RoutineDescriptionModel.GetModelWithAddress("show-details");
						  if (FindTd != null)
						  {
								  string ModelValAsStr = FindTd.ValueAsString();
								  bool NewValue;
								  if (string.IsNullOrEmpty(ModelValAsStr)) NewValue = true; else NewValue = false;
								  RoutineDescriptionModel.RemoveModel(FindTd);
								  RoutineDescriptionModel.AddModel((ModelNode)(new TBoolMd("show-details", NewValue, true)), true);
						  }
				  }
				  RoutineDescriptionModel = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, StorageUnit, "/root/years[1]/", "SALARY");
				  if (RoutineDescriptionModel != null)
				  {
						  FindTd = RoutineDescriptionModel.GetModelWithAddress("show-details");
						  if (FindTd != null)
						  {
								  string ModelValAsStr = FindTd.ValueAsString();
								  bool NewValue;
								  if (string.IsNullOrEmpty(ModelValAsStr)) NewValue = true; else NewValue = false;
								  RoutineDescriptionModel.RemoveModel(FindTd);
								  RoutineDescriptionModel.AddModel((ModelNode)(new TBoolMd("show-details", NewValue, true)), true);
						  }
				  }
				  // The same show-details conversion is applied to the STOCK routine.
				  RoutineDescriptionModel = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, StorageUnit, "/root/years[1]/", "STOCK");
				  if (RoutineDescriptionModel != null)
				  {
						  FindTd = RoutineDescriptionModel.GetModelWithAddress("show-details");
						  if (FindTd != null)
						  {
								  string ModelValAsStr = FindTd.ValueAsString();
								  bool NewValue;
								  if (string.IsNullOrEmpty(ModelValAsStr)) NewValue = true; else NewValue = false;
								  RoutineDescriptionModel.RemoveModel(FindTd);
								  RoutineDescriptionModel.AddModel((ModelNode)(new TBoolMd("show-details", NewValue, true)), true);
						  }
				  }
				  RoutineDescriptionModel = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, StorageUnit, "/root/years[1]/", "PAYMENT");
				  if (RoutineDescriptionModel != null)
				  {
						  FindTd = RoutineDescriptionModel.GetModelWithAddress("show-details");
						  if (FindTd != null)
						  {
								  string ModelValAsStr = FindTd.ValueAsString();
								  bool NewValue;
								  if (string.IsNullOrEmpty(ModelValAsStr)) NewValue = true; else NewValue = false;
								  RoutineDescriptionModel.RemoveModel(FindTd);
								  RoutineDescriptionModel.AddModel((ModelNode)(new TBoolMd("show-details", NewValue, true)), true);
						  }
				  }
				  RoutineDescriptionModel = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, StorageUnit, "/root/years[1]/", "OTHER");
				  if (RoutineDescriptionModel != null)
				  {
						  FindTd = RoutineDescriptionModel.GetModelWithAddress("show-details");
						  if (FindTd != null)
						  {
								  string ModelValAsStr = FindTd.ValueAsString();
								  bool NewValue;
								  if (string.IsNullOrEmpty(ModelValAsStr)) NewValue = true; else NewValue = false;
								  RoutineDescriptionModel.RemoveModel(FindTd);
								  RoutineDescriptionModel.AddModel((ModelNode)(new TBoolMd("show-details", NewValue, true)), true);
						  }
				  }
				  RoutineDescriptionModel = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, StorageUnit, "/root/years[1]/", "ACCOUNTING");
				  if (RoutineDescriptionModel != null)
				  {
						  FindTd = RoutineDescriptionModel.GetModelWithAddress("show-details");
						  if (FindTd != null)
						  {
								  string ModelValAsStr = FindTd.ValueAsString();
								  bool NewValue;
								  if (string.IsNullOrEmpty(ModelValAsStr)) NewValue = true; else NewValue = false;
								  RoutineDescriptionModel.RemoveModel(FindTd);
								  RoutineDescriptionModel.AddModel((ModelNode)(new TBoolMd("show-details", NewValue, true)), true);
						  }
				  }
				  // This is the last of the eight routine blocks and is identical to the others.
				  RoutineDescriptionModel = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, StorageUnit, "/root/years[1]/", "IT-PROCESS");
				  if (RoutineDescriptionModel != null)
				  {
						  FindTd = RoutineDescriptionModel.GetModelWithAddress("show-details");
						  if (FindTd != null)
						  {
								  string ModelValAsStr = FindTd.ValueAsString();
								  bool NewValue;
								  if (string.IsNullOrEmpty(ModelValAsStr)) NewValue = true; else NewValue = false;
								  RoutineDescriptionModel.RemoveModel(FindTd);
								  RoutineDescriptionModel.AddModel((ModelNode)(new TBoolMd("show-details", NewValue, true)), true);
						  }
				  }
				  // The summary review tree item is found by its kind and hard-coded form id. An
				  // empty changes-memo is added only when both the item and its summary model
				  // exist.
				  TMvFormItemMd SummaryItemMd = ((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TMvSummaryReviewOneModel.SummaryReviewOneKind.SummaryReviewOneId, TMvSummaryReviewOneModel.SummaryReviewOneKind.SummaryReviewOneId.HardCodedFormId());
				  if (SummaryItemMd != null)
				  {
						  ModelNode AddMd;
						  AddMd = TMvSummaryReviewModel.GetSummaryModel(TMvSummaryReviewModel.ReviewLookup.SummaryReviewId, SummaryItemMd);
						  if (AddMd != null) AddMd.AddModel((ModelNode)(new TStrMd("changes-memo", "")), true);
				  }
				  // The same conversion is called again by the 2013_1 and 2013_2 steps below.
				  ConvertRegnskapspaastander();
				  // Planeringsmötet >> checklista
				  TMvPlanningModel PMModel = TMvPlanningModel.GetPlanningModel(TMvPlanningModel.PlanningKind.PlanningModelId, StorageUnit, "/root/years[1]/", "PreparationMeeting");
				  // The preparation-meeting planning model gains a false flag and a new
				  // significant-checklist node. AddModel returns the added node, which
				  // EstablishModels then fills with checklist models for the preparation-meeting
				  // form id.
				  if (PMModel != null)
				  {
						  PMModel.AddModel((ModelNode)(new TBoolMd("use-significant-checklist", false, true)), true);
						  ModelNode EstablishedMd = PMModel.AddModel(new ModelNode("significant-checklist", ""), true);
						  TGenericCheckListFrame.EstablishModels(TGenericCheckListFrame.CheckListFrameHost.CheckListFrameId, EstablishedMd, TMvPreparationMeetingModel.FormIdHolder.PreparationMeetingId.HardCodedFormId(), true);
				  }
				  // Events and observations Flytta Händelser till egen kommentar
				  TMvPlanningModel EventAndObservationsModel = TMvPlanningModel.GetPlanningModel(TMvEventsAndObservationsPlanningModel.EventsObservationsPlanningKind.Instance, StorageUnit, "/root/years[1]/", TMvEventsAndObservationsPlanningModel.EventsObservationsPlanningKind.Instance.HardCodedFormId());
				  if (EventAndObservationsModel != null)
				  {
						  // The own-text check makes this move one-shot: once own-text exists, a
						  // rerun does not overwrite it from significant-event-text.
						  if (EventAndObservationsModel.GetModelWithAddress("own-text") == null)
						  {
								  // The event text is read before its node is removed, so its
								  // value carries over into own-text.
								  string SEText = EventAndObservationsModel.GetModelWithAddress("significant-event-text").ValueAsString();
								  EventAndObservationsModel.AddModel((ModelNode)(new TStrMd("own-text", SEText)), true);
								  EventAndObservationsModel.RemoveModel(EventAndObservationsModel.GetModelWithAddress("significant-event-text"));
								  EventAndObservationsModel.AddModel((ModelNode)(new TBoolMd("editnotes", false, true)), true);
						  }
				  }
				  TMvFormItemMd ErrorNotationSummaryItemMd = ((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TMvErrorNotationSummaryModel.ErrorNotationSummaryKind.Instance, TMvErrorNotationSummaryModel.ErrorNotationSummaryKind.Instance.HardCodedFormId());
				  // The summary model is fetched only when its tree item exists.
				  if (ErrorNotationSummaryItemMd != null)
				  {
						  TMvErrorNotationSummaryModel ErrorNotationSummaryModel = TMvErrorNotationSummaryModel.GetErrorNotationSummaryModel(TMvErrorNotationSummaryModel.ErrorNotationSummaryKind.Instance, AppStorageUnit);
						  TStrMd DecisionModelToPM = null;
						  TStrMd DecisionModelToL = null;
						  if (ErrorNotationSummaryModel != null)
						  {
								  DecisionModelToPM = (TStrMd)ErrorNotationSummaryModel.GetModelWithAddress("add-to-pm-Summaryconclusion");
								  DecisionModelToL = (TStrMd)ErrorNotationSummaryModel.GetModelWithAddress("add-to-letter-Summaryconclusion");
								  // Both decision values are rewritten only when both models
								  // exist, and whatever they held before is replaced. If one of
								  // them is missing, neither is touched.
								  if (DecisionModelToPM != null && DecisionModelToL != null)
								  {
										  DecisionModelToPM.Value = "add-to-pm-conclusion";
										  DecisionModelToL.Value = "add-to-letter-conclusion";
								  }
						  }
				  }
				  // Adds three empty last-year text fields to the "Summary Review" model.
				  TMvSummaryReviewModel SummaryReviewModel = TMvSummaryReviewModel.GetSummaryModel(TMvSummaryReviewModel.ReviewLookup.SummaryReviewId, StorageUnit, "/root/years[1]/", "Summary Review");
				  if (SummaryReviewModel != null)
				  {
						  SummaryReviewModel.AddModel((ModelNode)(new TStrMd("meeting-notes-last-year", "")), true);
						  SummaryReviewModel.AddModel((ModelNode)(new TStrMd("summary-last-year", "")), true);
						  SummaryReviewModel.AddModel((ModelNode)(new TStrMd("conclusionofrisk-memo-last-year", "")), true);
				  }
				  // ApplyFullAmountOfDocumentation is called for seven items: the fundamental data
				  // and reporting stages, two items found by GUID, and the stages looked up by the
				  // texts "planning", "examening" and "conclusion", used exactly as written.
				  // TreeModelMd is fetched once, but each stage lookup calls GetTreeModel(true)
				  // again.
				  TItemMd TreeModelMd = ((TAuditStorageUnit)AppStorageUnit).GetTreeModel(true);
				  ApplyFullAmountOfDocumentation(this, TreeModelMd, TItemMd.FindProgramOrStageItemFromText(StorageUnit.GetTreeModel(true), TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asFundamentalData)), true);
				  ApplyFullAmountOfDocumentation(this, TreeModelMd, TItemMd.FindItemMdFromGuid("{4D8CC417-29AC-43FD-A005-B2AA25338708}", TreeModelMd), true);
				  ApplyFullAmountOfDocumentation(this, TreeModelMd, TItemMd.FindProgramOrStageItemFromText(StorageUnit.GetTreeModel(true), "planning"), true);
				  ApplyFullAmountOfDocumentation(this, TreeModelMd, TItemMd.FindProgramOrStageItemFromText(StorageUnit.GetTreeModel(true), "examening"), true);
				  ApplyFullAmountOfDocumentation(this, TreeModelMd, TItemMd.FindProgramOrStageItemFromText(StorageUnit.GetTreeModel(true), "conclusion"), true);
				  ApplyFullAmountOfDocumentation(this, TreeModelMd, TItemMd.FindItemMdFromGuid("{1E3A239F-BB46-4BF3-9F39-CDE6A641B654}", TreeModelMd), true);
				  ApplyFullAmountOfDocumentation(this, TreeModelMd, TItemMd.FindProgramOrStageItemFromText(StorageUnit.GetTreeModel(true), TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asReporting)), true);
		 }
		 /// <summary>
		 /// A same-version conversion whose only work is rerunning the accounting-assertion
		 /// conversion.
		 /// </summary>
		 internal void ConvertFrom2013_1To2013_1()
		 {
				  ConvertRegnskapspaastander();
		 }
		 /// <summary>
		 /// For the 2013_1 to 2013_2 step, the assertion conversion is run again, documentation
		 /// levels are widened on the tree root and on one GUID item, a new checklist form is
		 /// inserted, and the audit template law value is rewritten.
		 /// </summary>
		 internal void ConvertFrom2013_1To2013_2()
		 {
				  TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)AppStorageUnit;
				  // Konvertera PE frågor
				  ConvertRegnskapspaastander();
				  // Set page enabled
				  CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, AuditStorageUnit.GetTreeModel(false), TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Add | TAmountOfDocumentationSet.amFull_Acc);
				  // The flag set combines eight members: three base levels and five amFull_
				  // variants. It is applied first to the tree root from GetTreeModel(false) and
				  // then to this item when it exists.
				  TItemMd FindedItemMd = TItemMd.FindItemMdFromGuid("{D8A7461C-FBF4-40BC-A841-24EAB6E67BB5}", AuditStorageUnit.GetTreeModel(false));
				  if (FindedItemMd != null)
				  {
						  CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, FindedItemMd, TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Add | TAmountOfDocumentationSet.amFull_Acc);
				  }
				  // Add new form st revisionsberättelser
				  TItemMd YearTreeItemMD = TItemMd.FindItemMdFromGuid("{1E3A239F-BB46-4BF3-9F39-CDE6A641B654}", AuditStorageUnit);
				  // The existing "reviewing-audit-summery" item is converted before the new
				  // sibling form item is inserted.
				  CnvTreeItemAndFormModel(TGenericCheckListModel.ModelClassRef.CheckListModelId, "reviewing-audit-summery", "TGenericCheckListDoc", TGenericCheckListModel.ModelClassRef.CheckListModelId);
				  // The new item is a TMvFormItemMd carrying the generic checklist class name, the
				  // id "reviewing-extendedreview-summery", a display title, a fixed GUID, item
				  // type itForm and visibility vsNotSet. It passes through SetSmallDocumentation
				  // and is then inserted at child index 6 of YearTreeItemMD.
				  YearTreeItemMD.InsertModel(6, (ModelNode)(CountrySpecificBaseUnit.TBaseCountrySpecific.SetSmallDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.CheckListModelId), "reviewing-extendedreview-summery", "Kvalitetssikring af udført udvidet gennemgang (Erklæringsbekendtgørelsen)", 0, "{FE1D0256-C9BC-4D03-B4AB-6D5CAA678919}", false, false, MvNavigationTreeUnit.TItemType.itForm, true, TVisible.vsNotSet), true)), true);
				  // Fix auditpact
				  TStrMd AuditPact = TAuditStepHandler.FindAuditStepTemplateLawMd(AuditStorageUnit);
				  // When SameText matches the stored value against "RV", the value is replaced
				  // with "ÅRL-RS". Any other value is kept.
				  if (AuditPact != null)
				  {
						  if (Elrevia.Vcl.Units.SysUtils.SameText(AuditPact.Value, "RV")) AuditPact.Value = "ÅRL-RS";
				  }
		 }
		 /// <summary>
		 /// For the 2013_2 to 2013_3 step, the assertion conversion and documentation-level setup
		 /// of the 2013_2 step are repeated, and ApplyAmountOfDocumentation (not the Full variant)
		 /// then runs over the same seven tree items as the first step.
		 /// </summary>
		 internal void ConvertFrom2013_2To2013_3()
		 {
				  TItemMd YearTreeItemMD;
				  TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)AppStorageUnit;
				  // Konvertera PE frågor
				  ConvertRegnskapspaastander();
				  // Set page enabled
				  CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, AuditStorageUnit.GetTreeModel(false), TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Add | TAmountOfDocumentationSet.amFull_Acc);
				  TItemMd FindedItemMd = TItemMd.FindItemMdFromGuid("{D8A7461C-FBF4-40BC-A841-24EAB6E67BB5}", AuditStorageUnit.GetTreeModel(false));
				  if (FindedItemMd != null)
				  {
						  CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, FindedItemMd, TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Add | TAmountOfDocumentationSet.amFull_Acc);
				  }
				  // This tree root is the first argument of each ApplyAmountOfDocumentation call,
				  // while the stage lookups call GetTreeModel(true) again.
				  YearTreeItemMD = ((TAuditStorageUnit)AppStorageUnit).GetTreeModel(true);
				  ApplyAmountOfDocumentation(this, YearTreeItemMD, TItemMd.FindProgramOrStageItemFromText(AuditStorageUnit.GetTreeModel(true), TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asFundamentalData)), true);
				  ApplyAmountOfDocumentation(this, YearTreeItemMD, TItemMd.FindItemMdFromGuid("{4D8CC417-29AC-43FD-A005-B2AA25338708}", YearTreeItemMD), true);
				  ApplyAmountOfDocumentation(this, YearTreeItemMD, TItemMd.FindProgramOrStageItemFromText(AuditStorageUnit.GetTreeModel(true), "planning"), true);
				  ApplyAmountOfDocumentation(this, YearTreeItemMD, TItemMd.FindProgramOrStageItemFromText(AuditStorageUnit.GetTreeModel(true), "examening"), true);
				  ApplyAmountOfDocumentation(this, YearTreeItemMD, TItemMd.FindProgramOrStageItemFromText(AuditStorageUnit.GetTreeModel(true), "conclusion"), true);
				  ApplyAmountOfDocumentation(this, YearTreeItemMD, TItemMd.FindItemMdFromGuid("{1E3A239F-BB46-4BF3-9F39-CDE6A641B654}", YearTreeItemMD), true);
				  ApplyAmountOfDocumentation(this, YearTreeItemMD, TItemMd.FindProgramOrStageItemFromText(AuditStorageUnit.GetTreeModel(true), TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asReporting)), true);
		 }
		 /// <summary>
		 /// The whole 2013_3 to 2014_1 step is the FromWIN32_TO_NET conversion.
		 /// </summary>
		 internal void ConvertFrom2013_3To2014_1()
		 {
				  TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)AppStorageUnit;
				  FromWIN32_TO_NET();
		 }
		 internal void ConvertFrom2014_1To2014_3()
		 {
				  TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)AppStorageUnit;
				  // This looks the item up directly in the storage unit, not in a tree model.
				  TItemMd YearTreeItemMD = TItemMd.FindItemMdFromGuid("{027EDBDC-04E1-400F-8489-8773462D9C30}", AuditStorageUnit);
				  if (YearTreeItemMD != null)
				  {
						  // The assignment replaces the item's previous level set rather than
						  // adding to it, leaving all eight levels enabled.
						  YearTreeItemMD.AmountOfDocumentation = TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Add | TAmountOfDocumentationSet.amFull_Acc;
				  }
		 }
		 internal void ConvertFrom2014_4To2015_1()
		 {
				  TItemMd YearTreeItemMD;
				  TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)AppStorageUnit;
				  // The item is found by its node text "Protokollater" rather than by GUID, and it
				  // receives the same eight-level set.
				  YearTreeItemMD = TItemMd.FindNodeItem("Protokollater", AuditStorageUnit);
				  if (YearTreeItemMD != null)
				  {
						  YearTreeItemMD.AmountOfDocumentation = TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Add | TAmountOfDocumentationSet.amFull_Acc;
				  }
		 }
		 /// <summary>
		 /// For the 2015_1 to 2015_3 step, a tax limit field is added, the documentation levels of
		 /// several fixed items are overwritten, and two planning values are swapped.
		 /// </summary>
		 internal void ConvertFrom2015_1To2015_3()
		 {
				  TItemMd YearTreeItemMD;
				  TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)AppStorageUnit;
				  // modell i väsentlighetstal som lagrar beloppsgräns skatt
				  ModelNode EstablishedMd = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetMaterialityNumberModel(MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.CompanyDescriptionKeys.MaterialityNumberId, AuditStorageUnit, "/root/years[1]/");
				  if (EstablishedMd != null)
				  {
						  // An empty taxlimit string is added only when none exists, so a value
						  // already present survives a rerun.
						  ModelNode taxModel = EstablishedMd.GetModelWithAddress("taxlimit");
						  if (taxModel == null)
						  {
								  EstablishedMd.AddModel((ModelNode)(new TStrMd("taxlimit", "")), true);
						  }
				  }
				  // Frågeställning riskbedömning ska alltid visas i helsidesvyn
				  YearTreeItemMD = TItemMd.FindItemMdFromGuid("{8B4F301B-8736-4BB4-A505-897B71739BE5}", AuditStorageUnit);
				  if (YearTreeItemMD != null)
				  {
						  YearTreeItemMD.AmountOfDocumentation = TAmountOfDocumentationSet.amFull_Full;
				  }
				  // Revisionsberättelse ska alltid visas i helsidesvyn
				  YearTreeItemMD = TItemMd.FindItemMdFromGuid("{FE1D0256-C9BC-4D03-B4AB-6D5CAA678919}", AuditStorageUnit);
				  // Likewise, this item keeps only amFull_Add afterwards.
				  if (YearTreeItemMD != null)
				  {
						  YearTreeItemMD.AmountOfDocumentation = TAmountOfDocumentationSet.amFull_Add;
				  }
				  // Department rätt av
				  YearTreeItemMD = TItemMd.FindItemMdFromGuid("{DB7DD3CB-CDE9-48ED-BDBD-C81F3B163E62}", AuditStorageUnit);
				  // This and the next five lookups assign exactly amMinimal, amLimited and amFull,
				  // which drops any amFull_ variants the item had.
				  if (YearTreeItemMD != null)
				  {
						  YearTreeItemMD.AmountOfDocumentation = TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull;
				  }
				  // Anställda rätt av
				  YearTreeItemMD = TItemMd.FindItemMdFromGuid("{DBA34E81-7A03-48D9-A7ED-A6DABC2E16F8}", AuditStorageUnit);
				  if (YearTreeItemMD != null)
				  {
						  YearTreeItemMD.AmountOfDocumentation = TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull;
				  }
				  // Warehouse rätt av
				  YearTreeItemMD = TItemMd.FindItemMdFromGuid("{E831954C-F6D7-4EA1-B1B8-AB11DD8E5569}", AuditStorageUnit);
				  if (YearTreeItemMD != null)
				  {
						  YearTreeItemMD.AmountOfDocumentation = TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull;
				  }
				  // KVALITETSSÄKRING AV GRANSKNINGEN rätt av
				  YearTreeItemMD = TItemMd.FindItemMdFromGuid("{764FCC4E-4C50-4783-A2EB-A9A63D9072A4}", AuditStorageUnit);
				  if (YearTreeItemMD != null)
				  {
						  YearTreeItemMD.AmountOfDocumentation = TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull;
				  }
				  // Tax för helsidesvy
				  YearTreeItemMD = TItemMd.FindItemMdFromGuid("{156E615D-8DF3-4C68-A6F0-437A6A2D7490}", AuditStorageUnit);
				  if (YearTreeItemMD != null)
				  {
						  YearTreeItemMD.AmountOfDocumentation = TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull;
				  }
				  // Mva för helsidesvy
				  YearTreeItemMD = TItemMd.FindItemMdFromGuid("{5EAD21C7-93C0-483A-990A-9F41AFC70FCB}", AuditStorageUnit);
				  if (YearTreeItemMD != null)
				  {
						  YearTreeItemMD.AmountOfDocumentation = TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull;
				  }
				  // Switcha evalutaion med selection i Enstaka fel
				  TMvPlanningModel PlanningModel = TMvPlanningModel.GetPlanningModel(TMvPlanningModel.PlanningKind.PlanningModelId, (TAuditStorageUnit)AppStorageUnit, "/root/years[1]/", "Summary");
				  // Swaps the evaluation and selection values of the "Summary" planning model.
				  // With evaluation "A" and selection "B", the result is evaluation "B" and
				  // selection "A".
				  if (PlanningModel != null)
				  {
						  TStrMd EvalStrMd, SelectionStrMd;
						  string OldEvalVal = "";
						  EvalStrMd = (TStrMd)PlanningModel.FindModel("evaluation", false);
						  if (EvalStrMd != null)
						  {
								  // Both old values are read into locals before either is written,
								  // because writing one first would lose the value needed for the
								  // other.
								  OldEvalVal = EvalStrMd.ValueAsString();
						  }
						  string OldSelectionVal = "";
						  SelectionStrMd = (TStrMd)PlanningModel.FindModel("selection", false);
						  if (SelectionStrMd != null)
						  {
								  OldSelectionVal = SelectionStrMd.ValueAsString();
						  }
						  // The swap happens only when both models exist. If one is missing,
						  // neither value changes.
						  if (SelectionStrMd != null && EvalStrMd != null)
						  {
								  SelectionStrMd.Value = OldEvalVal;
								  EvalStrMd.Value = OldSelectionVal;
						  }
				  }
		 }
		 /// <summary>
		 /// For the 2015_4 to 2016_1 step, three helpers run in this order: insert the user control
		 /// handler model, add the password column to the assignment grid, then remove bookmarks
		 /// from the storage unit.
		 /// </summary>
		 internal void ConvertFrom2015_4To2016_1()
		 {
				  TAuditStorageUnit AuditStorageUnit;
				  AuditStorageUnit = (TAuditStorageUnit)AppStorageUnit;
				  InsertUserControlHandlerModel();
				  AddPasswordColumnInAssignmentGrid();
				  RemoveBookmarks(AuditStorageUnit);
		 }
	}
}
