/*
 * Upgrades a stored Danish audit across three version steps, from 2018_2 to 2018_3, from 2018_3 to
 * 2019_1 and from 2019_1 to 2019_3, by editing the model tree held by the storage unit. Each
 * method casts AppStorageUnit to TAuditStorageUnit. It finds nodes by GUID, by hard-coded form id
 * or by an address path such as "/root/years[1]/...", and skips a step when the lookup returns
 * null. It then adds child models, renames captions, or calls the base-class helpers
 * AddBoolModels, RemoveForm and MoveAndRenameTaTestPage. The follow-up checklist grid is widened
 * twice, by "col-status2" in the first step and by "col-hasmod" in the second, with the same
 * column-and-cells pattern.
 */
using AuditConversionUnit;
using AuditStorageUnit;
using CompDataUnit;
using CountrySpecificBaseUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvFundamentalDataUnit;
using MvSummaryReviewUnit;
using MvFollowUpCheckListUnit;
using MvAssignmentEntryUnit;
using AuditReportDanDocumentUnit;

namespace AuditConversionDanUnit
{
	public partial class TAuditConversionDan : TAuditConversion
	{
		/// <summary>
		/// Converts from 2018_2 to 2018_3. It registers two new bool model names with the base
		/// helper, renames one tree item, and adds a text column to the follow-up grid, filled with
		/// one cell per existing row.
		/// </summary>
		internal void ConvertAuditFrom2018_2To2018_3()
		{
			TAuditStorageUnit s = (TAuditStorageUnit)AppStorageUnit;
			// The GUID and the two names are passed unchanged to the inherited AddBoolModels
			// helper.
			AddBoolModels(this, "{B7D49726-9E32-4E57-8D99-6C31BE291DD8}", new string[]{"add-to-modified-special-interest" , "add-to-modified-general-condition"});
			
			// The item is looked up by its GUID inside the storage unit s, and its Caption is then
			// overwritten with the fixed text.
			TItemMd general = TItemMd.FindItemMdFromGuid("{361BE9C5-67E1-426A-BF68-34CD3F6B022E}" , s);
			general.Caption = "Generelle handlinger";
			
			// The follow-up form is located through its factory instance and that factory's
			// hard-coded form id. When the form is not in the tree, the whole grid change is
			// skipped.
			TMvFormItemMd followupFormItemMd = s.AuditManager.FindTreeItemMd(TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance , TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance.HardCodedFormId());
			if (followupFormItemMd != null)
			{
				ModelNode DataMd = TMvFollowUpCheckListModel.GetFollowUpCheckListModel(TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance , followupFormItemMd);
				if (DataMd != null)
				{
					// "followup-endless-modified" is the grid whose columns are extended here; the
					// result is cast to TGridMd.
					TGridMd grid = (TGridMd)DataMd.GetModelWithAddress("followup-endless-modified");
					if (grid != null)
					{
						// The new column is created with a TStrMd template holding "[Foretag
						// valg]". The loop below then adds the per-row cells.
						grid.AddModel(new TColMd("col-status2" , new TStrMd("[Foretag valg]")) , true);
						
						TColMd captionColMd = (TColMd)grid.GetModelWithAddress("caption");
						if (captionColMd != null)
						{
							// The row count is read from the "caption" column before the variable
							// is reused. After this line, captionColMd points at the new column,
							// not the caption column.
							int captionCount = captionColMd.ModelCount();
							captionColMd = (TColMd)grid.GetModelWithAddress("col-status2");
							if (captionColMd != null)
							{
								// The loop adds one cell per caption row, so both columns end up
								// the same length. For example, with 5 caption entries i runs from
								// 0 to 4 and 5 cells are added. With 0 entries no cells are added.
								for (int i = 0; i <= captionCount - 1; i++)
								{
									captionColMd.AddModel(new TStrMd("col-status2" , "[Foretag valg]") , true);
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Converts from 2018_3 to 2019_1. It adds fee fields to the assignment entry and flags to
		/// the audit report front page, gives the follow-up grid a bool column, and turns six
		/// year-1 sections into multiple-checklist sections before removing two forms.
		/// </summary>
		internal void ConvertAuditFrom2018_3To2019_1()
		{
			TAuditStorageUnit s = (TAuditStorageUnit)AppStorageUnit;
			
			// The assignment entry form is found the same way as the follow-up form, through its
			// form info instance and hard-coded form id.
			TMvFormItemMd formItemMd = s.AuditManager.FindTreeItemMd(TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance , TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance.HardCodedFormId());
			
			ModelNode md = TMvAssignmentEntryModel.GetAssignmentEntryModel(formItemMd);
			if (md != null)
			{
				// Three float fields are added with initial value 0: audit fees, fees for other
				// tasks and the total fee.
				md.AddModel(new TFloatMd("audit-fees" , 0) , true);
				md.AddModel(new TFloatMd("fee-for-other-tasks" , 0) , true);
				md.AddModel(new TFloatMd("fee-in-total" , 0) , true);
			}
			
			// The report model is fetched for the year string produced by
			// TCompData.MakeYearsStr(1), for the report kind and its hard-coded form id.
			TMvAuditReportDanModel forsideXml = TMvAuditReportDanModel.GetAuditReportModel(TMvAuditReportDanModel.AuditReportDanModelFactory.AuditReportKind , s , TCompData.MakeYearsStr(1) , TMvAuditReportDanModel.AuditReportDanModelFactory.AuditReportKind.HardCodedFormId());
			
			if (forsideXml != null)
			{
				// Five bool flags are added with the value false; the third constructor argument
				// is the same true for each.
				forsideXml.AddModel(new TBoolMd("parent-company" , false , true) , true);
				forsideXml.AddModel(new TBoolMd("cash-flow-statement-in-annual-report" , false , true) , true);
				forsideXml.AddModel(new TBoolMd("changes-in-equity" , false , true) , true);
				forsideXml.AddModel(new TBoolMd("opinion-on-management-report" , false , true) , true);
				forsideXml.AddModel(new TBoolMd("CEO" , false , true) , true);
			}
			
			TMvFormItemMd followupFormItemMd = s.AuditManager.FindTreeItemMd(TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance , TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance.HardCodedFormId());
			if (followupFormItemMd != null)
			{
				ModelNode DataMd = TMvFollowUpCheckListModel.GetFollowUpCheckListModel(TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance , followupFormItemMd);
				if (DataMd != null)
				{
					TGridMd grid = (TGridMd)DataMd.GetModelWithAddress("followup-endless-modified");
					if (grid != null)
					{
						// Same column-and-cells pattern as in the previous step, but for the bool
						// column "col-hasmod". Its template and every per-row cell start as false.
						grid.AddModel(new TColMd("col-hasmod" , new TBoolMd("" , false , true)) , true);
						
						TColMd captionColMd = (TColMd)grid.GetModelWithAddress("caption");
						if (captionColMd != null)
						{
							// As before, the caption row count is taken first so the new column
							// can be given exactly that many cells.
							int captionCount = captionColMd.ModelCount();
							captionColMd = (TColMd)grid.GetModelWithAddress("col-hasmod");
							if (captionColMd != null)
							{
								for (int i = 0; i <= captionCount - 1; i++)
								{
									captionColMd.AddModel(new TBoolMd("col-hasmod" , false , true) , true);
								}
							}
						}
					}
				}
			}
			
			// The sections below all follow the same recipe. Ensure "use-multiple-checklist"
			// exists, defaulting to true. Ensure "multiplechecklistfilename" exists and, when
			// empty, set it to the section's own name. Then add a "multichecklist-list" with one
			// "checklist-item" per variant.
			ModelNode incomming;
			incomming = s.ModelManager.GetModelWithAddress("/root/years[1]/Incomming balance");
			if (incomming != null)
			{
				// The FindModel guards mean an existing flag or file name is never replaced; only
				// missing ones are created.
				if (incomming.FindModel("use-multiple-checklist" , false) == null)
					incomming.AddModel(new TBoolMd("use-multiple-checklist" , true , true) , true);
				
				if (incomming.FindModel("multiplechecklistfilename" , false) == null)
					incomming.AddModel(new TStrMd("multiplechecklistfilename" , "") , true);
				
				// The cast is valid at this point, because the line above guarantees the node
				// exists. A null or empty value, for example the "" just added, is replaced by
				// "Incomming balance".
				if (string.IsNullOrEmpty(((TStrMd)incomming.FindModel("multiplechecklistfilename" , false)).Value))
					((TStrMd)incomming.FindModel("multiplechecklistfilename" , false)).Value = "Incomming balance";
				
				incomming.AddModel(new ModelNode("multichecklist-list") , true);
				// The list is fetched again by its full address rather than kept from the
				// constructor call, so ml is whatever node lives at that path after AddModel.
				ModelNode ml = s.ModelManager.GetModelWithAddress("/root/years[1]/Incomming balance/multichecklist-list");
				ml.AddModel(new ModelNode("checklist-item") , true);
				ml.AddModel(new ModelNode("checklist-item") , true);
				// GetModel(0) and GetModel(1) are the two items just added only when the list
				// started with no children. Each item gets a caption, an "xcl-name" that picks its
				// checklist file, and an "item-selected" flag.
				ModelNode mlItem = ml.GetModel(0);
				mlItem.AddModel(new TStrMd("item-caption" , "Eksisterende kunde") , true);
				mlItem.AddModel(new TStrMd("xcl-name" , "Incomming balance") , true);
				// Only the first variant starts selected, and its xcl-name equals the section
				// name, so the default stays on the existing checklist.
				mlItem.AddModel(new TBoolMd("item-selected" , true , true) , true);
				mlItem = ml.GetModel(1);
				mlItem.AddModel(new TStrMd("item-caption" , "Ny kunde") , true);
				mlItem.AddModel(new TStrMd("xcl-name" , "Incomming balance new") , true);
				mlItem.AddModel(new TBoolMd("item-selected" , false , true) , true);
			}
			
			ModelNode formform;
			// Same recipe for the directors' formalities section, with two variants. The second
			// points at the ".small" checklist file.
			formform = s.ModelManager.GetModelWithAddress("/root/years[1]/directors-compliance-with-the-formalities");
			if (formform != null)
			{
				if (formform.FindModel("use-multiple-checklist" , false) == null)
					formform.AddModel(new TBoolMd("use-multiple-checklist" , true , true) , true);
				
				if (formform.FindModel("multiplechecklistfilename" , false) == null)
					formform.AddModel(new TStrMd("multiplechecklistfilename" , "") , true);
				
				if (string.IsNullOrEmpty(((TStrMd)formform.FindModel("multiplechecklistfilename" , false)).Value))
					((TStrMd)formform.FindModel("multiplechecklistfilename" , false)).Value = "directors-compliance-with-the-formalities";
				
				formform.AddModel(new ModelNode("multichecklist-list") , true);
				ModelNode ml = s.ModelManager.GetModelWithAddress("/root/years[1]/directors-compliance-with-the-formalities/multichecklist-list");
				ml.AddModel(new ModelNode("checklist-item") , true);
				ml.AddModel(new ModelNode("checklist-item") , true);
				ModelNode mlItem = ml.GetModel(0);
				mlItem.AddModel(new TStrMd("item-caption" , "Selskaber") , true);
				mlItem.AddModel(new TStrMd("xcl-name" , "directors-compliance-with-the-formalities") , true);
				mlItem.AddModel(new TBoolMd("item-selected" , true , true) , true);
				mlItem = ml.GetModel(1);
				mlItem.AddModel(new TStrMd("item-caption" , "Regnskabsklasse A") , true);
				mlItem.AddModel(new TStrMd("xcl-name" , "directors-compliance-with-the-formalities.small") , true);
				mlItem.AddModel(new TBoolMd("item-selected" , false , true) , true);
			}
			
			ModelNode partyXml;
			// Same recipe for the related-party section, with three variants whose xcl-names add
			// ".medium" and ".large" to the base name.
			partyXml = s.ModelManager.GetModelWithAddress("/root/years[1]/related-party");
			if (partyXml != null)
			{
				if (partyXml.FindModel("use-multiple-checklist" , false) == null)
					partyXml.AddModel(new TBoolMd("use-multiple-checklist" , true , true) , true);
				
				if (partyXml.FindModel("multiplechecklistfilename" , false) == null)
					partyXml.AddModel(new TStrMd("multiplechecklistfilename" , "") , true);
				
				if (string.IsNullOrEmpty(((TStrMd)partyXml.FindModel("multiplechecklistfilename" , false)).Value))
					((TStrMd)partyXml.FindModel("multiplechecklistfilename" , false)).Value = "related-party";
				
				partyXml.AddModel(new ModelNode("multichecklist-list") , true);
				ModelNode ml = s.ModelManager.GetModelWithAddress("/root/years[1]/related-party/multichecklist-list");
				ml.AddModel(new ModelNode("checklist-item") , true);
				ml.AddModel(new ModelNode("checklist-item") , true);
				ml.AddModel(new ModelNode("checklist-item") , true);
				ModelNode mlItem = ml.GetModel(0);
				mlItem.AddModel(new TStrMd("item-caption" , "Revision") , true);
				mlItem.AddModel(new TStrMd("xcl-name" , "related-party") , true);
				mlItem.AddModel(new TBoolMd("item-selected" , true , true) , true);
				mlItem = ml.GetModel(1);
				mlItem.AddModel(new TStrMd("item-caption" , "Review") , true);
				mlItem.AddModel(new TStrMd("xcl-name" , "related-party.medium") , true);
				mlItem.AddModel(new TBoolMd("item-selected" , false , true) , true);
				mlItem = ml.GetModel(2);
				mlItem.AddModel(new TStrMd("item-caption" , "Udvidet gennemgang") , true);
				mlItem.AddModel(new TStrMd("xcl-name" , "related-party.large") , true);
				mlItem.AddModel(new TBoolMd("item-selected" , false , true) , true);
			}
			
			ModelNode afterxml;
			// Same recipe for the events-after-the-balance-sheet-date section, with four variants.
			// The xcl-names here use hyphen suffixes ("-small", "-medium", "-large") rather than
			// dot suffixes.
			afterxml = s.ModelManager.GetModelWithAddress("/root/years[1]/event-after-the-balance-sheet-date");
			if (afterxml != null)
			{
				if (afterxml.FindModel("use-multiple-checklist" , false) == null)
					afterxml.AddModel(new TBoolMd("use-multiple-checklist" , true , true) , true);
				
				if (afterxml.FindModel("multiplechecklistfilename" , false) == null)
					afterxml.AddModel(new TStrMd("multiplechecklistfilename" , "") , true);
				
				if (string.IsNullOrEmpty(((TStrMd)afterxml.FindModel("multiplechecklistfilename" , false)).Value))
					((TStrMd)afterxml.FindModel("multiplechecklistfilename" , false)).Value = "event-after-the-balance-sheet-date";
				
				afterxml.AddModel(new ModelNode("multichecklist-list") , true);
				ModelNode ml = s.ModelManager.GetModelWithAddress("/root/years[1]/event-after-the-balance-sheet-date/multichecklist-list");
				ml.AddModel(new ModelNode("checklist-item") , true);
				ml.AddModel(new ModelNode("checklist-item") , true);
				ml.AddModel(new ModelNode("checklist-item") , true);
				ml.AddModel(new ModelNode("checklist-item") , true);
				ModelNode mlItem = ml.GetModel(0);
				mlItem.AddModel(new TStrMd("item-caption" , "Revision") , true);
				mlItem.AddModel(new TStrMd("xcl-name" , "event-after-the-balance-sheet-date") , true);
				mlItem.AddModel(new TBoolMd("item-selected" , true , true) , true);
				mlItem = ml.GetModel(1);
				mlItem.AddModel(new TStrMd("item-caption" , "Assistance") , true);
				mlItem.AddModel(new TStrMd("xcl-name" , "event-after-the-balance-sheet-date-small") , true);
				mlItem.AddModel(new TBoolMd("item-selected" , false , true) , true);
				mlItem = ml.GetModel(2);
				mlItem.AddModel(new TStrMd("item-caption" , "Review") , true);
				mlItem.AddModel(new TStrMd("xcl-name" , "event-after-the-balance-sheet-date-medium") , true);
				mlItem.AddModel(new TBoolMd("item-selected" , false , true) , true);
				mlItem = ml.GetModel(3);
				mlItem.AddModel(new TStrMd("item-caption" , "Udvidet gennemgang") , true);
				mlItem.AddModel(new TStrMd("xcl-name" , "event-after-the-balance-sheet-date-large") , true);
				mlItem.AddModel(new TBoolMd("item-selected" , false , true) , true);
			}
			
			ModelNode securityxml;
			// Same recipe for the securities and contingent liabilities section, with four
			// variants. The first variant again uses the base file name and is the only one
			// selected.
			securityxml = s.ModelManager.GetModelWithAddress("/root/years[1]/panthers-securities-and-contingent-liabilities");
			if (securityxml != null)
			{
				if (securityxml.FindModel("use-multiple-checklist" , false) == null)
					securityxml.AddModel(new TBoolMd("use-multiple-checklist" , true , true) , true);
				
				if (securityxml.FindModel("multiplechecklistfilename" , false) == null)
					securityxml.AddModel(new TStrMd("multiplechecklistfilename" , "") , true);
				
				if (string.IsNullOrEmpty(((TStrMd)securityxml.FindModel("multiplechecklistfilename" , false)).Value))
					((TStrMd)securityxml.FindModel("multiplechecklistfilename" , false)).Value = "panthers-securities-and-contingent-liabilities";
				
				securityxml.AddModel(new ModelNode("multichecklist-list") , true);
				ModelNode ml = s.ModelManager.GetModelWithAddress("/root/years[1]/panthers-securities-and-contingent-liabilities/multichecklist-list");
				ml.AddModel(new ModelNode("checklist-item") , true);
				ml.AddModel(new ModelNode("checklist-item") , true);
				ml.AddModel(new ModelNode("checklist-item") , true);
				ml.AddModel(new ModelNode("checklist-item") , true);
				ModelNode mlItem = ml.GetModel(0);
				mlItem.AddModel(new TStrMd("item-caption" , "Revision B") , true);
				mlItem.AddModel(new TStrMd("xcl-name" , "panthers-securities-and-contingent-liabilities") , true);
				mlItem.AddModel(new TBoolMd("item-selected" , true , true) , true);
				mlItem = ml.GetModel(1);
				mlItem.AddModel(new TStrMd("item-caption" , "Review") , true);
				mlItem.AddModel(new TStrMd("xcl-name" , "panthers-securities-and-contingent-liabilities.small") , true);
				mlItem.AddModel(new TBoolMd("item-selected" , false , true) , true);
				mlItem = ml.GetModel(2);
				mlItem.AddModel(new TStrMd("item-caption" , "Udvidet gennemgang") , true);
				mlItem.AddModel(new TStrMd("xcl-name" , "panthers-securities-and-contingent-liabilities.medium") , true);
				mlItem.AddModel(new TBoolMd("item-selected" , false , true) , true);
				mlItem = ml.GetModel(3);
				mlItem.AddModel(new TStrMd("item-caption" , "Revision C") , true);
				mlItem.AddModel(new TStrMd("xcl-name" , "panthers-securities-and-contingent-liabilities.large") , true);
				mlItem.AddModel(new TBoolMd("item-selected" , false , true) , true);
			}
			
			ModelNode boardOfDirectors;
			// Same recipe for the board of directors' written statement section, with four
			// variants using ".small", ".medium" and ".large" file names.
			boardOfDirectors = s.ModelManager.GetModelWithAddress("/root/years[1]/written-statement-from-the-board-of-directors");
			if (boardOfDirectors != null)
			{
				if (boardOfDirectors.FindModel("use-multiple-checklist" , false) == null)
					boardOfDirectors.AddModel(new TBoolMd("use-multiple-checklist" , true , true) , true);
				
				if (boardOfDirectors.FindModel("multiplechecklistfilename" , false) == null)
					boardOfDirectors.AddModel(new TStrMd("multiplechecklistfilename" , "") , true);
				
				if (string.IsNullOrEmpty(((TStrMd)boardOfDirectors.FindModel("multiplechecklistfilename" , false)).Value))
					((TStrMd)boardOfDirectors.FindModel("multiplechecklistfilename" , false)).Value = "written-statement-from-the-board-of-directors";
				
				boardOfDirectors.AddModel(new ModelNode("multichecklist-list") , true);
				ModelNode ml = s.ModelManager.GetModelWithAddress("/root/years[1]/written-statement-from-the-board-of-directors/multichecklist-list");
				ml.AddModel(new ModelNode("checklist-item") , true);
				ml.AddModel(new ModelNode("checklist-item") , true);
				ml.AddModel(new ModelNode("checklist-item") , true);
				ml.AddModel(new ModelNode("checklist-item") , true);
				ModelNode mlItem = ml.GetModel(0);
				mlItem.AddModel(new TStrMd("item-caption" , "Revision") , true);
				mlItem.AddModel(new TStrMd("xcl-name" , "written-statement-from-the-board-of-directors") , true);
				mlItem.AddModel(new TBoolMd("item-selected" , true , true) , true);
				mlItem = ml.GetModel(1);
				mlItem.AddModel(new TStrMd("item-caption" , "Assistance") , true);
				mlItem.AddModel(new TStrMd("xcl-name" , "written-statement-from-the-board-of-directors.small") , true);
				mlItem.AddModel(new TBoolMd("item-selected" , false , true) , true);
				mlItem = ml.GetModel(2);
				mlItem.AddModel(new TStrMd("item-caption" , "Review") , true);
				mlItem.AddModel(new TStrMd("xcl-name" , "written-statement-from-the-board-of-directors.medium") , true);
				mlItem.AddModel(new TBoolMd("item-selected" , false , true) , true);
				mlItem = ml.GetModel(3);
				mlItem.AddModel(new TStrMd("item-caption" , "Udvidet gennemgang") , true);
				mlItem.AddModel(new TStrMd("xcl-name" , "written-statement-from-the-board-of-directors.large") , true);
				mlItem.AddModel(new TBoolMd("item-selected" , false , true) , true);
			}
			
			// RemoveForm is called twice with GUID pairs. The second GUID of the first call is the
			// first GUID of the second call.
			RemoveForm("{1000E3A4-73F9-4495-A08C-17C121FDD1B7}" , "{12CEC183-60E5-428E-BA00-56689AF0EF92}");
			
			RemoveForm("{12CEC183-60E5-428E-BA00-56689AF0EF92}" , "{1D5A7612-612A-4FFF-BAD7-EDF456CDB240}");
		}
		
		/// <summary>
		/// Converts from 2019_1 to 2019_3. It first moves and renames the test page, then adds a
		/// second street-address field to the fundamental data. Finally it inserts a summary memo
		/// form under one item and removes that same form GUID under the follow-up item.
		/// </summary>
		internal void ConvertAuditFrom2019_1To2019_3()
		{
			TAuditStorageUnit s = (TAuditStorageUnit)AppStorageUnit;
			
			this.MoveAndRenameTaTestPage();
			
			// The fundamental data model is resolved for the year-1 address "/root/years[1]/". The
			// new field is added only when that model exists.
			ModelNode fundaModel = TMvFundamentalDataModel.GetFundamentalModel(TMvFundamentalDataModel.FormGroupKey.Instance , s , "/root/years[1]/");
			if (fundaModel != null)
				fundaModel.AddModel(new TStrMd("address-street-2-edit" , "") , true);
			
			TItemMd item = TItemMd.FindItemMdFromGuid("{1E3A239F-BB46-4BF3-9F39-CDE6A641B654}" , s);
			if (item != null)
			{
				// A new form item of the summary-review-one kind is built with a caption, the
				// number 1343, the form GUID and TItemType.itForm. It is passed to
				// SetAmountOfDocumentation with five amount flags combined by bitwise OR.
				TItemMd obj = TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation , new TMvFormItemMd(ModelNode.ClassName(TMvSummaryReviewOneModel.SummaryReviewOneKind.Instance) , "Sammenfattende memo" , 1343 , "{8459637E-BFC1-44C1-9B9B-563BDFDA7B59}" , false , false , TItemType.itForm , true) , TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Add);
				// The new form is inserted at index 2 among the found item's children, not
				// appended at the end.
				item.InsertModel(2 , obj , true);
			}
			
			TItemMd followupItem = TItemMd.FindItemMdFromGuid("{4D373CD1-260B-4B07-BD17-656FAC55BA32}" , s);
			// The GUID passed first here is the same one given to the new form on the line above.
			// It is removed together with the follow-up item's GUID, and only when that item is
			// found.
			if (followupItem != null)
				this.RemoveForm("{8459637E-BFC1-44C1-9B9B-563BDFDA7B59}" , "{4D373CD1-260B-4B07-BD17-656FAC55BA32}");
		}
	}
}
