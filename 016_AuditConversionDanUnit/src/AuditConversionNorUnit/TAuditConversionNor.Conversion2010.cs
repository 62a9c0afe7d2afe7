/*
 * Upgrades the model tree of an opened audit file to a newer layout, one version step per method.
 * Each step checks FileVersion.LessThan first, so a file already at or past that step is left
 * alone. Every step works on this.AppStorageUnit cast to TAuditStorageUnit. It finds form items
 * through that unit's AuditManager or through the navigation tree, then adds default-valued
 * fields, inserts form items or hides old ones. ConvertTree2010_1 inserts two forms at indices 3
 * and 4 under the plan-stage item whose children ConvertTree2010_2 later copies into a new start
 * item, so when both run in that order those forms are copied with the rest.
 */
using Elrevia.Delphi;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Vcl;

namespace AuditConversionNorUnit {
//////////////////////////////////////////////////
//Region: AuditConversionNor
//////////////////////////////////////////////////
public partial class TAuditConversionNor : AuditConversionUnit.TAuditConversion 
{    
    /// <summary>
    /// Applies the 2010.2 layout. It adds fields to the company description, summary review,
    /// planning, closing checklist and follow-up models, adds a follow-up form to the conclusion
    /// stage and two forms to the plan stage, hides six plan-stage items, and may add thirteen
    /// audit steps. Each field addition re-runs FindTreeItemMd and the model getter and skips a
    /// null result from either, so a file lacking a form simply misses that field.
    /// </summary>
    internal void ConvertTree2010_1(VersionUnit.TBuildVersion FileVersion) {
        // Holder passed by ref to every AddAuditStep call below; its AuditStorage is set on the
        // next line before any of those calls.
        NorAuditStorageRef tmpAuditStorageUtils = new NorAuditStorageRef();
		tmpAuditStorageUtils.AuditStorage = (AuditStorageUnit.TAuditStorageUnit) this.AppStorageUnit;
        // Everything below runs only for files older than 2010.2; other files pass through this
        // method unchanged.
        if (FileVersion.LessThan("2010.2")) { 			
			MvNavigationTreeUnit.TMvFormItemMd LFormItemMd;
			// Looks up the form item by the factory and its hard-coded form id; a null result
			// means the form is absent and the field is not added.
			LFormItemMd = ((AuditStorageUnit.TAuditStorageUnit) this.AppStorageUnit).AuditManager.FindTreeItemMd(MvCompanyDescriptionUnit.TMvMaterialityNumberModel.MaterialityNumberModelFactory.Instance, MvCompanyDescriptionUnit.TMvMaterialityNumberModel.MaterialityNumberModelFactory.Instance.HardCodedFormId());
			MvModelUnit.ModelNode LModel;
			if (LFormItemMd != null) {
				LModel = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetCompanyDescriptionModel(LFormItemMd);
				if (LModel != null) {
					// The new string field starts as an empty string; existing children of the
					// model are not touched.
					LModel.AddModel(new MvModelUnit.TStrMd("other", ""), true);
				}
			}
            // The summary review form gets "changes-memo" here; the same form is looked up again
            // further down to add "meeting-notes".
            LFormItemMd = ((AuditStorageUnit.TAuditStorageUnit) this.AppStorageUnit).AuditManager.FindTreeItemMd(MvSummaryReviewUnit.TMvSummaryReviewOneModel.SummaryReviewOneKind.Instance, MvSummaryReviewUnit.TMvSummaryReviewOneModel.SummaryReviewOneKind.Instance.HardCodedFormId());
			if (LFormItemMd != null) {
				LModel = MvSummaryReviewUnit.TMvSummaryReviewModel.GetSummaryModel(MvSummaryReviewUnit.TMvSummaryReviewModel.ReviewLookup.Instance, LFormItemMd);
				if (LModel != null) {
					LModel.AddModel(new MvModelUnit.TStrMd("changes-memo", ""), true);
				}
			}
            // This block and the four after it repeat the same planning form lookup, each adding
            // one field: a boolean "use-table-format" starting false, an endless grid from
            // CreateEndlessModel, and the strings "evaluation", "selection" and "risk".
            LFormItemMd = ((AuditStorageUnit.TAuditStorageUnit) this.AppStorageUnit).AuditManager.FindTreeItemMd(MvPlanningUnit.TMvSummaryPlanningModel.SummaryPlanningKind.Instance, MvPlanningUnit.TMvSummaryPlanningModel.SummaryPlanningKind.Instance.HardCodedFormId());
			if (LFormItemMd != null) {
				LModel = MvPlanningUnit.TMvPlanningModel.GetPlanningModel(MvPlanningUnit.TMvPlanningModel.PlanningKind.PlanningModelId, LFormItemMd);
				if (LModel != null) {
					LModel.AddModel(new MvModelUnit.TBoolMd("use-table-format", false, true), true);
				}
			}
            LFormItemMd = ((AuditStorageUnit.TAuditStorageUnit) this.AppStorageUnit).AuditManager.FindTreeItemMd(MvPlanningUnit.TMvSummaryPlanningModel.SummaryPlanningKind.Instance, MvPlanningUnit.TMvSummaryPlanningModel.SummaryPlanningKind.Instance.HardCodedFormId());
			if (LFormItemMd != null) {
				LModel = MvPlanningUnit.TMvPlanningModel.GetPlanningModel(MvPlanningUnit.TMvPlanningModel.PlanningKind.PlanningModelId, LFormItemMd);
				if (LModel != null) {
					LModel.AddModel(CreateEndlessModel("controls-model-endless"), true);
				}
			}
            LFormItemMd = ((AuditStorageUnit.TAuditStorageUnit) this.AppStorageUnit).AuditManager.FindTreeItemMd(MvPlanningUnit.TMvSummaryPlanningModel.SummaryPlanningKind.Instance, MvPlanningUnit.TMvSummaryPlanningModel.SummaryPlanningKind.Instance.HardCodedFormId());
			if (LFormItemMd != null) {
				LModel = MvPlanningUnit.TMvPlanningModel.GetPlanningModel(MvPlanningUnit.TMvPlanningModel.PlanningKind.PlanningModelId, LFormItemMd);
				if (LModel != null) {
					LModel.AddModel(new MvModelUnit.TStrMd("evaluation", ""), true);
				}
			}
            LFormItemMd = ((AuditStorageUnit.TAuditStorageUnit) this.AppStorageUnit).AuditManager.FindTreeItemMd(MvPlanningUnit.TMvSummaryPlanningModel.SummaryPlanningKind.Instance, MvPlanningUnit.TMvSummaryPlanningModel.SummaryPlanningKind.Instance.HardCodedFormId());
			if (LFormItemMd != null) {
				LModel = MvPlanningUnit.TMvPlanningModel.GetPlanningModel(MvPlanningUnit.TMvPlanningModel.PlanningKind.PlanningModelId, LFormItemMd);
				if (LModel != null) {
					LModel.AddModel(new MvModelUnit.TStrMd("selection", ""), true);
				}
			}
            LFormItemMd = ((AuditStorageUnit.TAuditStorageUnit) this.AppStorageUnit).AuditManager.FindTreeItemMd(MvPlanningUnit.TMvSummaryPlanningModel.SummaryPlanningKind.Instance, MvPlanningUnit.TMvSummaryPlanningModel.SummaryPlanningKind.Instance.HardCodedFormId());
			if (LFormItemMd != null) {
				LModel = MvPlanningUnit.TMvPlanningModel.GetPlanningModel(MvPlanningUnit.TMvPlanningModel.PlanningKind.PlanningModelId, LFormItemMd);
				if (LModel != null) {
					LModel.AddModel(new MvModelUnit.TStrMd("risk", ""), true);
				}
			}
            // The closing checklist gets two boolean flags, both starting false, added in this
            // order.
            LFormItemMd = ((AuditStorageUnit.TAuditStorageUnit) this.AppStorageUnit).AuditManager.FindTreeItemMd(MvClosingAuditCheckListUnit.TMvClosingAuditHeadModel.ClosingAuditHeadKind.Instance, MvClosingAuditCheckListUnit.TMvClosingAuditHeadModel.ClosingAuditHeadKind.Instance.HardCodedFormId());
			if (LFormItemMd != null) {
				LModel = MvClosingAuditCheckListUnit.TMvClosingAuditCheckListModel.GetClosingAuditCheckListModel(MvClosingAuditCheckListUnit.TMvClosingAuditCheckListModel.ClosingAuditKind.Instance, LFormItemMd);
				if (LModel != null) {
					LModel.AddModel(new MvModelUnit.TBoolMd("add-to-letter-conclusion", false, true), true);
					LModel.AddModel(new MvModelUnit.TBoolMd("add-to-pm-conclusion", false, true), true);
				}
			}
			MvNavigationTreeUnit.TItemMd actFolder;
			MvModelUnit.ModelNode LModelMd;
			// The conclusion stage folder is found by the text TNavigationViewTypesConverter
			// returns for asConclusion, so this lookup depends on that text matching the tree.
			actFolder = MvNavigationTreeUnit.TItemMd.FindProgramOrStageItemFromText(((AuditStorageUnit.TAuditStorageUnit) this.AppStorageUnit).AuditManager.GetTreeModel(true), NavigationViewTypesUnit.TNavigationViewTypesConverter.ConvertToStr(NavigationViewTypesUnit.TActiveStage.asConclusion));
			// Both lookups search within the conclusion folder: the first finds the item that
			// receives the insertion, the second tells whether the follow-up form already exists.
			LModel = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{1E3A239F-BB46-4BF3-9F39-CDE6A641B654}", actFolder);
			LModelMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{445C7733-B13B-49FC-B6DA-447E7C66E8C3}", actFolder);
			// The follow-up form is inserted at index 3 only when no item with its GUID is found,
			// so running this step a second time does not add another copy.
			if (LModelMd == null) {
				LModel.InsertModel(3, CountrySpecificBaseUnit.TBaseCountrySpecific.SetSmallDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef) MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance), "Oppfølging", 0, 1343, "{445C7733-B13B-49FC-B6DA-447E7C66E8C3}", false, false, MvNavigationTreeUnit.TItemType.itForm, true), true), true);
			}
			// Runs after the insertion above; the follow-up checklist gets "numbered-letter" only
			// if FindTreeItemMd returns its form item.
			LFormItemMd = ((AuditStorageUnit.TAuditStorageUnit) this.AppStorageUnit).AuditManager.FindTreeItemMd(MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance, MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance.HardCodedFormId());
			if (LFormItemMd != null) {
				LModel = MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.GetFollowUpCheckListModel(MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance, LFormItemMd);
				if (LModel != null) {
					LModel.AddModel(new MvModelUnit.TBoolMd("numbered-letter", false, true), true);
				}
			}
            LFormItemMd = ((AuditStorageUnit.TAuditStorageUnit) this.AppStorageUnit).AuditManager.FindTreeItemMd(MvSummaryReviewUnit.TMvSummaryReviewOneModel.SummaryReviewOneKind.Instance, MvSummaryReviewUnit.TMvSummaryReviewOneModel.SummaryReviewOneKind.Instance.HardCodedFormId());
			if (LFormItemMd != null) {
				LModel = MvSummaryReviewUnit.TMvSummaryReviewModel.GetSummaryModel(MvSummaryReviewUnit.TMvSummaryReviewModel.ReviewLookup.Instance, LFormItemMd);
				if (LModel != null) {
					LModel.AddModel(new MvModelUnit.TStrMd("meeting-notes", ""), true);
				}
			}
			// In the plan stage folder, two forms go into indices 3 and 4 of the found item, in
			// this order, so the second sits directly after the first.
			actFolder = MvNavigationTreeUnit.TItemMd.FindProgramOrStageItemFromText(((AuditStorageUnit.TAuditStorageUnit) this.AppStorageUnit).AuditManager.GetTreeModel(true), NavigationViewTypesUnit.TNavigationViewTypesConverter.ConvertToStr(NavigationViewTypesUnit.TActiveStage.asPlane));
			LModel = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", actFolder);
			LModel.InsertModel(3, CountrySpecificBaseUnit.TBaseCountrySpecific.SetSmallDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef) MvPlanningUnit.TMvEventsAndObservationsPlanningModel.EventsObservationsPlanningKind.Instance), "Momenter fra tidligere års revisjon", 0, 1169, "{331D0140-0110-432F-9140-B44B06D00EAC}", false, false, MvNavigationTreeUnit.TItemType.itForm, true), true), true);
			LModel.InsertModel(4, CountrySpecificBaseUnit.TBaseCountrySpecific.SetSmallDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef) MvPlanningUnit.TMvInstructionsPlanningModel.InstructionsPlanningKind.Instance), "Instruksjoner til/fra andre revisorer", 0, 1318, "{40BD757D-4BAF-418D-AC65-8F3FBCFE8D67}", false, false, MvNavigationTreeUnit.TItemType.itForm, true), true), true);
			// The plan stage folder is looked up again, and the obsolete items are searched for
			// only beneath the item found by the next GUID.
			actFolder = MvNavigationTreeUnit.TItemMd.FindProgramOrStageItemFromText(((AuditStorageUnit.TAuditStorageUnit) this.AppStorageUnit).AuditManager.GetTreeModel(true), NavigationViewTypesUnit.TNavigationViewTypesConverter.ConvertToStr(NavigationViewTypesUnit.TActiveStage.asPlane));
			MvNavigationTreeUnit.TItemMd LObsoleteParent;
			LObsoleteParent = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{DDE224D1-5B43-4D9C-AAE9-9F90CD856DBF}", actFolder);
			// Six GUIDs of items to retire; the loop below treats each one the same way.
			string[] LObsoleteGuids = new string[] {
				"{EFE0AB8C-1B9D-498F-8B50-0584BC05942C}",
				"{331D0140-0110-432F-9140-B44B06D00EAC}",
				"{DEDF4724-56EA-4001-A591-A2C7480A0C1B}",
				"{90094DD6-9662-4001-9204-72CE19DDF97D}",
				"{40BD757D-4BAF-418D-AC65-8F3FBCFE8D67}",
				"{18A3716E-38E7-4B91-8024-D34B41293386}"
			};
			// For each listed item, attached entries that resolve to an external document are
			// removed. The item is then hidden whether or not it had attachments, including when
			// the extender is null or empty.
			foreach (string LObsoleteGuid in LObsoleteGuids) {
				MvNavigationTreeUnit.TItemMd LObsoleteItem;
				AttachedFileExtenderUnit.TAttachedFilesExtender LAttachedFiles;
				LObsoleteItem = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(LObsoleteGuid, LObsoleteParent);
				LAttachedFiles = MvUtilsUnit.TMvUtil.GetAttachedFilesExtender(LObsoleteItem);
				if (LAttachedFiles != null && LAttachedFiles.Count > 0) {
					// Walks from the last index down, so Delete(iFile) shifts only entries already
					// visited; with three entries and index 1 deleted, index 0 is still visited
					// next and is not skipped.
					for (int iFile = LAttachedFiles.Count - 1; iFile >= 0; iFile -- ) {
						ExternalDocumentUnit.TExternalDocument LDocument = LAttachedFiles[iFile].GetExternalDocument();
						// Entries whose GetExternalDocument returns null stay in the list.
						if (LDocument != null) {
							LAttachedFiles.Delete(iFile);
						}
					}
				}
				LObsoleteItem.SetVisibleManually(false);
			}
			// Audit steps are added only when GetCUSection returns false; otherwise this part of
			// the step adds nothing.
			if (!BasicFunctionsUnit.TBasicFunction.GetCUSection()) {
				// Thirteen steps follow: five under "30A", four under "40A" and four under "50".
				// All are for the plan stage with the same "t2", "m" and "w1" arguments; only the
				// GUID, title, text and the comma-separated d-list differ between them.
				AddAuditStep(ref tmpAuditStorageUtils, "30A", new MvAuditStepModelsUnit.TStepMd("{B2EEE963-EA0B-4DF7-BA67-5FB3932EE8BC}", "", "Kontroll av pakksedler mot ordre", "Kontroller at selskapet foretar kontroll av pakkseddel mot ordre fra kunde.", MvAuditStepModelsUnit.TActiveStages.asPlane, "d4", "t2", "m", false, false, false), "w1");
				AddAuditStep(ref tmpAuditStorageUtils, "30A", new MvAuditStepModelsUnit.TStepMd("{E693A3B9-10DD-4326-A013-C5156CBAA16C}", "", "Kontroll av pakksedler mot faktura", "Kontroller at selskapet foretar kontroll av pakkseddel mot faktura til kunde mht pris og antall.", MvAuditStepModelsUnit.TActiveStages.asPlane, "d3,d4,d6", "t2", "m", false, false, false), "w1");
				AddAuditStep(ref tmpAuditStorageUtils, "30A", new MvAuditStepModelsUnit.TStepMd("{9428AFFE-E99F-41CA-9DB0-79B3DFD43BCE}", "", "Oppfølging av ikke leverte ordre", "Kontroller at selskapet foretar gjennomgang og oppfølging av ordre ikke levert/åpne ordre.", MvAuditStepModelsUnit.TActiveStages.asPlane, "d4", "t2", "m", false, false, false), "w1");
				AddAuditStep(ref tmpAuditStorageUtils, "30A", new MvAuditStepModelsUnit.TStepMd("{4299AC4E-186F-4470-85EB-1E790E441FE2}", "", "Kontroll av manglende betaling og henvendelse fra kunder", "Kontroller at selskapet følger opp manglende betaling og henvendelse fra kunder.", MvAuditStepModelsUnit.TActiveStages.asPlane, "d3,d4,d6", "t2", "m", false, false, false), "w1");
				AddAuditStep(ref tmpAuditStorageUtils, "30A", new MvAuditStepModelsUnit.TStepMd("{46DECCFA-EC3F-495C-B2E6-AB4FCDBD7D0F}", "", "Kontroll av pris mot retningslinjer", "Kontroller at selskapet følger opp og kontrollerer priser gitt kundene fra ordre/faktura til selskapets retningslinjer, kundeavtaler, rabattordninger og lignende.", MvAuditStepModelsUnit.TActiveStages.asPlane, "d3,d6", "t2", "m", false, false, false), "w1");
				AddAuditStep(ref tmpAuditStorageUtils, "40A", new MvAuditStepModelsUnit.TStepMd("{609E5670-2E4A-4A93-9937-F8F818951E77}", "", "Kontroll av pakksedler mot mottatte varer", "Kontroller at selskapet foretar kontroll av pakkseddel mot mottatte og innregistrerte varer", MvAuditStepModelsUnit.TActiveStages.asPlane, "d3,d4,d6", "t2", "m", false, false, false), "w1");
				AddAuditStep(ref tmpAuditStorageUtils, "40A", new MvAuditStepModelsUnit.TStepMd("{C91DA487-B9FA-4A16-AF0C-6E1D0750E232}", "", "Kontroll av pakksedler mot inngående faktura", "Kontroller at selskapet foretar kontroll av pakkseddel mot inngående faktura fra leverandør.", MvAuditStepModelsUnit.TActiveStages.asPlane, "d3,d4,d6", "t2", "m", false, false, false), "w1");
				AddAuditStep(ref tmpAuditStorageUtils, "40A", new MvAuditStepModelsUnit.TStepMd("{4B73C591-6505-45A2-95C4-3E8418437570}", "", "Kontroll av attestasjonsrutine for inngående fakturaer", "Kontroller at selskapet foretar attestasjon av inngående faktura fra leverandører både varekjøpsfakturaer og andre driftskostnader. Attestasjonen skal gjelde for pris, antall og at kostnaden vedrører selskapet.", MvAuditStepModelsUnit.TActiveStages.asPlane, "d3,d6,d9,d10", "t2", "m", false, false, false), "w1");
				AddAuditStep(ref tmpAuditStorageUtils, "40A", new MvAuditStepModelsUnit.TStepMd("{2CBFBE2B-D08E-4631-B765-35C9E3A2F8CD}", "", "Kontroll av tollfakturaer mot grunnlag", "Kontroller at selskapet foretar kontroll av mottatte tollfakturaer mot grunnlag for alle tollnotaene.", MvAuditStepModelsUnit.TActiveStages.asPlane, "d3,d4,d6,d9,d10", "t2", "m", false, false, false), "w1");
				AddAuditStep(ref tmpAuditStorageUtils, "50", new MvAuditStepModelsUnit.TStepMd("{D5F95171-B3D0-472B-8711-B1DBDCCA9E12}", "", "Kontroll av at innlagte lønnsdata kontrolleres av kunden", "Kontroller at selskapet foretar kontroll av innlagte lønnsdata både faste og variable.", MvAuditStepModelsUnit.TActiveStages.asPlane, "d3,d6", "t2", "m", false, false, false), "w1");
				AddAuditStep(ref tmpAuditStorageUtils, "50", new MvAuditStepModelsUnit.TStepMd("{D714DF72-2EEA-4E60-8801-6154004EA8D5}", "", "Kontroll av attestasjon av timelister", "Kontroller at selskapet foretar attestasjon av timelister og at attestasjonen er på korrekt nivå.", MvAuditStepModelsUnit.TActiveStages.asPlane, "d3", "t2", "m", false, false, false), "w1");
				AddAuditStep(ref tmpAuditStorageUtils, "50", new MvAuditStepModelsUnit.TStepMd("{CEA659B9-6167-4A30-AAB7-D04D21672689}", "", "Kontroll av at bankliste blir kontrollert/attestert før utbetaling", "Kontroller at selskapet foretar kontroll og eventuelt attestasjon av bankliste før utbetaling av lønn.", MvAuditStepModelsUnit.TActiveStages.asPlane, "d3,d6", "t2", "m", false, false, false), "w1");
				AddAuditStep(ref tmpAuditStorageUtils, "50", new MvAuditStepModelsUnit.TStepMd("{963FD008-AF6F-4A53-824F-82B9CCCD0D5C}", "", "Kontroll av at lønnssystemet avstemmes mot HB", "Kontroller at selskapet foretar avstemming av lønnssystemet mot HB.", MvAuditStepModelsUnit.TActiveStages.asPlane, "d3,d4,d6,d9,d10", "t2", "m", false, false, false), "w1");
			}
		}
    }
    /// <summary>
    /// Applies the next layout step. It creates a new start item at the head of the plan stage,
    /// copies the old start item's children into it and hides the old item. It then adds fields to
    /// the events-and-observations, start-planning and assignment entry models, disables obsolete
    /// balance sheet and income statement columns, and carries budget columns, annotations and
    /// nonzero staff values from planning into the assignment entry data.
    /// </summary>
    internal void ConvertTree2010_2(VersionUnit.TBuildVersion FileVersion) {
        int i;
		AuditStorageUnit.TAuditStorageUnit LAuditStorageUnit;
		MvModelUnit.ModelNode LOldStartItem;
		MvModelUnit.ModelNode LStartItem;
		MvNavigationTreeUnit.TItemMd actFolder;
		MvNavigationTreeUnit.TItemMd parentItem;
		MvNavigationTreeUnit.TMvFormItemMd LFormItemMd;
		LAuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit) this.AppStorageUnit;
        // Files older than 2010.3 get this step, so a file saved at 2010.2 is still converted.
        if (FileVersion.LessThan("2010.3")) { 
			actFolder = MvNavigationTreeUnit.TItemMd.FindProgramOrStageItemFromText(LAuditStorageUnit.GetTreeModel(true), NavigationViewTypesUnit.TNavigationViewTypesConverter.ConvertToStr(NavigationViewTypesUnit.TActiveStage.asPlane));
			// parentItem and LOldStartItem are found by the same GUID in the same folder, so both
			// refer to the item whose children are copied and which is then hidden.
			parentItem = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", actFolder);
			LOldStartItem = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", actFolder);
			// The new start item has its own GUID and item type itActiveForms and passes through
			// SetSmallDocumentation. It is then inserted at index 0, which places it first in the
			// plan stage folder.
			LStartItem = CountrySpecificBaseUnit.TBaseCountrySpecific.SetSmallDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef) MvStartPlanningHeadUnit.TMvStartPlanningHeadModel.StartPlanningHeadKind.Instance), "Innledende handling", 0, 1500, "{D063F93A-20EF-4BBD-BE74-4982F179BDB0}", true, false, MvNavigationTreeUnit.TItemType.itActiveForms, true), true);
			actFolder.InsertModel(0, LStartItem, true);
			// Children are added to the new item in index order from 0 to ModelCount()-1, which
			// keeps their order.
			for (i = 0; i <= LOldStartItem.ModelCount() - 1; i ++ ) {
				MvModelUnit.ModelNode LModel2;
				LModel2 = LOldStartItem.GetModel(i);
				LStartItem.AddModel(LModel2, true);
			}
			// The old item is hidden rather than removed, so it stays in the tree with its
			// visibility set off.
			parentItem.SetVisibleManually(false);
			LFormItemMd = LAuditStorageUnit.AuditManager.FindTreeItemMd(MvPlanningUnit.TMvEventsAndObservationsPlanningModel.EventsObservationsPlanningKind.Instance, MvPlanningUnit.TMvEventsAndObservationsPlanningModel.EventsObservationsPlanningKind.Instance.HardCodedFormId());
			if (LFormItemMd != null) {
				MvModelUnit.ModelNode LDest;
				LDest = MvPlanningUnit.TMvPlanningModel.GetPlanningModel(MvPlanningUnit.TMvPlanningModel.PlanningKind.PlanningModelId, LFormItemMd);
				if (LDest != null) {
					// The events-and-observations planning model gets the boolean "editnotes" and
					// the string "own-text"; the string is created without an initial value
					// argument.
					LDest.AddModel(new MvModelUnit.TBoolMd("editnotes", ""), true);
					LDest.AddModel(new MvModelUnit.TStrMd("own-text"), true);
				}
			}
			LFormItemMd = LAuditStorageUnit.AuditManager.FindTreeItemMd(MvStartPlanningHeadUnit.TMvStartPlanningHeadModel.StartPlanningHeadKind.Instance, MvStartPlanningHeadUnit.TMvStartPlanningHeadModel.StartPlanningHeadKind.Instance.HardCodedFormId());
			if (LFormItemMd != null) {
				MvModelUnit.ModelNode LDest;
				LDest = MvStartPlanningHeadUnit.TMvStartPlanningHeadModel.GetStartPlanningModel(MvStartPlanningHeadUnit.TMvStartPlanningHeadModel.StartPlanningHeadKind.Instance, LFormItemMd);
				if (LDest != null) {
					LDest.AddModel(new MvModelUnit.TStrMd("descriptiontext-memo", ""), true);
					// These two flags are string fields holding "false", while the closing
					// checklist in ConvertTree2010_1 got boolean fields with the same names.
					LDest.AddModel(new MvModelUnit.TStrMd("add-to-pm-conclusion", "false"), true);
					LDest.AddModel(new MvModelUnit.TStrMd("add-to-letter-conclusion", "false"), true);
				}
			}
			// Each row manager may be null; DisableObsoleteColumns runs only on those that exist.
			if (LAuditStorageUnit.BalanceSheetVisualRowManager != null) {
				DisableObsoleteColumns(LAuditStorageUnit.BalanceSheetVisualRowManager);
			}
			if (LAuditStorageUnit.IncomeStatementVisualRowManager != null) {
				DisableObsoleteColumns(LAuditStorageUnit.IncomeStatementVisualRowManager);
			}
			// The assignment entry model gets a grid from AddBudgetRow and an empty "annotations"
			// string; if the model is not found, neither is added.
			LFormItemMd = LAuditStorageUnit.AuditManager.FindTreeItemMd(MvAssignmentEntryUnit.TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance, MvAssignmentEntryUnit.TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance.HardCodedFormId());
			if (LFormItemMd != null) {
				MvModelUnit.ModelNode LSourceAss;
				LSourceAss = MvAssignmentEntryUnit.TMvAssignmentEntryModel.GetAssignmentEntryModel(LFormItemMd);
				if (LSourceAss != null) {
					LSourceAss.AddModel(AddBudgetRow("budget-grid"), true);
					LSourceAss.AddModel(new MvModelUnit.TStrMd("annotations", ""), true);
				}
			}
			// Nothing below runs unless planning has a budget grid; the getter is called once as
			// the test and again for the value.
			if (MvPlanningUnit.TMvBudgetPlanningModel.GetBudgetGrid(MvPlanningUnit.TMvBudgetPlanningModel.BudgetPlanningKind.Instance, LAuditStorageUnit) != null) {
				MvModelUnit.TGridMd LBudgetGridModel;
				LBudgetGridModel = MvPlanningUnit.TMvBudgetPlanningModel.GetBudgetGrid(MvPlanningUnit.TMvBudgetPlanningModel.BudgetPlanningKind.Instance, LAuditStorageUnit);
				MvModelUnit.TGridMd LInsertGrid;
				LInsertGrid = MvAssignmentEntryUnit.TMvAssignmentEntryModel.GetBudgetGrid(LAuditStorageUnit);
				// The loop starts at index 1, so column 0 is never copied; only columns that are
				// TGuidColMd are taken.
				for (i = 1; i <= LBudgetGridModel.ModelCount() - 1; i ++ ) {
					if (LBudgetGridModel.GetModel(i) is MvAuditStepModelsUnit.TGuidColMd) {
						MvModelUnit.TColMd LColCpy;
						LColCpy = (MvModelUnit.TColMd) LBudgetGridModel.GetModel(i);
						// A row is inserted at index 0 of each copied column before the column
						// goes into the assignment grid at the same index it had in the planning
						// grid. For example, a GUID column at index 2 lands at index 2 there with
						// one extra row at the top.
						LColCpy.InsertRow(0);
						LInsertGrid.InsertColumn(i, LColCpy);
					}
				}
				MvModelUnit.ModelNode LRef;
				MvModelUnit.ModelNode LCopy;
				MvModelUnit.ModelNode LComment = null;
				// For example, if HardCodedFormId returns "X", the address read is
				// "/root/years[1]/planning/X/annotations".
				LRef = LAuditStorageUnit.ModelManager.GetModelWithAddress("/root/years[1]/planning/" + MvPlanningUnit.TMvBudgetPlanningModel.BudgetPlanningKind.Instance.HardCodedFormId() + "/" + "annotations");
				LCopy = LAuditStorageUnit.ModelManager.GetModelWithAddress("/root/years[1]/fundamentaldata/AssignmentEntry/annotations");
				// The text is copied only when both nodes exist, and both nodes are cast to
				// TStrMd.
				if (LCopy != null && LRef != null) {
					((MvModelUnit.TStrMd) LCopy).Value = ((MvModelUnit.TStrMd) LRef).Value;
				}
				MvModelUnit.TGridMd LAssigmentEntrySrs;
				string LGuid;
				LAssigmentEntrySrs = MvUtilsUnit.TMvUtil.GetGridModel(LAuditStorageUnit, "/root/years[1]/fundamentaldata/AssignmentEntry/assignmentstaff-model-endless");
				// Reads the "guid" cell of row 1 of the staff grid; FindModel then looks for a
				// node matching it in the assignment budget grid and returns it through LComment.
				LGuid = MvUtilsUnit.TMvUtil.GetGridCellStrValue(LAssigmentEntrySrs, "guid", 1);
				if (LInsertGrid != null && LInsertGrid.FindModel(LGuid, ref LComment, false)) {
					for (i = 0; i <= LComment.ModelCount() - 1; i ++ ) {
						// Each child of the found node is read as a TFloatMd. For each nonzero
						// value, MvAssInExcel gets the 1-based position, so a nonzero child at
						// index 0 leads to MvAssInExcel(1, ...).
						if (((MvModelUnit.TFloatMd) LComment.GetModel(i)).Value != 0) {
							MvAssInExcel(i + 1, LAuditStorageUnit);
						}
					}
				}
			}
        }
    }
    /// <summary>
    /// Casts the storage unit like the other steps; the check below admits files older than 2011.1,
    /// and its block changes no model nodes.
    /// </summary>
    internal void ConvertTree2010_3(VersionUnit.TBuildVersion FileVersion) {
			AuditStorageUnit.TAuditStorageUnit auditStorageUnit = (AuditStorageUnit.TAuditStorageUnit) this.AppStorageUnit;

			if (FileVersion.LessThan("2011.1")) { 
			}
	}
    /// <summary>
    /// Has no body, so a call leaves the tree and storage unchanged.
    /// </summary>
    internal void AddPantOgGarantiRows() {
    }
}
}
