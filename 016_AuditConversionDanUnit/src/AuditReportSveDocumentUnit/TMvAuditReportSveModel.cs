/*
 * Builds and finds the data model behind a Swedish-language audit report form. PageFactory fills a
 * new model with top-panel entries and with company-type, flag, text and signer-grid fields, each
 * keyed by one of the string constants. Static helpers work from an app storage unit rather than
 * an instance: GetDefaultCompanyType turns the company data's type text into a TRbCompanyType,
 * CompanyTypeToStr turns that value into a display label, and GetAuditReportModel finds a stored
 * model by year and form id. GetCurrentAuditReportGuid chains these to pick a template GUID,
 * preferring the stored model's company type over the company data. IsAuditReport tests a GUID
 * against a fixed list.
 */
namespace AuditReportSveDocumentUnit
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Elrevia.Delphi;
	using Elrevia.Vcl;

	[Elrevia.Delphi.TUnitNameAttribute("AuditReportSveDocumentUnit")]
	public partial class TMvAuditReportSveModel : AuditFormMdUnit.TAuditFormMd
	{
		/// <summary>
		/// Address keys for the child models. PageFactory adds a model under each key it uses, and
		/// readers such as GetCompanyType fetch it by the same key, so renaming a value breaks
		/// lookups of models saved under the old key.
		/// </summary>
		public const string cCompanyType = "company-type";
		public const string cAuthorSingular = "author-singular";
		public const string cTheBoard = "the-board";
		public const string cMadeProfit = "made-profit";
		public const string cCEO = "CEO";
		public const string cArticlesOfAssociationContainDividends = "articles-of-association-contain-dividends";
		public const string cProposesDividend = "proposes-dividend";
		public const string cOneMember = "one-member";
		public const string cFirmIsElectedAuditor = "firm-is-elected-auditor";
		public const string cParentCompany = "parent-company";
		public const string cList_ABL_21_10 = "list-ABL-21-10";
		public const string cOtherCommittee = "other-committee";
		public const string cCommittee = "committee";
		public const string cRegulations = "regulations";
		public const string cRegulationText = "regulation-text";
		public const string cSignPlace = "sign-place";
		public const string cSignDate = "sign-date";
		public const string cCashFlowStatementInAnnualReport = "cash-flow-statement-in-annual-report";
		public const string cAnnualReportInPrintedVersion = "annual-report-in-printed-version";
		public const string cPrintPages = "print-pages";
		public const string cCheckedByOtherAuditorLastYear = "checked-by-other-auditor-last-year";
		public const string cDateOfAuditorsReportLastYear = "date-of-auditors-report-last-year";
		public const string cAnnualReportWasNotRevisedLastYear = "annual-report-was-not-revised-last";
		public const string cSignerList = "signer-list";
		public const string cSignerFirstName = "first-name";
		public const string cSignerLastName = "last-name";
		public const string cSignerAuditorTitle = "auditor-title";
		public const string cFinancialYearEndingPrior_2016_12_31 = "financial-year-end-before_2016_12_31";
		public const string cLaw = "law";
		public const string cUseOtherInfo = "use-other-info";
		public const string cOtherInfo = "other-info";
		public const string cWebReference = "web-reference";
		public const string cSignDateInput = "sign-date-input";
		public const string cSignDateFormat = "sign-date-format";
		public const string cSignDateInputStr = "sign-date-input-str";

		/// <summary>
		/// IsAuditReport looks GUIDs up in this list by exact string match, so the letter case and
		/// braces shown here are part of each entry.
		/// </summary>
		private static readonly string[] AuditReportGuids = new string[]
		{
			"{D82E8D5B-762A-485E-8CA5-D9269DF49EE7}",
			"{4AA90B07-FC97-4A49-AA0C-B8758AEDB365}",
			"{6F5EC9B4-7293-4833-9A43-CECEEDEDE5D1}",
			"{04377CB4-83EF-46EF-8689-E098BAF34BD8}",
			"{F5E3C7B8-8D57-4BFB-8283-2EF842A6E9AD}",
			"{2F888CB3-0170-4EDB-9E9E-807B6F0F8278}",
			"{6BCC4ECC-0081-4D8D-A789-14C0B36E1EAC}",
			"{D5B6F139-CD16-40DE-B81D-5BD493DB125E}",
			"{5FA272AA-761E-40C8-A013-ABA54C3319A3}",
			"{03C5EB14-5732-46B5-B860-3C422E4EEB34}",
			"{DA75265F-A780-4DF1-BE11-1CF15835B5A4}",
			"{216a76f0-b2ec-4533-9696-2c1c9708e635}",
			"{b0e31afe-10d5-4958-ac7d-98db60cf3fd5}",
			"{3a7f1657-e945-438d-ae34-a709b6d44608}",
			"{595905e2-9865-4a3a-b28c-acb881bfe444}",
			"{36990009-02d0-4daf-a62d-720cd8a5b633}",
			"{f36baa18-5fa9-478b-9c87-2d99039e0353}",
			"{8e4cee9d-1e95-4e61-95db-7cd4d9e00c24}"
		};

		/// <summary>
		/// Builds the model from a form item. The fields are created later, by PageFactory.
		/// </summary>
		public TMvAuditReportSveModel(MvNavigationTreeUnit.TMvFormItemMd ItemMd) : base(ItemMd)
		{
		}

		/// <summary>
		/// Builds the model from an XML node and file version, passing both straight to the base
		/// class.
		/// </summary>
		[Elrevia.Delphi.TIdentifierAttribute("CreateXml")]
		public TMvAuditReportSveModel(Elrevia.Vcl.IXMLNode ModelElement, string FileVersion, MvModelUnit.ModelNode.OptionalModelFlag Options = default(MvModelUnit.ModelNode.OptionalModelFlag))
			: base(ModelElement, FileVersion, Options)
		{
		}

		/// <summary>
		/// Hidden from design-time property grids. It reads the current value on every access
		/// rather than caching it.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string CompanyType
		{
			get { return GetCompanyType(); }
		}

		internal string GetCompanyType()
		{
			// Expects the company-type child to exist as a TStrMd. PageFactory adds it under this
			// key.
			return ((MvModelUnit.TStrMd)GetModelWithAddress(cCompanyType)).Value;
		}

		public override void PageFactory(MvNavigationTreeUnit.TMvFormItemMd ItemMd, string FormCaption)
		{
			// Gets the storage unit for this form item. The default company type and the
			// financial-year end are read from it below.
			AuditStorageUnit.TAuditStorageUnit storage = (AuditStorageUnit.TAuditStorageUnit)MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(ItemMd);
			string guideText = CustMsgUnit.TCustomerOverrideMsg.GetMsg(CustMsgUnit.TCustomerOverrideMsg.CustomerOverrideMsgClassRef.GuideTextMessage, ItemMd.GuideTextNumber);
			TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind panelKind = TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic;
			// A zero TDateTime, passed with empty strings to seed the date slots of the top-panel
			// entries.
			Elrevia.Delphi.TDateTime noDate = (Elrevia.Delphi.TDateTime)0;

			TopPanelFrameUnit.TTopPanel_Frame.EstablishBasicMd(panelKind, this, ItemMd.Caption, guideText);
			TopPanelFrameUnit.TTopPanel_Frame.EstablishApprovedByMd(panelKind, this, "", "", noDate);
			TopPanelFrameUnit.TTopPanel_Frame.EstablishClientRespSignAndDateMd(panelKind, this, "", "", noDate, false);
			TopPanelFrameUnit.TTopPanel_Frame.EstablishAuditRespSignAndDateMd(panelKind, this, "", "", noDate, false);

			AuditReportContext context = AuditReportContext.AuditReportLookup;
			// Stores a display label, not the raw company-data text. For example, "Stiftelse" maps
			// to ctST_ar and is stored as "Stiftelse - Upprättar årsredovisning". Any type text
			// without a case becomes ctAB and is stored as "Aktiebolag".
			AddModel(new MvModelUnit.TStrMd(cCompanyType, CompanyTypeToStr(context, GetDefaultCompanyType(context, storage))), true);
			// Compares the financial-year end for year index 1 with a fixed cutoff using ordinal
			// string order. This matches date order only when both strings use the same
			// zero-padded year-month-day form. An earlier end date, or an empty string, sorts
			// lower and sets the flag to true.
			AddModel(new MvModelUnit.TBoolMd(cFinancialYearEndingPrior_2016_12_31,
				string.CompareOrdinal(CompDataUnit.TCompData.GetEndFinancialYear(storage, 1), "2016-12-31") < 0, true), true);
			AddModel(new MvModelUnit.TBoolMd(cAuthorSingular, true, true), true);
			AddModel(new MvModelUnit.TBoolMd(cTheBoard, true, true), true);
			AddModel(new MvModelUnit.TBoolMd(cMadeProfit, true, true), true);
			AddModel(new MvModelUnit.TBoolMd(cCEO, false, true), true);
			AddModel(new MvModelUnit.TBoolMd(cArticlesOfAssociationContainDividends, false, true), true);
			AddModel(new MvModelUnit.TBoolMd(cOneMember, false, true), true);
			AddModel(new MvModelUnit.TBoolMd(cFirmIsElectedAuditor, false, true), true);
			AddModel(new MvModelUnit.TBoolMd(cParentCompany, false, true), true);
			AddModel(new MvModelUnit.TBoolMd(cList_ABL_21_10, false, true), true);
			AddModel(new MvModelUnit.TBoolMd(cOtherCommittee, false, true), true);
			AddModel(new MvModelUnit.TStrMd(cCommittee, ""), true);
			AddModel(new MvModelUnit.TBoolMd(cRegulations, false, true), true);
			// The Swedish default wording the user can edit when the regulations flag applies.
			AddModel(new MvModelUnit.TStrMd(cRegulationText, "I enlighet med föreskrifter i stiftelseförordnandet har jag/vi ..."), true);
			AddModel(new MvModelUnit.TStrMd(cSignPlace, ""), true);
			// Seeded from today's date as a readable sentence. See GetSignDateText.
			AddModel(new MvModelUnit.TStrMd(cSignDate, GetSignDateText()), true);

			// Signer grid with first-name, last-name and auditor-title columns, each an empty
			// string cell. The columns are defined before the grid is attached, and AddRow then
			// gives it one empty signer row to start.
			MvModelUnit.TGridMd signers = new MvModelUnit.TGridMd(cSignerList);
			signers.AddModel(new MvModelUnit.TColMd(cSignerFirstName, new MvModelUnit.TStrMd("", "")), true);
			signers.AddModel(new MvModelUnit.TColMd(cSignerLastName, new MvModelUnit.TStrMd("", "")), true);
			signers.AddModel(new MvModelUnit.TColMd(cSignerAuditorTitle, new MvModelUnit.TStrMd("", "")), true);
			AddModel(signers, true);
			signers.AddRow();

			AddModel(new MvModelUnit.TBoolMd(cProposesDividend, false, true), true);
			AddModel(new MvModelUnit.TBoolMd(cCashFlowStatementInAnnualReport, false, true), true);
			AddModel(new MvModelUnit.TBoolMd(cAnnualReportInPrintedVersion, false, true), true);
			AddModel(new MvModelUnit.TStrMd(cPrintPages, ""), true);
			AddModel(new MvModelUnit.TBoolMd(cCheckedByOtherAuditorLastYear, false, true), true);
			AddModel(new MvModelUnit.TStrMd(cDateOfAuditorsReportLastYear, ""), true);
			AddModel(new MvModelUnit.TBoolMd(cAnnualReportWasNotRevisedLastYear, false, true), true);
			// The accounting framework defaults to the text "K2".
			AddModel(new MvModelUnit.TStrMd(cLaw, "K2"), true);
			AddModel(new MvModelUnit.TBoolMd(cUseOtherInfo, false, true), true);
			AddModel(new MvModelUnit.TStrMd(cOtherInfo, ""), true);
			AddModel(new MvModelUnit.TBoolMd(cWebReference, false, true), true);
			// This is example text showing the expected date layout, not a real date.
			AddModel(new MvModelUnit.TStrMd(cSignDateFormat, "den 1 januari 20xx"), true);
			// Seeded with today's date from TodayDateXXXX_YY_ZZ in TodayFormat.
			AddModel(new MvModelUnit.TStrMd(cSignDateInputStr, CompDataUnit.TCompData.TodayDateXXXX_YY_ZZ(CompDataUnit.TCompData.DateFormat.TodayFormat)), true);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static TRbCompanyType GetDefaultCompanyType(AuditReportContext Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			// Matching is exact and case-sensitive on the company-data text. Any value without a
			// case, including null, falls to the default branch.
			string companyType = CompDataUnit.TCompData.GetCompanyType(AppStorageUnit);
			switch (companyType)
			{
				case "Aktiebolag":
					return TRbCompanyType.ctAB;
				case "Ekonomisk förening":
					return TRbCompanyType.ctEK;
				case "Handelsbolag":
					return TRbCompanyType.ctHB;
				case "Kommanditbolag":
					return TRbCompanyType.ctKB;
				case "Registrerat trossamfund":
					return TRbCompanyType.ctRT_fors;
				case "Stiftelse":
					return TRbCompanyType.ctST_ar;
				case "Bostadsrättsförening":
					return TRbCompanyType.ctBost;
				// The spacing in this literal must match the company-data text exactly, or the
				// value falls through to ctAB.
				case "Ideell förening -  Upprättar årsredovisning":
					return TRbCompanyType.ctIdee;
				case "Covid19 Granskning särsk. ö.k. omst.stöd, maj-juli":
					return TRbCompanyType.ctCOV_GRAN_OMST_MJJ;
				case "Covid19 Revision omst.stöd, maj":
					return TRbCompanyType.ctCOV_REV_OMST_MJJ;
				case "Covid19 Revision omst.stöd förlustföretag m reservation, maj":
					return TRbCompanyType.ctCOV_REV_OMST_FR_MJJ;
				case "Covid19 Revision omst.stöd förlustföretag m avstående, maj":
					return TRbCompanyType.ctCOV_REV_OMST_FA_MJJ;
				case "Covid19 Granskning särsk. ö.k. omst.stöd, mar-apr":
					return TRbCompanyType.ctCOV_GRAN_OMST;
				case "Covid19 Revision omst.stöd, mar-apr":
					return TRbCompanyType.ctCOV_REV_OMST;
				case "Revision omst.stöd förlustföretag m avstående, mar-apr":
					return TRbCompanyType.ctCOV_REV_OMST_F;
				default:
					return TRbCompanyType.ctAB;
			}
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string GetCurrentAuditReportGuid(AuditReportContext Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			// Looks up the model for year index 1 under the hard-coded form id of the audit report
			// lookup context.
			TMvAuditReportSveModel model = GetAuditReportModel(Self, AppStorageUnit, CompDataUnit.TCompData.MakeYearsStr(1), AuditReportContext.AuditReportLookup.HardCodedFormId());
			// When a saved model exists, the template is chosen from that model, so a company type
			// the user picked takes effect.
			if (model != null)
				return AuditReportSveFrameUnit.TAuditReportSveFrame.TemplateGuidFromCompanyType(AuditReportSveFrameUnit.TAuditReportSveFrame.AuditReportSveFrameFactory.CompanyTemplate, AppStorageUnit, model);
			// With no saved model, the template comes from the type derived from company data, as
			// used when seeding a new form.
			return AuditReportSveFrameUnit.TAuditReportSveFrame.TemplateGuidFromCompanyType(AuditReportSveFrameUnit.TAuditReportSveFrame.AuditReportSveFrameFactory.CompanyTemplate, GetDefaultCompanyType(Self, AppStorageUnit));
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static TMvAuditReportSveModel GetAuditReportModel(AuditReportContext Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aYear, string FormId)
		{
			// The address is year, group string, "/" and form id, lowercased as a whole, so the
			// case of the form id passed in does not matter.
			string address = Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(string.Concat(aYear, AuditReportContext.AuditReportLookup.GroupString(), "/", FormId));
			// A null result casts to null. A model of another class at this address makes the cast
			// throw.
			return (TMvAuditReportSveModel)MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, address);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static TMvAuditReportSveModel GetAuditReportModel(AuditReportContext Self, MvNavigationTreeUnit.TMvFormItemMd ItemMd)
		{
			// Same lookup, with the storage unit, year text and form id taken from the form item.
			return GetAuditReportModel(Self, MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(ItemMd), ItemMd.GetYearStr(), ItemMd.FormId);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string CompanyTypeToStr(AuditReportContext Self, TRbCompanyType CompanyType)
		{
			// Values without a case, and ctNotSet, map to an empty string. The Covid19 labels
			// carry a "Revisors rapport - " prefix that the matching inputs in
			// GetDefaultCompanyType do not have.
			switch (CompanyType)
			{
				case TRbCompanyType.ctNotSet:
					return "";
				case TRbCompanyType.ctAB:
					return "Aktiebolag";
				case TRbCompanyType.ctEK:
					return "Ekonomisk förening";
				case TRbCompanyType.ctHB:
					return "Handelsbolag";
				case TRbCompanyType.ctKB:
					return "Kommanditbolag";
				case TRbCompanyType.ctST_ar:
					return "Stiftelse - Upprättar årsredovisning";
				case TRbCompanyType.ctST_bokslut:
					return "Stiftelse - Upprättar årsbokslut";
				case TRbCompanyType.ctST_samm:
					return "Stiftelse - Avslutas med sammanställning";
				case TRbCompanyType.ctRT_fors:
					return "Registrerat trossamfund - Församling";
				case TRbCompanyType.ctRT_sam:
					return "Registrerat trossamfund - Pastorat";
				case TRbCompanyType.ctRT_stift:
					return "Registrerat trossamfund - Stift";
				case TRbCompanyType.ctBost:
					return "Bostadsrättsförening";
				case TRbCompanyType.ctIdee:
					return "Ideell förening - Upprättar årsredovisning";
				case TRbCompanyType.ctCOV_GRAN_OMST_MJJ:
					return "Revisors rapport - Covid19 Granskning särsk. ö.k. omst.stöd, maj-juli";
				case TRbCompanyType.ctCOV_REV_OMST_MJJ:
					return "Revisors rapport - Covid19 Revision omst.stöd, maj";
				case TRbCompanyType.ctCOV_REV_OMST_FR_MJJ:
					return "Revisors rapport - Covid19 Revision omst.stöd förlustföretag m reservation, maj";
				case TRbCompanyType.ctCOV_REV_OMST_FA_MJJ:
					return "Revisors rapport - Covid19 Revision omst.stöd förlustföretag m avstående, maj";
				case TRbCompanyType.ctCOV_GRAN_OMST:
					return "Revisors rapport - Covid19 Granskning särsk. ö.k. omst.stöd, mar-apr";
				case TRbCompanyType.ctCOV_REV_OMST:
					return "Revisors rapport - Covid19 Revision omst.stöd, mar-apr";
				case TRbCompanyType.ctCOV_REV_OMST_F:
					return "Revisors rapport - Covid19 Revision omst.stöd förlustföretag m avstående, mar-apr";
				default:
					return "";
			}
		}

		public static bool IsAuditReport(string aGUID)
		{
			// Uses default string equality, which is ordinal and case-sensitive. A GUID in a
			// different letter case, or without braces, returns false.
			return Array.IndexOf(AuditReportGuids, aGUID) >= 0;
		}

		private static string GetSignDateText()
		{
			// The date object is created here and owned by this method. The finally block frees it
			// even if building the text throws.
			CYVEVIADateUnit.TCyveviaDate date = new CYVEVIADateUnit.TCyveviaDate();
			try
			{
				date.CurrentDate();
				// Joins message text 450, the day, the month name and the year with single spaces.
				// The day is not zero-padded, so the fifth of a month gives "5".
				return string.Concat(new string[]
				{
					AuditBasicUnit.TAuditBasic.GetMsgText(450), " ",
					Elrevia.Vcl.Units.SysUtils.IntToStr(date.Day), " ",
					date.MonthName(), " ",
					Elrevia.Vcl.Units.SysUtils.IntToStr(date.Year)
				});
			}
			finally
			{
				date.Free();
			}
		}
	}
}
