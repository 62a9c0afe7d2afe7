using System;
using System.IO;
using System.Text;
using SieModelPart2Unit;
using SieReaderMessagesUnit;
using SieReaderTypesUnit;
using Xunit;

namespace SieChartOfAccountsTypeFormUnit.Tests
{
	public class SieReaderTests
	{
		private const string Sie4 =
			"#FLAGGA 0\r\n#PROGRAM \"Testprogram\" 1.0\r\n#FORMAT PC8\r\n#GEN 20240115\r\n#SIETYP 4\r\n" +
			"#FNR \"K1\"\r\n#ORGNR 556000-0001\r\n#ADRESS \"Åsa Öberg\" \"Storgatan 1\" \"113 50 Stockholm\" \"08-123456\"\r\n" +
			"#FNAMN \"Bolaget Åäö AB\"\r\n#KPTYP BAS96\r\n#RAR 0 20230101 20231231\r\n#RAR -1 20220101 20221231\r\n" +
			"#KONTO 1910 \"Kassa\"\r\n#KONTO 3010 \"Försäljning\"\r\n#KTYP 1910 T\r\n#KTYP 3010 I\r\n" +
			"#IB 0 1910 1000.00\r\n#UB 0 1910 1500.50\r\n#UB -1 1910 1000.00\r\n#RES 0 3010 -500.50\r\n" +
			"#KONTO 2081 \"Aktiekapital\"\r\n#IB 0 2081 -1000.00\r\n#UB 0 2081 -1000.00\r\n#UB -1 2081 -1000.00\r\n" +
			"#VER A 1 20230105 \"Försäljning kontant\"\r\n{\r\n#TRANS 1910 {} 500.50\r\n#TRANS 3010 {\"1\" \"100\"} -500.50 20230105 \"Kontant\"\r\n}\r\n" +
			"#VER A 3 20230310 \"Rättelse\"\r\n{\r\n#TRANS 1910 {} 10.00\r\n#RTRANS 3010 {} -10.00\r\n#TRANS 3010 {} -10.00\r\n}\r\n";

		private static string WriteFile(string AText, int ACodePage = 437)
		{
			string FileName = Path.Combine(Path.GetTempPath(), "sie_" + Guid.NewGuid().ToString("N") + ".se");
			File.WriteAllBytes(FileName, Encoding.GetEncoding(ACodePage).GetBytes(AText));
			return FileName;
		}

		private static TSieReaderMessages Read(string AText, TSetOfSieTypes AExpected, out SieModelUnit.TSieModel AModel)
		{
			var Reader = new SieReaderUnit.TSieReader();
			Reader.SieFileName = WriteFile(AText);
			Reader.ExpectedSieTypes = AExpected;
			Reader.SieReaderOptions = TSieReaderOptions.None;
			AModel = null;
			TSieReaderMessages Messages = null;
			try
			{
				Reader.Read(ref AModel, ref Messages);
			}
			finally
			{
				File.Delete(Reader.SieFileName);
			}
			return Messages;
		}

		[Fact]
		public void ReadsCompanyAccountsBalancesAndJournalEntriesOfASie4File()
		{
			SieModelUnit.TSieModel Model;
			TSieReaderMessages Messages = Read(Sie4, TSetOfSieTypes.stStandard | TSetOfSieTypes.steE, out Model);

			Assert.True(Messages.IsAllowedToUse());
			Assert.Equal(0, Messages.MessageCount);
			Assert.Equal("Bolaget Åäö AB", Model.SieCompany.Name);
			Assert.Equal("556000-0001", Model.SieCompany.OrganizationalNumber);
			Assert.Equal("113 50", Model.SieCompany.PostCode);
			Assert.Equal("Stockholm", Model.SieCompany.City);
			TAccount Cash = Model.AccountCollection.FindAccountById("1910");
			Assert.Equal("Kassa", Cash.AccountName);
			Assert.Equal(1000.00m, Cash.FindOpeningBalance(0).Amount);
			Assert.Equal(1500.50m, Cash.FindClosingBalance(0).Amount);
			Assert.Equal(1000.00m, Cash.FindClosingBalance(-1).Amount);
			Assert.Equal(-500.50m, Model.AccountCollection.FindAccountById("3010").FindResult(0).Amount);

			TFinancialYear Year = Model.FinancialYearCollection.GetLastFinancialYear();
			Assert.Equal(new DateTime(2023, 1, 1), (DateTime)Year.BeginningDate);
			Assert.Equal(new DateTime(2022, 12, 31), (DateTime)Model.FinancialYearCollection.GetPreviousFinancialYear(Year).EndDate);
			Assert.Equal(2, Model.GetJournalEntryCount(Year.UniqueId2));
			// #RTRANS is followed by the same row as #TRANS, which alone counts.
			Assert.Equal(4, Model.GetLedgerEntryCount(Year.UniqueId2));
			TJournal Journal = Year.JournalCollection.get_Items(0);
			Assert.Equal(510.50m, Journal.GetSumDebit());
			Assert.Equal(510.50m, Journal.GetSumCredit());
			string Start = null, End = null;
			Journal.GetOrginalJournalEntryIdIntervall(ref Start, ref End);
			Assert.Equal("1", Start);
			Assert.Equal("3", End);
			Elrevia.Delphi.TDateTime Last = default(Elrevia.Delphi.TDateTime);
			Assert.True(Model.FindLastLedgerEntryDate(Year.UniqueId2, ref Last));
			Assert.Equal(new DateTime(2023, 3, 10), (DateTime)Last);
		}

		[Fact]
		public void TheChartOfAccountsTypeRecordDecidesWhenTheAccountsGiveNoGuess()
		{
			SieModelUnit.TSieModel Model;
			Read(Sie4, TSetOfSieTypes.steE, out Model);
			Assert.Equal(TChartOfAccountsType.coatBAS96, Model.ChartOfAccountsType);
			Read(Sie4.Replace("#KPTYP BAS96\r\n", ""), TSetOfSieTypes.steE, out Model);
			Assert.Equal(TChartOfAccountsType.coatOther, Model.ChartOfAccountsType);
		}

		[Fact]
		public void WhenRecordAndAccountsDisagreeTheUserChoosesTheType()
		{
			var Reader = new SieReaderUnit.TSieReader();
			Reader.SieFileName = WriteFile(Sie4.Replace("#KPTYP BAS96", "#KPTYP BAS2014"));
			Reader.SieReaderOptions = TSieReaderOptions.AskForChartOfAccountsType;
			string Shown = null;
			var Timer = new System.Windows.Forms.Timer { Interval = 200 };
			Timer.Tick += (s, e) =>
			{
				var Form = System.Linq.Enumerable.LastOrDefault(System.Linq.Enumerable.OfType<TSieChartOfAccountsTypeForm>(System.Windows.Forms.Application.OpenForms));
				if (Form == null || !Form.Visible)
					return;
				Timer.Stop();
				Shown = Form.InfoTextLabel2.Caption;
				Form.OldChartOfAccountsTypeRadioButton.Checked = true;
				Form.OKButton.PerformClick();
			};
			Timer.Start();
			SieModelUnit.TSieModel Model = null;
			TSieReaderMessages Messages = null;
			try
			{
				Reader.Read(ref Model, ref Messages);
			}
			finally
			{
				Timer.Dispose();
				File.Delete(Reader.SieFileName);
			}
			Assert.Equal(Elrevia.Vcl.Units.SysUtils.Format(SieStringsUnit.Units.SieStringsUnit.AccordingToRecordNewTypeStr, new object[] { "BAS 20XX" }), Shown);
			Assert.Equal(TChartOfAccountsType.coatBAS96, Model.ChartOfAccountsType);
			Assert.True(Messages.IsAllowedToUse());
		}

		[Fact]
		public void AFileInTheWindowsCodePageIsReadAsSuch()
		{
			var Reader = new SieReaderUnit.TSieReader();
			Reader.SieFileName = WriteFile(Sie4, 1252);
			Reader.SieReaderOptions = TSieReaderOptions.None;
			SieModelUnit.TSieModel Model = null;
			TSieReaderMessages Messages = null;
			Reader.Read(ref Model, ref Messages);
			File.Delete(Reader.SieFileName);
			Assert.Equal("Bolaget Åäö AB", Model.SieCompany.Name);
		}

		[Fact]
		public void AFileThatIsNoSieFileIsRefused()
		{
			SieModelUnit.TSieModel Model;
			TSieReaderMessages Messages = Read("Hello\r\nworld\r\n", TSetOfSieTypes.steE, out Model);
			Assert.False(Messages.IsAllowedToUse());
			Assert.Equal(TSieMessageCode.SieFileNotASieFile, Messages.MessageCodeByMessageIndex(0));
		}

		[Fact]
		public void AFileOfAnotherTypeIsRefused()
		{
			SieModelUnit.TSieModel Model;
			TSieReaderMessages Messages = Read(Sie4, TSetOfSieTypes.stStandard, out Model);
			Assert.False(Messages.IsAllowedToUse());
			Assert.True(Messages.ContainsMessageCode(TSieMessageCode.SieFileTypeNotExpected));
		}

		[Fact]
		public void ALineThatCannotBeParsedIsReportedWithItsNumber()
		{
			SieModelUnit.TSieModel Model;
			TSieReaderMessages Messages = Read(Sie4.Replace("#UB 0 1910 1500.50", "#UB 0 1910 15x0"), TSetOfSieTypes.steE, out Model);
			Assert.False(Messages.IsAllowedToUse());
			Assert.Equal(TSieMessageCode.SieFileLineNotParsed, Messages.MessageCodeByMessageIndex(0));
			Assert.StartsWith("Rad 18 ", Messages.MessageTextByMessageIndex(0));
		}
	}
}
