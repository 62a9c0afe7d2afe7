// The audit file's storage: a storage unit's model managers write their entries into an archive (.wka) with the
// file's metadata, and opening the file checks its status and metadata before the entries are read back.
using System;
using System.IO;
using AuditExceptionUnit;
using CYVEVIAModelManagerUnit;
using CYVEVIAStorageUnitManagerUnit;
using CYVEVIAStorageUnitUnit;
using Elrevia.Delphi;
using Elrevia.Vcl;
using FileStorageOptionsComponentUnit;
using MvModelUnit;
using MvUtilsUnit;
using RemovedModels_SVE2006_Unit;
using StorageManagerUnit;
using StorageTypes;
using StorageXmlIndexUnit;
using Xunit;

namespace AuditConversionDanUnit.Tests
{
	/// <summary>A model manager that keeps the Mv model and writes it as the "mvaudit_formpages" entry (as
	/// TAuditModelManager does).</summary>
	public class TFormPagesManager : TMEPModelManager, IStorageWriter, IStorageWriteEntry
	{
		public readonly TModelManager ModelManager = new TModelManager(null);
		bool FWritten;
		public void Write(IWriteManager WriteManager, IXMLEntryType ParentEntry = null) { WriteManager.AddEntry(this, null); }
		public string GetDescription() { return ""; }
		public string GetEntryType() { return "mvaudit_formpages"; }
		public bool OkToWrite() { return true; }
		public void WriteChildren(IWriteManager aWriteManager, IXMLEntryType aParentEntry, TWriteSettings aSettings) { }
		public TStream WriteFirst(TWriteSettings aSettings)
		{
			FWritten = true;
			TStream Result = new TMemoryStream();
			ModelManager.SaveToStream("2024.1", Result, null);
			return Result;
		}
		public TStream WriteNext(TWriteSettings aSettings) { return null; }
		public void WriteToIndex(IXMLNode aNode, TWriteSettings aSettings) { }
	}

	public class TFormPagesReadEntry : TStorageReadEntry
	{
		public TFormPagesReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData) : base(aIndexNode, MetaData) { }
		public override void ReadData(ref TStream aStream, int aIndex, object aInfo)
		{
			TMEPStorageUnit Unit = (TMEPStorageUnit)aInfo;
			((TFormPagesManager)Unit.InsertModelManager(TObjectHelper.MetaOf(typeof(TFormPagesManager)))).ModelManager.LoadFromStream("2024.1", aStream);
		}
	}

	[Collection("storage units")]
	public class AuditFileStorageTests : IDisposable
	{
		readonly string FDir = Path.Combine(Path.GetTempPath(), "wka_" + Guid.NewGuid().ToString("N"));
		readonly TFileStorageOptionsComponent FOptions = new TFileStorageOptionsComponent();

		public AuditFileStorageTests()
		{
			Directory.CreateDirectory(FDir);
			TStorageManager.RegisterReadEntryClass("mvaudit_formpages", typeof(TFormPagesReadEntry));
			FOptions.DefaultFileExtention = ".wka";
			FOptions.OnInitMetaData = (Sender, MetaData) =>
			{
				MetaData.Description = "Revision 2024";
				MetaData.set_MetaData("BaseId", "1234");
				MetaData.set_MetaData("FileVersion", "2024.1.0.7");
			};
			TMEPStorageUnitManager.GetInstance().FileStorageOptions = FOptions;
		}

		public void Dispose() { try { Directory.Delete(FDir, true); } catch (IOException) { } }

		static TFormPagesManager Pages(TMEPStorageUnit Unit)
		{
			return (TFormPagesManager)Unit.InsertModelManager(TObjectHelper.MetaOf(typeof(TFormPagesManager)));
		}

		TMEPStorageUnit SavedUnit(string FileName)
		{
			TMEPStorageUnit Unit = TMEPStorageUnitManager.GetInstance().InsertStorageUnit(null);
			TModelManager Model = Pages(Unit).ModelManager;
			Model.Model = new TMd("root");
			TMvCompanyInfoModel Company = Model.Model.AddModel(new TMvCompanyInfoModel(TMvCompanyInfoModel.cCompanyInfoModel), true);
			Company.AddModel(new TStrMd(TMvCompanyInfoModel.cBankNameEdit, "Danske Bank"), true);
			Company.AddModel(new TBoolMd(TMvCompanyInfoModel.cVoluntaryLiabilityChk, false, true), true);
			Unit.FileStorage.FileName = FileName;
			Unit.SetAnythingChanged(true);
			Assert.True(Unit.FileStorage.Save(Unit, new TWriteSettings(), false));
			return Unit;
		}

		[Fact]
		public void AnAuditFileIsWrittenAndReadBackWithItsValuesAndMetadata()
		{
			string FileName = Path.Combine(FDir, "client.wka");
			TMEPStorageUnit Saved = SavedUnit(FileName);
			Saved.Free();

			TStorageMetaData Checked = null;
			FOptions.OnValidate = (MetaData, Reading) => { if (Reading) Checked = MetaData; };
			TMEPStorageUnit Opened = TMEPStorageUnitManager.GetInstance().InsertStorageUnit(null);
			string Name = FileName;
			Assert.True(Opened.FileStorage.Open(ref Name));
			Assert.Equal("1234", Checked.get_MetaData("BaseId"));
			Assert.Equal("2024.1.0.7", Checked.get_MetaData("FileVersion"));
			ModelNode Company = Pages(Opened).ModelManager.GetModelWithAddress("/root/" + TMvCompanyInfoModel.cCompanyInfoModel);
			Assert.IsType<TMvCompanyInfoModel>(Company);
			Assert.Equal("Danske Bank", TMvUtil.GetStrModelValue(Company, TMvCompanyInfoModel.cBankNameEdit));
			Assert.Equal(FileName, Opened.FileStorage.FileName);
			Assert.False(Opened.GetAnythingChanged());
			Opened.Free();

			TStorageMetaData Listed = new TStorageMetaData();
			Assert.Equal(TArchiveStatus.asOk, TStorageManager.GetFileMetaData(FileName, Listed, null));
			Assert.Equal("Revision 2024", Listed.Description);
			Assert.True(TStorageManager.ChangeFileDescription(FileName, "Revision 2024 (rettet)"));
			Assert.Equal(TArchiveStatus.asOk, TStorageManager.GetFileMetaData(FileName, Listed, null));
			Assert.Equal("Revision 2024 (rettet)", Listed.Description);
		}

		[Fact]
		public void AFileTheMetadataChecksRefuseIsNotRead()
		{
			string FileName = Path.Combine(FDir, "other.wka");
			SavedUnit(FileName).Free();
			FOptions.OnValidate = (MetaData, Reading) =>
			{
				if (Reading && MetaData.get_MetaData("BaseId") != "9999")
					throw new EStorageWrongApplication("Denne fil er ikke gemt i Revision.");
			};
			bool Read = false;
			FOptions.OnPreRead = (Reader, Info) => Read = true;
			TMEPStorageUnit Opened = TMEPStorageUnitManager.GetInstance().InsertStorageUnit(null);
			string Name = FileName;
			Assert.Throws<EStorageWrongApplication>(() => Opened.FileStorage.Open(ref Name));
			Assert.False(Read);
			Assert.Null(Pages(Opened).ModelManager.Model);
			Assert.Equal("", Opened.FileStorage.FileName);
			Opened.Free();
		}

		[Fact]
		public void AFileThatIsNoArchiveOrIsMissingIsRefused()
		{
			string Text = Path.Combine(FDir, "notes.wka");
			File.WriteAllText(Text, "not an audit file");
			Assert.Equal(TArchiveStatus.asNotArchive, TStorageManager.GetReadManager(Text).GetArchiveStatus());
			Assert.Equal(TArchiveStatus.asNotFound, TStorageManager.GetReadManager(Path.Combine(FDir, "none.wka")).GetArchiveStatus());
			TMEPStorageUnit Unit = TMEPStorageUnitManager.GetInstance().InsertStorageUnit(null);
			Assert.Throws<EStorageException>(() => Unit.FileStorage.Open(ref Text));
			Unit.Free();
		}
	}
}

namespace AuditConversionDanUnit.Tests
{
	/// <summary>The file version check (TAuditApp.FS_ValidateMetadata) compares the file's FileVersion with the program's
	/// internal version and the oldest version the converter takes.</summary>
	public class FileVersionTests
	{
		[Fact]
		public void VersionsCompareByTheirPartsAndLetter()
		{
			VersionUnit.TCyveviaAppVersion Program = new VersionUnit.TCyveviaAppVersion("2021.4", "2021.1B");
			VersionUnit.TBuildVersion File = default(VersionUnit.TBuildVersion);
			File.ParseVersion("2021.1C");
			Assert.Equal(VersionUnit.TCmpValue.cvGreaterThan, File.Compare(Program.Internal));
			File.ParseVersion("2021.1B");
			Assert.Equal(VersionUnit.TCmpValue.cvEqual, File.Compare(Program.Internal));
			Assert.Equal("2021.1B", File.ToString());
			File.ParseVersion("2011.2.5.100");
			Assert.True(File.LessThan("2011.3"));
			File.ParseVersion("2011.3.0.1");
			Assert.False(File.LessThan("2011.3"));
			VersionUnit.TBuildVersion NoneOlder = default(VersionUnit.TBuildVersion);
			NoneOlder.Init(-1, -1, -1, -1);
			Assert.NotEqual(VersionUnit.TCmpValue.cvGreaterThan, NoneOlder.Compare(File));
		}
	}
}
