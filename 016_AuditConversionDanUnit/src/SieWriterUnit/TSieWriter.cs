// SieWriterUnit and SieWriterTypesUnit (not in the tree): writes the audit file's accounts and their balances of one
// financial year as a SIE file (the balances file, #SIETYP 1, PC8 text = code page 437). Used by SieExportUnit.TSieExport.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using AccountsManagerInterfaceUnit;
using Elrevia.Delphi;
using SieWriterTypesUnit;

namespace SieWriterTypesUnit
{
	/// <summary>The kind of SIE file written: stNone = the balances file (#SIETYP 1).</summary>
	public enum TSieType : byte
	{
		stNone
	}

	/// <summary>Gives the SRU codes of an account (0 = none).</summary>
	public delegate void TGetSRUCodeProcedure(string AAccountId, out int SRUCode1, out int SRUCode2, out int SRUCode3);
}

namespace SieWriterUnit
{
	[TUnitName("SieWriterUnit")]
	public partial class TSieWriter
	{
		public IAccountsManager AccountsManager;
		public string ProgramName = "";
		public string ProgramVersion = "";
		public string CreatedBy = "";
		public DateTime CreatedDate;
		public string CompanyId = "";
		public string CompanyName = "";
		public string CompanyOrganizationalNumber = "";
		public string CompanyDeliveryAddress = "";
		public string CompanyPostalAddress = "";
		public int CompanyBranchCode;
		public TSieType SieType;
		/// <summary>The folder (with or without its trailing separator) and the name of the file written.</summary>
		public string Path = "";
		public string FileName = "";
		/// <summary>The financial year whose balances are written (#RAR 0).</summary>
		public DateTime BeginDate;
		public DateTime EndDate;
		public TGetSRUCodeProcedure GetSRUCodeProcedure;

		public void Free() { }

		/// <summary>
		/// Writes the file: the file and company records, the year, each account (#KONTO, #SRU) with its balances in
		/// the year: balance sheet accounts (BAS classes 1 and 2) #IB and #UB, the others their result (#RES).
		/// </summary>
		public void WriteFile()
		{
			var Lines = new List<string>();
			Lines.Add("#FLAGGA 0");
			Lines.Add("#PROGRAM " + Quote(ProgramName) + " " + Quote(ProgramVersion));
			Lines.Add("#FORMAT PC8");
			Lines.Add("#GEN " + Date(CreatedDate) + " " + Quote(CreatedBy));
			Lines.Add("#SIETYP 1");
			Lines.Add("#FNR " + Quote(CompanyId));
			Lines.Add("#ORGNR " + Quote(CompanyOrganizationalNumber));
			Lines.Add("#BKOD " + CompanyBranchCode.ToString(CultureInfo.InvariantCulture));
			Lines.Add("#ADRESS \"\" " + Quote(CompanyDeliveryAddress) + " " + Quote(CompanyPostalAddress) + " \"\"");
			Lines.Add("#FNAMN " + Quote(CompanyName));
			Lines.Add("#RAR 0 " + Date(BeginDate) + " " + Date(EndDate));

			int YearUniqueId = AMUtilitiesUnit.TAMUtilities.GetFinancialYearUniqueIdByDates((TDateTime)BeginDate, (TDateTime)EndDate, AccountsManager);
			IAccountQuery Query = AccountsManager.NewAccountQuery();
			Query.SetSortOrder(TAccountSortOrder.soAccountId);
			IAccountList Accounts = AccountsManager.GetAccountList(Query);
			var Balances = new List<string>();
			for (int i = 0; i < Accounts.GetCount(); i++)
			{
				IAccount Account = Accounts.GetAccount(i);
				string Id = Quote(Account.AccountId);
				Lines.Add("#KONTO " + Id + " " + Quote(Account.GetAccountName()));
				if (GetSRUCodeProcedure != null)
				{
					int Sru1, Sru2, Sru3;
					GetSRUCodeProcedure(Account.AccountId, out Sru1, out Sru2, out Sru3);
					foreach (int Sru in new[] { Sru1, Sru2, Sru3 })
						if (Sru != 0)
							Lines.Add("#SRU " + Id + " " + Sru.ToString(CultureInfo.InvariantCulture));
				}
				IBalance Balance = YearUniqueId == -1 ? null : Account.GetFinancialYearBalance(YearUniqueId);
				if (Balance == null)
					continue;
				if (IsBalanceSheetAccount(Account.AccountId))
				{
					Balances.Add("#IB 0 " + Id + " " + Amount(Balance.GetOpening()));
					Balances.Add("#UB 0 " + Id + " " + Amount(Balance.GetClosing()));
				}
				else
					Balances.Add("#RES 0 " + Id + " " + Amount(Balance.GetClosing()));
			}
			Lines.AddRange(Balances);

			var Text = new StringBuilder();
			foreach (string Line in Lines)
				Text.Append(Line).Append("\r\n");
			File.WriteAllBytes(System.IO.Path.Combine(Path ?? "", FileName), Encoding.GetEncoding(437).GetBytes(Text.ToString()));
		}

		static bool IsBalanceSheetAccount(string AAccountId)
		{
			return !string.IsNullOrEmpty(AAccountId) && (AAccountId[0] == '1' || AAccountId[0] == '2');
		}

		static string Date(DateTime ADate) { return ADate.ToString("yyyyMMdd", CultureInfo.InvariantCulture); }

		static string Amount(Currency AAmount) { return ((decimal)AAmount).ToString("0.00##", CultureInfo.InvariantCulture); }

		static string Quote(string AText) { return "\"" + (AText ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""; }
	}
}
