/*
 * Migrates a Danish audit model from the 2019.3 layout to 2019.4 by rebuilding parts of the
 * navigation tree and adding checklist data. Cnv2019_3_TO_2019_4 first looks up a parent item by
 * GUID. Under it, two copying pages are replaced with new top-level form items that hold streamed
 * copies of the old pages and their children. The old items are then removed with RemoveForm. Six
 * of the copied children are moved on into a third new top item. Last, the
 * "founding-of-corporation" and "changes-capital" nodes of the first year get a multi-checklist
 * list with fixed entries.
 */
namespace AuditConversionDanUnit {
    using AuditConversionUnit;
    using AuditStorageUnit;
    using CountrySpecificBaseUnit;
    using MvNavigationTreeUnit;
    
    
    public partial class TAuditConversionDan : TAuditConversion {
        
        /// <summary>
        /// Runs as one pass over the model held by AppStorageUnit; every lookup, insert and removal
        /// changes that shared tree, so the steps below depend on their order.
        /// </summary>
        internal void Cnv2019_3_TO_2019_4() {
			 MvModelUnit.ModelNode LMdModel; 
			 MvModelUnit.ModelNode LRpActMd; 
			 int i; 
			MvModelUnit.ModelNode LItemMd; 
			// Starts as null and is set only inside the second block, so the loop that moves items
			// into the third top item does nothing when that block is skipped.
			TItemMd LGeneralActionsItemMd = null;

			// AppStorageUnit is cast so that its ModelManager, which every duplicate and address
			// lookup below uses, can be reached.
			TAuditStorageUnit LDataBaseManager = (TAuditStorageUnit) (AppStorageUnit);
			// The parent item under which the new top items are inserted; the page to rebuild and
			// the item removed at the end of this block both hang from it.
			TItemMd LFormItemMd1 = TItemMd.FindItemMdFromGuid("{9C791C62-77C3-458D-B0D4-23097D70C8AC}", LDataBaseManager);
			// When the parent item is not found, this whole block is skipped and no copying page
			// is rebuilt.
			if ( LFormItemMd1 != null )
			{
					TItemMd LNewTopItemMd; 
					TItemMd LDataBaseAssettAndLiabilitiesItem;
					LDataBaseAssettAndLiabilitiesItem = TItemMd.FindItemMdFromGuid("{091C934B-05D5-421C-A65D-3AA9B3EF5C9A}", LDataBaseManager);
					// Builds the new "Gennemgang af årsregnskab" top form item and marks it for
					// each of the eight documentation levels OR-ed together here.
					LNewTopItemMd = TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new 
						TMvFormItemMd(MvModelUnit.ModelNode.ClassName(MvAssesmTopUnit.TMvAssesmTopModel.AssesmTopModelKeys.AssesmTopGroupKeys), "top", "Gennemgang af årsregnskab", 1500, "{DFCC9AAE-049A-4BB1-B9CD-96B143FC77CB}", true, false, TItemType.itForm, true, TVisible.vsNotSet), (
						TAmountOfDocumentationSet.amMinimal | 
						TAmountOfDocumentationSet.amLimited | 
						TAmountOfDocumentationSet.amFull | 
						TAmountOfDocumentationSet.amFull_Min | 
						TAmountOfDocumentationSet.amFull_Lim | 
						TAmountOfDocumentationSet.amFull_Full | 
						TAmountOfDocumentationSet.amFull_Add | 
						TAmountOfDocumentationSet.amFull_Acc));
					// Inserts the new item at child position 4 of the parent; later inserts at 3
					// and 6 use the child list as it stands after this insert and the removals
					// that follow.
					LFormItemMd1.InsertModel(4, LNewTopItemMd, true);
					// The type and menu flag are changed before the page is streamed, so the copy
					// below already carries them.
					LDataBaseAssettAndLiabilitiesItem.ItemType = TItemType.itForm; //Omvandla Kopieringssidan till en vanlig ikon istället för default
					LDataBaseAssettAndLiabilitiesItem.IsMenu = false; //Ska vara en toppikon = ingen meny
					// The page itself is duplicated first, so its copy becomes the first child of
					// the new top item and its own children follow it.
					LRpActMd = MvModelUnit.TModelManager.DuplicateByStreaming(Elrevia.Delphi.Units.System.GetMetaFromObject(LDataBaseManager.ModelManager) as MvModelUnit.TModelManager.DuplicatedModel, LDataBaseAssettAndLiabilitiesItem, "");
					LNewTopItemMd.AddModel(LRpActMd, true);
					// Copies each child of the old page in turn; duplication leaves the originals
					// in place, and the RemoveForm calls after the loop take them out.
					for (i = 0; i <= LDataBaseAssettAndLiabilitiesItem.ModelCount() - 1; i++)
					{
						LMdModel = (TItemMd) LDataBaseAssettAndLiabilitiesItem.GetModel(i);
						LRpActMd = MvModelUnit.TModelManager.DuplicateByStreaming(Elrevia.Delphi.Units.System.GetMetaFromObject(LDataBaseManager.ModelManager) as MvModelUnit.TModelManager.DuplicatedModel, LMdModel, "");
						LNewTopItemMd.AddModel(LRpActMd, true);
					} //for
					//Ta bort Kopiering av revisonsannteckningar till rev. berättelsen
					RemoveForm("{BDF32ABE-249C-4F91-9408-7025FE970B72}", "{091C934B-05D5-421C-A65D-3AA9B3EF5C9A}");
					//Ta bort Kopiering av avbrott i revisionen till rev. berättelsen
					RemoveForm("{7C872534-1153-4ADC-A239-CC8F04C8D1DD}", "{091C934B-05D5-421C-A65D-3AA9B3EF5C9A}");
					//Ta bort Kopiering av ej fullgjorda revisorsanvisningar till rev. berättelsen
					RemoveForm("{3C3C6CFC-6AB7-405C-9CB1-A4D4613FC103}", "{091C934B-05D5-421C-A65D-3AA9B3EF5C9A}");
					//Ta bort Kopiering av väsentliga händelser till rev. berättelsen
					RemoveForm("{FF23174C-3F32-4281-A72A-E76EC705FF5A}", "{091C934B-05D5-421C-A65D-3AA9B3EF5C9A}");
					//Ta bort Kopiering av fortsatt drift till rev. berättelsen
					RemoveForm("{8F0ABDA4-E686-4E65-AA0D-DC06C61052D7}", "{091C934B-05D5-421C-A65D-3AA9B3EF5C9A}");
					//Ta bort Kopiering av bastaxering till rev. berättelsen
					RemoveForm("{3F3396B9-AB68-44CA-B9F2-62BE6FD7B1F0}", "{091C934B-05D5-421C-A65D-3AA9B3EF5C9A}");
					//Ta bort Kopiering av undanröjande av kvalifikationen till rev. berättelsen
					RemoveForm("{1AFF1A04-82C9-40A7-835D-5DB8E7E65569}", "{091C934B-05D5-421C-A65D-3AA9B3EF5C9A}");
					//Ta bort iconen "Kopiering till rev. berättelsen"
					RemoveForm("{091C934B-05D5-421C-A65D-3AA9B3EF5C9A}", "{9C791C62-77C3-458D-B0D4-23097D70C8AC}");
				} //if exists
				  //Samma för Kopierings av revisonsannteckningar till styrelsen:
			 
			LFormItemMd1 = TItemMd.FindItemMdFromGuid("{9C791C62-77C3-458D-B0D4-23097D70C8AC}", LDataBaseManager);
		 

			// The parent is looked up a second time after the first block; if it is still not
			// found, no "Generelle handlinger" item is built and LGeneralActionsItemMd stays null.
			if ( LFormItemMd1 != null )
			{
					TItemMd LDataBaseManagmentReviewTopItem;
					LDataBaseManagmentReviewTopItem = TItemMd.FindItemMdFromGuid("{361BE9C5-67E1-426A-BF68-34CD3F6B022E}", LDataBaseManager);
					// Builds "Generelle handlinger" the same way as the first new top item, with 0
					// instead of 1500 as the fourth argument and its own GUID, which later
					// RemoveForm calls name as the parent.
					LGeneralActionsItemMd = TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new TMvFormItemMd(MvModelUnit.ModelNode.ClassName(MvGeneralActionsTopUnit.TMvGeneralActionsTopModel.GeneralActionsTopModelKeys.GeneralActionsTopGroupKeys), "top", "Generelle handlinger", 0, "{639D2AED-33CE-459A-B1EA-9BE5F6A95801}", true, false, TItemType.itForm, true, TVisible.vsNotSet), (
						TAmountOfDocumentationSet.amMinimal | 
						TAmountOfDocumentationSet.amLimited | 
						TAmountOfDocumentationSet.amFull | 
						TAmountOfDocumentationSet.amFull_Min | 
						TAmountOfDocumentationSet.amFull_Lim | 
						TAmountOfDocumentationSet.amFull_Full | 
						TAmountOfDocumentationSet.amFull_Add | 
						TAmountOfDocumentationSet.amFull_Acc));
					// Inserted at position 3, which comes before the item inserted at 4 in the
					// first block.
					LFormItemMd1.InsertModel(3, LGeneralActionsItemMd, true);
					// As in the first block, the flags are set before streaming so that the copy
					// is a plain form and not a menu.
					LDataBaseManagmentReviewTopItem.ItemType = TItemType.itForm; //Omvandla Kopieringssidan till en vanlig ikon istället för default
					LDataBaseManagmentReviewTopItem.IsMenu = false; //Ska vara en toppikon = ingen meny
					// Index 0 of LGeneralActionsItemMd becomes the copy of the old page itself;
					// the loop below checks it against the six GUIDs too, along with the copied
					// children.
					LRpActMd = MvModelUnit.TModelManager.DuplicateByStreaming(Elrevia.Delphi.Units.System.GetMetaFromObject(LDataBaseManager.ModelManager) as MvModelUnit.TModelManager.DuplicatedModel, LDataBaseManagmentReviewTopItem, "");
					LGeneralActionsItemMd.AddModel(LRpActMd, true);
					// Duplicates every child of the old page, including the six items without a
					// comment that are removed further down; those six are then moved out of this
					// new item.
					for (i = 0; i <= LDataBaseManagmentReviewTopItem.ModelCount() - 1; i++)
					{
						LMdModel = (TItemMd) LDataBaseManagmentReviewTopItem.GetModel(i);
						LRpActMd = MvModelUnit.TModelManager.DuplicateByStreaming(Elrevia.Delphi.Units.System.GetMetaFromObject(LDataBaseManager.ModelManager) as MvModelUnit.TModelManager.DuplicatedModel, LMdModel, "");
						LGeneralActionsItemMd.AddModel(LRpActMd, true);
					} //for
					//Ta bort Kopieringen av rev. annteckningar till styrelsen
					RemoveForm("{BDBCCD50-7954-4878-A88F-69C27EDBAD40}", "{361BE9C5-67E1-426A-BF68-34CD3F6B022E}"); //Granskning av revisonen
					RemoveForm("{BB1ADF6A-966D-4D4D-B69D-6BCEFD7F73B4}", "{361BE9C5-67E1-426A-BF68-34CD3F6B022E}"); //Brister i det interna kontrollsystemet
					RemoveForm("{2584CBFB-0729-415C-895F-66D5A01D16AB}", "{361BE9C5-67E1-426A-BF68-34CD3F6B022E}"); //Förvärvet av egna aktier
					RemoveForm("{5CD1BE06-040C-4383-8DAD-689450CB8ABB}", "{361BE9C5-67E1-426A-BF68-34CD3F6B022E}"); //Uppdragsbestämning
					RemoveForm("{A8BEE98D-3BFF-4F21-853E-502086E591C3}", "{361BE9C5-67E1-426A-BF68-34CD3F6B022E}"); //Förvärv och avyttringar
					RemoveForm("{C89FD493-DCD3-4AD4-AA45-E3B49B42ED6A}", "{361BE9C5-67E1-426A-BF68-34CD3F6B022E}"); //Bastaxering
					RemoveForm("{4D3D1AEB-FFE6-4B0B-BDDE-0783E4ED8504}", "{361BE9C5-67E1-426A-BF68-34CD3F6B022E}"); //Bestyrkande
					RemoveForm("{27E11E41-4685-43A2-9F18-421870EE882B}", "{361BE9C5-67E1-426A-BF68-34CD3F6B022E}"); //Uppdragsekonomi
					RemoveForm("{2AEF1150-8E0B-43DE-BA53-7E99141242DD}", "{361BE9C5-67E1-426A-BF68-34CD3F6B022E}"); //Bolagsstiftning
					RemoveForm("{597CFCA2-3C8C-469B-BE24-29CC16952328}", "{361BE9C5-67E1-426A-BF68-34CD3F6B022E}"); //Fortsatt drift
					RemoveForm("{439CFDA2-BE9B-4734-BBC3-C550FAC88A70}", "{361BE9C5-67E1-426A-BF68-34CD3F6B022E}"); //Aktieägare
					RemoveForm("{FCC36502-C53E-4803-9DBE-66D441892874}", "{361BE9C5-67E1-426A-BF68-34CD3F6B022E}"); //Kvalifikationens lyfte
					RemoveForm("{EAF239D4-173E-45AC-8F05-166FBA40150E}", "{361BE9C5-67E1-426A-BF68-34CD3F6B022E}"); //Angelägenheter
					// These six items, which carry no comment here, are removed from the old page
					// like the rest; their copies stay under "Generelle handlinger" until they are
					// moved below.
					RemoveForm("{DB7DD3CB-CDE9-48ED-BDBD-C81F3B163E62}", "{361BE9C5-67E1-426A-BF68-34CD3F6B022E}");
					RemoveForm("{DBA34E81-7A03-48D9-A7ED-A6DABC2E16F8}", "{361BE9C5-67E1-426A-BF68-34CD3F6B022E}");
					RemoveForm("{E831954C-F6D7-4EA1-B1B8-AB11DD8E5569}", "{361BE9C5-67E1-426A-BF68-34CD3F6B022E}");
					RemoveForm("{764FCC4E-4C50-4783-A2EB-A9A63D9072A4}", "{361BE9C5-67E1-426A-BF68-34CD3F6B022E}");
					RemoveForm("{156E615D-8DF3-4C68-A6F0-437A6A2D7490}", "{361BE9C5-67E1-426A-BF68-34CD3F6B022E}");
					RemoveForm("{5EAD21C7-93C0-483A-990A-9F41AFC70FCB}", "{361BE9C5-67E1-426A-BF68-34CD3F6B022E}");
					//Ta bort iconen "Kopiering till styrelsen"
					RemoveForm("{361BE9C5-67E1-426A-BF68-34CD3F6B022E}", "{9C791C62-77C3-458D-B0D4-23097D70C8AC}");
				} //if exists
				   
				  //Ny start för Andra revisionsåtgärder
			
			 TItemMd LTopItemMd;
			 // "Andre Revisoropgaver/ Erklæringer" is always built, but it joins the tree only
			 // when the parent was found.
			 LTopItemMd = TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new 
				TMvFormItemMd(MvModelUnit.ModelNode.ClassName(MvOtherInformationTopUnit.TMvOtherInformationTopModel.OtherInformationTopFactory.Instance), "top", "Andre Revisoropgaver/ Erklæringer", 0, "{C98AC448-5B6B-4EB2-9E6B-EE80B175DB99}", true, false, TItemType.itForm, true, TVisible.vsNotSet), (
				TAmountOfDocumentationSet.amMinimal | 
				TAmountOfDocumentationSet.amLimited | 
				TAmountOfDocumentationSet.amFull | 
				TAmountOfDocumentationSet.amFull_Min | 
				TAmountOfDocumentationSet.amFull_Lim | 
				TAmountOfDocumentationSet.amFull_Full | 
				TAmountOfDocumentationSet.amFull_Add | 
				TAmountOfDocumentationSet.amFull_Acc));
            // LFormItemMd1 holds the result of the second lookup, so this insert depends on that
            // lookup and not on the first one.
            if ( LFormItemMd1 != null )
                LFormItemMd1.InsertModel(6, LTopItemMd, true);
            // The null test in the loop condition stops the loop at once when the second block did
            // not run.
            for (i = 0; LGeneralActionsItemMd != null && i <= LGeneralActionsItemMd.ModelCount() - 1; i++)
            {
                 
                //Nu lägger vi koderna i "Andra revisionsåtgärder" men tar bort dem från "Genererelle handlinger"
                LMdModel = (TItemMd) LGeneralActionsItemMd.GetModel(i);
                // Matches the same six GUIDs that were removed from the old page above, so only
                // those copies go into the new top item; the copy of the page itself and all other
                // children stay where they are.
                if (LMdModel.Id == "{DB7DD3CB-CDE9-48ED-BDBD-C81F3B163E62}" || LMdModel.Id == "{DBA34E81-7A03-48D9-A7ED-A6DABC2E16F8}" || LMdModel.Id == "{E831954C-F6D7-4EA1-B1B8-AB11DD8E5569}" || LMdModel.Id == "{764FCC4E-4C50-4783-A2EB-A9A63D9072A4}" || LMdModel.Id == "{156E615D-8DF3-4C68-A6F0-437A6A2D7490}" || LMdModel.Id == "{5EAD21C7-93C0-483A-990A-9F41AFC70FCB}")
                {
                    // The matching child is streamed again rather than moved, so the loop never
                    // changes the list it is reading by index.
                    LRpActMd = MvModelUnit.TModelManager.DuplicateByStreaming(Elrevia.Delphi.Units.System.GetMetaFromObject(LDataBaseManager.ModelManager) as MvModelUnit.TModelManager.DuplicatedModel, LMdModel, "");
                    LTopItemMd.AddModel(LRpActMd, true);
                } //if 
			} //for Alla kopieringsrutiner
			 //Ta bort Kopiering av rev - Genenare handlinger till styrelsen, rev. berättelsen och Andra revisionssåtgärder
			RemoveForm("{DB7DD3CB-CDE9-48ED-BDBD-C81F3B163E62}", "{639D2AED-33CE-459A-B1EA-9BE5F6A95801}");
            RemoveForm("{DBA34E81-7A03-48D9-A7ED-A6DABC2E16F8}", "{639D2AED-33CE-459A-B1EA-9BE5F6A95801}");
            RemoveForm("{E831954C-F6D7-4EA1-B1B8-AB11DD8E5569}", "{639D2AED-33CE-459A-B1EA-9BE5F6A95801}");
            RemoveForm("{764FCC4E-4C50-4783-A2EB-A9A63D9072A4}", "{639D2AED-33CE-459A-B1EA-9BE5F6A95801}");
            RemoveForm("{156E615D-8DF3-4C68-A6F0-437A6A2D7490}", "{639D2AED-33CE-459A-B1EA-9BE5F6A95801}");
            RemoveForm("{5EAD21C7-93C0-483A-990A-9F41AFC70FCB}", "{639D2AED-33CE-459A-B1EA-9BE5F6A95801}");
            
			// Year 1 only; if the node is missing, no checklist is added for it.
			LMdModel = LDataBaseManager.ModelManager.GetModelWithAddress("/root/years[1]/founding-of-corporation"); //Bolagsstiftning
				if ( LMdModel != null )
				{ 
					// Each setting is added only when it is missing, so values already stored are
					// kept.
					if ( LMdModel.FindModel("use-multiple-checklist", false) == null ) 
						LMdModel.AddModel(new MvModelUnit.TBoolMd("use-multiple-checklist", true, true), true); 
					if ( LMdModel.FindModel("multiplechecklistfilename", false) == null ) 
						LMdModel.AddModel(new MvModelUnit.TStrMd("multiplechecklistfilename", ""), true); 
					// The cast assumes that any existing "multiplechecklistfilename" node is a
					// TStrMd; a null or empty value falls back to the node's own name.
					if ( string.IsNullOrEmpty(((MvModelUnit.TStrMd) (LMdModel.FindModel("multiplechecklistfilename", false))).Value) ) 
						((MvModelUnit.TStrMd) (LMdModel.FindModel("multiplechecklistfilename", false))).Value = "founding-of-corporation"; 
					// The list node is added without first checking for an existing one.
					LMdModel.AddModel(new MvModelUnit.ModelNode("multichecklist-list"), true);  
			
					// The list is fetched again by address so that the two items below are added
					// to the node in the tree.
					MvModelUnit.ModelNode LListModel = LDataBaseManager.ModelManager.GetModelWithAddress("/root/years[1]/founding-of-corporation/multichecklist-list"); 
			
					LListModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true); 
					LListModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true); 
				 
					// GetModel(0) and GetModel(1) take the two items just added as the list's
					// first two children.
					LItemMd = LListModel.GetModel(0);
					LItemMd.AddModel(new MvModelUnit.TStrMd("item-caption", "Selskabsstiftelse, kontantindskud"), true);
					LItemMd.AddModel(new MvModelUnit.TStrMd("xcl-name", "founding-of-corporation"), true);
					// Only the first entry, the cash contribution variant, starts selected; the
					// second entry is added with item-selected false.
					LItemMd.AddModel(new MvModelUnit.TBoolMd("item-selected", true, true), true); 

					LItemMd = LListModel.GetModel(1); 
					LItemMd.AddModel(new MvModelUnit.TStrMd("item-caption", "Selskabsstiftelse, apportindskud"), true);
					LItemMd.AddModel(new MvModelUnit.TStrMd("xcl-name", "founding-of-corporation-ap"), true);
					LItemMd.AddModel(new MvModelUnit.TBoolMd("item-selected", false, true), true);  
				} 
				
			// Same pattern as "founding-of-corporation", but with six checklist entries.
			LMdModel = LDataBaseManager.ModelManager.GetModelWithAddress("/root/years[1]/changes-capital"); //Kapitaländring i aktiebolag
			if ( LMdModel != null )
            {
                if (LMdModel.FindModel("use-multiple-checklist", false) == null)
                    LMdModel.AddModel(new MvModelUnit.TBoolMd("use-multiple-checklist", true, true), true);
                if (LMdModel.FindModel("multiplechecklistfilename", false) == null)
                    LMdModel.AddModel(new MvModelUnit.TStrMd("multiplechecklistfilename", ""), true);
                // As above, an empty or null file name falls back to the node name, here
                // "changes-capital".
                if (string.IsNullOrEmpty(((MvModelUnit.TStrMd)(LMdModel.FindModel("multiplechecklistfilename", false))).Value))
                    ((MvModelUnit.TStrMd)(LMdModel.FindModel("multiplechecklistfilename", false))).Value = "changes-capital";
                LMdModel.AddModel(new MvModelUnit.ModelNode("multichecklist-list"), true);

                // The new list is looked up by address under "changes-capital", as for
                // "founding-of-corporation".
                MvModelUnit.ModelNode LListModel = LDataBaseManager.ModelManager.GetModelWithAddress("/root/years[1]/changes-capital/multichecklist-list");
				// Six empty items are added first; the blocks below then fill them by index 0 to
				// 5, so the number of AddModel calls must equal the highest index plus one.
				LListModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true);  
				LListModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true); 
				LListModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true); 
				LListModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true); 
				LListModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true); 
				LListModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true); 

				// Each entry gets a caption, an xcl-name and a selection flag. The first xcl-name
				// matches the node name, and the later ones add the suffixes "-2" to "-6".
				LItemMd = LListModel.GetModel(0);
				LItemMd.AddModel(new MvModelUnit.TStrMd("item-caption", "Kapitalforhøjelse ved kontant indskud"), true); 
				LItemMd.AddModel(new MvModelUnit.TStrMd("xcl-name", "changes-capital"), true);  
				// Only this first entry starts selected; the five entries below are added with
				// item-selected false.
				LItemMd.AddModel(new MvModelUnit.TBoolMd("item-selected", true, true), true); 

				LItemMd = LListModel.GetModel(1); 
				LItemMd.AddModel(new MvModelUnit.TStrMd("item-caption", "Kapitalforhøjelse ved gældskonvertering"), true); 
				LItemMd.AddModel(new MvModelUnit.TStrMd("xcl-name", "changes-capital-2"), true);  
				LItemMd.AddModel(new MvModelUnit.TBoolMd("item-selected", false, true), true); 

				LItemMd = LListModel.GetModel(2); 
				LItemMd.AddModel(new MvModelUnit.TStrMd("item-caption", "Kapitalforhøjelse ved fondsemission"), true); 
				LItemMd.AddModel(new MvModelUnit.TStrMd("xcl-name", "changes-capital-3"), true);  
				LItemMd.AddModel(new MvModelUnit.TBoolMd("item-selected", false, true),  true); 

				LItemMd = LListModel.GetModel(3); 
				LItemMd.AddModel(new MvModelUnit.TStrMd("item-caption", "Kapitalforhøjelse ved apportindskud"), true); 
				LItemMd.AddModel(new MvModelUnit.TStrMd("xcl-name", "changes-capital-4"), true);  
				LItemMd.AddModel(new MvModelUnit.TBoolMd("item-selected", false, true), true); 

				LItemMd = LListModel.GetModel(4); 
				LItemMd.AddModel(new MvModelUnit.TStrMd("item-caption", "Kapitalnedsættelse til dækning af underskud"), true); 
				LItemMd.AddModel(new MvModelUnit.TStrMd("xcl-name", "changes-capital-5"), true);  
				LItemMd.AddModel(new MvModelUnit.TBoolMd("item-selected", false, true), true); 

				// The last entry, index 5, is the sixth of the six items added above; adding
				// another entry would need another AddModel call before the fill-in.
				LItemMd = LListModel.GetModel(5); 
				LItemMd.AddModel(new MvModelUnit.TStrMd("item-caption", "Kapitalnedsættelse til udbetaling til kapitalejerne eller til henlæggelse til en reserve"), true); 
				LItemMd.AddModel(new MvModelUnit.TStrMd("xcl-name", "changes-capital-6"), true);  
				LItemMd.AddModel(new MvModelUnit.TBoolMd("item-selected", false, true), true); 
            }
        }
    }
}
