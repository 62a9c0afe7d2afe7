/*
 * Upgrade steps that rewrite a stored audit document's model tree from one release format to the
 * next, one method per version pair. Every step reaches the same document through AppStorageUnit
 * cast to TAuditStorageUnit, then edits nodes in place. Nodes are found either by a fixed address
 * under "/root/years[1]/" or by a GUID in the navigation tree. Each step quietly skips any part
 * whose target node is missing, so a document that lacks a node is left unchanged there instead of
 * failing. Several steps check for a child before adding it, so running them again adds nothing.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace AuditConversionNorUnit {
  public partial class TAuditConversionNor : AuditConversionUnit.TAuditConversion {
    
    /// <summary>
    /// Adds three materiality checkboxes, replaces one navigation item with a newly built
    /// account-balance command item at the same position, and reshapes a second item's children.
    /// </summary>
    internal void Cnv2016_3_TO_2017_1() {
      MvNavigationTreeUnit.TItemMd item = null;
      // The explicit casts throw InvalidCastException if AppStorageUnit is not a
      // TAuditStorageUnit, so this step works only on audit storage.
      AuditStorageUnit.TAuditStorageUnit storage = (AuditStorageUnit.TAuditStorageUnit) ((BaseAppStorageUnit.TBaseAppStorageUnit) AppStorageUnit);
      // Runs before any of the tree edits below.
      RemoveDuplicatedAccountClaims();
      // The materiality node is looked up by absolute address. If it or its key-amount child is
      // missing, no checkboxes are added.
      MvModelUnit.ModelNode materialityModel = ((AuditStorageUnit.TAuditStorageUnit) ((BaseAppStorageUnit.TBaseAppStorageUnit) AppStorageUnit)).ModelManager.GetModelWithAddress("/root/years[1]/company-description/MaterialityNumber");
      if (materialityModel != null) {
        MvModelUnit.ModelNode keyAmountModel = ((AuditStorageUnit.TAuditStorageUnit) ((BaseAppStorageUnit.TBaseAppStorageUnit) AppStorageUnit)).ModelManager.GetModelWithAddress("/root/years[1]/company-description/MaterialityNumber/key-amount-float-edit1");
        if (keyAmountModel != null) {
          // The three flags are stored as string models holding "false", not as boolean models.
          materialityModel.AddModel(new MvModelUnit.TStrMd("use-limit-balance-sheet-item-onkey-checkbox", "false"), true);
          materialityModel.AddModel(new MvModelUnit.TStrMd("use-distribution-amount-single-post-onkey-checkbox", "false"), true);
          materialityModel.AddModel(new MvModelUnit.TStrMd("use-classification-error-onkey-checkbox", "false"), true);
        }
      }
      // The GUID is searched across the whole storage; a null result skips the replacement.
      item = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{0BE86A1B-AD4C-484B-8367-87D37CB92DD9}", storage);
      if (item != null) {
        // The replacement command item gets its documentation levels through
        // SetAmountOfDocumentation. The flag set is a bitwise OR of seven members, so the item is
        // tied to every one of those levels.
        MvNavigationTreeUnit.TItemMd balanceItem = CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TCommandItemMd("ShowAccountBalanceView", "Saldobalanse", MvNavigationTreeUnit.TItemType.itForm, "{9670A748-99F2-4020-98D3-1C708B217446}", false, false, false), MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc);
        // Swapping extender lists moves the old item's extenders onto the replacement before the
        // old item is deleted.
        item.SwapExtenderList(balanceItem);
        MvNavigationTreeUnit.TItemMd ownerItem = (MvNavigationTreeUnit.TItemMd) ((MvModelUnit.ModelNode) item.Owner);
        // The index is read before the delete, so the replacement goes into the slot the old item
        // held. Siblings keep their order: an item at index 3 is removed, and the new one is
        // inserted at index 3.
        int index = ownerItem.FindIndex(item.Id);
        ownerItem.DeleteModel(index, true);
        ownerItem.InsertModel(index, balanceItem, true);
      }
      // The second item is also found by GUID in storage; if it is absent, none of the three edits
      // below happen.
      item = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{EDAD9DAE-64F9-42E6-836F-71A7BA51D226}", storage);
      if (item != null) {
        // Inserting at index 0 makes the new audit-report form item the first child. Unlike the
        // balance item, its documentation flags cover only the minimal, limited and full levels.
        item.InsertModel(0, ApplyDocumentationAmountFlags(new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef) AuditReportNorDocumentUnit.TMvAuditReportNorModel.AuditReportNorClassRef.ModelClass), "audit-report-data", "Opplysninger til revisjonsberetningen", 1447, "{ADC6B2C5-2E49-4834-A0AB-95D39DB235C3}", false, false, MvNavigationTreeUnit.TItemType.itForm, true, MvNavigationTreeUnit.TVisible.vsNotSet), MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull), true);
        // DeleteModelIfExists removes each listed child by GUID only when it is present, so an
        // item that lacks one of them still converts.
        item.DeleteModelIfExists("{F588A3E5-17E8-4308-93CD-B6681FC98E00}", true);
        item.DeleteModelIfExists("{3A740150-4B77-43BC-B699-24FCF147979A}", true);
      }
    }
    
    /// <summary>
    /// Adds a test to one navigation item, resets the documentation guide options, and seeds new
    /// materiality fields while clearing the five old amount fields.
    /// </summary>
    internal void Cnv2016_1_TO_2016_2() {
      MvModelUnit.ModelNode materialityModel;
      MvModelUnit.TFloatMd amountModel;
      AuditStorageUnit.TAuditStorageUnit storage = (AuditStorageUnit.TAuditStorageUnit) ((BaseAppStorageUnit.TBaseAppStorageUnit) AppStorageUnit);
      MvNavigationTreeUnit.TItemMd itemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{505E8DFB-F993-4C72-A7A5-325DCA143C3D}", storage);
      // AddAptaTestToItemMd is called only when the GUID is found in storage.
      if (itemMd != null) CountrySpecificNorUnit.TNorCountrySpecific.AddAptaTestToItemMd(itemMd);
      MvDocumentationGuideUnit.TMvDocumentationGuideModel documentationguidemodel = MvDocumentationGuideUnit.TMvDocumentationGuideModel.GetDocumentationGuideModel(MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, storage, "/root/years[1]/");
      // Assigning default sets DocumentationOptions to the zero value of TDocumentationOptionSet,
      // which discards whatever options the document held before.
      documentationguidemodel.DocumentationOptions = default(MvDocumentationGuideUnit.TDocumentationOptionSet);
      materialityModel = ((AuditStorageUnit.TAuditStorageUnit) ((BaseAppStorageUnit.TBaseAppStorageUnit) AppStorageUnit)).ModelManager.GetModelWithAddress("/root/years[1]/company-description/MaterialityNumber");
      // As in the later step, the materiality changes apply only when both the materiality node
      // and its key-amount child exist.
      if (materialityModel != null) {
        MvModelUnit.ModelNode keyAmountModel = ((AuditStorageUnit.TAuditStorageUnit) ((BaseAppStorageUnit.TBaseAppStorageUnit) AppStorageUnit)).ModelManager.GetModelWithAddress("/root/years[1]/company-description/MaterialityNumber/key-amount-float-edit1");
        if (keyAmountModel != null) {
          // Ten checkbox models, five "rowlow" and five "rowhigh", are all added as the string
          // "false".
          materialityModel.AddModel(new MvModelUnit.TStrMd("rowlow-checkbox1", "false"), true);
          materialityModel.AddModel(new MvModelUnit.TStrMd("rowlow-checkbox2", "false"), true);
          materialityModel.AddModel(new MvModelUnit.TStrMd("rowlow-checkbox3", "false"), true);
          materialityModel.AddModel(new MvModelUnit.TStrMd("rowlow-checkbox4", "false"), true);
          materialityModel.AddModel(new MvModelUnit.TStrMd("rowlow-checkbox5", "false"), true);
          materialityModel.AddModel(new MvModelUnit.TStrMd("rowhigh-checkbox1", "false"), true);
          materialityModel.AddModel(new MvModelUnit.TStrMd("rowhigh-checkbox2", "false"), true);
          materialityModel.AddModel(new MvModelUnit.TStrMd("rowhigh-checkbox3", "false"), true);
          materialityModel.AddModel(new MvModelUnit.TStrMd("rowhigh-checkbox4", "false"), true);
          materialityModel.AddModel(new MvModelUnit.TStrMd("rowhigh-checkbox5", "false"), true);
          // New float fields mostly start at 0.0. The three percent fields start at 60, 10 and
          // 100.
          materialityModel.AddModel(new MvModelUnit.TFloatMd("avarage-sum", 0.0), true);
          materialityModel.AddModel(new MvModelUnit.TFloatMd("percent-float-edit0", 60.0), true);
          materialityModel.AddModel(new MvModelUnit.TFloatMd("percent-float-edit2", 10.0), true);
          materialityModel.AddModel(new MvModelUnit.TFloatMd("percent-float-edit3", 100.0), true);
          materialityModel.AddModel(new MvModelUnit.TFloatMd("limit-balance-sheet-item-onkey-calc", 0.0), true);
          materialityModel.AddModel(new MvModelUnit.TFloatMd("classification-error-onkey-calc", 0.0), true);
          materialityModel.AddModel(new MvModelUnit.TFloatMd("distribution-amount-single-post-onkey-calc", 0.0), true);
          materialityModel.AddModel(new MvModelUnit.TFloatMd("limit-balance-sheet-item-onkey", 0.0), true);
          materialityModel.AddModel(new MvModelUnit.TFloatMd("classification-error-onkey", 0.0), true);
          materialityModel.AddModel(new MvModelUnit.TFloatMd("distribution-amount-single-post-onkey", 0.0), true);
          // Each old amount field is cleared only if present. The explicit cast requires any child
          // found at that address to be a TFloatMd; a child of another type makes it throw.
          amountModel = (MvModelUnit.TFloatMd) materialityModel.GetModelWithAddress("amount-float-edit1");
          if (amountModel != null) amountModel.Clear();
          amountModel = (MvModelUnit.TFloatMd) materialityModel.GetModelWithAddress("amount-float-edit2");
          if (amountModel != null) amountModel.Clear();
          amountModel = (MvModelUnit.TFloatMd) materialityModel.GetModelWithAddress("amount-float-edit3");
          if (amountModel != null) amountModel.Clear();
          amountModel = (MvModelUnit.TFloatMd) materialityModel.GetModelWithAddress("amount-float-edit4");
          if (amountModel != null) amountModel.Clear();
          amountModel = (MvModelUnit.TFloatMd) materialityModel.GetModelWithAddress("amount-float-edit5");
          if (amountModel != null) amountModel.Clear();
        }
      }
    }
    
    /// <summary>
    /// Runs four helper conversions first, then adds missing boolean options to the planning-stage
    /// form and missing text and boolean fields to the conclusion summary.
    /// </summary>
    internal void Cnv2015_4_TO_2016_1() {
      MvSummaryReviewUnit.TMvSummaryReviewModel summaryModel;
      MvNavigationTreeUnit.TItemMd itemMd;
      MvNavigationTreeUnit.TMvFormItemMd mformitemmd;
      AuditStorageUnit.TAuditStorageUnit storage = (AuditStorageUnit.TAuditStorageUnit) ((BaseAppStorageUnit.TBaseAppStorageUnit) AppStorageUnit);
      // These helpers run before the tree lookups below, in this fixed order.
      InsertUserControlHandlerModel();
      AddPasswordColumnInAssignmentGrid();
      RemoveBookmarks(storage);
      RenameClientResponsible();
      // The planning stage node is found by matching the text produced by converting asPlane. That
      // node is then the starting point for the GUID lookups that follow.
      itemMd = MvNavigationTreeUnit.TItemMd.FindProgramOrStageItemFromText(((AuditStorageUnit.TAuditStorageUnit) ((BaseAppStorageUnit.TBaseAppStorageUnit) AppStorageUnit)).AuditManager.GetTreeModel(true), NavigationViewTypesUnit.TNavigationViewTypesConverter.ConvertToStr(NavigationViewTypesUnit.TActiveStage.asPlane));
      itemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{19F99288-442A-4C57-B34A-FA73E494E9FF}", itemMd);
      // The cast passes a null result through, so a missing item only skips the block. A found
      // item that is not a TMvFormItemMd makes the cast throw.
      mformitemmd = (MvNavigationTreeUnit.TMvFormItemMd) MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{19F99288-442A-4C57-B34A-FA73E494E9FF}", itemMd);
      if (mformitemmd != null) {
        MvPlanningUnit.TMvPlanningModel mvplanningmodel = MvPlanningUnit.TMvPlanningModel.GetPlanningModel(MvPlanningUnit.TMvPlanningModel.PlanningKind.PlanningModelId, mformitemmd);
        if (mvplanningmodel != null) {
          // Each boolean is added with value false only when no child of that name exists, so
          // running this step twice leaves one model per name.
          if (mvplanningmodel.GetModelWithAddress("hide-posts-without-balance") == null) mvplanningmodel.AddModel(new MvModelUnit.TBoolMd("hide-posts-without-balance", false, true), true);
          if (mvplanningmodel.GetModelWithAddress("show-only-essential-posts") == null) mvplanningmodel.AddModel(new MvModelUnit.TBoolMd("show-only-essential-posts", false, true), true);
        }
      }
      // Same lookup pattern as the planning stage, now starting from the conclusion stage node
      // found through asConclusion.
      itemMd = MvNavigationTreeUnit.TItemMd.FindProgramOrStageItemFromText(((AuditStorageUnit.TAuditStorageUnit) ((BaseAppStorageUnit.TBaseAppStorageUnit) AppStorageUnit)).AuditManager.GetTreeModel(true), NavigationViewTypesUnit.TNavigationViewTypesConverter.ConvertToStr(NavigationViewTypesUnit.TActiveStage.asConclusion));
      itemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{8459637E-BFC1-44C1-9B9B-563BDFDA7B59}", itemMd);
      mformitemmd = (MvNavigationTreeUnit.TMvFormItemMd) MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{8459637E-BFC1-44C1-9B9B-563BDFDA7B59}", itemMd);
      if (mformitemmd != null) {
        summaryModel = MvSummaryReviewUnit.TMvSummaryReviewModel.GetSummaryModel(MvSummaryReviewUnit.TMvSummaryReviewModel.ReviewLookup.SummaryModelId, mformitemmd);
        if (summaryModel != null) {
          // Every summary field is added only when missing: memo and caption fields as empty
          // strings, the two add-to flags as false booleans. Existing values are never
          // overwritten.
          if (summaryModel.GetModelWithAddress("summation-memo") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("summation-memo", ""), true);
          if (summaryModel.GetModelWithAddress("add-to-pm-summary") == null) summaryModel.AddModel(new MvModelUnit.TBoolMd("add-to-pm-summary", false, true), true);
          if (summaryModel.GetModelWithAddress("add-to-letter-summary") == null) summaryModel.AddModel(new MvModelUnit.TBoolMd("add-to-letter-summary", false, true), true);
          if (summaryModel.GetModelWithAddress("summation-last-year") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("summation-last-year", ""), true);
          if (summaryModel.GetModelWithAddress("affirmation-memo") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("affirmation-memo", ""), true);
          if (summaryModel.GetModelWithAddress("conclusionofrisk-memo") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("conclusionofrisk-memo", ""), true);
          if (summaryModel.GetModelWithAddress("minutes-memo") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("minutes-memo", ""), true);
          if (summaryModel.GetModelWithAddress("minutes-last-year") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("minutes-last-year", ""), true);
          if (summaryModel.GetModelWithAddress("update-memo") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("update-memo", ""), true);
          if (summaryModel.GetModelWithAddress("update-last-year") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("update-last-year", ""), true);
          if (summaryModel.GetModelWithAddress("summary-memo") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("summary-memo", ""), true);
          if (summaryModel.GetModelWithAddress("conclusion-memo") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("conclusion-memo", ""), true);
          if (summaryModel.GetModelWithAddress("conclusion-last-year") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("conclusion-last-year", ""), true);
          if (summaryModel.GetModelWithAddress("conclusion-caption") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("conclusion-caption", ""), true);
          if (summaryModel.GetModelWithAddress("meeting-notes") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("meeting-notes", ""), true);
          if (summaryModel.GetModelWithAddress("changes-memo") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("changes-memo", ""), true);
          if (summaryModel.GetModelWithAddress("meeting-notes-last-year") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("meeting-notes-last-year", ""), true);
          if (summaryModel.GetModelWithAddress("summary-last-year") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("summary-last-year", ""), true);
          if (summaryModel.GetModelWithAddress("conclusionofrisk-memo-last-year") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("conclusionofrisk-memo-last-year", ""), true);
          if (summaryModel.GetModelWithAddress("conclusionofrisk-memo-last-year") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("conclusionofrisk-memo-last-year", ""), true);
          if (summaryModel.GetModelWithAddress("meeting-notes-last-year") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("meeting-notes-last-year", ""), true);
        }
      }
    }
    
    /// <summary>
    /// Adds the same set of missing summary fields to the conclusion-stage form as the next step
    /// does. Since each addition checks for the field first, running both steps creates each field
    /// once.
    /// </summary>
    internal void Cnv2015_3_TO_2015_4() {
      MvSummaryReviewUnit.TMvSummaryReviewModel summaryModel = null;
      // The conclusion stage node is found by its converted stage text, and then searched for the
      // summary form's GUID.
      MvNavigationTreeUnit.TItemMd itemMd = MvNavigationTreeUnit.TItemMd.FindProgramOrStageItemFromText(((AuditStorageUnit.TAuditStorageUnit) ((BaseAppStorageUnit.TBaseAppStorageUnit) AppStorageUnit)).AuditManager.GetTreeModel(true), NavigationViewTypesUnit.TNavigationViewTypesConverter.ConvertToStr(NavigationViewTypesUnit.TActiveStage.asConclusion));
      itemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{8459637E-BFC1-44C1-9B9B-563BDFDA7B59}", itemMd);
      MvNavigationTreeUnit.TMvFormItemMd mformitemmd = (MvNavigationTreeUnit.TMvFormItemMd) MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{8459637E-BFC1-44C1-9B9B-563BDFDA7B59}", itemMd);
      if (mformitemmd != null) {
        // A missing summary model for the form skips all additions.
        summaryModel = MvSummaryReviewUnit.TMvSummaryReviewModel.GetSummaryModel(MvSummaryReviewUnit.TMvSummaryReviewModel.ReviewLookup.SummaryModelId, mformitemmd);
        if (summaryModel != null) {
          // The field order and initial values match the later step exactly, so a document
          // converted by either step ends with the same summary fields.
          if (summaryModel.GetModelWithAddress("summation-memo") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("summation-memo", ""), true);
          if (summaryModel.GetModelWithAddress("add-to-pm-summary") == null) summaryModel.AddModel(new MvModelUnit.TBoolMd("add-to-pm-summary", false, true), true);
          if (summaryModel.GetModelWithAddress("add-to-letter-summary") == null) summaryModel.AddModel(new MvModelUnit.TBoolMd("add-to-letter-summary", false, true), true);
          if (summaryModel.GetModelWithAddress("summation-last-year") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("summation-last-year", ""), true);
          if (summaryModel.GetModelWithAddress("affirmation-memo") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("affirmation-memo", ""), true);
          if (summaryModel.GetModelWithAddress("conclusionofrisk-memo") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("conclusionofrisk-memo", ""), true);
          if (summaryModel.GetModelWithAddress("minutes-memo") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("minutes-memo", ""), true);
          if (summaryModel.GetModelWithAddress("minutes-last-year") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("minutes-last-year", ""), true);
          if (summaryModel.GetModelWithAddress("update-memo") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("update-memo", ""), true);
          if (summaryModel.GetModelWithAddress("update-last-year") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("update-last-year", ""), true);
          if (summaryModel.GetModelWithAddress("summary-memo") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("summary-memo", ""), true);
          if (summaryModel.GetModelWithAddress("conclusion-memo") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("conclusion-memo", ""), true);
          if (summaryModel.GetModelWithAddress("conclusion-last-year") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("conclusion-last-year", ""), true);
          if (summaryModel.GetModelWithAddress("conclusion-caption") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("conclusion-caption", ""), true);
          if (summaryModel.GetModelWithAddress("meeting-notes") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("meeting-notes", ""), true);
          if (summaryModel.GetModelWithAddress("changes-memo") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("changes-memo", ""), true);
          if (summaryModel.GetModelWithAddress("meeting-notes-last-year") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("meeting-notes-last-year", ""), true);
          if (summaryModel.GetModelWithAddress("summary-last-year") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("summary-last-year", ""), true);
          if (summaryModel.GetModelWithAddress("conclusionofrisk-memo-last-year") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("conclusionofrisk-memo-last-year", ""), true);
          if (summaryModel.GetModelWithAddress("conclusionofrisk-memo-last-year") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("conclusionofrisk-memo-last-year", ""), true);
          if (summaryModel.GetModelWithAddress("meeting-notes-last-year") == null) summaryModel.AddModel(new MvModelUnit.TStrMd("meeting-notes-last-year", ""), true);
        }
      }
    }
    
    /// <summary>
    /// Swaps the stored values of the "evaluation" and "selection" fields in the planning model for
    /// the "Summary" item of year 1.
    /// </summary>
    internal void Cnv2015_1_TO_2015_3() {
      // The planning model is located from storage by base address "/root/years[1]/" and the name
      // "Summary"; if none is found, the step does nothing.
      MvPlanningUnit.TMvPlanningModel mvplanningmodel = MvPlanningUnit.TMvPlanningModel.GetPlanningModel(MvPlanningUnit.TMvPlanningModel.PlanningKind.PlanningModelId, (BaseAppStorageUnit.TBaseAppStorageUnit) ((AuditStorageUnit.TAuditStorageUnit) ((BaseAppStorageUnit.TBaseAppStorageUnit) AppStorageUnit)), "/root/years[1]/", "Summary");
      if (mvplanningmodel != null) {
        MvModelUnit.TStrMd evaluationModel = null;
        MvModelUnit.TStrMd selectionModel = null;
        string value = "";
        // A missing field leaves its captured value as the empty string. A field found under that
        // name must be a TStrMd or the cast throws.
        evaluationModel = (MvModelUnit.TStrMd) mvplanningmodel.FindModel("evaluation", false);
        if (evaluationModel != null) value = evaluationModel.ValueAsString();
        string value1 = "";
        selectionModel = (MvModelUnit.TStrMd) mvplanningmodel.FindModel("selection", false);
        if (selectionModel != null) value1 = selectionModel.ValueAsString();
        // Both values are read before either write, which is what makes this a true swap. Example:
        // evaluation "A" and selection "B" become evaluation "B" and selection "A". If only one
        // field exists, nothing is written.
        if (evaluationModel != null && selectionModel != null) {
          selectionModel.Value = value;
          evaluationModel.Value = value1;
        }
      }
    }
  }
}
