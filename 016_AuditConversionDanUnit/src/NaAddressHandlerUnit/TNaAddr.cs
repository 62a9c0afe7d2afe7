/*
 * Resolves named addresses such as "name", "user-adr[2]" or "modauditreport-selected-X" into
 * values for a data provider, taking them from company data, customer info, modified-audit-report
 * settings or the clock. Each accessor casts the incoming address to TNaCyveviaAddress, passes it
 * to NA_PatchAddress with the loop context, splits off any trailing "[n]" index with
 * RemoveIndexFromAddress, and then picks a branch by comparing the bare name case-insensitively.
 * ValueType classifies the same names that ValueAsString, ValueAsBoolean and ValueAsDateTime read,
 * so a name added to one side must also be added to the other. The Delphi-style object members at
 * the end forward to TObjectHelper.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace NaAddressHandlerUnit
{
    [Elrevia.Delphi.TUnitName("NaAddressHandlerUnit")]
    public partial class TNaAddr : DataProviderItemInterfaceUnit.IDataProviderItem
    {
        /// <summary>
        /// Storage handle passed to every TCompData and TModifyedAuditReportHandler call below; the
        /// static FinancialYearLabel reads it through its Self parameter.
        /// </summary>
        internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;

        public TNaAddr(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            FAppStorageUnit = AppStorageUnit;
        }

        /// <summary>
        /// Delphi-style substring with a 1-based Index. A null string, an Index outside 1..Length
        /// or a Count of zero or less gives "" instead of throwing.
        /// </summary>
        private static string Copy(string S, int Index, int Count)
        {
            if (S == null || Index < 1 || Index > S.Length || Count <= 0)
                return "";
            // Count is clamped to the characters that remain, so Copy("abc", 2, 10) gives "bc".
            // The prefix-stripping calls below rely on this by passing the whole length as Count
            // to mean "the rest of the string".
            return S.Substring(Index - 1, System.Math.Min(Count, S.Length - Index + 1));
        }

        /// <summary>
        /// Splits "name[n]" into the name and the integer n. For "user-adr[2]", '[' is at position
        /// 9, so AddrStr is "user-adr", the rest is "2]", ']' is at position 2, and Index becomes 2
        /// with a result of true. Without a '[' the whole address is the name. The callers here
        /// read only AddrStr and Index, not the result.
        /// </summary>
        public bool RemoveIndexFromAddress(NaCyveviaAddressUnit.TNaCyveviaAddress Address, out string AddrStr, out int Index)
        {
            int i;
            bool R = false;
            // Index starts at 0, so a missing, unclosed or unparsable index reads the same as an
            // explicit "[0]".
            Index = 0;
            string S = Address.Address;
            // Pos returns a 1-based position, and 0 when the character is absent.
            i = Elrevia.Delphi.Units.System.Pos("[", S);
            if (i > 0)
            {
                AddrStr = Copy(S, 1, i - 1);
                // The 1-based position i equals the 0-based index of the character after '[', so
                // this drops everything up to and including the bracket.
                S = S.Substring(i);
                i = Elrevia.Delphi.Units.System.Pos("]", S);
                if (i > 0)
                {
                    try
                    {
                        // Text between the brackets that StrToInt rejects raises an exception. The
                        // catch swallows it, leaving Index at 0 and the result false, while
                        // AddrStr keeps the name before '['.
                        Index = SysUtils.StrToInt(Copy(S, 1, i - 1));
                        R = true;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else
                AddrStr = S;
            return R;
        }

        /// <summary>
        /// Year label for "financial-year-or-year". A financial year that matches a calendar year
        /// is shown as the year alone; otherwise the whole financial-year text is returned. Self
        /// stands in for the instance because the method is static.
        /// </summary>
        static string FinancialYearLabel(
            [System.Runtime.InteropServices.In] TNaAddr Self
          , int Index
        )
        {
            // The address index is shifted by one before it reaches TCompData, so no index or
            // "[0]" asks for year 1 and "[1]" asks for year 2.
            if (CompDataUnit.TCompData.IsFinancialYearACalendarYear(Self.FAppStorageUnit, Index + 1))
                return CompDataUnit.TCompData.GetFinancialYearOnlyAsYear(Self.FAppStorageUnit, Index + 1);
            else
                return CompDataUnit.TCompData.GetWholeFinancialYear(Self.FAppStorageUnit, Index + 1);
        }

        /// <summary>
        /// Every value accessor calls this with its loop stack and provider defaults, after the
        /// cast and before the index is split off.
        /// </summary>
        public void NA_PatchAddress(
            LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators
          , ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList
          , NaCyveviaAddressUnit.TNaCyveviaAddress Address
        )
        {
        }

        public object GetAsObject()
        {
            return this;
        }

        /// <summary>
        /// Both section hooks return false for any section data.
        /// </summary>
        public bool InitSectionData([System.Runtime.InteropServices.In] string SectionData)
        {
            bool R = default;
            return R;
        }

        public bool DoneSectionData([System.Runtime.InteropServices.In] string SectionData)
        {
            bool R = default;
            return R;
        }

        /// <summary>
        /// The match is ordinal and therefore case-sensitive. This handler claims only the exact id
        /// of the TNaCyveviaAddressFactory.
        /// </summary>
        public bool HandleFactoryId([System.Runtime.InteropServices.In] string FactoryId)
        {
            bool R = default;
            R = string.CompareOrdinal(NaCyveviaAddressFactoryUnit.TNaCyveviaAddressFactory.FactoryId(), FactoryId) == 0;
            return R;
        }

        /// <summary>
        /// Tells the caller which ValueAs method fits an address: atString for the names
        /// ValueAsString serves, atDateTime for "today"/"now", atBoolean for the ValueAsBoolean
        /// names, otherwise atUnknown. The index is not range-checked here, so "user-adr[7]" is
        /// typed atString even though ValueAsString returns "" for it.
        /// </summary>
        public CyveviaAddressInterfaceUnit.TAddressType ValueType(
            LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators
          , ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList
          , CyveviaAddressInterfaceUnit.ICyveviaAddress Address
        )
        {
            CyveviaAddressInterfaceUnit.TAddressType R = default;
            string AddrStr = default;
            int Index = default;
            NaCyveviaAddressUnit.TNaCyveviaAddress A = default;
            // Every accessor casts the address to TNaCyveviaAddress. An address from another
            // provider fails this cast with an InvalidCastException.
            A = (NaCyveviaAddressUnit.TNaCyveviaAddress)Address.GetAsObject();
            NA_PatchAddress(PrevLoopIterators, ProviderDefaultList, A);
            RemoveIndexFromAddress(A, out AddrStr, out Index);
            // The modauditreport-* checks test for the prefix anywhere in the name, not only at
            // its start. "modauditreport-category-nice-X" already matches the plain category
            // prefix, so both forms are typed atString.
            if (SysUtils.SameText(AddrStr, "version") || SysUtils.SameText(AddrStr, "application") || SysUtils.SameText(AddrStr, "user-clientno") || SysUtils.SameText(AddrStr, "user-info") || SysUtils.SameText(AddrStr, "user-name") || SysUtils.SameText(AddrStr, "user-title") || SysUtils.SameText(AddrStr, "user-adr") || SysUtils.SameText(AddrStr, "financial-year") || SysUtils.SameText(AddrStr, "financial-year-or-year") || SysUtils.SameText(AddrStr, "company-type") || SysUtils.SameText(AddrStr, "name") || SysUtils.SameText(AddrStr, "clientno") || SysUtils.SameText(AddrStr, "ssn") || SysUtils.SameText(AddrStr, "street") || SysUtils.SameText(AddrStr, "street2") || SysUtils.SameText(AddrStr, "town") || SysUtils.SameText(AddrStr, "zipcode") || SysUtils.SameText(AddrStr, "country") || SysUtils.SameText(AddrStr, "parent-ssn") || SysUtils.SameText(AddrStr, "e-mail") || SysUtils.SameText(AddrStr, "web-address") || SysUtils.SameText(AddrStr, "client-responsible") || SysUtils.SameText(AddrStr, "audit-responsible") || SysUtils.SameText(AddrStr, "mobile-phone") || SysUtils.SameText(AddrStr, "firm-phone") || SysUtils.SameText(AddrStr, "firm-fax") || SysUtils.SameText(AddrStr, "financial-year-start") || SysUtils.SameText(AddrStr, "financial-year-end") || StrUtils.AnsiContainsStr(AddrStr, "modauditreport-text-") || StrUtils.AnsiContainsStr(AddrStr, "modauditreport-category-") || StrUtils.AnsiContainsStr(AddrStr, "modauditreport-category-nice-") || StrUtils.AnsiContainsStr(AddrStr, "modauditreport-caption-"))
                R = CyveviaAddressInterfaceUnit.TAddressType.atString;
            else
                if (SysUtils.SameText(A.Address, "today") || SysUtils.SameText(A.Address, "now"))
                R = CyveviaAddressInterfaceUnit.TAddressType.atDateTime;
            else
                if (SysUtils.SameText(AddrStr, "insert-qualified-opinion") || SysUtils.SameText(AddrStr, "use-modifyed-auditreport") || SysUtils.SameText(AddrStr, "conclusion-with-reservation") || SysUtils.SameText(AddrStr, "offensive-conclusion") || SysUtils.SameText(AddrStr, "lack-of-conclusion") || SysUtils.SameText(AddrStr, "conclusion-with-reservation2") || SysUtils.SameText(AddrStr, "offensive-conclusion2") || SysUtils.SameText(AddrStr, "lack-of-conclusion2") || SysUtils.SameText(AddrStr, "conclusion-with-reservation3") || SysUtils.SameText(AddrStr, "offensive-conclusion3") || SysUtils.SameText(AddrStr, "lack-of-conclusion3") || StrUtils.AnsiContainsStr(AddrStr, "modauditreport-selected-") || StrUtils.AnsiContainsStr(AddrStr, "modauditreport-high-light-") || StrUtils.AnsiContainsStr(AddrStr, "modauditreport-equal-to-one-in-category-") || StrUtils.AnsiContainsStr(AddrStr, "modauditreport-more-then-one-in-category-"))
                R = CyveviaAddressInterfaceUnit.TAddressType.atBoolean;
            else
                R = CyveviaAddressInterfaceUnit.TAddressType.atUnknown;
            // Checks run in order and the first match wins, so a name on both the string and
            // boolean lists would be typed atString.
            return R;
        }

        /// <summary>
        /// Reads yes/no flags from the modified-audit-report handler (and one from the
        /// qualified-opinion handler factory instance), using exact names or a prefix followed by a
        /// category. Names that match nothing give false.
        /// </summary>
        public bool ValueAsBoolean(
            LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators
          , ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList
          , CyveviaAddressInterfaceUnit.ICyveviaAddress Address
        )
        {
            NaCyveviaAddressUnit.TNaCyveviaAddress A = default;
            bool R = default;
            string AddrStr = default;
            int Index = default;
            string Category = "";
            A = (NaCyveviaAddressUnit.TNaCyveviaAddress)Address.GetAsObject();
            NA_PatchAddress(PrevLoopIterators, ProviderDefaultList, A);
            RemoveIndexFromAddress(A, out AddrStr, out Index);
            // These exact-name cases ignore any index; "lack-of-conclusion[3]" resolves like
            // "lack-of-conclusion".
            if (SysUtils.SameText(AddrStr, "insert-qualified-opinion"))
                R = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.UseQualifiedOpinion(QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.QualifiedOpininionHandlerFactory.Instance);
            else
                if (SysUtils.SameText(AddrStr, "use-modifyed-auditreport"))
                R = ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetUseModifyedAuditReport(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "conclusion-with-reservation"))
                R = ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetConclusionWithReservation(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "offensive-conclusion"))
                R = ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetOffensiveConclusion(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "lack-of-conclusion"))
                R = ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetLackOfConclusion(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "conclusion-with-reservation2"))
                R = ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetConclusionWithReservation2(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "offensive-conclusion2"))
                R = ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetOffensiveConclusion2(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "lack-of-conclusion2"))
                R = ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetLackOfConclusion2(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "conclusion-with-reservation3"))
                R = ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetConclusionWithReservation3(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "offensive-conclusion3"))
                R = ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetOffensiveConclusion3(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "lack-of-conclusion3"))
                R = ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetLackOfConclusion3(FAppStorageUnit);
            else
                if (StrUtils.AnsiContainsStr(AddrStr, "modauditreport-selected-"))
            {
                // The prefix is 24 characters long, so position 25 is the first character after
                // it: "modauditreport-selected-Risk" gives the category "Risk". A bare prefix
                // leaves an empty category and the result false.
                Category = Copy(AddrStr, 25, AddrStr?.Length ?? 0);
                if (!string.IsNullOrEmpty(Category))
                    R = ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetcSelectedText(FAppStorageUnit, Category);
                else
                    R = false;
            }

            else
                if (StrUtils.AnsiContainsStr(AddrStr, "modauditreport-high-light-"))
            {
                // "modauditreport-high-light-" is 26 characters long, so the category starts at
                // position 27.
                Category = Copy(AddrStr, 27, AddrStr?.Length ?? 0);
                if (!string.IsNullOrEmpty(Category))
                    R = ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetcHighLight(FAppStorageUnit, Category);
                else
                    R = false;
            }

            else
            {
                string S = default;
                // Both category-count branches first turn the category into its text with
                // GetTextCategory(..., false) and query modifications only when that text is
                // non-empty; otherwise the result stays false.
                if (StrUtils.AnsiContainsStr(AddrStr, "modauditreport-equal-to-one-in-category-"))
                {
                    R = false;
                    // The prefix is 40 characters long, so the category starts at position 41.
                    Category = Copy(AddrStr, 41, AddrStr?.Length ?? 0);
                    if (!string.IsNullOrEmpty(Category))
                    {
                        S = ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetTextCategory(FAppStorageUnit, Category, false);
                        if (!string.IsNullOrEmpty(S))
                            R = ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.IsThereModificationsInCategory(FAppStorageUnit, S, 1, true);
                    }

                }

                else
                    if (StrUtils.AnsiContainsStr(AddrStr, "modauditreport-more-then-one-in-category-"))
                {
                    // "modauditreport-more-then-one-in-category-" is 41 characters long, so the
                    // category starts at position 42.
                    Category = Copy(AddrStr, 42, AddrStr?.Length ?? 0);
                    if (!string.IsNullOrEmpty(Category))
                    {
                        S = ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetTextCategory(FAppStorageUnit, Category, false);
                        if (!string.IsNullOrEmpty(S))
                            R = ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.IsThereModificationsInCategory(FAppStorageUnit, S, 1, false);
                    }
                }
            }

            // R keeps its default of false when no branch assigns it.
            return R;
        }

        /// <summary>
        /// Casts and patches like the other accessors, so an address from another provider raises
        /// InvalidCastException here as well; the result is the default integer 0.
        /// </summary>
        public int ValueAsInteger(
            LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators
          , ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList
          , CyveviaAddressInterfaceUnit.ICyveviaAddress Address
        )
        {
            NaCyveviaAddressUnit.TNaCyveviaAddress A = default;
            int R = default;
            A = (NaCyveviaAddressUnit.TNaCyveviaAddress)Address.GetAsObject();
            NA_PatchAddress(PrevLoopIterators, ProviderDefaultList, A);
            return R;
        }

        /// <summary>
        /// Performs the same cast, patch and index split as the other accessors and returns the
        /// default 0.0.
        /// </summary>
        public double ValueAsFloat(
            LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators
          , ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList
          , CyveviaAddressInterfaceUnit.ICyveviaAddress Address
        )
        {
            NaCyveviaAddressUnit.TNaCyveviaAddress A = default;
            double R = default;
            A = (NaCyveviaAddressUnit.TNaCyveviaAddress)Address.GetAsObject();
            NA_PatchAddress(PrevLoopIterators, ProviderDefaultList, A);
            string AddrStr = default;
            int Index = default;
            RemoveIndexFromAddress(A, out AddrStr, out Index);
            return R;
        }

        /// <summary>
        /// Returns the text for an address, or "" when the name is unknown or its index is out of
        /// range. Indexed names have limits: "user-adr" accepts only 1..3 and "user-info" only
        /// 0..8, both passed straight to CustomerInfo.get_Info. The financial-year names accept any
        /// index of 0 or more and add one to it. A negative index such as "[-1]" matches none of
        /// them and falls through to "".
        /// </summary>
        public string ValueAsString(
            LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators
          , ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList
          , CyveviaAddressInterfaceUnit.ICyveviaAddress Address
        )
        {
            NaCyveviaAddressUnit.TNaCyveviaAddress A = default;
            string AddrStr = default;
            int Index = default;
            string Category = "";
            A = (NaCyveviaAddressUnit.TNaCyveviaAddress)Address.GetAsObject();
            NA_PatchAddress(PrevLoopIterators, ProviderDefaultList, A);
            RemoveIndexFromAddress(A, out AddrStr, out Index);
            // The first matching test returns. "user-name" reads the same customer info slot as
            // "user-info[0]", and "user-title" the same as "user-info[4]". The exact comparisons
            // keep "financial-year" from matching "financial-year-start" or "financial-year-end".
            if (SysUtils.SameText(AddrStr, "version"))
                return AuditAppUnit.Units.AuditAppUnit.AuditApp.Version.Visual;
            else
                if (SysUtils.SameText(AddrStr, "application"))
                return "Revision";
            else
                if (SysUtils.SameText(AddrStr, "user-clientno"))
                return CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo.ID;
            else
                if (SysUtils.SameText(AddrStr, "user-name"))
                return CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo.get_Info(0);
            else
                if (SysUtils.SameText(AddrStr, "user-title"))
                return CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo.get_Info(4);
            else
                if (SysUtils.SameText(AddrStr, "user-adr") && 1 <= Index && Index <= 3)
                return CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo.get_Info(Index);
            else
                if (SysUtils.SameText(AddrStr, "user-info") && 0 <= Index && Index <= 8)
                return CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo.get_Info(Index);
            else
                if (SysUtils.SameText(AddrStr, "financial-year") && 0 <= Index)
                return CompDataUnit.TCompData.GetWholeFinancialYear(FAppStorageUnit, Index + 1);
            else
                if (SysUtils.SameText(AddrStr, "financial-year-or-year") && 0 <= Index)
                return FinancialYearLabel(this, Index);
            else
                if (SysUtils.SameText(AddrStr, "company-type"))
                return CompDataUnit.TCompData.GetCompanyType(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "name"))
                return CompDataUnit.TCompData.GetFirmName(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "clientno"))
                return CompDataUnit.TCompData.GetClientNo(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "ssn"))
                return CompDataUnit.TCompData.GetCompanyIdNo(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "street"))
                return CompDataUnit.TCompData.GetFirmAddress_Street(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "street2"))
                return CompDataUnit.TCompData.GetFirmAddress_2_Street(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "town"))
                return CompDataUnit.TCompData.GetFirmAddress_Town(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "zipcode"))
                return CompDataUnit.TCompData.GetFirmAddress_ZipCode(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "country"))
                return CompDataUnit.TCompData.GetFirmAddress_Country(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "parent-ssn"))
                return CompDataUnit.TCompData.GetParentIdNo(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "e-mail"))
                return CompDataUnit.TCompData.GetEmailAddr(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "web-address"))
                return CompDataUnit.TCompData.GetWebAddr(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "client-responsible"))
                return CompDataUnit.TCompData.GetClientResponsible(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "audit-responsible"))
                return CompDataUnit.TCompData.GetAuditResponsible(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "mobile-phone"))
                return CompDataUnit.TCompData.GetWholeFirmCellphone(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "firm-phone"))
                return CompDataUnit.TCompData.GetWholeFirmTelephone(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "firm-fax"))
                return CompDataUnit.TCompData.GetWholeFirmFax(FAppStorageUnit);
            else
                if (SysUtils.SameText(AddrStr, "financial-year-start") && 0 <= Index)
                return CompDataUnit.TCompData.GetStartFinancialYear(FAppStorageUnit, Index + 1);
            else
                if (SysUtils.SameText(AddrStr, "financial-year-end") && 0 <= Index)
                return CompDataUnit.TCompData.GetEndFinancialYear(FAppStorageUnit, Index + 1);
            else
                if (StrUtils.AnsiContainsStr(AddrStr, "modauditreport-text-"))
            {
                // "modauditreport-text-" is 20 characters long, so the category starts at position
                // 21 and maps to that category's text edit block.
                Category = Copy(AddrStr, 21, AddrStr?.Length ?? 0);
                if (!string.IsNullOrEmpty(Category))
                    return ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetTextEditBlock(FAppStorageUnit, Category);
                else
                    return "";
            }

            else
                if (StrUtils.AnsiContainsStr(AddrStr, "modauditreport-category-") && !StrUtils.AnsiContainsStr(AddrStr, "modauditreport-category-nice-"))
            {
                // The nice prefix also contains this plain one, so it is excluded here and left to
                // the next branch. The 24-character prefix puts the category at position 25, and
                // the text is fetched with the flag false.
                Category = Copy(AddrStr, 25, AddrStr?.Length ?? 0);
                if (!string.IsNullOrEmpty(Category))
                    return ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetTextCategory(FAppStorageUnit, Category, false);
                else
                    return "";
            }

            else
                if (StrUtils.AnsiContainsStr(AddrStr, "modauditreport-category-nice-"))
            {
                // "modauditreport-category-nice-" is 29 characters long, so the category starts at
                // position 30. This is the same lookup as above, with the flag true.
                Category = Copy(AddrStr, 30, AddrStr?.Length ?? 0);
                if (!string.IsNullOrEmpty(Category))
                    return ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetTextCategory(FAppStorageUnit, Category, true);
                else
                    return "";
            }

            else
                if (StrUtils.AnsiContainsStr(AddrStr, "modauditreport-caption-"))
            {
                // "modauditreport-caption-" is 23 characters long, so the category starts at
                // position 24.
                Category = Copy(AddrStr, 24, AddrStr?.Length ?? 0);
                if (!string.IsNullOrEmpty(Category))
                    return ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetTextCaption(FAppStorageUnit, Category);
                else
                    return "";
            }

            else
                return "";
        }

        /// <summary>
        /// Gives the current date for "today" and the current date and time for "now"; any other
        /// name gives a default TDateTime.
        /// </summary>
        public Elrevia.Delphi.TDateTime ValueAsDateTime(
            LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators
          , ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList
          , CyveviaAddressInterfaceUnit.ICyveviaAddress Address
        )
        {
            NaCyveviaAddressUnit.TNaCyveviaAddress A = (NaCyveviaAddressUnit.TNaCyveviaAddress)Address.GetAsObject();
            NA_PatchAddress(PrevLoopIterators, ProviderDefaultList, A);
            string AddrStr = default;
            int Index = default;
            RemoveIndexFromAddress(A, out AddrStr, out Index);
            // The index is split off first, so "today[1]" also returns today's date. ValueType,
            // however, compares the unsplit address and types only a bare "today" or "now" as a
            // date.
            if (SysUtils.SameText(AddrStr, "today"))
                return DateUtils.Today();
            else
                if (SysUtils.SameText(AddrStr, "now"))
                return SysUtils.Now();
            else
                return default;
        }

        /// <summary>
        /// The result is true for every address that passes the cast.
        /// </summary>
        public bool AnythingIn(
            LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators
          , ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList
          , CyveviaAddressInterfaceUnit.ICyveviaAddress Address
          , [System.Runtime.InteropServices.DefaultParameterValue(false)] bool EmptyIsAnything
        )
        {
            NaCyveviaAddressUnit.TNaCyveviaAddress A = default;
            bool R = true;
            A = (NaCyveviaAddressUnit.TNaCyveviaAddress)Address.GetAsObject();
            NA_PatchAddress(PrevLoopIterators, ProviderDefaultList, A);
            return R;
        }

        /// <summary>
        /// Performs the cast and patch and returns null, so no address of this provider yields a
        /// loop iterator.
        /// </summary>
        public LoopIteratorInterfaceUnit.ILoopIterator GetLoopIterator(
            LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators
          , ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList
          , CyveviaAddressInterfaceUnit.ICyveviaAddress LoopAddress
        )
        {
            NaCyveviaAddressUnit.TNaCyveviaAddress A = default;
            LoopIteratorInterfaceUnit.ILoopIterator R = default;
            A = (NaCyveviaAddressUnit.TNaCyveviaAddress)LoopAddress.GetAsObject();
            NA_PatchAddress(PrevLoopIterators, ProviderDefaultList, A);
            return R;
        }

        /// <summary>
        /// Object lifetime and type queries are forwarded to TObjectHelper with this instance.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public ObjectClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// The class-level helpers take the NaAddrFactory value as Self in place of an instance and
        /// forward it unchanged to TObjectHelper.
        /// </summary>
        public static string ClassName(
            TNaAddr.NaAddrFactory Self
        )
        {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(
            TNaAddr.NaAddrFactory Self
          , [System.Runtime.InteropServices.In] string Name
        )
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        public static ObjectClassRef ClassParent(
            TNaAddr.NaAddrFactory Self
        )
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static System.Type ClassInfo(
            TNaAddr.NaAddrFactory Self
        )
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(
            TNaAddr.NaAddrFactory Self
          , ObjectClassRef AClass
        )
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static System.Reflection.MemberInfo MethodAddress(
            TNaAddr.NaAddrFactory Self
          , [System.Runtime.InteropServices.In] string AName
        )
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(
            TNaAddr.NaAddrFactory Self
          , System.Reflection.MemberInfo ACode
        )
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// Name-based field lookup and message dispatch are also forwarded to TObjectHelper with
        /// this instance.
        /// </summary>
        public object FieldAddress(
            [System.Runtime.InteropServices.In] string AName
        )
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(
            ref object Message
        )
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Runs the type initializer of NaAddressHandlerUnit.Units.NaAddressHandlerUnit before
        /// TNaAddr is first used, so that unit's static setup has happened by then. The runtime
        /// runs a type initializer at most once, so repeated calls do nothing.
        /// </summary>
        static TNaAddr()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NaAddressHandlerUnit.Units.NaAddressHandlerUnit).TypeHandle);
        }

    }
}
