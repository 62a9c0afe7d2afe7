/*
 * Upgrades a Danish audit document's model tree with new fields, default values and tree items,
 * one step per internal method of the partial TAuditConversionDan class. Every method works on the
 * same storage, reached by casting AppStorageUnit to TAuditStorageUnit. Each finds its target
 * nodes in one of three ways: by an absolute model address under /root/years[1]/, by an item GUID,
 * or through FindTreeNodeAndFormMd. It then adds child models with fixed defaults, clears amounts
 * or inserts new tree items. None of these methods calls another of them. Most lookups are
 * null-checked, so a missing node skips only the step that depends on it.
 */
using Elrevia.Delphi;
using AuditConversionUnit;
using AuditStorageUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvDocumentationGuideUnit;
using MvFundamentalDataUnit;
using MvFollowUpCheckListUnit;
using MvCompanyDescriptionUnit;
using CountrySpecificBaseUnit;
using CountrySpecificDanUnit;

namespace AuditConversionDanUnit
{
public partial class TAuditConversionDan : TAuditConversion
{
	/// <summary>
	/// Runs two steps on every call: it adds the APTA test to one audit item, then resets the
	/// documentation guide options to 0. After that it fills in the materiality section, but only
	/// when both MaterialityNumber and its key-amount-float-edit1 child exist. The materiality work
	/// adds checkbox and float defaults and clears five amount fields.
	/// </summary>
	internal void AddMaterialityCheckboxDefaults()
	{
		ModelNode materialityModel;
		TFloatMd amountModel;
		
		
		TAuditStorageUnit storage = ((TAuditStorageUnit)(AppStorageUnit));
		// A null result skips only the APTA step; the guide reset and the materiality work below
		// still run.
		TItemMd auditItem = TItemMd.FindItemMdFromGuid("{505E8DFB-F993-4C72-A7A5-325DCA143C3D}", storage);
		if(null != auditItem)
			TDanCountrySpecific.AddAptaTestToItemMd(auditItem);

		// This reset comes before the materiality early returns, so documents without a
		// materiality node still get DocumentationOptions set to 0.
		TMvDocumentationGuideModel guideModel = TMvDocumentationGuideModel.GetDocumentationGuideModel(TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, storage, "/root/years[1]/");
		guideModel.DocumentationOptions = 0;
		
		// If this node is missing, the method returns here and none of the materiality additions
		// or amount clears below take place.
		materialityModel = ((TAuditStorageUnit)(AppStorageUnit)).ModelManager.GetModelWithAddress("/root/years[1]/company-description/MaterialityNumber");

		if(null == materialityModel)
			return;
		
		// This node is only checked for existence; it is not changed. Its absence stops the method
		// before any materiality child is added.
		ModelNode keyAmountModel = ((TAuditStorageUnit)(AppStorageUnit)).ModelManager.GetModelWithAddress("/root/years[1]/company-description/MaterialityNumber/key-amount-float-edit1");
		if(null == keyAmountModel)
				return;
			
		// Five low-row and five high-row checkboxes are added, ten entries in all. Each is stored
		// as a TStrMd holding the text "false", not as a TBoolMd.
		materialityModel.AddModel(new TStrMd("rowlow-checkbox1","false"),true);
		materialityModel.AddModel(new TStrMd("rowlow-checkbox2","false"),true);
		materialityModel.AddModel(new TStrMd("rowlow-checkbox3","false"),true);
		materialityModel.AddModel(new TStrMd("rowlow-checkbox4","false"),true);
		materialityModel.AddModel(new TStrMd("rowlow-checkbox5","false"),true);

		materialityModel.AddModel(new TStrMd("rowhigh-checkbox1","false"),true);
		materialityModel.AddModel(new TStrMd("rowhigh-checkbox2","false"),true);
		materialityModel.AddModel(new TStrMd("rowhigh-checkbox3","false"),true);
		materialityModel.AddModel(new TStrMd("rowhigh-checkbox4","false"),true);
		materialityModel.AddModel(new TStrMd("rowhigh-checkbox5","false"),true);

		// The starting values are avarage-sum = 0 and percent fields edit0 = 60, edit2 = 10 and
		// edit3 = 100. There is no percent-float-edit1 in this set.
		materialityModel.AddModel(new TFloatMd("avarage-sum", 0),true);
		materialityModel.AddModel(new TFloatMd("percent-float-edit0", 60),true);
		materialityModel.AddModel(new TFloatMd("percent-float-edit2", 10),true);
		materialityModel.AddModel(new TFloatMd("percent-float-edit3", 100),true);
		
		// The three -onkey-calc fields and the three matching -onkey fields below all start at 0.
		materialityModel.AddModel(new TFloatMd("limit-balance-sheet-item-onkey-calc", 0),true);
		materialityModel.AddModel(new TFloatMd("classification-error-onkey-calc", 0),true);
		materialityModel.AddModel(new TFloatMd("distribution-amount-single-post-onkey-calc", 0),true);
		
		materialityModel.AddModel(new TFloatMd("limit-balance-sheet-item-onkey", 0),true);
		materialityModel.AddModel(new TFloatMd("classification-error-onkey", 0),true);
		materialityModel.AddModel(new TFloatMd("distribution-amount-single-post-onkey", 0),true);
		
		// Unlike the absolute addresses above, this lookup is relative to materialityModel. The
		// explicit cast assumes that any child found under this name is a TFloatMd; a node of
		// another type would raise InvalidCastException. A missing child returns null and is
		// skipped.
		amountModel = (TFloatMd)materialityModel.GetModelWithAddress("amount-float-edit1");
		if(null != amountModel)
			amountModel.Clear();
			
		amountModel = (TFloatMd)materialityModel.GetModelWithAddress("amount-float-edit2");
		if(null != amountModel)
			amountModel.Clear();

		amountModel = (TFloatMd)materialityModel.GetModelWithAddress("amount-float-edit3");
		if(null != amountModel)
			amountModel.Clear();
		
		amountModel = (TFloatMd)materialityModel.GetModelWithAddress("amount-float-edit4");
		if(null != amountModel)
			amountModel.Clear();
		
		amountModel = (TFloatMd)materialityModel.GetModelWithAddress("amount-float-edit5");
		if(null != amountModel)
			amountModel.Clear();
	}

	/// <summary>
	/// Adds three "use-…-onkey-checkbox" flags, all set to "false", to the materiality node. It
	/// uses the same two-node guard as AddMaterialityCheckboxDefaults, so both methods act on
	/// exactly the same documents.
	/// </summary>
	internal void AddMaterialityUsageCheckboxes()
	{
		ModelNode materialityModel, keyAmountModel;

		// This call comes before the early returns, so duplicated account claims are removed even
		// when the materiality node or its key-amount child is missing.
		this.RemoveDuplicatedAccountClaims();
		
		materialityModel = ((TAuditStorageUnit)(AppStorageUnit)).ModelManager.GetModelWithAddress("/root/years[1]/company-description/MaterialityNumber");

		if(null == materialityModel)
			return;

		keyAmountModel = ((TAuditStorageUnit)(AppStorageUnit)).ModelManager.GetModelWithAddress("/root/years[1]/company-description/MaterialityNumber/key-amount-float-edit1");
		if(null == keyAmountModel)
				return;
			
		// The flag names match the limit-balance-sheet-item, distribution-amount-single-post and
		// classification-error -onkey floats added in AddMaterialityCheckboxDefaults. Like the
		// checkboxes there, they are stored as the string "false".
		materialityModel.AddModel( new TStrMd( "use-limit-balance-sheet-item-onkey-checkbox", "false") , true );
		materialityModel.AddModel( new TStrMd( "use-distribution-amount-single-post-onkey-checkbox", "false") , true );
		materialityModel.AddModel( new TStrMd( "use-classification-error-onkey-checkbox", "false") , true );
		
	}

	/// <summary>
	/// Looks up one form by GUID and adds an empty special-legal-requirements text field plus two
	/// boolean flags to it. If the form is not found, nothing is added.
	/// </summary>
	internal void AddSpecialLegalRequirements()
	{
		TItemMd treeItem;
		ModelNode formModel;
		
		// Only formModel is used afterwards; treeItem is filled in by the call but not read.
		FindTreeNodeAndFormMd("{4B69C0E4-8799-4A16-9C77-BC56FDD51DE0}", out treeItem, out formModel);

		if(null != formModel)
		{
			formModel.AddModel(new TStrMd("special-legal-requirements", ""), false);
			formModel.AddModel(new TBoolMd("add-to-pm-special-legal-requirements", false, true), false);
			formModel.AddModel(new TBoolMd("add-to-letter-special-legal-requirements", false, true), false);
		}
	}

	/// <summary>
	/// Inserts a new form item captioned "Kundekendskab" under the item with GUID {41E3E90E-…}. The
	/// new item's model class name is taken from the customer knowledge description factory.
	/// </summary>
	internal void InsertCustomerKnowledgeItem()
	{
		TItemMd customerItem;
		
		TAuditStorageUnit storage = ((TAuditStorageUnit)(AppStorageUnit));

		customerItem = TItemMd.FindItemMdFromGuid("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", storage);
		// The lookup result is used without a null check, unlike the other GUID lookups in this
		// file. The new form item carries id 1503 and its own GUID. SetAmountOfDocumentation tags
		// it for the amLimited and amFull levels, and the tagged item is inserted at index 1.
		customerItem.InsertModel(1, TBaseCountrySpecific.SetAmountOfDocumentation(TDanCountrySpecific.CountryContext.DocumentationContext,  new TMvFormItemMd(ModelNode.ClassName(TCustomerKnowledgeDescriptionModel.CustomerKnowledgeDescriptionModelFactory.CustomerKnowledgeDescriptionModelFactoryInstance), "Kundekendskab", 1503, "{ACF9A4BD-3D3B-424A-858E-AE157D57DC9E}", false, false, TItemType.itForm, true), TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull) , true);
	}

	/// <summary>
	/// Runs four independent stages in order. It adds file-import fields to the fundamental data
	/// model and two grids to the follow-up checklist. It then adds an add-to-modified-conclusion
	/// flag to 34 forms found by GUID, and finally inserts two tree items. Each stage is skipped on
	/// its own when its target is missing.
	/// </summary>
	internal void AddFollowUpAndFileImportModels()
	{
		ModelNode formModel;
		TItemMd treeItem;
		ModelNode fundamentalModel;

		TAuditStorageUnit storage = ((TAuditStorageUnit)(AppStorageUnit));

		// The fundamental model is resolved under the first year's root, the same year prefix used
		// for the materiality addresses.
		fundamentalModel = TMvFundamentalDataModel.GetFundamentalModel(TMvFundamentalDataModel.FormGroupKey.RootFundamental, storage, "/root/years[1]/");
		
		if(null != fundamentalModel)
		{
			// Adds one boolean, three date fields that start at a zero TDateTime value, and an
			// empty file-name string. The boolean's name uses "closing-acc_" with an underscore,
			// while the other names use "closing-acc-".
			fundamentalModel.AddModel( new TBoolMd( "closing-acc_rowmanager-file-import-executedbybk", false, true) , true );
			fundamentalModel.AddModel( new TDateMd( "closing-acc-rowmanager-date-of-file-import-dateedit", (TDateTime)0) , true );
			fundamentalModel.AddModel( new TDateMd( "closing-acc-accmanager-date-of-file-import-dateedit", (TDateTime)0) , true );
			fundamentalModel.AddModel( new TDateMd( "closing-acc-fundamentaldata-date-of-file-import-dateedit", (TDateTime)0) , true );
			fundamentalModel.AddModel( new TStrMd( "closing-acc-file-name-edit", "") , true );
		}
		

		
		// The follow-up form item is found through the checklist factory and that factory's
		// hard-coded form id. Only when both the item and its model resolve are the two grids
		// added.
		TMvFormItemMd followUpItem  = ((TAuditStorageUnit)(AppStorageUnit)).AuditManager.FindTreeItemMd(TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance, TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance.HardCodedFormId());
		if(null != followUpItem)
		{
			ModelNode followUpModel = TMvFollowUpCheckListModel.GetFollowUpCheckListModel(TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance, followUpItem);
			if(null != followUpModel)
			{

				// The management grid has six columns. Only caption and col-note give their
				// prototype TStrMd a name; the other four prototypes have an empty name.
				TGridMd grid = new TGridMd("followup-endless-managment");
				grid.AddModel( new TColMd( "caption", new TStrMd( "caption", "")) , true );
				grid.AddModel( new TColMd( "col-note", new TStrMd( "col-note", "")) , true );
				grid.AddModel( new TColMd( "col-letter", new TStrMd( "", "")) , true );
				grid.AddModel( new TColMd( "col-ref", new TStrMd( "", "")) , true );
				grid.AddModel( new TColMd( "col-status", new TStrMd( "", "")) , true );
				grid.AddModel( new TColMd( "col-clear", new TStrMd( "", "")) , true );
				followUpModel.AddModel(grid, true);
				
				// The modified grid repeats the management layout but has five columns, because it
				// has no col-letter column.
				grid = new TGridMd("followup-endless-modified");
				grid.AddModel( new TColMd( "caption", new TStrMd( "caption", "")) , true );
				grid.AddModel( new TColMd( "col-note", new TStrMd( "col-note", "")) , true );
				grid.AddModel( new TColMd( "col-ref", new TStrMd( "", "")) , true );
				grid.AddModel( new TColMd( "col-status", new TStrMd( "", "")) , true );
				grid.AddModel( new TColMd( "col-clear", new TStrMd( "", "")) , true );
				followUpModel.AddModel(grid, true);
			}
		}
	
		// This GUID is the same one used as the parent item at the end of this method and in
		// InsertCustomerKnowledgeItem. Each of the 34 lookups that follow is independent, so an
		// unknown GUID only skips that one form.
		FindTreeNodeAndFormMd("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );


		FindTreeNodeAndFormMd("{B676FE9A-B6BA-405B-AE30-208532140E1E}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{A26B0DE0-8A4C-4311-9C36-260A2276C2B1}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{361BE9C5-67E1-426A-BF68-34CD3F6B022E}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );


		FindTreeNodeAndFormMd("{BDBCCD50-7954-4878-A88F-69C27EDBAD40}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{BB1ADF6A-966D-4D4D-B69D-6BCEFD7F73B4}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );


		FindTreeNodeAndFormMd("{2584CBFB-0729-415C-895F-66D5A01D16AB}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{5CD1BE06-040C-4383-8DAD-689450CB8ABB}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{A8BEE98D-3BFF-4F21-853E-502086E591C3}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{C89FD493-DCD3-4AD4-AA45-E3B49B42ED6A}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{4D3D1AEB-FFE6-4B0B-BDDE-0783E4ED8504}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{27E11E41-4685-43A2-9F18-421870EE882B}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{2AEF1150-8E0B-43DE-BA53-7E99141242DD}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{597CFCA2-3C8C-469B-BE24-29CC16952328}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{439CFDA2-BE9B-4734-BBC3-C550FAC88A70}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{FCC36502-C53E-4803-9DBE-66D441892874}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{EAF239D4-173E-45AC-8F05-166FBA40150E}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{DB7DD3CB-CDE9-48ED-BDBD-C81F3B163E62}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{DBA34E81-7A03-48D9-A7ED-A6DABC2E16F8}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{E831954C-F6D7-4EA1-B1B8-AB11DD8E5569}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{764FCC4E-4C50-4783-A2EB-A9A63D9072A4}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{156E615D-8DF3-4C68-A6F0-437A6A2D7490}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{5EAD21C7-93C0-483A-990A-9F41AFC70FCB}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );


		FindTreeNodeAndFormMd("{091C934B-05D5-421C-A65D-3AA9B3EF5C9A}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{BDF32ABE-249C-4F91-9408-7025FE970B72}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{7C872534-1153-4ADC-A239-CC8F04C8D1DD}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{3C3C6CFC-6AB7-405C-9CB1-A4D4613FC103}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );


		FindTreeNodeAndFormMd("{FF23174C-3F32-4281-A72A-E76EC705FF5A}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{8F0ABDA4-E686-4E65-AA0D-DC06C61052D7}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{3F3396B9-AB68-44CA-B9F2-62BE6FD7B1F0}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{1AFF1A04-82C9-40A7-835D-5DB8E7E65569}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );


		FindTreeNodeAndFormMd("{8D8CBC7B-3169-49CD-B077-6DE7884A2F7D}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{B026C677-30F3-4C20-BF12-20F65BB69932}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );

		FindTreeNodeAndFormMd("{1E3A239F-BB46-4BF3-9F39-CDE6A641B654}", out treeItem, out formModel);
		if(null != formModel)
			formModel.AddModel( new TBoolMd( "add-to-modified-conclusion", false, true) , false );
	
	
		TItemMd parentItem;
		// parentItem is reused for the two insertions below. Each new TItemMd is tagged with
		// SmallDocumentation and with the full set of eight amount-of-documentation flags, from
		// amMinimal through amFull_Acc.
		parentItem = TItemMd.FindItemMdFromGuid("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", storage);
		if(null != parentItem)
		{
			// Inserts the item captioned "Tjekliste til årets arbejde" at index 7 under the
			// {41E3E90E-…} parent.
			parentItem.InsertModel(7, TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new TItemMd("Tjekliste til årets arbejde", "{747A3CCB-EC1D-46F2-AAC2-A8F5E9AAF8E3}", true, false, false, TVisible.vsNotSet) , TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Add | TAmountOfDocumentationSet.amFull_Acc) , true);
		}

		// Uses the same item GUID that receives the APTA test in AddMaterialityCheckboxDefaults.
		// Here a new item captioned "Nærtstående parter" is inserted at index 15 under it.
		parentItem = TItemMd.FindItemMdFromGuid("{505E8DFB-F993-4C72-A7A5-325DCA143C3D}", storage);
		if(null != parentItem)
		{
			parentItem.InsertModel(15, TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new TItemMd("Nærtstående parter", "{B46BDEA5-C224-4D19-B73F-17016C93E743}", true, false, false, TVisible.vsNotSet) , TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Add | TAmountOfDocumentationSet.amFull_Acc) , true);
		}
	}


	
}
}
