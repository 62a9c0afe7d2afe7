// The top panel of an audit file's page (TopPanelFrameUnit.TTopPanel_Frame): each page's PageFactory has its caption,
// guide text and approval fields made in the form model; a page read back from the file keeps what the user entered.
using Elrevia.Delphi;
using MvModelUnit;
using MvUtilsUnit;
using TopPanelFrameUnit;
using Xunit;

namespace AuditConversionDanUnit.Tests
{
	public class TopPanelModelTests
	{
		static void Establish(ModelNode Page, string Caption, string Guide)
		{
			TTopPanel_Frame.EstablishBasicMd(TTopPanel_Frame.TopPanelKind.Basic, Page, Caption, Guide);
			TTopPanel_Frame.EstablishApprovedByMd(TTopPanel_Frame.TopPanelKind.Basic, Page, "", "", (TDateTime)0);
			TTopPanel_Frame.EstablishClientRespSignAndDateMd(TTopPanel_Frame.TopPanelKind.Basic, Page, "", "", (TDateTime)0, false);
			TTopPanel_Frame.EstablishAuditRespSignAndDateMd(TTopPanel_Frame.TopPanelKind.Basic, Page, "", "", (TDateTime)0, false);
		}

		[Fact]
		public void PageTopPanelIsMadeAndKeepsTheUsersEntries()
		{
			TMd Page = new TMd("going-on-concern");
			Establish(Page, "Fortsat drift", "Vurder going concern.");
			Assert.Equal("Fortsat drift", TMvUtil.GetStrModelValue(Page, "caption-label"));
			Assert.Equal("Vurder going concern.", TMvUtil.GetStrModelValue(Page, "helptext-memo"));
			((TStrMd)Page.FindModel("approved-by-sign")).Value = "JH";
			((TDateMd)Page.FindModel("approved-by-audit-date")).Value = new TDateTime(new System.DateTime(2025, 3, 1));

			Establish(Page, "Fortsat drift (going concern)", "Ny tekst");
			Assert.Equal("Fortsat drift (going concern)", TMvUtil.GetStrModelValue(Page, "caption-label"));
			Assert.Equal("Vurder going concern.", TMvUtil.GetStrModelValue(Page, "helptext-memo"));
			Assert.Equal("JH", TMvUtil.GetStrModelValue(Page, "approved-by-sign"));
			Assert.Equal(new System.DateTime(2025, 3, 1), TMvUtil.GetDateModelValue(Page, "approved-by-audit-date").ToDateTime());
			Assert.Equal(8, Page.ModelCount());
			TTopPanel_Frame.SetHelpText(TTopPanel_Frame.TopPanelKind.Basic, Page, "Ny tekst");
			Assert.Equal("Ny tekst", TMvUtil.GetStrModelValue(Page, "helptext-memo"));
		}
	}
}
