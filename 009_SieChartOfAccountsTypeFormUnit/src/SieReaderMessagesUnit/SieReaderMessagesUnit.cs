// Messages of the SIE reader (SieReaderMessagesUnit): what went wrong or was noticed while a file was read.
using System.Collections.Generic;

namespace SieReaderMessagesUnit
{
	public enum TSieMessageCode
	{
		SieFileNotFound,
		SieFileNotASieFile,
		SieFileTypeNotExpected,
		SieFileChecksumWrong,
		SieFileLineNotParsed,
		SieFileAccountNumberNotValid,
		SieFileJournalEntryOutsideFinancialYears,
		SieFileContainsAsciiCodeZero,
		ReadingCancelledByUser,
		InternalClosingOfBooksFile_Wrong,
		InternalClosingOfBooksFileSchema_Wrong,
		TRSieExportXmlHowItWasCreatedCompInfoHowCreatedSchemaVersionWrong,
		TRSieExportXmlHowItWasCreatedCompInfoHowValidatedSchemaVersionWrong,
		TRSieExportXmlHowItWasCreatedTransactionInfoHowCreatedSchemaVersionWrong,
		TRSieExportXmlHowItWasCreatedTransactionInfoHowValidatedSchemaVersionWrong,
		DifferentVersionInAccountLimitationsManager2,
		DifferentVersionInExtendedInfo,
		DifferentVersionInAccountsManager,
		DifferentVersionInStructuredInfo,
		DifferentVersionInKeyRatios,
		DifferentVersionInWorkpages,
		// The codes the audit program's import tells apart and shows (SieImportUnit.ShowPossiblyErrorMessages); this
		// reader raises the content warnings smcSumDebitUnbalanceWithSumCreditInSieFile .. smcNoJournalEntriesInSieFile (not fatal), and does
		// not show them in its own dialogs.
		smcCyContMustNotBeZero,
		smcCyContOnUnsupportedSieType,
		smcPerContOnUnsupportedSieType,
		smcPerContMustNotBeZero,
		smcIllegalSieTypeForOrgRegNo,
		smcUnsupportedOptionInSIE,
		smcMissingFlagsInSieOptionsText,
		smcIllegalFormatInSruFileText,
		smcMixOfFixedAndRelativeKonto,
		smcOtherErrorInSieFile,
		smcSumDebitUnbalanceWithSumCreditInSieFile,
		smcUnbalanceInSieFile,
		smcMoreThan18MonthsBetweenFirstAndLastJournalEntry,
		smcNoAccountsInSieFile,
		smcNoJournalEntriesInSieFile
	}

	public class TSieReaderMessages
	{
		private class TSieMessage
		{
			public TSieMessageCode Code;
			public string Text;
			public bool Fatal;
		}

		private readonly List<TSieMessage> FMessages = new List<TSieMessage>();

		public void Add(TSieMessageCode ACode, string AText, bool AFatal)
		{
			FMessages.Add(new TSieMessage { Code = ACode, Text = AText, Fatal = AFatal });
		}

		public int MessageCount { get { return FMessages.Count; } }
		public TSieMessageCode MessageCodeByMessageIndex(int AIndex) { return FMessages[AIndex].Code; }
		public string MessageTextByMessageIndex(int AIndex) { return FMessages[AIndex].Text; }

		public bool ContainsMessageCode(TSieMessageCode ACode)
		{
			return FMessages.Exists(M => M.Code == ACode);
		}

		public bool ReadingCancelledByUser()
		{
			return ContainsMessageCode(TSieMessageCode.ReadingCancelledByUser);
		}

		/// <summary>The model may be used when no message stopped the reading.</summary>
		public bool IsAllowedToUse()
		{
			return !FMessages.Exists(M => M.Fatal);
		}

		public void Free()
		{
		}
	}
}
