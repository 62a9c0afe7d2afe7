/*
 * Marks each node of a model tree with the documentation amounts it belongs to.
 * ApplyDocumentationAmounts walks an item and its descendants depth first. For each node it asks
 * IsNodeVisible once per amount mode string: minimal, limited, full and five combined full modes.
 * It then sets the matching TAmountOfDocumentationSet flag through TBaseCountrySpecific.
 * IsNodeVisible decides from the node's ManuallyChecked state, its SmallDocumentation flag, the
 * guide's LargeDocumentation setting and per-Id checks on the country-specific part of the audit
 * storage.
 */
namespace AuditConversionDanUnit
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.Classes;
    using Elrevia.Delphi.Consts;
    using Elrevia.Delphi.Data;
    using Elrevia.Delphi.Windows;
    using MvBasicNavOutlookGUIUnit;
    using MvClutilityUnit;
    using MvControlsArithmeticHandlerUnit;
    using MvDocumentationGuideUnit;
    using MvEnterpriseQualityUnit;
    using MvEnterpriseReportUnit;
    using MvEnterpriseUnit;
    using MvEnterpriseUpdaterFollowUnit;
    using MvEnterpriseUpdaterUnit;
    using MvFormValidationUnit;
    using MvInspectionAssignUnit;
    using MvNavigationTreeUnit;
    using System.Runtime.InteropServices;

    [TUnitName("AuditConversionDanUnit")]
    public partial class TAuditConversionDan : AuditConversionUnit.TAuditConversion
    {
        /// <summary>
        /// Returns whether aNode, identified by Id, falls inside the documentation amount named by
        /// StrMd. Three cases are tried in order: a rejection for nodes switched off by hand, then
        /// the combined modes (any string other than full, minimal and limited), then the three
        /// plain modes.
        /// </summary>
        private static bool IsNodeVisible(
            [In] TAuditConversionDan Self,
            TItemMd aNode,
            string Id,
            string StrMd)
        {
           bool a;
           // The cast expects AppStorageUnit to be a TAuditStorageUnit; any other type throws
           // InvalidCastException. Its CountrySpecific object supplies the per-Id exclusion checks
           // below.
           var localAppStorageUnit = ((AuditStorageUnit.TAuditStorageUnit) Self.AppStorageUnit).CountrySpecific;
           // A node switched off by hand is hidden in every mode but full, unless the guide
           // reports large documentation, in which case it falls through. For full this case never
           // applies, and the plain-mode case then returns true whatever the node state.
           if (aNode.ManuallyChecked == TVisible.vsOff && Elrevia.Delphi.Units.System.WStrCmp(StrMd, "full") != 0 && !(TMvDocumentationGuideModel.LargeDocumentation(TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, Self.AppStorageUnit))) a = false;
           else if (Elrevia.Delphi.Units.System.WStrCmp(StrMd, "full") != 0 && Elrevia.Delphi.Units.System.WStrCmp(StrMd, "minimal") != 0 && Elrevia.Delphi.Units.System.WStrCmp(StrMd, "limited") != 0) {
              int i;
              // Base visibility is 1 when the node is switched on by hand, or has the default
              // ManuallyChecked value and is marked SmallDocumentation; otherwise it is 0.
              if (aNode.ManuallyChecked != TVisible.vsOn && (aNode.ManuallyChecked != default(TVisible) || !(aNode.SmallDocumentation))) i = 0;
              else i = 1;
              a = i != 0;
              // Each combined mode runs its own exclusion checks, and any that returns true hides
              // the node. fullmin runs minimal, limited and full; fulllim runs limited and full;
              // fullfull runs full; fullacc runs the accountant check; fulladd runs none.
              if (Elrevia.Delphi.Units.System.WStrCmp(StrMd, "") != 0 && Elrevia.Delphi.Units.System.WStrCmp(StrMd, "fullmin") == 0 && localAppStorageUnit.SetNotVisibleForAuditorMinimal(Id, StrMd)) a = false;
              if (Elrevia.Delphi.Units.System.WStrCmp(StrMd, "fulllim") == 0 || Elrevia.Delphi.Units.System.WStrCmp(StrMd, "fullmin") == 0) if (localAppStorageUnit.SetNotVisibleForAuditorLimited(Id, StrMd)) a = false;
              if (Elrevia.Delphi.Units.System.WStrCmp(StrMd, "fulllim") == 0 || Elrevia.Delphi.Units.System.WStrCmp(StrMd, "fullmin") == 0 || Elrevia.Delphi.Units.System.WStrCmp(StrMd, "fullfull") == 0) if (localAppStorageUnit.SetNotVisibleForAuditorFull(Id, StrMd)) a = false;
              if (Elrevia.Delphi.Units.System.WStrCmp(StrMd, "fullacc") == 0 && localAppStorageUnit.SetNotVisibleAccountantLess(Id, StrMd)) a = false;
              // Being switched on by hand overrides every exclusion above, so this line must stay
              // last.
              if (aNode.ManuallyChecked == TVisible.vsOn) a = true;
           }
           else {
              // In the plain modes a node switched on by hand is visible. Otherwise the else chain
              // below, bound to the inner if, calls checks on the country-specific class metadata.
              // Example: default state, SmallDocumentation true, mode limited gives true unless
              // RemoveAsVisibleInLimitedDoc returns true for Id.
              a = (aNode.ManuallyChecked == TVisible.vsOn);
              if (!(a)) if (Elrevia.Delphi.Units.System.WStrCmp(StrMd, "minimal") == 0 && (
                 Elrevia.Delphi.Units.System.GetMetaFromObject(localAppStorageUnit)
                 as CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle).AddVisibleInMinimalDoc(Id)) a = true;
              else if (Elrevia.Delphi.Units.System.WStrCmp(StrMd, "limited") == 0 && aNode.SmallDocumentation && !((Elrevia.Delphi.Units.System.GetMetaFromObject(localAppStorageUnit) as CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle).RemoveAsVisibleInLimitedDoc(Id))) a = true;
              else if (Elrevia.Delphi.Units.System.WStrCmp(StrMd, "full") == 0) a = true;
              else a = false;
           }
           return a;
        }
        
        /// <summary>
        /// Flags Item, then recurses into its children. When ParentNode is null nothing happens,
        /// children included. ParentNode is passed down unchanged, so it only acts as that gate.
        /// </summary>
        private static void ApplyDocumentationAmounts(
            [In] TAuditConversionDan Self,
            TItemMd ParentNode,
            TItemMd Item,
            [DefaultParameterValue(true)] bool StartLevel)
        {
            if (ParentNode != null)
            {
               // Minimal is the only amount cleared when the check fails; every other amount keeps
               // a flag already set.
               if (IsNodeVisible(Self, Item, Item.Id, "minimal")) CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, TAmountOfDocumentationSet.amMinimal);
               else CountrySpecificBaseUnit.TBaseCountrySpecific.RemoveAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, TAmountOfDocumentationSet.amMinimal);
               if (IsNodeVisible(Self, Item, Item.Id, "limited")) CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, TAmountOfDocumentationSet.amLimited);
               if (IsNodeVisible(Self, Item, Item.Id, "full")) CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, TAmountOfDocumentationSet.amFull);
               if (IsNodeVisible(Self, Item, Item.Id, "fullmin")) CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, TAmountOfDocumentationSet.amFull_Min);
               if (IsNodeVisible(Self, Item, Item.Id, "fulllim")) CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, TAmountOfDocumentationSet.amFull_Lim);
               if (IsNodeVisible(Self, Item, Item.Id, "fullfull")) CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, TAmountOfDocumentationSet.amFull_Full);
               if (IsNodeVisible(Self, Item, Item.Id, "fullacc")) CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, TAmountOfDocumentationSet.amFull_Acc);
               if (IsNodeVisible(Self, Item, Item.Id, "fulladd")) CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, Item, TAmountOfDocumentationSet.amFull_Add);
               var varOrdinal = 0;
               // Children are visited by index 0 to ModelCount - 1. With ModelCount 0 the bound is
               // -1 and the loop is skipped; with 3 it visits 0, 1 and 2 and stops when the
               // counter reaches 3.
               int varCounter1 = Item.ModelCount() - 1;
               var varCounter2 = varOrdinal;
               if (varCounter1 >= varCounter2)
               {
                  do {
                     // A child's whole subtree is flagged before its next sibling is visited.
                     ApplyDocumentationAmounts(Self, ParentNode, (TItemMd) Item.GetModel(varCounter2), false);
                     varCounter2++;
                  } while (varCounter2 != varCounter1 + 1);
               }
            }
        }
    }
}
