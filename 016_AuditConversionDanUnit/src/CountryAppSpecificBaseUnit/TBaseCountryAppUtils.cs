/*
 * Supplies country-specific defaults and texts for an audit application: the status-line caption,
 * template file names, update settings, file-name formats, the conversion options with their
 * labels and help texts, and checks that map a short code against a post's account type. Many
 * members are virtual and return fixed defaults that a derived class can replace, while the three
 * update members throw until they are overridden. The status-line and code-check methods read the
 * application's active storage unit when they are called, so their result depends on which audit
 * file is open at that moment. The name, label and help-text methods are non-virtual switches that
 * throw on any enum value they do not list. The remaining members forward object-model calls to
 * TObjectHelper.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;


namespace CountryAppSpecificBaseUnit
{
   [TUnitNameAttribute("CountryAppSpecificBaseUnit")]
   public partial class TBaseCountryAppUtils /* : Object */
   {
       /**
        * <summary> Returns what should be shown on status line (see TfAudit.StatusBar1) </summary>
        */
       public virtual string GetStatusLineText(bool IsTemplate)
       {
           // A new holder is built on every call, so nothing carries over between status-line
           // refreshes.
           BaseCountryAuditHolder S = new BaseCountryAuditHolder();
           // The storage unit is read from the application at call time, so the text always
           // follows whichever file is currently active, and it may be null when none is open.
           S.AuditStorageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
           string HelpStr = CompDataUnit.TCompData.GetFirmName(S.AuditStorageUnit);
           // An empty firm name is replaced by a fixed placeholder text, so the caption never
           // starts with a bare space.
           if (Elrevia.Delphi.Units.System.WStrCmp(HelpStr, "") == 0)
           {
               HelpStr = "Selskapsnavn mangler";
           }
           // Only the lock suffix is guarded by this null test. For a locked client file the
           // suffix becomes " [LÅST FIL <date>]", for example "X [LÅST FIL 01.02]". Templates
           // never get this suffix, even when locked.
           if (S.AuditStorageUnit != null)
           
             if (S.AuditStorageUnit.UserHasLockedFile && !IsTemplate)
               HelpStr = HelpStr + " [" + "LÅST FIL" + " " + S.AuditStorageUnit.UserHasLockedFileDate + "]";
           
           
           // For a template file the status bar tells that it is a template
           if (IsTemplate)
             return SysUtils.Format("Mal: " + "%0:S %1:S", new object[] {HelpStr, GetFinancialFromTo(ref S) });
           else
             return SysUtils.Format("Klient: " + "%0:S %1:S" , new object[] {HelpStr, GetFinancialFromTo(ref S) });
       }

       /// <summary>
       /// Returns the whole financial year text for index 1, or an empty string when no start year
       /// is set. The holder is passed by reference only for reading. When this returns empty, the
       /// caption built by the caller still ends in the trailing space between the two format
       /// slots, for example "Klient: X ".
       /// </summary>
       private static string GetFinancialFromTo([In] ref BaseCountryAuditHolder S)
       {
           // The start year acts as the switch: if it is empty, the full-year text is not asked
           // for at all.
           if (Elrevia.Delphi.Units.System.WStrCmp(CompDataUnit.TCompData.GetStartFinancialYear(S.AuditStorageUnit,1),"") != 0)
             return CompDataUnit.TCompData.GetWholeFinancialYear(S.AuditStorageUnit, 1);
           else
             return "";
       }

       /**
        * <summary> Returns what should be shown on status line when connecting to T700.Storage
        *           (see TApp.UpdateStatusLine)</summary>
        * <remarks> IMPORTANT: Must return a empty string when it should be empty.
        * </remarks>
        */
       public virtual string GetStatusLineFileConnectionText(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
       {
           // The base version never adds connection text. Per the remark above, an override must
           // return an empty string, not null, when there is nothing to show.
           return "";
       }

       /**
        * <summary> Holds the file extension the creation/externalization of templates </summary>
        */
       public virtual string AuditTemplateExt()
       {
           return "rem";
       }

       /// <summary>
       /// Default name of the top-level template list file. It uses the same extension that
       /// AuditTemplateExt returns.
       /// </summary>
       public virtual string AuditTemplate_ListTopFile()
       {
           return "mallrs.rem";
       }

       public virtual void ValidateApplicationDirectory()
       {
           // Default implementation -> do nothing
       }

       /// <summary>
       /// Has no default. Any call that reaches this base version throws, so a derived class must
       /// override it before update checks can run. The same holds for UpdateHostPath and
       /// UpdateAppId.
       /// </summary>
       public virtual string UpdateHost()
       {
           throw new Exception("Update your T<lang>AppUtils.UpdateHost prev ReVar.cUpdateHost");
       }

       public virtual string UpdateHostPath()
       {
           throw new Exception("Update your T<lang>AppUtils.UpdateHostPath prev ReVar.cUpdateHostPath");
       }

       public virtual string UpdateAppId()
       {
           throw new Exception("Update your T<lang>AppUtils.UpdateAppId prev ReVar.TApp_Glo.UpdateAppId");
       }

       public virtual string UpdateXmlIndex()
       {
           return "re";
       }

       /// <summary>
       /// With false, the base class asks for no check of an already running instance.
       /// RunMultipleInstancesMsg supplies the prompt text for when a derived class turns the check
       /// on.
       /// </summary>
       public virtual bool UseInstanceCheck()
       {
           return false;
       }

       public virtual string RunMultipleInstancesMsg()
       {
           return "You are about to launch Audit, but the application" + Environment.NewLine +
   	       "is already running. Do you want to revert to the already running" + Environment.NewLine +
   	       "program?" + Environment.NewLine +
           Environment.NewLine +
   	       "If you answer \"No\" You are about to run multiple versions" + Environment.NewLine +
           "simultaneously.";
       }

       /// <summary>
       /// Returns a new object on each call, so callers may change it freely. The percentages are
       /// kept as strings, for example "5" for the first and "85" for PercentWO.
       /// </summary>
       public virtual TKeyOnPlanDefault KeyOnPlanDefaultValues()
       {
           TKeyOnPlanDefault Result = new TKeyOnPlanDefault();
           Result.Percent1 = "5";
           Result.Percent2 = "2";
           Result.Percent3 = "2";
           Result.Percent4 = "2";
           Result.Percent5 = "4";
           Result.PercentWO = "85";
           return Result;
       }

       public virtual int MaxAccountsManagerYears()
       {
           return 6;
       }

       public virtual FileNameComposerUnit.TFileNameFormat DefaultFileNameComposer()
       {
           return FileNameComposerUnit.TFileNameFormat.fnfCustNo_Name_FinancialYear;
       }

       /// <summary>
       /// A flags value built by bitwise OR of eight formats. The default from
       /// DefaultFileNameComposer is among them, and FileNameComposerVisualName has a case for each
       /// of the eight.
       /// </summary>
       public virtual FileNameComposerUnit.TFileNameFormats UsedFileNameComposers()
       {
           return
  	       FileNameComposerUnit.TFileNameFormats.fnfName_Year |
  	       FileNameComposerUnit.TFileNameFormats.fnfCustNo_Year |
  	       FileNameComposerUnit.TFileNameFormats.fnfName_CustNo_Year |
  	       FileNameComposerUnit.TFileNameFormats.fnfCustNo_FinancialYear |
  	       FileNameComposerUnit.TFileNameFormats.fnfName_FinancialYear |
  	       FileNameComposerUnit.TFileNameFormats.fnfSSN_FinancialYear |
  	       FileNameComposerUnit.TFileNameFormats.fnfCustNo_Name_FinancialYear |
  	       FileNameComposerUnit.TFileNameFormats.fnfSSN_Name_FinancialYear;
       }

       /// <summary>
       /// Not virtual, so an override that adds a format to UsedFileNameComposers would still hit
       /// the default branch here and throw. The exception message includes the format's numeric
       /// value to identify it.
       /// </summary>
       public string FileNameComposerVisualName(FileNameComposerUnit.TFileNameFormat FileNameFormat)
       {
       switch (FileNameFormat)
        {
           case FileNameComposerUnit.TFileNameFormat.fnfName_Year : {   return "Navn + år";   } 
           case FileNameComposerUnit.TFileNameFormat.fnfCustNo_Year : {   return "Kundenummer + år";   } 
           case FileNameComposerUnit.TFileNameFormat.fnfName_CustNo_Year : {   return "Navn + kundenummer + år";   } 
           case FileNameComposerUnit.TFileNameFormat.fnfCustNo_FinancialYear : {   return "Kundenummer + Regnskapsår";   } 
           case FileNameComposerUnit.TFileNameFormat.fnfName_FinancialYear : {   return "Navn + Regnskapsår";   } 
           case FileNameComposerUnit.TFileNameFormat.fnfSSN_FinancialYear : {   return "Organisasjonsnr + Regnskapsår";   } 
           case FileNameComposerUnit.TFileNameFormat.fnfCustNo_Name_FinancialYear : {   return "Kundenummer + navn + Regnskapsår";   } 
           case FileNameComposerUnit.TFileNameFormat.fnfSSN_Name_FinancialYear : {   return "Organisasjonsnr + Navn + Regnskapsår";   } 
           default:
                throw new Exception(
                   "Internal error: FileNameComposerVisualName called with unknown parameter " +
                   SysUtils.IntToStr((int)FileNameFormat));
        }
       }

       /// <summary>
       /// The base class returns a newly constructed default value, so a derived class decides
       /// which conversion types are offered.
       /// </summary>
       public virtual OptionsUnit.TConvTypes ConversionIDs()
       {
           OptionsUnit.TConvTypes Result = new OptionsUnit.TConvTypes();
           return Result;
       }

       /// <summary>
       /// Every conversion type defaults to false here, whatever its value.
       /// </summary>
       public virtual bool ConversionIDRegistryDefaultV(OptionsUnit.TConvType ConvType)
       {
           return false;
       }

       /// <summary>
       /// Covers the same eleven conversion types as ConversionIDVisualHelpText. A new TConvType
       /// must be added to both switches, or its label or help text throws.
       /// </summary>
       public string ConversionIDVisualLabel(OptionsUnit.TConvType ConvType)
       {
       switch (ConvType)
       {
           case OptionsUnit.TConvType.ctEmptSign : {   return "Fjern alle datoer/signaturer";   } 
           case OptionsUnit.TConvType.ctEmptAccRef : {   return "Fjern alle referanser på alle kontosammendrag";   } 
           case OptionsUnit.TConvType.ctEmptCheckL : {   return "Tøm alle sjekklister";   } 
           case OptionsUnit.TConvType.ctUpdCheckL : {   return "Oppdater til siste versjon av samtlige sjekklister";   } 
           case OptionsUnit.TConvType.ctUpdAudStep : {   return "Oppdater til siste versjon av handlingsbanken";   } 
           case OptionsUnit.TConvType.ctUpdTempl : {   return "Uppdatera till senaste version av ordbehandlingsmallen";   } 
           case OptionsUnit.TConvType.ctEmptPL5 : {   return "Nullstill alle innstillinger i Vesentlighet- og risikovurdering";   } 
           case OptionsUnit.TConvType.ctEmptIRisc : {   return "Nullstill alle registrerte iboende, særskilte og mislighetsrisikoer";   } 
           case OptionsUnit.TConvType.ctRinseExtDoc : {   return "Slett alle vedlagte filer tilhørende regnskapsår som er eldre enn ett år";   } 
           case OptionsUnit.TConvType.ctCreatePDF : {   return "Vil du lage en PDF av all dokumentasjon (uten vedlagte eksterne filer)?" + Environment.NewLine + "Du kan selv velge hvor PDF-filen skal lagres";   } 
           case OptionsUnit.TConvType.ctRinseLYExtDoc : {   return "Slette alle vedlagte filer tilhørende forrige regnskapsår";   } 
           default:
                throw new Exception(
                   "Internal error: ConversionIDVisualLabel called with unknown parameter " +
                   SysUtils.IntToStr((int)ConvType));
        }
       }

       /// <summary>
       /// Returns the longer explanation shown with each label from ConversionIDVisualLabel. Any
       /// value not listed throws with its numeric value.
       /// </summary>
       public string ConversionIDVisualHelpText(OptionsUnit.TConvType ConvType)
       {
       switch (ConvType)
       {
           case OptionsUnit.TConvType.ctEmptSign : {   return "Fjerner alle datoer og signaturer som ble gjort i fjorårets fil";   } 
           case OptionsUnit.TConvType.ctEmptAccRef : {   return "Referanser satt i kontosammendrag i fjorårets fil nullstilles";   } 
           case OptionsUnit.TConvType.ctEmptCheckL : {   return "Alle huker og notater fra i fjor i alle sjekklister nullstilles";   } 
           case OptionsUnit.TConvType.ctUpdCheckL : {   return "Alle sjekklister oppdateres til siste versjon. NB: Dette fører til at alle huker og notater nullstilles.";   } 
           case OptionsUnit.TConvType.ctUpdAudStep : {   return "Oppdaterer handlingsbanken for kunden til siste versjon av Solritia Dalnovik sin handlingsbank. Husk at all tilpasninger i handlingsbanken slettes";   } 
           case OptionsUnit.TConvType.ctUpdTempl : {   return "Oppdaterer til seneste versjon av ordbehandlingsmalen";   } 
           case OptionsUnit.TConvType.ctEmptPL5 : {   return "Nullstilling av alle innstillinger i Vesentlighet- og risikovurderingen bør foretas slik at ny fastsettelse gjøres på ny saldobalanse";   } 
           case OptionsUnit.TConvType.ctEmptIRisc : {   return "Ved nullstill av alle registrerte iboende, særskilte og mislighetsrisikoer, må all risiko settes på nytt i det nye året. Kobling mellom SR og substanshandling vil også nulles.";   } 
           case OptionsUnit.TConvType.ctRinseExtDoc : {   return "Fjorårets og årsuavhengige vedlegg blir værende i filen, eldre slettes. Eldre vedlegg er tilgjengelig i fjorårets fil. Fordelen med å slette gamle vedlegg er at revisjonsfilen blir mindre og tar kortere tid å åpne/lagre.";   } 
           case OptionsUnit.TConvType.ctCreatePDF : {   return "En pdf av all revijsonsdokumentasjonen vil bli lagret i mappen der revisjonsfilen ligger lagret";   } 
           case OptionsUnit.TConvType.ctRinseLYExtDoc : {   return "Slett alle fjorårets vedlagte filer. Årsuavhengige vedlagte filer blir ikke slettet.";   } 
           default:
                throw new Exception(
                   "Internal error: ConversionIDVisualHelpText called with unknown parameter " +
                   SysUtils.IntToStr((int)ConvType));
        }
       }

       /// <summary>
       /// Tells whether code AC fits post Post's account type in the active file. When the
       /// audit-step version is 0, every pair is accepted. Otherwise, with no active file the
       /// result stays false.
       /// </summary>
       [TMethodAttribute(4u)]
       public static bool CheckACtoPostInRange(ClassHandle Self, string Post, string AC)
       {
           bool Result = false;

   AuditStorageUnit.TAuditStorageUnit S = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
   if (MvAuditStepModelsUnit.TAuditStepHandler.GetAuditStepVersion(S) == 0)
       Result = true;
     else if (S != null)
     {
       // Income posts accept only d1 to d6, and every other account type accepts only d7 to d12.
       // For example, a non-income post with "d3" gives false, and with "d9" gives true.
       if (AccountUnit.TAccountManager.GetPostAccountType(AccountUnit.TAccountManager.hv.bqw, S, Post) == ReTypes.TPostAccountType.pacIncome)
       {
         if ((Elrevia.Delphi.Units.System.WStrCmp(AC,"d1") == 0) || (Elrevia.Delphi.Units.System.WStrCmp(AC,"d2") == 0) || (Elrevia.Delphi.Units.System.WStrCmp(AC,"d3") == 0) || (Elrevia.Delphi.Units.System.WStrCmp(AC,"d4") == 0) || (Elrevia.Delphi.Units.System.WStrCmp(AC,"d5") == 0) || (Elrevia.Delphi.Units.System.WStrCmp(AC,"d6") == 0))
               Result = true;
       }
       else
       {
         if ((Elrevia.Delphi.Units.System.WStrCmp(AC,"d7") == 0) || (Elrevia.Delphi.Units.System.WStrCmp(AC,"d8") == 0) || (Elrevia.Delphi.Units.System.WStrCmp(AC,"d9") == 0) || (Elrevia.Delphi.Units.System.WStrCmp(AC,"d10") == 0) || (Elrevia.Delphi.Units.System.WStrCmp(AC,"d11") == 0) || (Elrevia.Delphi.Units.System.WStrCmp(AC,"d12") == 0))
               Result = true;
       }
     }
        
           // Codes outside both lists, such as an empty string, fall through and leave the result
           // false.
           return Result;
       }

       /// <summary>
       /// Maps an older code to its newer form based on the post's account type in the active file.
       /// It must not be called while the audit-step version is 0, because the method then throws
       /// before any mapping. With no active file it returns an empty string.
       /// </summary>
       [TMethodAttribute(4u)]
       public static string GetAccontClaimConvertVer100ToVer101(ClassHandle Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string AC, [In] string Post)
       {
           string Result = "";

   AuditStorageUnit.TAuditStorageUnit S = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
   if (MvAuditStepModelsUnit.TAuditStepHandler.GetAuditStepVersion(S) == 0)
     {
       throw new Exception("There is someting wrong here a Convert is not to be done now ->TBaseCountryAppUtils.GetAccontClaimConvertVer100ToVer101");
     }
   if (S != null)
   {
     // For income posts the codes d1 to d7 and d9 map to themselves. Any other code, for example
     // "d8", gives an empty string.
     if (AccountUnit.TAccountManager.GetPostAccountType(AccountUnit.TAccountManager.hv.bqw, S, Post) == ReTypes.TPostAccountType.pacIncome)
     {
         if (Elrevia.Delphi.Units.System.WStrCmp(AC,"d1") == 0)
           Result = "d1";
         else if (Elrevia.Delphi.Units.System.WStrCmp(AC,"d2") == 0)
           Result = "d2";
         else if (Elrevia.Delphi.Units.System.WStrCmp(AC,"d3") == 0)
           Result = "d3";
         else if (Elrevia.Delphi.Units.System.WStrCmp(AC,"d4") == 0)
           Result = "d4";
         else if (Elrevia.Delphi.Units.System.WStrCmp(AC,"d5") == 0)
           Result = "d5";
         else if (Elrevia.Delphi.Units.System.WStrCmp(AC,"d6") == 0)
           Result = "d6";
         else if (Elrevia.Delphi.Units.System.WStrCmp(AC,"d7") == 0)
           Result = "d7";
         else if (Elrevia.Delphi.Units.System.WStrCmp(AC,"d9") == 0)
           Result = "d9";
        
     }
     else
     {
       // For non-income posts, d1 to d6 shift up by six, for example "d3" becomes "d9" and "d6"
       // becomes "d12". The codes d7 and d9 stay as they are, and all other codes give an empty
       // string.
       if (Elrevia.Delphi.Units.System.WStrCmp(AC,"d1") == 0)
         Result = "d7";
       else if (Elrevia.Delphi.Units.System.WStrCmp(AC,"d2") == 0)
         Result = "d8";
       else if (Elrevia.Delphi.Units.System.WStrCmp(AC,"d3") == 0)
         Result = "d9";
       else if (Elrevia.Delphi.Units.System.WStrCmp(AC,"d4") == 0)
         Result = "d10";
       else if (Elrevia.Delphi.Units.System.WStrCmp(AC,"d5") == 0)
         Result = "d11";
       else if (Elrevia.Delphi.Units.System.WStrCmp(AC,"d6") == 0)
         Result = "d12";
       else if (Elrevia.Delphi.Units.System.WStrCmp(AC,"d7") == 0)
         Result = "d7";
       else if (Elrevia.Delphi.Units.System.WStrCmp(AC,"d9") == 0)
         Result = "d9";
     }
   }
           // An empty result means no mapping was found, so callers must handle "" separately from
           // a real code.
           return Result;
       }

       /// <summary>
       /// Free and the class-level members below forward unchanged to TObjectHelper, passing either
       /// this instance or the Self handle.
       /// </summary>
       public void Free()
       {
           TObjectHelper.Free(this);
       }

       [return: TAliasTypeAttribute(typeof(ClassReference))]
       public ClassReference ClassType()
       {
           return TObjectHelper.ClassType(this);
       }

       [TMethodAttribute(4u)]
       public static string ClassName(ClassHandle Self)
       {
           return TObjectHelper.ClassName(Self);
       }

       [TMethodAttribute(4u)]
       public static bool ClassNameIs(ClassHandle Self, [In] string Name)
       {
           return TObjectHelper.ClassNameIs(Self, Name);
       }

       [TMethodAttribute(4u)]
       [return: TAliasTypeAttribute(typeof(ClassReference))]
       public static ClassReference ClassParent(ClassHandle Self)
       {
           return TObjectHelper.ClassParent(Self);
       }

       [TMethodAttribute(4u)]
       public static Type ClassInfo(ClassHandle Self)
       {
           return TObjectHelper.ClassInfo(Self);
       }

       [TMethodAttribute(4u)]
       public static bool InheritsFrom(ClassHandle Self, ClassReference AClass)
       {
           return TObjectHelper.InheritsFrom(Self, AClass);
       }

       [TMethodAttribute(4u)]
       public static MemberInfo MethodAddress(ClassHandle Self, [In] string AName)
       {
           return TObjectHelper.MethodAddress(Self, AName);
       }

       [TMethodAttribute(4u)]
       public static string MethodName(ClassHandle Self, MemberInfo ACode)
       {
           return TObjectHelper.MethodName(Self, ACode);
       }

       public object FieldAddress([In] string AName)
       {
           return TObjectHelper.FieldAddress(this, AName);
       }

       public void Dispatch(ref object Message)
       {
           TObjectHelper.Dispatch(this, ref Message);
       }

       /// <summary>
       /// Makes sure the type initializer of the CountryAppSpecificBaseUnit unit class has run
       /// before this class is first used, so its setup is in place before any member here
       /// executes.
       /// </summary>
       static TBaseCountryAppUtils()
       {
           RuntimeHelpers.RunClassConstructor(typeof(global::CountryAppSpecificBaseUnit.Units.CountryAppSpecificBaseUnit).TypeHandle);
       }

       public TBaseCountryAppUtils()
       {
       }
   }
}
