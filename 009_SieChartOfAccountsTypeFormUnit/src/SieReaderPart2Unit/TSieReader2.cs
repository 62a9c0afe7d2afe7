// The SIE reader's second part (SieReader2.pas): its fields and the steps that use the chart-of-accounts
// type checks and the special account number checks of SieReader2.pas.cs.
using System;
using SieChartOfAccountsTypeFormUnit;
using SieModelPart2Unit;
using SieWaitFormUnit;

namespace SieReaderPart2Unit
{
	public partial class TSieReader2
	{
		internal SieModelUnit.TSieModel FSieModel;
		internal TSieWaitForm FSieWaitForm;
		internal string FHelpTopicIdForChartOfAccountsTypeForm = "";
		internal bool FShowHelpButton;
		internal bool FUse16ColorIcons;
		/// <summary>Comma separated account numbers outside 3 to 9 digits that are accepted all the same.</summary>
		internal string FAllowedSpecialAccountNumbers = "";
		internal int FAllowedSpecialAccountNumbersMinLength = 1;
		internal int FAllowedSpecialAccountNumbersMaxLength = 18;

		public string HelpTopicIdForChartOfAccountsTypeForm { get { return FHelpTopicIdForChartOfAccountsTypeForm; } set { FHelpTopicIdForChartOfAccountsTypeForm = value; } }
		public bool ShowHelpButton { get { return FShowHelpButton; } set { FShowHelpButton = value; } }
		public bool Use16ColorIcons { get { return FUse16ColorIcons; } set { FUse16ColorIcons = value; } }
		public string AllowedSpecialAccountNumbers { get { return FAllowedSpecialAccountNumbers; } set { FAllowedSpecialAccountNumbers = value; } }

		internal string RemoveSpacesPointsAndHyphens(string AString)
		{
			return (AString ?? "").Replace(" ", "").Replace(".", "").Replace("-", "");
		}

		/// <summary>What the #KPTYP value says: BAS95, BAS96 and EUBAS97 are old charts, BAS20XX new ones.</summary>
		internal static TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord ChartOfAccountsTypeOfRecord(string AKpTyp)
		{
			string KpTyp = (AKpTyp ?? "").Trim().ToUpperInvariant();
			if (KpTyp == "BAS95" || KpTyp == "BAS96" || KpTyp == "EUBAS97")
				return TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord.coatatcoatrOld;
			if (KpTyp.StartsWith("BAS20"))
				return TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord.coatatcoatrNew;
			return TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord.coatatcoatrNone;
		}

		/// <summary>
		/// Sets the model's chart-of-accounts type from the #KPTYP record and the accounts. When the two do not
		/// agree and AAskUser is set, the user chooses; false when the user cancelled.
		/// </summary>
		internal bool DetermineChartOfAccountsType(bool AAskUser)
		{
			TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord Record = ChartOfAccountsTypeOfRecord(FSieModel.SieCompany.ChartOfAccountsTypeRecord);
			TChartOfAccountsTypeItSeemsToBe ItSeemsToBe = GuessChartOfAccountsType(this);
			if (!ChartOfAccountsTypesAgree(Record, ItSeemsToBe) && AAskUser)
				return AskUserForChartOfAccountsType(this, Record, ItSeemsToBe);
			switch (Record)
			{
				case TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord.coatatcoatrOld:
					FSieModel.ChartOfAccountsType = TChartOfAccountsType.coatBAS96;
					break;
				case TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord.coatatcoatrNew:
					FSieModel.ChartOfAccountsType = TChartOfAccountsType.coatBAS2000;
					break;
				default:
					FSieModel.ChartOfAccountsType = TChartOfAccountsType.coatOther;
					break;
			}
			return true;
		}

		/// <summary>
		/// An account number of 3 to 9 digits is valid; any other is valid only when it is in the list of allowed
		/// special account numbers. ACouldBeSpecial tells whether a rejected number has the form of a special one.
		/// </summary>
		internal bool IsValidAccountNumber(string AAccountNumber, out bool ACouldBeSpecial)
		{
			ACouldBeSpecial = false;
			string AccountNumber = (AAccountNumber ?? "").Trim();
			bool OnlyDigits = AccountNumber.Length > 0;
			foreach (char Ch in AccountNumber)
				if (Ch < '0' || Ch > '9')
					OnlyDigits = false;
			if (OnlyDigits && AccountNumber.Length >= 3 && AccountNumber.Length <= 9)
				return true;
			if (IsAllowedSpecialAccountNumber(this, AccountNumber, false))
				return true;
			ACouldBeSpecial = CouldBeSpecialAccountNumber(this, AccountNumber, false);
			return false;
		}

		public void Dispose()
		{
			if (FSieWaitForm != null)
			{
				FSieWaitForm.Free();
				FSieWaitForm = null;
			}
		}

		public void Free()
		{
			Dispose();
		}
	}
}
