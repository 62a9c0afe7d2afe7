/*
 * Declares three model node types that add no behaviour. TMvDescriptionModel and
 * TMvCompanyInfoModel derive from ModelNode, and TMvQuotationModel derives from TIndLstMd. Each
 * passes four constructor forms to its base: by id, by id and caption, from an XML element with a
 * file version and optional flag, and parameterless. The two ModelNode subclasses also expose
 * fixed string keys as public constants.
 */
namespace RemovedModels_SVE2006_Unit
{
  using System.Windows.Forms;
  using System.Runtime.InteropServices;
  using Elrevia.Vcl;
  using Elrevia.Delphi;
  using MvModelUnit;

  [TUnitName("RemovedModels_SVE2006_Unit")]
  public class TMvDescriptionModel : ModelNode
  {
    /// <summary>
    /// This key sits outside the properties region, apart from the three keys below. Changing any
    /// of these values changes the key seen by every user of the constant.
    /// </summary>
    public const string cAccountingPrincipleBaseModel = 
      "accountingprinciples";
    #region properties
    public const string CCaption_label = 
      "caption-label";
    public const string CHelptext_memo = 
      "helptext-memo";
    public const string CDescriptiontext_memo = 
      "descriptiontext-memo";
    #endregion properties

    public TMvDescriptionModel([In] string Id) : base(Id)
    {
    }
    public TMvDescriptionModel([In] string Id, [In] string Caption) : base(Id, Caption)
    {
    }
    
    /// <summary>
    /// When the caller omits Flag, DefaultParameterValue supplies OptionalModelFlag.False; the XML
    /// element and file version go to the base unchanged.
    /// </summary>
    [TIdentifier("CreateXml")]
    public TMvDescriptionModel(IXMLNode ModelElement, string FileVersion,
    [In, DefaultParameterValue(ModelNode.OptionalModelFlag.False)]
    ModelNode.OptionalModelFlag Flag) : base(ModelElement, FileVersion, Flag)
    {
    }
    public TMvDescriptionModel() : base()
    {
    }
  }

  /// <summary>
  /// Takes all its data and behaviour from TIndLstMd and declares only constructors.
  /// </summary>
  [TUnitName("RemovedModels_SVE2006_Unit")]
  public class TMvQuotationModel : TIndLstMd
  {
    public TMvQuotationModel([In] string Id) : base(Id)
    {
    }
    public TMvQuotationModel([In] string Id, [In] string Caption) : base(Id, Caption)
    {
    }
    
    [TIdentifier("CreateXml")]
    public TMvQuotationModel(IXMLNode ModelElement, string FileVersion,
    [In, DefaultParameterValue(ModelNode.OptionalModelFlag.False)]
    ModelNode.OptionalModelFlag Flag) : base(ModelElement, FileVersion, Flag)
    {
    }
    public TMvQuotationModel() : base()
    {
    }
  }

  [TUnitName("RemovedModels_SVE2006_Unit")]
  public class TMvCompanyInfoModel : ModelNode
  {
    /// <summary>
    /// Unlike the lowercase hyphenated keys in the properties region below, this value is mixed
    /// case, so its exact casing has to be kept wherever it is matched.
    /// </summary>
    public const string cCompanyInfoModel = 
      "CompanyInfo";
    #region properties
    /// <summary>
    /// The region holds twenty keys. Their suffixes (edit, combo, chk, endless) are part of the
    /// values and must stay exactly as written.
    /// </summary>
    public const string cAccountingSystemEdit = 
      "accounting-system-edit";
    public const string cSupplierEdit = 
      "supplier-edit";
    public const string cVatRegistrationEdit = 
      "vat-registration-edit";
    public const string cLineOfBusinessEdit = 
      "line-of-business-edit";
    public const string cAccountancy1Combo = 
      "accountancy1-combo";
    public const string cVoluntaryLiabilityChk = 
      "voluntary-liability-chk";
    public const string cBankNameEdit = 
      "bankname-edit";
    public const string cContactPersonEdit = 
      "contact-person-edit";
    public const string cPledgedAssetsEdit = 
      "pledgedassets-edit";
    public const string cContingentLiabilityEdit = 
      "contingent-liability-edit";
    public const string cAuthorizedSignatoryBank1Edit = 
      "authorized-signatory-bank-1-edit";
    public const string cAuthorizedSignatoryBank2Edit = 
      "authorized-signatory-bank-2-edit";
    public const string cProxygiver1Edit = 
      "proxygiver1-edit";
    public const string cProxygiver2Edit = 
      "proxygiver2-edit";
    public const string cAgreementListEndless = 
      "agreementlist-endless";
    public const string cEstateListEndless = 
      "estatelist-endless";
    public const string cOtherDataListEndless = 
      "otherdatalist-endless";
    public const string cSpecificationEdit = 
      "specification-edit";
    public const string cDescriptionEdit = 
      "description-edit";
    public const string cReferenceEdit = 
      "reference-edit";
    #endregion properties

    /// <summary>
    /// The constructors only forward to ModelNode, and none of the keys above is read inside this
    /// class.
    /// </summary>
    public TMvCompanyInfoModel([In] string Id) : base(Id)
    {
    }
    public TMvCompanyInfoModel([In] string Id, [In] string Caption) : base(Id, Caption)
    {
    }
    
    [TIdentifier("CreateXml")]
    public TMvCompanyInfoModel(IXMLNode ModelElement, string FileVersion,
    [In, DefaultParameterValue(ModelNode.OptionalModelFlag.False)]
    ModelNode.OptionalModelFlag Flag) : base(ModelElement, FileVersion, Flag)
    {
    }
    public TMvCompanyInfoModel() : base()
    {
    }
  }
}
