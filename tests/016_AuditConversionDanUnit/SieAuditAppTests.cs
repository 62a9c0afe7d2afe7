// SIE import and export of an audit file made by the audit application (TAuditApp.ForceActiveStorageUnit, as
// NewAppDocument makes it): a SIE file imported into its accounts by TSieFileReader.Import (what TAuditApp.ReadAll and
// TSieUtils.DoUpdateFromSIE call), and its accounts exported by TSieExport (what TSieExport.Export runs once its save
// dialog has given the file name).
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AccountsManagerInterfaceUnit;
using AuditAppUnit;
using AuditStorageUnit;
using CompDataUnit;
using CYVEVIAMessagesUnit;
using SieChartOfAccountsTypeFormUnit;
using SieModelUnit;
using SieReaderMessagesUnit;
using SieReaderTypesUnit;
using SieReaderUnit;
using Xunit;

namespace AuditConversionDanUnit.Tests
{
	/// <summary>The audit application is one per program (AuditApp, the storage manager's options, the model registry): its
	/// tests run alone.</summary>
	[CollectionDefinition("audit application", DisableParallelization = true)]
	public class AuditApplicationCollection { }

	[Collection("audit application")]
	public class SieAuditAppTests : IDisposable
	{
		/// <summary>The host's part of the audit application (013's TWeltaTixAuditApp): nothing compiled, no dialogs.</summary>
		class TTestAuditApp : TAuditApp
		{
			protected internal override bool CheckCompilationNeeded(WordProcessorModelUnit.TWordProcessorModel WordProcessorModel) { return false; }
			public override bool GetTemplateClearOptions(TAuditStorageUnit StorageUnit) { return true; }
			public override void EnqueueMessage(TErrMsgKind Kind, int ErrCode, string Msg) { throw new Exception(Msg); }
			public override void UserControlHandlerFactory(TAuditStorageUnit StorageUnit) { }
			public override bool QualifiedOpininionDialog() { return false; }
		}

		/// <summary>The host's log (TLog.Init): the messages are dropped.</summary>
		class TNoLog : LogNetUnit.ILog
		{
			public void LogMsg(string Id, LogNetUnit.TLogLevel Level, LogNetUnit.TLogType LogType, string Text) { }
			public void LogMsgIf(string Id, LogNetUnit.TLogLevel Level, bool Log, LogNetUnit.TLogType LogType, string Text) { }
			public void LogMsgIf(string Id, LogNetUnit.TLogLevel Level, bool Log, LogNetUnit.TLogType LogType, string TrueText, string FalseText) { }
			public string PushMsg(string Text) { return ""; }
			public void PopMsg(string IdReturnedFromPush) { }
		}

		static readonly Encoding PC8 = Encoding.GetEncoding(437);
		readonly string FDir = Path.Combine(Path.GetTempPath(), "sieapp_" + Guid.NewGuid().ToString("N"));

		public SieAuditAppTests() { Directory.CreateDirectory(FDir); }
		public void Dispose() { try { Directory.Delete(FDir, true); } catch (IOException) { } }

		static TAuditApp FApp;

		/// <summary>A new audit file of the Danish audit application (one per program, started as TWeltaTixAuditApp.Start
		/// does), inserted as ForceActiveStorageUnit inserts it.</summary>
		internal static TAuditStorageUnit NewAuditFile()
		{
			if (FApp == null)
				FApp = AuditAppUnit.Units.AuditAppUnit.AuditApp; // made by another test of the collection
			if (FApp == null)
			{
				CyveviaSystemTypes.TMEPGlobal.GetInstance().LocaleId = 1030;
				LogNetUnit.TLog.Init(new TNoLog());
				FApp = new TTestAuditApp();
				AuditAppUnit.Units.AuditAppUnit.AuditApp = FApp;
				CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo = FApp.CreateCustomerInfo();
			}
			// an audit file's framework storage unit is found by its id (from 0): units other tests left in the storage
			// manager without an audit file (id 0) go first
			CYVEVIAStorageUnitManagerUnit.TMEPStorageUnitManager Manager = CYVEVIAStorageUnitManagerUnit.TMEPStorageUnitManager.GetInstance();
			while (FApp.AuditStorageUnitList.Count == 0 && Manager.FindStorageUnit(0) != null)
				Manager.DeleteStorageUnit(0);
			return FApp.InsertAuditStorageUnit();
		}

		static string Sie(params string[] Lines) { return string.Join("\r\n", new[] { "#FLAGGA 0", "#PROGRAM \"Test\" 1.0", "#FORMAT PC8", "#GEN 20250110" }.Concat(Lines)) + "\r\n"; }

		static decimal Closing(IAccountsManager AM, string Id, DateTime Start)
		{
			IFinancialYearList Years = AM.GetFinancialYearList(AM.NewFinancialYearQuery());
			for (int I = 0; I < Years.GetCount(); I++)
				if (((DateTime)Years.GetFinancialYear(I).GetStartDate()).Date == Start)
					return (decimal)AM.GetAccount(Id).GetFinancialYearBalance(Years.GetFinancialYear(I).GetUniqueId()).GetClosing();
			throw new Exception("no year " + Start);
		}

		[Fact]
		public void SieFileIsImportedIntoTheAuditFile()
		{
			string FileName = Path.Combine(FDir, "in.se");
			File.WriteAllBytes(FileName, PC8.GetBytes(Sie("#SIETYP 1", "#FNAMN \"Bager Bö AB\"", "#ORGNR 556000-1234",
				"#RAR 0 20240101 20241231", "#RAR -1 20230101 20231231",
				"#KONTO 1910 \"Kassa\"", "#KONTO 2081 \"Aktiekapital\"", "#KONTO 2099 \"Årets resultat\"",
				"#IB 0 1910 1000.00", "#IB 0 2081 -1000.00", "#UB 0 1910 1500.00", "#UB 0 2081 -1000.00", "#UB 0 2099 -500.00",
				"#UB -1 1910 1000.00", "#UB -1 2081 -1000.00")));
			TAuditStorageUnit AuditFile = NewAuditFile();

			// The reader asks for the chart-of-accounts type (the file names none, the accounts give no guess): the user
			// chooses the new one in the reader's dialog.
			string Asked = null;
			Timer T = new Timer { Interval = 200 };
			T.Tick += (s, e) =>
			{
				TSieChartOfAccountsTypeForm F = Application.OpenForms.OfType<TSieChartOfAccountsTypeForm>().FirstOrDefault(Fm => Fm.Visible);
				if (F == null) return;
				T.Stop();
				Asked = F.InfoTextLabel2.Caption;
				F.NewChartOfAccountsTypeRadioButton.Checked = true;
				F.OKButton.PerformClick();
			};
			T.Start();
			bool Imported;
			try { Imported = SieImportUnit.TSieFileReader.Import(AuditFile, SieImportUnit.TSieImportType.sitDefault, FileName, false); }
			finally { T.Dispose(); }

			Assert.True(Imported);
			Assert.NotNull(Asked);
			Assert.Equal("Bager Bö AB", TCompData.GetFirmName(AuditFile));
			Assert.Equal("556000-1234", TCompData.GetCompanyIdNo(AuditFile));
			Assert.Equal(2, TCompData.GetFinancialYearCount(AuditFile));
			Assert.Equal(new DateTime(2024, 12, 31), ((DateTime)TCompData.GetEndFinancialYearTDateTime(AuditFile, 1)).Date);
			Assert.Equal(new DateTime(2023, 1, 1), ((DateTime)TCompData.GetStartFinancialYearTDateTime(AuditFile, 2)).Date);
			Assert.Equal(1500m, Closing(AuditFile.AccountsManager, "1910", new DateTime(2024, 1, 1)));
			Assert.Equal(1000m, Closing(AuditFile.AccountsManager, "1910", new DateTime(2023, 1, 1)));
			Assert.Equal(FileName, TCompData.GetFileImport_FileName(AuditFile));
		}

		[Fact]
		public void AuditFileAccountsAreExportedAsSie()
		{
			TAuditStorageUnit AuditFile = NewAuditFile();
			TCompData.SetFirmName(AuditFile, "Bager Bö AB");
			TCompData.SetCompanyIdNo(AuditFile, "556000-1234");
			TCompData.SetFinancialYear(AuditFile, "2024-01-01", "2024-12-31", 1);
			string In = Path.Combine(FDir, "accounts.se");
			File.WriteAllBytes(In, PC8.GetBytes(Sie("#SIETYP 1", "#RAR 0 20240101 20241231", "#KONTO 1910 \"Kassa\"", "#KONTO 3010 \"Försäljning\"",
				"#IB 0 1910 100.00", "#UB 0 1910 350.50", "#RES 0 3010 -250.50")));
			SieToAccountsManagerUnit.TSieToAccountsManager.Transfer(Read(In), AuditFile.AccountsManager, SieToAccountsManagerUnit.TCountry.coSweden, false, true, false);

			string Out = Path.Combine(FDir, "out.se");
			SieExportUnit.TSieExport Export = new SieExportUnit.TSieExport(AuditFile);
			Export.Init(Out);
			Export.Run();
			Export.Free();

			TSieModel Model = Read(Out);
			Assert.StartsWith("#FLAGGA 0\r\n", PC8.GetString(File.ReadAllBytes(Out)));
			Assert.Equal("1", Model.SieFileInfo.SieType);
			Assert.Equal("Bager Bö AB", Model.SieCompany.Name);
			Assert.Equal("556000-1234", Model.SieCompany.OrganizationalNumber);
			Assert.Equal(new DateTime(2024, 1, 1), ((DateTime)Model.FinancialYearCollection.FindFinancialYearByYearIndex(0).BeginningDate).Date);
			Assert.Equal("Kassa", Model.AccountCollection.FindAccountById("1910").AccountName);
			Assert.Equal(100m, Model.AccountCollection.FindAccountById("1910").FindOpeningBalance(0).Amount);
			Assert.Equal(350.50m, Model.AccountCollection.FindAccountById("1910").FindClosingBalance(0).Amount);
			Assert.Equal(-250.50m, Model.AccountCollection.FindAccountById("3010").FindResult(0).Amount);
		}

		/// <summary>Runs Import while a timer answers the dialogs it shows through their controls: the file dialog
		/// titled FileDialogTitle gets FileToChoose typed and opened (Seen is shown its controls first), the closing
		/// accounts import dialog is given its closing-of-books source, the chart-of-accounts type dialog the new type.</summary>
		static TResult ImportAnswering<TResult>(Func<TResult> Import, string FileDialogTitle = null, string FileToChoose = null, Action<Control[]> Seen = null)
		{
			Timer T = new Timer { Interval = 200 };
			T.Tick += (s, e) =>
			{
				Form D = FileDialogTitle == null ? null : Application.OpenForms.OfType<Form>().FirstOrDefault(Fm => Fm.Visible && Fm.Text == FileDialogTitle);
				if (D != null)
				{
					Control[] Cs = All(D).ToArray();
					Seen?.Invoke(Cs);
					Cs.OfType<ComboBox>().First(C => C.DropDownStyle == ComboBoxStyle.DropDown).Text = FileToChoose;
					Cs.OfType<Button>().First(C => C.Text.Replace("&", "") == "Open").PerformClick();
					return;
				}
				ClosingAccImpDlgUnit.TClosingAccImportDlg Source = Application.OpenForms.OfType<ClosingAccImpDlgUnit.TClosingAccImportDlg>().FirstOrDefault(Fm => Fm.Visible);
				if (Source != null)
				{
					Source.imp00A_RadioButton.Checked = true;
					Source.OkButton.PerformClick();
					return;
				}
				TSieChartOfAccountsTypeForm F = Application.OpenForms.OfType<TSieChartOfAccountsTypeForm>().FirstOrDefault(Fm => Fm.Visible);
				if (F == null) return;
				F.NewChartOfAccountsTypeRadioButton.Checked = true;
				F.OKButton.PerformClick();
			};
			T.Start();
			try { return Import(); }
			finally { T.Dispose(); }
		}

		static System.Collections.Generic.IEnumerable<Control> All(Control Parent)
		{
			foreach (Control C in Parent.Controls)
			{
				yield return C;
				foreach (Control Child in All(C)) yield return Child;
			}
		}

		[Fact]
		public void ClosingOfBooksArchiveIsImportedIntoTheAuditFile()
		{
			// The closing-of-books program's archive (.bks) holding its SIE export.
			byte[] SieBytes = PC8.GetBytes(Sie("#SIETYP 1", "#FNAMN \"Bager Bö AB\"", "#ORGNR 556000-1234", "#RAR 0 20240101 20241231",
				"#KONTO 1930 \"Bank\"", "#KONTO 2099 \"Årets resultat\"",
				"#IB 0 1930 10.00", "#IB 0 2099 -10.00", "#UB 0 1930 25.50", "#UB 0 2099 -25.50"));
			string Archive = Path.Combine(FDir, "year.bks"), Copy = Path.Combine(FDir, "copy.se");
			StorageManagerUnit.TStorageManager.WriteArchive(Archive, new StorageTypes.TStorageMetaData(),
				new StorageTypes.IStorageWriter[] { new SieTransferTests.TSieExportEntry { Sie = SieBytes } }, new StorageTypes.TWriteSettings());
			File.WriteAllBytes(Copy, SieBytes);
			TAuditStorageUnit AuditFile = NewAuditFile();

			// The user chooses the closing-of-books file as the source, then the archive in the file dialog that opens; the
			// chosen file is imported (as the dialog's lost caller did).
			string OldPath = RePaths.Units.RePaths.GetBokslutImportPath(false), Types = null, Chosen = null;
			try
			{
				Assert.True(ImportAnswering(() => ClosingAccImpDlgUnit.TClosingAccImportDlg.ShowDlg(null, out Chosen, false, false),
					"Import fra Årsafslutning", Archive, Cs => Types = Cs.OfType<ComboBox>().First(C => C.GetType() == typeof(ComboBox) && C.DropDownStyle == ComboBoxStyle.DropDownList).Text));
			}
			finally { RePaths.Units.RePaths.SetBokslutImportPath(OldPath); }
			Assert.Equal(Archive, Chosen);
			Assert.StartsWith("Årsafslutning (*.bks", Types);
			Assert.True(ImportAnswering(() => SieImportUnit.TSieFileReader.Import(AuditFile, SieImportUnit.TSieImportType.sitBokslut, Chosen, false)));

			Assert.Equal("Bager Bö AB", TCompData.GetFirmName(AuditFile));
			Assert.Equal(1, TCompData.GetFinancialYearCount(AuditFile));
			Assert.Equal(25.50m, Closing(AuditFile.AccountsManager, "1930", new DateTime(2024, 1, 1)));
			// The archive is what the audit file names as its source; the checksum is the extracted SIE file's (what
			// ReadAll and TSieUtils compare after extracting again).
			Assert.Equal(Archive, TCompData.GetFileImport_FileName(AuditFile));
			Assert.Equal(Cyvevia.Security.Crc32.Crc(Copy), TCompData.GetFileImport_CheckSum(AuditFile));
			Assert.NotEqual(Cyvevia.Security.Crc32.Crc(Archive), TCompData.GetFileImport_CheckSum(AuditFile));
		}

		[Fact]
		public void ClosingOfBooksArchiveChosenInItsDialogIsImportedIntoTheAuditFile()
		{
			byte[] SieBytes = PC8.GetBytes(Sie("#SIETYP 1", "#FNAMN \"Bager Bö AB\"", "#RAR 0 20240101 20241231",
				"#KONTO 1930 \"Bank\"", "#KONTO 2099 \"Årets resultat\"", "#UB 0 1930 42.00", "#UB 0 2099 -42.00"));
			string Archive = Path.Combine(FDir, "chosen.bks");
			StorageManagerUnit.TStorageManager.WriteArchive(Archive, new StorageTypes.TStorageMetaData(),
				new StorageTypes.IStorageWriter[] { new SieTransferTests.TSieExportEntry { Sie = SieBytes } }, new StorageTypes.TWriteSettings());
			TAuditStorageUnit AuditFile = NewAuditFile();
			string OldPath = RePaths.Units.RePaths.GetBokslutImportPath(false), Shown = null;
			// A message box (an archive that cannot be read) is closed, so that the import returns.
			Timer Boxes = new Timer { Interval = 300 };
			Boxes.Tick += (s, e) =>
			{
				Form Box = Application.OpenForms.OfType<Form>().FirstOrDefault(Fm => Fm.Visible && Fm.GetType().Name == "MessageBoxForm");
				if (Box != null) { Shown = Box.Text; Box.Close(); }
			};
			Boxes.Start();
			try
			{
				// No file given: the user chooses the archive in the closing-of-books file dialog.
				Assert.True(ImportAnswering(() => SieImportUnit.TSieFileReader.Import(AuditFile, SieImportUnit.TSieImportType.sitBokslut, "", false),
					"Import fra Årsafslutning", Archive));
			}
			finally { Boxes.Dispose(); RePaths.Units.RePaths.SetBokslutImportPath(OldPath); }
			Assert.Null(Shown);
			Assert.Equal(42m, Closing(AuditFile.AccountsManager, "1930", new DateTime(2024, 1, 1)));
			Assert.Equal(Archive, TCompData.GetFileImport_FileName(AuditFile));
		}

		[Fact]
		public void CompactFileChosenInItsDialogIsImportedIntoTheAuditFile()
		{
			string Start = Path.Combine(FDir, "start"), Export = Path.Combine(FDir, "compact");
			Directory.CreateDirectory(Start);
			Directory.CreateDirectory(Export);
			string FileName = Path.Combine(Export, "firma.00a");
			File.WriteAllBytes(FileName, PC8.GetBytes(Sie("#SIETYP 1", "#FNAMN \"Bager Bö AB\"", "#RAR 0 20240101 20241231",
				"#KONTO 1910 \"Kassa\"", "#KONTO 2099 \"Årets resultat\"", "#UB 0 1910 77.00", "#UB 0 2099 -77.00")));
			string OldPath = RePaths.Units.RePaths.GetCompactImportPath(false);
			RePaths.Units.RePaths.SetCompactImportPath(Start + Path.DirectorySeparatorChar);
			TAuditStorageUnit AuditFile = NewAuditFile();
			string Types = null, Folder = null;
			try
			{
				// No file given: the user chooses one in Compact's file dialog, which opens in Compact's import folder.
				Assert.True(ImportAnswering(() => SieImportUnit.TSieFileReader.Import(AuditFile, SieImportUnit.TSieImportType.sitCompact, "", false),
					"Import fra Compact", FileName, Cs =>
					{
						Types = Cs.OfType<ComboBox>().First(C => C.GetType() == typeof(ComboBox) && C.DropDownStyle == ComboBoxStyle.DropDownList).Text;
						Folder = Cs.First(C => C.GetType().Name == "DirComboBox").Text;
					}));

				Assert.StartsWith("Compact (*.00a", Types);
				Assert.Equal("start", Folder);
				Assert.Equal(77m, Closing(AuditFile.AccountsManager, "1910", new DateTime(2024, 1, 1)));
				Assert.Equal(FileName, TCompData.GetFileImport_FileName(AuditFile));
				// The folder the file came from is Compact's import folder from now on.
				Assert.Equal(Export + Path.DirectorySeparatorChar, RePaths.Units.RePaths.GetCompactImportPath(false));
			}
			finally { RePaths.Units.RePaths.SetCompactImportPath(OldPath); }
		}

		static TSieModel Read(string FileName)
		{
			TSieReader Reader = new TSieReader { SieFileName = FileName, ExpectedSieTypes = TSetOfSieTypes.stStandard | TSetOfSieTypes.steE, SieReaderOptions = TSieReaderOptions.None };
			TSieModel Model = null;
			TSieReaderMessages Messages = null;
			Reader.Read(ref Model, ref Messages);
			Assert.True(Messages.IsAllowedToUse());
			return Model;
		}
	}
}
