/*
 * Upgrades a stored audit document in place, using the inherited AppStorageUnit cast to the audit
 * storage type. UpgradeTo2012_5 makes sure the documentation guide under "/root/years[1]/" has a
 * "documentation-options" string node. It then retypes "wcgw-use-action-list" as a boolean node in
 * seven routine descriptions: PURCHASE, SALE, SALARY, STOCK, PAYMENT, OTHER and ACCOUNTING.
 * UpgradeTo2012_4 deletes models from two program items in the examining stage of the navigation
 * tree. It also retypes "show-details" in the same seven routines and two flags in the company
 * description, then sets a static FromConvert flag. Each retype finds the old node, reads its
 * text, removes it and adds a TBoolMd at the same address.
 */
namespace AuditConversionNorUnit {

	public partial class TAuditConversionNor : AuditConversionUnit.TAuditConversion {
		/// <summary>
		/// Converts the string "wcgw-use-action-list" value into a boolean for each routine that
		/// exists. The text is compared ordinally, so only the exact text "true" becomes true. For
		/// example "true" gives true, while "True", "TRUE", "yes" and "" all give false.
		/// </summary>
		internal void UpgradeTo2012_5() {
			MvRoutineDescriptionUnit.TMvRoutineDescriptionModel VMvRoutineDescription;
			MvModelUnit.ModelNode VMd;
			string VValueStr;
			bool VValueBool;
			// Casting through object skips the compile-time conversion check, so this throws
			// InvalidCastException at run time if the storage unit is not a TAuditStorageUnit.
			AuditStorageUnit.TAuditStorageUnit VAuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)(object)AppStorageUnit;
			BaseAppStorageUnit.TBaseAppStorageUnit VBaseAppStorage = AppStorageUnit;
			MvDocumentationGuideUnit.TMvDocumentationGuideModel VMvDocumentationGuide;
			MvModelUnit.TModelManager VModelManager = VAuditStorageUnit.ModelManager;
			// Every routine and guide lookup in this method uses the same first-year path
			// "/root/years[1]/", so only that year's data is converted.
			VMvDocumentationGuide = MvDocumentationGuideUnit.TMvDocumentationGuideModel.GetDocumentationGuideModel(MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, VAuditStorageUnit, "/root/years[1]/");
			MvModelUnit.ModelNode existingMd = VMvDocumentationGuide.GetModelWithAddress("documentation-options");
			// The node is added only when no model has that address, so running this step twice
			// does not create a duplicate "documentation-options" node.
			if (existingMd == null) VMvDocumentationGuide.AddModel(new MvModelUnit.TStrMd("documentation-options", ""), true);
			// A null result means this routine is not present in the document, and its conversion
			// is skipped without error.
			VMvRoutineDescription = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionModel(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, VAuditStorageUnit, "/root/years[1]/", "PURCHASE");
			if (VMvRoutineDescription != null) {
				VMd = VMvRoutineDescription.FindModel("wcgw-use-action-list", false);
				CyveviaAddressInterfaceUnit.TAddressType VAddressType = VMd.GetAddressType();
				// The string is rewritten only when the node's address type is something other
				// than atNoChange; otherwise the old node is left untouched.
				if (VAddressType != CyveviaAddressInterfaceUnit.TAddressType.atNoChange) {
					// The node is cast to TStrMd to read its raw text, so a node of another model
					// type would throw InvalidCastException here.
					VValueStr = ((MvModelUnit.TStrMd)(VMd)).Value;
					if (string.CompareOrdinal(VValueStr, "true") == 0) VValueBool = true; else VValueBool = false;
					// The old node is removed before its replacement is added, so the routine
					// never holds two nodes with the address "wcgw-use-action-list".
					VMvRoutineDescription.RemoveModel(VMd);
					VMvRoutineDescription.AddModel(new MvModelUnit.TBoolMd("wcgw-use-action-list", VValueBool, true), true);
				}
			}
			// The same conversion is applied to the SALE routine, with the same ordinal "true"
			// test.
			VMvRoutineDescription = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionModel(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, VAuditStorageUnit, "/root/years[1]/", "SALE");
			if (VMvRoutineDescription != null) {
				VMd = VMvRoutineDescription.FindModel("wcgw-use-action-list", false);
				CyveviaAddressInterfaceUnit.TAddressType VAddressType = VMd.GetAddressType();
				if (VAddressType != CyveviaAddressInterfaceUnit.TAddressType.atNoChange) {
					VValueStr = ((MvModelUnit.TStrMd)(VMd)).Value;
					if (string.CompareOrdinal(VValueStr, "true") == 0) VValueBool = true; else VValueBool = false;
					VMvRoutineDescription.RemoveModel(VMd);
					VMvRoutineDescription.AddModel(new MvModelUnit.TBoolMd("wcgw-use-action-list", VValueBool, true), true);
				}
			}
			// The same conversion is applied to the SALARY routine.
			VMvRoutineDescription = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionModel(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, VAuditStorageUnit, "/root/years[1]/", "SALARY");
			if (VMvRoutineDescription != null) {
				VMd = VMvRoutineDescription.FindModel("wcgw-use-action-list", false);
				CyveviaAddressInterfaceUnit.TAddressType VAddressType = VMd.GetAddressType();
				if (VAddressType != CyveviaAddressInterfaceUnit.TAddressType.atNoChange) {
					VValueStr = ((MvModelUnit.TStrMd)(VMd)).Value;
					if (string.CompareOrdinal(VValueStr, "true") == 0) VValueBool = true; else VValueBool = false;
					VMvRoutineDescription.RemoveModel(VMd);
					VMvRoutineDescription.AddModel(new MvModelUnit.TBoolMd("wcgw-use-action-list", VValueBool, true), true);
				}
			}
			// The same conversion is applied to the STOCK routine.
			VMvRoutineDescription = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionModel(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, VAuditStorageUnit, "/root/years[1]/", "STOCK");
			if (VMvRoutineDescription != null) {
				VMd = VMvRoutineDescription.FindModel("wcgw-use-action-list", false);
				CyveviaAddressInterfaceUnit.TAddressType VAddressType = VMd.GetAddressType();
				if (VAddressType != CyveviaAddressInterfaceUnit.TAddressType.atNoChange) {
					VValueStr = ((MvModelUnit.TStrMd)(VMd)).Value;
					if (string.CompareOrdinal(VValueStr, "true") == 0) VValueBool = true; else VValueBool = false;
					VMvRoutineDescription.RemoveModel(VMd);
					VMvRoutineDescription.AddModel(new MvModelUnit.TBoolMd("wcgw-use-action-list", VValueBool, true), true);
				}
			}
			// The same conversion is applied to the PAYMENT routine.
			VMvRoutineDescription = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionModel(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, VAuditStorageUnit, "/root/years[1]/", "PAYMENT");
			if (VMvRoutineDescription != null) {
				VMd = VMvRoutineDescription.FindModel("wcgw-use-action-list", false);
				CyveviaAddressInterfaceUnit.TAddressType VAddressType = VMd.GetAddressType();
				if (VAddressType != CyveviaAddressInterfaceUnit.TAddressType.atNoChange) {
					VValueStr = ((MvModelUnit.TStrMd)(VMd)).Value;
					if (string.CompareOrdinal(VValueStr, "true") == 0) VValueBool = true; else VValueBool = false;
					VMvRoutineDescription.RemoveModel(VMd);
					VMvRoutineDescription.AddModel(new MvModelUnit.TBoolMd("wcgw-use-action-list", VValueBool, true), true);
				}
			}
			// The same conversion is applied to the OTHER routine.
			VMvRoutineDescription = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionModel(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, VAuditStorageUnit, "/root/years[1]/", "OTHER");
			if (VMvRoutineDescription != null) {
				VMd = VMvRoutineDescription.FindModel("wcgw-use-action-list", false);
				CyveviaAddressInterfaceUnit.TAddressType VAddressType = VMd.GetAddressType();
				if (VAddressType != CyveviaAddressInterfaceUnit.TAddressType.atNoChange) {
					VValueStr = ((MvModelUnit.TStrMd)(VMd)).Value;
					if (string.CompareOrdinal(VValueStr, "true") == 0) VValueBool = true; else VValueBool = false;
					VMvRoutineDescription.RemoveModel(VMd);
					VMvRoutineDescription.AddModel(new MvModelUnit.TBoolMd("wcgw-use-action-list", VValueBool, true), true);
				}
			}
			// The same conversion is applied to the ACCOUNTING routine, which is the last of the
			// seven.
			VMvRoutineDescription = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionModel(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, VAuditStorageUnit, "/root/years[1]/", "ACCOUNTING");
			if (VMvRoutineDescription != null) {
				VMd = VMvRoutineDescription.FindModel("wcgw-use-action-list", false);
				CyveviaAddressInterfaceUnit.TAddressType VAddressType = VMd.GetAddressType();
				if (VAddressType != CyveviaAddressInterfaceUnit.TAddressType.atNoChange) {
					VValueStr = ((MvModelUnit.TStrMd)(VMd)).Value;
					if (string.CompareOrdinal(VValueStr, "true") == 0) VValueBool = true; else VValueBool = false;
					VMvRoutineDescription.RemoveModel(VMd);
					VMvRoutineDescription.AddModel(new MvModelUnit.TBoolMd("wcgw-use-action-list", VValueBool, true), true);
				}
			}
		}
		/// <summary>
		/// Unlike UpgradeTo2012_5, these conversions map an empty value to true and any other text
		/// to false. For example "" or null gives true, while "x", "true" and "false" all give
		/// false. The navigation tree edits run first, then the routine flags, then the company
		/// description flags, and the FromConvert flag is set last.
		/// </summary>
		internal void UpgradeTo2012_4() {
			MvRoutineDescriptionUnit.TMvRoutineDescriptionModel VMvRoutineDescription;
			MvModelUnit.ModelNode VModel;
			AuditStorageUnit.TAuditStorageUnit VAuditStorage = (AuditStorageUnit.TAuditStorageUnit)(object)AppStorageUnit;
			MvNavigationTreeUnit.TItemMd VProgramMd;
			// Finds the examining-stage item in the tree model, matching it by the text form of
			// TActiveStage.asExamening.
			MvNavigationTreeUnit.TItemMd VItemMd = MvNavigationTreeUnit.TItemMd.FindProgramOrStageItemFromText(((AuditStorageUnit.TAuditStorageUnit)(object)AppStorageUnit).AuditManager.GetTreeModel(true), NavigationViewTypesUnit.TNavigationViewTypesConverter.ConvertToStr(NavigationViewTypesUnit.TActiveStage.asExamening));
			// The program item is then searched for by its fixed GUID inside that stage item only.
			VProgramMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{A44FFE38-192F-4B74-B779-380571C73445}", VItemMd);
			VProgramMd.DeleteModel(4, true);
			// The stage item is looked up again from a fresh GetTreeModel(true) call, after the
			// first deletion, rather than reusing the earlier result.
			VItemMd = MvNavigationTreeUnit.TItemMd.FindProgramOrStageItemFromText(((AuditStorageUnit.TAuditStorageUnit)(object)AppStorageUnit).AuditManager.GetTreeModel(true), NavigationViewTypesUnit.TNavigationViewTypesConverter.ConvertToStr(NavigationViewTypesUnit.TActiveStage.asExamening));
			VProgramMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{4704DFF7-6B71-402F-939B-75BAA886EF20}", VItemMd);
			VProgramMd.DeleteModel(7, true);
			VMvRoutineDescription = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionModel(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, VAuditStorage, "/root/years[1]/", "PURCHASE");
			if (VMvRoutineDescription != null) {
				// GetModelWithAddress can return null, and a missing "show-details" node leaves
				// that routine unchanged.
				VModel = VMvRoutineDescription.GetModelWithAddress("show-details");
				if (VModel != null) {
					// ValueAsString is used rather than a cast, so the node's concrete model type
					// does not matter here.
					string VValueStr = VModel.ValueAsString();
					bool VValue;
					if (string.IsNullOrEmpty(VValueStr)) VValue = true; else VValue = false;
					// The old node is removed first so that only the new TBoolMd holds the
					// "show-details" address.
					VMvRoutineDescription.RemoveModel(VModel);
					VMvRoutineDescription.AddModel(new MvModelUnit.TBoolMd("show-details", VValue, true), true);
				}
			}
			// The same "show-details" conversion is applied to the SALE routine.
			VMvRoutineDescription = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionModel(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, VAuditStorage, "/root/years[1]/", "SALE");
			if (VMvRoutineDescription != null) {
				VModel = VMvRoutineDescription.GetModelWithAddress("show-details");
				if (VModel != null) {
					string VValueStr = VModel.ValueAsString();
					bool VValue;
					if (string.IsNullOrEmpty(VValueStr)) VValue = true; else VValue = false;
					VMvRoutineDescription.RemoveModel(VModel);
					VMvRoutineDescription.AddModel(new MvModelUnit.TBoolMd("show-details", VValue, true), true);
				}
			}
			// The same "show-details" conversion is applied to the SALARY routine.
			VMvRoutineDescription = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionModel(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, VAuditStorage, "/root/years[1]/", "SALARY");
			if (VMvRoutineDescription != null) {
				VModel = VMvRoutineDescription.GetModelWithAddress("show-details");
				if (VModel != null) {
					string VValueStr = VModel.ValueAsString();
					bool VValue;
					if (string.IsNullOrEmpty(VValueStr)) VValue = true; else VValue = false;
					VMvRoutineDescription.RemoveModel(VModel);
					VMvRoutineDescription.AddModel(new MvModelUnit.TBoolMd("show-details", VValue, true), true);
				}
			}
			// The same "show-details" conversion is applied to the STOCK routine.
			VMvRoutineDescription = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionModel(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, VAuditStorage, "/root/years[1]/", "STOCK");
			if (VMvRoutineDescription != null) {
				VModel = VMvRoutineDescription.GetModelWithAddress("show-details");
				if (VModel != null) {
					string VValueStr = VModel.ValueAsString();
					bool VValue;
					if (string.IsNullOrEmpty(VValueStr)) VValue = true; else VValue = false;
					VMvRoutineDescription.RemoveModel(VModel);
					VMvRoutineDescription.AddModel(new MvModelUnit.TBoolMd("show-details", VValue, true), true);
				}
			}
			// The same "show-details" conversion is applied to the PAYMENT routine.
			VMvRoutineDescription = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionModel(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, VAuditStorage, "/root/years[1]/", "PAYMENT");
			if (VMvRoutineDescription != null) {
				VModel = VMvRoutineDescription.GetModelWithAddress("show-details");
				if (VModel != null) {
					string VValueStr = VModel.ValueAsString();
					bool VValue;
					if (string.IsNullOrEmpty(VValueStr)) VValue = true; else VValue = false;
					VMvRoutineDescription.RemoveModel(VModel);
					VMvRoutineDescription.AddModel(new MvModelUnit.TBoolMd("show-details", VValue, true), true);
				}
			}
			// The same "show-details" conversion is applied to the OTHER routine.
			VMvRoutineDescription = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionModel(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, VAuditStorage, "/root/years[1]/", "OTHER");
			if (VMvRoutineDescription != null) {
				VModel = VMvRoutineDescription.GetModelWithAddress("show-details");
				if (VModel != null) {
					string VValueStr = VModel.ValueAsString();
					bool VValue;
					if (string.IsNullOrEmpty(VValueStr)) VValue = true; else VValue = false;
					VMvRoutineDescription.RemoveModel(VModel);
					VMvRoutineDescription.AddModel(new MvModelUnit.TBoolMd("show-details", VValue, true), true);
				}
			}
			// The same "show-details" conversion is applied to the ACCOUNTING routine.
			VMvRoutineDescription = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionModel(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, VAuditStorage, "/root/years[1]/", "ACCOUNTING");
			if (VMvRoutineDescription != null) {
				VModel = VMvRoutineDescription.GetModelWithAddress("show-details");
				if (VModel != null) {
					string VValueStr = VModel.ValueAsString();
					bool VValue;
					if (string.IsNullOrEmpty(VValueStr)) VValue = true; else VValue = false;
					VMvRoutineDescription.RemoveModel(VModel);
					VMvRoutineDescription.AddModel(new MvModelUnit.TBoolMd("show-details", VValue, true), true);
				}
			}
			// Finds the tree item of the materiality-number form by its hard-coded form id. If no
			// such item exists, the company description conversion is skipped.
			MvNavigationTreeUnit.TMvFormItemMd VTreeModel = ((AuditStorageUnit.TAuditStorageUnit)(object)AppStorageUnit).AuditManager.FindTreeItemMd(MvCompanyDescriptionUnit.TMvMaterialityNumberModel.MaterialityNumberModelFactory.FormInstance, MvCompanyDescriptionUnit.TMvMaterialityNumberModel.MaterialityNumberModelFactory.FormInstance.HardCodedFormId());
			if (VTreeModel != null) {
				MvCompanyDescriptionUnit.TMvCompanyDescriptionModel VCompanyDescription = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetCompanyDescriptionModel(VTreeModel);
				if (VCompanyDescription != null) {
					// "add-to-letter-other" is only examined when "add-to-pm-other" exists, so a
					// document without the first flag keeps both nodes as they are.
					VModel = VCompanyDescription.GetModelWithAddress("add-to-pm-other");
					if (VModel != null) {
						bool VValue;
						// The default of false applies when "add-to-letter-other" is missing, so a
						// false boolean for it is still added below.
						VValue = false;
						string VValueStr = VModel.ValueAsString();
						bool VValue2;
						// As with "show-details", an empty value gives true. For example "" gives
						// VValue2 = true, and "1" gives false.
						if (string.IsNullOrEmpty(VValueStr)) VValue2 = true; else VValue2 = false;
						// The first node is removed before the second is looked up, and the second
						// is removed only if it was found.
						VCompanyDescription.RemoveModel(VModel);
						VModel = VCompanyDescription.GetModelWithAddress("add-to-letter-other");
						if (VModel != null) {
							string VValueStr2 = VModel.ValueAsString();
							if (string.IsNullOrEmpty(VValueStr2)) VValue = true; else VValue = false;
							VCompanyDescription.RemoveModel(VModel);
						}
						// Both boolean nodes are added only after the old string nodes have been
						// removed, so neither address ends up with two nodes.
						VCompanyDescription.AddModel(new MvModelUnit.TBoolMd("add-to-pm-other", VValue2, true), true);
						VCompanyDescription.AddModel(new MvModelUnit.TBoolMd("add-to-letter-other", VValue, true), true);
					}
				}
			}
			// The static flag is set only after every conversion above has finished; an exception
			// earlier in this method leaves it unchanged.
			AuditBasicUnit.Units.AuditBasicUnit.FromConvert = true;
		}
	}
}
