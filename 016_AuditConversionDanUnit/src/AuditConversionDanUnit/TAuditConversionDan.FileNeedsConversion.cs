/*
 * Upgrades an opened audit data file from an older build to the running one, and edits its model
 * tree along the way. FileNeedsConversion records the conversion and then runs each upgrade step
 * whose threshold version is above the file's version, from oldest to newest, so an old file
 * passes through every later step. YearConvertConnectedWp makes a copy of the compiled audit
 * report's word processor model and ties the copy to a financial year. The static helpers add
 * boolean fields, posts and audit steps, reset workpaper document types, replace form models whose
 * class changed, and set documentation-amount flags down the navigation tree. Several helpers take
 * the converter as an explicit Self parameter and reach storage through its AppStorageUnit.
 */
using Elrevia.Vcl.Units;
using Elrevia.Delphi;

using BaseAppStorageUnit;
using VersionUnit;
using MvModelUnit;
using CompDataUnit;
using MvNavigationTreeUnit;
using MvAuditStepModelsUnit;


namespace AuditConversionDanUnit
{
	public partial class TAuditConversionDan : AuditConversionUnit.TAuditConversion
	{
		/// <summary>
		/// Finds the navigation item with this GUID in the given storage and replaces its
		/// documentation-amount set; if no item has that GUID, nothing changes.
		/// </summary>
		internal void EditAmountOfDocumentation(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, string GUID, MvNavigationTreeUnit.TAmountOfDocumentationSet AmountOfDocumentationSet)
		{
			TItemMd NodeMd;
			
			NodeMd = TItemMd.FindItemMdFromGuid(GUID, AuditStorageUnit);
			if (NodeMd != null)
			{
				NodeMd.AmountOfDocumentation = AmountOfDocumentationSet;
			}
		}
		
		/// <summary>
		/// Every test compares against the file's original version, not a version that advances as
		/// steps run, so every step whose threshold is above the file version runs, top to bottom.
		/// Example: a 2020.2 file fails every test up to LessThan("2020.2"), then runs
		/// ConvertFrom2020_2To2020_3, AddUsedXclIdEntry, AddMultiChecklistSettings and
		/// UpgradeFrom2021_1To2021_4, in that order.
		/// </summary>
		protected internal override void FileNeedsConversion(TBuildVersion FileVersion, TBuildVersion AppVersion)
		{
			// The cast throws InvalidCastException if AppStorageUnit is not audit storage, so
			// nothing further runs for any other storage kind.
			AuditStorageUnit.TAuditStorageUnit AuditStorage = (AuditStorageUnit.TAuditStorageUnit) AppStorageUnit;
			// The history entry is written before any step runs, with both the file and the
			// application version.
			InsertConversionHistory(AuditStorage, FileVersion, AppVersion);
			// Files below 2014.1 use the general word processor conversion. A file at exactly
			// 2014.1 uses the separate routine below instead, and newer files use neither.
			if (FileVersion.LessThan("2014.1"))
				ConvertWpModelsFromWin32IntoNET();
			if (FileVersion.Equal("2014.1"))
				Dan2014_1_ConvertWpModelsFromWin32IntoNET(AppStorageUnit);
			// Only files strictly between 2011.2 and 2012.1 take this step, and only they set the
			// shared FromConvert flag.
			if (((FileVersion.LessThan("2012.1")) && (FileVersion.GreaterThan("2011.2"))))
			{
				From2011_3_TO_2012_1(FileVersion);
				AuditBasicUnit.Units.AuditBasicUnit.FromConvert = true;
			}
			if (FileVersion.LessThan("2013.1"))
				From2012_1_TO_2013_1(FileVersion);
			if (FileVersion.LessThan("2013.2"))
				ConvertFrom2013_1To2013_2();
			if (FileVersion.LessThan("2013.3"))
				ConvertFrom2013_2To2013_3();
			if (FileVersion.LessThan("2014.1"))
				ConvertFrom2013_3To2014_1();
			if (FileVersion.LessThan("2014.3"))
				ConvertFrom2014_1To2014_3();
			if (FileVersion.LessThan("2015.1"))
				ConvertFrom2014_4To2015_1();
			if (FileVersion.LessThan("2015.3"))
				ConvertFrom2015_1To2015_3();
			if (FileVersion.LessThan("2016.1"))
				ConvertFrom2015_4To2016_1();
			if (FileVersion.LessThan("2016.2"))
				AddMaterialityCheckboxDefaults(); // the 2016.1 to 2016.2 step (TAuditConversionDan.Conversion2016_2To2017_8.cs)
			if (FileVersion.LessThan("2017.1"))
				AddMaterialityUsageCheckboxes(); // the 2016.2 to 2017.1 step
			if (FileVersion.LessThan("2017.3"))
				AddSpecialLegalRequirements(); // the 2017.1 to 2017.3 step
			if (FileVersion.LessThan("2017.6"))
				InsertCustomerKnowledgeItem(); // the 2017.5 to 2017.6 step
			if (FileVersion.LessThan("2017.8"))
				AddFollowUpAndFileImportModels(); // the 2017.6 to 2017.8 step
			if (FileVersion.LessThan("2018.2"))
				Cnv2018_1_TO_2018_2();
			if (FileVersion.LessThan("2018.3"))
				ConvertAuditFrom2018_2To2018_3();
			if (FileVersion.LessThan("2019.1"))
				ConvertAuditFrom2018_3To2019_1();
			if (FileVersion.LessThan("2019.3"))
				ConvertAuditFrom2019_1To2019_3();
			if (FileVersion.LessThan("2019.4"))
				Cnv2019_3_TO_2019_4();
			if (FileVersion.LessThan("2020.1"))
				Cnv2019_4_TO_2020_1();
			if (FileVersion.LessThan("2020.2"))
				Cnv2020_1_TO_2020_2();
			if (FileVersion.LessThan("2020.3"))
				ConvertFrom2020_2To2020_3();
			if (FileVersion.LessThan("2020.7"))
				AddUsedXclIdEntry();
			if (FileVersion.LessThan("2021.1"))
				AddMultiChecklistSettings();
			if (FileVersion.LessThan("2021.4"))
				UpgradeFrom2021_1To2021_4();
		}
		
		/// <summary>
		/// Does nothing unless all of these exist: a current audit report template GUID from the
		/// country-specific part, a template with that GUID, and a word processor model connected
		/// to it. The copy is made only when the template is compiled.
		/// </summary>
		protected internal override void YearConvertConnectedWp(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			AuditStorageUnit.TAuditStorageUnit AuditStorage = (AuditStorageUnit.TAuditStorageUnit) AppStorageUnit;
			string GuidStr;
			DocumentGeneratorModelUnit.TDocumentGeneratorModel DocMd;
			WordProcessorModelUnit.TWordProcessorModel Wp;
			AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute TemplateAttribute;
			int WpFiguresID;
			AuditWpAttributeUnit.TAuditWpAttribute OrginalAttrModel;
			AuditWpAttributeUnit.TAuditWpAttribute FinYearAttrModel;
			WordProcessorModelUnit.TWordProcessorModel NewWp;
			
			GuidStr = AuditStorage.CountrySpecific.GetCurrentAuditReportGuid();
			if (GuidStr != "")
			{
				DocMd = AuditWpRoutinesUnit.TWpRoutines.GetTemplateFromTemplateDocIdGuid(AuditStorage, GuidStr);
				if (DocMd != null)
				{
					TemplateAttribute = AuditWpRoutinesUnit.TWpRoutines.GetWpTemplateAttribute(DocMd);
					Wp = AuditWpRoutinesUnit.TWpRoutines.FindWpConnectedToTemplate(AuditStorage, DocMd);
					if (Wp != null)
					{
						OrginalAttrModel = AuditWpRoutinesUnit.TWpRoutines.GetWpAttribute(Wp);
						if (DocMd.DocumentCompiled)
						{
							// A negative id means no free slot, so no copy is made; DoNotCompile
							// is still cleared below because that line sits outside this test.
							WpFiguresID = AuditWpRoutinesUnit.TWpRoutines.FirstEmptyWpId(AuditStorage);
							if (WpFiguresID >= 0)
							{
								NewWp = AuditStorage.WpModelManager.InsertModel(WpFiguresID);
								// The new model is filled from the connected one first, so the
								// attribute fields set next override what it took from the
								// original.
								NewWp.Assign(Wp);
								if (NewWp != null)
								{
									FinYearAttrModel = AuditWpRoutinesUnit.TWpRoutines.GetWpAttribute(NewWp);
									// The fresh GUID sets the copy apart from the original, and it
									// also serves as the access-item key below.
									FinYearAttrModel.UniqueGuid = AuditBasicUnit.TAuditBasic.CreateGUID(false);
									// The copy keeps the original's template link and language but
									// gets this category, and it is tied to financial year index
									// 0.
									FinYearAttrModel.Category = "Protokollater";
									FinYearAttrModel.TemplateDocIdGuid = OrginalAttrModel.TemplateDocIdGuid;
									FinYearAttrModel.LangText = OrginalAttrModel.LangText;
									FinYearAttrModel.Lang = OrginalAttrModel.Lang;
									FinYearAttrModel.IsConnectedToFinancialYear = true;
									FinYearAttrModel.FinancialYearIndex = 0;
									// Removes the attribute stored under this fixed GUID key from
									// the copy only.
									NewWp.DeleteAttribute("{0A30AA8D-7B3A-49BF-977D-266BA1245199}");
									// The title is the template caption, a space, then what
									// GetWholeFinancialYear returns for argument 2.
									NewWp.Title = TemplateAttribute.TemplateDocCaption + " " + TCompData.GetWholeFinancialYear(AuditStorage, 2);
									// Only files in shared use get an access item for the copy,
									// made from its title and unique GUID.
									if (AuditStorage.AccessManager.FileShared())
										AuditStorage.AddAccessItem(NewWp.Title, FinYearAttrModel.UniqueGuid, null);
								}
							}
							// Cleared for every compiled template that reaches this point, whether
							// or not a copy was inserted.
							DocMd.DoNotCompile = false;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Returns a new version object parsed from 2011.3 on each call. This matches the lower
		/// bound of the oldest branch in FileNeedsConversion.
		/// </summary>
		public override TBuildVersion GetOldestConvertedVersion()
		{
			TBuildVersion result = new TBuildVersion();
			
			result.ParseVersion("2011.3");
			return result;
		}
			
		/// <summary>
		/// Finds the form model for GUID and adds one boolean model per name, each built with
		/// arguments false and true. A missing form, a null array or an empty array adds nothing.
		/// The array is cloned before use, so the caller's array is not shared.
		/// </summary>
		private static void AddBoolModels([System.Runtime.InteropServices.InAttribute] TAuditConversionDan Self, string GUID, params string[] BoolFielse)
		{
			if (BoolFielse != null)
				BoolFielse = (string[]) BoolFielse.Clone();
			int II;
			TItemMd NodeMd;
			ModelNode FormMd;
			
			Self.FindTreeNodeAndFormMd(GUID, out NodeMd, out FormMd);
			if (FormMd != null)
			{
				// The length falls back to 0 when the array is null, so the loop then runs zero
				// times.
				for (II = 0; II <= (BoolFielse != null ? BoolFielse.Length : 0) - 1; II++)
					FormMd.AddModel(new TBoolMd(BoolFielse[II], false, true), false);
			}
		}
		
		/// <summary>
		/// Has the same body as AddBoolModels, so either one gives the same result for the same
		/// arguments.
		/// </summary>
		private static void AddBoolModelsToForm([System.Runtime.InteropServices.InAttribute] TAuditConversionDan Self, string GUID, params string[] BoolFielse)
		{
			if (BoolFielse != null)
				BoolFielse = (string[]) BoolFielse.Clone();
			int II;
			TItemMd NodeMd;
			ModelNode FormMd;
			
			Self.FindTreeNodeAndFormMd(GUID, out NodeMd, out FormMd);
			if (FormMd != null)
			{
				for (II = 0; II <= (BoolFielse != null ? BoolFielse.Length : 0) - 1; II++)
					FormMd.AddModel(new TBoolMd(BoolFielse[II], false, true), false);
			}
		}
		
		private static void InsertPostModel(ref DanAuditStorageHolder a, int I, MvModelUnit.ModelNode PostListMd, MvAuditStepModelsUnit.TPostMd PostMd)
		{
			PostListMd.InsertModel(I, PostMd, true);
			PostMd.UpdateAccountClaimList(a.AuditStorageUnit, 1);
			if (PostMd.FindModel("audit-step-list", false) == null)
				PostMd.AddModel(new MvModelUnit.TIndLstMd("audit-step-list"), true);
		}
		
		/// <summary>
		/// Does the same as InsertPostModel, except the post is appended at the end of the list
		/// instead of placed at an index.
		/// </summary>
		private static void AppendPostModel(ref DanAuditStorageHolder a, MvModelUnit.ModelNode PostListMd, MvAuditStepModelsUnit.TPostMd PostMd)
		{
			PostListMd.AddModel(PostMd, true);
			PostMd.UpdateAccountClaimList(a.AuditStorageUnit, 1);
			if (PostMd.FindModel("audit-step-list", false) == null)
				PostMd.AddModel(new MvModelUnit.TIndLstMd("audit-step-list"), true);
		}
		
		/// <summary>
		/// Uses the post's existing step list, or creates one under the post model if the list is
		/// missing. If the post itself cannot be found, the method returns without adding the step.
		/// </summary>
		private static void AddAuditStep(ref DanAuditStorageHolder a, string Post, MvAuditStepModelsUnit.TStepMd StepMd, string WRef)
		{
			ModelNode StepListMd;
			TPostMd InsertionPoint;
			string WhenRef;
			
			WhenRef = WRef;
			StepListMd = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepListModelUnderPost(a.AuditStorageUnit, Post, 1);
			if (StepListMd == null)
			{
				InsertionPoint = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(a.AuditStorageUnit, Post, 1);
				if (InsertionPoint != null)
					StepListMd = InsertionPoint.AddModel(new MvModelUnit.TIndLstMd("audit-step-list"), true);
			}
			if (StepListMd == null)
				return;
			StepListMd.AddModel(StepMd, true);
			// The value "w1w2" expands into two When entries, w1 and w2; any other value,
			// including an empty one, becomes a single entry with that reference.
			if (WhenRef != "w1w2")
				StepMd.AddWhen(new TWhen(StepMd, WhenRef, "", "", "", default(ReTypes.TWhenStatusSet), "", false));
			else
			{
				StepMd.AddWhen(new TWhen(StepMd, "w1", "", "", "", default(ReTypes.TWhenStatusSet), "", false));
				StepMd.AddWhen(new TWhen(StepMd, "w2", "", "", "", default(ReTypes.TWhenStatusSet), "", false));
			}
		}
		
		/// <summary>
		/// Walks the tree depth first. A workpaper item gets its form model class name set and its
		/// ReDocTypeStr cleared, and its children are not visited. Any other item only recurses
		/// into its children. A null node is ignored.
		/// </summary>
		private static void ApplyWorkpaperDocTypes(TItemMd TreeNode)
		{
			int I;
			
			if (TreeNode != null)
			{
				if ((TreeNode as TWorkpaperItemMd) != null)
				{
					((TWorkpaperItemMd) TreeNode).AuditFormMdStr = "TMvWorkPaperModel";
					((TWorkpaperItemMd) TreeNode).ReDocTypeStr = "";
				}
				else
				{
					// Each child is cast to TItemMd, so a child of any other type throws here.
					for (I = 0; I <= TreeNode.ModelCount() - 1; I++)
						ApplyWorkpaperDocTypes((TItemMd) TreeNode.GetModel(I));
				}
			}
		}
		
		/// <summary>
		/// Looks up the routine description model for Page under the first year and adds an empty
		/// string model named "ctrls-with-special-risk-memo"; if the page has no such model,
		/// nothing is added.
		/// </summary>
		private static void AddSpecialRiskMemo(TAuditConversionDan Self, string Page)
		{
			MvRoutineDescriptionUnit.TMvRoutineDescriptionModel Md;
			
			Md = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionModel(MvRoutineDescriptionUnit.TMvRoutineDescription_Model.MvRoutineDescriptionModelFactory.Instance, Self.AppStorageUnit, "/root/years[1]/", Page);
			if (Md != null)
				Md.AddModel(new MvModelUnit.TStrMd("ctrls-with-special-risk-memo", ""), true);
		}
		
		/// <summary>
		/// Builds the lowercase path to the form's data. Example: group "Plan" and form id "F1"
		/// give "/root/years[1]/plan/f1"; an empty group gives "/root/years[1]/f1".
		/// </summary>
		private static string GetFormRoutinePath(ref DanFormItemRef a)
		{
			if (a.NewModelClass.GroupString() != "")
				return SysUtils.AnsiLowerCase("/root/years[1]/" + a.NewModelClass.GroupString() + "/" + a.FormId);
			else
				return SysUtils.AnsiLowerCase("/root/years[1]/" + a.FormId);
		}
		
		/// <summary>
		/// Acts only when the old model exists and its class name differs from the new class,
		/// compared case-insensitively. The old model is detached from its owner, SwapModelList
		/// runs on the old and new models, and the old model is freed last, so it is still alive
		/// during the swap.
		/// </summary>
		private static void ReplaceOldFormModel(ref DanFormItemRef a, MvModelUnit.ModelNode OldFormMd)
		{
			MvModelUnit.ModelNode ParentMd;
			MvModelUnit.ModelNode NewFormMd;
			
			if ((OldFormMd != null) && (!SysUtils.SameText(ModelNode.ClassName(a.OldFormMdClass), ModelNode.ClassName(a.NewModelClass))))
			{
				ParentMd = OldFormMd.Owner;
				ParentMd.ExtractModel(OldFormMd);
				NewFormMd = a.FormItemMd.FormDataNeeded();
				ModelNode.SwapModelList(MvModelUnit.ModelNode.ModelClassRef.Instance, OldFormMd, NewFormMd);
				OldFormMd.Free();
			}
		}
		
		/// <summary>
		/// An item manually set to vsOff is always excluded. For the combined codes (fullmin,
		/// fulllim, fullfull, fulladd, fullacc), the result starts true when the item is manually
		/// on, or unset and marked SmallDocumentation; country-specific checks may then clear it.
		/// For full, minimal and limited, country-specific and documentation-guide tests decide
		/// instead.
		/// </summary>
		private static bool ShouldIncludeForDocumentation(TAuditConversionDan Self, TItemMd aNode, string Id, string StrMd)
		{
			bool result;
			CountrySpecificBaseUnit.TBaseCountrySpecific CS;
			
			CS = ((AuditStorageUnit.TAuditStorageUnit) Self.AppStorageUnit).CountrySpecific;
			if (aNode.ManuallyChecked == TVisible.vsOff)
				result = false;
			else if ((((StrMd != "full") && (StrMd != "minimal")) && (StrMd != "limited")))
			{
				result = ((aNode.ManuallyChecked == TVisible.vsOn) || ((aNode.ManuallyChecked == TVisible.vsNotSet) && (aNode.SmallDocumentation)));
				// Which country-specific checks apply depends on the code: fullmin faces the
				// minimal, limited and full auditor checks; fulllim faces limited and full;
				// fullfull and fulladd face full only; fullacc faces only the accountant-less
				// check.
				if ((((StrMd != "")) && (StrMd == "fullmin")) && (CS.SetNotVisibleForAuditorMinimal(Id, StrMd)))
					result = false;
				if (((StrMd == "fulllim") || (StrMd == "fullmin")) && (CS.SetNotVisibleForAuditorLimited(Id, StrMd)))
					result = false;
				if ((((StrMd == "fulllim") || (StrMd == "fullmin")) || (StrMd == "fullfull")) && (CS.SetNotVisibleForAuditorFull(Id, StrMd)))
					result = false;
				if ((StrMd == "fulladd") && (CS.SetNotVisibleForAuditorFull(Id, StrMd)))
					result = false;
				if ((StrMd == "fullacc") && (CS.SetNotVisibleAccountantLess(Id, StrMd)))
					result = false;
				// Applied last, so a manual vsOn wins over every country-specific exclusion above.
				if (aNode.ManuallyChecked == TVisible.vsOn)
					result = true;
			}
			else
			{
				// Minimal needs AddVisibleInMinimalDoc, and limited needs SmallDocumentation plus
				// no RemoveAsVisibleInLimitedDoc. Here the last test is not limited to "full":
				// minimal or limited items that fail their own test still pass if documentation is
				// large or the item is small, and documentation is not minimal.
				result = (aNode.ManuallyChecked == TVisible.vsOn);
				if (!result)
				{
					if ((StrMd == "minimal") && ((Elrevia.Delphi.TObjectHelper.ClassType(CS) as CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle).AddVisibleInMinimalDoc(Id)))
						result = true;
					else if ((StrMd == "limited") && ((aNode.SmallDocumentation) && (!(Elrevia.Delphi.TObjectHelper.ClassType(CS) as CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle).RemoveAsVisibleInLimitedDoc(Id))))
						result = true;
					else if (((MvDocumentationGuideUnit.TMvDocumentationGuideModel.LargeDocumentation(MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, Self.AppStorageUnit)) || (aNode.SmallDocumentation)) && (!(MvDocumentationGuideUnit.TMvDocumentationGuideModel.MinimalDocumentation(MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, Self.AppStorageUnit))))
						result = true;
					else
						result = false;
				}
			}
			return result;
		}
		
		/// <summary>
		/// For each of eight codes, in this order, SetAmountOfDocumentation is called for the item
		/// when the item qualifies for that code; the same is then done for every descendant.
		/// ParentNode is passed down unchanged and serves only as the null test that lets the walk
		/// run.
		/// </summary>
		private static TItemMd ApplyAmountOfDocumentation(TAuditConversionDan Self, TItemMd ParentNode, TItemMd Item, bool StartLevel = true)
		{
			TItemMd result = null;
			int I;
			
			if (ParentNode != null)
			{
				if (ShouldIncludeForDocumentation(Self, Item, Item.Id, "minimal"))
					CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal);
				if (ShouldIncludeForDocumentation(Self, Item, Item.Id, "limited"))
					CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited);
				if (ShouldIncludeForDocumentation(Self, Item, Item.Id, "full"))
					CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull);
				if (ShouldIncludeForDocumentation(Self, Item, Item.Id, "fullmin"))
					CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min);
				if (ShouldIncludeForDocumentation(Self, Item, Item.Id, "fulllim"))
					CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim);
				if (ShouldIncludeForDocumentation(Self, Item, Item.Id, "fullfull"))
					CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full);
				if (ShouldIncludeForDocumentation(Self, Item, Item.Id, "fulladd"))
					CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add);
				if (ShouldIncludeForDocumentation(Self, Item, Item.Id, "fullacc"))
					CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc);
				for (I = 0; I <= Item.ModelCount() - 1; I++)
					ApplyAmountOfDocumentation(Self, ParentNode, (TItemMd) Item.GetModel(I), false);
			}
			return result;
		}
		
		/// <summary>
		/// Same rules as ShouldIncludeForDocumentation, except the final documentation-guide
		/// fallback counts only for "full". Minimal and limited items therefore need a manual vsOn
		/// or their own country-specific test.
		/// </summary>
		private static bool ShouldIncludeForFullDocumentation(TAuditConversionDan Self, TItemMd aNode, string Id, string StrMd)
		{
			bool result;
			CountrySpecificBaseUnit.TBaseCountrySpecific CS;
			
			CS = ((AuditStorageUnit.TAuditStorageUnit) Self.AppStorageUnit).CountrySpecific;
			if (aNode.ManuallyChecked == TVisible.vsOff)
				result = false;
			else if ((((StrMd != "full") && (StrMd != "minimal")) && (StrMd != "limited")))
			{
				result = ((aNode.ManuallyChecked == TVisible.vsOn) || ((aNode.ManuallyChecked == TVisible.vsNotSet) && (aNode.SmallDocumentation)));
				if ((((StrMd != "")) && (StrMd == "fullmin")) && (CS.SetNotVisibleForAuditorMinimal(Id, StrMd)))
					result = false;
				if (((StrMd == "fulllim") || (StrMd == "fullmin")) && (CS.SetNotVisibleForAuditorLimited(Id, StrMd)))
					result = false;
				if ((((StrMd == "fulllim") || (StrMd == "fullmin")) || (StrMd == "fullfull")) && (CS.SetNotVisibleForAuditorFull(Id, StrMd)))
					result = false;
				if ((StrMd == "fulladd") && (CS.SetNotVisibleForAuditorFull(Id, StrMd)))
					result = false;
				if ((StrMd == "fullacc") && (CS.SetNotVisibleAccountantLess(Id, StrMd)))
					result = false;
				if (aNode.ManuallyChecked == TVisible.vsOn)
					result = true;
			}
			else
			{
				result = (aNode.ManuallyChecked == TVisible.vsOn);
				if (!result)
				{
					if ((StrMd == "minimal") && ((Elrevia.Delphi.TObjectHelper.ClassType(CS) as CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle).AddVisibleInMinimalDoc(Id)))
						result = true;
					else if ((StrMd == "limited") && ((aNode.SmallDocumentation) && (!(Elrevia.Delphi.TObjectHelper.ClassType(CS) as CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle).RemoveAsVisibleInLimitedDoc(Id))))
						result = true;
					else if ((StrMd == "full") && (((MvDocumentationGuideUnit.TMvDocumentationGuideModel.LargeDocumentation(MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, Self.AppStorageUnit)) || (aNode.SmallDocumentation))) && (!(MvDocumentationGuideUnit.TMvDocumentationGuideModel.MinimalDocumentation(MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, Self.AppStorageUnit))))
						result = true;
					else
						result = false;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Walks the item and all its descendants like ApplyAmountOfDocumentation, but uses
		/// ShouldIncludeForFullDocumentation's stricter fallback to decide each code.
		/// </summary>
		private static TItemMd ApplyFullAmountOfDocumentation(TAuditConversionDan Self, TItemMd ParentNode, TItemMd Item, bool StartLevel = true)
		{
			TItemMd result = null;
			int I;
			
			if (ParentNode != null)
			{
				if (ShouldIncludeForFullDocumentation(Self, Item, Item.Id, "minimal"))
					CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal);
				if (ShouldIncludeForFullDocumentation(Self, Item, Item.Id, "limited"))
					CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited);
				if (ShouldIncludeForFullDocumentation(Self, Item, Item.Id, "full"))
					CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull);
				if (ShouldIncludeForFullDocumentation(Self, Item, Item.Id, "fullmin"))
					CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min);
				if (ShouldIncludeForFullDocumentation(Self, Item, Item.Id, "fulllim"))
					CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim);
				if (ShouldIncludeForFullDocumentation(Self, Item, Item.Id, "fullfull"))
					CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full);
				if (ShouldIncludeForFullDocumentation(Self, Item, Item.Id, "fulladd"))
					CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add);
				if (ShouldIncludeForFullDocumentation(Self, Item, Item.Id, "fullacc"))
					CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc);
				for (I = 0; I <= Item.ModelCount() - 1; I++)
					ApplyFullAmountOfDocumentation(Self, ParentNode, (TItemMd) Item.GetModel(I), false);
			}
			return result;
		}
		
		/// <summary>
		/// Same steps as InsertPostModel, but the storage for the account claim refresh comes from
		/// Self's AppStorageUnit; the cast throws if that is not audit storage.
		/// </summary>
		private static void InsertPostModelForAudit(TAuditConversionDan Self, int I, MvModelUnit.ModelNode PostListMd, MvAuditStepModelsUnit.TPostMd PostMd)
		{
			AuditStorageUnit.TAuditStorageUnit AuditStorage = (AuditStorageUnit.TAuditStorageUnit) Self.AppStorageUnit;
			
			PostListMd.InsertModel(I, PostMd, true);
			PostMd.UpdateAccountClaimList(AuditStorage, 1);
			if (PostMd.FindModel("audit-step-list", false) == null)
				PostMd.AddModel(new MvModelUnit.TIndLstMd("audit-step-list"), true);
		}
	}
}
