/*
 * Upgrades an audit storage tree from older release formats by editing its models in place.
 * OldFileConversion runs four 2011 steps in a fixed order, and the steps read the file's build
 * version to decide whether they apply. From2011_6_TO_2012_1 converts each data tree, adds new
 * model items, sets chart-of-accounts metadata and adjusts the law template, then converts routine
 * descriptions and post connections. Cnv2012_1_TO_2012_2 extends the head routine description and
 * replaces balance forms with checklist steps. Every method casts the inherited AppStorageUnit to
 * TAuditStorageUnit and works on that storage.
 */
using System.Linq;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using AuditAppRes;
using MvConstantAndGlyphUnit;
using MvModelUnit;
using MvFormUnit;
using DataModelUnit;
using AuditConversionUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using BasicFunctionsUnit;
using AppCommonUnit;
using MvRoutineDescriptionUnit;
using MvAuditStepModelsUnit;
using AppEngineDataUnit;
using VersionUnit;
using FileExportAndImport;
using MvNavigationTreeUnit;
using MvTreeModelUnit;
using MvXmlNodeUnit;
using GenericCheckListDocumentUnit;
using Elrevia.Vcl.Units;
using MvListModelUnit;
using MvEnumModelUnit;

namespace AuditConversionNorUnit
{
	[Elrevia.Delphi.TUnitName("AuditConversionNorUnit")]
	public partial class TAuditConversionNor : TAuditConversion
	{
		internal void Cnv2012_1_TO_2012_2()
		{
			// Add four new models to the head

			TAuditStorageUnit st = (TAuditStorageUnit)AppStorageUnit;
			// Looks up the routine description stored under "/root/years[1]/" with key "head". If
			// it is not found, only the four new fields are skipped and the rest of the method
			// still runs.
			TMvRoutineDescriptionModel mdTmp = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, st, "/root/years[1]/", "head");
			if (mdTmp != null)
			{
				// The two text fields start empty and the two flags start false.
				mdTmp.AddModel(new TStrMd("conclusion-memo", ""), true);
				mdTmp.AddModel(new TStrMd("conclusion-last-year", ""), true);
				mdTmp.AddModel(new TBoolMd("add-to-pm-concl", false, true), true);
				mdTmp.AddModel(new TBoolMd("add-to-letter-concl", false, true), true);
			}
			TMd mdItem;

			// Set the caption of the second item
			TItemMd mdHead = TItemMd.FindItemMdFromGuid("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", st);
			// The head item must exist in storage, because the lookup result is not checked before
			// use. GetModel(1) is the second child counting from zero, and it must be an item
			// model for the cast to succeed.
			mdItem = (TMd)mdHead.GetModel(1);
			((TItemMd)mdItem).Caption = "Oppdragsvurdering";

			// Remove the old form from the balance
			TItemMd mdBalance = TItemMd.FindItemMdFromGuid("{9EE18505-25D9-4A46-97FF-C3BEDAFB84DA}", st);
			// RemoveForm takes the GUID of the form and then the GUID of the balance item that
			// holds it. Removing it first frees position 1 for the checklist step inserted next.
			this.RemoveForm("{BB1ADF6A-966D-4D4D-B69D-6BCEFD7F73B4}", "{9EE18505-25D9-4A46-97FF-C3BEDAFB84DA}");

			// Insert new step
			mdBalance.InsertModel(1, new TMvFormItemMd(TMd.ClassName(TGenericCheckListModel.ModelClassRef.Instance), "directors-compliance-with-the-formalities", "Forvaltning og overholdelse av lover og forskrifter", 0, "{65F3F1EF-9993-45A9-A14A-71516A83D9D2}", false, false, TItemType.itForm, true, TVisible.vsNotSet), true);

			// Replace another old form with a new step
			mdBalance = TItemMd.FindItemMdFromGuid("{9EE18505-25D9-4A46-97FF-C3BEDAFB84DA}", st);
			// The balance item is looked up again before the second removal. Index 11 for the
			// following insert is counted after the earlier insert at position 1 and both
			// removals.
			this.RemoveForm("{FCC36502-C53E-4803-9DBE-66D441892874}", "{9EE18505-25D9-4A46-97FF-C3BEDAFB84DA}");

			// The second and third arguments are the step id and its Norwegian caption. The GUID
			// identifies the new step, and TItemType.itForm makes it a form item built on the
			// generic checklist model class.
			mdBalance.InsertModel(11, new TMvFormItemMd(TMd.ClassName(TGenericCheckListModel.ModelClassRef.Instance), "panthers-securities-and-contingent-liabilities", "Pantstillelse og sikkerhetsstillelse", 0, "{1AC9A944-EE41-42A5-A42E-F52F0248ACD4}", false, false, TItemType.itForm, true, TVisible.vsNotSet), true);

			// Set the fromConvert-mark
			AuditBasicUnit.Units.AuditBasicUnit.FromConvert = true;
		}

		internal void From2011_6_TO_2012_1(TBuildVersion FileVersion)
		{
			TAuditStorageUnit st = (TAuditStorageUnit)AppStorageUnit;
			// The data trees are converted in a fixed order: fundamental, planning, examining,
			// conclusion and reporting. The new model items are added only after all five.
			Cnv2011_6_TO_2012_1FundamentalDataTree();

			Cnv2011_6_TO_2012_1PlanningDataTree();

			Cnv2011_6_TO_2012_1ExameningDataTree();

			Cnv2011_6_TO_2012_1ConclusionDataTree();

			Cnv2011_6_TO_2012_1ReportingDataTree();

			/* 2012_1 nye modeller */
			Cnv2011_6_TO_2012_1NewModelItems();

			/* kontoplan i metadata */
			st.SetMetadataValue(TReMetaData.mdChartOfAccounts, "NS4102");

			// The law template value is compared case-insensitively, so "rs" or "RS" becomes
			// "ÅRL-RS". Any other value, or a missing model, is left unchanged.
			TStrMd md = TAuditStepHandler.FindAuditStepTemplateLawMd(st);
			if (md != null)
			{
				if (Elrevia.Vcl.Units.SysUtils.SameText(md.Value, "RS"))
					md.Value = "ÅRL-RS";
			}

			// Routine descriptions and the post connection list are converted last, after the tree
			// changes and the metadata update.
			Cnv2011_6_TO_2012_1RoutineDescription();

			TBasicFunction.ConvertPostConnectionList();
		}

		/// <summary>
		/// The steps do their own version checks. For a file at 2011.3, LessThan("2011.2") and
		/// LessThan("2011.3") are false, so only ConvertTree2011_4 (which checks for versions below
		/// 2011.5) changes anything.
		/// </summary>
		internal void OldFileConversion(TBuildVersion FileVersion)
		{
			ConvertTree2011_1(FileVersion);
			ConvertTree2011_2(FileVersion);
			ConvertTree2011_3(FileVersion);
			ConvertTree2011_4(FileVersion);
		}

		internal void ConvertTree2011_1(TBuildVersion FileVersion)
		{
			TAuditStorageUnit st = (TAuditStorageUnit)AppStorageUnit;
			// For each of the seven routine keys, the lookup under "/root/years[1]/" is repeated
			// and the same "applications-fillin" model is added. Any key that is not found is
			// skipped without error.
			if (FileVersion.LessThan("2011.2"))
			{
				TMvRoutineDescriptionModel md;
				md = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, st, "/root/years[1]/", "PURCHASE");
				if (md != null)
					md.AddModel(blr("applications-fillin"), true);
				md = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, st, "/root/years[1]/", "SALE");
				if (md != null)
					md.AddModel(blr("applications-fillin"), true);
				md = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, st, "/root/years[1]/", "SALARY");
				if (md != null)
					md.AddModel(blr("applications-fillin"), true);
				md = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, st, "/root/years[1]/", "STOCK");
				if (md != null)
					md.AddModel(blr("applications-fillin"), true);
				md = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, st, "/root/years[1]/", "PAYMENT");
				if (md != null)
					md.AddModel(blr("applications-fillin"), true);
				md = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, st, "/root/years[1]/", "OTHER");
				if (md != null)
					md.AddModel(blr("applications-fillin"), true);
				md = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, st, "/root/years[1]/", "ACCOUNTING");
				if (md != null)
					md.AddModel(blr("applications-fillin"), true);
			}
		}

		internal void ConvertTree2011_2(TBuildVersion FileVersion)
		{
			TAuditStorageUnit st = (TAuditStorageUnit)AppStorageUnit;
			if (FileVersion.LessThan("2011.3"))
			{
				// Runs only for files older than 2011.3.
				this.AddPantOgGarantiRows();
			}
		}

		internal void ConvertTree2011_3(TBuildVersion FileVersion)
		{
			TAuditStorageUnit st = (TAuditStorageUnit)AppStorageUnit;
			FileVersion.LessThan("2011.4");
		}

		internal void ConvertTree2011_4(TBuildVersion FileVersion)
		{
			int i;
			ModelNode md;
			TPostMd postMd;
			TAuditStorageUnit st = (TAuditStorageUnit)AppStorageUnit;
			if (FileVersion.LessThan("2011.5"))
			{
				// Works on the post list fetched with index 1. If that list is missing, the step
				// does nothing.
				md = TAuditStepHandler.FindAuditPostList(st, 1);
				if (md != null)
				{
					// The loop walks backwards so that deleting index i does not shift the entries
					// still to be checked. Only indices 44 and above are examined. With 50 models
					// the loop checks 49 down to 44, and with 44 or fewer it does not run at all.
					for (i = md.ModelCount() - 1; i >= 44; --i)
					{
						// Each examined model must be a TPostMd for the cast to succeed.
						postMd = (TPostMd)md.GetModel(i);
						// A post is deleted when its Id exactly matches one of the listed codes,
						// from "20" to "90". Posts with any other Id stay in place.
						if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "20") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "22A") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "22B") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "22C") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "23A") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "23B") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "24A") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "24B") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "25A") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "25B") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "27A") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "27B") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "28") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "30A") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "30B") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "40A") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "40B") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "50") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "60A") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "70") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "80") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "81") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "82A") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "82B") == 0)
							md.DeleteModel(i, true);
						else if (Elrevia.Delphi.Units.System.WStrCmp(postMd.Id, "90") == 0)
							md.DeleteModel(i, true);
					}
				}
			}
		}
	}
}
