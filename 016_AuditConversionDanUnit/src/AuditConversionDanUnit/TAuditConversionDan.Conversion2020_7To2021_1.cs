/*
 * Two conversion steps that edit the audit model tree under the first year. Both cast the shared
 * AppStorageUnit to the audit storage type. One adds an empty "usedxclid" string to the company
 * description model. The other fills the "covid19revcost" node with multi-checklist settings and a
 * two-item checklist list. It then sets the documentation amounts for one fixed id.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace AuditConversionDanUnit {
public partial class TAuditConversionDan : AuditConversionUnit.TAuditConversion {
	#region Implementation
	internal void AddUsedXclIdEntry() {
		MvCompanyDescriptionUnit.TMvCompanyDescriptionModel CompanyDescriptionModel;
		AuditStorageUnit.TAuditStorageUnit AuditStorageDelphi = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;

		// The lookup uses the first-year path and the form id from the factory's form instance.
		// When no model is found, nothing is added.
		CompanyDescriptionModel = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetCompanyDescriptionModel(AuditStorageDelphi, "/root/years[1]/", MvCompanyDescriptionUnit.TCustomerKnowledgeDescriptionModel.CustomerKnowledgeDescriptionModelFactory.FormInstance.HardCodedFormId());
		if (CompanyDescriptionModel != null)
			CompanyDescriptionModel.AddModel(new MvModelUnit.TStrMd("usedxclid", ""), true);
	}

	internal void AddMultiChecklistSettings() {
		MvModelUnit.ModelNode ThisYear, TempModel;

		AuditStorageUnit.TAuditStorageUnit AuditStorageDelphi = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;

		ThisYear = AuditStorageDelphi.ModelManager.GetModelWithAddress("/root/years[1]/covid19revcost");
		// When the covid19revcost node is missing, the checklist block is skipped, but
		// EditAmountOfDocumentation still runs.
		if (ThisYear != null) {
			// Each setting is added only when absent, so values already present are kept.
			if (ThisYear.FindModel("use-multiple-checklist", false) == null)
				ThisYear.AddModel(new MvModelUnit.TBoolMd("use-multiple-checklist", true, true), true);
			if (ThisYear.FindModel("multiplechecklistfilename", false) == null)
				ThisYear.AddModel(new MvModelUnit.TStrMd("multiplechecklistfilename", ""), true);
			// The add above ensures FindModel returns a node here. A null or empty file name
			// becomes "covid19revcost".
			if (string.IsNullOrEmpty(((MvModelUnit.TStrMd)ThisYear.FindModel("multiplechecklistfilename", false)).Value))
				((MvModelUnit.TStrMd)ThisYear.FindModel("multiplechecklistfilename", false)).Value = "covid19revcost";
			ThisYear.AddModel(new MvModelUnit.ModelNode("multichecklist-list"), true);
			// The list node is fetched again by address because the node added above is not held
			// in a variable.
			var MultipleChecklistListModel = AuditStorageDelphi.ModelManager.GetModelWithAddress("/root/years[1]/covid19revcost/multichecklist-list");
			MultipleChecklistListModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true);
			MultipleChecklistListModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true);
			// Index 0 gets the "covid19revcost" checklist, selected. Index 1 gets the
			// "covid19revcost-addstate" checklist, unselected.
			TempModel = MultipleChecklistListModel.GetModel(0);
			TempModel.AddModel(new MvModelUnit.TStrMd("item-caption", "Andre Erklæringer med sikkerhed"), true);
			TempModel.AddModel(new MvModelUnit.TStrMd("xcl-name", "covid19revcost"), true);
			TempModel.AddModel(new MvModelUnit.TBoolMd("item-selected", true, true), true);
			TempModel = MultipleChecklistListModel.GetModel(1);
			TempModel.AddModel(new MvModelUnit.TStrMd("item-caption", "Andre Erklæringer uden sikkerhed"), true);
			TempModel.AddModel(new MvModelUnit.TStrMd("xcl-name", "covid19revcost-addstate"), true);
			TempModel.AddModel(new MvModelUnit.TBoolMd("item-selected", false, true), true);
		}
		// The flags are combined bitwise, so every listed documentation amount is passed for this
		// id.
		EditAmountOfDocumentation(AuditStorageDelphi, "{BDBCCD50-7954-4878-A88F-69C27EDBAD40}", MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre);
	}
	#endregion Implementation
}
}
