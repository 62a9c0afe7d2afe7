// What the year change and the file-version conversions rest on outside the TAuditApp cycle: the conversion script run
// through MvConversionUnit.TConversionManager (tags of the named element handed to the handler in order), the versions
// compared per major.minor after TruncRelease, and a template data file read by the first-commit TTemplateDataList.
using System.Collections.Generic;
using System.IO;
using Elrevia.Vcl;
using MvConversionUnit;
using TemplateTypesUnit;
using VersionUnit;
using Xunit;

namespace AuditConversionDanUnit.Tests
{
	public class ConversionSupportTests
	{
		[Fact]
		public void ConversionScriptHandsTheTagsOfItsElementToTheHandlerInOrder()
		{
			string FileName = Path.Combine(Path.GetTempPath(), "YearCnv_test.xml");
			File.WriteAllText(FileName, "<conversion><convert-file><create-form><form>x</form></create-form></convert-file>" +
				"<convert-financial-year><create-form><form>a</form></create-form><delete-model/><create-form><form>b</form></create-form></convert-financial-year></conversion>");
			var Seen = new List<string>();
			TConversionManager Manager = new TConversionManager(null);
			Manager.OnConversionTag = (Sender, Data, Node) =>
			{
				Seen.Add(Node.GetLocalName() + (Node.GetLocalName() == "create-form" ? ":" + Node.GetChildNodes().GetNode("form").GetText() : ""));
				return Node.GetLocalName() == "create-form";
			};
			Manager.ConvertTag(null, FileName, "convert-financial-year");
			Assert.Equal(new[] { "create-form:a", "delete-model", "create-form:b" }, Seen);
			Manager.ConvertTag(null, FileName + ".missing", "convert-financial-year");
			Assert.Equal(3, Seen.Count);
		}

		[Fact]
		public void TruncatedVersionComparesPerMajorMinor()
		{
			TBuildVersion V = default(TBuildVersion);
			V.ParseVersion("2014.1.3.120");
			Assert.True(V.GreaterThan("2014.1"));
			V.TruncRelease();
			Assert.True(V.Equal("2014.1"));
			Assert.True(V.LessThan("2014.3"));
			Assert.True(V.GreaterThan("2013.3"));
		}

		[Fact]
		public void TemplateDataFileGivesTheAddressOfEachName()
		{
			string FileName = Path.Combine(Path.GetTempPath(), "TemplateData_test.xml");
			File.WriteAllText(FileName, "<template-data><data name=\"firm\" address=\"/root/years[1]/fundamentaldata/fundamental/firm-name\"/>" +
				"<other/><data><name>year</name><address>/root/years[1]/fundamentaldata/fundamental/year</address></data></template-data>");
			TTemplateDataList List = new TTemplateDataList();
			List.LoadFile(FileName);
			Assert.Equal(2, List.Count);
			Assert.Equal("/root/years[1]/fundamentaldata/fundamental/year", List.Find("year").Address);
			Assert.Equal("/root/years[1]/fundamentaldata/fundamental/firm-name", List.Find("firm").Address);
			Assert.Null(List.Find("Firm"));
		}
	}
}
