// The audit file entries of unit TransferToKlientDataModuleUnit (not in the tree): what the transfer of audit files to
// the bureau's clients reads from each file (TBaseInfoList.AddOneFile: company, period, older fiscal years, client) and
// what it keeps for the fiscal years to create (Validate: the newest file of a company heads its group, its FYToCreate
// counts the years to create; the older files' periods it creates are kept here, newest first).
using System;
using System.Collections.Generic;
using AuditStorageUnit;
using CompDataUnit;
using Elrevia.Delphi;
using Elrevia.Vcl;
using tiCustomClientUnit;

namespace TransferToKlientDataModuleUnit
{
	/// <summary>A file that cannot be transferred; the message says why.</summary>
	[TUnitName("TransferToKlientDataModuleUnit")]
	public class EBaseInfoException : Exception
	{
		public EBaseInfoException(string Msg) : base(Msg) { }
	}

	[TUnitName("TransferToKlientDataModuleUnit")]
	public class TFiscalYearInfo
	{
		public TDateTime StartDate;
		public TDateTime EndDate;

		public TFiscalYearInfo(TDateTime AStartDate, TDateTime AEndDate)
		{
			StartDate = AStartDate;
			EndDate = AEndDate;
		}
	}

	[TUnitName("TransferToKlientDataModuleUnit")]
	public class TBaseInfoObj
	{
		public string OrgNumber;
		public string FilePath;
		public string CompanyName;
		public TDateTime PeriodStartDate;
		public TDateTime PeriodEndDate;
		/// <summary>The file's own older fiscal years (2 up to the file's count).</summary>
		public readonly List<TFiscalYearInfo> OldFiscalYears = new List<TFiscalYearInfo>();
		/// <summary>The client of the file (its company).</summary>
		public TtiJuridicalPerson Client;
		/// <summary>The fiscal years still to create for the group this entry heads.</summary>
		public int FYToCreate;
		/// <summary>The head of the group of an older file of the same company.</summary>
		public TBaseInfoObj Reference;
		/// <summary>A file older than the fiscal years created for its company.</summary>
		public bool IsOlderFY;
		/// <summary>The client and file name the bureau gave the transferred file.</summary>
		public string ClientGuid = "";
		public string NewFileName = "";
		/// <summary>The older periods to create for the group this entry heads, newest first.</summary>
		internal readonly List<TFiscalYearInfo> FOldFYToCreate = new List<TFiscalYearInfo>();

		public TBaseInfoObj(string AOrgNumber, string AFilePath, string ACompanyName)
		{
			OrgNumber = AOrgNumber;
			FilePath = AFilePath;
			CompanyName = ACompanyName;
		}

		/// <summary>Reads the client from the file: the company, its number, the client number and the bureau user.</summary>
		public void ReadClientData(TAuditStorageUnit AppStorageUnit)
		{
			Client = new TtiJuridicalPerson();
			Client.JuridicalName = TCompData.GetFirmName(AppStorageUnit);
			Client.Ssn = TCompData.GetCompanyIdNo(AppStorageUnit);
			Client.CustomerNumber = TCompData.GetClientNo(AppStorageUnit);
			Client.Admin = tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.AdministratorName;
		}

		/// <summary>One more fiscal year to create for this group: the older period StartDate-EndDate.</summary>
		public void SetOldFYToCreate(TDateTime StartDate, TDateTime EndDate)
		{
			FOldFYToCreate.Add(new TFiscalYearInfo(StartDate, EndDate));
			FYToCreate++;
		}

		/// <summary>The next older period to create (called after FYToCreate counted it off): the oldest first, so the
		/// years are created in order and the file's own period comes last.</summary>
		public void GetNextOldFY(out TDateTime StartDate, out TDateTime EndDate)
		{
			TFiscalYearInfo FY = FOldFYToCreate[FYToCreate - 1];
			StartDate = FY.StartDate;
			EndDate = FY.EndDate;
		}

		public void Free()
		{
		}
	}
}
