/*
 * Restructures a stored audit's navigation tree and its audit post and step lists in place. Tree
 * items are looked up by GUID in the audit storage, and new parent items are built with their
 * children copied in by streamed duplication, after which the old items are removed. New form and
 * workpaper items are inserted, checklist entries are converted by key, and captions are renamed
 * by child position. The storage reference sits in the holder LC2, which is passed by ref to
 * InsertPostModel and AddAuditStep. The order of steps matters: positional indexes count items
 * inserted earlier, and newly inserted parents are looked up by GUID only after they are placed in
 * the tree.
 */
#region Using directives

using System;
using BaseAppStorageUnit;

using MvOperations;
using MvOperationsExecutionUnit;
using MvModelUnit;
using MvNavigationTreeUnit;


using AuditStorageUnit;

using DataModelEditor;

using MvIncommingBalanceUnit;
using DocumentGeneratorUnit;
using MvAuditStepModelsUnit;
using MvTreeFormRuleUnit;
using CountrySpecificBaseUnit;
using AuditConversionUnit;
using GenericCheckListDocumentUnit;

#endregion

namespace AuditConversionDanUnit
{
	[Elrevia.Delphi.TUnitNameAttribute("AuditConversionDanUnit")]
	public partial class TAuditConversionDan : AuditConversionUnit.TAuditConversion
	{

		/// <summary>
		/// Returns nothing and works only by mutating the tree reached through AppStorageUnit.
		/// Every FindItemMdFromGuid result is dereferenced directly, so each looked-up GUID must
		/// already exist in the tree when its step runs.
		/// </summary>
		internal void Cnv2011_3_TO_2012_1ExameningDataTree()
		{{
			// LC2 is written field by field without being constructed, so DanAuditStorageHolder is
			// a value type. The same copy is handed by ref to the post and step helpers further
			// down.
			DanAuditStorageHolder LC2;
			// This explicit cast throws InvalidCastException if AppStorageUnit is not a
			// TAuditStorageUnit, and nothing is changed before that point.
			LC2.AuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit);
			// These locals are reused across the stages below: LC3 holds the current child, LC4
			// the loop index, LC5/LC9 looked-up items, and LC6/LC7/LC8 the source and destination
			// parents.
			MvModelUnit.TMd LC3;
			int LC4;
			MvNavigationTreeUnit.TItemMd LC5;
			MvNavigationTreeUnit.TItemMd LC6;
			MvNavigationTreeUnit.TItemMd LC7;
			MvNavigationTreeUnit.TItemMd LC8;
			MvNavigationTreeUnit.TItemMd LC9;
			
			// 2012-09-11: Move Incomming Balance tree item
			// 1345:"Primobalance/førstegangsrevision"
			LC5 = TItemMd.FindItemMdFromGuid("{1C181141-0CB8-4353-AC32-A0C12C1D445D}", LC2.AuditStorageUnit);
			// Builds the replacement incoming-balance form item, number 1345 with its own GUID,
			// passes it through SetSmallDocumentation with the class-level setting, and keeps the
			// returned item as the new parent.
			LC6 = CountrySpecificBaseUnit.TBaseCountrySpecific.SetSmallDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(TMd.ClassName(TGenericCheckListModel.ModelClassRef.Instance), "Incomming balance", "Primobalance/førstegangsrevision", 1345, "{A26B0DE0-8A4C-4311-9C36-260A2276C2B1}", false, true, TItemType.itForm, true, TVisible.vsAlways), true);
			// Move children to new parent
			LC4 = 0;
			// Copies every child of the old item under the new parent before the old item is
			// removed. With zero children the loop body never runs and the new parent stays empty.
			for(LC4 = 0; LC4 <= LC5.ModelCount() - 1; LC4++)
			{
				// The cast to TItemMd throws if any child model is of another type.
				LC3 = (TItemMd)(LC5.GetModel(LC4));
				MvModelUnit.TMd LC12;
				// The streamed duplicate is what is attached to the new parent, so the children
				// survive when the old subtree is removed from the tree just below.
				LC12 = (MvModelUnit.TMd)MvModelUnit.TModelManager.DuplicateByStreaming(Elrevia.Delphi.Units.System.GetMetaFromObject(LC2.AuditStorageUnit.ModelManager) as MvModelUnit.TModelManager.DuplicatedModel, LC3, "");
				LC6.AddModel(LC12, true);
			}
			// Remove old item
			RemoveForm("{1C181141-0CB8-4353-AC32-A0C12C1D445D}", "{9C791C62-77C3-458D-B0D4-23097D70C8AC}"); // Remove from previous parent
			LC7 = TItemMd.FindItemMdFromGuid("{9C791C62-77C3-458D-B0D4-23097D70C8AC}", LC2.AuditStorageUnit);
			// Inserting at index 0 makes the new incoming-balance item the first child of that
			// parent. The later insert at index 3 into the same parent counts this item.
			LC7.InsertModel(0, LC6, true);
			
			// Converts the incoming-balance entries, using the model class and the document type
			// name passed here.
			CnvTreeItemAndFormModel(TMvIncommingBalanceModel.IncommingModelClassRef.Instance, "Incomming balance", "TMvIncommingBalanceDoc", TMvIncommingBalanceModel.IncommingModelClassRef.Instance);
			
			// Runs on the tree as it stands at this point, so the 14C and 25 workpaper items
			// inserted next are not yet present in it.
			ApplyWorkpaperDocTypes(LC2.AuditStorageUnit.GetTreeModel(true));
			
			MvAuditStepModelsUnit.TPostMd LC14;
			MvAuditStepModelsUnit.TStepMd LC15;
			
			// Add 14C and 25 with their steps
			LC5 = TItemMd.FindItemMdFromGuid("{A44FFE38-192F-4B74-B779-380571C73445}", LC2.AuditStorageUnit);
			// Inserts workpaper 14C as the third child (index 2) of its parent, with kind pkNormal
			// and -1 as its number argument.
			LC5.InsertModel(2, CountrySpecificBaseUnit.TBaseCountrySpecific.SetSmallDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TWorkpaperItemMd("14C", ReTypes.TMvWorkPaperKind.pkNormal, -1, "{D7316AAC-8590-4A89-927F-31AB2E01392F}", false, TItemType.itForm, true), true), true);
			LC5 = TItemMd.FindItemMdFromGuid("{4704DFF7-6B71-402F-939B-75BAA886EF20}", LC2.AuditStorageUnit);
			// Workpaper 25 goes into the parent that is later the source when the item with GUID
			// {56D87497-…} is moved out.
			LC5.InsertModel(2, CountrySpecificBaseUnit.TBaseCountrySpecific.SetSmallDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TWorkpaperItemMd("25", ReTypes.TMvWorkPaperKind.pkNormal, -1, "{027EDBDC-04E1-400F-8489-8773462D9C30}", false, TItemType.itForm, true), true), true);
			// Fetches audit post list 1. When it is null, the posts and steps are skipped and the
			// tree changes continue.
			LC3 = (MvModelUnit.TMd)MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(LC2.AuditStorageUnit, 1);
			if(LC3 != null)
			{
				// Posts are inserted before any step is added, because each AddAuditStep call
				// names its post by the same string ("14C" or "25") used here.
				LC14 = new MvAuditStepModelsUnit.TPostMd("14C", "", "p1");
				InsertPostModel(ref LC2, 11, LC3, LC14);
				LC14 = new MvAuditStepModelsUnit.TPostMd("25", "", "p1");
				InsertPostModel(ref LC2, 27, LC3, LC14);
				// Each step has its own fixed GUID. The first step under 25 further down has the
				// same title and text as this one but a different GUID, so the two are separate
				// steps.
				LC15 = new MvAuditStepModelsUnit.TStepMd("{4AEC7FAA-B1CF-49B9-889D-670C755E14A3}", "", "Indledende analyse og afstemninger", "Påse at relevante finanskonti er afstemt til underliggende regnskabsdokumentation og årsregnskabet.", MvAuditStepModelsUnit.TActiveStages.asTemplate, "d4,d5", "t2", "o", false, false, false);
				// Attaches the step to post 14C with "w2" as the last argument; every step added
				// in this block uses "w2".
				AddAuditStep(ref LC2, "14C", LC15, "w2");
				LC15 = new MvAuditStepModelsUnit.TStepMd("{1330EAEC-9805-471B-AF14-78413ED83FC8}", "", "Eksistens og rettigheder", "Verificer eksistensen og rettigheden til svømmende og ikke-modtagede varer ved bekræftelser eller efterfølgende varemodtagelser og fakturaer eller en kombination af disse handlinger. Udvælg en stikprøve af nøgleposter og/eller et repræsentativt udvalg af åbenstående poster og afstem mod underliggende dokumentation, aftaler, kontrakter, fragtbreve og leverandørfakturaer. Undersøg evt. afgivede sikringsaktioner og garantier som underbygger posterne.", MvAuditStepModelsUnit.TActiveStages.asTemplate, "d4,d3,d5", "t2", "o", false, false, false);
				AddAuditStep(ref LC2, "14C", LC15, "w2");
				// Unlike the other steps, this one passes "e" instead of "o" and the longest code
				// list, "d1,d7,d2,d3,d5".
				LC15 = new MvAuditStepModelsUnit.TStepMd("{EE302965-A4B7-4EBA-AD64-01585F488BD1}", "", "Eksterne bekræftelser", "Hvis eksterne bekræftelser indhentes interimt og verificeres i forbindelse med den løbende revision, gennemgå aktiviteter på kontiene frem mod årsafslutningen i et omfang som tilsvarer den kombinerede risikovurdering. Vurder om der skal indhentes yderligere bekræftelser fra tredjemand.", MvAuditStepModelsUnit.TActiveStages.asTemplate, "d1,d7,d2,d3,d5", "t2", "e", false, false, false);
				AddAuditStep(ref LC2, "14C", LC15, "w2");
				LC15 = new MvAuditStepModelsUnit.TStepMd("{9FE5BCC6-5743-4861-B716-FEE138F49E06}", "", "Afgrænsning", "Kontrollér, at forudbetalinger fra leverandører ikke samtidigt indregnes under varebeholdninger, og/eller er bogført som omkostning i resultatregnskabet.", MvAuditStepModelsUnit.TActiveStages.asTemplate, "d3", "t2", "o", false, false, false);
				AddAuditStep(ref LC2, "14C", LC15, "w2");
				LC15 = new MvAuditStepModelsUnit.TStepMd("{DEE0556C-420D-4099-9BC7-DC23F55B984B}", "", "Overbevisning fra andre revisionsområder", "Overbevisning fra indeks 14A og 14B.", MvAuditStepModelsUnit.TActiveStages.asTemplate, "d4,d2,d3,d5", "t2", "o", false, false, false);
				AddAuditStep(ref LC2, "14C", LC15, "w2");
				LC15 = new MvAuditStepModelsUnit.TStepMd("{65EA3DC6-B397-4434-91EE-3A59D1DB714E}", "", "Indledende analyse og afstemninger", "Påse at relevante finanskonti er afstemt til underliggende regnskabsdokumentation og årsregnskabet.", MvAuditStepModelsUnit.TActiveStages.asTemplate, "d4,d5", "t2", "o", false, false, false);
				// Posts 25 gets two steps, built the same way as those for 14C.
				AddAuditStep(ref LC2, "25", LC15, "w2");
				LC15 = new MvAuditStepModelsUnit.TStepMd("{3F25CEC5-EEEB-4323-9435-AB185BD4108A}", "", "Overbevisning fra andre revisionsområder", "Overbevisning fra indeks 14A og 14B.", MvAuditStepModelsUnit.TActiveStages.asTemplate, "d4,d2,d3,d5,d9", "t2", "o", false, false, false);
				AddAuditStep(ref LC2, "25", LC15, "w2");
			}
			
			// 2012-10-03: Moving "Assessment and handling of fraud"
			LC8 = TItemMd.FindItemMdFromGuid("{9EE18505-25D9-4A46-97FF-C3BEDAFB84DA}", LC2.AuditStorageUnit);
			
			// 2012-10-23: General audit procedures
			
			// Add tree items
			// 1342:"Generelle revisionshandlinger"
			
			CnvTreeItemAndFormModel(TGenericCheckListModel.ModelClassRef.Instance, "bookkeeping-act", "TGenericCheckListDoc", TGenericCheckListModel.ModelClassRef.Instance);
			CnvTreeItemAndFormModel(TGenericCheckListModel.ModelClassRef.Instance, "money-laundering", "TGenericCheckListDoc", TGenericCheckListModel.ModelClassRef.Instance);
			CnvTreeItemAndFormModel(TGenericCheckListModel.ModelClassRef.Instance, "evaluation-of-irregularity-and-errors", "TGenericCheckListDoc", TGenericCheckListModel.ModelClassRef.Instance);
			CnvTreeItemAndFormModel(TGenericCheckListModel.ModelClassRef.Instance, "Communicating-audit-relationship", "TGenericCheckListDoc", TGenericCheckListModel.ModelClassRef.Instance);
			CnvTreeItemAndFormModel(TGenericCheckListModel.ModelClassRef.Instance, "related-party", "TGenericCheckListDoc", TGenericCheckListModel.ModelClassRef.Instance);
			CnvTreeItemAndFormModel(TGenericCheckListModel.ModelClassRef.Instance, "service-organization", "TGenericCheckListDoc", TGenericCheckListModel.ModelClassRef.Instance);
			CnvTreeItemAndFormModel(TGenericCheckListModel.ModelClassRef.Instance, "using-other-experts-work", "TGenericCheckListDoc", TGenericCheckListModel.ModelClassRef.Instance);
			CnvTreeItemAndFormModel(TGenericCheckListModel.ModelClassRef.Instance, "event-after-the-balance-sheet-date", "TGenericCheckListDoc", TGenericCheckListModel.ModelClassRef.Instance);
			CnvTreeItemAndFormModel(TGenericCheckListModel.ModelClassRef.Instance, "going-on-concern", "TGenericCheckListDoc", TGenericCheckListModel.ModelClassRef.Instance);
			CnvTreeItemAndFormModel(TGenericCheckListModel.ModelClassRef.Instance, "written-statement-from-the-board-of-directors", "TGenericCheckListDoc", TGenericCheckListModel.ModelClassRef.Instance);
			
			// New parent
			LC6 = CountrySpecificBaseUnit.TBaseCountrySpecific.SetSmallDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(TMd.ClassName(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance), "head", "Generelle revisionshandlinger", 1342, "{361BE9C5-67E1-426A-BF68-34CD3F6B022E}", true, false, TItemType.itForm, true, TVisible.vsAlways), true);
			// Remove 5.x items from current parent
			RemoveForm("{FCC36502-C53E-4803-9DBE-66D441892874}", "{9EE18505-25D9-4A46-97FF-C3BEDAFB84DA}"); // Panthers, securities and contingent liabilities
			RemoveForm("{BB1ADF6A-966D-4D4D-B69D-6BCEFD7F73B4}", "{9EE18505-25D9-4A46-97FF-C3BEDAFB84DA}"); // Directors compliance with the formalities
			RemoveForm("{EAF239D4-173E-45AC-8F05-166FBA40150E}", "{9EE18505-25D9-4A46-97FF-C3BEDAFB84DA}"); // Written statement from the board of directors
			LC4 = 0;
			// The upper bound is evaluated before each iteration, so it reflects the child count
			// at that time.
			for(LC4 = 0; LC4 <= LC8.ModelCount() - 1; LC4++)
			{
				LC3 = (TItemMd)(LC8.GetModel(LC4));
				if(LC3.Id != "{FCC36502-C53E-4803-9DBE-66D441892874}" || LC3.Id != "{BB1ADF6A-966D-4D4D-B69D-6BCEFD7F73B4}")
				{
					MvModelUnit.TMd LC16;
					// Each child is duplicated by streaming and appended to the new parent, which
					// then holds copies instead of the originals that go away with the old group.
					LC16 = (MvModelUnit.TMd)MvModelUnit.TModelManager.DuplicateByStreaming(Elrevia.Delphi.Units.System.GetMetaFromObject(LC2.AuditStorageUnit.ModelManager) as MvModelUnit.TModelManager.DuplicatedModel, LC3, "");
					LC6.AddModel(LC16, true);
				}
			}
			// Remove old item
			RemoveForm("{9EE18505-25D9-4A46-97FF-C3BEDAFB84DA}", "{9C791C62-77C3-458D-B0D4-23097D70C8AC}"); // Remove from previous parent
			LC7 = TItemMd.FindItemMdFromGuid("{9C791C62-77C3-458D-B0D4-23097D70C8AC}", LC2.AuditStorageUnit);
			// Index 3 counts the incoming-balance item inserted at index 0 earlier.
			LC7.InsertModel(3, LC6, true);
			
			// Add children
			LC5 = TItemMd.FindItemMdFromGuid("{361BE9C5-67E1-426A-BF68-34CD3F6B022E}", LC2.AuditStorageUnit);
			// A plain item is placed at index 0, ahead of the copied children, so the form item
			// inserted next lands at index 1.
			LC5.InsertModel(0, CountrySpecificBaseUnit.TBaseCountrySpecific.SetSmallDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TItemMd("Fuldstændighedsdokumentation", "{BDBCCD50-7954-4878-A88F-69C27EDBAD40}", true, false, false, TVisible.vsAlways), true), true);
			// Reuses the GUID of a child removed from the old group above. The two AddModel calls
			// after it append further items at the end and reuse the other removed GUIDs.
			LC5.InsertModel(1, new MvNavigationTreeUnit.TMvFormItemMd(TMd.ClassName(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance), "directors-compliance-with-the-formalities", "Forvaltning/Ledelsens overholdelse af formalia", 0, "{BB1ADF6A-966D-4D4D-B69D-6BCEFD7F73B4}", false, false, TItemType.itForm, true, TVisible.vsAlways), true);
			LC5.AddModel(new MvNavigationTreeUnit.TMvFormItemMd(TMd.ClassName(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance), "panthers-securities-and-contingent-liabilities", "Eventualforpligtelser og sikkerhedsstillelser", 0, "{FCC36502-C53E-4803-9DBE-66D441892874}", false, false, TItemType.itForm, true, TVisible.vsAlways), true);
			LC5.AddModel(new MvNavigationTreeUnit.TMvFormItemMd(TMd.ClassName(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance), "written-statement-from-the-board-of-directors", "Udtalelser fra ledelsen", 0, "{EAF239D4-173E-45AC-8F05-166FBA40150E}", false, false, TItemType.itForm, true, TVisible.vsAlways), true);
			LC5.AddModel(new MvNavigationTreeUnit.TMvFormItemMd(TMd.ClassName(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance), "other-requirements", "Andre revisionsopgaver", 0, "{DB7DD3CB-CDE9-48ED-BDBD-C81F3B163E62}", false, false, TItemType.itForm, true, TVisible.vsAlways), true);
			
			// 1342:"Generelle revisionshandlinger"
			LC9 = TItemMd.FindItemMdFromGuid("{361BE9C5-67E1-426A-BF68-34CD3F6B022E}", LC2.AuditStorageUnit);
			// Captions are set by position, so the indexes count the two items inserted at 0 and
			// 1. For example, index 1 is the form item just inserted there, and its caption is
			// replaced with this one.
			LC3 = (TItemMd)(LC9.GetModel(1));
			LC3.Caption = "Forvaltning/overvejelse af lovgivningen";
			LC3 = (TItemMd)(LC9.GetModel(3));
			LC3.Caption = "Hvid-/sortvask af penge";
			LC3 = (TItemMd)(LC9.GetModel(4));
			LC3.Caption = "Vurdering af besvigelser";
			LC3 = (TItemMd)(LC9.GetModel(5));
			LC3.Caption = "Kommunikation af revisionsmæssige forhold";
			LC3 = (TItemMd)(LC9.GetModel(7));
			LC3.Caption = "Anvendelse af IT-serviceleverandører";
			LC3 = (TItemMd)(LC9.GetModel(8));
			LC3.Caption = "Anvendelse af andre revisorers/eksperters arbejde";
			LC3 = (TItemMd)(LC9.GetModel(10));
			LC3.Caption = "Fortsat drift (going concern)";
			
			// 2012-10-28 - Add assessment documents
			CnvTreeItemAndFormModel(TGenericCheckListModel.ModelClassRef.Instance, "assesm-head", "TGenericCheckListDoc", TGenericCheckListModel.ModelClassRef.Instance);
			CnvTreeItemAndFormModel(TGenericCheckListModel.ModelClassRef.Instance, "assesm", "TGenericCheckListDoc", TGenericCheckListModel.ModelClassRef.Instance);
			
			// 2012-11-05 new items
			CnvTreeItemAndFormModel(TGenericCheckListModel.ModelClassRef.Instance, "accounting-note", "TGenericCheckListDoc", TGenericCheckListModel.ModelClassRef.Instance);
			CnvTreeItemAndFormModel(TGenericCheckListModel.ModelClassRef.Instance, "note", "TGenericCheckListDoc", TGenericCheckListModel.ModelClassRef.Instance);
			CnvTreeItemAndFormModel(TGenericCheckListModel.ModelClassRef.Instance, "cashflow", "TGenericCheckListDoc", TGenericCheckListModel.ModelClassRef.Instance);
			CnvTreeItemAndFormModel(TGenericCheckListModel.ModelClassRef.Instance, "koncern", "TGenericCheckListDoc", TGenericCheckListModel.ModelClassRef.Instance);
			CnvTreeItemAndFormModel(TGenericCheckListModel.ModelClassRef.Instance, "assesm-company-a", "TGenericCheckListDoc", TGenericCheckListModel.ModelClassRef.Instance);
			CnvTreeItemAndFormModel(TGenericCheckListModel.ModelClassRef.Instance, "assesm-company-b", "TGenericCheckListDoc", TGenericCheckListModel.ModelClassRef.Instance);
			CnvTreeItemAndFormModel(TGenericCheckListModel.ModelClassRef.Instance, "assesm-company-c", "TGenericCheckListDoc", TGenericCheckListModel.ModelClassRef.Instance);
		
			// 2012-11-05: Accounts disc(lo)sures
			LC5 = TItemMd.FindItemMdFromGuid("{091C934B-05D5-421C-A65D-3AA9B3EF5C9A}", LC2.AuditStorageUnit);
			// Inserting at 0 shifts every existing child up by one, and the insert at index 9
			// counts this new item.
			LC5.InsertModel(0, new MvNavigationTreeUnit.TMvFormItemMd(TMd.ClassName(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance), "fscp", "Regnskabsafslutning (FSCP)", 0, "{BDF32ABE-249C-4F91-9408-7025FE970B72}", false, false, TItemType.itForm, true, TVisible.vsAlways), true);
			LC5.InsertModel(9, new MvNavigationTreeUnit.TMvFormItemMd(TMd.ClassName(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance), "terms-of-submission", "Indsendelse af årsregnskab via XBRL", 0, "{1AFF1A04-82C9-40A7-835D-5DB8E7E65569}", false, false, TItemType.itForm, true, TVisible.vsAlways), true);
			LC9 = TItemMd.FindItemMdFromGuid("{091C934B-05D5-421C-A65D-3AA9B3EF5C9A}", LC2.AuditStorageUnit);
			// After the insert at 0, indexes 4 and 5 hold what were children 3 and 4. The insert
			// at 9 comes after them and does not move them.
			LC3 = (TItemMd)(LC9.GetModel(4));
			LC3.Caption = "Ledelsesberetningen";
			LC3 = (TItemMd)(LC9.GetModel(5));
			LC3.Caption = "Regnskabsopstilling";
			CnvTreeItemAndFormModel(TGenericCheckListModel.ModelClassRef.Instance, "accounts-head", "TGenericCheckListDoc", TGenericCheckListModel.ModelClassRef.Instance);
			CnvTreeItemAndFormModel(TGenericCheckListModel.ModelClassRef.Instance, "accounts-detail", "TGenericCheckListDoc", TGenericCheckListModel.ModelClassRef.Instance);
			
			// 2014-06-10:
			LC5 = TItemMd.FindItemMdFromGuid("{5163AF39-4E2B-4AF2-B5FB-C39530B9BEE1}", LC2.AuditStorageUnit);
			// Creates the new group at index 5, which is the destination for the item moved below.
			// Reading index 4 next is unaffected by this insert because the new item sits after
			// it.
			LC5.InsertModel(5, CountrySpecificBaseUnit.TBaseCountrySpecific.SetSmallDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TItemMd("Hensatte forpligtelser", "{B6E9A1BA-DFE8-48F5-9461-A7672008793E}", true, false, false, TVisible.vsAlways), true), true);
			LC3 = (TItemMd)(LC5.GetModel(4));
			LC3.Caption = "Kortfristede gældsforpligtelser";
			// Renames three children of this parent by position.
			LC9 = TItemMd.FindItemMdFromGuid("{1D5A7612-612A-4FFF-BAD7-EDF456CDB240}", LC2.AuditStorageUnit);
			LC3 = (TItemMd)(LC9.GetModel(1));
			LC3.Caption = "Omkostninger";
			LC3 = (TItemMd)(LC9.GetModel(4));
			LC3.Caption = "Skatter";
			LC3 = (TItemMd)(LC9.GetModel(5));
			LC3.Caption = "Resultatdisponering";
			// LC8 is reused here for a different item. Both the item and its first child are
			// renamed.
			LC8 = TItemMd.FindItemMdFromGuid("{8D8CBC7B-3169-49CD-B077-6DE7884A2F7D}", LC2.AuditStorageUnit);
			LC8.Caption = "Gennemgang af skatteoplysninger";
			LC3 = (TItemMd)(LC8.GetModel(0));
			LC3.Caption = "Detaljeret gennemgang";
			
			// Move single items to their new parents
			LC6 = TItemMd.FindItemMdFromGuid("{4704DFF7-6B71-402F-939B-75BAA886EF20}", LC2.AuditStorageUnit);
			LC7 = TItemMd.FindItemMdFromGuid("{B6E9A1BA-DFE8-48F5-9461-A7672008793E}", LC2.AuditStorageUnit);
			LC4 = 0;
			// Scans every child, and only the one with a matching Id is moved.
			for(LC4 = 0; LC4 <= LC6.ModelCount() - 1; LC4++)
			{
				LC3 = (TItemMd)(LC6.GetModel(LC4));
				if(LC3.Id == "{56D87497-2F6D-409A-AE2A-958E9E6BA157}")
				{
					MvModelUnit.TMd LC17;
					// The copy is made and appended before the original is deleted from its old
					// parent.
					LC17 = (MvModelUnit.TMd)MvModelUnit.TModelManager.DuplicateByStreaming(Elrevia.Delphi.Units.System.GetMetaFromObject(LC2.AuditStorageUnit.ModelManager) as MvModelUnit.TModelManager.DuplicatedModel, LC3, "");
					LC7.AddModel(LC17, true);
					LC6.DeleteModel(LC4, true);
				}
			}
			// Same move pattern as above, for the item with GUID {88B9C49F-…}.
			LC6 = TItemMd.FindItemMdFromGuid("{98CEEAE5-BA02-475E-A448-11B20D772FB2}", LC2.AuditStorageUnit);
			LC7 = TItemMd.FindItemMdFromGuid("{3F86D237-FA1E-4A17-8380-71DE018E12AA}", LC2.AuditStorageUnit);
			LC4 = 0;
			for(LC4 = 0; LC4 <= LC6.ModelCount() - 1; LC4++)
			{
				LC3 = (TItemMd)(LC6.GetModel(LC4));
				if(LC3.Id == "{88B9C49F-F57D-43D4-B09F-0801838515F5}")
				{
					MvModelUnit.TMd LC18;
					LC18 = (MvModelUnit.TMd)MvModelUnit.TModelManager.DuplicateByStreaming(Elrevia.Delphi.Units.System.GetMetaFromObject(LC2.AuditStorageUnit.ModelManager) as MvModelUnit.TModelManager.DuplicatedModel, LC3, "");
					// Unlike the previous move, the copy is inserted at index 0, so it becomes the
					// first child of its new parent.
					LC7.InsertModel(0, LC18, true);
					LC6.DeleteModel(LC4, true);
				}
			}
		}}
	
	}
}
