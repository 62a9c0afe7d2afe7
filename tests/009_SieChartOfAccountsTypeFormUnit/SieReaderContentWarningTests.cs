// What the reader notices in a file's contents and the audit program's import shows as warnings
// (SieImportUnit.ShowPossiblyErrorMessages): the file may still be used.
using System;
using System.IO;
using System.Text;
using SieReaderMessagesUnit;
using SieReaderTypesUnit;
using Xunit;

namespace SieChartOfAccountsTypeFormUnit.Tests
{
	public class SieReaderContentWarningTests
	{
		private static TSieReaderMessages Read(string AText)
		{
			var Reader = new SieReaderUnit.TSieReader();
			Reader.SieFileName = Path.Combine(Path.GetTempPath(), "sie_" + Guid.NewGuid().ToString("N") + ".se");
			File.WriteAllBytes(Reader.SieFileName, Encoding.GetEncoding(437).GetBytes(AText));
			Reader.ExpectedSieTypes = TSetOfSieTypes.stStandard | TSetOfSieTypes.steE | TSetOfSieTypes.stxE;
			Reader.SieReaderOptions = TSieReaderOptions.None;
			SieModelUnit.TSieModel Model = null;
			TSieReaderMessages Messages = null;
			try
			{
				Reader.Read(ref Model, ref Messages);
			}
			finally
			{
				File.Delete(Reader.SieFileName);
			}
			return Messages;
		}

		[Fact]
		public void UnbalancedBalancesAndSeriesAndEntriesFarApartAreWarnedOf()
		{
			TSieReaderMessages Messages = Read("#FLAGGA 0\r\n#SIETYP 4\r\n#RAR 0 20230101 20231231\r\n#RAR -1 20220101 20221231\r\n" +
				"#KONTO 1910 \"Kassa\"\r\n#KONTO 3010 \"Försäljning\"\r\n#IB 0 1910 100.00\r\n#UB 0 1910 600.00\r\n#RES 0 3010 -500.00\r\n" +
				"#VER A 1 20220105 \"\"\r\n{\r\n#TRANS 1910 {} 500.00\r\n#TRANS 3010 {} -500.00\r\n}\r\n" +
				"#VER B 1 20230910 \"\"\r\n{\r\n#TRANS 1910 {} 10.00\r\n}\r\n");

			Assert.True(Messages.IsAllowedToUse());
			Assert.Equal(3, Messages.MessageCount);
			Assert.Equal(TSieMessageCode.smcUnbalanceInSieFile, Messages.MessageCodeByMessageIndex(0));
			Assert.Equal("Saldona för räkenskapsåret 2023-01-01 - 2023-12-31 i SIE-filen balanserar inte: ingående saldon 100.00, utgående saldon och resultat 100.00.", Messages.MessageTextByMessageIndex(0));
			Assert.Equal(TSieMessageCode.smcSumDebitUnbalanceWithSumCreditInSieFile, Messages.MessageCodeByMessageIndex(1));
			Assert.StartsWith("Verifikationsserie B ", Messages.MessageTextByMessageIndex(1));
			Assert.Equal(TSieMessageCode.smcMoreThan18MonthsBetweenFirstAndLastJournalEntry, Messages.MessageCodeByMessageIndex(2));

			Messages = Read("#FLAGGA 0\r\n#SIETYP 4\r\n#RAR 0 20230101 20231231\r\n");
			Assert.True(Messages.IsAllowedToUse());
			Assert.True(Messages.ContainsMessageCode(TSieMessageCode.smcNoAccountsInSieFile));
			Assert.True(Messages.ContainsMessageCode(TSieMessageCode.smcNoJournalEntriesInSieFile));
		}
	}
}
