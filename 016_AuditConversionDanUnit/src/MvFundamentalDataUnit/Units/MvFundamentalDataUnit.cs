/*
 * Holds the XML element names and absolute paths for the fundamental data model of the first year.
 * It covers firm details, address and phone parts, share counts, import records, and the
 * shareholder and owner lists. It also makes a fixed set of other units initialize before this
 * one. A short constant names one element; a cFull_ constant gives its path from the root, built
 * from the base folder, then the model element, then the element name. Reading any constant never
 * runs the static constructor, which runs on the first use of RunFundamentalDataInitialization or
 * when another unit asks for this type's initializer.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using MvModelUnit.Units;
using NavigationViewTypesUnit.Units;
using MvNavigationTreeUnit.Units;
using AuditFormMdUnit.Units;
using ErrorRegistrationUnit.Units;
using BaseAppStorageUnit.Units;
using AuditConstUnit.Units;
using AuditAppUnit.Units;
using MvUtilsUnit.Units;
using CompDataUnit.Units;
using TopPanelFrameUnit.Units;
using ModifyedAuditReportHandlerUnit.Units;
using PrintFundamentalDataUnit.Units;
using CustMsgUnit.Units;
using SignatureFrameUnit.Units;
using RePaths.Units;
using AuditMvViewUnit.Units;
using MvFundamentalDataViewUnit.Units;
using AuditStorageUnit.Units;
using AuditStrings.Units;

namespace MvFundamentalDataUnit.Units
{
	/// <summary>
	/// The class holds only constants and a static constructor. Each const is copied into the code
	/// that uses it, so another assembly sees a changed value only after it is rebuilt.
	/// </summary>
	public sealed class MvFundamentalDataUnit
	{
		/// <summary>
		/// Parent element shared by both models: the documentation guide path and every path in
		/// this unit pass through fundamentaldata.
		/// </summary>
		public const string cFundamentalDataBaseModel = "fundamentaldata";

		/// <summary>
		/// Element name of this model. It contains a space, and every full path below repeats it
		/// exactly, as in .../fundamentaldata/fundamental data/email-edit.
		/// </summary>
		public const string cFundamentalDataModel = "fundamental data";

		/// <summary>
		/// Field names from here on end with a suffix such as -edit, -combo, -dateedit or -intedit.
		/// The suffix is part of the stored element name, so any path to the element must include
		/// it.
		/// </summary>
		public const string cFirmname_edit = "firmname-edit";

		public const string cCompany_type_combo = "company-type-combo";

		public const string cFinancial_year_start_edit = "financial-year-start-edit";

		public const string cFinancial_year_end_edit = "financial-year-end-edit";

		public const string cCorporate_idno_edit = "corporate-idno-edit";

		public const string cClientnumber_edit = "clientnumber-edit";

		public const string cContact_person_edit = "contact-person-edit";

		public const string cParent_company_idno_edit = "parent-company-idno-edit";

		public const string cAuthorized_signatory_1_edit = "authorized-signatory-1-edit";

		public const string cAuthorized_signatory_2_edit = "authorized-signatory-2-edit";

		public const string cParent_domicile_edit = "parent-domicile-edit";

		public const string cDate_of_registration_dateedit = "date-of-registration-dateedit";

		public const string cEmail_edit = "email-edit";

		public const string cWeb_addr_edit = "web-addr-edit";

		public const string cAddress_street_edit = "address-street-edit";

		public const string cAddress_street_2_edit = "address-street-2-edit";

		public const string cAddress_zipcode_edit = "address-zipcode-edit";

		public const string cAddress_town_edit = "address-town-edit";

		public const string cAddress_country_edit = "address-country-edit";

		/// <summary>
		/// Telephone, cellphone and fax numbers are each kept as four separate elements: prefix,
		/// ac, number and ext. All three use the same four suffixes, and each of the twelve
		/// elements has its own full address below.
		/// </summary>
		public const string cTelephone_prefix_edit = "telephone-prefix-edit";

		public const string cTelephone_ac_edit = "telephone-ac-edit";

		public const string cTelephone_number_edit = "telephone-number-edit";

		public const string cTelephone_ext_edit = "telephone-ext-edit";

		public const string cCellphone_prefix_edit = "cellphone-prefix-edit";

		public const string cCellphone_ac_edit = "cellphone-ac-edit";

		public const string cCellphone_number_edit = "cellphone-number-edit";

		public const string cCellphone_ext_edit = "cellphone-ext-edit";

		public const string cFax_prefix_edit = "fax-prefix-edit";

		public const string cFax_ac_edit = "fax-ac-edit";

		public const string cFax_number_edit = "fax-number-edit";

		public const string cFax_ext_edit = "fax-ext-edit";

		/// <summary>
		/// Unlike the names around it, this one has no control suffix. Its path is
		/// cFull_Share_participation_value_address.
		/// </summary>
		public const string cShare_participation_value = "share-participation-value";

		public const string cNominal_value_edit = "nominal-value-edit";

		public const string cNo_of_a_shares_intedit = "no-of-a-shares-intedit";

		public const string cNo_of_a_votes_intedit = "no-of-a-votes-intedit";

		public const string cNo_of_b_shares_intedit = "no-of-b-shares-intedit";

		public const string cNo_of_b_votes_intedit = "no-of-b-votes-intedit";

		public const string cSales_interval_combo = "sales-interval-combo";

		public const string cEmployee_interval_combo = "employee-interval-combo";

		public const string cBusiness_code_edit = "business-code-edit";

		public const string cDate_of_file_import_dateedit = "date-of-file-import-dateedit";

		public const string cApplication_name_edit = "application-name-edit";

		public const string cFile_name_edit = "file-name-edit";

		/// <summary>
		/// The constant name and its value differ here. The element is file-checksum, and its full
		/// path is in cFull_File_checksum_address.
		/// </summary>
		public const string cImport_File_Checksum = "file-checksum";

		public const string cImportform_Of_ACC_Data = "importform-of-acc-data";

		/// <summary>
		/// This value has an underscore after closing-acc where its siblings use a hyphen.
		/// cFull_ClosingAcc_RowM_file_import_ExecutedByBK_address repeats the underscore, so both
		/// constants reach the same element.
		/// </summary>
		public const string cClosingAcc_RowM_file_import_ExecutedByBK = "closing-acc_rowmanager-file-import-executedbybk";

		/// <summary>
		/// Three closing-acc import dates, one each for rowmanager, accmanager and fundamentaldata.
		/// Each has its own full address further down.
		/// </summary>
		public const string cClosingAcc_RowM_Date_of_file_import_dateedit = "closing-acc-rowmanager-date-of-file-import-dateedit";

		public const string cClosingAcc_AccMan_Date_of_file_import_dateedit = "closing-acc-accmanager-date-of-file-import-dateedit";

		public const string cClosingAcc_FundDat_Date_of_file_import_dateedit = "closing-acc-fundamentaldata-date-of-file-import-dateedit";

		public const string cClosingAcc_File_name_edit = "closing-acc-file-name-edit";

		/// <summary>
		/// Name of the shareholder list. The constants down to b-share-votes name the fields of one
		/// entry, and the four -sum constants name the totals.
		/// </summary>
		public const string cStockAndShareHolderEndless = "stock-and-shareholders";

		public const string cStockAndShareHolderFirstName = "firstname";

		public const string cStockAndShareHolderLastOrCompanyName = "last_companyname";

		/// <summary>
		/// Has the same text as cOwnersSsn, so the element name alone does not tell a shareholder
		/// ssn from an owner ssn; only its parent list does.
		/// </summary>
		public const string cStockAndShareHolderSSN = "ssn";

		public const string cStockAndShareHolderAShareAmount = "a-share-amount";

		public const string cStockAndShareHolderAShareVotes = "a-share-votes";

		public const string cStockAndShareHolderBShareAmount = "b-share-amount";

		public const string cStockAndShareHolderBShareVotes = "b-share-votes";

		/// <summary>
		/// Totals for the four per-holder share columns. Their full paths put them directly under
		/// the model element, not inside stock-and-shareholders, as in .../fundamental
		/// data/a-share-amount-sum.
		/// </summary>
		public const string cStockAndShareHolderAShareAmountSum = "a-share-amount-sum";

		public const string cStockAndShareHolderAShareVotesSum = "a-share-votes-sum";

		public const string cStockAndShareHolderBShareAmountSum = "b-share-amount-sum";

		public const string cStockAndShareHolderBShareVotesSum = "b-share-votes-sum";

		/// <summary>
		/// Name of the owners list. The constants from id to enddate name the fields of one owner,
		/// and CFullOwnersEndless_address gives the path of the list.
		/// </summary>
		public const string cOwnersEndless = "owners";

		public const string cOwnersId = "id";

		public const string cOwnersName = "name";

		public const string cOwnersSsn = "ssn";

		public const string cOwnersFunction = "function";

		public const string cOwnersOwnership = "ownership";

		public const string cOwnersVotingrights = "votingrights";

		public const string cOwnersStartdate = "startdate";

		public const string cOwnersEnddate = "enddate";

		public const string cAuthorizedsignatoryEndless = "authorizedsignatory";

		/// <summary>
		/// The terms element has its full path in cFull_TermsAuthorizedsignatory, under the same
		/// model element as the single-value fields.
		/// </summary>
		public const string cTermsAuthorizedsignatory = "termsauthorizedsignatory";

		public const string cRealownersEndless = "realowners";

		/// <summary>
		/// Base of every path below: the first years element under root, then the fundamentaldata
		/// folder, then the model element. Each later path adds "/" and one field name; for
		/// example, this value + "/corporate-idno-edit" gives cFull_Corporate_idno_address.
		/// </summary>
		public const string cFull_FundamentalModel_address = "/root/years[1]/fundamentaldata/fundamental data";

		public const string cFull_Corporate_idno_address = "/root/years[1]/fundamentaldata/fundamental data/corporate-idno-edit";

		public const string cFull_Clientnumber_address = "/root/years[1]/fundamentaldata/fundamental data/clientnumber-edit";

		public const string cFull_Company_type_address = "/root/years[1]/fundamentaldata/fundamental data/company-type-combo";

		public const string cFull_Firmname_address = "/root/years[1]/fundamentaldata/fundamental data/firmname-edit";

		public const string cFull_Contact_person_address = "/root/years[1]/fundamentaldata/fundamental data/contact-person-edit";

		public const string cFull_Parent_company_idno_address = "/root/years[1]/fundamentaldata/fundamental data/parent-company-idno-edit";

		public const string cFull_Authorized_signatory_1_address = "/root/years[1]/fundamentaldata/fundamental data/authorized-signatory-1-edit";

		public const string cFull_Authorized_signatory_2_address = "/root/years[1]/fundamentaldata/fundamental data/authorized-signatory-2-edit";

		public const string cFull_Parent_domicile_address = "/root/years[1]/fundamentaldata/fundamental data/parent-domicile-edit";

		public const string cFull_Date_of_registration_date_address = "/root/years[1]/fundamentaldata/fundamental data/date-of-registration-dateedit";

		public const string cFull_TermsAuthorizedsignatory = "/root/years[1]/fundamentaldata/fundamental data/termsauthorizedsignatory";

		public const string cFull_Email_address = "/root/years[1]/fundamentaldata/fundamental data/email-edit";

		public const string cFull_Web_addr_address = "/root/years[1]/fundamentaldata/fundamental data/web-addr-edit";

		public const string cFull_Nominal_value_address = "/root/years[1]/fundamentaldata/fundamental data/nominal-value-edit";

		public const string cFull_Share_participation_value_address = "/root/years[1]/fundamentaldata/fundamental data/share-participation-value";

		public const string cFull_Address_country_address = "/root/years[1]/fundamentaldata/fundamental data/address-country-edit";

		public const string cFull_Address_street_address = "/root/years[1]/fundamentaldata/fundamental data/address-street-edit";

		public const string cFull_Address_street_2_address = "/root/years[1]/fundamentaldata/fundamental data/address-street-2-edit";

		public const string cFull_Address_town_address = "/root/years[1]/fundamentaldata/fundamental data/address-town-edit";

		public const string cFull_Address_zipcode_address = "/root/years[1]/fundamentaldata/fundamental data/address-zipcode-edit";

		public const string cFull_Cellphone_number_address = "/root/years[1]/fundamentaldata/fundamental data/cellphone-number-edit";

		public const string cFull_Cellphone_ac_address = "/root/years[1]/fundamentaldata/fundamental data/cellphone-ac-edit";

		public const string cFull_Cellphone_ext_address = "/root/years[1]/fundamentaldata/fundamental data/cellphone-ext-edit";

		public const string cFull_Cellphone_prefix_address = "/root/years[1]/fundamentaldata/fundamental data/cellphone-prefix-edit";

		public const string cFull_Fax_number_address = "/root/years[1]/fundamentaldata/fundamental data/fax-number-edit";

		public const string cFull_Fax_ac_address = "/root/years[1]/fundamentaldata/fundamental data/fax-ac-edit";

		public const string cFull_Fax_ext_address = "/root/years[1]/fundamentaldata/fundamental data/fax-ext-edit";

		public const string cFull_Fax_prefix_address = "/root/years[1]/fundamentaldata/fundamental data/fax-prefix-edit";

		public const string cFull_Telephone_number_address = "/root/years[1]/fundamentaldata/fundamental data/telephone-number-edit";

		public const string cFull_Telephone_ac_address = "/root/years[1]/fundamentaldata/fundamental data/telephone-ac-edit";

		public const string cFull_Telephone_ext_address = "/root/years[1]/fundamentaldata/fundamental data/telephone-ext-edit";

		public const string cFull_Telephone_prefix_address = "/root/years[1]/fundamentaldata/fundamental data/telephone-prefix-edit";

		public const string cFull_Business_code_address = "/root/years[1]/fundamentaldata/fundamental data/business-code-edit";

		public const string cFull_Employee_interval_address = "/root/years[1]/fundamentaldata/fundamental data/employee-interval-combo";

		public const string cFull_Sales_interval_address = "/root/years[1]/fundamentaldata/fundamental data/sales-interval-combo";

		public const string cFull_Application_name_address = "/root/years[1]/fundamentaldata/fundamental data/application-name-edit";

		public const string cFull_Date_of_file_import_date_address = "/root/years[1]/fundamentaldata/fundamental data/date-of-file-import-dateedit";

		public const string cFull_File_name_address = "/root/years[1]/fundamentaldata/fundamental data/file-name-edit";

		public const string cFull_Importform_Of_ACC_Data = "/root/years[1]/fundamentaldata/fundamental data/importform-of-acc-data";

		public const string cFull_ClosingAcc_RowM_file_import_ExecutedByBK_address = "/root/years[1]/fundamentaldata/fundamental data/closing-acc_rowmanager-file-import-executedbybk";

		public const string cFull_ClosingAcc_RowM_Date_of_file_import_date_address = "/root/years[1]/fundamentaldata/fundamental data/closing-acc-rowmanager-date-of-file-import-dateedit";

		public const string cFull_ClosingAcc_AccMan_Date_of_file_import_date_address = "/root/years[1]/fundamentaldata/fundamental data/closing-acc-accmanager-date-of-file-import-dateedit";

		public const string cFull_ClosingAcc_FundDat_Date_of_file_import_date_address = "/root/years[1]/fundamentaldata/fundamental data/closing-acc-fundamentaldata-date-of-file-import-dateedit";

		public const string cFull_ClosingAcc_File_name_address = "/root/years[1]/fundamentaldata/fundamental data/closing-acc-file-name-edit";

		public const string cFull_No_of_a_shares_address = "/root/years[1]/fundamentaldata/fundamental data/no-of-a-shares-intedit";

		public const string cFull_No_of_a_votes_address = "/root/years[1]/fundamentaldata/fundamental data/no-of-a-votes-intedit";

		public const string cFull_No_of_b_shares_address = "/root/years[1]/fundamentaldata/fundamental data/no-of-b-shares-intedit";

		public const string cFull_No_of_b_votes_address = "/root/years[1]/fundamentaldata/fundamental data/no-of-b-votes-intedit";

		public const string cFull_File_checksum_address = "/root/years[1]/fundamentaldata/fundamental data/file-checksum";

		/// <summary>
		/// Path of the list element itself. Each entry, with its firstname, ssn and share fields,
		/// lies below this element.
		/// </summary>
		public const string cFull_StockAndShareHolderEndless_address = "/root/years[1]/fundamentaldata/fundamental data/stock-and-shareholders";

		public const string cFull_StockAndShareHolderAShareAmountSum_address = "/root/years[1]/fundamentaldata/fundamental data/a-share-amount-sum";

		public const string cFull_StockAndShareHolderAShareVotesSum_address = "/root/years[1]/fundamentaldata/fundamental data/a-share-votes-sum";

		public const string cFull_StockAndShareHolderBShareAmountSum_address = "/root/years[1]/fundamentaldata/fundamental data/b-share-amount-sum";

		public const string cFull_StockAndShareHolderBShareVotesSum_address = "/root/years[1]/fundamentaldata/fundamental data/b-share-votes-sum";

		public const string CFullOwnersEndless_address = "/root/years[1]/fundamentaldata/fundamental data/owners";

		/// <summary>
		/// Of the names from here to cChkbox, bookkeeping-agency-edit and consult-edit have full
		/// paths further down, under the same model element as the other fields.
		/// </summary>
		public const string cBookkeepingAgencyEdit = "bookkeeping-agency-edit";

		public const string cConsultEdit = "consult-edit";

		/// <summary>
		/// Starts with a capital T, unlike the telephone- names above. XML element names are
		/// case-sensitive, so this names a different element from all of them.
		/// </summary>
		public const string cTelephoneedit = "Telephone-edit";

		public const string cEstablishListEndless = "establishlist-endless";

		public const string cLabeltext = "labeltext";

		public const string cChkbox = "chkbox";

		public const string cFull_BookkeepingAgencyEdit = "/root/years[1]/fundamentaldata/fundamental data/bookkeeping-agency-edit";

		public const string cFull_ConsultEdit = "/root/years[1]/fundamentaldata/fundamental data/consult-edit";

		/// <summary>
		/// Id element names that have no full path constant in this unit.
		/// </summary>
		public const string cPersonIdElement = "personid";

		public const string cServiceIdElement = "serviceid";

		public const string cPeriodIdElement = "periodid";

		/// <summary>
		/// Runs once per application domain, on the first use of a non-constant member or when
		/// another unit requests this type's initializer. It runs the listed initializers in order
		/// and then the hook.
		/// </summary>
		static MvFundamentalDataUnit()
		{
			// This type's initializer is already running on this thread, so this call returns
			// without running it again.
			RuntimeHelpers.RunClassConstructor(typeof(MvFundamentalDataUnit).TypeHandle);
			// Each further call runs that unit's initializer if it has not run yet. Where units
			// list each other in a cycle, the nested call returns at once and can leave the other
			// unit partly initialized, so the order here matters.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(NavigationViewTypesUnit.Units.NavigationViewTypesUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvNavigationTreeUnit.Units.MvNavigationTreeUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditFormMdUnit.Units.AuditFormMdUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ErrorRegistrationUnit.Units.ErrorRegistrationUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseAppStorageUnit.Units.BaseAppStorageUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditConstUnit.Units.AuditConstUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlIntf).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditAppUnit.Units.AuditAppUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvUtilsUnit.Units.MvUtilsUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CompDataUnit.Units.CompDataUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(TopPanelFrameUnit.Units.TopPanelFrameUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ModifyedAuditReportHandlerUnit.Units.ModifyedAuditReportHandlerUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(PrintFundamentalDataUnit.Units.PrintFundamentalDataUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CustMsgUnit.Units.CustMsgUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SignatureFrameUnit.Units.SignatureFrameUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DateUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RePaths.Units.RePaths).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditMvViewUnit.Units.AuditMvViewUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvFundamentalDataViewUnit.Units.MvFundamentalDataViewUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditStorageUnit.Units.AuditStorageUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditStrings.Units.AuditStrings).TypeHandle);

			// Runs only after all the units above have been initialized, so code placed in the
			// hook can rely on them.
			RunFundamentalDataInitialization();
		}

		public static void RunFundamentalDataInitialization()
		{
		}


		/// <summary>
		/// Declares one static field for each model type of this unit. The fields are private to
		/// the nested class and keep their default value, so they create no objects.
		/// </summary>
		private static class FundamentalDataTypeReferences
		{
			private static TMvFundamentalDataModel TMvFundamentalDataModel;
			private static TFundamentalDataErrorHandler TFundamentalDataErrorHandler;
		}
	}
}
