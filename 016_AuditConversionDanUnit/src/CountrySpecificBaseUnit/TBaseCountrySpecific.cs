/*
 * Defines the abstract base for the country-specific audit behaviour behind the chart-of-accounts
 * interface. Subclasses build the navigation tree sections, status buttons and the local language,
 * while the base class supplies account classification from the account-id text and neutral
 * defaults for the optional hooks. It also provides static helpers that convert
 * documentation-amount values between short keys, "am"-prefixed names, single enum values, comma
 * text and flag sets held on tree items. Interface calls pass through explicit implementations to
 * protected members, and the visibility helpers read the currently selected amount from the active
 * audit storage unit.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using DelphiSystem = Elrevia.Delphi.Units.System;


namespace CountrySpecificBaseUnit
{
    [TUnitName("CountrySpecificBaseUnit")]
    public abstract partial class TBaseCountrySpecific : AccountsManagerUIInterfaceUnit.IChartOfAccounts
    {
        /// <summary>
        /// Storage unit handed in by the constructor; nothing in this class reads it after that, so
        /// it is available for subclasses to use.
        /// </summary>
        protected internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;

        /// <summary>
        /// GetLocalLanguage 
        /// </summary>
        protected internal abstract string GetLocalLanguage();

        /// <summary>
        /// CreateFundamentalData 
        /// </summary>
        public abstract void CreateFundamentalData(MvNavigationTreeUnit.TItemMd TreeItem);

        /// <summary>
        /// CreatePlanningData 
        /// </summary>
        public abstract void CreatePlanningData(MvNavigationTreeUnit.TItemMd TreeItem);

        /// <summary>
        /// CreateExameningData 
        /// </summary>
        public abstract void CreateExameningData(MvNavigationTreeUnit.TItemMd TreeItem);

        /// <summary>
        /// CreateConclusionData 
        /// </summary>
        public abstract void CreateConclusionData(MvNavigationTreeUnit.TItemMd TreeItem);

        /// <summary>
        /// CreateReportingData 
        /// </summary>
        public abstract void CreateReportingData(MvNavigationTreeUnit.TItemMd ParentItem);

        /// <summary>
        /// TreeFactory 
        /// </summary>
        public abstract MvNavigationTreeUnit.TItemMd TreeFactory();

        /// <summary>
        /// UseEstimationInErrorOnPosts 
        /// </summary>
        public abstract bool UseEstimationInErrorOnPosts();

        /// <summary>
        /// GetNumberOfStatusButtons 
        /// </summary>
        public abstract int GetNumberOfStatusButtons();

        /// <summary>
        /// GetStatusButtonProperties 
        /// </summary>
        public abstract void GetStatusButtonProperties(int IndexOfButton, ref ReTypes.TWhenStatus WhenStatus, ref string Hint, ref int Width);

        /// <summary>
        /// GetStatusAsString 
        /// </summary>
        public abstract string GetStatusAsString(ReTypes.TWhenStatus Status, [DefaultParameterValue(false)] bool GetCaptionStr);

        /// <summary>
        /// GetAccountInfo 
        /// </summary>
        protected internal virtual AccountsManagerUIInterfaceUnit.TAccountInfoObject GetAccountInfo([In] string AccountId, bool ShowList) => null;

        /// <summary>
        /// Explicit interface member that forwards to the protected virtual GetAccountInfo, so a
        /// subclass overrides one method and the interface follows it; the base version returns
        /// null.
        /// </summary>
        AccountsManagerUIInterfaceUnit.TAccountInfoObject AccountsManagerUIInterfaceUnit.IChartOfAccounts.GetAccountInfo(string AccountId, bool ShowList)
        {
            // The ShowList flag is passed through unchanged; the base version ignores it.
            return GetAccountInfo(AccountId, ShowList);
        }

        /// <summary>
        /// GetAccountType 
        /// </summary>
        protected internal AccountsManagerInterfaceUnit.TAccountType GetAccountType([In] string AccountId)
        {
            // The trimmed id is compared as text, not as a number, so an id counts as an asset
            // when it sorts at or after "1" and before "3". For example, "1500" and "29" give
            // atAsset, while "3000", "0100" and "9" give atIncome. Every other id, including an
            // empty one, falls to atIncome.
            if (DelphiSystem.WStrCmp(SysUtils.Trim(AccountId), "1") >= 0 && DelphiSystem.WStrCmp(SysUtils.Trim(AccountId), "3") < 0) return AccountsManagerInterfaceUnit.TAccountType.atAsset; else return AccountsManagerInterfaceUnit.TAccountType.atIncome;
        }

        /// <summary>
        /// Forwards the interface call to the protected GetAccountType, which holds the
        /// classification rule.
        /// </summary>
        AccountsManagerInterfaceUnit.TAccountType AccountsManagerUIInterfaceUnit.IChartOfAccounts.GetAccountType(string AccountId)
        {
            return GetAccountType(AccountId);
        }

        /// <summary>
        /// GetAccountInternal 
        /// </summary>
        protected internal bool GetAccountInternal([In] string AccountId)
        {
            // Starts false so that an empty or all-blank id is reported as not internal.
            bool isInternal = false;
            // Trimming first means leading spaces do not hide the first digit, so " 0123" is
            // judged by its '0'.
            string trimmedId = SysUtils.Trim(AccountId);
            // Guards the [0] index below, which would throw on an empty string.
            if (!string.IsNullOrEmpty(trimmedId))
            {
                // Trims again rather than reusing trimmedId; the result is the same character.
                char firstChar = SysUtils.Trim(AccountId)[0];
                // Only a leading '0' or '9' marks an account as internal. For example, "9100"
                // gives true and "1000" gives false.
                if (firstChar == '0' || firstChar == '9') isInternal = true;
            }

            return isInternal;
        }

        /// <summary>
        /// Forwards the interface call to the protected GetAccountInternal.
        /// </summary>
        bool AccountsManagerUIInterfaceUnit.IChartOfAccounts.GetAccountInternal(string AccountId)
        {
            return GetAccountInternal(AccountId);
        }

        /// <summary>
        /// ShowList 
        /// </summary>
        protected internal void ShowList([In] string AccountId)
        {
        }

        /// <summary>
        /// Forwards to the protected ShowList, whose body is empty here, so the interface call has
        /// no effect in this class.
        /// </summary>
        void AccountsManagerUIInterfaceUnit.IChartOfAccounts.ShowList(string AccountId)
        {
            // Passes the id through unchanged.
            ShowList(AccountId);
        }

        /// <summary>
        /// AmountOfDocStrToType 
        /// </summary>
        [TMethod(4)]
        protected internal static MvNavigationTreeUnit.TAmountOfDocumentation AmountOfDocStrToType(TBaseCountrySpecific.ClassSelfHandle Self, string aAmouDocStr)
        {
            // Maps the full "am"-prefixed name to its enum member, one exact comparison per name.
            // Any other text, including a short key like "full", reaches the final else and
            // throws. For example, "amFull_Lim" gives amFull_Lim, while "amfull" throws.
            if (DelphiSystem.WStrCmp(aAmouDocStr, "amMinimal") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amMinimal;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "amLimited") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amLimited;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "amFull") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amFull;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "amFull_Min") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amFull_Min;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "amFull_Lim") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amFull_Lim;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "amFull_Full") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amFull_Full;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "amFull_Add") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amFull_Add;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "amFull_Acc") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amFull_Acc;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "amFound") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amFound;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "amChange") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amChange;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "amBudg") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amBudg;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "amMoms") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amMoms;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "amTaxcre") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amTaxcre;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "amCovidEnd") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amCovidEnd;
            else throw new Exception("In the metod TBaseCountrySpecific.AmountOfDocStrToType the string: " + aAmouDocStr + " string can not be converted to a TAmountOfDocumentation");
        }

        /// <summary>
        /// ConvertAmountOfDocStr 
        /// </summary>
        [TMethod(4)]
        protected internal static string ConvertAmountOfDocStr(TBaseCountrySpecific.ClassSelfHandle Self, string aAmouDocStr)
        {
            // Maps a short lowercase key to its "am"-prefixed name, which is the form
            // AmountOfDocStrToType and ConvertAmountOfDoc accept. For example, "fulllim" gives
            // "amFull_Lim" and "covidend" gives "amCovidEnd". An unknown key throws instead of
            // returning an empty string.
            if (DelphiSystem.WStrCmp(aAmouDocStr, "minimal") == 0) return "amMinimal";
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "limited") == 0) return "amLimited";
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "full") == 0) return "amFull";
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "fullmin") == 0) return "amFull_Min";
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "fulllim") == 0) return "amFull_Lim";
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "fullfull") == 0) return "amFull_Full";
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "fulladd") == 0) return "amFull_Add";
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "fullacc") == 0) return "amFull_Acc";
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "found") == 0) return "amFound";
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "change") == 0) return "amChange";
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "budg") == 0) return "amBudg";
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "moms") == 0) return "amMoms";
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "taxcre") == 0) return "amTaxcre";
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "covidend") == 0) return "amCovidEnd";
            else throw new Exception("In the metod TBaseCountrySpecific.ConvertAmountOdDocStr(aAmouDocStr the string: " + aAmouDocStr + " can not be converted from acAmountOfDocumentation_XXX");
        }

        /// <summary>
        /// ConvertAmountOfDocToAmountOfDocumentationSet 
        /// </summary>
        [TMethod(4)]
        protected internal static MvNavigationTreeUnit.TAmountOfDocumentation ConvertAmountOfDocToAmountOfDocumentationSet(TBaseCountrySpecific.ClassSelfHandle Self, string aAmouDocStr)
        {
            // Goes straight from a short key to a single enum value, not a set; for every key it
            // matches the result of ConvertAmountOfDocStr followed by AmountOfDocStrToType. For
            // example, "budg" gives amBudg. An unknown key throws, and
            // AmountOfDocumentationSelected relies on that for a stored value it cannot read.
            if (DelphiSystem.WStrCmp(aAmouDocStr, "minimal") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amMinimal;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "limited") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amLimited;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "full") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amFull;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "fullmin") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amFull_Min;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "fulllim") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amFull_Lim;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "fullfull") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amFull_Full;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "fulladd") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amFull_Add;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "fullacc") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amFull_Acc;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "found") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amFound;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "change") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amChange;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "budg") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amBudg;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "moms") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amMoms;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "taxcre") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amTaxcre;
            else if (DelphiSystem.WStrCmp(aAmouDocStr, "covidend") == 0) return MvNavigationTreeUnit.TAmountOfDocumentation.amCovidEnd;
            else throw new Exception("In the metod TBaseCountrySpecific.ConvertAmountOfDocToAmountOfDocumentationSet the string: " + aAmouDocStr + " string can not be converted to a TAmountOfDocumentation");
        }

        /// <summary>
        /// Create 
        /// </summary>
        public TBaseCountrySpecific(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) => FAppStorageUnit = AppStorageUnit;

        /// <summary>
        /// GetFormHelpId 
        /// </summary>
        public virtual bool GetFormHelpId(MvModelUnit.ModelNode FormMd, string GuiClassName, int ExtraState, out string NewValue)
        {
            // The outputs are given empty values before returning false, which tells the caller
            // that no help id was supplied and NewValue should be ignored.
            NewValue = "";
            return false;
        }

        /// <summary>
        /// GetOwnReportPageGroupText 
        /// </summary>
        public virtual string GetOwnReportPageGroupText(ReTypes.TReportIncludePageGroup PageGroup) => "";

        /// <summary>
        /// IsFormInPageGroup 
        /// </summary>
        public virtual bool IsFormInPageGroup(MvNavigationTreeUnit.TItemMd TreeMd, ReTypes.TOwnReportOptions ReportOptions) => false;

        /// <summary>
        /// UseMateriality 
        /// </summary>
        public virtual bool UseMateriality(MvAuditStepModelsUnit.TMateriality Materiality) => true;

        /// <summary>
        /// UseInherentRisk 
        /// </summary>
        public virtual bool UseInherentRisk(MvAuditStepModelsUnit.TInherentRisk InherentRisk) => true;

        /// <summary>
        /// SetOnlyRisksOnPostWithHighMaterialityDefaultValue 
        /// </summary>
        public virtual bool SetOnlyRisksOnPostWithHighMaterialityDefaultValue() => true;

        /// <summary>
        /// SetOnlyRisksOnPostWithHighMaterialityIsVisible 
        /// </summary>
        public virtual bool SetOnlyRisksOnPostWithHighMaterialityIsVisible() => true;

        /// <summary>
        /// GetCurrentAuditReportGuid 
        /// </summary>
        public virtual string GetCurrentAuditReportGuid() => "";

        /// <summary>
        /// GetAuditReportSettingsItemMdGuid 
        /// </summary>
        public virtual string GetAuditReportSettingsItemMdGuid() => "";

        /// <summary>
        /// GetAuditReportCationFromGuid 
        /// </summary>
        public virtual string GetAuditReportCationFromGuid(string Guid) => "";

        /// <summary>
        /// DefaultDocumentationOption 
        /// </summary>
        public virtual MvDocumentationGuideUnit.TDocumentationOptionSet DefaultDocumentationOption() => 0;

        /// <summary>
        /// SetSmallDocumentation 
        /// </summary>
        [TMethod(4)]
        public static MvNavigationTreeUnit.TItemMd SetSmallDocumentation(TBaseCountrySpecific.ClassSelfHandle Self, MvNavigationTreeUnit.TItemMd aItem, [DefaultParameterValue(true)] bool smallDoc)
        {
            // Dereferences aItem with no null check, so the caller must pass an item. The item
            // comes back so calls can be chained on the item being built.
            aItem.SmallDocumentation = smallDoc;
            return aItem;
        }

        /// <summary>
        /// SetAmountOfDocumentation 
        /// </summary>
        [TMethod(4)]
        public static MvNavigationTreeUnit.TItemMd SetAmountOfDocumentation(TBaseCountrySpecific.ClassSelfHandle Self, MvNavigationTreeUnit.TItemMd aItem, MvNavigationTreeUnit.TAmountOfDocumentationSet DocAmountSetList)
        {
            // Stays null when aItem is null, so a null item is returned unchanged and nothing is
            // touched.
            MvNavigationTreeUnit.TItemMd result = null;
            if (!(aItem == null))
            {
                // Each of the fourteen known flags in DocAmountSetList is ORed into the item's own
                // set; flags already on the item are kept. For example, an item holding
                // {amMinimal} given {amFull, amBudg} ends with {amMinimal, amFull, amBudg}. Bits
                // outside these fourteen are not copied.
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation | MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation | MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation | MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation | MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amCovidEnd) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation | MvNavigationTreeUnit.TAmountOfDocumentationSet.amCovidEnd;
                // Returns the same item instance, now changed, so the call can be used inline
                // while building a tree.
                result = aItem;
            }

            return result;
        }

        /// <summary>
        /// RemoveAmountOfDocumentation 
        /// </summary>
        [TMethod(4)]
        public static MvNavigationTreeUnit.TItemMd RemoveAmountOfDocumentation(TBaseCountrySpecific.ClassSelfHandle Self, MvNavigationTreeUnit.TItemMd aItem, MvNavigationTreeUnit.TAmountOfDocumentationSet DocAmountSetList)
        {
            // A null aItem gives a null result with nothing changed, the same as
            // SetAmountOfDocumentation.
            MvNavigationTreeUnit.TItemMd result = null;
            if (!(aItem == null))
            {
                // Each known flag in DocAmountSetList is cleared from the item, and flags it does
                // not name stay. For example, {amMinimal, amFull} with {amFull} removed leaves
                // {amMinimal}. Removing a flag the item does not hold changes nothing.
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation & ~MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation & ~MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation & ~MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation & ~MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation & ~MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation & ~MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation & ~MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation & ~MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation & ~MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation & ~MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation & ~MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation & ~MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation & ~MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre;
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amCovidEnd) > 0) aItem.AmountOfDocumentation = aItem.AmountOfDocumentation & ~MvNavigationTreeUnit.TAmountOfDocumentationSet.amCovidEnd;
                // Returns the same changed instance, for chaining.
                result = aItem;
            }

            return result;
        }

        /// <summary>
        /// ConvertAmountOfDoc 
        /// </summary>
        [TMethod(4)]
        public static MvNavigationTreeUnit.TAmountOfDocumentationSet ConvertAmountOfDoc(TBaseCountrySpecific.ClassSelfHandle Self, string AmountDocCommaStr)
        {
            // Starts as the empty set, which is also the result for an empty string.
            MvNavigationTreeUnit.TAmountOfDocumentationSet result = default;
            var list = new Elrevia.Vcl.TStringList();
            // CommaText splits the input on commas into separate entries before the loop looks at
            // them.
            list.CommaText = AmountDocCommaStr;
            try
            {
                // Each entry is tested against all fourteen names and ORs in its flag on a match.
                // Unknown entries are skipped silently, unlike the single-value converters, which
                // throw. Duplicates are harmless. For example, "amFull,amBudg,xyz" gives {amFull,
                // amBudg}.
                int count = list.Count;
                for (int index = 0; index < count; index++)
                {
                    string item = list[index];
                    // Entries must match the "am"-prefixed names exactly; short keys like "full"
                    // are not recognised here.
                    if (DelphiSystem.WStrCmp(item, "amMinimal") == 0) result |= MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal;
                    if (DelphiSystem.WStrCmp(item, "amLimited") == 0) result |= MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited;
                    if (DelphiSystem.WStrCmp(item, "amFull") == 0) result |= MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull;
                    if (DelphiSystem.WStrCmp(item, "amFull_Min") == 0) result |= MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min;
                    if (DelphiSystem.WStrCmp(item, "amFull_Lim") == 0) result |= MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim;
                    if (DelphiSystem.WStrCmp(item, "amFull_Full") == 0) result |= MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full;
                    if (DelphiSystem.WStrCmp(item, "amFull_Add") == 0) result |= MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add;
                    if (DelphiSystem.WStrCmp(item, "amFull_Acc") == 0) result |= MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc;
                    if (DelphiSystem.WStrCmp(item, "amFound") == 0) result |= MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound;
                    if (DelphiSystem.WStrCmp(item, "amChange") == 0) result |= MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange;
                    if (DelphiSystem.WStrCmp(item, "amBudg") == 0) result |= MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg;
                    if (DelphiSystem.WStrCmp(item, "amMoms") == 0) result |= MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms;
                    if (DelphiSystem.WStrCmp(item, "amTaxcre") == 0) result |= MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre;
                    if (DelphiSystem.WStrCmp(item, "amCovidEnd") == 0) result |= MvNavigationTreeUnit.TAmountOfDocumentationSet.amCovidEnd;
                }
            }
            finally
            {
                // The list is local and freed here whether or not parsing succeeds.
                list.Free();
            }

            return result;
        }

        /// <summary>
        /// ConvertAmountOfDoc 
        /// </summary>
        [TMethod(4)]
        public static string ConvertAmountOfDoc(TBaseCountrySpecific.ClassSelfHandle Self, MvNavigationTreeUnit.TAmountOfDocumentationSet DocAmountSetList)
        {
            // Inverse of the string overload: writes the names of the set flags in a fixed order,
            // so the output order does not depend on how the set was built.
            var list = new Elrevia.Vcl.TStringList();
            try
            {
                // Each flag present adds its "am"-prefixed name. For example, {amBudg, amMinimal}
                // becomes the entries "amMinimal" then "amBudg".
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal) > 0) list.Add("amMinimal");
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited) > 0) list.Add("amLimited");
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull) > 0) list.Add("amFull");
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min) > 0) list.Add("amFull_Min");
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim) > 0) list.Add("amFull_Lim");
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full) > 0) list.Add("amFull_Full");
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add) > 0) list.Add("amFull_Add");
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc) > 0) list.Add("amFull_Acc");
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound) > 0) list.Add("amFound");
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange) > 0) list.Add("amChange");
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg) > 0) list.Add("amBudg");
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms) > 0) list.Add("amMoms");
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre) > 0) list.Add("amTaxcre");
                if ((DocAmountSetList & MvNavigationTreeUnit.TAmountOfDocumentationSet.amCovidEnd) > 0) list.Add("amCovidEnd");
                // The entries are joined as comma text, so {amMinimal, amBudg} gives
                // "amMinimal,amBudg". An empty set gives an empty string, and passing that output
                // back to the string overload rebuilds the same set.
                return list.CommaText;
            }
            finally
            {
                // Frees the temporary list after CommaText has been read for the return value.
                list.Free();
            }
        }

        /// <summary>
        /// GetAmountDocString 
        /// </summary>
        [TMethod(4)]
        public static string GetAmountDocString(TBaseCountrySpecific.ClassSelfHandle Self, Elrevia.Vcl.TStringList AmountDocStr)
        {
            // An empty list leaves the result null rather than an empty string.
            string result = null;
            int count = AmountDocStr.Count;
            for (int index = 0; index < count; index++)
            {
                // The first entry starts the text and later ones are appended after ", ". For
                // example, ["amFull", "amBudg"] gives "amFull, amBudg". Note that this is a comma
                // and a space, unlike the plain comma text that ConvertAmountOfDoc writes.
                if (index == 0) result = AmountDocStr[index];
                else result = result + ", " + AmountDocStr[index];
            }

            return result;
        }

        /// <summary>
        /// ConvertAmonuntOfDocToStrList 
        /// </summary>
        [TMethod(4)]
        public static Elrevia.Vcl.TStringList ConvertAmonuntOfDocToStrList(TBaseCountrySpecific.ClassSelfHandle Self, string CommaString)
        {
            // Returns a new list filled from the comma text; the caller owns it and must Free it.
            var list = new Elrevia.Vcl.TStringList();
            list.CommaText = CommaString;
            return list;
        }

        /// <summary>
        /// AmountOfDocumentationSelected 
        /// </summary>
        [TMethod(4)]
        public static MvNavigationTreeUnit.TAmountOfDocumentation AmountOfDocumentationSelected(TBaseCountrySpecific.ClassSelfHandle Self)
        {
            MvModelUnit.TStrMd amountModel;
            // Reads the global application's active storage unit, so this answer follows whichever
            // audit file is active when the call is made.
            AuditStorageUnit.TAuditStorageUnit storageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
            // Looks up the documentation-amount setting of the first year at a fixed model path
            // and casts it to a string model. The stored value is a short key such as "full".
            amountModel = (MvModelUnit.TStrMd)MvUtilsUnit.TMvUtil.GetModel(storageUnit, "/root/years[1]/fundamentaldata/documentation-guide/amount-of-doc");
            // Converts the short key to a single enum value, so an unrecognised stored key throws
            // from here.
            return ConvertAmountOfDocToAmountOfDocumentationSet(Self, amountModel.Value);
        }

        /// <summary>
        /// VisibleAmountOfDocumentation 
        /// </summary>
        [TMethod(4)]
        public static bool VisibleAmountOfDocumentation(TBaseCountrySpecific.ClassSelfHandle Self, MvNavigationTreeUnit.TItemMd aItem)
        {
            // A null item is reported as not visible, and storage is not read.
            bool visible = false;
            if (!(aItem == null))
            {
                MvModelUnit.TStrMd amountModel;
                AuditStorageUnit.TAuditStorageUnit storageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
                // Reads the same stored setting as AmountOfDocumentationSelected, from the active
                // storage unit.
                amountModel = (MvModelUnit.TStrMd)MvUtilsUnit.TMvUtil.GetModel(storageUnit, "/root/years[1]/fundamentaldata/documentation-guide/amount-of-doc");
                // Throws if the stored key is not one of the fourteen short keys.
                MvNavigationTreeUnit.TAmountOfDocumentation selected = ConvertAmountOfDocToAmountOfDocumentationSet(Self, amountModel.Value);
                // The selected value's ordinal is used as a bit position in the item's flag set,
                // which treats flag n of the set as matching ordinal n of the enum.
                int ordinal = (int)selected;
                // Visible only when the item's set has the bit for the selected ordinal. For
                // example, ordinal 3 tests bit 8: an item whose set value includes 8 is visible,
                // and one with only bits 1 and 4 is not. Ordinals of 16 and above always give
                // false.
                visible = ordinal < 16 && ((int)aItem.AmountOfDocumentation & (1 << ordinal)) != 0;
            }

            return visible;
        }

        /// <summary>
        /// SetAptaDocumentationDependent 
        /// </summary>
        [TMethod(4)]
        public static MvNavigationTreeUnit.TItemMd SetAptaDocumentationDependent(TBaseCountrySpecific.ClassSelfHandle Self, MvNavigationTreeUnit.TItemMd aItem, [DefaultParameterValue(true)] bool aptaDocDependent)
        {
            // Same pattern as SetSmallDocumentation: aItem must not be null, and it is returned
            // for chaining.
            aItem.AptaDocumentationDependent = aptaDocDependent;
            return aItem;
        }

        /// <summary>
        /// Hidden from the property browser; each read calls the subclass's GetLocalLanguage, so
        /// the value is worked out again on every access and is not stored.
        /// </summary>
        [Browsable(false)]
        public string LocalLanguage
        {
            get => GetLocalLanguage();
        }

        /// <summary>
        /// The base answer for both template-type queries is the empty set, meaning no template
        /// types are offered unless a subclass overrides this.
        /// </summary>
        public virtual ReSimpleTypesUnit.TTemplateTypes PossibleWpTemplateTypes() => 0;

        public virtual ReSimpleTypesUnit.TTemplateTypes PossibleAuditStepTemplateTypes() => 0;

        /// <summary>
        /// GetDefaultWpTemplateArchive 
        /// </summary>
        public virtual bool GetDefaultWpTemplateArchive(out string FilePath, out ReSimpleTypesUnit.TTemplateType TemplateType)
        {
            // The base version reports that no default archive exists: FilePath is null,
            // TemplateType is its default, and the method returns false. Callers should check the
            // result before using the outputs.
            bool found = false;
            FilePath = null;
            TemplateType = default;
            return found;
        }

        /// <summary>
        /// GetDefaultAuditStepTemplateFileName 
        /// </summary>
        public virtual string GetDefaultAuditStepTemplateFileName() => SysUtils.IncludeTrailingBackslash(SysUtils.ExtractFilePath(Elrevia.Vcl.Units.Forms.Application.ExeName)) + "StdAuditTemplateRs.dat";

        /// <summary>
        /// SetNotVisibleForAuditorFull 
        /// </summary>
        public virtual bool SetNotVisibleForAuditorFull(string GUID, [DefaultParameterValue("")] string Documentation) => false;

        /// <summary>
        /// SetNotVisibleAccountantLess 
        /// </summary>
        public virtual bool SetNotVisibleAccountantLess(string GUID, [DefaultParameterValue("")] string Documentation) => false;

        /// <summary>
        /// SetNotVisibleForAuditorLimited 
        /// </summary>
        public virtual bool SetNotVisibleForAuditorLimited(string GUID, [DefaultParameterValue("")] string Documentation) => false;

        /// <summary>
        /// SetNotVisibleForAuditorMinimal 
        /// </summary>
        public virtual bool SetNotVisibleForAuditorMinimal(string GUID, [DefaultParameterValue("")] string Documentation) => false;

        /// <summary>
        /// AmountOfDocumentationCount 
        /// </summary>
        public virtual int AmountOfDocumentationCount() => 0;

        /// <summary>
        /// AmountOfDocumentationId 
        /// </summary>
        public virtual string AmountOfDocumentationId(int I, bool LanguageIndependentText) => throw new Exception("InternalError: AmountOfDocumentationId");

        /// <summary>
        /// AmountOfDocumentationIdToIndex 
        /// </summary>
        public virtual int AmountOfDocumentationIdToIndex(string LanguageIndependentText)
        {
            // The count comes from the virtual AmountOfDocumentationCount, which is 0 here, so in
            // the base class the loop never runs and -1 is returned. A subclass that raises the
            // count must also override AmountOfDocumentationId, whose base version throws.
            int count = AmountOfDocumentationCount();
            for (int index = 0; index < count; index++)
            {
                // Compares against the language-independent form of each id with SameText,
                // ignoring case, and returns the first matching index. For example, if index 2's
                // id is "Full", then "full" returns 2.
                if (SysUtils.SameText(AmountOfDocumentationId(index, true), LanguageIndependentText)) return index;
            }

            // -1 means no id matched; callers must check for it before using the value as an
            // index.
            return -1;
        }

        /// <summary>
        /// AuditorDocumentationOptionCount 
        /// </summary>
        public virtual int AuditorDocumentationOptionCount() => 0;

        /// <summary>
        /// AuditorDocumentationOption 
        /// </summary>
        public virtual MvDocumentationGuideUnit.TDocumentationOption AuditorDocumentationOption(int I) => (MvDocumentationGuideUnit.TDocumentationOption)I;

        /// <summary>
        /// ShowAuditorDocumentationOptions 
        /// </summary>
        public virtual bool ShowAuditorDocumentationOptions() => false;

        /// <summary>
        /// Destroy 
        /// </summary>
        public void Free() => TObjectHelper.Free(this);

        /// <summary>
        /// These members delegate to TObjectHelper, passing either the instance or the class handle
        /// Self, to give object-style class information: the class reference and name, the parent
        /// class, type info, inheritance checks, method and field lookup by name, and message
        /// dispatch.
        /// </summary>
        [return: TAliasType(typeof(ObjectClassRef))]
        public ObjectClassRef ClassType() => TObjectHelper.ClassType(this);

        /// <summary>
        /// Returns the name of the class that Self refers to.
        /// </summary>
        [TMethod(4)]
        public static string ClassName(TBaseCountrySpecific.ClassSelfHandle Self) => TObjectHelper.ClassName(Self);

        /// <summary>
        /// Checks whether the class that Self refers to has the given name.
        /// </summary>
        [TMethod(4)]
        public static bool ClassNameIs(TBaseCountrySpecific.ClassSelfHandle Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);

        /// <summary>
        /// Returns the parent class of the class that Self refers to.
        /// </summary>
        [TMethod(4)]
        [return: TAliasType(typeof(ObjectClassRef))]
        public static ObjectClassRef ClassParent(TBaseCountrySpecific.ClassSelfHandle Self) => TObjectHelper.ClassParent(Self);

        /// <summary>
        /// Returns the runtime type information for the class that Self refers to.
        /// </summary>
        [TMethod(4)]
        public static System.Type ClassInfo(TBaseCountrySpecific.ClassSelfHandle Self) => TObjectHelper.ClassInfo(Self);

        /// <summary>
        /// Checks whether the class that Self refers to inherits from AClass.
        /// </summary>
        [TMethod(4)]
        public static bool InheritsFrom(TBaseCountrySpecific.ClassSelfHandle Self, ObjectClassRef AClass) => TObjectHelper.InheritsFrom(Self, AClass);

        /// <summary>
        /// Looks up a method by name on the class that Self refers to.
        /// </summary>
        [TMethod(4)]
        public static MemberInfo MethodAddress(TBaseCountrySpecific.ClassSelfHandle Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);

        /// <summary>
        /// Returns the name of the method that ACode refers to, looked up on the class that Self
        /// refers to.
        /// </summary>
        [TMethod(4)]
        public static string MethodName(TBaseCountrySpecific.ClassSelfHandle Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);

        /// <summary>
        /// Looks up a field of this instance by name.
        /// </summary>
        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);

        /// <summary>
        /// Passes the message to TObjectHelper.Dispatch for this instance; the message is passed by
        /// reference, so the helper can replace it.
        /// </summary>
        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);

        /// <summary>
        /// Runs the static constructor of the CountrySpecificBaseUnit unit class before this class
        /// is first used, so that unit's initialisation has already run when any member here
        /// executes.
        /// </summary>
        static TBaseCountrySpecific() => RuntimeHelpers.RunClassConstructor(typeof(global::CountrySpecificBaseUnit.Units.CountrySpecificBaseUnit).TypeHandle);
    }
}
