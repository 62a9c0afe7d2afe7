/*
 * Builds the Danish navigation tree and answers the country-specific settings that the base class
 * asks for: help ids, status buttons and their captions, report page-group membership, materiality
 * and risk options, and audit report lookups. TreeFactory creates a root node with two children, a
 * fundamental-data branch and an audit branch. The audit branch holds planning, execution,
 * conclusion and reporting stage nodes. Each node is tagged through SetAmountOfDocumentation and
 * then filled by a matching Create... method. GetNumberOfStatusButtons and
 * GetStatusButtonProperties describe the same seven buttons, so they must be changed together. The
 * two static helpers add analysis or import-control items under any given parent.
 */
using System;
using NavigationViewTypesUnit;

namespace CountrySpecificDanUnit
{

public partial class TDanCountrySpecific : CountrySpecificBaseUnit.TBaseCountrySpecific
{
  /// <summary>
  /// Assembles the tree top-down and returns the root. Every node is wrapped in
  /// SetAmountOfDocumentation, with the context taken from GetMetaFromObject(this) and a set of
  /// documentation amounts for which the node applies. The fundamental-data, execution, conclusion
  /// and reporting nodes add amCovidEnd to that set; the root, audit and planning nodes do not.
  /// Children appear in the order the AddModel calls run, so reordering these blocks reorders the
  /// tree.
  /// </summary>
  public override MvNavigationTreeUnit.TItemMd TreeFactory()
  {
    MvNavigationTreeUnit.TItemMd Result;
    MvNavigationTreeUnit.TItemMd TempItemMd;
    MvNavigationTreeUnit.TItemMd TempItemMd2;
    // Root node "data", with its own GUID, holding both top-level branches.
    Result = CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TDanCountrySpecific.CountryContext, new MvNavigationTreeUnit.TItemMd("data", "{2311BC9B-2EEE-4076-9870-FFFE14C74D32}", true, false, false, MvNavigationTreeUnit.TVisible.vsAlways), MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound | MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange | MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg | MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre);
    Result.Expanded = true;
    // The fundamental-data branch goes directly under the root, before the audit branch, so it is
    // listed first.
    TempItemMd = Result.AddModel(CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TDanCountrySpecific.CountryContext, new MvNavigationTreeUnit.TItemMd("Grundlæggende oplysninger", TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asFundamentalData), "{39A96EA1-97E8-40C5-BD04-D0D639EFF310}", true, true, false, MvNavigationTreeUnit.TVisible.vsAlways), MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound | MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange | MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg | MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre | MvNavigationTreeUnit.TAmountOfDocumentationSet.amCovidEnd), true);
    TempItemMd.Expanded = true;
    // Fills the fundamental-data node only after it has been attached to the root.
    CreateFundamentalData(TempItemMd);
    // The audit container uses the literal id "audit" rather than a converted TActiveStage value.
    // TempItemMd2 keeps hold of it so the four stage nodes below all become its children while
    // TempItemMd is reused for each one.
    TempItemMd2 = Result.AddModel(CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TDanCountrySpecific.CountryContext, new MvNavigationTreeUnit.TItemMd("Revision", "audit", "{D8A7461C-FBF4-40BC-A841-24EAB6E67BB5}", true, false, false, MvNavigationTreeUnit.TVisible.vsAlways), MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound | MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange | MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg | MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre), true);
    TempItemMd2.Expanded = true;
    // Planning stage. Its id comes from TNavigationViewTypesConverter, so the node can be matched
    // to TActiveStage.asPlane.
    TempItemMd = TempItemMd2.AddModel(CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TDanCountrySpecific.CountryContext, new MvNavigationTreeUnit.TItemMd("Planlægning", TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asPlane), "{47C89EBB-FB43-4A85-A64D-19DF881451E9}", true, true, false, MvNavigationTreeUnit.TVisible.vsAlways), MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound | MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange | MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg | MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre), true);
    TempItemMd.Expanded = true;
    CreatePlanningData(TempItemMd);
    TempItemMd = TempItemMd2.AddModel(CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TDanCountrySpecific.CountryContext, new MvNavigationTreeUnit.TItemMd("Udførelse", TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asExamening), "{9C791C62-77C3-458D-B0D4-23097D70C8AC}", true, false, false, MvNavigationTreeUnit.TVisible.vsAlways), MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound | MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange | MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg | MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre | MvNavigationTreeUnit.TAmountOfDocumentationSet.amCovidEnd), true);
    TempItemMd.Expanded = true;
    CreateExameningData(TempItemMd);
    // This conclusion node's GUID is the same one IsFormInPageGroup tests for pgPageGroup9.
    // Changing it here breaks that page group in reports.
    TempItemMd = TempItemMd2.AddModel(CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TDanCountrySpecific.CountryContext, new MvNavigationTreeUnit.TItemMd("Konklusion", TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asConclusion), "{F470ED0C-8625-4BEA-9F87-8BCF4744B179}", true, false, false, MvNavigationTreeUnit.TVisible.vsAlways), MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound | MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange | MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg | MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre | MvNavigationTreeUnit.TAmountOfDocumentationSet.amCovidEnd), true);
    TempItemMd.Expanded = true;
    CreateConclusionData(TempItemMd);
    TempItemMd = TempItemMd2.AddModel(CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TDanCountrySpecific.CountryContext, new MvNavigationTreeUnit.TItemMd("Rapportering", TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asReporting), "{EF160FA0-8ECC-40CF-A323-206547B6E51F}", true, false, false, MvNavigationTreeUnit.TVisible.vsAlways), MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound | MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange | MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg | MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre | MvNavigationTreeUnit.TAmountOfDocumentationSet.amCovidEnd), true);
    CreateReportingData(TempItemMd);
    return Result;
  }
  
  /// <summary>
  /// Chooses a help id by the runtime type of FormMd. A work paper uses bit value 2 of ExtraState:
  /// with ExtraState = 3 the bit is set and the first id is chosen, with 1 it is not. An assignment
  /// entry uses bit value 1. A checklist is matched by its Id against a fixed list, then the
  /// "reviewing-audit-summery" id, and otherwise falls back to the assessment id. Both routine
  /// description model types share one id. Anything unmatched leaves NewValue empty, and the base
  /// class then decides.
  /// </summary>
  public override bool GetFormHelpId(MvModelUnit.ModelNode FormMd, string GuiClassName, int ExtraState, out string NewValue)
  {
    bool Result;
    // Starting from empty is what lets the test at the end detect "no Danish id found".
    NewValue = "";
    // A null FormMd skips every branch and goes straight to the base implementation, with null
    // passed on.
    if (FormMd != null)
      if (FormMd is MvWorkPaperUnit.TMvWorkPaperModel)
        if ((ExtraState & 2) != 0)
           NewValue = "APTAUrvalAvTransaktionerFörGranskning";
        else
           NewValue = "ReviewAccounts_MONITOR";
      else
        if (FormMd is MvAssignmentEntryUnit.TMvAssignmentEntryModel)
        {
        // An assignment entry whose ExtraState lacks bit value 1 gets no id here and is handed to
        // the base class.
        if ((ExtraState & 1) != 0)
          NewValue = "MultiUser_MISC";
      }
      else
        if (FormMd is GenericCheckListDocumentUnit.TGenericCheckListModel)
        if (FormMd.Id == "administration-check-list" || FormMd.Id == "money-laundering" || FormMd.Id == "evaluation-of-irregularity-and-errors" || FormMd.Id == "related-party" || FormMd.Id == "service-organization" || FormMd.Id == "using-other-experts-work" || FormMd.Id == "event-after-the-balance-sheet-date" || FormMd.Id == "going-on-concern" || FormMd.Id == "written-statement-from-the-board-of-directors")
          NewValue = "ClosingAuditHead_MONITOR";
        else
          if (FormMd.Id == "reviewing-audit-summery")
          NewValue = "ErrorNotationSummary_MONITOR";
        else
          NewValue = "Assessment_MONITOR";
      else
        if (FormMd is MvRoutineDescriptionUnit.TMvRoutineDescriptionConsiderModel)
        NewValue = "RoutineDescriptionHead_MONITOR";
      else
        if (FormMd is MvRoutineDescriptionUnit.TMvRoutineDescription_Model)
        NewValue = "RoutineDescriptionHead_MONITOR";
    // Any non-empty Danish id returns true without asking the base. Otherwise both the result and
    // NewValue come entirely from the base call.
    if (string.IsNullOrEmpty(NewValue))
      Result = base.GetFormHelpId(FormMd, GuiClassName, ExtraState, out NewValue);
    else
      Result = true;
    return Result;
  }
  
  /// <summary>
  /// Always true for this country, whatever the input.
  /// </summary>
  public override bool UseEstimationInErrorOnPosts()
  {
    bool Result;
    Result = true;
    return Result;
  }
  
  /// <summary>
  /// Must equal the number of cases in GetStatusButtonProperties, which handles indexes 0 to 6.
  /// Raising this without adding a case would give buttons that keep whatever values the caller
  /// passed in.
  /// </summary>
  public override int GetNumberOfStatusButtons()
  {
    int Result;
    Result = 7;
    return Result;
  }
  
  /// <summary>
  /// Every button gets a width of 43. For an index outside 0–6, WhenStatus and Hint are left
  /// unchanged, because they are ref parameters and no case assigns them.
  /// </summary>
  public override void GetStatusButtonProperties(int IndexOfButton, ref ReTypes.TWhenStatus WhenStatus, ref string Hint, ref int Width)
  {
    Width = 43;
    switch (IndexOfButton)
      {
      // The button order (OK, N/A, IU, Bem, RN, BTL, ME) differs from the order of cases in
      // GetStatusAsString. The index is the button's position, not a status value.
      case 0:
        {
          WhenStatus = ReTypes.TWhenStatus.wsNoRemark;
          Hint = "Sæt status \"Ingen bemærkning\" (OK)\"";
        }
        break;
      case 1:
        {
          WhenStatus = ReTypes.TWhenStatus.wsNotApplicable;
          Hint = "Sæt status \"Ikke aktuelt (N/A)\"";
        }
        break;
      case 2:
        {
          WhenStatus = ReTypes.TWhenStatus.wsNoAuditAction;
          Hint = "Sæt status \"Ikke udført (IU)\"";
        }
        break;
      case 3:
        {
          WhenStatus = ReTypes.TWhenStatus.wsRemark;
          Hint = "Sæt status \"Bemærkning (Bem)\"";
        }
        break;
      case 4:
        {
          WhenStatus = ReTypes.TWhenStatus.wsToAuditMemo;
          Hint = "Overfør til \"Revisornotat (RN)\"";
        }
        break;
      case 5:
        {
          WhenStatus = ReTypes.TWhenStatus.wsLetterToBoardOfDirectors;
          Hint = "Overfør til \"Ledelsesbrev (BTL)\"";
        }
        break;
      case 6:
        {
          WhenStatus = ReTypes.TWhenStatus.wsModification;
          Hint = "Modificering af revisors erklæring (ME)";
        }
        break;
    }
  }
  
  /// <summary>
  /// Maps a status to a short caption in which '&amp;' marks the accelerator character. wsYes and
  /// wsNo have captions even though no status button produces them. wsNotSet gives an empty string,
  /// and any status not listed throws an exception.
  /// </summary>
  public override string GetStatusAsString(ReTypes.TWhenStatus Status, [System.Runtime.InteropServices.DefaultParameterValue(false)]  bool GetCaptionStr)
  {
    string Result;
    switch (Status)
      {
      case ReTypes.TWhenStatus.wsNotSet:
        Result = "";
        break;
      case ReTypes.TWhenStatus.wsToAuditMemo:
        Result = "&RN";
        break;
      case ReTypes.TWhenStatus.wsNoRemark:
        Result = "&OK";
        break;
      case ReTypes.TWhenStatus.wsNotApplicable:
        Result = "&N/A";
        break;
      case ReTypes.TWhenStatus.wsNoAuditAction:
        Result = "I&U";
        break;
      case ReTypes.TWhenStatus.wsRemark:
        Result = "&Bem";
        break;
      case ReTypes.TWhenStatus.wsYes:
        Result = "&Ja";
        break;
      case ReTypes.TWhenStatus.wsNo:
        Result = "&Nej";
        break;
      case ReTypes.TWhenStatus.wsLetterToBoardOfDirectors:
        Result = "B&TL";
        break;
      case ReTypes.TWhenStatus.wsModification:
        Result = "&ME";
        break;
      default:
        throw new System.Exception("Status do not exist in TDanCountrySpecific.GetStatusAsString");
    }
    // For plain text every '&' is removed, so "I&U" becomes "IU" and "B&TL" becomes "BTL".
    // Captions keep the marker only when GetCaptionStr is true.
    if (!GetCaptionStr)
      Result = Elrevia.Vcl.Units.StrUtils.ReplaceStr(Result, "&", "");
    return Result;
  }
  
  /// <summary>
  /// Walks from TreeMd up through its Owner chain and returns true as soon as any level is the root
  /// node of a page group enabled in ReportOptions.Pages. For example, with pgPageGroup9 enabled, a
  /// form anywhere below the conclusion node reaches {F470ED0C-...} and returns true. TreeMd must
  /// be non-null on entry, because its Id is read before any null test.
  /// </summary>
  public override bool IsFormInPageGroup(MvNavigationTreeUnit.TItemMd TreeMd, ReTypes.TOwnReportOptions ReportOptions)
  {
    bool Result;
    do
      {
        // Each clause is true when its group flag is off or the id differs, so temp is true only
        // if no enabled group matches this level. Groups 5 and 7 each accept two ids. No
        // pgPageGroup8 is checked.
        bool temp = ((ReportOptions.Pages & ReTypes.TReportIncludePageSet.pgPageGroup1) == 0 || TreeMd.Id != "{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}") && ((ReportOptions.Pages & ReTypes.TReportIncludePageSet.pgPageGroup2) == 0 || TreeMd.Id != "{505E8DFB-F993-4C72-A7A5-325DCA143C3D}") && ((ReportOptions.Pages & ReTypes.TReportIncludePageSet.pgPageGroup3) == 0 || TreeMd.Id != "{F246568A-C8F4-4662-B8A2-058A6333EEBC}") && ((ReportOptions.Pages & ReTypes.TReportIncludePageSet.pgPageGroup4) == 0 || TreeMd.Id != "{DDE224D1-5B43-4D9C-AAE9-9F90CD856DBF}") && ((ReportOptions.Pages & ReTypes.TReportIncludePageSet.pgPageGroup5pre) == 0 || TreeMd.Id != "{A26B0DE0-8A4C-4311-9C36-260A2276C2B1}") && ((ReportOptions.Pages & ReTypes.TReportIncludePageSet.pgPageGroup5) == 0 || TreeMd.Id != "{5163AF39-4E2B-4AF2-B5FB-C39530B9BEE1}" && TreeMd.Id != "{1D5A7612-612A-4FFF-BAD7-EDF456CDB240}") && ((ReportOptions.Pages & ReTypes.TReportIncludePageSet.pgPageGroup6) == 0 || TreeMd.Id != "{639D2AED-33CE-459A-B1EA-9BE5F6A95801}") && ((ReportOptions.Pages & ReTypes.TReportIncludePageSet.pgPageGroup7) == 0 || TreeMd.Id != "{DFCC9AAE-049A-4BB1-B9CD-96B143FC77CB}" && TreeMd.Id != "{8D8CBC7B-3169-49CD-B077-6DE7884A2F7D}") && ((ReportOptions.Pages & ReTypes.TReportIncludePageSet.pgPageGroup9) == 0 || TreeMd.Id != "{F470ED0C-8625-4BEA-9F87-8BCF4744B179}") && ((ReportOptions.Pages & ReTypes.TReportIncludePageSet.pgPageGroup10) == 0 || TreeMd.Id != "{C98AC448-5B6B-4EB2-9E6B-EE80B175DB99}");
        if (temp)
          Result = false;
        else
          Result = true;
        if (Result)
          break;
        // Climbing stops once the owner is not a TItemMd. The walk therefore ends at the tree
        // root, and the result is false if no level matched.
        if (TreeMd.Owner != null && TreeMd.Owner is MvNavigationTreeUnit.TItemMd)
          TreeMd = ((MvNavigationTreeUnit.TItemMd)(TreeMd.Owner));
        else
          TreeMd = null;
      }
    while (!(TreeMd == null));
    return Result;
  }
  
  /// <summary>
  /// Every materiality level except mtMedium is used.
  /// </summary>
  public override bool UseMateriality(MvAuditStepModelsUnit.TMateriality Materiality)
  {
    bool Result;
    Result = Materiality != MvAuditStepModelsUnit.TMateriality.mtMedium;
    return Result;
  }
  
  /// <summary>
  /// The default for limiting risks to posts with high materiality is on.
  /// </summary>
  public override bool SetOnlyRisksOnPostWithHighMaterialityDefaultValue()
  {
    bool Result;
    Result = true;
    return Result;
  }
  
  /// <summary>
  /// Returns false for the visibility of that option, so the default set by the method above stays
  /// in effect.
  /// </summary>
  public override bool SetOnlyRisksOnPostWithHighMaterialityIsVisible()
  {
    bool Result;
    Result = false;
    return Result;
  }
  
  /// <summary>
  /// Delegates to the Danish audit report model, passing its report kind and this instance's
  /// FAppStorageUnit.
  /// </summary>
  public override string GetCurrentAuditReportGuid()
  {
    string Result;
    Result = AuditReportDanDocumentUnit.TMvAuditReportDanModel.GetCurrentAuditReportGuid(AuditReportDanDocumentUnit.TMvAuditReportDanModel.AuditReportDanModelFactory.AuditReportKind, this.FAppStorageUnit);
    return Result;
  }
  
  /// <summary>
  /// Fixed GUID of the audit report settings item in the navigation tree.
  /// </summary>
  public override string GetAuditReportSettingsItemMdGuid()
  {
    string Result;
    Result = "{ADC6B2C5-2E49-4834-A0AB-95D39DB235C3}";
    return Result;
  }
  
  /// <summary>
  /// Loads the audit report model for the year string from MakeYearsStr(1) and the kind's
  /// hard-coded form id. If no model is found, the result is an empty string. If a model is found
  /// but its statement type converts to empty text, the Guid passed in is returned instead. Guid is
  /// used only as that fallback.
  /// </summary>
  public override string GetAuditReportCationFromGuid(string Guid)
  {
    string Result;
    AuditReportDanDocumentUnit.TMvAuditReportDanModel AuditReportMd;
    AuditReportDanDocumentUnit.TRbStatementType StatementType;
    Result = "";
    AuditReportMd = AuditReportDanDocumentUnit.TMvAuditReportDanModel.GetAuditReportModel(AuditReportDanDocumentUnit.TMvAuditReportDanModel.AuditReportDanModelFactory.AuditReportKind, this.FAppStorageUnit, CompDataUnit.TCompData.MakeYearsStr(1), AuditReportDanDocumentUnit.TMvAuditReportDanModel.AuditReportDanModelFactory.AuditReportKind.HardCodedFormId());
    if (AuditReportMd != null)
    {
      StatementType = AuditReportDanFrameUnit.TAuditReportDanFrame.GetStatementType(AuditReportDanFrameUnit.TAuditReportDanFrame.AuditReportDanFrameFactory.StatementFrameItem, AuditReportMd);
      Result = AuditReportDanDocumentUnit.TMvAuditReportDanModel.StatementTypeToStr(AuditReportDanDocumentUnit.TMvAuditReportDanModel.AuditReportDanModelFactory.AuditReportKind, StatementType);
      if (string.IsNullOrEmpty(Result))
        Result = Guid;
    }
    return Result;
  }
  
  /// <summary>
  /// The default documentation option is doRisksAreSetOnAccountClaims.
  /// </summary>
  public override MvDocumentationGuideUnit.TDocumentationOptionSet DefaultDocumentationOption()
  {
    MvDocumentationGuideUnit.TDocumentationOptionSet Result;
    Result = MvDocumentationGuideUnit.TDocumentationOptionSet.doRisksAreSetOnAccountClaims;
    return Result;
  }
  
  /// <summary>
  /// Static, so it reads the static CountryContext.DocumentationContext instead of per-instance
  /// metadata. The form item applies only to the minimal, limited and full documentation amounts.
  /// With Insert true it becomes the parent's first child (position 0); otherwise it is appended.
  /// Returns the node handed back by InsertModel or AddModel.
  /// </summary>
  public static MvNavigationTreeUnit.TItemMd AddAnalysisHeadItemMd(MvNavigationTreeUnit.TItemMd ParentItemMd, [System.Runtime.InteropServices.DefaultParameterValue(false)]  bool Insert)
  {
    MvNavigationTreeUnit.TItemMd Result;
    MvNavigationTreeUnit.TItemMd AnalysisHeadItemMd;
    AnalysisHeadItemMd = CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(TDanCountrySpecific.CountryContext.DocumentationContext, new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName(MvAnalysisHeadUnit.TMvAnalysisHeadModel.AnalysisHeadKind.AnalysisHeadItem), "Analysis-head", "Grundlæggende kontroller", 10746, "{4312D252-4D51-44F6-BCD7-4997B6986C88}", true, false, MvNavigationTreeUnit.TItemType.itForm, true, MvNavigationTreeUnit.TVisible.vsAlways), MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull);
    if (Insert)
      Result = ParentItemMd.InsertModel(0, AnalysisHeadItemMd, true);
    else
      Result = ParentItemMd.AddModel(AnalysisHeadItemMd, true);
    return Result;
  }
  
  /// <summary>
  /// Appends a command item that runs "ShowImportControlView", under the same caption as the
  /// analysis-head form and for the same three documentation amounts. It is always appended, never
  /// inserted, and the added node is not returned.
  /// </summary>
  public static void AddImportControlToItemMd(MvNavigationTreeUnit.TItemMd ParentItemMd)
  {
    ParentItemMd.AddModel(CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(TDanCountrySpecific.CountryContext.DocumentationContext, new MvNavigationTreeUnit.TCommandItemMd("ShowImportControlView", "Grundlæggende kontroller", TItemType.itNone, "{7F96102D-8FBB-473F-8370-63F629B93EC0}", false, false, false), MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull), true);
  }
}

}
