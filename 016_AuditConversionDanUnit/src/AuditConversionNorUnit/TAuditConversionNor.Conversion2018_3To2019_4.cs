/*
 * Upgrades an already loaded audit file, in place, across successive format steps, from 2018_2 up
 * to 2019_4, with one method per step. Every method casts AppStorageUnit to TAuditStorageUnit and
 * edits what that storage holds: the navigation tree, the form data nodes and the word-processor
 * documents with their attributes. The methods do not call one another, so running them oldest to
 * newest is left to the caller. Most lookups are null-checked so a missing node skips its step,
 * and many additions first test for an existing child so that data already present is kept.
 */
namespace AuditConversionNorUnit
{
  public partial class TAuditConversionNor : AuditConversionUnit.TAuditConversion
  {
    /// <summary>
    /// Creates a new navigation folder and moves five checklist forms into it as copies. It adds
    /// six empty generic checklist forms, removes the originals, then seeds multi-checklist
    /// selection lists under two year-one form nodes.
    /// </summary>
    internal void Cnv2019_3_TO_2019_4()
    {
      MvModelUnit.ModelNode model,
                     childModel;
      MvNavigationTreeUnit.TItemMd formItem,
                                  otherTasksItem;
      MvModelUnit.ModelNode checklistList;

      AuditStorageUnit.TAuditStorageUnit storage = AppStorageUnit as AuditStorageUnit.TAuditStorageUnit;
      // The folder is looked up by GUID in the whole storage, and the code uses it without a null
      // check, so the rest of the method assumes the folder exists.
      MvNavigationTreeUnit.TItemMd parentItem = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(@"{9C791C62-77C3-458D-B0D4-23097D70C8AC}",storage);
      // Builds the folder item and wraps it with SetAmountOfDocumentation. The set passed here
      // includes every listed documentation level, minimal through the full variants, so the
      // folder is not limited to one level, unlike the forms added below.
      otherTasksItem=CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation,new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName(MvOtherInformationTopUnit.TMvOtherInformationTopModel.OtherInformationTopModelKeys.OtherInformationTopGroupKeys),@"top",@"Andre revisjonsoppgaver og attestasjoner",1503,@"{C98AC448-5B6B-4EB2-9E6B-EE80B175DB99}",true,false,MvNavigationTreeUnit.TItemType.itActiveForms,true,MvNavigationTreeUnit.TVisible.vsAlways),MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal|MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc);

      // The third argument is passed as true here and on every AddModel call in this file.
      parentItem.InsertModel(6,otherTasksItem,true);
		 MvNavigationTreeUnit.TItemMd checklistFolder = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{9EE18505-25D9-4A46-97FF-C3BEDAFB84DA}",storage);
		 // last is captured once before the loop, which is sound because the loop only copies
		 // children and never removes them from checklistFolder.
		 for (int index = 0, last=checklistFolder.ModelCount()-1;index<=last;++index)
		 {
			 model=((MvNavigationTreeUnit.TItemMd)checklistFolder.GetModel(index));
	     // Only these five forms are copied; each GUID is passed to RemoveForm below, so copy and
	     // removal stay paired.
	     if (model.Id==@"{DB7DD3CB-CDE9-48ED-BDBD-C81F3B163E62}"||
					 model.Id==@"{DBA34E81-7A03-48D9-A7ED-A6DABC2E16F8}"||
					 model.Id==@"{E831954C-F6D7-4EA1-B1B8-AB11DD8E5569}"||
					 model.Id==@"{81A8E968-957D-4368-B346-D4514FCE79E7}"||
					 model.Id==@"{764FCC4E-4C50-4783-A2EB-A9A63D9072A4}")
					 {
						 // DuplicateByStreaming takes the model manager's class type, obtained
						 // through ClassType, rather than the instance.
						 MvModelUnit.TModelManager.DuplicatedModel modelManager=Elrevia.Delphi.TObjectHelper.ClassType(storage.ModelManager) as MvModelUnit.TModelManager.DuplicatedModel;
						 // The copy is made by streaming the node, so the new folder receives its
						 // own subtree and the source node stays in checklistFolder until
						 // RemoveForm runs.
						 childModel=MvModelUnit.TModelManager.DuplicateByStreaming(modelManager,model,"");
						 otherTasksItem.AddModel(childModel,true);
					 }
		 }

     // Each of the six new forms uses the generic checklist model class, a lowercase key, a
     // Norwegian caption, its own GUID and ordering value 0, and is restricted to amFull alone.
     // Those at minimal or limited documentation levels therefore do not get them.
     formItem=CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation,new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance),@"budget",@"Budsjett",0,@"{D56D1090-F162-465F-B98A-3A142AB6BCFA}",false,false,MvNavigationTreeUnit.TItemType.itForm,true,MvNavigationTreeUnit.TVisible.vsAlways),MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull);
     otherTasksItem.AddModel(formItem,true);

     formItem=CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation,new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance),@"lawyer",@"Advokater",0,@"{30E38920-2071-4BF3-A740-676E26506379}",false,false,MvNavigationTreeUnit.TItemType.itForm,true,MvNavigationTreeUnit.TVisible.vsAlways),MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull);
     otherTasksItem.AddModel(formItem,true);

     formItem=CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation,new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance),@"real-estate-agents",@"Eiendomsmeglere",0,@"{F62D5322-6623-448C-9641-3EFBE1D07394}",false,false,MvNavigationTreeUnit.TItemType.itForm,true,MvNavigationTreeUnit.TVisible.vsAlways),MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull);
     otherTasksItem.AddModel(formItem,true);

     formItem=CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation,new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance),@"accountants",@"Regnskapsførere",0,@"{51BE8918-E554-4CFC-B528-BACEAF9DFFBB}",false,false,MvNavigationTreeUnit.TItemType.itForm,true,MvNavigationTreeUnit.TVisible.vsAlways),MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull);
     otherTasksItem.AddModel(formItem,true);

     formItem=CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation,new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance),@"tax-funds",@"Skattefunn",0,@"{68F75104-A0C4-41FB-833D-8CA9B7E17D0E}",false,false,MvNavigationTreeUnit.TItemType.itForm,true,MvNavigationTreeUnit.TVisible.vsAlways),MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull);
     otherTasksItem.AddModel(formItem,true);

     formItem=CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation,new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance),@"foundations",@"Stiftelser",0,@"{5F6AB4A6-761F-4B6B-8558-D99077EBB70E}",false,false,MvNavigationTreeUnit.TItemType.itForm,true,MvNavigationTreeUnit.TVisible.vsAlways),MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull);
     otherTasksItem.AddModel(formItem,true);

     // Removal comes only after every copy exists. Removing first would leave the loop above
     // nothing to duplicate, and removing inside the loop would shift the indices it walks.
     RemoveForm(@"{DB7DD3CB-CDE9-48ED-BDBD-C81F3B163E62}",@"{9EE18505-25D9-4A46-97FF-C3BEDAFB84DA}");
     RemoveForm(@"{DBA34E81-7A03-48D9-A7ED-A6DABC2E16F8}",@"{9EE18505-25D9-4A46-97FF-C3BEDAFB84DA}");
     RemoveForm(@"{E831954C-F6D7-4EA1-B1B8-AB11DD8E5569}",@"{9EE18505-25D9-4A46-97FF-C3BEDAFB84DA}");
     RemoveForm(@"{81A8E968-957D-4368-B346-D4514FCE79E7}",@"{9EE18505-25D9-4A46-97FF-C3BEDAFB84DA}");
     RemoveForm(@"{764FCC4E-4C50-4783-A2EB-A9A63D9072A4}",@"{9EE18505-25D9-4A46-97FF-C3BEDAFB84DA}");


     // The years[1] address points at the first year node. If that year has no
     // founding-of-corporation node, the whole seeding block is skipped.
     model=storage.ModelManager.GetModelWithAddress(@"/root/years[1]/founding-of-corporation");
	 if (model!=null)
	 {
     // The flag is added only when missing, and it starts as true, which switches this form to a
     // list of checklists.
     if (model.FindModel(@"use-multiple-checklist",false)==null) model.AddModel(( new MvModelUnit.TBoolMd(@"use-multiple-checklist",true,true) ),true);
     if (model.FindModel(@"multiplechecklistfilename",false)==null) model.AddModel(( new MvModelUnit.TStrMd(@"multiplechecklistfilename",@"") ),true);
	 // The file name is set only when it is null or empty, so a name the user already chose
	 // survives. The default is the node's own key.
	 if (string.IsNullOrEmpty(((MvModelUnit.TStrMd)model.FindModel(@"multiplechecklistfilename",false)).Value)) ((MvModelUnit.TStrMd)model.FindModel(@"multiplechecklistfilename",false)).Value=@"founding-of-corporation";
     // A fresh list container is added without an existence check and then fetched again by its
     // full address, so the items below hang under that looked-up node.
     model.AddModel( new MvModelUnit.ModelNode(@"multichecklist-list"),true);
     checklistList=storage.ModelManager.GetModelWithAddress(@"/root/years[1]/founding-of-corporation/multichecklist-list");
     checklistList.AddModel(( new MvModelUnit.ModelNode(@"checklist-item") ) ,true);
     checklistList.AddModel(( new MvModelUnit.ModelNode(@"checklist-item") ),true);
     // GetModel(0) and GetModel(1) refer, in insertion order, to the two checklist-item nodes
     // appended just above.
     childModel=checklistList.GetModel(0);
     childModel.AddModel(( new MvModelUnit.TStrMd(@"item-caption",@"Kontantinnskudd") ) ,true);
     childModel.AddModel(( new MvModelUnit.TStrMd(@"xcl-name",@"founding-of-corporation") ) ,true);
     // Only the first entry starts selected. For example, the list opens with the cash
     // contribution checklist (xcl-name founding-of-corporation) ticked and the second, xcl-name
     // founding-of-corporation-ap, unticked.
     childModel.AddModel(( new MvModelUnit.TBoolMd(@"item-selected",true,true) ) ,true);
     childModel=checklistList.GetModel(1);
     childModel.AddModel(( new MvModelUnit.TStrMd(@"item-caption",@"Annet enn penger") ) ,true);
     childModel.AddModel(( new MvModelUnit.TStrMd(@"xcl-name",@"founding-of-corporation-ap") ) ,true);
     childModel.AddModel(( new MvModelUnit.TBoolMd(@"item-selected",false,true) ),true);
	 }

     //-------------------------------
     model=storage.ModelManager.GetModelWithAddress(@"/root/years[1]/changes-capital");
	 if (model!=null)
	 {
     // This block repeats the founding-of-corporation pattern for changes-capital, with six
     // entries instead of two.
     if (model.FindModel(@"use-multiple-checklist",false)==null) model.AddModel(( new MvModelUnit.TBoolMd(@"use-multiple-checklist",true,true) ),true);
     if (model.FindModel(@"multiplechecklistfilename",false)==null) model.AddModel(( new MvModelUnit.TStrMd(@"multiplechecklistfilename",@"") ),true);
	 if (string.IsNullOrEmpty(((MvModelUnit.TStrMd)model.FindModel(@"multiplechecklistfilename",false)).Value)) ((MvModelUnit.TStrMd)model.FindModel(@"multiplechecklistfilename",false)).Value=@"changes-capital";
     // As above, the container is added unconditionally and re-read by address before it is
     // filled.
     model.AddModel( new MvModelUnit.ModelNode(@"multichecklist-list"),true);
     checklistList=storage.ModelManager.GetModelWithAddress(@"/root/years[1]/changes-capital/multichecklist-list");
     checklistList.AddModel(( new MvModelUnit.ModelNode(@"checklist-item") ) ,true);
     checklistList.AddModel(( new MvModelUnit.ModelNode(@"checklist-item") ),true);
     checklistList.AddModel(( new MvModelUnit.ModelNode(@"checklist-item") ),true);
     checklistList.AddModel(( new MvModelUnit.ModelNode(@"checklist-item") ),true);
     checklistList.AddModel(( new MvModelUnit.ModelNode(@"checklist-item") ) ,true);
     checklistList.AddModel(( new MvModelUnit.ModelNode(@"checklist-item") ),true);
     // Entries 0 to 5 get xcl-name changes-capital, then changes-capital-2 through
     // changes-capital-6. Only index 0 is selected, so a user starts with one active checklist and
     // can tick the others.
     childModel=checklistList.GetModel(0);
     childModel.AddModel(( new MvModelUnit.TStrMd(@"item-caption",@"Kontantinnskudd") ) ,true);
     childModel.AddModel(( new MvModelUnit.TStrMd(@"xcl-name",@"changes-capital") ) ,true);
     childModel.AddModel(( new MvModelUnit.TBoolMd(@"item-selected",true,true) ) ,true);
     childModel=checklistList.GetModel(1);
     childModel.AddModel(( new MvModelUnit.TStrMd(@"item-caption",@"Konvertering av gjeld") ) ,true);
     childModel.AddModel(( new MvModelUnit.TStrMd(@"xcl-name",@"changes-capital-2") ) ,true);
     childModel.AddModel(( new MvModelUnit.TBoolMd(@"item-selected",false,true) ),true);
     childModel=checklistList.GetModel(2);
     childModel.AddModel(( new MvModelUnit.TStrMd(@"item-caption",@"Fondsemisjon") ) ,true);
     childModel.AddModel(( new MvModelUnit.TStrMd(@"xcl-name",@"changes-capital-3") ) ,true);
     childModel.AddModel(( new MvModelUnit.TBoolMd(@"item-selected",false,true) ),true);
     childModel=checklistList.GetModel(3);
     childModel.AddModel(( new MvModelUnit.TStrMd(@"item-caption",@"Tingsinnskudd") ) ,true);
     childModel.AddModel(( new MvModelUnit.TStrMd(@"xcl-name",@"changes-capital-4") ) ,true);
     childModel.AddModel(( new MvModelUnit.TBoolMd(@"item-selected",false,true) ),true);
     childModel=checklistList.GetModel(4);
     childModel.AddModel(( new MvModelUnit.TStrMd(@"item-caption",@"Dekning av tap") ) ,true);
     childModel.AddModel(( new MvModelUnit.TStrMd(@"xcl-name",@"changes-capital-5") ) ,true);
     childModel.AddModel(( new MvModelUnit.TBoolMd(@"item-selected",false,true) ) ,true);
     childModel=checklistList.GetModel(5);
     childModel.AddModel(( new MvModelUnit.TStrMd(@"item-caption",@"Nedsettelse andre formål") ) ,true);
     childModel.AddModel(( new MvModelUnit.TStrMd(@"xcl-name",@"changes-capital-6") ) ,true);
     childModel.AddModel(( new MvModelUnit.TBoolMd(@"item-selected",false,true) ),true);
	 }
    }

    /// <summary>
    /// Adds missing memo and flag fields to the conclusion summary model and calls
    /// MoveAndRenameTaTestPage. It adds a second street-address field and rewrites the checklist
    /// caption, category and template name to the double-k spelling "Sjekkliste".
    /// </summary>
    internal void Cnv2019_1_TO_2019_3()
    {
      int index;
      WordProcessorModelUnit.TWordProcessorModel wpModel;
      MvSummaryReviewUnit.TMvSummaryReviewModel summaryModel;
      AuditWpAttributeUnit.TAuditWpAttribute wpAttribute;
      AuditStorageUnit.TAuditStorageUnit storage = AppStorageUnit as AuditStorageUnit.TAuditStorageUnit;
      // Finds the stage item for the conclusion stage by its text form, which comes from
      // converting the asConclusion enum value to a string.
      MvNavigationTreeUnit.TItemMd stageItem = MvNavigationTreeUnit.TItemMd.FindProgramOrStageItemFromText(storage.AuditManager.GetTreeModel(true), NavigationViewTypesUnit.TNavigationViewTypesConverter.ConvertToStr(NavigationViewTypesUnit.TActiveStage.asConclusion));
			// stageItem is replaced by the item with this GUID, and the next line searches from
			// that item for the same GUID again.
			stageItem=MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(@"{8459637E-BFC1-44C1-9B9B-563BDFDA7B59}",stageItem);
			// A direct cast is used, so a null result passes through as null and the following
			// check skips the summary step.
			MvNavigationTreeUnit.TMvFormItemMd formItem=(MvNavigationTreeUnit.TMvFormItemMd)MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(@"{8459637E-BFC1-44C1-9B9B-563BDFDA7B59}",stageItem);
			if (formItem!=null)
			{
				summaryModel=MvSummaryReviewUnit.TMvSummaryReviewModel.GetSummaryModel(MvSummaryReviewUnit.TMvSummaryReviewModel.ReviewLookup.Instance,formItem);
	      if (summaryModel!=null)
		    {

	      // Each field is added only when GetModelWithAddress finds no child of that name. Running
	      // this step twice therefore adds no duplicates, and existing text or flags are kept.
	      if (summaryModel.GetModelWithAddress(@"significant-memo")==null) {summaryModel.AddModel(( new MvModelUnit.TStrMd(@"significant-memo",@"") ),true);}
	      if (summaryModel.GetModelWithAddress(@"summation-memo")==null) {summaryModel.AddModel(( new MvModelUnit.TStrMd(@"summation-memo",@"") ),true);}
	      // The add-to-* flags all start false, so no existing summary text is pulled into the PM,
	      // letter or modified outputs until a user opts in.
	      if (summaryModel.GetModelWithAddress(@"add-to-pm-summary")==null) {summaryModel.AddModel(( new MvModelUnit.TBoolMd(@"add-to-pm-summary",false,true) ),true);}
	      if (summaryModel.GetModelWithAddress(@"add-to-letter-summary")==null) {summaryModel.AddModel(( new MvModelUnit.TBoolMd(@"add-to-letter-summary",false,true) ),true);}
	      if (summaryModel.GetModelWithAddress(@"add-to-modified-summary")==null) {summaryModel.AddModel(( new MvModelUnit.TBoolMd(@"add-to-modified-summary",false,true) ),true);}
	      if (summaryModel.GetModelWithAddress(@"add-to-pm-conclusion2")==null) {summaryModel.AddModel(( new MvModelUnit.TBoolMd(@"add-to-pm-conclusion2",false,true) ),true);}
	      if (summaryModel.GetModelWithAddress(@"add-to-letter-conclusion2")==null) {summaryModel.AddModel(( new MvModelUnit.TBoolMd(@"add-to-letter-conclusion2",false,true) ),true);}
	      if (summaryModel.GetModelWithAddress(@"add-to-modified-conclusion2")==null) {summaryModel.AddModel(( new MvModelUnit.TBoolMd(@"add-to-modified-conclusion2",false,true) ),true);}
	      if (summaryModel.GetModelWithAddress(@"summation-last-year")==null) {summaryModel.AddModel(( new MvModelUnit.TStrMd(@"summation-last-year",@"") ),true);}
	      if (summaryModel.GetModelWithAddress(@"affirmation-memo")==null) {summaryModel.AddModel(( new MvModelUnit.TStrMd(@"affirmation-memo",@"") ),true);}

	      // The memo and last-year pairs below follow the same rule: string fields start empty and
	      // are created only when missing.
	      if (summaryModel.GetModelWithAddress(@"conclusionofrisk-memo")==null) {summaryModel.AddModel(( new MvModelUnit.TStrMd(@"conclusionofrisk-memo",@"") ),true);}
		    if (summaryModel.GetModelWithAddress(@"conclusionofrisk-memo-last-year")==null) {summaryModel.AddModel(( new MvModelUnit.TStrMd(@"conclusionofrisk-memo-last-year",@"") ),true);}

		    if (summaryModel.GetModelWithAddress(@"minutes-memo")==null) {summaryModel.AddModel(( new MvModelUnit.TStrMd(@"minutes-memo",@"") ),true);}
		    if (summaryModel.GetModelWithAddress(@"minutes-last-year")==null) {summaryModel.AddModel(( new MvModelUnit.TStrMd(@"minutes-last-year",@"") ),true);}

	      if (summaryModel.GetModelWithAddress(@"update-memo")==null) {summaryModel.AddModel(( new MvModelUnit.TStrMd(@"update-memo",@"") ),true);}
		    if (summaryModel.GetModelWithAddress(@"update-last-year")==null) {summaryModel.AddModel(( new MvModelUnit.TStrMd(@"update-last-year",@"") ),true);}

		    if (summaryModel.GetModelWithAddress(@"summary-memo")==null) {summaryModel.AddModel(( new MvModelUnit.TStrMd(@"summary-memo",@"") ),true);}
		    if (summaryModel.GetModelWithAddress(@"summary-last-year")==null) {summaryModel.AddModel(( new MvModelUnit.TStrMd(@"summary-last-year",@"") ),true);}

	      if (summaryModel.GetModelWithAddress(@"conclusion-memo")==null) {summaryModel.AddModel(( new MvModelUnit.TStrMd(@"conclusion-memo",@"") ),true);}
		    if (summaryModel.GetModelWithAddress(@"conclusion-last-year")==null) {summaryModel.AddModel(( new MvModelUnit.TStrMd(@"conclusion-last-year",@"") ),true);}
		    if (summaryModel.GetModelWithAddress(@"conclusion-caption")==null) {summaryModel.AddModel(( new MvModelUnit.TStrMd(@"conclusion-caption",@"") ),true);}

		    if (summaryModel.GetModelWithAddress(@"meeting-notes")==null) {summaryModel.AddModel(( new MvModelUnit.TStrMd(@"meeting-notes",@"") ),true);}
		    if (summaryModel.GetModelWithAddress(@"meeting-notes-last-year")==null) {summaryModel.AddModel(( new MvModelUnit.TStrMd(@"meeting-notes-last-year",@"") ),true);}

		    if (summaryModel.GetModelWithAddress(@"changes-memo")==null) {summaryModel.AddModel(( new MvModelUnit.TStrMd(@"changes-memo",@"") ),true);}
			  }
			}
		// This runs whether or not the summary model was found above.
		MoveAndRenameTaTestPage();

		// The fundamental data model is looked up for the first year. When it is null, the extra
		// address field is not added.
		MvModelUnit.ModelNode fundamentalModel = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance,storage,@"/root/years[1]/");
		if (fundamentalModel!=null)
		{
			// Unlike the summary fields above, this one is added with no prior existence check.
			fundamentalModel.AddModel(( new MvModelUnit.TStrMd(@"address-street-2-edit",@"") ),true);
		}

		// Only the caption of the tree item changes here; the word-processor documents filed under
		// the old spelling are fixed in the loop that follows.
		MvNavigationTreeUnit.TItemMd checklistItem = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(@"{CFEC821A-DBD6-4C34-B03E-A2AA31D7C32A}",storage);
		if (checklistItem!=null)
		{
				checklistItem.Caption = @"Sjekkliste for årets revisjon";
		}

		// The loop walks the model manager's list from the last index down to 0. It uses the
		// TMEPModelManager cast for the count and get_Models for each document.
		for(index=((CYVEVIAModelManagerUnit.TMEPModelManager) storage.WpModelManager).ModelsCount-1;index>=0;--index)
		{
			wpModel=storage.WpModelManager.get_Models(index);
			wpAttribute=AuditWpRoutinesUnit.TWpRoutines.GetWpAttribute(wpModel);
			// The category test uses ==, so it is an exact, case-sensitive match on the single-k
			// spelling. A category that differs only in case is left alone.
			if (wpAttribute.Category==@"Sjekliste for årets revisjon")
			{
				// AnsiReplaceStr replaces every occurrence in the title. For example, a title
				// "Sjekliste for årets revisjon - lager" becomes "Sjekkliste for årets revisjon -
				// lager", and any suffix is kept.
				wpModel.Title = Elrevia.Vcl.Units.StrUtils.AnsiReplaceStr(wpModel.Title,@"Sjekliste for årets revisjon",@"Sjekkliste for årets revisjon");
				wpAttribute.Category = @"Sjekkliste for årets revisjon";
			}
		}

	  // The template is found by its template-document GUID, and both its caption and category are
	  // set to the corrected text. When no such template exists, this step is skipped.
	  DocumentGeneratorModelUnit.TDocumentGeneratorModel template = AuditWpRoutinesUnit.TWpRoutines.GetTemplateFromTemplateDocIdGuid(storage,@"{0384D540-DEA6-43EC-9E1D-5F6C7BEF825D}");
	  if (template!=null)
	  {
			AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute templateAttribute = AuditWpRoutinesUnit.TWpRoutines.GetWpTemplateAttribute(template);
			templateAttribute.TemplateDocCaption=@"Sjekkliste for årets revisjon";
			templateAttribute.Category=@"Sjekkliste for årets revisjon";
	  }
    }

    /// <summary>
    /// Adds a boolean col-hasmod column to the follow-up checklist's followup-endless-modified grid
    /// and fills it with one false cell per existing row.
    /// </summary>
    internal void Cnv2018_3_TO_2019_1()
    {
      MvNavigationTreeUnit.TMvFormItemMd formItem;
      AuditStorageUnit.TAuditStorageUnit storage = AppStorageUnit as AuditStorageUnit.TAuditStorageUnit;
      // The form item is found through the follow-up factory and its hard-coded form id. Each
      // later lookup is null-checked, so a file without this form or grid passes through
      // unchanged.
      formItem = storage.AuditManager.FindTreeItemMd(MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance,MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance.HardCodedFormId());
      if (formItem!=null)
      {
	      MvModelUnit.ModelNode checkListModel, grid;

	      checkListModel = MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.GetFollowUpCheckListModel(MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance, formItem);
        if (checkListModel !=null)
        {
		      // The grid result is cast with a direct cast to TGridMd and stored in a ModelNode
		      // variable, then used only through ModelNode members.
		      grid = (MvModelUnit.TGridMd) checkListModel.GetModelWithAddress(@"followup-endless-modified");
		      if (grid!=null)
		      {
						// The new column is created with a template bool cell, false and unnamed,
						// and holds no row cells yet.
						grid.AddModel(( new MvModelUnit.TColMd(@"col-hasmod",( new MvModelUnit.TBoolMd(@"",false,true) ) )),true);

						// The caption column serves as the row count reference. If it is absent,
						// the new column stays empty.
						MvModelUnit.TColMd column = (MvModelUnit.TColMd)grid.GetModelWithAddress(@"caption");
						if (column!=null)
						{
							// rowCount is the number of cells in caption. For example, 4 rows give
							// 4 new false cells, which keeps the new column as long as the caption
							// column.
							int rowCount = ((MvModelUnit.ModelNode)column).ModelCount();
						  column = (MvModelUnit.TColMd) grid.GetModelWithAddress(@"col-hasmod");
						  if (column!=null)
						  {
									// Appended cells line up with rows by position, so the count
									// has to match exactly.
									for (int index = 0, last = rowCount-1; index<=last; index=index+1)
									{
									  ((MvModelUnit.ModelNode)column).AddModel(( new MvModelUnit.TBoolMd(@"col-hasmod",false,true) ),true);
									}
						  }
						}
					 }
				}
      }
    }

    /// <summary>
    /// Adds two unset flags to one form, adds a col-status2 string column to the follow-up grid and
    /// renames the engagement-letter reports and categories to "Engasjementbrev". It copies the
    /// letter folder's items into a target folder, then calls MoveConnectedWpTo.
    /// </summary>
    internal void Cnv2018_2_TO_2018_3()
    {
      int index;
      MvModelUnit.ModelNode duplicate;
      AuditStorageUnit.TAuditStorageUnit storage = AppStorageUnit as AuditStorageUnit.TAuditStorageUnit;
      // AddUnsetBoolModels receives this instance, the form GUID and the two flag names to add to
      // that form.
      AddUnsetBoolModels(this,@"{B7D49726-9E32-4E57-8D99-6C31BE291DD8}",new string[]{@"add-to-modified-special-interest",@"add-to-modified-general-condition"});

      MvNavigationTreeUnit.TMvFormItemMd followUpItem;
      followUpItem = storage.AuditManager.FindTreeItemMd(MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance,MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance.HardCodedFormId());
      if (followUpItem!=null)
      {
	      MvModelUnit.ModelNode checkListModel;
	      checkListModel = MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.GetFollowUpCheckListModel(MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance, followUpItem);
        if (checkListModel !=null)
        {
		      MvModelUnit.ModelNode grid;
		      grid = (MvModelUnit.TGridMd) checkListModel.GetModelWithAddress(@"followup-endless-modified");
		      if (grid!=null)
		      {
						// The new column's template cell and every filled cell carry the same
						// placeholder text, "[Foretag valg]", so new and existing rows start
						// alike.
						grid.AddModel(( new MvModelUnit.TColMd(@"col-status2",( new MvModelUnit.TStrMd(@"[Foretag valg]") )) ),true);

						MvModelUnit.TColMd column = (MvModelUnit.TColMd)grid.GetModelWithAddress(@"caption");
						if (column!=null)
						{
							// As in the 2019_1 step, the caption column's cell count decides how
							// many cells the new column gets.
							int rowCount = ((MvModelUnit.ModelNode)column).ModelCount();
						  column = (MvModelUnit.TColMd) grid.GetModelWithAddress(@"col-status2");
						  if (column!=null)
						  {
									// This loop counts down, but its index is never used, so it
									// only appends rowCount identical cells; a rowCount of 0 adds
									// none.
									for (index = rowCount-1; index>=0; index=index-1)
									{
									  ((MvModelUnit.ModelNode)column).AddModel(( new MvModelUnit.TStrMd(@"col-status2",@"[Foretag valg]") ) ,true);
									}
						  }
						}
					 }
        }
      }
      MvNavigationTreeUnit.TItemMd letterFolder,targetFolder;
      // Both folders are looked up by GUID across the whole storage. The rename and the copy below
      // each check for null on their own.
      letterFolder = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(@"{A1AB470D-15B5-482E-A2FE-DB8C4354257B}",storage);
      targetFolder = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(@"{69AF2BA9-F6DD-408F-85A4-E263D430262B}",storage);
      if (letterFolder!=null)
      {
	      int count;
    		count=letterFolder.ModelCount();
    		// Only TReportToWp children are renamed, and any other child type is left as it is.
    		// This runs before the copy below, so the copies already carry the new caption.
    		for (index = count - 1; index >=  0; index=index-1)
    		{
    		  if (letterFolder.GetModel(index) is MvNavigationTreeUnit.TReportToWp)
    		  {
      	    ((MvNavigationTreeUnit.TReportToWp) letterFolder.GetModel(index)).Caption = @"Engasjementbrev";
    		  }
    		}

		// This category rename is nested inside the letterFolder check, so it is skipped when that
		// folder is missing even though it reads only the word-processor list.
		for (index = ((CYVEVIAModelManagerUnit.TMEPModelManager) storage.WpModelManager).ModelsCount - 1; index >=  0; index=index-1)
		{
			AuditWpAttributeUnit.TAuditWpAttribute wpattribute = AuditWpRoutinesUnit.TWpRoutines.GetWpAttribute(storage.WpModelManager.get_Models(index));
			// SameText compares without regard to case, so "avtalebrev" or "AVTALEBREV" is also
			// rewritten. The 2019_1 checklist rename, by contrast, uses an exact match.
			if (Elrevia.Vcl.Units.SysUtils.SameText(wpattribute.Category,@"Avtalebrev"))
				wpattribute.Category = @"Engasjementbrev";
		}
      }

      // Copying needs both folders. Each child is cast directly to TItemMd, and the originals stay
      // in letterFolder because nothing here removes them.
      if (letterFolder!=null && targetFolder!=null)
      {
      int last;
      for (index = 0, last = letterFolder.ModelCount() - 1; index <=  last; ++index)
      {
	    	MvNavigationTreeUnit.TItemMd sourceItem = (MvNavigationTreeUnit.TItemMd) letterFolder.GetModel(index);
    		// Each item is duplicated by streaming through the model manager's class type, as in
    		// the 2019_4 step, so the target folder gets its own subtree.
    		duplicate = MvModelUnit.TModelManager.DuplicateByStreaming(Elrevia.Delphi.TObjectHelper.ClassType(storage.ModelManager) as MvModelUnit.TModelManager.DuplicatedModel,sourceItem,@"");
    		// The copy's Owner is set to the target folder before AddModel attaches it there.
    		duplicate.Owner = targetFolder;
	  	  targetFolder.AddModel(duplicate,true);
      }
      }
      // This runs whether or not either folder was found; the category text passed is the renamed
      // "Engasjementbrev".
      MoveConnectedWpTo(storage,EngagementLetterItems.Arr,@"Engasjementbrev");
    }
  }
}// namespace AuditConversionNorUnit
