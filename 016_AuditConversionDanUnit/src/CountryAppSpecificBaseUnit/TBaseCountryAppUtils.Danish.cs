/*
 * Supplies mostly Danish, country-specific answers for the shared audit application utilities:
 * status-line text, template file names, labels for file-name formats and conversion options, plan
 * default percentages, and rules for claim codes d1 to d12. GetStatusLineText reads the active
 * storage unit from the global audit app and builds a name with an optional lock marker. It then
 * joins that with the financial-year text from GetFinancialYearText. CheckACtoPostInRange and
 * GetAccontClaimConvertVer100ToVer101 both read the same active storage and audit step version,
 * and both split posts into income and other posts. Most members are virtual so a derived class
 * can replace them, and the three update settings throw until one does.
 */
namespace CountryAppSpecificBaseUnit {
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;

    [Elrevia.Delphi.TUnitNameAttribute("CountryAppSpecificBaseUnit")]
    public partial class TBaseCountryAppUtils {
        /// <summary>
        /// Builds the status line from the active storage unit: the firm name (or a placeholder
        /// when it is empty), a locked-file marker for non-templates, then the financial-year text.
        /// Both branches pass the same two arguments and differ only in the prefix format. For
        /// example, name "A" locked on date D, not a template, with year text Y, gives "Klient: A
        /// [LÅST FIL D] Y".
        /// </summary>
        public virtual string GetStatusLineText(bool IsTemplate) {
            BaseCountryAuditStorage storageInfo;
            // Only the AuditStorageUnit field of the local record is set, and GetFinancialYearText
            // reads just that field, so nothing else needs filling here.
            storageInfo.AuditStorageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
            string b = CompDataUnit.TCompData.GetFirmName(storageInfo.AuditStorageUnit);
            // An empty firm name is replaced by a fixed placeholder, so the status line shows that
            // text instead of a blank name.
            if (Elrevia.Delphi.Units.System.WStrCmp(b, "") == 0) {
                b = "Virksomhedsnavn mangler";
            }

            // The null check guards only this lock lookup. The marker is added only when the file
            // is not a template, and the lock date string is inserted as given.
            if (storageInfo.AuditStorageUnit != null && storageInfo.AuditStorageUnit.UserHasLockedFile && !IsTemplate) {
                b = string.Concat(new string[]{b, " [", "L\x00c5ST FIL", " ", storageInfo.AuditStorageUnit.UserHasLockedFileDate, "]"});
            }

            // %0:S and %1:S are indexed string placeholders filled from the array in order. When
            // the financial-year text is empty, the result ends with a trailing space, e.g. "Mall:
            // A ".
            if (IsTemplate) {
                string @as = "Mall: %0:S %1:S";
                object[] i = new object[2];
                i[0] = b;
                i[1] = GetFinancialYearText(ref storageInfo);
                return Elrevia.Vcl.Units.SysUtils.Format(@as, i);
            } else {
                string by = "Klient: %0:S %1:S";
                object[] l = new object[2];
                l[0] = b;
                l[1] = GetFinancialYearText(ref storageInfo);
                return Elrevia.Vcl.Units.SysUtils.Format(by, l);
            }
        }

        /// <summary>
        /// Returns an empty string for every storage unit passed, so this class adds no
        /// file-connection text.
        /// </summary>
        public virtual string GetStatusLineFileConnectionText(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) => "";

        public virtual string AuditTemplateExt() => "rem";

        /// <summary>
        /// The top list file name ends with the extension returned by AuditTemplateExt, so keep the
        /// two in step if either is overridden.
        /// </summary>
        public virtual string AuditTemplate_ListTopFile() => "mallrs.rem";

        public virtual void ValidateApplicationDirectory() {
        }

        /// <summary>
        /// UpdateHost, UpdateHostPath and UpdateAppId throw unconditionally. A derived class must
        /// override each one before anything asks for the update host, path or id.
        /// </summary>
        public virtual string UpdateHost() {
            throw new Exception("Update your T<lang>AppUtils.UpdateHost prev ReVar.cUpdateHost");
        }

        public virtual string UpdateHostPath() {
            throw new Exception("Update your T<lang>AppUtils.UpdateHostPath prev ReVar.cUpdateHostPath");
        }

        public virtual string UpdateAppId() {
            throw new Exception("Update your T<lang>AppUtils.UpdateAppId prev ReVar.TApp_Glo.UpdateAppId");
        }

        public virtual string UpdateXmlIndex() => "re";

        public virtual bool UseInstanceCheck() => false;

        /// <summary>
        /// The returned text is English and uses CRLF line breaks, unlike the Danish labels
        /// elsewhere in this class.
        /// </summary>
        public virtual string RunMultipleInstancesMsg() => "You are about to launch Audit, but the application\r\nis already running. Do you want to revert to the already running\r\nprogram?\r\n\r\nIf you answer \"No\" You are about to run multiple versions\r\nsimultaneously.";

        /// <summary>
        /// Fills every field of the local record before returning it, so callers get a complete set
        /// of defaults. The values are strings, not numbers. Percent1 to Percent5 add up to 15, and
        /// with PercentWO at 85 the total is 100.
        /// </summary>
        public virtual TKeyOnPlanDefault KeyOnPlanDefaultValues() {
            TKeyOnPlanDefault a;
            a.Percent1 = "5";
            a.Percent2 = "2";
            a.Percent3 = "2";
            a.Percent4 = "2";
            a.Percent5 = "4";
            a.PercentWO = "85";
            return a;
        }

        public virtual int MaxAccountsManagerYears() => 6;

        /// <summary>
        /// This default is one of the flags returned by UsedFileNameComposers below, so the default
        /// is among the offered formats; keep both in step when overriding.
        /// </summary>
        public virtual FileNameComposerUnit.TFileNameFormat DefaultFileNameComposer() => FileNameComposerUnit.TFileNameFormat.fnfCustNo_Name_FinancialYear;

        /// <summary>
        /// Combines eight format flags with bitwise OR, and each flag has a matching label in
        /// FileNameComposerVisualName.
        /// </summary>
        public virtual FileNameComposerUnit.TFileNameFormats UsedFileNameComposers() => FileNameComposerUnit.TFileNameFormats.fnfName_Year | FileNameComposerUnit.TFileNameFormats.fnfCustNo_Year | FileNameComposerUnit.TFileNameFormats.fnfName_CustNo_Year | FileNameComposerUnit.TFileNameFormats.fnfCustNo_FinancialYear | FileNameComposerUnit.TFileNameFormats.fnfName_FinancialYear | FileNameComposerUnit.TFileNameFormats.fnfSSN_FinancialYear | FileNameComposerUnit.TFileNameFormats.fnfCustNo_Name_FinancialYear | FileNameComposerUnit.TFileNameFormats.fnfSSN_Name_FinancialYear;

        /// <summary>
        /// Maps each file-name format to its Danish display label, and its eight cases match the
        /// eight flags in UsedFileNameComposers. Any other value throws. The message shows the
        /// value after a byte-then-signed-byte cast, so an ordinal of 200 would print as -56.
        /// </summary>
        public string FileNameComposerVisualName(FileNameComposerUnit.TFileNameFormat FileNameFormat) {
            switch (FileNameFormat) {
                case FileNameComposerUnit.TFileNameFormat.fnfName_Year :
                    return "Navn + \x00c5r";
                case FileNameComposerUnit.TFileNameFormat.fnfCustNo_Year :
                    return "Klientnr + \x00c5r";
                case FileNameComposerUnit.TFileNameFormat.fnfName_CustNo_Year :
                    return "Navn + Klientnr + \x00c5r";
                case FileNameComposerUnit.TFileNameFormat.fnfCustNo_FinancialYear :
                    return "Klientnr + Regnskabs\x00e5r";
                case FileNameComposerUnit.TFileNameFormat.fnfName_FinancialYear :
                    return "Navn + Regnskabs\x00e5r";
                case FileNameComposerUnit.TFileNameFormat.fnfSSN_FinancialYear :
                    return "CVR-nr + Regnskabs\x00e5r";
                case FileNameComposerUnit.TFileNameFormat.fnfCustNo_Name_FinancialYear:
                    return "Klientnr + Navn + Regnskabs\x00e5r";
                case FileNameComposerUnit.TFileNameFormat.fnfSSN_Name_FinancialYear:
                    return "CVR-nr + Navn + Regnskabs\x00e5r";
                default:
                    throw new Exception("Internal error: FileNameComposerVisualName called with unknown parameter " + Elrevia.Vcl.Units.SysUtils.IntToStr((sbyte)(byte)FileNameFormat));
            }
        }

        /// <summary>
        /// Returns the default value of TConvTypes rather than building a set of conversions. A
        /// country class that offers conversions overrides this.
        /// </summary>
        public virtual OptionsUnit.TConvTypes ConversionIDs() {
            OptionsUnit.TConvTypes a = default(OptionsUnit.TConvTypes);
            return a;
        }

        /// <summary>
        /// Reports false for every conversion type, whatever value is passed.
        /// </summary>
        public virtual bool ConversionIDRegistryDefaultV(OptionsUnit.TConvType ConvType) => false;

        /// <summary>
        /// Gives the short Danish label for each of eleven conversion types.
        /// ConversionIDVisualHelpText covers the same eleven with longer text, so a new TConvType
        /// member needs a case in both, or the default branch throws.
        /// </summary>
        public string ConversionIDVisualLabel(OptionsUnit.TConvType ConvType) {
            switch (ConvType) {
                case OptionsUnit.TConvType.ctEmptSign :
                    return "Fjern alle datoer/signaturer";
                case OptionsUnit.TConvType.ctEmptAccRef :
                    return "Fjern alle referancer p\x00e5 alle kontosammendrag";
                case OptionsUnit.TConvType.ctEmptCheckL :
                    return "Nulstil alle checklister";
                case OptionsUnit.TConvType.ctUpdCheckL :
                    return "Opdater til sidste version af samtlige checklister";
                case OptionsUnit.TConvType.ctUpdAudStep :
                    return "Opdater til seneste version af handlingsbank";
                case OptionsUnit.TConvType.ctUpdTempl :
                    return "Opdater til seneste version af tekstskabeloner, hvis nyere version eksisterer";
                case OptionsUnit.TConvType.ctEmptPL5 :
                    return "Nulstil alle risiko- og v\x00e6sentlighedsvurderinger";
                case OptionsUnit.TConvType.ctEmptIRisc :
                    return "Nulstil alle registerede iboende risici og vurdering af risko for besvigelse";
                case OptionsUnit.TConvType.ctRinseExtDoc :
                    return "Slet alle vedh\x00e6ftede filer tilh\x00f8rende regnskabs\x00e5r, som er \x00e6ldre end 1 \x00e5r";
                // Unlike the other labels, this one is worded as a question rather than as an
                // action.
                case OptionsUnit.TConvType.ctCreatePDF :
                    return "Vil du gemme en PDF-fil med all dokumentationen (uden vedh\x00e6ftede eksterne dokumenter), som gemmes i samme mappe som sidste \x00e5rs kundefil?";
                case OptionsUnit.TConvType.ctRinseLYExtDoc:
                    return "Slet alle sidste \x00e5rs vedh\x00e6ftede filer.";
                default:
                    throw new Exception("Internal error: ConversionIDVisualLabel called with unknown parameter " + Elrevia.Vcl.Units.SysUtils.IntToStr((sbyte)(byte)ConvType));
            }
        }

        /// <summary>
        /// Gives the longer help text for each conversion type, with the same case list as
        /// ConversionIDVisualLabel. Some entries contain CRLF breaks, so they span several lines
        /// when shown.
        /// </summary>
        public string ConversionIDVisualHelpText(OptionsUnit.TConvType ConvType) {
            switch (ConvType) {
                case OptionsUnit.TConvType.ctEmptSign :
                    return "Fjerner alle datoer/signaturer, der er sat p\x00e5 alle godkendelse af arbejdssiderne.";
                case OptionsUnit.TConvType.ctEmptAccRef :
                    return "Fjern alle referancer p\x00e5 konti i kontooversigter ";
                case OptionsUnit.TConvType.ctEmptCheckL :
                    return "Alle flueben og noteringer i checklister nulstilles";
                case OptionsUnit.TConvType.ctUpdCheckL :
                    return "Opdater til sidste version af samtlige checklister. Alternativt skal hver enkelt checkliste opdateres manuelt";
                case OptionsUnit.TConvType.ctUpdAudStep :
                    return "Opdater til seneste version af handlingsbank";
                case OptionsUnit.TConvType.ctUpdTempl :
                    return "Opdater til seneste version af tekstskabeloner, hvis nyere version eksisterer";
                case OptionsUnit.TConvType.ctEmptPL5 :
                    return "Nulstil alle indstillinger i Vurdering af risiko- og v\x00e6sentlighedsvurderinger. Alle handlinger s\x00e6ttes til standard handling.";
                case OptionsUnit.TConvType.ctEmptIRisc :
                    return "Ved nulstilling af alle registreret iboende risikoer og vurdering af risikoer for besvigelse, skal alle disse risikoer registreres p\x00e5 ny i det nye \x00e5r.\r\nKoblingen mellem betydelig risiko og handlinger bliver ogs\x00e5 nulstillet.";
                case OptionsUnit.TConvType.ctRinseExtDoc :
                    return "Sidste \x00e5rs og \x00e5rsuafh\x00e6ngige filer forbliver i filen. Filer der er \x00e6ldre end 1 \x00e5r slettes.\r\n\x00c6ldre vedh\x00e6ftede filer er tilg\x00e6ngelige i sidste \x00e5rs revisionsfil.\r\nFordelen ved at slette \x00e6ldre filer er at filen bliver mindre og tager kortere tid at \x00e5bne og gemme.";
                case OptionsUnit.TConvType.ctCreatePDF:
                    return "Lav pdf af alle dokumenter. Filen arkiveres samme sted som sidste \x00e5rs filplacering";
                case OptionsUnit.TConvType.ctRinseLYExtDoc:
                    return "Slet alle sidste \x00e5rs vedh\x00e6ftede filer. \x00c5rsuafh\x00e6ngige vedh\x00e6ftede filer bliver ikke slettet.";
                default:
                    throw new Exception("Internal error: ConversionIDVisualHelpText called with unknown parameter " + Elrevia.Vcl.Units.SysUtils.IntToStr((sbyte)(byte)ConvType));
            }
        }

        /// <summary>
        /// Decides whether claim code AC is allowed for Post. With audit step version 0 every code
        /// is accepted. Otherwise income posts accept d1 to d6 and all other posts accept d7 to
        /// d12, by exact comparison with those literals. For example, with version 1 and an income
        /// post, "d3" gives true and "d8" gives false, while "d8" on a non-income post gives true.
        /// </summary>
        [TMethodAttribute(4u)]
        public static bool CheckACtoPostInRange(BaseCountryAppUtilsFactory Self, string Post, string AC) {
            AuditStorageUnit.TAuditStorageUnit activeStorage = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
            bool b = false;

            if (MvAuditStepModelsUnit.TAuditStepHandler.GetAuditStepVersion(activeStorage) == 0) {
                b = true;
            } else if (activeStorage != null) if (AccountUnit.TAccountManager.GetPostAccountType(AccountUnit.TAccountManager.AccountManagerFactory.Standard, activeStorage, Post) == ReTypes.TPostAccountType.pacIncome) {
                if (Elrevia.Delphi.Units.System.WStrCmp(AC, "d1") == 0 || Elrevia.Delphi.Units.System.WStrCmp(AC, "d2") == 0 || Elrevia.Delphi.Units.System.WStrCmp(AC, "d3") == 0 || Elrevia.Delphi.Units.System.WStrCmp(AC, "d4") == 0 || Elrevia.Delphi.Units.System.WStrCmp(AC, "d5") == 0 || Elrevia.Delphi.Units.System.WStrCmp(AC, "d6") == 0) {
                    b = true;
                }
            } else {
                if (Elrevia.Delphi.Units.System.WStrCmp(AC, "d7") == 0 || Elrevia.Delphi.Units.System.WStrCmp(AC, "d8") == 0 || Elrevia.Delphi.Units.System.WStrCmp(AC, "d9") == 0 || Elrevia.Delphi.Units.System.WStrCmp(AC, "d10") == 0 || Elrevia.Delphi.Units.System.WStrCmp(AC, "d11") == 0 || Elrevia.Delphi.Units.System.WStrCmp(AC, "d12") == 0) {
                    b = true;
                }
            }

            return b;
        }

        /// <summary>
        /// Rewrites a claim code from the older numbering to the newer one, in which other posts
        /// use d7 to d12. It throws when the audit step version is 0, and its message says no
        /// conversion should run then. Income posts keep d1 to d7 and d9 unchanged. Other posts
        /// shift d1 to d6 up by six (d3 becomes d9) and keep d7 and d9.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string GetAccontClaimConvertVer100ToVer101(BaseCountryAppUtilsFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string AC, [In] string Post) {
            AuditStorageUnit.TAuditStorageUnit activeStorage = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
            string b = "";

            if (MvAuditStepModelsUnit.TAuditStepHandler.GetAuditStepVersion(activeStorage) == 0) {
                throw new Exception("There is someting wrong here a Convert is not to be done now ->TBaseCountryAppUtils.GetAccontClaimConvertVer100ToVer101");
            }

            // As in CheckACtoPostInRange, the else binds to the income test. A null active
            // storage, or any code not listed (such as d8 or d10), returns an empty string.
            if (activeStorage != null) if (AccountUnit.TAccountManager.GetPostAccountType(AccountUnit.TAccountManager.AccountManagerFactory.Standard, activeStorage, Post) == ReTypes.TPostAccountType.pacIncome) {
                if (Elrevia.Delphi.Units.System.WStrCmp(AC, "d1") == 0) {
                    b = "d1";
                } else if (Elrevia.Delphi.Units.System.WStrCmp(AC, "d2") == 0) {
                    b = "d2";
                } else if (Elrevia.Delphi.Units.System.WStrCmp(AC, "d3") == 0) {
                    b = "d3";
                } else if (Elrevia.Delphi.Units.System.WStrCmp(AC, "d4") == 0) {
                    b = "d4";
                } else if (Elrevia.Delphi.Units.System.WStrCmp(AC, "d5") == 0) {
                    b = "d5";
                } else if (Elrevia.Delphi.Units.System.WStrCmp(AC, "d6") == 0) {
                    b = "d6";
                } else if (Elrevia.Delphi.Units.System.WStrCmp(AC, "d7") == 0) {
                    b = "d7";
                } else if (Elrevia.Delphi.Units.System.WStrCmp(AC, "d9") == 0) {
                    b = "d9";
                }
            } else {
                // The shifted results d7 to d12 fall in the band that CheckACtoPostInRange accepts
                // for non-income posts.
                if (Elrevia.Delphi.Units.System.WStrCmp(AC, "d1") == 0) {
                    b = "d7";
                } else if (Elrevia.Delphi.Units.System.WStrCmp(AC, "d2") == 0) {
                    b = "d8";
                } else if (Elrevia.Delphi.Units.System.WStrCmp(AC, "d3") == 0) {
                    b = "d9";
                } else if (Elrevia.Delphi.Units.System.WStrCmp(AC, "d4") == 0) {
                    b = "d10";
                } else if (Elrevia.Delphi.Units.System.WStrCmp(AC, "d5") == 0) {
                    b = "d11";
                } else if (Elrevia.Delphi.Units.System.WStrCmp(AC, "d6") == 0) {
                    b = "d12";
                } else if (Elrevia.Delphi.Units.System.WStrCmp(AC, "d7") == 0) {
                    b = "d7";
                } else if (Elrevia.Delphi.Units.System.WStrCmp(AC, "d9") == 0) {
                    b = "d9";
                }
            }

            return b;
        }

        /// <summary>
        /// Free and the object-inspection members that follow only forward to TObjectHelper,
        /// passing this instance or Self.
        /// </summary>
        public void Free() => TObjectHelper.Free(this);

        [return: TAliasTypeAttribute(typeof(Elrevia.Delphi.ObjectClassRef))]
        public Elrevia.Delphi.ObjectClassRef ClassType() => TObjectHelper.ClassType(this);

        /// <summary>
        /// These static members take the factory object as Self in place of an instance.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string ClassName(BaseCountryAppUtilsFactory Self) => TObjectHelper.ClassName(Self);

        [TMethodAttribute(4u)]
        public static bool ClassNameIs(BaseCountryAppUtilsFactory Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);

        [TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(Elrevia.Delphi.ObjectClassRef))]
        public static Elrevia.Delphi.ObjectClassRef ClassParent(BaseCountryAppUtilsFactory Self) => TObjectHelper.ClassParent(Self);

        [TMethodAttribute(4u)]
        public static Type ClassInfo(BaseCountryAppUtilsFactory Self) => TObjectHelper.ClassInfo(Self);

        [TMethodAttribute(4u)]
        public static bool InheritsFrom(BaseCountryAppUtilsFactory Self, Elrevia.Delphi.ObjectClassRef AClass) => TObjectHelper.InheritsFrom(Self, AClass);

        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(BaseCountryAppUtilsFactory Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);

        [TMethodAttribute(4u)]
        public static string MethodName(BaseCountryAppUtilsFactory Self, System.Reflection.MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);

        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);

        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);

        /// <summary>
        /// Forces the class constructor of the CountryAppSpecificBaseUnit unit type to run before
        /// this class is first used, so that unit's static setup is already in place.
        /// </summary>
        static TBaseCountryAppUtils() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CountryAppSpecificBaseUnit.Units.CountryAppSpecificBaseUnit).TypeHandle);

        /// <summary>
        /// Index 1 is passed to both lookups. The whole financial-year text is returned only when
        /// the start of that year is non-empty. Otherwise the empty result leaves a trailing space
        /// in the status line format.
        /// </summary>
        private static string GetFinancialYearText([In] ref BaseCountryAuditStorage storageInfo) {
            if (Elrevia.Delphi.Units.System.WStrCmp(CompDataUnit.TCompData.GetStartFinancialYear(storageInfo.AuditStorageUnit, 1), "") != 0) {
                return CompDataUnit.TCompData.GetWholeFinancialYear(storageInfo.AuditStorageUnit, 1);
            } else {
                return "";
            }
        }
    }
}
