// The SIE component's strings (SieStringsUnit, Swedish like the SIE format).
namespace SieStringsUnit.Units
{
	public static partial class SieStringsUnit
	{
		// Chart-of-accounts type form
		public static string ChartOfAccountsTypeFormCaption = "Kontoplanstyp";
		public static string ChartOfAccountsTypeHeaderStr = "Kontoplanstyp i SIE-filen";
		public static string ChartOfAccountsTypeInfoStr = "SIE-filens uppgift om kontoplanstyp (#KPTYP) har jämförts med filens konton.";
		public static string ChartOfAccountsTypeChoiceStr = "Läs in filen med kontoplanstyp:";
		public static string NewChartOfAccountsTypeRadioButtonCaption = "Ny kontoplan (%s)";
		public static string OldChartOfAccountsTypeRadioButtonCaption = "Gammal kontoplan (BAS 96 eller äldre)";
		public static string NoChartOfAccountsTypeRadioButtonCaption = "Ingen kontoplanstyp";
		public static string MatchesSeemsToBeOldTypeStr = "Enligt filen är kontoplanen av gammal typ, och kontona ser ut att stämma med det.";
		public static string AccordingToRecordOldTypeStr = "Enligt filen är kontoplanen av gammal typ. Kontona ger ingen ledning.";
		public static string DoesNotMatchSeemsToBeNewTypeStr = "Enligt filen är kontoplanen av gammal typ, men kontona ser ut att höra till en ny kontoplan (%s).";
		public static string AccordingToRecordOldTypeSeemsToBeBothTypesStr = "Enligt filen är kontoplanen av gammal typ, men kontona passar både gammal och ny kontoplan (%s).";
		public static string DoesNotMatchSeemsToBeOldTypeStr = "Enligt filen är kontoplanen av ny typ (%s), men kontona ser ut att höra till en gammal kontoplan.";
		public static string AccordingToRecordNewTypeStr = "Enligt filen är kontoplanen av ny typ (%s). Kontona ger ingen ledning.";
		public static string MatchesSeemsToBeNewTypeStr = "Enligt filen är kontoplanen av ny typ (%s), och kontona ser ut att stämma med det.";
		public static string AccordingToRecordNewTypeSeemsToBeBothTypesStr = "Enligt filen är kontoplanen av ny typ (%s), men kontona passar både gammal och ny kontoplan (%s).";
		public static string NoRecordSeemsToBeOldTypeStr = "Filen anger ingen kontoplanstyp. Kontona ser ut att höra till en gammal kontoplan.";
		public static string NoTypeInfoAtAllStr = "Filen anger ingen kontoplanstyp, och kontona ger ingen ledning.";
		public static string NoRecordSeemsToBeNewTypeStr = "Filen anger ingen kontoplanstyp. Kontona ser ut att höra till en ny kontoplan (%s).";
		public static string NoRecordSeemsToBeBothTypesStr = "Filen anger ingen kontoplanstyp. Kontona passar både gammal och ny kontoplan (%s).";
		// Code page conversion form
		public static string CodePageConversionFormCaption = "Teckenuppsättning";
		public static string CodePageConversionHeaderStr = "SIE-filens teckenuppsättning";
		public static string CodePageConversionInfoStr = "Filen ska enligt SIE-formatet vara skriven med teckenuppsättningen PC8, men den ser ut att vara skriven med Windows-tecken. Ska tecknen konverteras från Windows-tecken vid inläsningen?";
		// Wait form
		public static string WaitFormCaption = "SIE";
		public static string WaitFormTextStr = "Läser SIE-filen %s ...";
		// Buttons
		public static string OKButtonCaption = "OK";
		public static string CancelButtonCaption = "Avbryt";
		public static string HelpButtonCaption = "Hjälp";
		public static string YesButtonCaption = "Ja";
		public static string NoButtonCaption = "Nej";
		// Reader messages
		public static string SieFileNotFoundStr = "SIE-filen %s finns inte.";
		public static string SieFileNotASieFileStr = "Filen %s är ingen SIE-fil.";
		public static string SieFileTypeNotExpectedStr = "Filen %s är en SIE-fil av typ %s, som inte kan läsas in här.";
		public static string SieFileLineNotParsedStr = "Rad %d i SIE-filen kunde inte tolkas: %s";
		public static string SieFileAccountNumberNotValidStr = "Rad %d i SIE-filen: kontonumret \"%s\" är inte giltigt.";
		public static string SieFileSpecialAccountNumberNotAllowedStr = "Rad %d i SIE-filen: kontonumret \"%s\" kan vara ett specialkonto men är inte tillåtet.";
		public static string SieFileJournalEntryOutsideFinancialYearsStr = "Rad %d i SIE-filen: verifikationen är daterad %s, utanför filens räkenskapsår.";
		public static string SieFileContainsAsciiCodeZeroStr = "SIE-filen %s innehåller tecknet med kod 0.";
		public static string ReadingCancelledByUserStr = "Inläsningen av SIE-filen avbröts.";
		// Contents the import warns of
		public static string NoAccountsInSieFileStr = "SIE-filen %s innehåller inga konton.";
		public static string NoJournalEntriesInSieFileStr = "SIE-filen %s innehåller inga verifikationer.";
		public static string UnbalanceInSieFileStr = "Saldona för räkenskapsåret %s - %s i SIE-filen balanserar inte: ingående saldon %s, utgående saldon och resultat %s.";
		public static string SumDebitUnbalanceWithSumCreditInSieFileStr = "Verifikationsserie %s (räkenskapsåret %s - %s) i SIE-filen: summa debet %s och summa kredit %s är olika.";
		public static string MoreThan18MonthsBetweenFirstAndLastJournalEntryStr = "Det är mer än 18 månader mellan SIE-filens första (%s) och sista (%s) verifikation.";
	}
}
