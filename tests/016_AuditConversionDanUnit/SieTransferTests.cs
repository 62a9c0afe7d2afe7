// SIE files into and out of the audit file's accounts: a file read by the SIE reader and moved into the accounts manager
// (what TSieFileReader.Read does after its checks), and the accounts' balances written by the SIE writer (what
// TSieExport.Export runs) and read back.
using System;
using System.IO;
using System.Text;
using AccountsManagerInterfaceUnit;
using AccountsManagerUnit;
using ClosingOfBooksImportUnit;
using Elrevia.Delphi;
using SieModelUnit;
using SieReaderMessagesUnit;
using SieReaderTypesUnit;
using SieReaderUnit;
using SieToAccountsManagerUnit;
using SieWriterUnit;
using StorageManagerUnit;
using StorageTypes;
using StorageXmlIndexUnit;
using Xunit;

namespace AuditConversionDanUnit.Tests
{
	public class SieTransferTests : IDisposable
	{
		/// <summary>A closing-of-books program's archive entry holding its SIE export.</summary>
		internal class TSieExportEntry : IStorageWriter, IStorageWriteEntry
		{
			public byte[] Sie;
			public void Write(IWriteManager WriteManager, IXMLEntryType ParentEntry = null) { WriteManager.AddEntry(this, ParentEntry); }
			public string GetDescription() { return ""; }
			public string GetEntryType() { return "BkSieExport"; }
			public bool OkToWrite() { return true; }
			public void WriteChildren(IWriteManager aWriteManager, IXMLEntryType aParentEntry, TWriteSettings aSettings) { }
			public Elrevia.Vcl.TStream WriteFirst(TWriteSettings aSettings) { var S = new Elrevia.Vcl.TMemoryStream(); S.Write(Sie, 0, Sie.Length); return S; }
			public Elrevia.Vcl.TStream WriteNext(TWriteSettings aSettings) { return null; }
			public void WriteToIndex(Elrevia.Vcl.IXMLNode aNode, TWriteSettings aSettings) { }
		}

		readonly string FDir = Path.Combine(Path.GetTempPath(), "sie_" + Guid.NewGuid().ToString("N"));

		public SieTransferTests() { Directory.CreateDirectory(FDir); }
		public void Dispose() { try { Directory.Delete(FDir, true); } catch (IOException) { } }

		TAccountsManager NewAccountsManager()
		{
			TAccountsManager AM = new TAccountsManager();
			AM.Init(Path.Combine(FDir, Guid.NewGuid().ToString("N") + ".db"), true, 1030, "");
			return AM;
		}

		static TSieModel Read(string FileName)
		{
			TSieReader Reader = new TSieReader { SieFileName = FileName, ExpectedSieTypes = TSetOfSieTypes.stStandard | TSetOfSieTypes.steE, SieReaderOptions = TSieReaderOptions.None };
			TSieModel Model = null;
			TSieReaderMessages Messages = null;
			Reader.Read(ref Model, ref Messages);
			Assert.True(Messages.IsAllowedToUse(), Messages.MessageCount > 0 ? Messages.MessageTextByMessageIndex(0) : "");
			return Model;
		}

		static int YearId(IAccountsManager AM, DateTime Start)
		{
			IFinancialYearList Years = AM.GetFinancialYearList(AM.NewFinancialYearQuery());
			for (int i = 0; i < Years.GetCount(); i++)
				if (((DateTime)Years.GetFinancialYear(i).GetStartDate()).Date == Start)
					return Years.GetFinancialYear(i).GetUniqueId();
			return -1;
		}

		static decimal Opening(IAccountsManager AM, string Id, int Year) { return (decimal)AM.GetAccount(Id).GetFinancialYearBalance(Year).GetOpening(); }
		static decimal Closing(IAccountsManager AM, string Id, int Year) { return (decimal)AM.GetAccount(Id).GetFinancialYearBalance(Year).GetClosing(); }

		[Fact]
		public void SieFileIsImportedIntoTheAccountsAndBalances()
		{
			string FileName = Path.Combine(FDir, "in.se");
			File.WriteAllBytes(FileName, Encoding.GetEncoding(437).GetBytes(string.Join("\r\n",
				"#FLAGGA 0", "#PROGRAM \"Test\" 1.0", "#FORMAT PC8", "#GEN 20250110", "#SIETYP 4",
				"#FNAMN \"Bager Bo AB\"", "#ORGNR 556000-1234",
				"#RAR 0 20240101 20241231", "#RAR -1 20230101 20231231",
				"#KONTO 1910 \"Kassa\"", "#KONTO 2081 \"Aktiekapital\"", "#KONTO 3010 \"Försäljning\"",
				"#IB 0 1910 1000.00", "#UB 0 1910 1750.50", "#IB -1 1910 400.00", "#UB -1 1910 1000.00",
				"#IB 0 2081 -1000.00", "#UB 0 2081 -1000.00",
				"#RES 0 3010 -750.50", "#RES -1 3010 -600.00",
				"#VER A 1 20240315 \"Kontantförsäljning\"", "{", "#TRANS 1910 {} 750.50", "#TRANS 3010 {} -750.50", "}", "")));
			TAccountsManager AM = NewAccountsManager();

			TSieToAccountsManager.Transfer(Read(FileName), AM, TCountry.coSweden, false, true, false);

			int Year0 = YearId(AM, new DateTime(2024, 1, 1)), Year1 = YearId(AM, new DateTime(2023, 1, 1));
			Assert.NotEqual(-1, Year0);
			Assert.NotEqual(-1, Year1);
			Assert.Equal("Försäljning", AM.GetAccount("3010").GetAccountName());
			Assert.Equal(1000.00m, Opening(AM, "1910", Year0));
			Assert.Equal(1750.50m, Closing(AM, "1910", Year0));
			Assert.Equal(1000.00m, Closing(AM, "1910", Year1));
			Assert.Equal(-750.50m, Closing(AM, "3010", Year0));
			Assert.Equal(-600.00m, Closing(AM, "3010", Year1));
			IJournalEntryQuery Q = AM.NewJournalEntryQuery();
			Q.SetFinancialYearUniqueId(Year0);
			IJournalEntryList Entries = AM.GetJournalEntryList(Q);
			Assert.Equal(1, Entries.GetCount());
			Assert.Equal("1", Entries.GetJournalEntry(0).GetJournalEntryId());
			ILedgerEntryQuery LQ = AM.NewLedgerEntryQuery();
			LQ.SetJournalEntryUniqueId(Entries.GetJournalEntry(0).GetUniqueId());
			ILedgerEntryList Ledger = AM.GetLedgerEntryList(LQ);
			Assert.Equal(2, Ledger.GetCount());
			Assert.Equal(AM.GetAccount("1910").GetUniqueId(), Ledger.GetLedgerEntry(0).GetAccountUniqueId());
			Assert.Equal(750.50m, (decimal)Ledger.GetLedgerEntry(0).GetAmount());

			// An audit file that holds accounts already: its year's closing balances are zeroed first (as
			// TSieFileReader.Read does), then only the file's newest year is taken; stored names stay when the file
			// is older than the audit file's first year.
			TAccountsManager AM2 = NewAccountsManager();
			AM2.ClearAndNewFinancialYear(null, (TDateTime)new DateTime(2024, 1, 1), (TDateTime)new DateTime(2024, 12, 31));
			foreach (string Id in new[] { "1910", "1510" })
			{
				IAccount Account = AM2.NewAccount();
				Account.AccountId = Id;
				Account.SetAccountName("Kasse");
				AM2.AddOrModifyAccount(Account);
				IBalance B = Account.GetFinancialYearBalance(AM2.LastFinancialYearUniqueId());
				B.SetClosing(99m);
				AM2.AddOrModifyBalance(B);
			}
			AMUtilitiesUnit.TAMUtilities.SetFinancialYearClosingBalancesToZero(AM2, (TDateTime)new DateTime(2024, 1, 1), (TDateTime)new DateTime(2024, 12, 31));
			TSieToAccountsManager.Transfer(Read(FileName), AM2, TCountry.coSweden, true, false, false);
			Assert.Equal("Kasse", AM2.GetAccount("1910").GetAccountName());
			Assert.Equal(1750.50m, Closing(AM2, "1910", YearId(AM2, new DateTime(2024, 1, 1))));
			Assert.Equal(0m, Closing(AM2, "1510", YearId(AM2, new DateTime(2024, 1, 1))));
			Assert.Equal(-1, YearId(AM2, new DateTime(2023, 1, 1)));
		}

		[Fact]
		public void BalancesExportedAsSieAreReadBackEqual()
		{
			TAccountsManager AM = NewAccountsManager();
			AM.ClearAndNewFinancialYear(null, (TDateTime)new DateTime(2024, 1, 1), (TDateTime)new DateTime(2024, 12, 31));
			int Year = AM.LastFinancialYearUniqueId();
			foreach (var A in new[] { Tuple.Create("1930", "Företagskonto", 5000.25m, 7200.75m), Tuple.Create("3041", "Försäljning \"tjänster\"", 0m, -2200.5m) })
			{
				IAccount Account = AM.NewAccount();
				Account.AccountId = A.Item1;
				Account.SetAccountName(A.Item2);
				AM.AddOrModifyAccount(Account);
				IBalance B = Account.GetFinancialYearBalance(Year);
				B.SetOpening((Currency)A.Item3);
				B.SetClosing((Currency)A.Item4);
				AM.AddOrModifyBalance(B);
			}
			TSieWriter Writer = new TSieWriter
			{
				AccountsManager = AM, ProgramName = "WeltaTix", ProgramVersion = "2024.1", CreatedDate = new DateTime(2025, 2, 1),
				CompanyName = "Bager Bo AB", CompanyOrganizationalNumber = "556000-1234", CompanyPostalAddress = "113 50 Stockholm",
				BeginDate = new DateTime(2024, 1, 1), EndDate = new DateTime(2024, 12, 31), Path = FDir + Path.DirectorySeparatorChar, FileName = "out.se",
			};
			Writer.WriteFile();

			TSieModel Model = Read(Path.Combine(FDir, "out.se"));
			Assert.Equal("1", Model.SieFileInfo.SieType);
			Assert.Equal("Bager Bo AB", Model.SieCompany.Name);
			Assert.Equal("Stockholm", Model.SieCompany.City);
			Assert.Equal(new DateTime(2024, 12, 31), ((DateTime)Model.FinancialYearCollection.FindFinancialYearByYearIndex(0).EndDate).Date);
			Assert.Equal("Företagskonto", Model.AccountCollection.FindAccountById("1930").AccountName);
			Assert.Equal(5000.25m, Model.AccountCollection.FindAccountById("1930").FindOpeningBalance(0).Amount);
			Assert.Equal(7200.75m, Model.AccountCollection.FindAccountById("1930").FindClosingBalance(0).Amount);
			Assert.Equal("Försäljning \"tjänster\"", Model.AccountCollection.FindAccountById("3041").AccountName);
			Assert.Equal(-2200.5m, Model.AccountCollection.FindAccountById("3041").FindResult(0).Amount);

			// Read back into another audit file's accounts: the same balances.
			TAccountsManager AM2 = NewAccountsManager();
			TSieToAccountsManager.Transfer(Model, AM2, TCountry.coSweden, false, true, false);
			int Year2 = YearId(AM2, new DateTime(2024, 1, 1));
			Assert.Equal(7200.75m, Closing(AM2, "1930", Year2));
			Assert.Equal(-2200.5m, Closing(AM2, "3041", Year2));
		}

		[Fact]
		public void SieFileInAClosingOfBooksArchiveIsExtractedAndImported()
		{
			string Archive = Path.Combine(FDir, "year.bks");
			byte[] Sie = Encoding.GetEncoding(437).GetBytes("#FLAGGA 0\r\n#SIETYP 1\r\n#FNAMN \"Bager Bo AB\"\r\n#RAR 0 20240101 20241231\r\n#KONTO 1930 \"Bank\"\r\n#IB 0 1930 10.00\r\n#UB 0 1930 25.50\r\n");
			TStorageManager.WriteArchive(Archive, new TStorageMetaData(), new IStorageWriter[] { new TSieExportEntry { Sie = Sie } }, new TWriteSettings());

			// As TSieFileReader.ExtractSieFromClosingOfBooks reads it.
			IReadManager Reader = TStorageManager.GetReadManager(Archive);
			Assert.Equal(TArchiveStatus.asOk, Reader.GetArchiveStatus());
			var EntryList = new Elrevia.Vcl.TObjectList();
			IXMLFileType FileType;
			Reader.CreateEntriesWithClass("BkSieExport", typeof(TStorageReadClosingOfBooks), EntryList, out FileType);
			Assert.Equal(1, EntryList.Count);
			TStorageReadClosingOfBooks Entry = (TStorageReadClosingOfBooks)EntryList.get_Items(0);
			Reader.ReadEntry(Entry, null);
			Reader.Close();
			Assert.Equal(Sie, File.ReadAllBytes(Entry.TempFileName));

			TAccountsManager AM = NewAccountsManager();
			TSieToAccountsManager.Transfer(Read(Entry.TempFileName), AM, TCountry.coSweden, false, true, false);
			File.Delete(Entry.TempFileName);
			Assert.Equal(25.50m, Closing(AM, "1930", YearId(AM, new DateTime(2024, 1, 1))));
		}
	}
}
