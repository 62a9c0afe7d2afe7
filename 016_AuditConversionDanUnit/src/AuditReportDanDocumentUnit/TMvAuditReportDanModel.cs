/*
 * Builds and looks up the form model for a Danish audit statement page. PageFactory fills a new
 * page with top-panel blocks, a "statement-type" title string, option flags and texts, a sign-date
 * text and a four-column signer grid that starts with one empty row. Static helpers find a stored
 * report model in an app storage unit by a year/group/form-id path, turn a statement-type enum
 * into its Danish title, and pick the template guid from the stored model or, if none is found,
 * from the default type. IsAuditReport checks a guid against a fixed list, and StatementType reads
 * back the "statement-type" child, so it needs that child to exist.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using AuditFormMdUnit;
using AuditStorageUnit;
using AuditReportDanFrameUnit;
using BaseAppStorageUnit;
using MvUtilsUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using CompDataUnit;
using TopPanelFrameUnit;
using CustMsgUnit;

namespace AuditReportDanDocumentUnit{
    [TUnitName("AuditReportDanDocumentUnit")]
    public partial class TMvAuditReportDanModel : TAuditFormMd {
    /// <summary>
    /// Key names for the signer grid and its columns; PageFactory builds the grid with them, and
    /// other code can reach the same children through these public strings.
    /// </summary>
    public const string cSignerList = "signer-list";
    public const string cSignerFirstName = "first-name";
    public const string cSignerLastName = "last-name";
    public const string cSignerAuditorTitle = "auditor-title";
    public const string cSignerMneNo = "mneno";
 
    /// <summary>
    /// Key names of option flags that PageFactory adds as children of the page model.
    /// </summary>
    public const string cCEO = "CEO";
    public const string cCashFlowStatementInAnnualReport = "cash-flow-statement-in-annual-report";
    public const string cParentCompany = "parent-company";
    public const string cChangesInEquity = "changes-in-equity";
    public const string cOpinionOnManagementReport = "opinion-on-management-report";

    /// <summary>
    /// Casts the child at "statement-type" to a string model, so it relies on PageFactory or XML
    /// loading having added that child as a TStrMd. The value is the display title from
    /// StatementTypeToStr, not the enum.
    /// </summary>
    internal string GetStatementType() {
      return ((TStrMd)GetModelWithAddress("statement-type")).Value;
    }	
	
    /// <summary>
    /// Adds every child model the page needs, in a fixed order: top-panel blocks first, then the
    /// options, then the signer grid.
    /// </summary>
    public override void PageFactory(TMvFormItemMd ItemMd, [In] string FormCaption) 
    {
      TGridMd Grid;
      // Used only to choose the default statement type on the next steps.
      TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)TMvUtil.GetAppStorageUnitFromModel(ItemMd);

      // The subtitle comes from the guide text message that the item's guide text number selects.
      string aSubTitle = TCustomerOverrideMsg.GetMsg(TCustomerOverrideMsg.CustomerOverrideMsgClassRef.GuideTextMessage, ItemMd.GuideTextNumber);
      
      TTopPanel_Frame.EstablishBasicMd(TTopPanel_Frame.TopPanelKind.Basic, this, ItemMd.Caption, aSubTitle);
      // The approval block and both sign-and-date blocks start with empty texts and zero.
      TTopPanel_Frame.EstablishApprovedByMd(TTopPanel_Frame.TopPanelKind.Basic,this, "", "", 0);
      TTopPanel_Frame.EstablishClientRespSignAndDateMd(TTopPanel_Frame.TopPanelKind.Basic,this, "", "", 0, false); 
      TTopPanel_Frame.EstablishAuditRespSignAndDateMd(TTopPanel_Frame.TopPanelKind.Basic,this, "", "", 0, false); 
      // GetDefaultStatementType always gives stAnnualRevision, so a new page starts with the title
      // "Erklæring om revision af årsregnskab".
      this.AddModel(new TStrMd("statement-type", StatementTypeToStr(TObjectHelper.ClassType(this) as AuditReportDanModelFactory, GetDefaultStatementType(TObjectHelper.ClassType(this) as AuditReportDanModelFactory, AuditStorageUnit))), true);
      this.AddModel(new TBoolMd("author-singular", true, true),true);
      this.AddModel(new TBoolMd("firm-is-elected-auditor", false, true), true);
      this.AddModel(new TBoolMd(cParentCompany, false, true), true);
      this.AddModel(new TBoolMd("list-ABL-21-10", false, true), true);
      this.AddModel(new TBoolMd("other-committee", false, true), true);
      this.AddModel(new TStrMd("committee", ""), true);
      this.AddModel(new TStrMd("business", ""), true);
      this.AddModel(new TBoolMd("regulations", false, true), true);
      this.AddModel(new TStrMd("regulation-text", "I enlighet med föreskrifter i stiftelseförordnandet har jag/vi ..."), true);
      this.AddModel(new TStrMd("sign-place", ""), true);
      // The date text is fixed when the page is built; it is not refreshed later.
      this.AddModel(new TStrMd("sign-date",GetSignDateText()), true);
      this.AddModel(new TBoolMd(cCashFlowStatementInAnnualReport, false, true), true);
      this.AddModel(new TBoolMd(cChangesInEquity, false, true), true);
      this.AddModel(new TBoolMd(cOpinionOnManagementReport, false, true), true);
      this.AddModel(new TBoolMd(cCEO, false, true), true);

      // All four signer columns hold plain strings.
      Grid = new TGridMd(cSignerList);
      Grid.AddModel(new TColMd(cSignerFirstName, new TStrMd("", "")), true);
      Grid.AddModel(new TColMd(cSignerLastName, new TStrMd("", "")), true);
      Grid.AddModel(new TColMd(cSignerAuditorTitle, new TStrMd("", "")), true);
      Grid.AddModel(new TColMd(cSignerMneNo, new TStrMd("", "")), true);
      this.AddModel(Grid, true);
      // Seeds one empty row so the signer list starts with one signer line to fill in.
      Grid.AddRow();
    }

      /// <summary>
      /// Browsable(false) keeps this read-only property out of property browsers; it only forwards
      /// to GetStatementType.
      /// </summary>
      [Browsable(false)]
     public string StatementType
     {
      get { return GetStatementType(); }
     }
    /// <summary>
    /// Returns the default report type.
    /// </summary>
    [TMethod(4u)]
    public static TRbStatementType GetDefaultStatementType(AuditReportDanModelFactory Self, TBaseAppStorageUnit AppStorageUnit)
    {
      // Both arguments are ignored; the result is stAnnualRevision on every call.
      TRbStatementType _result = TRbStatementType.stAnnualRevision;
      return _result;
    }

    
    /// <summary>
    /// Returns identity for current template
    /// </summary>
    [TMethod(4u)]
    public static string GetCurrentAuditReportGuid(AuditReportDanModelFactory Self, TBaseAppStorageUnit AppStorageUnit) //returnerar guid för aktuell page.
    {
      TMvAuditReportDanModel _result;
      string _resultText = "";
      // Looks for a stored report for the year string from TCompData.MakeYearsStr(1), using the
      // form id hard-coded on the report kind.
      _result = GetAuditReportModel(Self, AppStorageUnit, TCompData.MakeYearsStr(1), TMvAuditReportDanModel.AuditReportDanModelFactory.AuditReportKind.HardCodedFormId());
      // With a stored report, its own statement type decides the template guid; without one, the
      // default type is used through the other overload.
      if (_result != null)
          _resultText = TAuditReportDanFrame.TemplateGuidFromStatementType(TAuditReportDanFrame.AuditReportDanFrameFactory.StatementFrameItem, AppStorageUnit, _result);
      else
          _resultText = TAuditReportDanFrame.TemplateGuidFromStatementType(TAuditReportDanFrame.AuditReportDanFrameFactory.StatementFrameItem, GetDefaultStatementType(Self, AppStorageUnit));
      return _resultText;
    }

    /// <summary>
    /// Returns the model for the audit report. This function returnes a TMvAuditReportDanModel using the AppStorageUnit as source.
    /// </summary>
    /// <param name="AppStorageUnit"> The AppStorageUnit to fetch the model from.</param>
    [TMethod(4u)]
    public static TMvAuditReportDanModel GetAuditReportModel(AuditReportDanModelFactory Self, TBaseAppStorageUnit AppStorageUnit, [In] string aYear, [In] string FormId)
    {
        // The path is year + group string + "/" + form id, all lowercased; for example year "Y1",
        // group "G" and form id "Ab" give "y1g/ab". A null result passes through the cast as null,
        // but a model of another type makes the cast throw.
        return (TMvAuditReportDanModel)TMvUtil.GetModel(AppStorageUnit, ("" + aYear + TMvAuditReportDanModel.AuditReportDanModelFactory.AuditReportKind.GroupString() + "/" + FormId).ToLower());
    }
    /// <summary>
    /// Returns the model for the audit report. This function returnes a TMvAuditReportDanModel using the AppStorageUnit stored in the ItemMd as source.
    /// </summary>
    /// <param name="ItemMd"> The ItemMd which belongs to the AppStorageUnit to fetch the model from.</param>
    [TMethod(4u)]
    public static TMvAuditReportDanModel GetAuditReportModel(AuditReportDanModelFactory Self, TMvFormItemMd ItemMd)
    {
      // Takes the storage unit, year string and form id all from the item, then uses the
      // path-based overload.
      return GetAuditReportModel(Self, TMvUtil.GetAppStorageUnitFromModel(ItemMd), ItemMd.GetYearStr(), ItemMd.FormId);
    }
    [TMethod(4u)]
    public static string StatementTypeToStr(AuditReportDanModelFactory Self, TRbStatementType StatementType)
    {
      // Maps each statement type to its Danish title; stNotSet and any value not listed fall
      // through to an empty string.
      switch (StatementType)
        {
        case TRbStatementType.stAnnualRevision:
          return "Erklæring om revision af årsregnskab";
        case TRbStatementType.stAnnualRevisionABF:
          return "Erklæring om revision af årsregnskab Andelsboligforening";
        case TRbStatementType.stAnnualReview:
          return "Erklæring om review af regnskab";
        case TRbStatementType.stAccountingReview:
          return "Erklæring om review af perioderegnskab";
        case TRbStatementType.stBudgetReview:
          return "Erklæring om undersøgelse af budget";
        case TRbStatementType.stAccountingAssist:
          return "Erklæring om assistance med regnskabsopstilling";
        case TRbStatementType.stTaxAssist:
          return "Erklæring om opstilling af bilag til selvangivelsen";
        case TRbStatementType.stTaxReview:
          return "Erklæring om review af bilag til selvangivelse";
        case TRbStatementType.stExtendedReview:
          return "Erklæring om udvidet gennemgang af årsregnskab";
        case TRbStatementType.stVatTaxAssist:
          return "Erklæring om Skatte og momstjek";
        case TRbStatementType.stCovid19:
          return "Covid 19 Kompensation faste omkostninger";
        case TRbStatementType.stCovid19addsta:
          return "Covid 19 Kompensation faste omkostninger tillæg ISRS4400";
        case TRbStatementType.stCovid19big:
          return "Covid 19 Kompensation større arrangementer";
        case TRbStatementType.stCovid19taxcre:
          return "Covid 19 Anmodning om Skattekredit";
        case TRbStatementType.stCovid19EndRev:
          return "Covid 19 Kompensation Slutafregning Omsætning";
        case TRbStatementType.stISAE3000high:
          return "Erklæring ISAE 3000 med sikkerhed GDPR";
        case TRbStatementType.stISAE3000lim:
          return "Erklæring ISAE 3000 med begrænset sikkerhed GDPR";
        // stNotSet has no title and ends up as the empty string below.
        case TRbStatementType.stNotSet:
          break;
        }
      return "";
    }
	
    // This function fetches any revision report for template pages.
    public static bool IsAuditReport(string aGUID)
    {
      // CompareOrdinal is case-sensitive, so a guid matches only in the exact casing listed, and
      // the list mixes upper- and lower-case forms. A null argument matches nothing and gives
      // false.
      bool bRevision = false;
      if ( //Revision
         string.CompareOrdinal(aGUID, "{F943DD0F-56A7-4DCF-B852-A82C156D7C09}") == 0
         || string.CompareOrdinal(aGUID, "{1892b174-77dc-49b7-bb7e-5851e9baad55}") == 0
         || string.CompareOrdinal(aGUID, "{CB797B25-4CAD-4D8B-966A-C77C6C4BF082}") == 0
         || string.CompareOrdinal(aGUID, "{884FC5D0-1480-4F5D-A1B7-A0B2A4A60028}") == 0
         || string.CompareOrdinal(aGUID, "{4697C90A-9BD0-444D-9895-EE8892BCA329}") == 0
         || string.CompareOrdinal(aGUID, "{D8B53BFD-0626-4B96-B867-8FC4ADF19565}") == 0
         || string.CompareOrdinal(aGUID, "{1C12B9F7-A3E5-4D5B-A063-4B5AF967003C}") == 0
         || string.CompareOrdinal(aGUID, "{647F0C37-9222-4C3C-B540-B0EF0987E7FC}") == 0
         || string.CompareOrdinal(aGUID, "{F91CA4E7-BF4E-4728-A2BC-44DC00144578}") == 0
         || string.CompareOrdinal(aGUID, "{81A9BDB8-9DC2-46D3-A15F-25DA4C95DE18}") == 0
         || string.CompareOrdinal(aGUID, "{3BB6B6B8-2AF1-4F32-9CF7-E532E96BC847}") == 0
         || string.CompareOrdinal(aGUID, "{b8980493-ed62-4dc5-bea0-74b2f0779165}") == 0
         || string.CompareOrdinal(aGUID, "{A20C5476-D028-4EB0-85E8-01669572A7C9}") == 0
         || string.CompareOrdinal(aGUID, "{2F313A01-98DC-4DDF-B807-DF5FB2C5EC49}") == 0
         || string.CompareOrdinal(aGUID, "{b3ee895d-d9ed-4101-a3e1-29a0fdfce7d7}") == 0
         || string.CompareOrdinal(aGUID, "{c9c79abe-9a66-4cdb-ab90-be399d80014f}") == 0
         || string.CompareOrdinal(aGUID, "{386c15cd-acd4-42c0-8e41-82577bbe6826}") == 0
        )
      {
        bRevision = true;
      }
      return bRevision;
    }

    /// <summary>
    /// Used when a new page is created for a form item; PageFactory then adds the children.
    /// </summary>
    public TMvAuditReportDanModel(TMvFormItemMd ItemMd) : base(ItemMd)
    {
    }

    /// <summary>
    /// Used when a page is loaded from an XML element; the base class reads the children, so
    /// PageFactory's defaults do not apply here.
    /// </summary>
    [TIdentifier("CreateXml")]
    public TMvAuditReportDanModel(Elrevia.Vcl.IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag ModelFlag = default(ModelNode.OptionalModelFlag)) : base(ModelElement, FileVersion, ModelFlag)
    {
    }

      /// <summary>
      /// Builds the sign-date text as message 450, then day, month name and year, separated by
      /// spaces, for example "&lt;message&gt; 5 &lt;month name&gt; &lt;year&gt;".
      /// </summary>
      private static string GetSignDateText()
      {
          CYVEVIADateUnit.TCyveviaDate aAuditorSigningDate;
          aAuditorSigningDate = new CYVEVIADateUnit.TCyveviaDate();
          // The finally block frees the date object even when reading the date or building the
          // text throws.
          try
          {
              aAuditorSigningDate.CurrentDate();
              return AuditBasicUnit.TAuditBasic.GetMsgText(450) + " " + aAuditorSigningDate.Day.ToString() + " " + aAuditorSigningDate.MonthName() + " " + aAuditorSigningDate.Year.ToString();
          }
          finally
          {
              aAuditorSigningDate.Free();
          }
      }

    }
}
