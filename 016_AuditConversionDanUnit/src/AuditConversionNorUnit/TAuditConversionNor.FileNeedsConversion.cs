/*
 * Upgrades an audit file saved by an older build of the Norwegian audit application by running, in
 * a fixed ascending order, every conversion step whose threshold version is newer than the file's
 * version. Each step is logged through TLog: START, END, and a critical entry if a step throws.
 * The private static helpers below do the tree and model edits that those steps rely on. They add
 * or re-create boolean models on a form, OR documentation-amount flags into navigation items and
 * decide per documentation mode whether a node is visible. They also attach audit steps under a
 * post, propagate error status up the examining stage, reset workpaper form types, and replace a
 * form model whose class has changed. Most helpers take the conversion instance as an explicit
 * Self, or a holder struct by ref, and reach the storage unit through it.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Forms;
using Elrevia.Delphi.Math;
using Elrevia.Delphi.Windows;
using Elrevia.Vcl;
using Elrevia.Vcl.Sysutils;

using AccountsManager_sveUnit;
using AccountsManagerUnit;
using AccountsManagerXlsUnit;
using AnalysisPageUnit;
using AppPrintUnit;
using AptaQueryManagerUnit;
using ArchiveManagerUnit;
using AssetOrDebtRowAttributeUnit;
using AuditAppResUnit;

using AuditBasicUnit;

using AuditCheckListUnit;
using AuditCompanyRegistryTypesUnit;
using AuditConvertUnit;
using AuditConvertClosingUnit;
using AuditConversionUnit;
using AuditDelphiUnit;
using AuditDocumentTemplateAttributeUnit;
using AuditEffektkontrolUnit;
using AuditEIndexUnit;
using AuditErsattaRevisionsberattelseUnit;
using AuditFastighetslistaUnit;
using AuditFinancialYearOrderUnit;
using AuditHgrVerextpostDataUnit;
using AuditIcrUnit;
using AuditIntegrityUnit;
using AuditKarnaUnit;
using AuditKort_sveUnit;
using AuditKravDataUnit;
using AuditListDataUnit;
using AuditMaskinlistaUnit;
using AuditOmsattningUnit;
using AuditOpenDocumentFileUnit;
using AuditOvrigaUppgifterUnit;
using AuditRevisionEnligheterUnit;
using AuditReviPMUnit;
using AuditRoleUnit;
using AuditStorageUnit;
using AuditTaxVerifikationUnit;
using AuditVerifikationUnit;
using AuditWpFormattingUnit;
using AuditWpRoutinesUnit;
using AuditWpTemplateAccessUnit;
using AuditWpTemplateAttributeUnit;
using AuditWpTemplateBoxUnit;
using AuditWpTemplateDocumentUnit;
using AuditWpTemplateFunctionsUnit;

using BaseAppStorageUnit;
using BasSyst_sveUnit;
using BokslutExtraUnit;
using CalcAmountUnit;
using ColorDefinitionUnit;
using CountrySpecificBaseUnit;
using DataModelBaseUnit;
using DocumentGeneratorModelUnit;
using DocumentGeneratorRichViewUnit;
using EbenhetsGranskningNei_Nor;
using ExtendBrNummerUnit;
using ExternalDocumentDownloadUnit;
using ExternalDocumentModelUnit;
using FormSelectMdUnit;
using FmxTCheckListBoxUnit;
using FnCtrlExtendedValues_sveUnit;
using GetStandardBetvaViewDataUnit;

using GetTransactionAnalysisTreeRamUnit;

using JobUnit;
using KonsolideraRevisionUnit;
using LagerForteckningUnit;
using LagerKontoUnit;
using LinkedContactStorageUnit;
using LogAmountRoundUnit;
using LogNetUnit;
using LogRecordUnit;

using MaskinForteckningUnit;

using CYVEVIADialogsUnit;

using CYVEVIAKeyValueListUnit;
using CYVEVIALocalizationUnit;
using CYVEVIAModelManagerUnit;
using CYVEVIARoutinesUnit;
using CYVEVIASkvUnit;
using CYVEVIAUtilsNetUnit;

using MvAuditStepModelsUnit;
using MvControls2010_1UnderR3_NOR_GUI;
using MvControls2010_1UnderR3_SVE_LA1_U;
using MvControlsUnit;
using MvCtrl_AuditUnit;
using MvCtrl_DataUnit;
using MvCtrl_Data_DataModelUnit;
using MvCtrl_Data_Owner_ModelUnit;
using MvCtrl_VerUnit;
using MvDocumentationGuideUnit;
using MvGuiControlUnit;
using MvModelUnit;
using MvModelUnit4;
using MvModeViewReason_sveUnit;
using MvMxControlsUnit;
using MvNavigationTreeUnit;
using MvRoutineDescriptionUnit;

using NavigationViewTypesUnit;

using NonUsedAutoGenFormula;

using OrderedStringsUnit;
using PageBrunelsoderUnit;
using PageDataContainerUnit;
using PerAgentEntrepUnit;
using Props_sveUnit;
using ReCompareTemplateAttributesUnit;
using ReDocumentGenerator;
using ReSimpleTypesUnit;
using ReTypesUnit;
using ReVerifikationUnit;

using RichViewBasicUnit;
using SieAccountsManagerUnit;

using SimpleCheckoutUnit;
using SKVPublishUnit;
using SkvSynkUnit;
using StandardVersionUnit;
using StdInitUnit;
using StorageUnit;
using StructuredTextUnit;
using TemplateMgmtUnit;
using TransactionAnalysisUnit;
using TransaktionsAnalysUnit;
using TRPDTypes;
using UlfsBasUnit;
using UnAccountManager;
using UnApplicationRegistration;
using UnAuditVerversionValidation;
using UnChartResources;
using UnCheckboxItem;
using UnChecklistModels;
using UnChecklistModels_sve;
using UnConvert110;
using UnDataValidationModels;
using UnDataValidationModels_SVE;
using UnDocListUppdateraData;
using UnFilterModels;
using UnFilterModels_SVE_LA1;

using UnMailComponentHandlerEngine;
using UnMailHandlerModels;
using UnMailHandlerModels_SVE;
using UnMainFormRoutines;

using UnOpenJobfileNet;

using UnTReJobFileTypes;
using UnUlfsBasModels;
using UlfsFil;
using UlfsTaxDeclarationUnit;
using UnVariback;
using GraphDotNetUnit;
using VersionUnit;

namespace AuditConversionNorUnit
{
    public partial class TAuditConversionNor : TAuditConversion
    {
        /// <summary>
        /// Order matters: each block tests the original FileVersion, not a running version, so a
        /// file gets every later step in sequence. For example, a 2017.2 file fails every check up
        /// to LessThan("2017.1") and passes every check from LessThan("2017.3") on, so
        /// ConvertFrom20171To20173 through Cnv2020_4_TO_2020_7 all run, eleven steps. Adding a new
        /// step means appending another LessThan block at the end so it runs after all earlier
        /// ones.
        /// </summary>
        protected internal override void FileNeedsConversion(TBuildVersion FileVersion, TBuildVersion AppVersion)
        {
            // Every later step and both log lines use this typed view; if AppStorageUnit is not a
            // TAuditStorageUnit, the cast throws before anything is logged.
            TAuditStorageUnit this_AppStorageUnit = (TAuditStorageUnit)AppStorageUnit;
            TLog.Msg(TLog.LogFactory.Audit, "{243BCF93-CA10-4CB1-8089-D49E52348134}", TLogLevel.llNormal, TLogType.ltInfo, Elrevia.Vcl.Units.SysUtils.Format("TAuditConversionNor.FileNeedsConversion START [%S] [%S] [", new object[] { FileVersion.ToString(), AppVersion.ToString() }) + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.AuditBasicFactory.Full, this_AppStorageUnit) + "]");
            // Stays "Error" unless every step returns normally, so the END entry written in the
            // finally block reports "Error" whenever a step threw.
            string iResult = "Error";
            try
            {
                try
                {
                    // Called before any version check, so the history entry is written even for a
                    // file whose conversion later fails partway.
                    InsertConversionHistory(this_AppStorageUnit, FileVersion, AppVersion);
                    // The Win32 word-processing model conversion runs first, before
                    // OldFileConversion and the 2012 steps, for any file older than 2014.1.
                    if(FileVersion.LessThan("2014.1"))
                        ConvertWpModelsFromWin32IntoNET();
                    // A file older than 2011.5 also passes the 2012.1 check below, so it gets
                    // OldFileConversion and then From2011_6_TO_2012_1 in the same run.
                    if(FileVersion.LessThan("2011.5"))
                        OldFileConversion(FileVersion);
                    // The 2012.1 step runs after the older-file conversion and sets the
                    // FromConvert flag, which stays set for the rest of the run.
                    if(FileVersion.LessThan("2012.1"))
                    {
                        From2011_6_TO_2012_1(FileVersion);
                        AuditBasicUnit.Units.AuditBasicUnit.FromConvert = true;
                    }
                    // Equal, not LessThan: only a file saved exactly at 2012.1 runs this step. A
                    // 2011.x file is brought to 2012.1 by the block above, but FileVersion still
                    // holds its old value, so this test is false for it.
                    if(FileVersion.Equal("2012.1"))
                        Cnv2012_1_TO_2012_2();
                    if(FileVersion.LessThan("2012.3"))
                    {
                        String currenDocId = "";
                        TTemplateType MdType;
                        // The default template is loaded only when the model manager holds zero
                        // models and the country-specific lookup returns true; only the boolean
                        // result of the lookup decides, and the out values are not read
                        // afterwards.
                        if((((TMEPModelManager)this_AppStorageUnit.DgdModelManager).ModelsCount == 0) && this_AppStorageUnit.CountrySpecific.GetDefaultWpTemplateArchive(out currenDocId, out MdType))
                        {
                            AuditWpTemplateFunctionsUnit.TWpTemplateFunctions.Instance.LoadDefaultTemplate(this_AppStorageUnit);
                        }
                        // Runs for every file older than 2012.3, whether or not the default
                        // template was loaded just before.
                        ConvertFrom2012_1To2012_3();
                    }
                    if(FileVersion.LessThan("2012.4"))
                        UpgradeTo2012_4();
                    if(FileVersion.LessThan("2012.5"))
                    {
                        // UpgradeTo2012_5 runs before FIX2012_4, and both run only for files older
                        // than 2012.5.
                        UpgradeTo2012_5();
                        FIX2012_4();
                    }
                    if(FileVersion.LessThan("2013.1"))
                        Cnv2012_4_TO_2013_1();
                    if(FileVersion.LessThan("2013.2"))
                        Cnv2013_1_TO_2013_2();

                    // Uses the same 2014.1 threshold as the model conversion at the top of the try
                    // block, but runs only after the 2012 and 2013 steps have finished.
                    if(FileVersion.LessThan("2014.1"))
                        CnvWIN32_2013_1_TO_NET_2014_1();
                    if(FileVersion.LessThan("2014.2"))
                        CnvNET_2014_1_TO_NET_2014_2();
                    if(FileVersion.LessThan("2015.3"))
                        Cnv2015_1_TO_2015_3();
                    if(FileVersion.LessThan("2015.4"))
                        Cnv2015_3_TO_2015_4();
                    if(FileVersion.LessThan("2016.1"))
                        Cnv2015_4_TO_2016_1();
                    if(FileVersion.LessThan("2016.2"))
                        Cnv2016_1_TO_2016_2();
                    if(FileVersion.LessThan("2017.1"))
                        Cnv2016_3_TO_2017_1();
                    if(FileVersion.LessThan("2017.3"))
                        ConvertFrom20171To20173();
                    if(FileVersion.LessThan("2017.6"))
                        ConvertFrom20174To20176();
                    if(FileVersion.LessThan("2017.8"))
                        ConvertAuditNorTo2017_8();
                    if(FileVersion.LessThan("2018.1"))
                        ConvertAuditNorTo2018_1();
                    if(FileVersion.LessThan("2018.2"))
                        Cnv2018_1_TO_2018_2();
                    if(FileVersion.LessThan("2018.3"))
                        Cnv2018_2_TO_2018_3();
                    if(FileVersion.LessThan("2019.1"))
                        Cnv2018_3_TO_2019_1();
                    if(FileVersion.LessThan("2019.3"))
                        Cnv2019_1_TO_2019_3();
                    if(FileVersion.LessThan("2019.4"))
                        Cnv2019_3_TO_2019_4();
                    if(FileVersion.LessThan("2020.1"))
                        Cnv2019_4_TO_2020_1();
                    if(FileVersion.LessThan("2020.4"))
                        Cnv2020_1_TO_2020_4();
                    if(FileVersion.LessThan("2020.7"))
                        Cnv2020_4_TO_2020_7();
                }
                catch(System.Exception ex)
                {
                    // Records class name, message and stack trace at critical level before
                    // rethrowing.
                    System.Exception e = ex;
                    TLog.Msg(TLog.LogFactory.Audit, "{9D51023A-E6C5-43D2-AF1B-11324E814C84}", TLogLevel.llCritical, TLogType.ltError, Elrevia.Vcl.Units.SysUtils.Format("FileNeedsConversion Exception [Class=%S] \"%S\" \"%S\"", new object[] { TObjectHelper.ClassName(e), e.Message, e.StackTrace }));
                    // A bare throw rethrows the original exception with its stack trace, so the
                    // caller still sees the failure; the finally block then logs END with "Error".
                    throw;
                }
                // Reached only when the whole chain returns without an exception.
                iResult = "Ok";
            }
            finally
            {
                // Runs on both success and failure, so every START entry is matched by one END
                // entry.
                TLog.Msg(TLog.LogFactory.Audit, "{2ED5B212-0378-4D7C-8830-1413681CE010}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditConversionNor.FileNeedsConversion END [" + iResult + "] [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.AuditBasicFactory.Full, this_AppStorageUnit) + "]");
            }
        }

        /// <summary>
        /// For each template document GUID in Arr, finds the matching template and sets its
        /// template attribute's Category to NewCategori. A null or empty array gives lastIndex -1
        /// and no iterations; empty strings and GUIDs with no template are skipped.
        /// </summary>
        protected internal void MoveConnectedWpTo(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, String[] Arr, String NewCategori)
        {
            // Works on a copy, so the caller's array is not changed by this method.
            if(Arr != null) Arr = (String[])Arr.Clone();
            DocumentGeneratorModelUnit.TDocumentGeneratorModel DocumentGeneratorModel;
            TAuditStorageUnit this_AppStorageUnit = (TAuditStorageUnit)AppStorageUnit;
            String aGUIDstr = this_AppStorageUnit.CountrySpecific.GetCurrentAuditReportGuid();
            int lastIndex = (Arr != null ? Arr.Length : 0) - 1;
            for(int i0 = 0; i0 <= lastIndex; i0++)
            {
                // Each array entry replaces the current GUID, and only that entry is used for the
                // lookup.
                aGUIDstr = Arr[i0];
                if(!string.IsNullOrEmpty(aGUIDstr))
                {
                    DocumentGeneratorModel = AuditWpRoutinesUnit.TWpRoutines.GetTemplateFromTemplateDocIdGuid(AppStorageUnit, aGUIDstr);
                    if(DocumentGeneratorModel != null)
                    {
                        AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute AuditWpTemplateAttribute;
                        AuditWpTemplateAttribute = AuditWpRoutinesUnit.TWpRoutines.GetWpTemplateAttribute(DocumentGeneratorModel);
                        // Changes the category on the attribute object returned for the template;
                        // nothing else on the template is touched.
                        AuditWpTemplateAttribute.Category = NewCategori;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new TBuildVersion parsed from "2010.1" on each call.
        /// </summary>
        public override TBuildVersion GetOldestConvertedVersion()
        {
            TBuildVersion rTBuildVersion = new TBuildVersion();
            rTBuildVersion.ParseVersion("2010.1");
            return rTBuildVersion;
        }

        public TAuditConversionNor()
        {
        }

        /// <summary>
        /// Adds one boolean model per name to the form model found for GUID, each created with
        /// value false, the same argument position SyncBoolModelValues uses for the converted
        /// value. If FindTreeNodeAndFormMd yields no form model, nothing is added. A null name list
        /// gives no iterations.
        /// </summary>
        private static void AddUnsetBoolModels([System.Runtime.InteropServices.In] TAuditConversionNor Self, String GUID, params String[] BoolFielse)
        {
            // Copies the params array so changes inside the method cannot reach the caller's
            // array.
            if(BoolFielse != null) BoolFielse = (String[])BoolFielse.Clone();
            MvNavigationTreeUnit.TItemMd TreeNode;
            MvModelUnit.ModelNode bol;
            Self.FindTreeNodeAndFormMd(GUID, out TreeNode, out bol);
            if(bol != null)
            {
                int lastIndex = (BoolFielse != null ? BoolFielse.Length : 0) - 1;
                for(int i0 = 0; i0 <= lastIndex; i0++)
                {
                    // AddModel is called with false as its second argument, while
                    // SyncBoolModelValues passes true when it re-adds a model.
                    bol.AddModel(new TBoolMd(BoolFielse[i0], false, true), false);
                }
            }
        }

        /// <summary>
        /// Follows the same steps as AddUnsetBoolModels: locate the form model for GUID, then add a
        /// false TBoolMd for each name, or do nothing when no form model is found.
        /// </summary>
        private static void AddUnsetBoolModelsOnForm([System.Runtime.InteropServices.In] TAuditConversionNor Self, String GUID, params String[] BoolFielse)
        {
            if(BoolFielse != null) BoolFielse = (String[])BoolFielse.Clone();
            MvNavigationTreeUnit.TItemMd TreeNode;
            MvModelUnit.ModelNode Md;
            Self.FindTreeNodeAndFormMd(GUID, out TreeNode, out Md);
            if(Md != null)
            {
                int lastIndex = (BoolFielse != null ? BoolFielse.Length : 0) - 1;
                for(int i0 = 0; i0 <= lastIndex; i0++)
                {
                    Md.AddModel(new TBoolMd(BoolFielse[i0], false, true), false);
                }
            }
        }

        /// <summary>
        /// Re-creates existing models under the given addresses as boolean models, carrying their
        /// value over. Addresses with no model are skipped, not created, so this only converts
        /// models that already exist.
        /// </summary>
        private static void SyncBoolModelValues([System.Runtime.InteropServices.In] TAuditConversionNor Self, String GUID, params String[] BoolFielse)
        {
            if(BoolFielse != null) BoolFielse = (String[])BoolFielse.Clone();
            MvModelUnit.ModelNode md;
            Boolean rBool;
            MvNavigationTreeUnit.TItemMd TreeNode;
            MvModelUnit.ModelNode bol;
            Self.FindTreeNodeAndFormMd(GUID, out TreeNode, out bol);
            if(bol != null)
            {
                int lastIndex = (BoolFielse != null ? BoolFielse.Length : 0) - 1;
                for(int i0 = 0; i0 <= lastIndex; i0++)
                {
                    md = bol.GetModelWithAddress(BoolFielse[i0]);
                    if(md != null)
                    {
                        String valueText = md.ValueAsString();
                        // The string comparison is exact and case-sensitive: "true" gives true,
                        // while "True", "1" or "" give false.
                        if((valueText == "true") == true)
                            rBool = true;
                        else
                            rBool = false;
                        // The old model is removed before its replacement is added, so the form
                        // never holds two models for the same address here.
                        bol.RemoveModel(md);
                        bol.AddModel(new TBoolMd(BoolFielse[i0], rBool, true), true);
                    }
                }
            }
        }

        /// <summary>
        /// ORs into aItem each of the eight listed flags that DocAmountSetList contains and returns
        /// aItem, or null if aItem is null. Flags already on the item stay set. For example,
        /// {amMinimal, amFull} on an item holding {amLimited} leaves {amMinimal, amLimited,
        /// amFull}. Bits in DocAmountSetList outside these eight are not copied.
        /// </summary>
        private static MvNavigationTreeUnit.TItemMd ApplyDocumentationAmountFlags(MvNavigationTreeUnit.TItemMd aItem, TAmountOfDocumentationSet DocAmountSetList)
        {
            MvNavigationTreeUnit.TItemMd bol = null;
            if(aItem != null)
            {
                if((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal) != 0)
                    aItem.AmountOfDocumentation = aItem.AmountOfDocumentation | MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal;
                if((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited) != 0)
                    aItem.AmountOfDocumentation = aItem.AmountOfDocumentation | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited;
                if((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull) != 0)
                    aItem.AmountOfDocumentation = aItem.AmountOfDocumentation | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull;
                if((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min) != 0)
                    aItem.AmountOfDocumentation = aItem.AmountOfDocumentation | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min;
                if((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim) != 0)
                    aItem.AmountOfDocumentation = aItem.AmountOfDocumentation | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim;
                if((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full) != 0)
                    aItem.AmountOfDocumentation = aItem.AmountOfDocumentation | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full;
                if((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add) != 0)
                    aItem.AmountOfDocumentation = aItem.AmountOfDocumentation | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add;
                if((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc) != 0)
                    aItem.AmountOfDocumentation = aItem.AmountOfDocumentation | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc;
                bol = aItem;
            }
            return bol;
        }

        /// <summary>
        /// Decides whether aNode is visible for documentation mode StrMd ("minimal", "limited",
        /// "full", "fullmin", "fulllim", "fullfull" or "fullacc"). ManuallyChecked vsOn wins in
        /// every branch past the first test.
        /// </summary>
        private static bool ResolveNodeVisibility([System.Runtime.InteropServices.In] TAuditConversionNor Self, MvNavigationTreeUnit.TItemMd aNode, String Id, String StrMd)
        {
            TBaseCountrySpecific countrySpecific;
            bool bol;
            countrySpecific = ((TAuditStorageUnit)Self.AppStorageUnit).CountrySpecific;
            // First gate: a node switched off by hand is hidden in every mode except "full",
            // unless the documentation guide reports large documentation, in which case evaluation
            // continues below.
            if((aNode.ManuallyChecked == MvNavigationTreeUnit.TVisible.vsOff) && (StrMd != "full") && (MvDocumentationGuideUnit.TMvDocumentationGuideModel.LargeDocumentation(MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, Self.AppStorageUnit) == false))
            {
                bol = false;
                return bol;
            }
            else
            {
                // Combined modes: the base value comes from the manual check or, when
                // ManuallyChecked holds the enum's default value, from SmallDocumentation;
                // country-specific rules can then only turn it off.
                if((StrMd != "full") && (StrMd != "minimal") && (StrMd != "limited"))
                {
                    int visible;
                    // visible is 1 when the node is checked on, or when ManuallyChecked is the
                    // default value and SmallDocumentation is true; any other state gives 0.
                    if(aNode.ManuallyChecked != MvNavigationTreeUnit.TVisible.vsOn && (aNode.ManuallyChecked != default(MvNavigationTreeUnit.TVisible) || !aNode.SmallDocumentation))
                        visible = 0;
                    else
                        visible = 1;
                    bol = visible != 0;
                    // "fullmin" is the strictest mode: it is tested against the minimal, limited
                    // and full auditor rules in turn, "fulllim" against limited and full,
                    // "fullfull" against full only.
                    if((StrMd != "") && (StrMd == "fullmin"))
                    {
                        if(countrySpecific.SetNotVisibleForAuditorMinimal(Id, StrMd))
                            bol = false;
                    }
                    if((StrMd == "fulllim") || (StrMd == "fullmin"))
                    {
                        if(countrySpecific.SetNotVisibleForAuditorLimited(Id, StrMd))
                            bol = false;
                    }
                    if((StrMd == "fulllim") || (StrMd == "fullmin") || (StrMd == "fullfull"))
                    {
                        if(countrySpecific.SetNotVisibleForAuditorFull(Id, StrMd))
                            bol = false;
                    }
                    // "fullacc" is tested only against the accountant rule, never against the
                    // auditor rules.
                    if((StrMd == "fullacc"))
                    {
                        if(countrySpecific.SetNotVisibleAccountantLess(Id, StrMd))
                            bol = false;
                    }
                    // A node checked on by hand stays visible even if a country-specific rule
                    // above hid it.
                    if(aNode.ManuallyChecked == MvNavigationTreeUnit.TVisible.vsOn)
                        bol = true;
                }
                else
                {
                    // Single modes: when the node is not checked on, "minimal" asks the country
                    // class to add it, "limited" needs SmallDocumentation and no removal by the
                    // country class, and "full" is always visible. Example: a node set vsOff with
                    // StrMd "full" passes the first gate and ends here as true.
                    bol = aNode.ManuallyChecked == MvNavigationTreeUnit.TVisible.vsOn;
                    if(!bol)
                        if((StrMd == "minimal") && ((countrySpecific.ClassType() as CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle).AddVisibleInMinimalDoc(Id)))
                            bol = true;
                        else if((StrMd == "limited") && aNode.SmallDocumentation && !((countrySpecific.ClassType() as CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle).RemoveAsVisibleInLimitedDoc(Id)))
                            bol = true;
                        else if(StrMd == "full")
                            bol = true;
                        else
                            bol = false;
                }
            }
            return bol;
        }

        /// <summary>
        /// Tests the item against each of the seven modes with ResolveNodeVisibility, sets the
        /// matching amount-of-documentation flag for each mode that comes out visible, then repeats
        /// this for every descendant. ParentNode is only checked for null and is passed down
        /// unchanged, so a null ParentNode means no changes at all.
        /// </summary>
        private static void ApplyDocumentationAmountRecursive([System.Runtime.InteropServices.In] TAuditConversionNor Self, MvNavigationTreeUnit.TItemMd ParentNode, MvNavigationTreeUnit.TItemMd Item, bool StartLevel = true)
        {
            if(ParentNode != null)
            {
                if(ResolveNodeVisibility(Self, Item, Item.Id, "minimal"))
                    CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal);
                if(ResolveNodeVisibility(Self, Item, Item.Id, "limited"))
                    CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited);
                if(ResolveNodeVisibility(Self, Item, Item.Id, "full"))
                    CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull);
                if(ResolveNodeVisibility(Self, Item, Item.Id, "fullmin"))
                    CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min);
                if(ResolveNodeVisibility(Self, Item, Item.Id, "fulllim"))
                    CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim);
                if(ResolveNodeVisibility(Self, Item, Item.Id, "fullfull"))
                    CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full);
                if(ResolveNodeVisibility(Self, Item, Item.Id, "fullacc"))
                    CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc);
                // Every child must be a TItemMd, or the cast in the recursive call throws;
                // ModelCount of 0 ends the recursion at a leaf.
                int lastIndex = Item.ModelCount() - 1;
                for(int i = 0; i <= lastIndex; i++)
                {
                    ApplyDocumentationAmountRecursive(Self, ParentNode, (MvNavigationTreeUnit.TItemMd)Item.GetModel(i), false);
                }
            }
        }

        /// <summary>
        /// Attaches StepMd to the "audit-step-list" under the named post, creating that list under
        /// the post model when it is missing. If neither the list nor the post is found, the step
        /// is not attached but still gets its When entries.
        /// </summary>
        private static void AddAuditStepUnderPost([System.Runtime.InteropServices.In] ref NorAuditStorageHolder a, [System.Runtime.InteropServices.In] String Post, MvAuditStepModelsUnit.TStepMd StepMd, String WRef)
        {
            MvModelUnit.ModelNode IndListPostMd;
            MvAuditStepModelsUnit.TPostMd PostMd;
            String ProgramStr;
            ProgramStr = WRef;
            IndListPostMd = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepListModelUnderPost(a.AuditStorageUnit, Post, 1);
            if(IndListPostMd == null)
            {
                PostMd = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(a.AuditStorageUnit, Post, 1);
                if(PostMd != null)
                    IndListPostMd = PostMd.AddModel(new MvModelUnit.TIndLstMd("audit-step-list"), true);
            }
            if(IndListPostMd != null)
                IndListPostMd.AddModel(StepMd, true);
            // WRef "w1w2" is split into two When entries, "w1" and "w2"; any other value,
            // including an empty string, becomes one When with that text.
            if(ProgramStr != "w1w2")
                StepMd.AddWhen(new MvAuditStepModelsUnit.TWhen(StepMd, ProgramStr, "", "", "", default(ReTypes.TWhenStatusSet), "", false));
            else
            {
                StepMd.AddWhen(new MvAuditStepModelsUnit.TWhen(StepMd, "w1", "", "", "", default(ReTypes.TWhenStatusSet), "", false));
                StepMd.AddWhen(new MvAuditStepModelsUnit.TWhen(StepMd, "w2", "", "", "", default(ReTypes.TWhenStatusSet), "", false));
            }
        }

        /// <summary>
        /// Propagates error status upward in the examining stage: if any workpaper under the nested
        /// status item is in error, that item, its parent and the stage item are all set to
        /// stError. Nothing is scanned when the stage or the status item is already in error.
        /// </summary>
        private static void CheckExaminingStepsForErrors([System.Runtime.InteropServices.In] ref NorAuditStorageHolder a)
        {
            MvNavigationTreeUnit.TItemMd TreeItemMd, item;
            MvNavigationTreeUnit.TWorkpaperItemMd WpItemMd;
            MvNavigationTreeUnit.TItemMd IcrStatusItemMd;
            TreeItemMd = MvNavigationTreeUnit.TItemMd.FindProgramOrStageItemFromText(a.AuditStorageUnit.GetTreeModel(true), NavigationViewTypesUnit.TNavigationViewTypesConverter.ConvertToStr(NavigationViewTypesUnit.TActiveStage.asExamening));
            if(TreeItemMd.Status != MvNavigationTreeUnit.TStatus.stError)
            {
                // The stage item, both FindModel results and each child must exist and be of the
                // cast types; the code does not check for null before using them.
                item = (MvNavigationTreeUnit.TItemMd)TreeItemMd.FindModel("{5163AF39-4E2B-4AF2-B5FB-C39530B9BEE1}", false);
                IcrStatusItemMd = (MvNavigationTreeUnit.TItemMd)item.FindModel("{C83351E8-03D9-4809-BB60-B80803644A98}", false);
                if(IcrStatusItemMd.Status != MvNavigationTreeUnit.TStatus.stError)
                {
                    int lastIndex = IcrStatusItemMd.ModelCount() - 1;
                    for(int i0 = 0; i0 <= lastIndex; i0++)
                    {
                        WpItemMd = (MvNavigationTreeUnit.TWorkpaperItemMd)IcrStatusItemMd.GetModel(i0);
                        if(WpItemMd.Status == MvNavigationTreeUnit.TStatus.stError)
                        {
                            TreeItemMd.Status = MvNavigationTreeUnit.TStatus.stError;
                            IcrStatusItemMd.Status = MvNavigationTreeUnit.TStatus.stError;
                            item.Status = MvNavigationTreeUnit.TStatus.stError;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the tree depth-first; workpaper items get AuditFormMdStr "TMvWorkPaperModel" and
        /// an empty ReDocTypeStr, and their children are not visited. A null node is ignored.
        /// </summary>
        private static void ResetWorkpaperFormTypes(MvNavigationTreeUnit.TItemMd TreeNode)
        {
            if(TreeNode != null)
              if((TreeNode is MvNavigationTreeUnit.TWorkpaperItemMd) == true)
              {
                  ((MvNavigationTreeUnit.TWorkpaperItemMd)TreeNode).AuditFormMdStr = "TMvWorkPaperModel";
                  ((MvNavigationTreeUnit.TWorkpaperItemMd)TreeNode).ReDocTypeStr = "";
              }
              else
              {
                  int lastIndex = TreeNode.ModelCount() - 1;
                  for(int i = 0; i <= lastIndex; i++)
                  {
                      // Non-workpaper nodes are only descended into; their own fields are left as
                      // they are.
                      ResetWorkpaperFormTypes((MvNavigationTreeUnit.TItemMd)TreeNode.GetModel(i));
                  }
              }
        }

        /// <summary>
        /// Adds an empty "ctrls-with-special-risk-memo" string model to the routine description
        /// model of Page under "/root/years[1]/". It adds only when the model exists and lacks that
        /// address, so running it twice still leaves exactly one entry.
        /// </summary>
        private static void AddSpecialRiskMemoModel([System.Runtime.InteropServices.In] TAuditConversionNor Self, String Page)
        {
            MvRoutineDescriptionUnit.TMvRoutineDescriptionModel routineDescriptionModel;
            routineDescriptionModel = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionModel((MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory)MvRoutineDescriptionUnit.TMvRoutineDescription_Model.MvRoutineDescriptionModelFactory.Instance, Self.AppStorageUnit, "/root/years[1]/", Page);
            if(routineDescriptionModel != null && (routineDescriptionModel.GetModelWithAddress("ctrls-with-special-risk-memo") == null))
                routineDescriptionModel.AddModel(new MvModelUnit.TStrMd("ctrls-with-special-risk-memo", ""), true);
        }

        /// <summary>
        /// Builds the lower-cased model path of a form, with the group segment only when
        /// GroupString is non-empty. Example: group "Planning" and FormId "F1" give
        /// "/root/years[1]/planning/f1"; an empty group gives "/root/years[1]/f1".
        /// </summary>
        private static String BuildFormRoutePath([System.Runtime.InteropServices.In] ref NorFormItemRef a)
        {
            String bol;
            if(!string.IsNullOrEmpty(a.NewModelClass.GroupString()))
                bol = Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/" + a.NewModelClass.GroupString() + "/" + a.FormId);
            else
                bol = Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/" + a.FormId);
            return bol;
        }

        /// <summary>
        /// When the old form model's class name differs from the new model class, compared without
        /// regard to case, the old model is replaced. The replacement keeps the old model's
        /// children: it is taken out of its owner, the form item creates the new form data, the
        /// child lists are swapped, and the old model is freed. Equal class names or a null
        /// OldFormMd leave the tree untouched.
        /// </summary>
        private static void ReplaceFormModelIfClassChanged([System.Runtime.InteropServices.In] ref NorFormItemRef a, MvModelUnit.ModelNode OldFormMd)
        {
            MvModelUnit.ModelNode formMd;
            MvModelUnit.ModelNode parentMd;
            if(OldFormMd != null)
                if(!Elrevia.Vcl.Units.SysUtils.SameText(MvModelUnit.ModelNode.ClassName(a.OldFormMdClass), MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef)a.NewModelClass)))
                {
                    parentMd = OldFormMd.Owner;
                    parentMd.ExtractModel(OldFormMd);
                    formMd = a.FormItemMd.FormDataNeeded();
                    // After the swap the children sit under formMd, so freeing OldFormMd on the
                    // next line does not remove them from the tree.
                    MvModelUnit.ModelNode.SwapModelList(MvModelUnit.ModelNode.ModelClassRef.Instance, OldFormMd, formMd);
                    OldFormMd.Free();
                }
        }

        /// <summary>
        /// Applies the same rules, in the same order, as ResolveNodeVisibility: the vsOff gate,
        /// then combined modes with country-specific exclusions and the vsOn override, then the
        /// single modes. The two methods have separate bodies, so an edit to one does not change
        /// the other.
        /// </summary>
        private static bool ResolveNodeVisibilityAlt([System.Runtime.InteropServices.In] TAuditConversionNor Self, MvNavigationTreeUnit.TItemMd aNode, String Id, String StrMd)
        {
            TBaseCountrySpecific countrySpecific;
            bool bol;
            countrySpecific = ((TAuditStorageUnit)Self.AppStorageUnit).CountrySpecific;
            if((aNode.ManuallyChecked == MvNavigationTreeUnit.TVisible.vsOff) && (StrMd != "full") && (MvDocumentationGuideUnit.TMvDocumentationGuideModel.LargeDocumentation(MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, Self.AppStorageUnit) == false))
            {
                bol = false;
                return bol;
            }
            else
            {
                if((StrMd != "full") && (StrMd != "minimal") && (StrMd != "limited"))
                {
                    int visible;
                    if(aNode.ManuallyChecked != MvNavigationTreeUnit.TVisible.vsOn && (aNode.ManuallyChecked != default(MvNavigationTreeUnit.TVisible) || !aNode.SmallDocumentation))
                        visible = 0;
                    else
                        visible = 1;
                    bol = visible != 0;
                    if((StrMd != "") && (StrMd == "fullmin"))
                    {
                        if(countrySpecific.SetNotVisibleForAuditorMinimal(Id, StrMd))
                            bol = false;
                    }
                    if((StrMd == "fulllim") || (StrMd == "fullmin"))
                    {
                        if(countrySpecific.SetNotVisibleForAuditorLimited(Id, StrMd))
                            bol = false;
                    }
                    if((StrMd == "fulllim") || (StrMd == "fullmin") || (StrMd == "fullfull"))
                    {
                        if(countrySpecific.SetNotVisibleForAuditorFull(Id, StrMd))
                            bol = false;
                    }
                    if((StrMd == "fullacc"))
                    {
                        if(countrySpecific.SetNotVisibleAccountantLess(Id, StrMd))
                            bol = false;
                    }
                    if(aNode.ManuallyChecked == MvNavigationTreeUnit.TVisible.vsOn)
                        bol = true;
                }
                else
                {
                    bol = aNode.ManuallyChecked == MvNavigationTreeUnit.TVisible.vsOn;
                    if(!bol)
                        if((StrMd == "minimal") && ((countrySpecific.ClassType() as CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle).AddVisibleInMinimalDoc(Id)))
                            bol = true;
                        else if((StrMd == "limited") && aNode.SmallDocumentation && !((countrySpecific.ClassType() as CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle).RemoveAsVisibleInLimitedDoc(Id)))
                            bol = true;
                        else if(StrMd == "full")
                            bol = true;
                        else
                            bol = false;
                }
            }
            return bol;
        }
    }
}
