// The company roles of a bureau client, unit TiCompanyRoleUnit (not in the tree): a person's role in a company
// (the connection's InitCompanyRoles fills TtiJuridicalPerson.CompanyRoles with them) and the official roles it holds,
// each with its bureau type id, its text and its period. TReTigerConnection reads them into the fundamental data
// and the assignment.
using System.Collections.Generic;
using Elrevia.Delphi;

namespace TiCompanyRoleUnit
{
	/// <summary>The bureau's official role type ids (T_n = id n), those the audit application tells apart.</summary>
	[TUnitName("TiCompanyRoleUnit")]
	public enum TClientOfficialType
	{
		T_1 = 1, T_2 = 2, T_3 = 3, T_4 = 4, T_5 = 5, T_6 = 6, T_7 = 7, T_8 = 8, T_9 = 9,
		T_11 = 11, T_12 = 12, T_13 = 13, T_14 = 14, T_15 = 15,
		T_25 = 25, T_26 = 26, T_27 = 27, T_28 = 28, T_29 = 29, T_30 = 30, T_31 = 31, T_32 = 32, T_37 = 37, T_38 = 38,
		T_45 = 45, T_46 = 46, T_47 = 47, T_48 = 48, T_49 = 49, T_51 = 51, T_53 = 53, T_54 = 54, T_55 = 55,
		T_89 = 89, T_90 = 90, T_92 = 92, T_94 = 94
	}

	/// <summary>One official role: its type, the type's text as the bureau names it, and its period.</summary>
	[TUnitName("TiCompanyRoleUnit")]
	public partial class TTiClientOfficialRole
	{
		public TClientOfficialType ClientOfficialType;
		public string ClientOfficialTypeText = "";
		public TDateTime FromDate;
		public TDateTime ToDate;

		public string ClientOfficialTypeAsText() { return ClientOfficialTypeText; }
	}

	/// <summary>A person's roles in the company (the person is the bureau's Role_person_id).</summary>
	[TUnitName("TiCompanyRoleUnit")]
	public partial class TTiCompanyRole
	{
		public string Role_person_id = "";
		public int Auditor_Type_Id;
		public List<TTiClientOfficialRole> ClientOfficialRoleList = new List<TTiClientOfficialRole>();
	}
}
