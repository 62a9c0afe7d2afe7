/*
 * Exports account balances to an SIE file chosen by the user. The static Export runs the steps in
 * a fixed order. ShowSieFileDlg asks for a target, and only if it returns true does Init fill the
 * TSieWriter with company data, financial-year dates and the account list. Run then writes the
 * file. Init also hands the writer GetSRUCodeProcedure as a callback, which reads FAccountList and
 * FFinancialYearUniqueId, so Init must set those fields before the writer calls it.
 */
namespace SieExportUnit
{
   using System;

   using CYVEVIAMessagesUnit;

   using AuditBasicUnit;

   using AuditAppUnit.Units;

   using AuditStorageUnit;

   using CompDataUnit;

   using SieWriterUnit;

   using SieWriterTypesUnit;

   using AccountsManagerInterfaceUnit;

   using BaseAppStorageUnit;

   using StdDialogUnit;

   using CyveviaSystemUtils;
   
   using Elrevia.Vcl;

   using Elrevia.Vcl.Units;
   
   using Elrevia.Delphi;

/// <summary>
/// Sie export in this class. 
/// </summary>
  public partial class TSieExport : IDisposable
  	{
		internal TBaseAppStorageUnit FAppStorageUnit;
		internal TSieWriter FWriter;
		internal IAccountList FAccountList;
		/// <summary>
		/// Set by Init from the last financial year, and stays 0 when Init finds no financial year.
		/// </summary>
		internal int FFinancialYearUniqueId;
		internal TObjectList FAdditionalData;
		protected internal bool Disposed_;

		/// <summary>
		/// All three codes start at 0. The lookup is skipped when FAccountList is null, which
		/// happens when Init found no financial year, and also when the id matches no account.
		/// </summary>
		internal void GetSRUCodeProcedure(string AAccountId, out int SRUCode1, out int SRUCode2, out int SRUCode3)
		{
			IAccount account;
			IBalance balance;
			SRUCode1 = 0;
			SRUCode2 = 0;
			SRUCode3 = 0;
			if (FAccountList != null)
			{
				account = FAccountList.GetAccountById(AAccountId);
				if (account != null)
				{
					balance = account.GetFinancialYearBalance(FFinancialYearUniqueId);
				}
			}
		}

		internal void Init(string FileName)
		{
			TAuditStorageUnit auditStorageUnit;
			string businessCode;
			IAccountsManager accountsManager;
			IAccountList accountList;
			IAccountQuery accountQuery;
      IFinancialYearList financialYearList;
      // The direct cast requires FAppStorageUnit to be a TAuditStorageUnit. Any other type throws
      // InvalidCastException here, before the writer is filled.
      auditStorageUnit = (TAuditStorageUnit)(object)(FAppStorageUnit);
			accountsManager = auditStorageUnit.AccountsManager;
			FWriter.AccountsManager = accountsManager;
			FWriter.ProgramName = TAuditBasic.GetMsgText(695);
			FWriter.ProgramVersion = AuditAppUnit.AuditApp.Version.Visual;
			FWriter.CreatedBy = AuditAppUnit.AuditApp.UserName;
			FWriter.CreatedDate = (DateTime)(SysUtils.Now());
			FWriter.CompanyId = TCompData.GetClientNo(auditStorageUnit);
			FWriter.CompanyName = TCompData.GetFirmName(auditStorageUnit);
			FWriter.CompanyOrganizationalNumber = TCompData.GetCompanyIdNo(auditStorageUnit);
			FWriter.CompanyDeliveryAddress = TCompData.GetFirmAddress_Street(auditStorageUnit);
			FWriter.CompanyPostalAddress = TCompData.GetFirmAddress_ZipCode(auditStorageUnit) + " " + TCompData.GetFirmAddress_Town(auditStorageUnit);
			businessCode = TCompData.GetBusinessCode(auditStorageUnit);
			// Only the text before the first space is parsed. For "4711 Consulting", Pos gives 5
			// and Substring(0, 4) gives "4711", so the branch code is 4711. A value with no space
			// is parsed whole, and non-numeric text gives 0.
			if (Elrevia.Delphi.Units.System.Pos(" ", businessCode) > 0)
			{
				FWriter.CompanyBranchCode = SysUtils.StrToIntDef(businessCode.Substring(0, Elrevia.Delphi.Units.System.Pos(" ", businessCode) - 1), 0);
			}
			else
			{
				FWriter.CompanyBranchCode = SysUtils.StrToIntDef(businessCode, 0);
			}
			FWriter.SieType = TSieType.stNone;
			FWriter.Path = "";
			FWriter.FileName = "";
			// Dates come from financial year index 1 and the accounts from the last financial
			// year. With no years, the dates keep the writer's defaults and FAccountList stays
			// null.
			if (TCompData.GetFinancialYearCount(auditStorageUnit) > 0)
			{
				FWriter.BeginDate = (DateTime)(TCompData.GetStartFinancialYearTDateTime(auditStorageUnit, 1));
				FWriter.EndDate = (DateTime)(TCompData.GetEndFinancialYearTDateTime(auditStorageUnit, 1));
				accountQuery = accountsManager.NewAccountQuery();
				financialYearList = accountsManager.GetLastXFinancialYearList(1);
				if (financialYearList.GetCount() > 0)
				{
					FFinancialYearUniqueId = accountsManager.GetLastXFinancialYearList(1).GetFinancialYear(0).GetUniqueId();
					accountQuery.SetFinancialYearUniqueId(FFinancialYearUniqueId);
					accountList = accountsManager.GetAccountList(accountQuery);
					FAccountList = accountList;
				}
			}
			FWriter.GetSRUCodeProcedure = new TGetSRUCodeProcedure(GetSRUCodeProcedure);
			// The chosen name is split at the end, so C:\Export\Firm.SE gives Path C:\Export\ and
			// FileName Firm.SE.
			FWriter.FileName = SysUtils.ExtractFileName(FileName);
			FWriter.Path = SysUtils.ExtractFilePath(FileName);
		}

    /// <summary>
    /// Default SE file. 
    /// </summary>
		internal string GetDefaultSeFile()
		{
			// With a blank firm name the default is the mask *.se. Otherwise it is the firm name,
			// an underscore, the whole-financial-year text for year 1, and .SE.
			string result;
			result = "*.se";
			if (!string.IsNullOrEmpty(SysUtils.Trim(TCompData.GetFirmName(FAppStorageUnit))))
			{
				result = TCompData.GetFirmName(FAppStorageUnit) + "_" + TCompData.GetWholeFinancialYear(FAppStorageUnit, 1) + ".SE";
			}
			return result;
		}

    /// <summary>
    /// Show Se file dialogue 
    /// </summary>
		internal bool ShowSieFileDlg(ref string FileName)
		{
			bool result;
			bool ok;
			bool somePath;
			bool overwrite;
			string SIEPath;
			string SEFile;
			string Ext;
			string SaveFileName;
			string FilterName;
			overwrite = true;
			somePath = false;
			ok = true;
			FileName = "";
			SEFile = GetDefaultSeFile();
			Ext = "SE";
			FilterName = "SE-fil|*.SE|Alle filer (*.*)|*.*";
			SaveFileName = "Eksporter SIE-saldi";
			SIEPath = RePaths.Units.RePaths.GetSIEPath(true);
			// The loop repeats until the user cancels, or until a valid folder is chosen and the
			// file either does not exist or may be overwritten. An invalid folder or a refused
			// overwrite resets the name and folder to their defaults before the dialog is shown
			// again.
			while (ok && (!(somePath) || !(overwrite)))
			{
				ok = TStdDialog.FileSaveDlg(TStdDialog.FileDialogKind.TiSIE, SaveFileName, Ext, FilterName, 0, 3, ref SIEPath, ref SEFile);
				if (ok)
				{
					somePath = TFileUtils.CorrectPath(ref SIEPath);
					if (!(somePath))
					{
						TMEPMessages.ErrMsg(TErrMsgKind.ltError, 4040, TAuditBasic.GetMsgText(10250), "", "");
						SEFile = GetDefaultSeFile();
						SIEPath = RePaths.Units.RePaths.GetSIEPath(true);
					}
					else if (SysUtils.FileExists(SIEPath + SEFile))
					{
						overwrite = TMEPMessages.AskMsg(229, SysUtils.Format("Filen \"%0:S\" findes allerede. Vil du overskrive filen?", new object[] {SEFile}), TAskMsgBtn.abYesNo) == TAskMsgResult.arYes;
						if (!(overwrite))
						{
							SEFile = GetDefaultSeFile();
							SIEPath = RePaths.Units.RePaths.GetSIEPath(true);
						}
					}
					else
					{
						overwrite = true;
					}
				}
			}
			// FileName is filled even on cancel, with the last folder and name, so callers must
			// check the result before using it.
			result = ok;
			FileName = SIEPath + SEFile;
			return result;
		}

    /// <summary>
    /// Export sie 
    /// </summary>
		internal void Run()
		{
			// Export sie to chosen file type
			FWriter.WriteFile();
		}

		public TSieExport(TBaseAppStorageUnit AppStorageUnit)
		{
			FWriter = new TSieWriter();
			FAdditionalData = new TObjectList();
			FAppStorageUnit = AppStorageUnit;
		}

    /// <summary>
    /// Standard destructor
    /// </summary>
		public virtual void Dispose()
		{
			// Disposed_ turns repeated calls into no-ops. FreeAndNil takes a ref object, so each
			// field passes through an object local that is then written back to the field.
			if (!(Disposed_))
			{
				object additionalData = FAdditionalData;
				SysUtils.FreeAndNil(ref additionalData);
				FAdditionalData = additionalData as TObjectList;
				object writer = FWriter;
				SysUtils.FreeAndNil(ref writer);
				FWriter = writer as TSieWriter;
				Disposed_ = true;
			}
		}

    /// <summary>
    /// Export to sie 
    /// </summary>
		public static bool Export(TBaseAppStorageUnit AppStorageUnit)
		{
			bool result;
			TSieExport sieExport;
			string FileName;
			FileName = "";
			sieExport = new TSieExport(AppStorageUnit);
			try
			{
				// Init and Run are reached only when the dialog returns true. A cancelled dialog
				// returns false and nothing is written.
				result = false;
				if (sieExport.ShowSieFileDlg(ref FileName))
				{
					sieExport.Init(FileName);
					sieExport.Run();
					result = true;
				}
			}
			finally
			{
				sieExport.Free();
			}
			return result;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public ObjectClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(TSieExport.SieExportClassRef Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(TSieExport.SieExportClassRef Self, string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		public static ObjectClassRef ClassParent(TSieExport.SieExportClassRef Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(TSieExport.SieExportClassRef Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(TSieExport.SieExportClassRef Self, ObjectClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(TSieExport.SieExportClassRef Self, string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(TSieExport.SieExportClassRef Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress(string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

}
