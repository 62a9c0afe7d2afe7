// The bureau's client kinds, continued: the person types and the client data 016's TReTigerConnection reads and writes.
using System;

namespace tiCustomClientUnit
{
	/// <summary>The legal forms of a bureau client (the names the Swedish, Norwegian and Danish versions use).</summary>
	public enum TPersonType
	{
		ptUnknown, ptNone, ptNatural, ptNaturalPerson, ptPrivatePerson,
		ptJuridicalCompany, ptJuridicalForeign, ptJuridicalInsurance, ptJuridicalNonprofit, ptJuridicalOther, ptJuridicalPublic,
		ptJuridicalSole, ptCorporation, ptLimitedCompany, ptNorwegianCorporation, ptPLC, ptPartnership, ptGeneralPartnership,
		ptLimitedPartnership, ptRegisteredPartnership, ptSharedResponsibilityCompany, ptSoleTrader, ptSingleCompany, ptBranch,
		ptCooperativeBusiness, ptCondominiumAssociation, ptResidentialBuildingSociety, ptResidentialCooperative,
		ptLifeinsuranceCompany, ptMunicipality, ptTaxServices, ptNPLic, ptNPStatAutPublicAcc,
		ptDkAktieselskab, ptDkAnpartsselskab, ptDkIvaerksaetterselskab, ptDkPartnerselskab, ptDkInteressentskab,
		ptDkKommanditselskab, ptDkEnkeltmandsvirksomhed, ptDkFilial, ptDkAndelsselskab, ptDkAndelsselskabMBA,
		ptDkAndelsboligforening, ptDkAndelsmejeri, ptDkBrugsforening, ptDkAndenForening, ptDkForeningMBA,
		ptDkFrivilligForening, ptDkSelskabMBA, ptDkErhvervsdrivendeFond, ptDkFondSelvejendeInstitution,
		ptDkInvesteringsforening, ptDkMedarbejderinvesteringsselskab, ptDkOffentligEjetVirksomhed, ptDkEnergiselskab,
		pytUnknown = ptUnknown // the WPF template guide's (013) name
	}

	public partial class TtiCustomClient
	{
		public Guid ClientId;
		public TPersonType PersonType;
		public string CustomerNumber = "";
		/// <summary>The organisation or personal number.</summary>
		public string Ssn = "";
		public string MNENumber = "";
		public int PeriodtypeId;
		public string Email = "", Url = "";
		/// <summary>The administrator who changed the client last.</summary>
		public string Admin = "";
		/// <summary>A politically exposed person.</summary>
		public bool IsPEP;
		/// <summary>The client's regulatory: an id of the program's regulatory.xml list (read by the WPF template guide).</summary>
		public int RegulatoryId;
		public tiAddressUnit.TtiAddressList Addresses = new tiAddressUnit.TtiAddressList();
		public tiPhoneNumberUnit.TtiPhonenumberList Phonenumbers = new tiPhoneNumberUnit.TtiPhonenumberList();
	}

	public partial class TtiJuridicalPerson
	{
		public string JuridicalName = "";
		/// <summary>The business code (SNI).</summary>
		public string SNIName = "";
		public string HeadQuarter = "";
		public Elrevia.Delphi.TDateTime RegistrationDate;
		/// <summary>The company's roles (TiCompanyRoleUnit.TTiCompanyRole), filled by the connection's InitCompanyRoles.</summary>
		public Elrevia.Vcl.TList CompanyRoles = new Elrevia.Vcl.TList();
	}

	public partial class TtiNaturalPerson
	{
		public string FirstName = "";
		public string Surename = "";
		public string Name = "";
	}

	public partial class TtiPartnership
	{
		public string ParentCompanySSN = "";
	}

	/// <summary>A limited company with its shares.</summary>
	public partial class TtiCorporation : TtiJuridicalPerson
	{
		public int NoOfAShares, NoOfAVotes, NoOfBShares, NoOfBVotes;
		public double ShareValue;
		public string ParentCompanySSN = "";
	}
}
