// Where the template guide is started from (unit TemplateGuideTypeUnit; not in the tree): a new file, a new financial
// year, a SIE import, elsewhere.
namespace TemplateGuideTypeUnit
{
	[Elrevia.Delphi.TUnitName("TemplateGuideTypeUnit")]
	public enum TCalledFromType : byte
	{
		cftNew,
		cftNewFinancialYear,
		cftSieImport,
		cftOther,
		// the names the WPF template guide (013) uses: a new file (File menu or toolbar), a year conversion
		tcfFileMenuOrToolbar = cftNew, tcfYearConversion = cftNewFinancialYear
	}
}
