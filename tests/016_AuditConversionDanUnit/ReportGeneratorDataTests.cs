// The report generator's data of a page (AuditReportGeneratorUnit): a memo the user marked for a report goes into the
// first report that takes it (as the form models offer it: planning memo, then letter to the board, then modified report).
// The named addresses a report reads (NaAddressHandlerUnit.TNaAddr) report the kind of value they hold.
using AuditReportGeneratorUnit;
using MvModelUnit;
using Xunit;

namespace AuditConversionDanUnit.Tests
{
	public class ReportGeneratorDataTests
	{
		[Fact]
		public void MarkedMemoGoesToTheFirstReportThatTakesIt()
		{
			TMd Page = new TMd("materiality");
			Page.AddModel(new TStrMd("taxlimit", "Skattemæssig grænse overskredet"), true);
			Page.AddModel(new TBoolMd("add-to-pm-other", false, false), true);
			Page.AddModel(new TBoolMd("add-to-letter-other", false, false), true);
			((TBoolMd)Page.FindModel("add-to-letter-other")).Value = true;
			TReportGeneratorSettings Settings = new TReportGeneratorSettings();
			Settings.Statuses = TReportGeneratorStatuses.rgsToPM | TReportGeneratorStatuses.rgsLetterToBoard;
			TReportGeneratorData Data = new TReportGeneratorData();

			bool Added = Data.AddComment("Væsentlighed", Page, "taxlimit", "add-to-pm-other", (Settings.Statuses & TReportGeneratorStatuses.rgsToPM) != 0);
			Assert.False(Added);
			Assert.True(Data.AddComment("Væsentlighed", Page, "taxlimit", "add-to-letter-other", (Settings.Statuses & TReportGeneratorStatuses.rgsLetterToBoard) != 0));
			TReportGeneratorComment Comment = Assert.IsType<TReportGeneratorComment>(Assert.Single(Data.Comments));
			Assert.Equal("Væsentlighed", Comment.Header);
			Assert.Equal("Skattemæssig grænse overskredet", Comment.Text);
			Assert.False(Data.AddComment("Væsentlighed", Page, "taxlimit", "add-to-letter-other", false));
		}

		/// <summary>The addresses that ValueAsBoolean and ValueAsString read are typed as the value they hold.</summary>
		[Fact]
		public void AddressesAreTypedAsTheValueTheyHold()
		{
			NaAddressHandlerUnit.TNaAddr Addr = new NaAddressHandlerUnit.TNaAddr(null);
			Assert.Equal(CyveviaAddressInterfaceUnit.TAddressType.atBoolean, Addr.ValueType(null, null, new NaCyveviaAddressUnit.TNaCyveviaAddress("modauditreport-equal-to-one-in-category-Going")));
			Assert.Equal(CyveviaAddressInterfaceUnit.TAddressType.atString, Addr.ValueType(null, null, new NaCyveviaAddressUnit.TNaCyveviaAddress("street2")));
		}
	}
}
