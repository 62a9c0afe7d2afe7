// The company data of an audit file, unit CompDataUnit (not in the tree): read and written in the audit model tree.
// The company's fields are the models of the fundamental data page (MvFundamentalDataUnit's cFull_* addresses under
// "/root/years[1]/fundamentaldata/fundamental data"; made when a setter runs before the page was built). The financial
// years are the list "/root/financial-years": year 1 is the current year, 2 the one before...; each holds "start" and
// "end" as yyyy-mm-dd text ("" = no date), the form the callers compare ("2016-12-31").
using System;
using System.Globalization;
using Elrevia.Delphi;
using MvModelUnit;

namespace CompDataUnit
{
	[TUnitName("CompDataUnit")]
	public partial class TCompData
	{
		/// <summary>The date forms of Date_Nice / Date_XXXX_YY_ZZ / TodayDateXXXX_YY_ZZ.</summary>
		public enum DateFormat { TodayFormat }

		const string cFinancialYears = "financial-years";
		const string cFinancialYear = "financial-year";
		const string cStart = "start";
		const string cEnd = "end";

		static ModelNode Root(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			return ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).ModelManager.Model;
		}

		// ---- the fields of the fundamental data page

		static ModelNode Field(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Address)
		{
			return Root(AppStorageUnit).GetModelWithAddress(Address);
		}

		/// <summary>The model at Address, made (with the models above it) when missing: a part "list[n]" is an indexed
		/// list filled with "year" models up to n.</summary>
		static ModelNode MakePath(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Address)
		{
			ModelNode M = Root(AppStorageUnit);
			string[] Parts = Address.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			for (int I = 1; I < Parts.Length; I++)
			{
				int B = Parts[I].IndexOf('[');
				string Id = B < 0 ? Parts[I] : Parts[I].Substring(0, B);
				ModelNode Next = M.FindModel(Id, false) ?? M.AddModel(B < 0 ? new TMd(Id) : new TIndLstMd(Id));
				if (B >= 0)
				{
					int N = int.Parse(Parts[I].Substring(B + 1, Parts[I].Length - B - 2));
					while (Next.ModelCount() < N) Next.AddModel(new TMd("year"));
					Next = Next.GetModel(N - 1);
				}
				M = Next;
			}
			return M;
		}

		/// <summary>The field at Address, made (with the models above it) when missing.</summary>
		static T MakeField<T>(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Address, Func<string, T> Create) where T : ModelNode
		{
			T Result = Field(AppStorageUnit, Address) as T;
			if (Result != null) return Result;
			int Slash = Address.LastIndexOf('/');
			ModelNode M = MakePath(AppStorageUnit, Address.Substring(0, Slash));
			string Id = Address.Substring(Slash + 1);
			M.DeleteModelIfExists(Id);
			return M.AddModel(Create(Id));
		}

		/// <summary>The model of the fundamental data page, made empty when the page was never built.</summary>
		public static void CreateFundamentalDataModel(BaseAppStorageUnit.TBaseAppStorageUnit S)
		{
			MakePath(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_FundamentalModel_address);
		}

		static string GetStr(BaseAppStorageUnit.TBaseAppStorageUnit S, string Address) { ModelNode M = Field(S, Address); return M == null ? "" : M.ValueAsString(); }
		static void SetStr(BaseAppStorageUnit.TBaseAppStorageUnit S, string Address, string Value) { MakeField(S, Address, Id => new TStrMd(Id, "")).Value = Value ?? ""; }
		static int GetInt(BaseAppStorageUnit.TBaseAppStorageUnit S, string Address) { ModelNode M = Field(S, Address); return M == null ? 0 : M.ValueAsInteger(); }
		static void SetInt(BaseAppStorageUnit.TBaseAppStorageUnit S, string Address, int Value) { MakeField(S, Address, Id => new TIntMd(Id, 0)).Value = Value; }
		static double GetFloat(BaseAppStorageUnit.TBaseAppStorageUnit S, string Address) { ModelNode M = Field(S, Address); return M == null ? 0 : M.ValueAsFloat(); }
		static void SetFloat(BaseAppStorageUnit.TBaseAppStorageUnit S, string Address, double Value) { MakeField(S, Address, Id => new TFloatMd(Id, 0.0)).Value = Value; }
		static TDateTime GetDate(BaseAppStorageUnit.TBaseAppStorageUnit S, string Address) { ModelNode M = Field(S, Address); return M == null ? (TDateTime)0 : M.ValueAsDateTime(); }
		static void SetDate(BaseAppStorageUnit.TBaseAppStorageUnit S, string Address, TDateTime Value) { MakeField(S, Address, Id => new TDateMd(Id, (TDateTime)0)).Value = Value; }

		const string cFund = MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_FundamentalModel_address + "/";

		public static string GetFirmName(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Firmname_address); }
		public static void SetFirmName(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Firmname_address, Value); }
		public static string GetCompanyIdNo(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Corporate_idno_address); }
		public static void SetCompanyIdNo(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Corporate_idno_address, Value); }
		public static string GetClientNo(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Clientnumber_address); }
		public static void SetClientNo(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Clientnumber_address, Value); }
		public static string GetCompanyType(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Company_type_address); }
		public static void SetCompanyType(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Company_type_address, Value); }
		public static string GetContactPerson(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Contact_person_address); }
		public static void SetContactPerson(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Contact_person_address, Value); }
		public static string GetParentIdNo(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Parent_company_idno_address); }
		public static void SetParentIdNo(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Parent_company_idno_address, Value); }
		public static string GetParentDomicile(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Parent_domicile_address); }
		public static void SetParentDomicile(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Parent_domicile_address, Value); }
		public static TDateTime GetParentRegDate(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetDate(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Date_of_registration_date_address); }
		public static void SetParentRegDate(BaseAppStorageUnit.TBaseAppStorageUnit S, TDateTime Value) { SetDate(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Date_of_registration_date_address, Value); }
		public static string GetAuthorizedSignatory1(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Authorized_signatory_1_address); }
		public static void SetAuthorizedSignatory1(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Authorized_signatory_1_address, Value); }
		public static string GetAuthorizedSignatory2(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Authorized_signatory_2_address); }
		public static void SetAuthorizedSignatory2(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Authorized_signatory_2_address, Value); }
		public static string GetTermsAuthorizedsignatory(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_TermsAuthorizedsignatory); }
		public static string GetEmailAddr(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Email_address); }
		public static void SetEmailAddr(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Email_address, Value); }
		public static string GetWebAddr(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Web_addr_address); }
		public static void SetWebAddr(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Web_addr_address, Value); }
		public static string GetBusinessCode(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Business_code_address); }
		public static void SetBusinessCode(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Business_code_address, Value); }
		public static string GetBusinessData_SalesInterval(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Sales_interval_address); }
		public static string GetBusinessData_EmployeeInterval(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Employee_interval_address); }
		/// <summary>The signs of the client's and the audit's responsible on the fundamental data page.</summary>
		public static string GetClientResponsible(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, cFund + "approved-by-client-sign"); }
		public static string GetAuditResponsible(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, cFund + "approved-by-audit-sign"); }

		public static string GetFirmAddress_Street(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Address_street_address); }
		public static void SetFirmAddress_Street(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Address_street_address, Value); }
		public static string GetFirmAddress_2_Street(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Address_street_2_address); }
		public static void SetFirmAddress_2_Street(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Address_street_2_address, Value); }
		public static string GetFirmAddress_ZipCode(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Address_zipcode_address); }
		public static void SetFirmAddress_ZipCode(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Address_zipcode_address, Value); }
		public static string GetFirmAddress_Town(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Address_town_address); }
		public static void SetFirmAddress_Town(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Address_town_address, Value); }
		public static string GetFirmAddress_Country(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Address_country_address); }
		public static void SetFirmAddress_Country(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Address_country_address, Value); }

		public static string GetFirmTelephone_Prefix(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Telephone_prefix_address); }
		public static void SetFirmTelephone_Prefix(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Telephone_prefix_address, Value); }
		public static string GetFirmTelephone_AC(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Telephone_ac_address); }
		public static void SetFirmTelephone_AC(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Telephone_ac_address, Value); }
		public static string GetFirmTelephone_Number(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Telephone_number_address); }
		public static void SetFirmTelephone_Number(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Telephone_number_address, Value); }
		public static string GetFirmTelephone_Ext(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Telephone_ext_address); }
		public static void SetFirmTelephone_Ext(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Telephone_ext_address, Value); }
		public static string GetFirmCellphone_Prefix(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Cellphone_prefix_address); }
		public static void SetFirmCellphone_Prefix(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Cellphone_prefix_address, Value); }
		public static string GetFirmCellphone_AC(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Cellphone_ac_address); }
		public static void SetFirmCellphone_AC(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Cellphone_ac_address, Value); }
		public static string GetFirmCellphone_Number(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Cellphone_number_address); }
		public static void SetFirmCellphone_Number(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Cellphone_number_address, Value); }
		public static string GetFirmCellphone_Ext(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Cellphone_ext_address); }
		public static void SetFirmCellphone_Ext(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Cellphone_ext_address, Value); }
		public static void SetFirmFax_Prefix(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Fax_prefix_address, Value); }
		public static void SetFirmFax_AC(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Fax_ac_address, Value); }
		public static void SetFirmFax_Number(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Fax_number_address, Value); }
		public static void SetFirmFax_Ext(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Fax_ext_address, Value); }

		/// <summary>"+prefix (area) number - ext", each part only when given.</summary>
		static string WholePhone(BaseAppStorageUnit.TBaseAppStorageUnit S, string Kind)
		{
			string Prefix = GetStr(S, cFund + Kind + "-prefix-edit"), AC = GetStr(S, cFund + Kind + "-ac-edit"), Number = GetStr(S, cFund + Kind + "-number-edit"), Ext = GetStr(S, cFund + Kind + "-ext-edit");
			string Result = Prefix != "" ? "+" + Prefix.TrimStart('+') : "";
			if (AC != "") Result += (Result != "" ? " " : "") + "(" + AC + ")";
			if (Number != "") Result += (Result != "" ? " " : "") + Number;
			if (Ext != "") Result += " - " + Ext;
			return Result;
		}
		public static string GetWholeFirmTelephone(BaseAppStorageUnit.TBaseAppStorageUnit S) { return WholePhone(S, "telephone"); }
		public static string GetWholeFirmCellphone(BaseAppStorageUnit.TBaseAppStorageUnit S) { return WholePhone(S, "cellphone"); }
		public static string GetWholeFirmFax(BaseAppStorageUnit.TBaseAppStorageUnit S) { return WholePhone(S, "fax"); }

		public static double GetShares_NominalValue(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetFloat(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Nominal_value_address); }
		public static double GetShares_SharesParticipationValue(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetFloat(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Share_participation_value_address); }
		public static void SetShares_SharesParticipationValue(BaseAppStorageUnit.TBaseAppStorageUnit S, double Value) { SetFloat(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Share_participation_value_address, Value); }
		public static int GetShares_NoOfAShares(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetInt(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_No_of_a_shares_address); }
		public static void SetShares_NoOfAShares(BaseAppStorageUnit.TBaseAppStorageUnit S, int Value) { SetInt(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_No_of_a_shares_address, Value); }
		public static int GetShares_NoOfAVotes(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetInt(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_No_of_a_votes_address); }
		public static void SetShares_NoOfAVotes(BaseAppStorageUnit.TBaseAppStorageUnit S, int Value) { SetInt(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_No_of_a_votes_address, Value); }
		public static int GetShares_NoOfBShares(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetInt(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_No_of_b_shares_address); }
		public static void SetShares_NoOfBShares(BaseAppStorageUnit.TBaseAppStorageUnit S, int Value) { SetInt(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_No_of_b_shares_address, Value); }
		public static int GetShares_NoOfBVotes(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetInt(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_No_of_b_votes_address); }
		public static void SetShares_NoOfBVotes(BaseAppStorageUnit.TBaseAppStorageUnit S, int Value) { SetInt(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_No_of_b_votes_address, Value); }

		/// <summary>A person of the client (name, civil reg. no., title) as a new row of the owners list (its empty first row is used first).</summary>
		public static void AddPerson(BaseAppStorageUnit.TBaseAppStorageUnit S, string Name, string Ssn, string Title, bool PrimaryClientGeneralMgr)
		{
			TGridMd Grid = Field(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.CFullOwnersEndless_address) as TGridMd;
			if (Grid == null)
			{
				Grid = MakeField(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.CFullOwnersEndless_address, Id => new TGridMd(Id));
				Grid.AddModel(new TColMd("name", new TStrMd("", "")), true);
				Grid.AddModel(new TColMd("ssn", new TStrMd("", "")), true);
				Grid.AddModel(new TColMd("function", new TStrMd("", "")), true);
			}
			int Row = Grid.RowCount();
			if (Row == 0 || MvUtilsUnit.TMvUtil.GetGridCellStrValue(Grid, "name", Row) != "") { Grid.AddRow(); Row = Grid.RowCount(); }
			MvUtilsUnit.TMvUtil.SetGridCell(Grid, "name", Row, Name ?? "");
			MvUtilsUnit.TMvUtil.SetGridCell(Grid, "ssn", Row, Ssn ?? "");
			MvUtilsUnit.TMvUtil.SetGridCell(Grid, "function", Row, Title ?? "");
		}

		// ---- imports

		public static string GetFileImport_FileName(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_File_name_address); }
		public static void SetFileImport_FileName(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_File_name_address, Value); }
		public static string GetFileImport_ApplicationName(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Application_name_address); }
		public static void SetFileImport_ApplicationName(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Application_name_address, Value); }
		public static TDateTime GetFileImport_DateOfFileImport(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetDate(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Date_of_file_import_date_address); }
		public static void SetFileImport_DateOfFileImport(BaseAppStorageUnit.TBaseAppStorageUnit S, TDateTime Value) { SetDate(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Date_of_file_import_date_address, Value); }
		public static string GetFileImport_CheckSum(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_File_checksum_address); }
		public static void SetFileImport_CheckSum(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_File_checksum_address, Value); }
		public static void SetAccImport_FormOfImport(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_Importform_Of_ACC_Data, Value); }
		public static void SetClosingAccFileImport_FileName(BaseAppStorageUnit.TBaseAppStorageUnit S, string Value) { SetStr(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_ClosingAcc_File_name_address, Value); }
		public static void SetClosingAccFileImport_ExecutedByBK(BaseAppStorageUnit.TBaseAppStorageUnit S, bool Value) { MakeField(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_ClosingAcc_RowM_file_import_ExecutedByBK_address, Id => new TBoolMd(Id, false, true)).Value = Value; }
		/// <summary>Imported: the import date is today; not: the date is cleared.</summary>
		public static void SetClosingAccRowMFileImport_DateOfFileImport(BaseAppStorageUnit.TBaseAppStorageUnit S, bool Imported) { SetDate(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_ClosingAcc_RowM_Date_of_file_import_date_address, Imported ? Elrevia.Vcl.Units.DateUtils.Today() : (TDateTime)0); }
		public static void SetClosingAccAccManFileImport_DateOfFileImport(BaseAppStorageUnit.TBaseAppStorageUnit S, bool Imported) { SetDate(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_ClosingAcc_AccMan_Date_of_file_import_date_address, Imported ? Elrevia.Vcl.Units.DateUtils.Today() : (TDateTime)0); }
		public static void SetClosingAccFundDatFileImport_DateOfFileImport(BaseAppStorageUnit.TBaseAppStorageUnit S, bool Imported) { SetDate(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_ClosingAcc_FundDat_Date_of_file_import_date_address, Imported ? Elrevia.Vcl.Units.DateUtils.Today() : (TDateTime)0); }
		public static bool ClosingAccAccManFileImport_IsImported(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetDate(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_ClosingAcc_AccMan_Date_of_file_import_date_address) != 0; }
		public static bool ClosingAccRowMFileImport_IsImported(BaseAppStorageUnit.TBaseAppStorageUnit S) { return GetDate(S, MvFundamentalDataUnit.Units.MvFundamentalDataUnit.cFull_ClosingAcc_RowM_Date_of_file_import_date_address) != 0; }

		// ---- financial years

		/// <summary>The path of year Index's data in the model ("/root/years[Index]/").</summary>
		public static string MakeYearsStr(int Index) { return "/root/years[" + Index.ToString() + "]/"; }

		static ModelNode Years(BaseAppStorageUnit.TBaseAppStorageUnit S, bool Make)
		{
			ModelNode Root_ = Root(S);
			ModelNode Result = Root_.FindModel(cFinancialYears, false);
			if (Result == null && Make) Result = Root_.AddModel(new TIndLstMd(cFinancialYears));
			return Result;
		}

		static ModelNode Year(BaseAppStorageUnit.TBaseAppStorageUnit S, int Index)
		{
			ModelNode L = Years(S, false);
			return L != null && Index >= 1 && Index <= L.ModelCount() ? L.GetModel(Index - 1) : null;
		}

		static TMd NewYear(string Start, string End)
		{
			TMd Result = new TMd(cFinancialYear);
			Result.AddModel(new TStrMd(cStart, Start ?? ""));
			Result.AddModel(new TStrMd(cEnd, End ?? ""));
			return Result;
		}

		static string DateStr(TDateTime D) { return D == 0 ? "" : D.ToDateTime().ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); }
		static TDateTime StrDate(string S)
		{
			DateTime D;
			return DateTime.TryParseExact(S ?? "", "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out D) ? new TDateTime(D) : (TDateTime)0;
		}

		public static int GetFinancialYearCount(BaseAppStorageUnit.TBaseAppStorageUnit S)
		{
			ModelNode L = Years(S, false);
			return L == null ? 0 : L.ModelCount();
		}

		/// <summary>Sets year Index's dates (yyyy-mm-dd or ""); the list is filled with empty years up to Index.</summary>
		public static void SetFinancialYear(BaseAppStorageUnit.TBaseAppStorageUnit S, string StartDate, string EndDate, int Index)
		{
			ModelNode L = Years(S, true);
			while (L.ModelCount() < Index) L.AddModel(NewYear("", ""));
			ModelNode Y = L.GetModel(Index - 1);
			((TStrMd)Y.FindModel(cStart)).Value = StartDate ?? "";
			((TStrMd)Y.FindModel(cEnd)).Value = EndDate ?? "";
		}

		public static void SetFinancialYear(BaseAppStorageUnit.TBaseAppStorageUnit S, TDateTime StartDate, TDateTime EndDate, int Index)
		{
			SetFinancialYear(S, DateStr(StartDate), DateStr(EndDate), Index);
		}

		/// <summary>A new financial year becomes year 1; the years before move one down.</summary>
		public static void NewFinancialYear(BaseAppStorageUnit.TBaseAppStorageUnit S, TDateTime StartDate, TDateTime EndDate)
		{
			Years(S, true).InsertModel(0, NewYear(DateStr(StartDate), DateStr(EndDate)));
		}

		public static void DeleteFinancialYear(BaseAppStorageUnit.TBaseAppStorageUnit S, int Index)
		{
			if (Year(S, Index) != null) Years(S, false).DeleteModel(Index - 1);
		}

		/// <summary>The number (1..) of the year with these dates; 0 when there is none.</summary>
		public static int FindFinancialYearIndex(BaseAppStorageUnit.TBaseAppStorageUnit S, TDateTime StartDate, TDateTime EndDate)
		{
			string Start = DateStr(StartDate), End = DateStr(EndDate);
			for (int I = 1; I <= GetFinancialYearCount(S); I++)
				if (GetStartFinancialYear(S, I) == Start && GetEndFinancialYear(S, I) == End) return I;
			return 0;
		}

		/// <summary>True when year Index exists and has both dates.</summary>
		public static bool IsFinancialYear(BaseAppStorageUnit.TBaseAppStorageUnit S, int Index)
		{
			return GetStartFinancialYear(S, Index) != "" && GetEndFinancialYear(S, Index) != "";
		}

		public static string GetStartFinancialYear(BaseAppStorageUnit.TBaseAppStorageUnit S, int Index = 1)
		{
			ModelNode Y = Year(S, Index);
			return Y == null ? "" : Y.FindModel(cStart).ValueAsString();
		}

		public static string GetEndFinancialYear(BaseAppStorageUnit.TBaseAppStorageUnit S, int Index = 1)
		{
			ModelNode Y = Year(S, Index);
			return Y == null ? "" : Y.FindModel(cEnd).ValueAsString();
		}

		public static TDateTime GetStartFinancialYearTDateTime(BaseAppStorageUnit.TBaseAppStorageUnit S, int Index = 1) { return StrDate(GetStartFinancialYear(S, Index)); }
		public static TDateTime GetEndFinancialYearTDateTime(BaseAppStorageUnit.TBaseAppStorageUnit S, int Index = 1) { return StrDate(GetEndFinancialYear(S, Index)); }

		/// <summary>The date in the short date form of this machine; "" when the year has no such date.</summary>
		public static string GetStartFinancialYearShortFormat(BaseAppStorageUnit.TBaseAppStorageUnit S, int Index) { TDateTime D = GetStartFinancialYearTDateTime(S, Index); return D == 0 ? "" : Elrevia.Vcl.Units.SysUtils.DateToStr(D); }
		public static string GetEndFinancialYearShortFormat(BaseAppStorageUnit.TBaseAppStorageUnit S, int Index) { TDateTime D = GetEndFinancialYearTDateTime(S, Index); return D == 0 ? "" : Elrevia.Vcl.Units.SysUtils.DateToStr(D); }

		/// <summary>"start - end"; "" when the year has no dates.</summary>
		public static string GetWholeFinancialYear(BaseAppStorageUnit.TBaseAppStorageUnit S, int Index)
		{
			return IsFinancialYear(S, Index) ? GetStartFinancialYear(S, Index) + " - " + GetEndFinancialYear(S, Index) : "";
		}

		/// <summary>Jan 1 to Dec 31 of one year.</summary>
		public static bool IsFinancialYearACalendarYear(BaseAppStorageUnit.TBaseAppStorageUnit S, int Index)
		{
			if (!IsFinancialYear(S, Index)) return false;
			DateTime Start = GetStartFinancialYearTDateTime(S, Index).ToDateTime(), End = GetEndFinancialYearTDateTime(S, Index).ToDateTime();
			return Start.Month == 1 && Start.Day == 1 && End.Month == 12 && End.Day == 31 && Start.Year == End.Year;
		}

		/// <summary>The year of the end date ("2016").</summary>
		public static string GetFinancialYearOnlyAsYear(BaseAppStorageUnit.TBaseAppStorageUnit S, int Index)
		{
			string End = GetEndFinancialYear(S, Index);
			return End.Length >= 4 ? End.Substring(0, 4) : "";
		}

		// ---- dates typed by the user

		/// <summary>Reads a typed date (the forms of this machine or yyyy-mm-dd); Str is it as yyyy-mm-dd.</summary>
		public static bool Date_XXXX_YY_ZZ(DateFormat Format, string Input, out string Str, out CYVEVIADateUnit.TCyveviaDate D)
		{
			D = new CYVEVIADateUnit.TCyveviaDate();
			DateTime Value;
			if (!ParseDate(Input, out Value)) { Str = ""; return false; }
			D.DelphiDateFactor = new TDateTime(Value);
			Str = Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
			return true;
		}

		/// <summary>As Date_XXXX_YY_ZZ, Str written out as "den 1 januari 2017".</summary>
		public static bool Date_Nice(DateFormat Format, string Input, out string Str, out CYVEVIADateUnit.TCyveviaDate D)
		{
			if (!Date_XXXX_YY_ZZ(Format, Input, out Str, out D)) return false;
			Str = "den " + D.DelphiDateFactor.ToDateTime().ToString("d MMMM yyyy", new CultureInfo("sv-SE"));
			return true;
		}

		static bool ParseDate(string Input, out DateTime Value)
		{
			string S = (Input ?? "").Trim();
			return DateTime.TryParseExact(S, new[] { "yyyy-MM-dd", "yyyyMMdd", "yyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out Value)
				|| DateTime.TryParse(S, CultureInfo.CurrentCulture, DateTimeStyles.None, out Value);
		}

		public static string TodayDateXXXX_YY_ZZ(DateFormat Format) { return DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); }

		/// <summary>Today and now as a name part (" yyyy-mm-dd hh.nn.ss"), so names made at different times differ.</summary>
		public static string GetStandardDateName() { return " " + DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss", CultureInfo.InvariantCulture); }

		// ---- the captions of the "add to" check boxes of a note (the pages' triples)

		/// <summary>The captions of a note's three boxes: to the audit memo (RN), to the letter to the management (BTL),
		/// to the modification of the auditor's report (ME).</summary>
		public static void SetCbCaption(Elrevia.Vcl.TCustomCheckBox AddToPm, Elrevia.Vcl.TCustomCheckBox AddToLetter, Elrevia.Vcl.TCustomCheckBox AddToModified)
		{
			AddToPm.Caption = AuditStrings.Units.AuditStrings.cCbCaptionAddToPmRn;
			AddToLetter.Caption = AuditStrings.Units.AuditStrings.cCbCaptionAddToRtfBtl;
			AddToModified.Caption = AuditStrings.Units.AuditStrings.cCbCaptionAddToRbMrbMe;
		}

		/// <summary>The third box (ME) is shown: the program's status set has the modification (ME, wsModification)
		/// and its reports the "modificeringer/fremhævelser i erklæring" notes.</summary>
		public static bool GetShowThirdCBAddToModified() { return true; }

		/// <summary>The caption of a conclusion memo: "Konklusion (forside)", the conclusion shown on the front page.</summary>
		public static void SetConclusionMemoCaption(Elrevia.Vcl.TLabel Label)
		{
			Label.Caption = AuditStrings.Units.AuditStrings.cConclusionMemoCaption + " (" + AuditStrings.Units.AuditStrings.cConclusionMemoCaptionAdditionText + ")";
		}
	}
}
