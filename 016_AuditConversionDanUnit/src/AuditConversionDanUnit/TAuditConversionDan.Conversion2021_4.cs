/*
 * Registers a new Covid 19 final-settlement checklist form under an existing navigation item, then
 * rewrites which documentation levels a fixed list of navigation items belong to. The new form is
 * created, tagged with its own level and attached before any level edits. Three nested flag sets
 * are built (fullLevels inside auditLevels inside allLevels), and each GUID-identified item is
 * assigned one of them through EditAmountOfDocumentation. The only state shared between steps is
 * the storage object cast once at the start.
 */
namespace AuditConversionDanUnit {
    public partial class TAuditConversionDan : AuditConversionUnit.TAuditConversion {
        /// <summary>
        /// Upgrade step from 2021_1 to 2021_4; it takes no arguments and works only on
        /// AppStorageUnit, which every call below receives as appStorage.
        /// </summary>
        internal void UpgradeFrom2021_1To2021_4() {
            // The cast throws InvalidCastException if AppStorageUnit is not a TAuditStorageUnit,
            // so the step stops before anything is changed.
            AuditStorageUnit.TAuditStorageUnit appStorage = ((AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit));
            // This parent item is looked up by GUID and receives the new form; the same GUID also
            // gets allLevels further down.
            MvNavigationTreeUnit.TItemMd unknownMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{C98AC448-5B6B-4EB2-9E6B-EE80B175DB99}", appStorage);
            // The form item is built from the generic checklist model class, with key
            // "covid19-endstate" and its own GUID. SetAmountOfDocumentation tags it with
            // amCovidEnd only, and the result is passed to AddModel.
            unknownMd.AddModel(CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.TMd.ClassName(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance), "covid19-endstate", "Covid 19 Kompensation slutafregning", 0, "{DD66AB19-A4E1-4FAB-A860-FDB855E5A05B}", false, false, MvNavigationTreeUnit.TItemType.itForm, true, MvNavigationTreeUnit.TVisible.vsNotSet), MvNavigationTreeUnit.TAmountOfDocumentationSet.amCovidEnd), true);
            // The narrowest set: seven named levels, including amCovidEnd, so every set built
            // below also covers the new form's level.
            MvNavigationTreeUnit.TAmountOfDocumentationSet fullLevels = MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal
                | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited
                | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull
                | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full
                | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add
                | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre
                | MvNavigationTreeUnit.TAmountOfDocumentationSet.amCovidEnd;
            // Extends fullLevels with the three amFull_ variants Min, Lim and Acc, giving ten
            // names. An item assigned this set is shown for those levels but not for the four
            // added next.
            MvNavigationTreeUnit.TAmountOfDocumentationSet auditLevels = fullLevels
                | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min
                | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim
                | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc;
            // The widest set adds amFound, amChange, amBudg and amMoms to auditLevels. For
            // example, an item marked amMoms is reached only through this set.
            MvNavigationTreeUnit.TAmountOfDocumentationSet allLevels = auditLevels
                | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound
                | MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange
                | MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg
                | MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms;
            // Each call replaces the level set of the item with the given GUID. Most items get
            // allLevels, so the order of these calls does not change which set each item ends up
            // with.
            EditAmountOfDocumentation(appStorage, "{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", allLevels);
            EditAmountOfDocumentation(appStorage, "{A4C6D2E6-E26F-443B-A22B-F9BB801AF840}", allLevels);
            EditAmountOfDocumentation(appStorage, "{ACF9A4BD-3D3B-424A-858E-AE157D57DC9E}", allLevels);
            EditAmountOfDocumentation(appStorage, "{B676FE9A-B6BA-405B-AE30-208532140E1E}", allLevels);
            EditAmountOfDocumentation(appStorage, "{69AF2BA9-F6DD-408F-85A4-E263D430262B}", allLevels);
            EditAmountOfDocumentation(appStorage, "{9E2AA459-3E4F-4C1D-8C95-EEFC97D1009B}", allLevels);
            EditAmountOfDocumentation(appStorage, "{DDE224D1-5B43-4D9C-AAE9-9F90CD856DBF}", allLevels);
            // These two items are limited to auditLevels, so they fall outside the four levels
            // only allLevels adds.
            EditAmountOfDocumentation(appStorage, "{639D2AED-33CE-459A-B1EA-9BE5F6A95801}", auditLevels);
            EditAmountOfDocumentation(appStorage, "{BDBCCD50-7954-4878-A88F-69C27EDBAD40}", auditLevels);
            EditAmountOfDocumentation(appStorage, "{C98AC448-5B6B-4EB2-9E6B-EE80B175DB99}", allLevels);
            EditAmountOfDocumentation(appStorage, "{1E3A239F-BB46-4BF3-9F39-CDE6A641B654}", allLevels);
            // These two items get the narrowest set, fullLevels, which leaves out the amFull_
            // variants as well as the four extra levels.
            EditAmountOfDocumentation(appStorage, "{66AB0C7A-1BFA-4F5F-B883-5E86CCB28E53}", fullLevels);
            EditAmountOfDocumentation(appStorage, "{8459637E-BFC1-44C1-9B9B-563BDFDA7B59}", fullLevels);
            EditAmountOfDocumentation(appStorage, "{445C7733-B13B-49FC-B6DA-447E7C66E8C3}", allLevels);
            EditAmountOfDocumentation(appStorage, "{9C791C62-77C3-458D-B0D4-23097D70C8AC}", allLevels);
            EditAmountOfDocumentation(appStorage, "{F470ED0C-8625-4BEA-9F87-8BCF4744B179}", allLevels);
            EditAmountOfDocumentation(appStorage, "{EF160FA0-8ECC-40CF-A323-206547B6E51F}", allLevels);
            EditAmountOfDocumentation(appStorage, "{4D373CD1-260B-4B07-BD17-656FAC55BA32}", allLevels);
            EditAmountOfDocumentation(appStorage, "{FE88E72E-E591-4B6D-9645-8498FC79E12E}", allLevels);
            EditAmountOfDocumentation(appStorage, "{8931815c-2d10-4710-97b6-626c203b9d92}", allLevels);
            EditAmountOfDocumentation(appStorage, "{4FC0A957-5DF3-4555-B4B4-5580A222188B}", allLevels);
            EditAmountOfDocumentation(appStorage, "{5B7D90CD-745D-4382-A9B3-B7E001B930FE}", allLevels);
            EditAmountOfDocumentation(appStorage, "{C6785943-93DB-4C92-AB54-F09E64936056}", allLevels);
            EditAmountOfDocumentation(appStorage, "{15A9F1E6-0EFF-47C7-BEB4-2A4F0121CAB5}", allLevels);
            EditAmountOfDocumentation(appStorage, "{EDAD9DAE-64F9-42E6-836F-71A7BA51D226}", allLevels);
            EditAmountOfDocumentation(appStorage, "{ADC6B2C5-2E49-4834-A0AB-95D39DB235C3}", allLevels);
            EditAmountOfDocumentation(appStorage, "{1F8F47EE-4F3B-4762-B8E0-6B08EC3698B9}", allLevels);
            EditAmountOfDocumentation(appStorage, "{505E8DFB-F993-4C72-A7A5-325DCA143C3D}", allLevels);
            EditAmountOfDocumentation(appStorage, "{A513B4E4-772A-4178-BF3E-31FC484D5EA8}", allLevels);
            EditAmountOfDocumentation(appStorage, "{7BA7A806-CAA3-4E16-9E40-122893B74339}", allLevels);
            EditAmountOfDocumentation(appStorage, "{D251F1A6-F2B5-4F81-B703-6BEAFEEB5F27}", allLevels);
            EditAmountOfDocumentation(appStorage, "{9956C756-CCA8-4919-BB28-84FCE9020905}", allLevels);
            EditAmountOfDocumentation(appStorage, "{9670A748-99F2-4020-98D3-1C708B217446}", allLevels);
            EditAmountOfDocumentation(appStorage, "{85DBA5E1-1BE3-44C4-9C74-0EC6F951ACA1}", allLevels);
            EditAmountOfDocumentation(appStorage, "{4D8CC417-29AC-43FD-A005-B2AA25338708}", allLevels);
        }
    }
}
