/*
 * Converts an audit storage unit between program versions and across financial years, and strips a
 * file down for reuse. InitCnv records the file's version and storage; DoneCnv compares that
 * version with the running application's, calls the overridable FileNeedsConversion or SameVersion
 * hook, and then clears the state again. ResetCnv clears the state without comparing.
 * ConvertFinancialYear drives the year roll-over: row managers, word processor models, an
 * XML-driven tag conversion and a series of model-specific year conversions, ending with a trim of
 * the accounts database. ClearUserDataInRemFile applies the TRemFileOptions stored in the file to
 * wipe user data, and many helpers read the storage through the AppStorageUnit property, so one of
 * these entry points must have set FAppStorageUnit before they run.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.Runtime.InteropServices;
using SysUtils = Elrevia.Vcl.Units.SysUtils;
using TAttachedFile = AttachedFileExtenderUnit.TAttachedFile;
using TAuditMvView = AuditMvViewUnit.TAuditMvView;
using TAuditStorageUnit = AuditStorageUnit.TAuditStorageUnit;
using TAuditWpRoutines = AuditWpRoutinesUnit.TWpRoutines;
using TAuditWpUtils = AuditWpUtilsUnit.TWpUtils;
using TBaseAppStorageUnit = BaseAppStorageUnit.TBaseAppStorageUnit;
using TBuildVersion = VersionUnit.TBuildVersion;
using TDateTime = Elrevia.Delphi.TDateTime;
using TMvUtil = MvUtilsUnit.TMvUtil;

namespace AuditConversionUnit
{
	[TUnitNameAttribute("AuditConversionUnit")]
	public partial class TAuditConversion : IDisposable
	{
		/// <summary>
		/// Set only by InitCnv, and cleared by the constructor, DoneCnv and ResetCnv. While it is
		/// false, ExecuteCnv makes no version comparison and DoneCnv leaves the stored state alone.
		/// </summary>
		internal bool FInitCalled;
		/// <summary>
		/// File version as given to InitCnv, already passed through TruncRelease. DoneCnv and
		/// ConvertFinancialYear set it to -1 in all four parts, and ResetCnv parses an empty string
		/// into it.
		/// </summary>
		internal TBuildVersion FFileVersion;
		/// <summary>
		/// Storage being converted, exposed through AppStorageUnit. InitCnv, ConvertFinancialYear
		/// and ClearUserDataInRemFile set it; DoneCnv, ResetCnv and the finally block of
		/// ClearUserDataInRemFile set it back to null.
		/// </summary>
		internal TBaseAppStorageUnit FAppStorageUnit;
		
		protected internal bool Disposed_;
		
		/// <summary>
		/// Runs the version comparison only after InitCnv. The application's internal version goes
		/// through the same TruncRelease as the stored file version, so both sides are compared in
		/// the same truncated form. cvLessThan leads to FileNeedsConversion and cvEqual to
		/// SameVersion. A file newer than the application falls through with no hook call.
		/// </summary>
		internal void ExecuteCnv()
		{
			unsafe 
			{
				if (this.FInitCalled) 
				{
					TBuildVersion AppVersionp;
					AppVersionp = AuditAppUnit.Units.AuditAppUnit.AuditApp.Version.Internal;
					AppVersionp.TruncRelease();
					VersionUnit.TCmpValue CompareResult = this.FFileVersion.Compare(AppVersionp);
					if (CompareResult == VersionUnit.TCmpValue.cvLessThan) 
					{
						this.FileNeedsConversion(this.FFileVersion, AppVersionp);
					}
					else if (CompareResult == VersionUnit.TCmpValue.cvEqual) 
					{
						this.SameVersion(AppVersionp);
					}
				}
			}
			
		}
		
		/// <summary>
		/// Body of the year roll-over, called from ConvertFinancialYear. It handles row managers
		/// first, then word processor models (connected ones through the overridable hook, internal
		/// ones after), then the XML tag conversion, then per-model year conversions, and last the
		/// documentation-option metadata.
		/// </summary>
		internal void ConvertAppYear(TBaseAppStorageUnit AppStorageUnit, TDateTime StartDate, TDateTime EndDate)
		{
			unsafe 
			{
				TAuditStorageUnit AuditStorage;
				MvConversionUnit.TConversionManager ConversionManager;
				MvDocumentationGuideUnit.TMvDocumentationGuideModel DocumentationGuideModel;
				AuditStorage = (TAuditStorageUnit) AppStorageUnit;
				
				this.YearConvertAccountRowManager(AuditStorage);
                this.YearConvertConnectedWp(AuditStorage);
                this.YearConvertInternalWp(AuditStorage);
				// The manager hands each tag it meets to ReConvertionTag, so create-form tags
				// reach CreateFormTag. That method reads FAppStorageUnit, which
				// ConvertFinancialYear sets before calling in here.
				ConversionManager = new MvConversionUnit.TConversionManager(null);
				try 
				{
					ConversionManager.OnConversionTag = new MvConversionUnit.TOnConversionTag(this.ReConvertionTag);
					// Runs the convert-financial-year tag set from YearCnv.xml, whose name is
					// appended directly to ProgramPath.
					ConversionManager.ConvertTag(AuditStorage.ModelManager, string.Concat(CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath, "YearCnv.xml"), "convert-financial-year");
                    // This global flag stays true after this point; nothing in this method sets it
                    // back.
                    AuditBasicUnit.Units.AuditBasicUnit.FromYearConvert = true;
                    MvModelUnit.ModelNode TempModel = AuditStorage.ModelManager.GetModelWithAddress(CompDataUnit.TCompData.MakeYearsStr(2));
                    MvAuditStepModelsUnit.TAuditStepHandler.ConvertFinancialYear(AuditStorage);
                }
				finally 
				{
					// Freed in finally so the manager is released even when a step throws; in that
					// case the per-model conversions below do not run.
					ConversionManager.Free();
				}
				
				MvAccountReferenceModelUnit.TMvAccountReferenceModel.YearConvert(MvAccountReferenceModelUnit.TMvAccountReferenceModel.MvAccountReferenceModelFactory.Default, AuditStorage);
				MvErrorOnPostUnit.TErrorOnPost.YearConvertAllPosts(AuditStorage);
				MvPlanningUnit.TMvPlanningModel.ConvertYear(MvPlanningUnit.TMvPlanningModel.PlanningKind.PlanningModelId, AuditStorage);
				MvAssignmentEntryUnit.TMvAssignmentEntryModel.ConvertYear(AppStorageUnit);
				AuditStorage.AuditKeyRatioManager.YearConvert();
				MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.ConvertYear(AuditStorage);
				// Records in the file's metadata, as T or F, whether the application allows the
				// documentation option that is checked just below.
				AuditStorage.SetMetadataValue(BaseAppStorageUnit.TReMetaData.mdUseAptaDocPossibleOnInFinancialYear, Elrevia.Vcl.Units.StrUtils.IfThen(AuditAppUnit.Units.AuditAppUnit.AuditApp.GetUseAptaDocumentationPossible(), "T", "F"));
				// When the application does not allow that option but the file has it switched on,
				// the option is taken out of the guide's set. The cast to int and the inverted
				// mask clear exactly one bit: if the option's ordinal were 2, the mask would be ~4
				// and every other option would keep its state.
				if ((! AuditAppUnit.Units.AuditAppUnit.AuditApp.GetUseAptaDocumentationPossible()) && (MvDocumentationGuideUnit.TMvDocumentationGuideModel.IsDocumentationOptionsOn(MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, AuditStorage, MvDocumentationGuideUnit.TDocumentationOption.doUseAptaDocumentation))) 
				{
					DocumentationGuideModel = MvDocumentationGuideUnit.TMvDocumentationGuideModel.GetDocumentationGuideModel(MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, AuditStorage, "/root/years[1]/");
					if (DocumentationGuideModel != null) 
					{
						DocumentationGuideModel.DocumentationOptions = (MvDocumentationGuideUnit.TDocumentationOptionSet) ((int) DocumentationGuideModel.DocumentationOptions & ~(1 << (int) MvDocumentationGuideUnit.TDocumentationOption.doUseAptaDocumentation));
					}
				}
			}
		}
		
		/// <summary>
		/// Starts a new financial year on the income statement row manager and then on the balance
		/// sheet row manager.
		/// </summary>
		internal void YearConvertAccountRowManager(TBaseAppStorageUnit AppStorageUnit)
		{
			unsafe 
			{
				TAuditStorageUnit AuditStorage;
				AuditStorage = (TAuditStorageUnit) AppStorageUnit;
				AuditStorage.IncomeStatementDataRowManager.NewFinancialYear();
				AuditStorage.BalanceSheetDataRowManager.NewFinancialYear();
			}
		}
		
		/// <summary>
		/// Loops from the end because DeleteModel shifts the indexes of later models. Anything that
		/// is not a You, Cyvevia or Apta report is deleted. A year-connected report moves one year
		/// back, from index 0 to 1 or from 1 to 2, and a report already at index 2 or higher is
		/// deleted.
		/// </summary>
		internal void YearConvertInternalWp(TBaseAppStorageUnit AppStorageUnit)
		{
			unsafe 
			{
				TAuditStorageUnit AuditStorage;
				int anIdx;
				AuditWpAttributeUnit.TAuditWpAttribute WpAttribute;
				WordProcessorModelUnit.TWordProcessorModel WordProcessModel;
				AuditStorage = (TAuditStorageUnit) AppStorageUnit;

                // Delete internal workpapers older than X year
                for (anIdx = AuditStorage.WpModelManager.ModelsCount - 1; anIdx >= 0; anIdx--)
                {
                    WordProcessModel = AuditStorage.WpModelManager[anIdx];
                    WpAttribute = TAuditWpRoutines.GetWpAttribute(WordProcessModel);
                    if (WpAttribute.ReportType == ReSimpleTypesUnit.TReWpType.wprtYouDefined || 
                        WpAttribute.ReportType == ReSimpleTypesUnit.TReWpType.wprtCyveviaDefined || 
                        WpAttribute.ReportType == ReSimpleTypesUnit.TReWpType.wprtAptaDefined)
                    {
                        // Report but not internal
                    }
                    else
                    {
                        AuditStorage.WpModelManager.DeleteModel(WordProcessModel.Identifier);
                        // Skips the year handling for a model that was just deleted.
                        continue;
                    }

                    // Reached only for the three defined report types; those not connected to a
                    // financial year are kept unchanged.
                    if (WpAttribute.IsConnectedToFinancialYear)
                    {
                        if (WpAttribute.FinancialYearIndex >= 2)
                            AuditStorage.WpModelManager.DeleteModel(WordProcessModel.Identifier);
                        else
                            WpAttribute.FinancialYearIndex = WpAttribute.FinancialYearIndex + 1;
                    }
                }
            }
		}
		
		/// <summary>
		/// Ages attached external documents by one year or deletes their physical files, walking
		/// the list from the end. A year below 0 is left alone. Year 0 is deleted only when the
		/// ctRinseLYExtDoc task is active. A year of 1 or more is deleted when ctRinseExtDoc or
		/// ctRinseLYExtDoc is active or the year is already above 5. Example: with neither task on,
		/// a document at year 5 becomes 6 and is deleted on the next roll-over, because 6 &gt; 5.
		/// </summary>
		internal void YearConvertExternalDocuments(TBaseAppStorageUnit AppStorageUnit)
		{
            int anIdx;
            int nCount;
			unsafe 
			{
				TAuditStorageUnit AuditStorage;
				ExternalDocumentUnit.TExternalDocument ExternalDocument;
				int anExtDocYear;
				AuditStorage = (TAuditStorageUnit) AppStorageUnit;
				nCount = AuditStorage.ExternalDocumentManager.Count;
				if (nCount > 0) 
				{
					for (anIdx = nCount - 1; anIdx >= 0; anIdx--) 
					{
						ExternalDocument = AuditStorage.ExternalDocumentManager.Documents[anIdx];
						if (ExternalDocument != null) 
						{
							anExtDocYear = TAttachedFile.GetExternalDocumentYear(ExternalDocument);
							// Both tests together select year 0 exactly, since the value is an
							// int.
							if ((anExtDocYear > - 1) && (anExtDocYear < 1)) 
							{
								if (DoConvertByTask(ConversionHost.Instance, OptionsUnit.TConvType.ctRinseLYExtDoc)) 
								{
									TMvUtil.DeleteAttachedPhysicalFile(ExternalDocument, AuditStorage);
								}
								else 
								{
									anExtDocYear++;
									TAttachedFile.SetExternalDocumentYear(ExternalDocument, anExtDocYear);
								}
							}
							else if (anExtDocYear > - 1) 
							{
								if ((DoConvertByTask(ConversionHost.Instance, OptionsUnit.TConvType.ctRinseExtDoc) || DoConvertByTask(ConversionHost.Instance, OptionsUnit.TConvType.ctRinseLYExtDoc)) || (anExtDocYear > 5)) 
								{
									TMvUtil.DeleteAttachedPhysicalFile(ExternalDocument, AuditStorage);
								}
								else 
								{
									anExtDocYear++;
									TAttachedFile.SetExternalDocumentYear(ExternalDocument, anExtDocYear);
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Empties the account reference list when the ctEmptAccRef task is active; otherwise the
		/// reference model is only fetched and its list is not touched here.
		/// </summary>
		internal void YearConvertRemoveAccountReference(TBaseAppStorageUnit AppStorageUnit)
		{
			unsafe 
			{
				MvAccountReferenceModelUnit.TMvAccountReferenceModel ReferenceModel;
				if (DoConvertByTask(ConversionHost.Instance, OptionsUnit.TConvType.ctEmptAccRef)) 
				{
					ReferenceModel = MvAccountReferenceModelUnit.TMvAccountReferenceModel.GetReferenceModel(MvAccountReferenceModelUnit.TMvAccountReferenceModel.MvAccountReferenceModelFactory.Default, AppStorageUnit);
					if (ReferenceModel != null) 
					{
						ReferenceModel.List.Clear();
					}
				}
				else 
				{
					ReferenceModel = MvAccountReferenceModelUnit.TMvAccountReferenceModel.GetReferenceModel(MvAccountReferenceModelUnit.TMvAccountReferenceModel.MvAccountReferenceModelFactory.Default, AppStorageUnit);
				}
			}
		}
		
		/// <summary>
		/// Clears checklist answers under the tree item found by the fixed GUID, recursing through
		/// ClearChecklistsInTree. The context struct carries the storage so that the static
		/// recursion can resolve each item's form.
		/// </summary>
		internal void YearConvertEmptyChecklists(TBaseAppStorageUnit AppStorageUnit)
		{
			unsafe 
			{
			   ChecklistContext Locals = new ChecklistContext();
				
				Locals.AppStorageUnit = AppStorageUnit;
				MvNavigationTreeUnit.TItemMd AuditTreeModel;
				AuditTreeModel = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{2311BC9B-2EEE-4076-9870-FFFE14C74D32}", Locals.AppStorageUnit);
				ClearChecklistsInTree(ref Locals, AuditTreeModel);
			}
		}
		
		/// <summary>
		/// Empties risks through the risk frame, then turns SpecialRisk off on every when entry of
		/// every step under every post in the post list found for argument 1. A missing post list
		/// or step list, and models that are not TPostMd or TStepMd, are skipped.
		/// </summary>
		internal void YearConvertEmptyRisc(TBaseAppStorageUnit AppStorageUnit)
		{
			unsafe 
			{
				TAuditStorageUnit AuditStorage;
				MvModelUnit.ModelNode PostListModelHandle;
				MvModelUnit.ModelNode PostModelHandle;
				MvAuditStepModelsUnit.TPostMd PostMd;
				MvModelUnit.ModelNode StepListModelHandle;
				int anIdx;
				int anIdxLow;
				int anIdxHigh;
				int anIdy;
				int anIdyLow;
				int anIdyHigh;
				int anIdz;
				int anIdzLow;
				int anIdzHigh;
				MvAuditStepModelsUnit.TStepMd StepMd;
				AuditStorage = (TAuditStorageUnit) AppStorageUnit;
				RiskFrameUnit.TRisk_Frame.EmptyRiscs(AppStorageUnit);
				PostListModelHandle = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(AuditStorage, 1);
				if (PostListModelHandle != null) 
				{
					for (anIdx = 0, anIdxLow = 0, anIdxHigh = PostListModelHandle.ModelCount() - 1; anIdx <= anIdxHigh; anIdx++) 
					{
						PostModelHandle = PostListModelHandle.GetModel(anIdx);
						PostMd = PostModelHandle as MvAuditStepModelsUnit.TPostMd;
						if (PostMd != null) 
						{
							StepListModelHandle = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepListModelUnderPost(AuditStorage, PostMd.Id, 1);
							if (StepListModelHandle != null) 
							{
								for (anIdy = 0, anIdyLow = 0, anIdyHigh = StepListModelHandle.ModelCount() - 1; anIdy <= anIdyHigh; anIdy++) 
								{
									StepMd = StepListModelHandle.GetModel(anIdy) as MvAuditStepModelsUnit.TStepMd;
									if (StepMd != null) 
									{
										for (anIdz = 0, anIdzLow = 0, anIdzHigh = StepMd.WhenListCount() - 1; anIdz <= anIdzHigh; anIdz++) 
										{
											StepMd[anIdz].SpecialRisk = false;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Passes false, so evaluation texts are cleared together with the risks;
		/// ClearUserDataInRemFile passes true instead.
		/// </summary>
		internal void YearConvertEmptyPlan_5(TBaseAppStorageUnit AppStorageUnit)
		{
			this.ClearRisksOnPlan_5(AppStorageUnit, false);
		}
		
		internal void YearConvertLockFile(TBaseAppStorageUnit AppStorageUnit)
		{
		}
		
		/// <summary>
		/// Callback given to the conversion manager. Returns true only when the node's local name
		/// compares equal to create-form, after handing the node to CreateFormTag. Any other tag
		/// name returns false, which reports the tag as not handled here.
		/// </summary>
		internal bool ReConvertionTag(MvConversionUnit.TConversionManager Sender, MvModelUnit.TModelManager Data, IXMLNode Node)
		{
			bool Result;
			unsafe 
			{
				Result = true;
				switch(Elrevia.Delphi.Units.System.WStrCmp(Node.GetLocalName(), "create-form"))
				{
					
					case 0:
						this.CreateFormTag(Sender, Node);
						break;
					
					default :
						Result = false;
						break;
					
				}
				
			}
			return Result;
		}
		
		/// <summary>
		/// Reads the text of the tag's form child, maps it to a form model class with
		/// GetFormMdType, and finds the tree form item registered under that class name;
		/// FormDataNeeded is then called on that item. A missing form child, unknown form text or
		/// missing item ends the method without any change.
		/// </summary>
		internal void CreateFormTag(MvConversionUnit.TConversionManager Sender, IXMLNode Node)
		{
			unsafe 
			{
				TAuditStorageUnit AuditStorage;
				string FormStr;
				IXMLNode FormNode;
				AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory FormMdType;
				MvNavigationTreeUnit.TMvFormItemMd FormItemMd;
				
				AuditStorage = (TAuditStorageUnit) this.FAppStorageUnit;
				FormNode = Node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit("form"));
				if (FormNode != null) 
				{
					FormStr = FormNode.GetText();
					FormMdType = TAuditMvView.GetFormMdType(FormStr);
					if (FormMdType != null) 
					{
						FormItemMd = MvNavigationTreeUnit.TMvFormItemMd.FindFormItemMd(MvNavigationTreeUnit.TMvFormItemMd.FormItemHandle.Instance, MvModelUnit.ModelNode.ClassName(FormMdType), AuditStorage.GetTreeModel(false));
						if (FormItemMd != null) 
						{
							FormItemMd.FormDataNeeded();
						}
					}
				}
			}
		}
		/// <summary>
		/// For each document generator template, copies the Win32 attribute fields of its connected
		/// word processor model into the template's .NET attribute; ShortStringToString turns the
		/// short-string Data fields into strings. Reads the storage through AppStorageUnit.
		/// </summary>
		internal void GenerateNET_WpTemplateAttributes()
		{
			unsafe 
			{
				TAuditStorageUnit AuditStorage;
				int Idx;
				AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute WpTemplateAttribute;
				AuditWpUtilsUnit.TReWordProcessorAttribute ReWordProcessAttribute;
				DocumentGeneratorModelUnit.TDocumentGeneratorModel DocGenUnmModel;
				WordProcessorModelUnit.TWordProcessorModel WordProcessModel;
				AuditStorage = (TAuditStorageUnit) AppStorageUnit;
				for (Idx = 0; Idx <= AuditStorage.DgdModelManager.ModelsCount - 1; Idx++) 
				{
					DocGenUnmModel = AuditStorage.DgdModelManager[Idx];
					WpTemplateAttribute = TAuditWpRoutines.GetWpTemplateAttribute(DocGenUnmModel);
					WordProcessModel = TAuditWpRoutines.FindWpConnectedToTemplate(AuditStorage, DocGenUnmModel);
					ReWordProcessAttribute = TAuditWpUtils.UseOnlyInCnv_GetAttribute(WordProcessModel);
					WpTemplateAttribute.TemplateArchiveName = Elrevia.Delphi.Units.System.ShortStringToString(ReWordProcessAttribute.MallName.Data);
					WpTemplateAttribute.TemplateArchiveFileName = Elrevia.Delphi.Units.System.ShortStringToString(ReWordProcessAttribute.MallFileName.Data);
					WpTemplateAttribute.TemplateArchiveVersion = ReWordProcessAttribute.MallVersion;
					WpTemplateAttribute.TemplateType = ReWordProcessAttribute.TemplateType;
					WpTemplateAttribute.TemplateDocIdGuid = Elrevia.Delphi.Units.System.ShortStringToString(ReWordProcessAttribute.MallDocIdGuid.Data);
					WpTemplateAttribute.LangText = ReWordProcessAttribute.LangText;
					WpTemplateAttribute.Lang = ReWordProcessAttribute.Lang;
					WpTemplateAttribute.Category = ReWordProcessAttribute.Category;
					WpTemplateAttribute.MakePureWp = ReWordProcessAttribute.MakePureWp;
					WpTemplateAttribute.TemplateDocCaption = Elrevia.Delphi.Units.System.ShortStringToString(ReWordProcessAttribute.TemplateCaption.Data);
					WpTemplateAttribute.UniqueGuid = ReWordProcessAttribute.ReWpGuid;
				}
			}
		}
		
		/// <summary>
		/// Copies the Win32 attribute fields of every word processor model into its .NET attribute.
		/// FinancialYearIndex takes the stored year number only for models connected to a financial
		/// year and is 0 for the rest, which is the split YearConvertInternalWp later relies on.
		/// </summary>
		internal void GenerateNET_WpAttributes()
		{
			unsafe 
			{
				TAuditStorageUnit AuditStorage;
				int Idx;
				AuditWpAttributeUnit.TAuditWpAttribute WpAttribute;
				WordProcessorModelUnit.TWordProcessorModel WordProcessModel;
				AuditWpUtilsUnit.TReWordProcessorAttribute ReWordProcessAttribute;
				AuditStorage = (TAuditStorageUnit) AppStorageUnit;
				for (Idx = 0; Idx <= AuditStorage.WpModelManager.ModelsCount - 1; Idx++) 
				{
					WordProcessModel = AuditStorage.WpModelManager[Idx];
					ReWordProcessAttribute = TAuditWpUtils.UseOnlyInCnv_GetAttribute(WordProcessModel);
					WpAttribute = TAuditWpRoutines.GetWpAttribute(WordProcessModel);
					WpAttribute.TemplateDocIdGuid = Elrevia.Delphi.Units.System.ShortStringToString(ReWordProcessAttribute.MallDocIdGuid.Data);
					WpAttribute.User = Elrevia.Delphi.Units.System.ShortStringToString(ReWordProcessAttribute.User.Data);
					WpAttribute.LastUpdate.Assign(ReWordProcessAttribute.LastUpdate);
					WpAttribute.LangText = ReWordProcessAttribute.LangText;
					WpAttribute.Lang = ReWordProcessAttribute.Lang;
					WpAttribute.Category = ReWordProcessAttribute.Category;
					WpAttribute.UniqueGuid = ReWordProcessAttribute.ReWpGuid;
					WpAttribute.Reference = ReWordProcessAttribute.Reference;
					WpAttribute.IsConnectedToFinancialYear = TAuditWpUtils.UseOnlyInCnv_IsConnectedToRYear(WordProcessModel);
					if (WpAttribute.IsConnectedToFinancialYear) 
					{
						WpAttribute.FinancialYearIndex = TAuditWpUtils.UseOnlyInCnv_GetYearNo(WordProcessModel);
					}
					else 
					{
						WpAttribute.FinancialYearIndex = 0;
					}
				}
			}
		}
		
		/// <summary>
		/// Deletes the attribute with the fixed GUID id from every word processor model.
		/// ConvertWpModelsFromWin32IntoNET calls this only after both Generate steps have run.
		/// </summary>
		internal void RemoveWIN32_TReWordProcessorAttribute()
		{
			unsafe 
			{
				TAuditStorageUnit AuditStorage;
				int Idx;
				AuditStorage = (TAuditStorageUnit) AppStorageUnit;
				for (Idx = 0; Idx <= AuditStorage.WpModelManager.ModelsCount - 1; Idx++) 
				{
					AuditStorage.WpModelManager[Idx].DeleteAttribute("{FBDEAE1D-93B7-4C18-A04F-E534869127F7}");
				}
			}
		}
		
		internal void Dan2014_1_GenerateNET_WpTemplateAttributes()
		{
		}
		
		/// <summary>
		/// Variant that fills the .NET attribute only for models whose Win32 attribute has both
		/// Category and ReWpGuid empty, or has an empty LangText. Every other model keeps its .NET
		/// attribute unchanged.
		/// </summary>
		internal void Dan2014_1_GenerateNET_WpAttributes()
		{
			unsafe 
			{
                TAuditStorageUnit AuditStorage;
                int Idx;
                AuditWpUtilsUnit.TReWordProcessorAttribute ReWordProcessAttribute;
                AuditWpAttributeUnit.TAuditWpAttribute WpAttribute;
                WordProcessorModelUnit.TWordProcessorModel WordProcessModel;
                AuditStorage = (TAuditStorageUnit)AppStorageUnit;
                for (Idx = 0; Idx <= AuditStorage.WpModelManager.ModelsCount - 1; Idx++)
                {
                    WordProcessModel = AuditStorage.WpModelManager[Idx];
                    ReWordProcessAttribute = TAuditWpUtils.UseOnlyInCnv_GetAttribute(WordProcessModel);
                    WpAttribute = TAuditWpRoutines.GetWpAttribute(WordProcessModel);
                    if ((Elrevia.Delphi.Units.System.WStrCmp(ReWordProcessAttribute.Category, "") == 0 && Elrevia.Delphi.Units.System.WStrCmp(ReWordProcessAttribute.ReWpGuid, "") == 0) || 
                        Elrevia.Delphi.Units.System.WStrCmp(ReWordProcessAttribute.LangText, "") == 0)
                    {
                        if (Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Delphi.Units.System.ShortStringToString(ReWordProcessAttribute.MallDocIdGuid.Data), "") != 0)
                            WpAttribute.TemplateDocIdGuid = Elrevia.Delphi.Units.System.ShortStringToString(ReWordProcessAttribute.MallDocIdGuid.Data);
                        else
                            WpAttribute.TemplateDocIdGuid = "";
                        // Every model taken in here gets Danish as its language and a blank User
                        // and Reference.
                        WpAttribute.User = "";
                        WpAttribute.LangText = "dansk";
                        WpAttribute.Lang = "da";
                        // An empty Win32 Category leaves the existing .NET category in place.
                        if (Elrevia.Delphi.Units.System.WStrCmp(ReWordProcessAttribute.Category, "") != 0)
                            WpAttribute.Category = ReWordProcessAttribute.Category;

                        // UniqueGuid takes the Win32 guid when it is present, otherwise keeps a
                        // non-empty .NET guid, otherwise gets a fresh one; when both are empty the
                        // value comes from CreateGUID(false).
                        if (Elrevia.Delphi.Units.System.WStrCmp(ReWordProcessAttribute.ReWpGuid, "") != 0)
                            WpAttribute.UniqueGuid = ReWordProcessAttribute.ReWpGuid;
                        else
                        if (Elrevia.Delphi.Units.System.WStrCmp(WpAttribute.UniqueGuid, "") == 0)
                            WpAttribute.UniqueGuid = AuditBasicUnit.TAuditBasic.CreateGUID(false);

                        WpAttribute.Reference = "";
                        // The year index is read from the model only when the .NET attribute
                        // already marks it connected and the Win32 category is non-empty; in every
                        // other case it is 0.
                        if (WpAttribute.IsConnectedToFinancialYear && Elrevia.Delphi.Units.System.WStrCmp(ReWordProcessAttribute.Category, "") != 0)
                            WpAttribute.FinancialYearIndex = TAuditWpUtils.UseOnlyInCnv_GetYearNo(WordProcessModel);
                        else
                            WpAttribute.FinancialYearIndex = 0;
                    }
                }
            }
		}
		
		/// <summary>
		/// Same removal as RemoveWIN32_TReWordProcessorAttribute, run by the Dan2014_1 conversion
		/// after its attribute step.
		/// </summary>
		internal void Dan2014_1_RemoveWIN32_TReWordProcessorAttribute()
		{
			unsafe 
			{
				TAuditStorageUnit AuditStorage;
				int Idx;
				AuditStorage = (TAuditStorageUnit) AppStorageUnit;
				for (Idx = 0; Idx <= AuditStorage.WpModelManager.ModelsCount - 1; Idx++) 
				{
					AuditStorage.WpModelManager[Idx].DeleteAttribute("{FBDEAE1D-93B7-4C18-A04F-E534869127F7}");
				}
			}
		}
		
		/// <summary>
		/// Returns the first word processor model, in manager order, whose Identifier lies in
		/// StartId..StopId inclusive and whose .NET TemplateDocIdGuid equals the given one; returns
		/// null when none match. CheckWhatWIN32_WpTemplatesToKeep calls it with 1000..1999.
		/// </summary>
		internal WordProcessorModelUnit.TWordProcessorModel FindWpModelInRange(string TemplateDocIdGuid, int StartId, int StopId)
		{
			WordProcessorModelUnit.TWordProcessorModel Result;
			unsafe 
			{
				int Idx;
				TAuditStorageUnit AuditStorage;
				WordProcessorModelUnit.TWordProcessorModel WordProcessModel;
				Result = null;
				AuditStorage = (TAuditStorageUnit) this.AppStorageUnit;
				for (Idx = 0; Idx <= AuditStorage.WpModelManager.ModelsCount - 1; Idx++) 
				{
					WordProcessModel = AuditStorage.WpModelManager[Idx];
					if ((StartId <= WordProcessModel.Identifier && WordProcessModel.Identifier <= StopId) && Elrevia.Delphi.Units.System.WStrCmp(TAuditWpRoutines.GetWpAttribute(WordProcessModel).TemplateDocIdGuid, TemplateDocIdGuid) == 0) 
					{
						Result = WordProcessModel;
						break;
					}
				}
			}
			return Result;
			
		}
		
		/// <summary>
		/// Template counterpart of FindWpModelInRange: searches the document generator models with
		/// the same inclusive range and guid test, and returns null when none match.
		/// </summary>
		internal DocumentGeneratorModelUnit.TDocumentGeneratorModel FindTemplateModelInRange(string TemplateDocIdGuid, int StartId, int StopId)
		{
			DocumentGeneratorModelUnit.TDocumentGeneratorModel Result;
			unsafe 
			{
				int Idx;
				TAuditStorageUnit AuditStorage;
				DocumentGeneratorModelUnit.TDocumentGeneratorModel DocGenUnmModel;
				Result = null;
				AuditStorage = (TAuditStorageUnit) this.AppStorageUnit;
				for (Idx = 0; Idx <= AuditStorage.DgdModelManager.ModelsCount - 1; Idx++) 
				{
					DocGenUnmModel = AuditStorage.DgdModelManager[Idx];
					if ((StartId <= DocGenUnmModel.Identifier && DocGenUnmModel.Identifier <= StopId) && Elrevia.Delphi.Units.System.WStrCmp(TAuditWpRoutines.GetWpTemplateAttribute(DocGenUnmModel).TemplateDocIdGuid, TemplateDocIdGuid) == 0) 
					{
						Result = DocGenUnmModel;
						break;
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// Runs four passes in order. The first pass deletes word processor models with Identifier
		/// 0..999, and the second deletes templates in the same range. The third pass pairs each
		/// word processor model accepted by UseOnlyInCnv_InRange for wprWithConnect with its
		/// template; if a model and a template with the same TemplateDocIdGuid exist in 1000..1999,
		/// Assign copies the pair's content into them. The last pass deletes the connected word
		/// processor model of every template flagged MakePureWp.
		/// </summary>
		internal void CheckWhatWIN32_WpTemplatesToKeep()
		{
			unsafe 
			{
				TAuditStorageUnit AuditStorage;
				int Idx;
				WordProcessorModelUnit.TWordProcessorModel WordProcessModel;
				DocumentGeneratorModelUnit.TDocumentGeneratorModel DocGenUnmModel;
				AuditStorage = (TAuditStorageUnit) AppStorageUnit;
				// The deletion loops run from the last index down, so removing the current model
				// leaves the lower indexes still to be visited where they are.
				for (Idx = AuditStorage.WpModelManager.ModelsCount - 1; Idx >= 0; Idx--) 
				{
					WordProcessModel = AuditStorage.WpModelManager[Idx];
					if (0 <= WordProcessModel.Identifier && WordProcessModel.Identifier <= 999) 
					{
						AuditStorage.WpModelManager.DeleteModel(WordProcessModel.Identifier);
					}
				}
				for (Idx = AuditStorage.DgdModelManager.ModelsCount - 1; Idx >= 0; Idx--) 
				{
					DocGenUnmModel = AuditStorage.DgdModelManager[Idx];
					if ((0 <= DocGenUnmModel.Identifier && DocGenUnmModel.Identifier <= 999)) 
					{
						AuditStorage.DgdModelManager.DeleteModel(DocGenUnmModel.Identifier);
					}
				}
				for (Idx = AuditStorage.WpModelManager.ModelsCount - 1; Idx >= 0; Idx--) 
				{
					WordProcessModel = AuditStorage.WpModelManager[Idx];
					if (TAuditWpUtils.UseOnlyInCnv_InRange(WordProcessModel, ReSimpleTypesUnit.TWpRange.wprWithConnect, 0)) 
					{
						DocGenUnmModel = TAuditWpRoutines.FindTemplateConnectedToWp(AuditStorage, WordProcessModel);
						string TemplateGuid = TAuditWpRoutines.GetWpAttribute(WordProcessModel).TemplateDocIdGuid;
						WordProcessorModelUnit.TWordProcessorModel TempWpModel = FindWpModelInRange(TemplateGuid, 1000, 1999);
                        DocumentGeneratorModelUnit.TDocumentGeneratorModel TempDocGenModel = FindTemplateModelInRange(TemplateGuid, 1000, 1999);
						if (DocGenUnmModel != null && TempWpModel != null && TempDocGenModel != null) 
						{
							TempWpModel.Assign(WordProcessModel);
							TempDocGenModel.Assign(DocGenUnmModel);
							TempDocGenModel.DoNotCompile = DocGenUnmModel.DoNotCompile;
						}
						// The original pair is deleted whenever its template was found, even when
						// no 1000..1999 counterpart received its content.
						if (WordProcessModel != null && DocGenUnmModel != null) 
						{
							AuditStorage.WpModelManager.DeleteModel(WordProcessModel.Identifier);
							AuditStorage.DgdModelManager.DeleteModel(DocGenUnmModel.Identifier);
						}
					}
				}
				// This pass walks the templates forwards; it deletes only word processor models,
				// so the template indexes it walks do not shift.
				for (Idx = 0; Idx <= AuditStorage.DgdModelManager.ModelsCount - 1; Idx++) 
				{
					DocGenUnmModel = AuditStorage.DgdModelManager[Idx];
					if (TAuditWpRoutines.GetWpTemplateAttribute(DocGenUnmModel).MakePureWp) 
					{
						WordProcessModel = TAuditWpRoutines.FindWpConnectedToTemplate(AuditStorage, DocGenUnmModel);
						if (WordProcessModel != null) 
						{
							AuditStorage.WpModelManager.DeleteModel(WordProcessModel.Identifier);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Removes every entry equal to DocumentationOption from the comma-separated options string
		/// of the documentation guide under /root/years[1], and returns true when at least one
		/// entry went. StrictDelimiter makes only commas split the text, so an entry containing
		/// spaces stays whole. Example: "A,UseSpecialRisk,B" with "UseSpecialRisk" is written back
		/// as "A,B" and returns true. When the string model is missing, nothing is written and the
		/// result is false.
		/// </summary>
		internal bool Remove_DocumentationOption(string DocumentationOption)
		{
			bool Result;
			unsafe 
			{
				int i;
				Elrevia.Vcl.TStringList DocumentationOptions;
				string DocOption;
				MvModelUnit.TStrMd DocumentationOptionsModel;
				TAuditStorageUnit LocalStorage;
				Result = false;
				LocalStorage = (TAuditStorageUnit) this.FAppStorageUnit;
				DocumentationOptionsModel = (MvModelUnit.TStrMd) LocalStorage.ModelManager.GetModelWithAddress("/root/years[1]//fundamentaldata/documentation-guide/documentation-options");
				if (DocumentationOptionsModel != null) 
				{
					DocumentationOptions = new Elrevia.Vcl.TStringList();
					DocumentationOptions.StrictDelimiter = true;
					DocumentationOptions.CommaText = DocumentationOptionsModel.Value;
					// Walks backwards so that Delete(i) does not shift entries still to be
					// checked; duplicates are all removed.
					for (i = DocumentationOptions.Count - 1; i >= 0; i--) 
					{
						DocOption = DocumentationOptions[i];
						if (Elrevia.Delphi.Units.System.WStrCmp(DocOption, DocumentationOption) == 0) 
						{
							DocumentationOptions.Delete(i);
							Result = true;
						}
					}
					// Written back through CommaText even when nothing matched.
					DocumentationOptionsModel.Value = DocumentationOptions.CommaText;
					DocumentationOptions.Free();
				}
			}
			return Result;
			
		}
		
		/// <summary>
		/// When KeepEvaluationTexts is true, Clear gets only accoClearRisk. When it is false, Clear
		/// gets accoClearRisk and accoClearEvaluation, and the post's EvaluationText is blanked as well.
		/// Substantive testing, materiality, risks and locks are reset in both cases.
		/// </summary>
		internal void ClearRisksOnPlan_5(TBaseAppStorageUnit AppStorageUnit, [DefaultParameterValue(false)] bool KeepEvaluationTexts)
		{
			unsafe 
			{
				TAuditStorageUnit AuditStorage;
				MvModelUnit.ModelNode PostListModelHandle;
				MvAuditStepModelsUnit.TPostMd PostMd;
				int anIdx;
				int anIdxLow;
				int anIdxHigh;
				AuditStorage = (TAuditStorageUnit) AppStorageUnit;
				// A missing post list leaves everything unchanged, and entries that are not
				// TPostMd are skipped.
				PostListModelHandle = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(AuditStorage, 1);
				if (PostListModelHandle != null) 
				{
					for (anIdx = 0, anIdxLow = 0, anIdxHigh = PostListModelHandle.ModelCount() - 1; anIdx <= anIdxHigh; anIdx++) 
					{
						PostMd = PostListModelHandle.GetModel(anIdx) as MvAuditStepModelsUnit.TPostMd;
						if (PostMd != null) 
						{
							int anIdy;
							int anIdyLow;
							int anIdyHigh;
							for (anIdy = 0, anIdyLow = 0, anIdyHigh = PostMd.AccountClaimList.Count - 1; anIdy <= anIdyHigh; anIdy++) 
							{
								if (KeepEvaluationTexts) 
								{
									PostMd.AccountClaimList[anIdy].Clear((MvAuditStepModelsUnit.TAccountClaimClearOptions) (1 << (int) MvAuditStepModelsUnit.TAccountClaimClearOption.accoClearRisk));
								}
								else 
								{
									PostMd.AccountClaimList[anIdy].Clear((MvAuditStepModelsUnit.TAccountClaimClearOptions) ((1 << (int) MvAuditStepModelsUnit.TAccountClaimClearOption.accoClearRisk) | (1 << (int) MvAuditStepModelsUnit.TAccountClaimClearOption.accoClearEvaluation)));
								}
							}
							// Substantive testing goes back to stObligatory rather than to a blank
							// value like the fields after it.
							PostMd.SubstantiveTesting = MvAuditStepModelsUnit.TSubstantiveTesting.stObligatory;
							PostMd.Materiality = MvAuditStepModelsUnit.TMateriality.mtBlank;
							PostMd.SetRiskIrAndCr(MvAuditStepModelsUnit.TInherentRisk.irBlank, true, MvAuditStepModelsUnit.TControlRisk.crBlank, true);
							PostMd.LockInherentRisk = false;
							PostMd.LockControlRisk = false;
							if (!KeepEvaluationTexts) 
							{
								PostMd.EvaluationText = "";
							}
						}
					}
				}
			}
			
		}
		
		/// <summary>
		/// Appends one line of the form FileVersion=&gt;AppVersion(visual V) to the conversion
		/// history metadata, joined with CRLF, so an empty history starts with a line break.
		/// Nothing is written when the metadata variable is missing.
		/// </summary>
		protected internal void InsertConversionHistory(TBaseAppStorageUnit AppStorageUnit, TBuildVersion FileVersion, TBuildVersion AppVersion)
		{
			unsafe 
			{
				TAuditStorageUnit AuditStorage;
				string Msg;
				MvModelUnit.TStrMd ConversionMd;
				AuditStorage = (TAuditStorageUnit) AppStorageUnit;
				ConversionMd = AuditStorage.GetMetadataVariable(BaseAppStorageUnit.TReMetaData.mdConversionHistory);
				if (ConversionMd != null) 
				{
					Msg = SysUtils.Format("%0:S=>%1:S(visual %2:S)", new object[]{FileVersion.ToString(), AppVersion.ToString(), AuditAppUnit.Units.AuditAppUnit.AuditApp.Version.Visual.ToString()});
					ConversionMd.Value = ConversionMd.Value + "\r\n" + Msg;
				}
			}
		}
		
		/// <summary>
		/// Hooks for ExecuteCnv, both empty here: SameVersion runs when the file matches the
		/// application, FileNeedsConversion when the file is older.
		/// </summary>
		protected internal virtual void SameVersion(TBuildVersion AppVersion)
		{
		}
		
		protected internal virtual void FileNeedsConversion(TBuildVersion FileVersion, TBuildVersion AppVersion)
		{
		}
		
		/// <summary>
		/// Win32 to .NET word processor conversion, reading the storage through AppStorageUnit.
		/// Both Generate steps run before the attribute removal, and the template clean-up and the
		/// overridable RemoveBookmarks run last.
		/// </summary>
		protected internal void ConvertWpModelsFromWin32IntoNET()
		{
			GenerateNET_WpTemplateAttributes();
			GenerateNET_WpAttributes();
			RemoveWIN32_TReWordProcessorAttribute();
			CheckWhatWIN32_WpTemplatesToKeep();
			RemoveBookmarks(AppStorageUnit);
		}
		
		/// <summary>
		/// Variant that deletes all document generator templates first, then fills the .NET
		/// attributes and removes the Win32 attribute. Its two helpers read AppStorageUnit rather
		/// than the parameter, so that property must point at the same storage.
		/// </summary>
		protected internal void Dan2014_1_ConvertWpModelsFromWin32IntoNET(TBaseAppStorageUnit AppStorageUnit)
		{
			unsafe 
			{
				TAuditStorageUnit AuditStorage;
				AuditStorage = (TAuditStorageUnit) AppStorageUnit;
				AuditWpRoutinesUnit.TWpRoutines.DeleteAllDgdTemplates(AuditStorage);
				Dan2014_1_GenerateNET_WpAttributes();
				Dan2014_1_RemoveWIN32_TReWordProcessorAttribute();
			}
		}
		
		/// <summary>
		/// Overridable step that ConvertAppYear calls before YearConvertInternalWp; empty here.
		/// </summary>
		protected internal virtual void YearConvertConnectedWp(TBaseAppStorageUnit AppStorageUnit)
		{
		}
		
		/// <summary>
		/// Keeps the first MaxAccountsManagerYears entries of the financial year list sorted by ID
		/// descending and deletes the rest, working from the end. Example: 7 years with a maximum
		/// of 5 give anIdxHigh 6 and anIdxLow 5, so indexes 6 and 5 are deleted. With as many years
		/// as the maximum, or fewer, the loop body never runs.
		/// </summary>
		protected internal virtual void RemoveTooOldYearsInAccountsDB(TBaseAppStorageUnit AppStorageUnit)
		{
            int anIdx;
            int anIdxHigh;
            int anIdxLow;
            unsafe 
			{
				TAuditStorageUnit AuditStorage;
				AccountsManagerInterfaceUnit.IAccountsManager AccountsManager;
				AccountsManagerInterfaceUnit.IFinancialYearQuery FinancialYearQuery;
				AccountsManagerInterfaceUnit.IFinancialYearList FinancialYearList;
				AuditStorage = (TAuditStorageUnit) AppStorageUnit;
				AccountsManager = AuditStorage.AccountsManager;
				FinancialYearQuery = AccountsManager.NewFinancialYearQuery();
				FinancialYearQuery.SetSortOrder(AccountsManagerInterfaceUnit.TFinancialYearSortOrder.fysID);
				FinancialYearQuery.SetSortDirection(AccountsManagerInterfaceUnit.TSortDirection.sdDescend);
				FinancialYearList = AccountsManager.GetFinancialYearList(FinancialYearQuery);
				anIdxHigh = FinancialYearList.GetCount() - 1;
				anIdxLow = AuditAppUnit.Units.AuditAppUnit.AuditApp.AppUtils.MaxAccountsManagerYears();
				for (anIdx = anIdxHigh; anIdx >= anIdxLow; anIdx--) 
				{
					AccountsManager.DeleteFinancialYear(FinancialYearList.GetFinancialYear(anIdx));
				}
			}
		}
		
		/// <summary>
		/// Sets the caption of the tree item with the given GUID, searching GetTreeModel(false); a
		/// missing item is ignored.
		/// </summary>
		protected internal void RenameTreeNode(string Guid, string NewName)
		{
			unsafe 
			{
				MvNavigationTreeUnit.TItemMd ItemMd;
				TAuditStorageUnit AuditStorage;
				AuditStorage = (TAuditStorageUnit) this.AppStorageUnit;
				ItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(Guid, AuditStorage.GetTreeModel(false));
				if (ItemMd != null) 
				{
					ItemMd.Caption = NewName;
				}
			}
		}
		
		/// <summary>
		/// Appends TextToAdd to the caption of the tree item with the given GUID, with no
		/// separator; a missing item is ignored.
		/// </summary>
		protected internal void AddTextToTreeNode(string Guid, string TextToAdd)
		{
			unsafe 
			{
				MvNavigationTreeUnit.TItemMd ItemMd;
				TAuditStorageUnit AuditStorage;
				AuditStorage = (TAuditStorageUnit) this.AppStorageUnit;
				ItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(Guid, AuditStorage.GetTreeModel(false));
				if (ItemMd != null) 
				{
					ItemMd.Caption = ItemMd.Caption + TextToAdd;
				}
			}
		}
		
		/// <summary>
		/// Removes the form model first and then the tree item, each from its own Owner. Both are
		/// looked up before either removal, because the form is found through the tree item's
		/// address.
		/// </summary>
		protected internal void RemoveTreeNodeAndFormMd(string Guid)
		{
			unsafe 
			{
				TAuditStorageUnit AuditStorage;
				MvModelUnit.ModelNode TempModel;
				MvNavigationTreeUnit.TItemMd ItemMd;
				MvModelUnit.ModelNode FormMd;
				AuditStorage = (TAuditStorageUnit) this.AppStorageUnit;
				this.FindTreeNodeAndFormMd(Guid, out ItemMd, out FormMd);
				if (FormMd != null) 
				{
					TempModel = FormMd.Owner;
					TempModel.RemoveModel(FormMd);
				}
				if (ItemMd != null) 
				{
					TempModel = ItemMd.Owner;
					TempModel.RemoveModel(ItemMd);
				}
			}
		}
		
		/// <summary>
		/// Finds the tree item by GUID and the form model at that item's MvAddress; FormMd is null
		/// whenever the item is not found.
		/// </summary>
		protected internal void FindTreeNodeAndFormMd(string Guid, out MvNavigationTreeUnit.TItemMd ItemMd, out MvModelUnit.ModelNode FormMd)
		{
			unsafe 
			{
				TAuditStorageUnit AuditStorage;
				AuditStorage = (TAuditStorageUnit) this.AppStorageUnit;
				ItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(Guid, AuditStorage.GetTreeModel(false));
				if (ItemMd != null) 
				{
					FormMd = AuditStorage.ModelManager.GetModelWithAddress(ItemMd.GetMvAddress());
				}
				else 
				{
					FormMd = null;
				}
			}
		}
		
		/// <summary>
		/// Appends every non-empty inherent risk row of the source form to the target form's grid,
		/// copying three cells per row. The target's last row is reused when it is empty; otherwise
		/// a new row is added. Example: target rows [filled, empty] and source rows [x, empty, y]
		/// put x into target row 1, skip the empty source row, and give y a new row 2. Nothing
		/// happens when either form or the source grid is null.
		/// </summary>
		protected internal void CopyInherentRisk(MvModelUnit.ModelNode SourceFormMd, MvModelUnit.ModelNode TargetFormMd)
		{
			unsafe 
			{
				MvModelUnit.TGridMd SourceGrid;
				MvModelUnit.TGridMd TargetGrid;
				int anIdx;
				int anIdxLow;
				int anIdxHigh;
				if ((SourceFormMd != null) && (TargetFormMd != null)) 
				{
					SourceGrid = (MvModelUnit.TGridMd) SourceFormMd.GetModelWithAddress("inherentrisk-grid");
					TargetGrid = (MvModelUnit.TGridMd) TargetFormMd.GetModelWithAddress("inherentrisk-grid");
					if (SourceGrid != null) 
					{
						for (anIdx = 0, anIdxLow = 0, anIdxHigh = SourceGrid.RowCount() - 1; anIdx <= anIdxHigh; anIdx++) 
						{
							if (! SourceGrid.EmptyRow(anIdx)) 
							{
								if (! TargetGrid.EmptyRow(TargetGrid.RowCount() - 1)) 
								{
									TargetGrid.AddRow();
								}
								((MvModelUnit.TStrMd) TargetGrid.GetCell("inherentrisknot-str", TargetGrid.RowCount() - 1)).Value = ((MvModelUnit.TStrMd) SourceGrid.GetCell("inherentrisknot-str", anIdx)).Value;
								((MvModelUnit.TBoolMd) TargetGrid.GetCell("inherentspecialrisk-toggel", TargetGrid.RowCount() - 1)).Value = ((MvModelUnit.TBoolMd) SourceGrid.GetCell("inherentspecialrisk-toggel", anIdx)).Value;
								((MvModelUnit.TStrMd) TargetGrid.GetCell("postconnectionlist-str", TargetGrid.RowCount() - 1)).Value = ((MvModelUnit.TStrMd) SourceGrid.GetCell("postconnectionlist-str", anIdx)).Value;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Merges the source control-risk text into the target's. A source that is blank after
		/// trimming changes nothing. A missing target memo is first created through
		/// EstablishControlRiskMd with AppStorageUnit. A non-blank target gets the source appended
		/// after CRLF, both trimmed, so " A " plus "B" becomes A, CRLF, B.
		/// </summary>
		protected internal void CopyControlRisk(MvModelUnit.ModelNode SourceFormMd, MvModelUnit.ModelNode TargetFormMd)
		{
			unsafe 
			{
				MvModelUnit.TStrMd SourceMemo;
				MvModelUnit.TStrMd TargetMemo;
				if ((SourceFormMd != null) && (TargetFormMd != null)) 
				{
					SourceMemo = (MvModelUnit.TStrMd) SourceFormMd.GetModelWithAddress("control-risk");
					TargetMemo = (MvModelUnit.TStrMd) TargetFormMd.GetModelWithAddress("control-risk");
					if ((SourceMemo != null) && Elrevia.Delphi.Units.System.WStrCmp(SysUtils.Trim(SourceMemo.Value), "") != 0) 
					{
						if (TargetMemo == null) 
						{
							RiskFrameUnit.TRisk_Frame.EstablishControlRiskMd(AppStorageUnit, TargetFormMd);
							TargetMemo = (MvModelUnit.TStrMd) TargetFormMd.GetModelWithAddress("control-risk");
						}
						if (Elrevia.Delphi.Units.System.WStrCmp(SysUtils.Trim(TargetMemo.Value), "") != 0) 
						{
							TargetMemo.Value = SysUtils.Trim(TargetMemo.Value) + "\r\n" + SysUtils.Trim(SourceMemo.Value);
						}
						else 
						{
							TargetMemo.Value = SysUtils.Trim(SourceMemo.Value);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Resets the amount-of-documentation setting on every node of the tree from
		/// GetTreeModel(true), starting at its root; ConvertSmallDocOnNode decides the value per
		/// node.
		/// </summary>
		protected internal void ConvertSmallDocToAmountDoc([DefaultParameterValue(null)] TBaseAppStorageUnit AppStorageUnit)
		{
			unsafe 
			{
				MvNavigationTreeUnit.TItemMd AuditTreeModel;
				AuditTreeModel = ((TAuditStorageUnit) AppStorageUnit).GetTreeModel(true);
				ConvertSmallDocInTree(AuditTreeModel);
			}
		}
		
		/// <summary>
		/// Both methods remove one named option through Remove_DocumentationOption and return
		/// whether it was present.
		/// </summary>
		protected internal bool Remove_doUseSpecialRisk()
		{
			return this.Remove_DocumentationOption("UseSpecialRisk");
		}
		
		protected internal bool Remove_doTestOfInternalControls()
		{
			return this.Remove_DocumentationOption("TestOfInternalControls");
		}
		
		/// <summary>
		/// Moves the budget-grid and annotations submodels of the old budget form into the
		/// assignment entry under /root/years[1], then removes the budget form and its tree item.
		/// If the assignment entry model does not exist yet but its tree item does, FormDataNeeded
		/// creates it and the new model's own budget-grid and annotations are removed first, so the
		/// moved ones take their place. When there is no budget form but an assignment entry
		/// exists, a new seven-column budget-grid and an empty annotations string are added instead
		/// and then filled from staff and template.
		/// </summary>
		protected internal void MoveBudgetIntoAssignment(string OldBudegtTreeGuid, string AssignmentEntryTreeGuid)
		{
			unsafe 
			{
				MvNavigationTreeUnit.TItemMd BudgetItemMd;
				TAuditStorageUnit AuditStorage;
				MvAssignmentEntryUnit.TMvAssignmentEntryModel AssignmentEntryModel;
				MvPlanningUnit.TMvBudgetPlanningModel BudgetModel;
				MvNavigationTreeUnit.TItemMd AssignmentEntryItemMd;
				MvModelUnit.ModelNode SubModelHandle = null;
				MvModelUnit.ModelNode TempModel;
				MvNavigationTreeUnit.TItemMd AssignmentItemMd;
				
				AuditStorage = (TAuditStorageUnit) this.AppStorageUnit;
				BudgetItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(OldBudegtTreeGuid, AuditStorage.GetTreeModel(false));
				AssignmentEntryItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(AssignmentEntryTreeGuid, AuditStorage.GetTreeModel(false));
				BudgetModel = BudgetItemMd == null ? null : (MvPlanningUnit.TMvBudgetPlanningModel) AuditStorage.ModelManager.GetModelWithAddress(BudgetItemMd.GetMvAddress());
				AssignmentEntryModel = MvAssignmentEntryUnit.TMvAssignmentEntryModel.GetAssignmentEntryModel(AuditStorage, "/root/years[1]/");
				if (BudgetModel != null) 
				{
					if ((AssignmentEntryModel == null) && (AssignmentEntryItemMd != null)) 
					{
						AssignmentEntryModel = (MvAssignmentEntryUnit.TMvAssignmentEntryModel) AssignmentEntryItemMd.FormDataNeeded();
						AssignmentEntryModel.RemoveModel(AssignmentEntryModel.FindModel("budget-grid", false));
						AssignmentEntryModel.RemoveModel(AssignmentEntryModel.FindModel("annotations", false));
					}
					if (AssignmentEntryModel != null) 
					{
						// SubModelHandle is reused for both lookups; each submodel found goes
						// through ExtractModel into AddModel on the assignment entry.
						if (BudgetModel.FindModel("budget-grid", ref SubModelHandle, false)) 
						{
							AssignmentEntryModel.AddModel(BudgetModel.ExtractModel(SubModelHandle), true);
						}
						if (BudgetModel.FindModel("annotations", ref SubModelHandle, false)) 
						{
							AssignmentEntryModel.AddModel(BudgetModel.ExtractModel(SubModelHandle), true);
						}
					}
					// The budget form itself is removed from its owner whether or not anything was
					// moved.
					TempModel = BudgetModel.Owner;
					TempModel.RemoveModel(BudgetModel);
				}
				else if (AssignmentEntryModel != null) 
				{
					MvModelUnit.TGridMd NewGridMd = new MvModelUnit.TGridMd("budget-grid", "");
					NewGridMd.AddModel(new MvModelUnit.TColMd("code", new MvModelUnit.TStrMd("code")), true);
					NewGridMd.AddModel(new MvModelUnit.TColMd("text", new MvModelUnit.TStrMd("text")), true);
					NewGridMd.AddModel(new MvModelUnit.TColMd("tot-operation-hours", new MvModelUnit.TFloatMd("tot-operation-hours")), true);
					NewGridMd.AddModel(new MvModelUnit.TColMd("start", new MvModelUnit.TStrMd("start")), true);
					NewGridMd.AddModel(new MvModelUnit.TColMd("end", new MvModelUnit.TStrMd("end")), true);
					NewGridMd.AddModel(new MvModelUnit.TColMd("cost", new MvModelUnit.TFloatMd("cost")), true);
					NewGridMd.AddModel(new MvModelUnit.TColMd("cost-last-year", new MvModelUnit.TFloatMd("cost-last-year")), true);
					AssignmentEntryModel.AddModel(NewGridMd, true);
					AssignmentEntryModel.AddModel(new MvModelUnit.TStrMd("annotations", ""), true);
					MvAssignmentEntryUnit.TMvAssignmentEntryModel.UpdateAssignmentStaffInBudget(AuditStorage);
					MvAssignmentEntryUnit.TMvAssignmentEntryModel.UpdateBudgetRowsFromTemplate(AuditStorage);
				}
				// The budget tree item is passed to GetModelsExtenders on the assignment entry
				// item before it is removed from its parent item.
				if (BudgetItemMd != null) 
				{
					AssignmentItemMd = (MvNavigationTreeUnit.TItemMd) BudgetItemMd.Owner;
					AssignmentEntryItemMd.GetModelsExtenders(BudgetItemMd);
					AssignmentItemMd.RemoveModel(BudgetItemMd);
				}
			}
		}
		
		/// <summary>
		/// Adds account claim columns to planning-stage forms in three steps. The company
		/// description form under the fixed GUID, and then each form item listed under it, gets an
		/// accountclaimconnection-str column at position 3 of its inherentrisk-grid, but only when
		/// the inherentrisknot-str column holds cells. The form under a second GUID gets an
		/// accountclaims-edit column in controls-model-endless, or a new four-column grid with one
		/// row when that grid is missing. Its control text is then appended to the first
		/// description cell.
		/// </summary>
		protected internal void AccountClaimHandle()
		{
			unsafe 
			{
				MvNavigationTreeUnit.TMvFormItemMd FormItemMd;
				MvModelUnit.ModelNode FormModelMd;
				MvNavigationTreeUnit.TItemMd AuditTreeModel;
				int anIdx;
				int anIdxLow;
				int anIdxHigh;
				TAuditStorageUnit AuditStorage;
				MvCompanyDescriptionUnit.TMvCompanyDescriptionModel CompDescrModel;
				MvModelUnit.TGridMd GridModel;
				MvNavigationTreeUnit.TMvFormItemMd PostItemMd;
				AuditStorage = (TAuditStorageUnit) this.AppStorageUnit;
				// Narrows the search to the planning stage of the audit tree, then to the item
				// with the fixed GUID, and looks up the form item with that same GUID from there.
				AuditTreeModel = MvNavigationTreeUnit.TItemMd.FindProgramOrStageItemFromText(((TAuditStorageUnit) AppStorageUnit).AuditManager.GetTreeModel(true), NavigationViewTypesUnit.TNavigationViewTypesConverter.ConvertToStr(NavigationViewTypesUnit.TActiveStage.asPlane));
				AuditTreeModel = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{505E8DFB-F993-4C72-A7A5-325DCA143C3D}", AuditTreeModel);
				FormItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{505E8DFB-F993-4C72-A7A5-325DCA143C3D}", AuditTreeModel) as MvNavigationTreeUnit.TMvFormItemMd;
				if (FormItemMd != null) 
				{
					CompDescrModel = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetCompanyDescriptionModel(FormItemMd);
					if (CompDescrModel != null) 
					{
						GridModel = (MvModelUnit.TGridMd) CompDescrModel.FindModel("inherentrisk-grid", false);
						if (GridModel != null) 
						{
							MvModelUnit.TColMd ColMd = (MvModelUnit.TColMd) GridModel.FindModel("inherentrisknot-str", false);
							if (ColMd.ModelCount() != 0) 
							{
								ColMd = new MvModelUnit.TColMd("accountclaimconnection-str", new MvModelUnit.TStrMd("", ""));
								GridModel.InsertColumn(3, ColMd);
							}
						}
					}
				}
				// The upper bound drops to -1 when no form item was found, so the loop body does
				// not run.
				for (anIdx = 0, anIdxLow = 0, anIdxHigh = (FormItemMd != null ? FormItemMd.ModelCount() : 0) - 1; anIdx <= anIdxHigh; anIdx++) 
				{
					if (FormItemMd != null) 
					{
						FormModelMd = FormItemMd.GetModel(anIdx);
						PostItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(FormModelMd.Id, AuditTreeModel) as MvNavigationTreeUnit.TMvFormItemMd;
						FormModelMd = null;
						// A child item is handled only when the model at its year path, group
						// string and form id, lower-cased, is a company description model.
						if (TMvUtil.GetModel(AppStorageUnit, SysUtils.AnsiLowerCase(PostItemMd.GetYearStr() + MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance.GroupString() + "/" + PostItemMd.FormId)) is MvCompanyDescriptionUnit.TMvCompanyDescriptionModel) 
						{
							FormModelMd = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetCompanyDescriptionModel(PostItemMd);
						}
						if (FormModelMd != null) 
						{
							GridModel = (MvModelUnit.TGridMd) FormModelMd.FindModel("inherentrisk-grid", false);
							if (GridModel != null) 
							{
								MvModelUnit.TColMd ColMd = (MvModelUnit.TColMd) GridModel.FindModel("inherentrisknot-str", false);
								if (ColMd.ModelCount() != 0) 
								{
									ColMd = new MvModelUnit.TColMd("accountclaimconnection-str", new MvModelUnit.TStrMd("", ""));
									GridModel.InsertColumn(3, ColMd);
								}
							}
						}
					}
				}
				AuditTreeModel = MvNavigationTreeUnit.TItemMd.FindProgramOrStageItemFromText(((TAuditStorageUnit) AppStorageUnit).AuditManager.GetTreeModel(true), NavigationViewTypesUnit.TNavigationViewTypesConverter.ConvertToStr(NavigationViewTypesUnit.TActiveStage.asPlane));
				AuditTreeModel = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{505E8DFB-F993-4C72-A7A5-325DCA143C3D}", AuditTreeModel);
				FormItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{29AB966B-F27A-4FE0-8FDD-62912AE772A1}", AuditTreeModel) as MvNavigationTreeUnit.TMvFormItemMd;
				if (FormItemMd != null) 
				{
					CompDescrModel = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetCompanyDescriptionModel(FormItemMd);
					if (CompDescrModel != null) 
					{
						GridModel = (MvModelUnit.TGridMd) CompDescrModel.FindModel("controls-model-endless", false);
						if (GridModel != null) 
						{
							MvModelUnit.TColMd ColMd = (MvModelUnit.TColMd) GridModel.FindModel("description-edit", false);
							if (ColMd.ModelCount() != 0) 
							{
								ColMd = new MvModelUnit.TColMd("accountclaims-edit", new MvModelUnit.TStrMd("", ""));
								GridModel.InsertColumn(3, ColMd);
							}
							MvModelUnit.ModelNode ControlModel = CompDescrModel.FindModel("control", false);
							ColMd = (MvModelUnit.TColMd) GridModel.FindModel("description-edit", false);
							// Runs only when a non-empty control value exists; that text is joined
							// to the first description cell with nothing in between.
							if ((ControlModel != null) && (ColMd != null) && Elrevia.Delphi.Units.System.WStrCmp(ControlModel.ValueAsString(), "") != 0) 
							{
								MvModelUnit.TStrMd StrMd = (MvModelUnit.TStrMd) ColMd[0];
								StrMd.Value = StrMd.Value + "" + ControlModel.ValueAsString();
							}
						}
						else 
						{
							// With no grid present, a use-table-format flag and a new grid with
							// four text columns and one empty row are added, so the control text
							// has a cell to go into.
							CompDescrModel.AddModel(new MvModelUnit.TBoolMd("use-table-format", false, true), true);
							MvModelUnit.TGridMd NewGridMd = new MvModelUnit.TGridMd("controls-model-endless", "");
							NewGridMd.AddModel(new MvModelUnit.TColMd("description-edit", new MvModelUnit.TStrMd("description-edit", "")), true);
							NewGridMd.AddModel(new MvModelUnit.TColMd("planned-edit", new MvModelUnit.TStrMd("planned-edit", "")), true);
							NewGridMd.AddModel(new MvModelUnit.TColMd("posts-edit", new MvModelUnit.TStrMd("posts-edit", "")), true);
							NewGridMd.AddModel(new MvModelUnit.TColMd("accountclaims-edit", new MvModelUnit.TStrMd("accountclaims-edit", "")), true);
							NewGridMd.AddRow();
							CompDescrModel.AddModel(NewGridMd, true);
							MvModelUnit.ModelNode ControlModel = CompDescrModel.FindModel("control", false);
							MvModelUnit.TColMd ColMd = (MvModelUnit.TColMd) NewGridMd.FindModel("description-edit", false);
							if ((ControlModel != null) && (ColMd != null) && Elrevia.Delphi.Units.System.WStrCmp(ControlModel.ValueAsString(), "") != 0) 
							{
								MvModelUnit.TStrMd StrMd = (MvModelUnit.TStrMd) ColMd[0];
								StrMd.Value = StrMd.Value + "" + ControlModel.ValueAsString();
							}
						}
					}
				}
			}
			
		}
		
		/// <summary>
		/// Inserts accountclaimconnection-str at column position 3 in the inherentrisk-grid of
		/// every company description form in the tree, handling children before their parents. No
		/// check is made for an existing column, so each call inserts one more.
		/// </summary>
		protected internal void AddAccountClaimInInherentRiskList_2_03()
		{
			unsafe 
			{
				TAuditStorageUnit AuditStorage;
				AuditStorage = (TAuditStorageUnit) AppStorageUnit;
				AddAccountClaimColumnInTree(AuditStorage.GetTreeModel(false));
			}
		}
		
		/// <summary>
		/// Instance wrapper that runs the static RemoveDuplicatedAccountClaims on AppStorageUnit.
		/// </summary>
		protected internal void RemoveDuplicatedAccountClaims()
		{
			TAuditConversion.RemoveDuplicatedAccountClaims(ConversionHost.Instance, AppStorageUnit);
		}
		
		/// <summary>
		/// Sets Signable on the tree item with the given GUID, searching GetTreeModel(true); a
		/// missing item is ignored.
		/// </summary>
		protected internal void ChangeSignable(string Guid, bool SignableOnOff)
		{
			unsafe 
			{
				MvNavigationTreeUnit.TItemMd ItemMd;
				TAuditStorageUnit AuditStorage;
				AuditStorage = (TAuditStorageUnit) this.AppStorageUnit;
				ItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(Guid, AuditStorage.GetTreeModel(true));
				if (ItemMd != null) 
				{
					ItemMd.Signable = SignableOnOff;
				}
			}
		}
		
		/// <summary>
		/// Adds a LockSignedNodes flag set to true to the assignment entry model under
		/// /root/years[1], when that model exists.
		/// </summary>
		protected internal void InsertUserControlHandlerModel()
		{
			unsafe 
			{
				MvAssignmentEntryUnit.TMvAssignmentEntryModel AssignmentEntryModel;
				AssignmentEntryModel = MvAssignmentEntryUnit.TMvAssignmentEntryModel.GetAssignmentEntryModel((TAuditStorageUnit) this.AppStorageUnit, "/root/years[1]/");
				if (AssignmentEntryModel != null) 
					AssignmentEntryModel.AddModel(new MvModelUnit.TBoolMd("LockSignedNodes", true, true), true);
			}
		}
		
		/// <summary>
		/// Appends a password text column after the last existing column of the assignment staff
		/// grid; a missing model or grid leaves the file unchanged.
		/// </summary>
		protected internal void AddPasswordColumnInAssignmentGrid()
		{
			unsafe 
			{
				MvAssignmentEntryUnit.TMvAssignmentEntryModel AssignmentEntryModel;
				MvModelUnit.TGridMd GridModel;
				AssignmentEntryModel = MvAssignmentEntryUnit.TMvAssignmentEntryModel.GetAssignmentEntryModel(AppStorageUnit, "/root/years[1]/");
				if (AssignmentEntryModel != null) 
				{
					GridModel = (MvModelUnit.TGridMd) AssignmentEntryModel.GetModelWithAddress("assignmentstaff-model-endless");
					if (GridModel != null) 
					{
						GridModel.InsertColInExistingGrid(GridModel.ModelCount(), "password", new MvModelUnit.TStrMd("password", ""));
					}
				}
			}
			
		}
		
		/// <summary>
		/// Makes each post's account claims match the items of its post type one to one. Surplus
		/// claims are deleted from the end, each remaining claim gets the Id of the item at its
		/// position as PostTypeItemRef, and missing claims are added with blank inherent and
		/// control risk. Example: a post type with 3 items and a post with 5 claims loses claims 4
		/// and 3 and then has refs 0..2 set; a post with 1 claim gets its ref set and two new
		/// claims.
		/// </summary>
		[TMethodAttribute(4)]
		protected internal static void RemoveDuplicatedAccountClaims(ConversionHost Self, TBaseAppStorageUnit AppStorageUnit)
		{
			unsafe 
			{
				TAuditStorageUnit AuditStorage;
				MvModelUnit.ModelNode PostListModelHandle;
				MvModelUnit.ModelNode PostModelHandle;
				MvAuditStepModelsUnit.TPostMd PostMd;
				MvModelUnit.ModelNode PostTypeModelHandle;
				int anIdx;
				int anIdxLow;
				int anIdxHigh;
				int anIdy;
				int anIdyLow;
				int anIdyHigh;
				AuditStorage = (TAuditStorageUnit) AppStorageUnit;
				PostListModelHandle = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(AuditStorage, 1);
				if (PostListModelHandle != null) 
				{
					for (anIdx = 0, anIdxLow = 0, anIdxHigh = PostListModelHandle.ModelCount() - 1; anIdx <= anIdxHigh; anIdx++) 
					{
						PostModelHandle = PostListModelHandle.GetModel(anIdx);
						PostMd = PostModelHandle as MvAuditStepModelsUnit.TPostMd;
						if (PostMd != null) 
						{
							PostTypeModelHandle = MvAuditStepModelsUnit.TAuditStepHandler.FindPostTypeModelFromRef(AppStorageUnit, PostMd.PostTypeRef, 1);
							// Trims claims from the end until the count equals the post type's
							// item count.
							while (PostMd.AccountClaimList.Count > PostTypeModelHandle.ModelCount())
								PostMd.AccountClaimList.Delete(PostMd.AccountClaimList.Count - 1);
							for (anIdy = 0, anIdyLow = 0, anIdyHigh = PostTypeModelHandle.ModelCount() - 1; anIdy <= anIdyHigh; anIdy++) 
							{
								if (PostMd.AccountClaimList.Count > anIdy) 
								{
									PostMd.AccountClaimList[anIdy].PostTypeItemRef = PostTypeModelHandle.GetModel(anIdy).Id;
								}
								else 
								{
									PostMd.AccountClaimList.Add(new MvAuditStepModelsUnit.TAccountClaim(PostMd, PostTypeModelHandle.GetModel(anIdy).Id, false, MvAuditStepModelsUnit.TInherentRisk.irBlank, MvAuditStepModelsUnit.TControlRisk.crBlank, ""));
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// FInitCalled starts false, so ExecuteCnv and DoneCnv make no comparison until InitCnv has
		/// run.
		/// </summary>
		public TAuditConversion() : base()
		{
            this.FInitCalled = false;
		}
		
		/// <summary>
		/// Sets Disposed_ on the first call; later calls find the flag already set.
		/// </summary>
		public virtual void Dispose()
		{
			if (! (this.Disposed_)) 
			{
				this.Disposed_ = true;
			}
		    
		}
		
		/// <summary>
		/// Arms the version check for DoneCnv. It stores the storage and the file version,
		/// truncated through TruncRelease to match the application version that ExecuteCnv treats
		/// the same way.
		/// </summary>
		public void InitCnv(TBuildVersion FileVersion, TBaseAppStorageUnit AppStorageUnit)
		{
			this.FFileVersion = FileVersion;
			FFileVersion.TruncRelease();
			FAppStorageUnit = AppStorageUnit;
			FInitCalled = true;
		}
		
		/// <summary>
		/// Runs the version comparison, then, only if InitCnv had been called, drops the storage
		/// and sets the file version to -1 in all four parts. A second call without a new InitCnv
		/// does nothing.
		/// </summary>
		public void DoneCnv()
		{
			this.ExecuteCnv();
			if (this.FInitCalled) 
			{
				FAppStorageUnit = null;
				FFileVersion.Init(-1, -1, -1, -1);
				this.FInitCalled = false;
			}
		}
		
		/// <summary>
		/// Clears the state like DoneCnv but without running the version hooks; the file version is
		/// reset by parsing an empty string rather than through Init.
		/// </summary>
		public void ResetCnv()
		{
			this.FInitCalled = false;
			FFileVersion.ParseVersion("");
			FAppStorageUnit = null;
		}
		
		/// <summary>
		/// Entry point of the year roll-over. It sets FAppStorageUnit so helpers reading
		/// AppStorageUnit see this storage, and leaves it set after returning; FInitCalled is not
		/// changed. After ConvertAppYear, the last financial year's closing balances are set to
		/// zero, and then old years are trimmed from the accounts database.
		/// </summary>
		public virtual void ConvertFinancialYear(TBaseAppStorageUnit AppStorageUnit, [TDate] TDateTime NewStartDate, [TDate] TDateTime NewEndDate)
		{
			unsafe 
			{
				TAuditStorageUnit AuditStorage;
				FAppStorageUnit = AppStorageUnit;
				FFileVersion.Init(-1, -1, -1, -1);
				AuditStorage = (TAuditStorageUnit) AppStorageUnit;
				this.ConvertAppYear(AuditStorage, NewStartDate, NewEndDate);
				AMUtilitiesUnit.TAMUtilities.SetLastFinancialYearClosingBalancesToZero(AuditStorage.AccountsManager);
				this.RemoveTooOldYearsInAccountsDB(AuditStorage);
			}
		}
		
		/// <summary>
		/// Builds a new options object loaded from the stored template options metadata string.
		/// </summary>
		public RemFileOptionsUnit.TRemFileOptions ReadRemFileOptions(TBaseAppStorageUnit AppStorageUnit)
		{
			RemFileOptionsUnit.TRemFileOptions Result;
			unsafe 
			{
				TAuditStorageUnit AuditStorage;
				Result = new RemFileOptionsUnit.TRemFileOptions();
				AuditStorage = (TAuditStorageUnit) AppStorageUnit;
				Result.LoadFromString(AuditStorage.GetMetadataVariable(BaseAppStorageUnit.TReMetaData.mdRemTemplateOptions).Value);
			}
			return Result;
		}
		
		/// <summary>
		/// Blanks the stored template options, so a later ReadRemFileOptions loads from an empty
		/// string.
		/// </summary>
		public void RemoveRemFileOptions(TBaseAppStorageUnit AppStorageUnit)
		{
			TAuditStorageUnit AuditStorage;
			AuditStorage = (TAuditStorageUnit) AppStorageUnit;
			AuditStorage.SetMetadataValue(BaseAppStorageUnit.TReMetaData.mdRemTemplateOptions, "");
		}
		
		/// <summary>
		/// Strips user data from the file according to the options stored in its metadata. The
		/// options are read before RemoveRemFileOptions blanks them, and the loaded object is
		/// passed to every step that depends on an option. The finally block resets FAppStorageUnit
		/// to null whether the steps succeed or throw.
		/// </summary>
		public virtual void ClearUserDataInRemFile(TBaseAppStorageUnit AppStorageUnit)
		{
            RemFileOptionsUnit.TRemFileOptions Options = null;
			unsafe 
			{
				MvModelUnit.TModelManager ModelManager;
				TAuditStorageUnit AuditStorage;
				FAppStorageUnit = AppStorageUnit;
				AuditStorage = (TAuditStorageUnit) AppStorageUnit;
				ModelManager = AuditStorage.ModelManager;
				try 
				{
					Options = this.ReadRemFileOptions(AuditStorage);
					this.RemoveRemFileOptions(AuditStorage);
					AuditAppUnit.Units.AuditAppUnit.AuditApp.DisconnectBureauFile();
					this.DeletaAllFinancialYears(AppStorageUnit);
					ModelManager.DeleteModel("/root/years[1]/fundamentaldata/fundamental data");
					ModelManager.DeleteModel("/root/years[1]/fundamentaldata/AssignmentEntry");
					this.RemoveAllAccountsManagerData(AppStorageUnit);
					ModelManager.DeleteModel("/root/years[1]/" + MvCompanyDescriptionUnit.TMvKeyRatioModel.KeyRatioKind.Instance.GroupString() + "/" + MvCompanyDescriptionUnit.TMvKeyRatioModel.KeyRatioKind.Instance.HardCodedFormId());
					ModelManager.DeleteModel("/root/years[1]/" + MvKeyRatioSummaryReviewUnit.TMvKeyRatioSummaryReviewModel.KeyRatioSummaryKind.Instance.GroupString() + "/" + MvKeyRatioSummaryReviewUnit.TMvKeyRatioSummaryReviewModel.KeyRatioSummaryKind.Instance.HardCodedFormId());
					AuditStorage.AuditManager.ClearImportHistory();
					ModelManager.DeleteModel("/root/years[1]/" + MvAnalysisHeadUnit.TMvAnalysisHeadModel.AnalysisHeadKind.AnalysisHeadItem.GroupString() + "/" + MvAnalysisHeadUnit.TMvAnalysisHeadModel.AnalysisHeadKind.AnalysisHeadItem.HardCodedFormId());
					// Signatures and dates are cleared only when ClearSigning is set.
					if (Options.ClearSigning) SignatureFrameUnit.TSignatureFrame.ClearSignAndDateOnAllForms(AppStorageUnit);
					ModelManager.DeleteModel("/root/years[1]/company-description/graph1");
					ModelManager.DeleteModel("/root/years[1]/company-description/graph2");
					ModelManager.DeleteModel("/root/years[1]/company-description/graph3");
					ModelManager.DeleteModel("/root/years[1]/company-description/graph4");
					ModelManager.DeleteModel("/root/years[1]/" + MvCompanyDescriptionUnit.TMvMaterialityNumberModel.MaterialityNumberModelFactory.Instance.GroupString() + "/" + MvCompanyDescriptionUnit.TMvMaterialityNumberModel.MaterialityNumberModelFactory.Instance.HardCodedFormId());
					this.RemoveAllYears_ButNotCurrentYearsPageData(AppStorageUnit);
					this.RemoveAllAttachedFiles(AppStorageUnit, Options);
					this.RemoveNotConnectedWpFiles(AppStorageUnit, Options);
					this.RemoveDoNotCompileOnConnectedWpFiles(AppStorageUnit, Options);
					// Passes true, so account claims keep their evaluation and each post's
					// EvaluationText stays.
					this.ClearRisksOnPlan_5(AppStorageUnit, true);
					MvErrorOnPostUnit.TErrorOnPost.ClearAllErrorNotationModels(AppStorageUnit);
					ModelManager.DeleteModel("/root/years[1]/" + MvErrorNotationSummaryDocumentUnit.TMvErrorNotationSummaryModel.ErrorNotationSummaryKind.Instance.GroupString() + "/" + MvErrorNotationSummaryDocumentUnit.TMvErrorNotationSummaryModel.ErrorNotationSummaryKind.Instance.HardCodedFormId());
					this.ClearNotesStatusAndDateOnWorkpapers(AppStorageUnit, Options);
					this.RemoveAccountsReferences(AppStorageUnit);
					this.RemoveAllPM(AppStorageUnit, Options);
					this.ClearCheckLists(AppStorageUnit, Options);
					// Options travels as the object parameter of the callback and is cast back in
					// ClearInherentRiskAndControlRiskOnForm.
					AuditFormHelperUnit.TAuditFormHelper.CallbackOnAllFormsWithParam(AppStorageUnit, new AuditFormHelperUnit.TFormParamCallback(this.ClearInherentRiskAndControlRiskOnForm), Options);
				}
				finally 
				{
					FAppStorageUnit = null;
				}
			}
		}
		
		/// <summary>
		/// Called for each form with the options as Param; a null form is skipped. Inherent risk
		/// removal runs when either inherent-risk option is set: its first argument is
		/// ClearInherentRisk_IfSR, and its second is true only when both options are set. Example:
		/// only IfNotSR set passes (false, false), only IfSR set passes (true, false), and both set
		/// pass (true, true). Control risk is removed separately when ClearControlRisk is set.
		/// </summary>
		public void ClearInherentRiskAndControlRiskOnForm(AuditFormMdUnit.TAuditFormMd Form, object Param)
		{
			unsafe 
			{
				if (Form != null) 
				{
					RemFileOptionsUnit.TRemFileOptions Options;
					Options = (RemFileOptionsUnit.TRemFileOptions) Param;
					if (Options.ClearInherentRisk_IfNotSR || Options.ClearInherentRisk_IfSR) 
					{
						RiskFrameUnit.TRisk_Frame.RemoveInherentRiskWhen(Form, Options.ClearInherentRisk_IfSR, Options.ClearInherentRisk_IfNotSR && Options.ClearInherentRisk_IfSR);
					}
					if (Options.ClearControlRisk) RiskFrameUnit.TRisk_Frame.RemoveControlRisk(Form);
				}
			}
		}
		
		/// <summary>
		/// When ClearAttachments is set, passes every external document, from the last down, to
		/// DeleteAttachedPhysicalFile, then clears attached links on every item of the tree through
		/// DeleteAttachedLinks.
		/// </summary>
		public void RemoveAllAttachedFiles(TBaseAppStorageUnit AppStorageUnit, RemFileOptionsUnit.TRemFileOptions Options)
		{
			unsafe 
			{
				if (Options.ClearAttachments) 
				{
					int anIdx;
					TAuditStorageUnit AuditStorage;
					ExternalDocumentUnit.TExternalDocument ExternalDocument;
					AuditStorage = (TAuditStorageUnit) AppStorageUnit;
					int nCount = AuditStorage.ExternalDocumentManager.Count;
					if (nCount > 0) 
					{
						for (anIdx = nCount - 1; anIdx >= 0; anIdx--) 
						{
							ExternalDocument = AuditStorage.ExternalDocumentManager.Documents[anIdx];
							TMvUtil.DeleteAttachedPhysicalFile(ExternalDocument, AppStorageUnit);
						}
					}
					AuditTreeHelperUnit.TAuditTreeHelper.CallbackOnSubtree(AuditStorage.GetTreeModel(false), new AuditTreeHelperUnit.TTreeItemCallback(this.DeleteAttachedLinks));
				}
			}
		}
		
		public void DeleteAttachedLinks(MvNavigationTreeUnit.TItemMd ItemMd)
		{
			TMvUtil.DeleteAttachedLinks(ItemMd);
		}
		
		/// <summary>
		/// When ClearNotConnectedWpFiles is set, deletes every word processor model not connected
		/// to a template, walking from the end.
		/// </summary>
		public void RemoveNotConnectedWpFiles(TBaseAppStorageUnit AppStorageUnit, RemFileOptionsUnit.TRemFileOptions Options)
		{
			unsafe 
			{
				if (Options.ClearNotConnectedWpFiles) 
				{
					int anIdx;
					WordProcessorModelUnit.TWordProcessorModel WpModel;
					TAuditStorageUnit AuditStorage;
					AuditStorage = (TAuditStorageUnit) AppStorageUnit;
					for (anIdx = AuditStorage.WpModelManager.ModelsCount - 1; anIdx >= 0; anIdx--) 
					{
						WpModel = AuditStorage.WpModelManager[anIdx];
						if (! TAuditWpRoutines.IsWpConnectedToTemplate(WpModel)) 
						{
							AuditStorage.WpModelManager.DeleteModel(WpModel.Identifier);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Turns DoNotCompile off on every word processor model connected to a template; no option
		/// is checked here.
		/// </summary>
		public void RemoveDoNotCompileOnConnectedWpFiles(TBaseAppStorageUnit AppStorageUnit, RemFileOptionsUnit.TRemFileOptions Options)
		{
			unsafe 
			{
				int Idx;
				TAuditStorageUnit AuditStorage;
				WordProcessorModelUnit.TWordProcessorModel WordProcessModel;
				AuditStorage = (TAuditStorageUnit) AppStorageUnit;
				for (Idx = 0; Idx <= AuditStorage.WpModelManager.ModelsCount - 1; Idx++) 
				{
					WordProcessModel = AuditStorage.WpModelManager[Idx];
					if (TAuditWpRoutines.IsWpConnectedToTemplate(WordProcessModel)) 
					{
						WordProcessModel.DoNotCompile = false;
					}
				}
			}
		}
		
		/// <summary>
		/// Resets the accounts database. Observers are stopped while the database is closed and the
		/// manager is re-initialised, and started again afterwards; the form-of-import setting is
		/// then blanked.
		/// </summary>
		public void RemoveAllAccountsManagerData(TBaseAppStorageUnit AppStorageUnit)
		{
			unsafe 
			{
				AccountsManagerUnit.TAccountsManager AccountsManager;
				TAuditStorageUnit AuditStorage;
				AuditStorage = (TAuditStorageUnit) AppStorageUnit;
				AccountsManager = (AccountsManagerUnit.TAccountsManager) AuditStorage.StorageUnit.InsertModelManager(AccountsManagerUnit.TAccountsManager.AccountsManagerClass.Instance);
				AccountsManager.StopObservers();
				AccountsManager.CloseDB();
				AuditStorage.InitAccountsManager(AccountsManager, true);
				AccountsManager.StartObservers();
				CompDataUnit.TCompData.SetAccImport_FormOfImport(AuditStorage, "");
			}
		}
		
		/// <summary>
		/// Deletes every child of /root/years except the one at index 0, from the last down, then
		/// resets the financial year with empty dates. Example: four children lose indexes 3, 2 and
		/// 1.
		/// </summary>
		public void RemoveAllYears_ButNotCurrentYearsPageData(TBaseAppStorageUnit AppStorageUnit)
		{
			unsafe 
			{
				int anIdx;
				AuditStorageUnit.TAuditStorageUnit StorageUnit;
				MvModelUnit.ModelNode YearsParent;
				MvModelUnit.TModelManager ModelManager;
				StorageUnit = (AuditStorageUnit.TAuditStorageUnit) AppStorageUnit;
				ModelManager = StorageUnit.ModelManager;
				YearsParent = ModelManager.GetModelWithAddress("/root/years");
				for (anIdx = YearsParent.ModelCount() - 1; anIdx >= 1; anIdx--) 
				{
					YearsParent.DeleteModel(anIdx, true);
				}
				CompDataUnit.TCompData.SetFinancialYear(AppStorageUnit, "", "", 1);
			}
		}
		
		public void RemoveAccountsReferences(TBaseAppStorageUnit AppStorageUnit)
		{
			unsafe 
			{
				MvAccountReferenceModelUnit.TMvAccountReferenceModel ReferenceModel;
				TAuditStorageUnit AuditStorage;
				AuditStorage = (TAuditStorageUnit) AppStorageUnit;
				ReferenceModel = MvAccountReferenceModelUnit.TMvAccountReferenceModel.GetReferenceModel(MvAccountReferenceModelUnit.TMvAccountReferenceModel.MvAccountReferenceModelFactory.Default, AppStorageUnit);
				if (ReferenceModel != null) 
				{
					ReferenceModel.List.Clear();
				}
			}
		}
		
		/// <summary>
		/// Clears audit trail data on posts, depending on the options. ClearStatusOnWorkPapers
		/// blanks each account claim's date, signature and reference, and each when entry's status,
		/// status date and status sign. ClearNotesOnAuditSteps blanks the note and, when the status
		/// was not already cleared, removes only the wsConflict and wsComplete bits. The when
		/// entry's Referens is blanked in every case, whatever the options.
		/// </summary>
		public void ClearNotesStatusAndDateOnWorkpapers(TBaseAppStorageUnit AppStorageUnit, RemFileOptionsUnit.TRemFileOptions Options)
		{
			unsafe 
			{
				MvModelUnit.ModelNode PostListModelHandle;
				MvModelUnit.ModelNode PostModelHandle;
				MvAuditStepModelsUnit.TPostMd PostMd;
				MvModelUnit.ModelNode StepListModelHandle;
				int anIdx;
				int anIdxLow;
				int anIdxHigh;
				int anIdy;
				int anIdyLow;
				int anIdyHigh;
				int anIdz;
				int anIdzLow;
				int anIdzHigh;
				MvAuditStepModelsUnit.TStepMd StepMd;
				MvAuditStepModelsUnit.TWhen When;
				MvAuditStepModelsUnit.TAccountClaim AccountClaim;
				PostListModelHandle = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(AppStorageUnit, 1);
				if (PostListModelHandle != null) 
				{
					for (anIdx = 0, anIdxLow = 0, anIdxHigh = PostListModelHandle.ModelCount() - 1; anIdx <= anIdxHigh; anIdx++) 
					{
						PostModelHandle = PostListModelHandle.GetModel(anIdx);
						PostMd = PostModelHandle as MvAuditStepModelsUnit.TPostMd;
						if (PostMd != null) 
						{
							if (Options.ClearStatusOnWorkPapers) 
							{
								for (anIdy = 0, anIdyLow = 0, anIdyHigh = PostMd.AccountClaimList.Count - 1; anIdy <= anIdyHigh; anIdy++) 
								{
									AccountClaim = PostMd.AccountClaimList[anIdy];
									AccountClaim.Date = (TDateTime) 0;
									AccountClaim.Signature = "";
									AccountClaim.Reference = "";
								}
							}
							StepListModelHandle = PostMd.FindStepListMd();
							for (anIdy = 0, anIdyLow = 0, anIdyHigh = StepListModelHandle.ModelCount() - 1; anIdy <= anIdyHigh; anIdy++) 
							{
								StepMd = StepListModelHandle.GetModel(anIdy) as MvAuditStepModelsUnit.TStepMd;
								if (StepMd != null) 
								{
									for (anIdz = 0, anIdzLow = 0, anIdzHigh = StepMd.WhenListCount() - 1; anIdz <= anIdzHigh; anIdz++) 
									{
										When = StepMd[anIdz];
										if (Options.ClearStatusOnWorkPapers) 
										{
											When.Status = default(ReTypes.TWhenStatusSet);
											When.StatusDate = (TDateTime) 0;
											When.StatusSign = "";
										}
										if (Options.ClearNotesOnAuditSteps) 
										{
											When.Note = "";
											if (! Options.ClearStatusOnWorkPapers) 
											{
												// Masks out two bits and keeps the rest: a status of
												// {wsConflict, wsComplete, X} becomes {X}.
												When.Status = (ReTypes.TWhenStatusSet) ((int) When.Status & ~((1 << (int) ReTypes.TWhenStatus.wsConflict) | (1 << (int) ReTypes.TWhenStatus.wsComplete)));
											}
										}
										When.Referens = "";
									}
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Runs RemovePmOnForm on every form only when ClearToPm is set.
		/// </summary>
		public void RemoveAllPM(TBaseAppStorageUnit AppStorageUnit, RemFileOptionsUnit.TRemFileOptions Options)
		{
			if (Options.ClearToPm) AuditFormHelperUnit.TAuditFormHelper.CallbackOnAllForms(AppStorageUnit, new AuditFormHelperUnit.TFormCallback(this.RemovePmOnForm));
		}
		
		/// <summary>
		/// On checklist forms, unticks add-to-pm in every checklist row. On any form, each direct
		/// child boolean whose Id starts with add-to-pm, add-to-letter or add-to-modified is set to
		/// false; nested models are not visited.
		/// </summary>
		public void RemovePmOnForm(AuditFormMdUnit.TAuditFormMd Form)
		{
			unsafe 
			{
				int anIdx;
				int anIdxLow;
				int anIdxHigh;
				MvModelUnit.ModelNode Md;
				if (Form != null) 
				{
					if (Form is GenericCheckListDocumentUnit.TGenericCheckListModel) 
					{
						int anIdy;
						int anIdyLow;
						int anIdyHigh;
						MvModelUnit.TGridMd GridModel;
						MvModelUnit.TColMd ColMd;
						GridModel = (MvModelUnit.TGridMd) Form.FindModel("checklist", false);
						ColMd = (MvModelUnit.TColMd) GridModel.FindModel("add-to-pm", false);
						for (anIdy = 0, anIdyLow = 0, anIdyHigh = GridModel.RowCount() - 1; anIdy <= anIdyHigh; anIdy++) 
						{
							((MvModelUnit.TBoolMd) ColMd.GetModel(anIdy)).Value = false;
						}
					}
					for (anIdx = 0, anIdxLow = 0, anIdxHigh = Form.ModelCount() - 1; anIdx <= anIdxHigh; anIdx++) 
					{
						Md = Form.GetModel(anIdx);
						if (Md is MvModelUnit.TBoolMd) 
						{
							if (Elrevia.Vcl.Units.StrUtils.AnsiStartsStr("add-to-pm", Md.Id) || Elrevia.Vcl.Units.StrUtils.AnsiStartsStr("add-to-letter", Md.Id) || Elrevia.Vcl.Units.StrUtils.AnsiStartsStr("add-to-modified", Md.Id)) 
							{
								((MvModelUnit.TBoolMd) Md).Value = false;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Runs RemoveAnswersInCheckList on every form only when ClearCheckList is set.
		/// </summary>
		public void ClearCheckLists(TBaseAppStorageUnit AppStorageUnit, RemFileOptionsUnit.TRemFileOptions Options)
		{
			unsafe 
			{
				if (Options.ClearCheckList) AuditFormHelperUnit.TAuditFormHelper.CallbackOnAllForms(AppStorageUnit, new AuditFormHelperUnit.TFormCallback(this.RemoveAnswersInCheckList));
			}
		}
		
		/// <summary>
		/// For generic checklist forms only, blanks the note and answer and unticks add-to-pm in
		/// each row of the checklist grid. It uses all three columns directly, where
		/// ClearChecklistAnswers treats each as optional.
		/// </summary>
		public void RemoveAnswersInCheckList(AuditFormMdUnit.TAuditFormMd Form)
		{
			unsafe 
			{
				if (Form is GenericCheckListDocumentUnit.TGenericCheckListModel) 
				{
					int anIdx;
					int anIdxLow;
					int anIdxHigh;
					MvModelUnit.TGridMd GridModel;
					MvModelUnit.TColMd ColMdNote;
					MvModelUnit.TColMd ColMdAnswer;
					MvModelUnit.TColMd ColMdAddToPm;
					GridModel = (MvModelUnit.TGridMd) Form.FindModel("checklist", false);
					ColMdNote = (MvModelUnit.TColMd) GridModel.FindModel("col-note", false);
					ColMdAnswer = (MvModelUnit.TColMd) GridModel.FindModel("answer", false);
					ColMdAddToPm = (MvModelUnit.TColMd) GridModel.FindModel("add-to-pm", false);
					for (anIdx = 0, anIdxLow = 0, anIdxHigh = GridModel.RowCount() - 1; anIdx <= anIdxHigh; anIdx++) 
					{
						((MvModelUnit.TStrMd) ColMdNote.GetModel(anIdx)).Value = "";
						((MvModelUnit.TStrMd) ColMdAnswer.GetModel(anIdx)).Value = "";
						((MvModelUnit.TBoolMd) ColMdAddToPm.GetModel(anIdx)).Value = false;
					}
				}
			}
		}
		
		/// <summary>
		/// Deletes the last financial year once for each year counted at the start; each pass
		/// deletes only while ModelsCount is non-zero.
		/// </summary>
		public void DeletaAllFinancialYears(TBaseAppStorageUnit AppStorageUnit)
		{
			unsafe 
			{
				int anIdx;
				TAuditStorageUnit AuditStorage;
				AuditStorage = (TAuditStorageUnit) AppStorageUnit;
				int nCount = AuditStorage.FinancialYears.Count;
				for (anIdx = nCount - 1; anIdx >= 0; anIdx--) 
				{
					if (AuditStorage.FinancialYears.ModelsCount != 0) 
						AuditStorage.FinancialYears.DeleteLastFinancialYear();
				}
			}
		}
		
		/// <summary>
		/// The default reports -1 in all four parts; subclasses can override it.
		/// </summary>
		public virtual VersionUnit.TBuildVersion GetOldestConvertedVersion()
		{
			VersionUnit.TBuildVersion Result = default(VersionUnit.TBuildVersion);
			unsafe 
			{
				Result.Init(-1, -1, -1, -1);
			}
			return Result;
		}
		
		/// <summary>
		/// Overridable last step of ConvertWpModelsFromWin32IntoNET; empty here.
		/// </summary>
		public virtual void RemoveBookmarks(TBaseAppStorageUnit AppStorageUnit)
		{
		}
        
		/// <summary>
		/// Read-only view of FAppStorageUnit. Helpers that take no storage parameter use it, so
		/// InitCnv, ConvertFinancialYear or ClearUserDataInRemFile must have set it before they
		/// run.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
        public TBaseAppStorageUnit AppStorageUnit
        {
            get { return FAppStorageUnit; }
        }
	}
}
