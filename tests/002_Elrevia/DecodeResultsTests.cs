using System;
using System.IO;
using DecodeResultTypes;
using Elrevia.Vcl;
using Xunit;

namespace ControlWrapperAppVCL.Tests
{
	/// <summary>A verifier report in, the parsed results and the saved INI sections out.</summary>
	public class DecodeResultsTests
	{
		static TruCheckUSB.TruCheckControl NewControl()
		{
			string Dir = Path.Combine(Path.GetTempPath(), "vcl-tcc-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Dir);
			TruCheckUSB.TruCheckControl TCC = new TruCheckUSB.TruCheckControl();
			TCC.InitControl(Dir);
			return TCC;
		}

		static TruCheckUSB.DecodeResults Report()
		{
			return new TruCheckUSB.DecodeResults
			{
				resultValid = true,
				decodedData = "AB",
				genCharacteristic = "Matrix Size: 16x16 (Data:14x14)\r\nHorizontal BWG: 12.5%\r\nImage is Black on white\r\n"
					+ "Nominal X Dim = 10.0 mils\r\nContrast Uniformity: 35 at module(3,4)\r\nMRD: 45% (100% - 5%)",
				dataDetail = "Data:\r\nAB\r\nASCII Values:\r\n65 66\r\n\r\nData Matrix Codewords:\r\n66 67 129",
				advancedDetail = "Codeword Modulation:\r\n80 75 90",
				printQualityParam = "SC: 78% (A)\r\nMOD: (B)\r\nTR: 12% (C)\r\nTR: 14% (B)\r\nRMin: 6%",
				iso15415Grade = "B (3.0)",
				iso16022Grade = "B",
				as9132Grade = "PASS"
			};
		}

		[Fact]
		public void ParsesTheReportAndSavesItsSections()
		{
			TParsedDecodeResults P = ParseDecodeResults.Units.ParseDecodeResults.GetParsedDecodeResults(Report(), NewControl());
			Assert.Equal(new[] { 16, 16 }, P.GeneralCharacteristics.MatrixSize);
			Assert.Equal(new[] { 14, 14 }, P.GeneralCharacteristics.DataSize);
			Assert.Equal(0.125, P.GeneralCharacteristics.HorizontalBWG, 6);
			Assert.Equal(new[] { 3, 4 }, P.GeneralCharacteristics.ContrastUniformityPos);
			Assert.Equal(0.05, P.GeneralCharacteristics.MinReflectanceDiffLower, 6);
			Assert.Equal("AB", P.Code);
			Assert.Equal(new[] { 'A', 'B' }, P.ASCIIValues);
			Assert.Equal(new byte[] { 66, 67, 129 }, P.CodeWords);
			Assert.Equal(new[] { 0.80, 0.75, 0.90 }, P.Modulation);
			Assert.Equal(0.78, P.ISO16022Parameters.SC.Value, 6);
			Assert.Equal(3, P.ISO16022Parameters.MOD_);
			Assert.Equal(2, P.ISO16022Parameters.TRCount);
			Assert.Equal(3.0, P.Grade);
			Assert.True(P.AS9132Grade);

			TMemIniFile Ini = new TMemIniFile("");
			PersistDecodeResults.Units.PersistDecodeResults.SaveResults(P, Ini);
			TStringList L = new TStringList();
			Ini.GetStrings(L);
			string Text = L.Text;
			Assert.Contains("[Main]", Text);
			Assert.Contains("Code=AB", Text);
			Assert.Contains("Grade=3.0", Text);
			Assert.Contains("[CodeWords]", Text);
			Assert.Contains("[GeneralCharacteristics]", Text);
			Assert.Contains("MatrixSizeX=16", Text);
			Assert.Contains("TR.Grade.1=3.0", Text);
		}

		[Fact]
		public void SavesACodeThatStartsWithAControlCharacter()
		{
			TruCheckUSB.DecodeResults R = Report();
			R.decodedData = "<GS>AB";
			R.dataDetail = "Data:\r\n<GS>AB\r\nASCII Values:\r\n29 65 66\r\n\r\nData Matrix Codewords:\r\n30 66 67";
			TParsedDecodeResults P = ParseDecodeResults.Units.ParseDecodeResults.GetParsedDecodeResults(R, NewControl());
			TMemIniFile Ini = new TMemIniFile("");
			PersistDecodeResults.Units.PersistDecodeResults.SaveResults(P, Ini);
			Assert.EndsWith("&raquo;</small>AB", Ini.ReadString("Main", "CodeHTML", ""));
		}
	}
}
