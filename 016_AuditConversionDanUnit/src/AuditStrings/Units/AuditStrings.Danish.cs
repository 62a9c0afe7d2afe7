/*
 * Holds the Danish user-interface texts of an audit program as public string constants. They cover
 * message-box questions, warnings and errors, dialog and column captions, file-dialog filter
 * strings, report and wizard labels, role and company-form names, and help-topic keys. Nothing
 * here runs: every member is a compile-time constant read by name from elsewhere. Several texts
 * carry slots for values, written as %0:S, %1:S, %0:d, %0:s, %s or, in one case, {0}, and these
 * slots must be filled before the text is shown. Because const values are copied into each
 * referencing assembly at build time, an edited text reaches those assemblies only when they are
 * rebuilt.
 */
namespace AuditStrings.Units
{

    /// <summary>
    /// The class is sealed and declares no constructor, so C# gives it a public parameterless one,
    /// but an instance would carry no data because every member is const and therefore static. It
    /// shares its name with the outer namespace AuditStrings, so code outside AuditStrings.Units
    /// may need the full name or a using alias to reach it. The texts contain æ, ø, å and
    /// typographic quotes, so the file must be kept in an encoding that preserves them, such as
    /// UTF-8.
    /// </summary>
    public sealed class AuditStrings
    {
        /// <summary>
        /// Two characters, carriage return then line feed, the Windows line break. Most multi-line
        /// texts below write "\r\n" inline instead of using this constant; both spell the same two
        /// characters, so either gives the same result when texts are joined at run time.
        /// </summary>
        public const string cCRLF = "\r\n";
        /// <summary>
        /// The extension quoted here has to agree with the *.rem pattern in
        /// cAuditTemplateSaveFileList and cFileSaveMallFilter, so that the error names the same
        /// file type the save dialog offers. The inner quotes are escaped, so the user sees ".rem"
        /// in double quotes.
        /// </summary>
        public const string cSaveTemplateExtensionError = "Kan ikke gemme filen. Filtype skal være \".rem\"";
        public const string cAddFinancialYear = "Anvend regnskabsår fra \"Grundlæggende oplysninger\" i Basisoplysninger";
        /// <summary>
        /// RN here is the same short code used by cCbCaptionAddToPmRn, cOwnReportConclusionRn and
        /// cOwnReportTransferPm. Keep it identical in all of them so the user sees one name for the
        /// same notation status.
        /// </summary>
        public const string cStatusPmOnlyAllowedWithNotes = "Status revisornotat (RN) kan kun ændres hvis der findes en notering";
        public const string cYouMustChooseWpTemplate = "Du skal først vælge dokumentskabelonen under Udform årsag";
        public const string cYouMustUpdateValuesForAuditReport = "Du skal tilføje oplysninger til revisionspåtegningen først";
        public const string cYouMustOpenTemplateToCreateThisDocument = "Du må åbne skabelonen for at oprette dette dokument";
        public const string cYouCanNotDeleteADefaultTemplate = "Du kan ikke slette en standardskabelon";
        public const string cYouCanNotChanheOrDeleteAMasterTemplate = "Du kan ikke erstatte/slette en masterskabelon";
        public const string cYouMustEnterATemplateName = "Du må angive et skabelonsnavn";
        public const string cYouCanNotOverwriteADefaultTemplate = "Du kan ikke overskrive en standardskabelon";
        public const string cYouCanNotOverwriteAMasterTemplate = "Du kan ikke overskrive en masterskabelon";
        public const string cSaveFile_WrongFileName = "Forkert filnavn.";
        /// <summary>
        /// The whole text is a single slot, so the message shown is exactly the value put into
        /// %0:S, with nothing around it. If no substitution takes place, the user sees the bare
        /// marker.
        /// </summary>
        public const string cRenameTemplateExceptionMsg = "%0:S";
        public const string cBackupFileFound_AskLoad = "Sikkerhedskopi findes. Vil du indlæse den?";
        /// <summary>
        /// The slot sits inside escaped double quotes. With the file name kunde.wka the text reads
        /// Vil du slette filen "kunde.wka"?. Any substitution must replace the full marker %0:S,
        /// including the colon and the letter.
        /// </summary>
        public const string cDeleteFileQuestion = "Vil du slette filen \"%0:S\"?";
        public const string cOpendWpTemplateChangedSaveQuestion = "Tekstbehandlingsskabelonnen er ændret. Vil du gemme den?";
        public const string cReportExistOverWrite = "Rapporten findes allerede. Vil du overskrive?";
        public const string cTemplateAlreadyExist = "Rapporten findes allerede. Vil du overskrive?";
        public const string cDoYouWantToRemoveTheTemplate = "Skal skabelon %0:S slettes?";
        /// <summary>
        /// The slot opens the message, so the substituted name becomes its first word; for Mal1 it
        /// reads Mal1 findes. Vil du overskrive?
        /// </summary>
        public const string cTemplateExistsOverwrite = "%0:S findes. Vil du overskrive?";
        public const string cApplicationCompany = "Rallara Informatik";
        public const string cApplicationName = "WeltaTix";
        /// <summary>
        /// Unlike the %0:S texts, this one uses a .NET composite format item, so
        /// string.Format(cTheFileAlreadyExist_DoYouWantToReplaceIt, "kunde.wka") yields Filen
        /// "kunde.wka" findes allerede. Vil du overskrive filen?. A %-style replacement would leave
        /// {0} in place, and string.Format leaves any %0:S untouched, so each text has to go
        /// through the mechanism that matches its markers.
        /// </summary>
        public const string cTheFileAlreadyExist_DoYouWantToReplaceIt = "Filen \"{0}\" findes allerede. Vil du overskrive filen?";
        public const string cExportSieBalances = "Eksporter SIE-saldi";
        public const string cYourDataAreNotSaved_AskSave = "Filen er ikke gemt. Vil du gemme?";
        public const string cFileDialogCaptionOpen = "Åben";
        public const string cSave = "Gem";
        public const string cSaveAs = "Gem som";
        public const string cApplicationCaption = "Revision";

        /// <summary>
        /// The report-options texts come in caption/help pairs. Col1 and Col2 serve the two columns
        /// and Tab1 and Tab2 the two tabs; each caption constant is followed by a longer help
        /// constant with the same prefix.
        /// </summary>
        public const string cReportOptionsCol1_CaptionHelpText = "Vælg område";
        public const string cReportOptionsCol2_CaptionHelpText = "";
        /// <summary>
        /// The compiler folds adjacent literals joined with + into one constant and inserts no
        /// separator between them, so each piece has to carry its own trailing space or \r\n. Here
        /// the first piece ends with a line break and the second with a space, giving three
        /// sentences on two lines.
        /// </summary>
        public const string cReportOptionsCol1_HelpText =
            "På venstre side kan du angive, hvorfra oplysninger til rapporten skal hentes.\r\n" +
            "Der er under punktet ”Valg af regnskabsposter” mulighed for at sætte flueben i ”Medtag regnskabsposter under noteringer”. "+
            "Dette bevirker at der i rapporten medtaget saldoen for den enkelte regnskabspost fra henholdsvis resultat- eller balanceposten";

        public const string cReportOptionsCol2_HelpText =
            "På højre side vælges hvorfra oplysningerne til rapporten skal hentes";

        public const string cReportOptionsTab1_CaptionHelpText = "Specificer";
        public const string cReportOptionsTab1_HelpText =
            "Her angiver du mere specifikt hvilke informationer som skal medtages i rapporten";

        public const string cReportOptionsTab2_CaptionHelpText = "Status";
        public const string cReportOptionsTab2_HelpText =
            "Her bestemmer du hvilken status noteringerne skal have i rapporten (Grå felter = mangler statusangivelse)";

        /// <summary>
        /// Two slots in order. %0:S is filled on the first line and %1:S after the embedded \r\n,
        /// so the prompt spans two lines. Swapping the argument order swaps which value appears
        /// beside "klient" and which beside "regnskabsåret".
        /// </summary>
        public const string cLoadClientInfoFromClient = "Vil du indlæse klientoplysninger fra klient %0:S\r\nmed regnskabsåret %1:S?";
        public const string cLastLoadedSieFileChanged_AskLoad = "Den senest indlæste SIE-fil (%0:S) er ændret. Vil du opdatere?";
        public const string cPrinted = "Udskrevet:";
        public const string cDate = "Dato";
        /// <summary>
        /// This is one of several overwrite prompts, alongside
        /// cTheFileAlreadyExist_DoYouWantToReplaceIt, cMsg229 and cTemplateExistsOverwrite, that
        /// differ in marker style. Check which one matches the substitution in use before
        /// exchanging one for another.
        /// </summary>
        public const string cFileExistMsg = "Filen %0:S findes allerede. Vil du overskrive filen?";
        public const string cCantDeleteFile = "Du kan ikke slette den aktuelle revisionsfil";
        public const string cChooseAFileToRead = "Vælg fil";
        public const string cImportFromBookBalancing = "Import fra Årsafslutning";
        public const string cImportFromBookkeeping = "Import fra Compact";
        public const string cCurrentAuditFile = "Aktuel revisionsfil";
        public const string cSaveDataToClientApplication = "Vil du gemme klienten %0:S og regnskabsår %1:S med dess klientuppgifter till Klient?";
        public const string cAuditFileNoLongerExist = "Revisionsfilen %0:S som du forsøger at åbne findes ikke længere på den angivne plads";
        public const string cNoChangeInFileFound = "Importfilen er ikke ændret siden sidste import";
        public const string cDoYouWantToRemoveBudgetRow = "Vil du slette linjen?";
        /// <summary>
        /// The question marks are literal characters; the text contains no slot markers.
        /// </summary>
        public const string cNoFinancialYearExistCaption = "? til ?";
        public const string cCategoryThisYearsDocument = "Årets dokument";
        public const string cCategoryYearIndependentDocuments = "Årsafhængig dokument";
        public const string cStatdardTemplateText = "[Standardskabelon]";
        /// <summary>
        /// Windows file-dialog filters are written as description|pattern pairs, so a valid filter
        /// has an odd number of | separators; this one has one pair and one separator.
        /// FileDialog.Filter throws ArgumentException when a pair is incomplete.
        /// </summary>
        public const string cAuditSaveFileList = "Revisionsfil (*.wka)|*.wka";
        public const string cAuditTemplateSaveFileList = "Revisions skabelonfil (*.rem)|*.rem";
        public const string cCurrentFinancialYearIsNotSaved_DoYouWantToSave = "Indeværende regnskabsår er ikke gemt. Vil du gemme?";
        public const string cApplicationCaptionNA = "Revision";
        public const string cStatLine_NoCompanyNameEntered = "Virksomhedsnavn mangler";
        /// <summary>
        /// Two slots separated by one space, for example Klient: 1001 Firma. The label Klient:
        /// keeps its own trailing space before the first slot.
        /// </summary>
        public const string cStatLine_Client = "Klient: %0:S %1:S";
        /// <summary>
        /// Ends with a space, so a value appended directly after it stays apart from the colon.
        /// </summary>
        public const string cStatLine_Template = "Mall: ";
        /// <summary>
        /// Three slots after the word den, each separated by one space; for values a, b and c the
        /// text reads den a b c. The order of the arguments decides the order of the words.
        /// </summary>
        public const string cLongDateFormat = "den %0:S %1:S %2:S";
        public const string cMasterTemplateText = "[Masterskabelon]";
        public const string cOwnTemplateText = "[Egen]";
        /// <summary>
        /// In Windows button captions an &amp; marks the next letter as the keyboard access key and
        /// is not drawn. This caption shows Næste &gt; with N as the shortcut; a literal ampersand
        /// would need &amp;&amp;.
        /// </summary>
        public const string cTemplateGuideNextButtonCaption = "&Næste >";
        public const string cTemplateGuideFinalizeButtonCaption = "Afslut";
        public const string cYouHaveToChooseAShartOfAccount = "Du skal vælge en kontoplan";
        public const string cKeepOrSelectNewAccountRowMnager = "Du må enten beholde posttypeinddelingen eller vælge en ny";
        public const string cYouHaveChosenToOpenAOfficeTemplateButNoneIsSelected = "Der findes ingen skabelon";
        public const string cSign = "Sign";
        public const string cPostLooksOk = "Posten synes rimeligt afklaret";
        public const string cDoYouWantToDoItNow = "Vil du gøre det nu?";
        public const string cYouMustFirstCreateWpDocuments = "Du må først oprette et dokument under menuen Skabeloner";
        public const string cEnterTemplateName = "Angiv skabelonnavn";
        public const string cEarlierVersionOfRowMagerWarning = "Posttypeinddelingen er en tidligere version. Vil du updatere/erstatte den eksisterende posttypeinddeling med en ny?";
        /// <summary>
        /// Constants named cMsg followed by digits say nothing about their text. Read the value
        /// before reusing one, because neighbouring numbers hold unrelated messages.
        /// </summary>
        public const string cMsg754 = "Resultatfejl:";
        public const string cIndex = "Indeks";
        public const string cPrintOnlySelectedSteps = "Valgte handlinger";
        public const string cPrintOnlyUnselectedSteps = "Ikke valgte handlinger";
        public const string cCalculatedAverage = "Beregnet gennemsnit";
        public const string cPrintAllSteps = "Alle handlinger";
        public const string cPrintedBy = "Udskrevet af";

        public const string cRenbenorKlientCheckedOutFolderInfoMsg =
            "Du arbejder lokalt med Klient og så kan du ikke gemme filer utanfor mappen \"Udtjekkede filer\" på skrivbordet";

        public const string cAppDdeMacroFail = "Internt fejl. \"Execute macro lines\" mislykkedes";
        public const string cAppDdeLinkFail = "Internt fejl: \"Open link\" mislykkedes";
        /// <summary>
        /// %0:S takes the name of what failed to start and %1:S the path. The path sits inside
        /// escaped double quotes and is followed by a full stop.
        /// </summary>
        public const string cAppStartupError = "Fejl ved opstart af %0:S i stien \"%1:S\".";
        public const string cExcludingThisYearValues = "ekskl. årets tal";
        public const string cWpDocumentsCreatedWithADiffernTemplateMsg = "Dokumenterne findes allerede. Alle dokumenter vil blive opdateret og dine egne tidligere ændringer vil blive slettet";
        public const string cTheSelectedWpTemplateIsOfADifferentVersionMsg = "Den valgte skabelon er fra en tidligere version af programmet. Skabelonen vil blive erstattet. Vil du fortsætte?";
        public const string cYouCanNotMixLawsAllTemplatesWillBeRecreated = "Du kan ikke blande skabeloner af forskellig art. Skabelonen vil blive erstattet. Vil du fortsætte?";
        public const string cOpenWpTemplate = "Åben dokumentskabelon";
        public const string cSaveTheWordProcessorTemplate = "Gem dokumentskabelon";
        public const string cSelectWordProcessorTemplate = "Vælg dokumentskabelon";

        /// <summary>
        /// The slot closes the second sentence, so the substituted name is followed only by the
        /// words "på denne måde".
        /// </summary>
        public const string cYouMustLoadSieFileBeforeStartingApp =
            "Du har ikke indlæst en SIE-fil. Du må gøre dette inden du starter %0:S på denne måde";

        /// <summary>
        /// Two slots: %0:S in the first sentence and %1:S quoted as the earlier file location. The
        /// closing parenthesised sentence quotes menu and tab names, and these should stay in step
        /// with the captions those menus and tabs show.
        /// </summary>
        public const string cSieFileError = "Den SIE-fil som du tidligere har indlæst må ligge i samme filmappe for at du ska kunne starte %0:S på denne måde. Her lå SIE-filen tidligere: \"%1:S\".(Hvis filen er flyttet, kan du ændre stien under \"Basisoplysninger\", \"Virksomhedsoplysninger\" i fanebladet \"Importeret saldobalance\".)";
        /// <summary>
        /// Begins with a space before the slot, so the text can be appended straight after another
        /// word without running into it.
        /// </summary>
        public const string cAppIsNotInstalledOnComputer = " %0:S er ikke indstalleret.";
        public const string cFinancialYear = "Regnskabsår";
        /// <summary>
        /// Four description|pattern pairs with seven separators. The second pair also admits
        /// W*.???, the third R*.???, and the last lists three patterns split by semicolons.
        /// FileDialog.FilterIndex is one-based: index 1 here is the all-files entry, whereas in
        /// cFileOpenFilter index 1 is the .wka entry and all files moves to index 4.
        /// </summary>
        public const string cOpenDialogFilterText = "Alle filer (*.*)|*.*|Revisionsfiler (*.wka)|*.wka;W*.???|Gamle revisionsfiler (*.rev)|*.rev;R*.???|Sikkerhedskopier af revisionsfiler (*.~wk; *.~re)|*.~wk;*.~re;~*.*";
        /// <summary>
        /// Holds the same four entries as cOpenDialogFilterText in a different order and without
        /// the W*.??? and R*.??? patterns. A FilterIndex chosen for one of the two filters
        /// therefore selects a different entry in the other.
        /// </summary>
        public const string cFileOpenFilter = "Revisionsfiler (*.wka)|*.wka|Gamle revisionsfiler (*.rev)|*.rev|Sikkerhedskopier af revisionsfiler (*.~wk; *.~re)|*.~wk;*.~re;~*.*|Alle filer (*.*)|*.*";
        /// <summary>
        /// A single pattern with no description and no | separator, so FileDialog.Filter would
        /// reject it as a filter. It has the form of the one search pattern that Directory.GetFiles
        /// takes.
        /// </summary>
        public const string cFileDialogMask = "*.wka";
        public const string cFileSaveFilter = "Revisionsfil (*.wka)|*.wka";
        public const string cFileSaveMallFilter = "Revisionsskabelonfil (*.rem)|*.rem";
        /// <summary>
        /// Two patterns joined by a semicolon: names ending .~wk and names starting with ~.
        /// Directory.GetFiles and similar calls take one pattern and do not split on semicolons, so
        /// the text has to be split before such a call.
        /// </summary>
        public const string cBackupMask = "*.~wk;~*.*";
        /// <summary>
        /// Comma-separated extensions with a leading dot and no wildcard, the form that
        /// Path.GetExtension returns, so a name can be checked by splitting on commas and comparing
        /// extensions without regard to case. The Ex variant holds wildcard patterns instead and
        /// adds *.*, which matches every file.
        /// </summary>
        public const string cListOfAllExtentionsCommaText = ".wka,.~wk";
        public const string cListOfAllExtentionsCommaTextEx = "*.*,*.wka,*.~wk";
        public const string cFileNotStored_AskSaveMsg = "Filen er ikke gemt. Vil du gemme?";
        public const string cPeriodOrNumber = "Periode/antal";
        public const string cAmountOrItems = "Beløb/poster";
        public const string cClient = "Klient";
        public const string cPreparedBy = "Udført af";
        public const string cSelection = "Udvalg";
        /// <summary>
        /// Upper-case Y and D are not .NET custom date specifiers, so this text yields a date only
        /// with code that replaces the %Y, %M and %D tokens itself. Their order puts year, month
        /// and day one after another with no separator.
        /// </summary>
        public const string cFooterDateFormat = "%Y%M%D";
        public const string cClientAppOutsideLocalFolderWarning = "Du arbejder lokalt med ClientView og så kan du ikke åbne filer som findes udenfor mappen \"Udtjekkede filer\" på skrivbordet.";
        public const string cCanNotFineSystemTemplateFile = "Kan ikke finde systemskabelonfilen på pladsen for søgevejen: \"%0:S\"";
        public const string cCanNotFindConversionFile = "Kan ikke finde systemskabelonfilen på pladsen for søgevejen: \"%0:S\"";
        public const string cTaAppDoNotExistInPath = "Det var ikke muligt at starte  %0:S. Programmet findes ikke her: \"%1:S\".";
        public const string cStatusCanOnlyBeChangedOnSavedFiles = "Man kan kun ændre status på en fil som er gemt.";
        public const string cChangesFirstNextStart = "Ændringer bliver gennemført når Revision genstartes.";
        public const string cStartAuditAsAdmin = "Du må starte Revision som administrator for at ændre denne indstilling.";
        public const string cMisclassification = "Klassifiseringsfejl";
        /// <summary>
        /// The &amp; before a makes a the access key of this caption; the ampersand itself is not
        /// displayed.
        /// </summary>
        public const string cViewFolder = "Vis&a mappen";

        /// <summary>
        /// Three concatenated pieces. A heading line is followed by a blank line and then two
        /// sentences; the second piece ends with a space, so the third continues the same
        /// paragraph.
        /// </summary>
        public const string cFolderWarning =
            "Mappen som dette program ligger i\r\n\r\n" +
            "Denne mappe behøver du normalt ikke ændre. Solritia Dalnovik support kan bede dig kontrollere eller ændre noget her. " +
            "Ændringer i denne mappe kan betyde at programmet uphører med at fungere.";
        public const string cSaveMailDocument = "For at kunne sende dokumentet med e-mail må du gemme først. Vil du gemme dokumentet?";
        public const string cMailCreatedByBody = "E-mail skabt af Revision";
        public const string cWriteSomethingToSearchOnInTheFAQ = "Skriv hvad du vil søge efter i FAQ.";
        public const string cImportAccountingBalanceCaption = "Importer saldobalance";
        public const string cImportAccountingBalanceDescriptionText = "Vælg fra hvilket program du vil importere saldobalancen. Vælg afbryd for at registrere manuelt.";
        public const string cImportAccountingBalance_FromAnnualAccounts = "Årsafslutning";
        public const string cImportAccountingBalanceChoise_FromSie = "SIE-import";
        public const string cYouHaveChosenToRecreateAuditStepModel_AreYouSure =
            "Du har valgt ny skabelon. Dette vil nulstille dine bemærkninger, status m.v.. Vil du fortsætte?";
        public const string cAreYouSureYouWantToResetTheDocument = "Er du sikker på, at du vil nulstille dokumentet?";
        public const string cChangeDescription = "Ændre beskrivelse";
        public const string cEnterTheNewDescription = "Indtast ny beskrivelse";
        public const string cYouHaveNoRightsToThisFile_YouWillLoseChangesWhenYouMergeFiles =
            "Du har ikke rettigheder til at ændre filen! Hvis du opdatere filen, vil dine ændringer gå tabt";
        public const string cReportContainsNoData = "Rapporten indeholder ingen data. Dokumentet kan ikke oprettes.";

        public const string cMsg1434 =
            "Identifikation af generelle it-kontroller foretages, når revisionen vil basere sig på eksisterende applikationskontroller."
            + "Applikationskontroller er kontroller, der er direkte relateret til specifikke applikationer og transaktionstyper. Formålet er at forebygge og forhindre fejlagtige registreringer i systemet."
            + "Generelle kontroller er grundlaget for applikationskontrollerne og dækker områder såsom fuldstændighed og opdateringsrutiner.";

        public const string cTheSelectedChartOfAccountAlreadyIsBAS2008 = "Den aktuella kontoplanen är redan BAS 2008. Vill du konvertera ändå?";
        /// <summary>
        /// Three pieces with \r\n\r\n between them, so the message shows a heading line and two
        /// separate paragraphs. The quoted words OK and Annuller refer to dialog buttons and should
        /// match the captions of the buttons shown with this text.
        /// </summary>
        public const string cFinishToFileInOldAppWarning =
            "ViGtigt!\r\nDu åbner nu en fil fra 2006 af Revision.\r\n\r\n" +
            "Hvis du åbner filen for at oprette et nyt regnskabsår for kunden bør fortsætte ved at vælge \"OK\".\r\n\r\n" +
            "I modsat fald anbefaler vi at en allerede påbegyndt revision afsluttes i version 2006. Vælg i så fald\"Annuller\".";

        /// <summary>
        /// Uses a lower-case s in %0:s. The heading and the quoted error text sit on separate lines
        /// because the first piece ends with \r\n.
        /// </summary>
        public const string cOpenAuditFileError =
            "Fejl ved læsning af revisionsfil\r\n" +
            "Felmeddelelse: \"%0:s\"";

        public const string cCompressedPrintout = "Komprimeret udskrift";

        /// <summary>
        /// Quotes a setting name and the menu path to it. These should match the captions the
        /// options dialog shows, or the text points the user to something they cannot find.
        /// </summary>
        public const string cSearchOnSupportPageDemandsInternetConnection =
            "Der søges efter indhold via internettet! Er det ok at fortsætte dermed?\r\n\r\n" +
            "Denne besked viser fordi \"Spørg altid før brug af internettet\" er tilvalgt, dette kan ændres vha. menuen Værktøjer, Indstillinger og fanebladet Internet.";

        /// <summary>
        /// Three warnings cover three cases: opening a file outside the check-in/check-out folders,
        /// opening a network file that has a local checked-out copy, and opening a local
        /// checked-out file. The latter two end with a yes/no question; the first is only a
        /// statement.
        /// </summary>
        public const string cSimpleCheckinCheckoutFileLocationWarning = "Du åbner en fil som ligger udenfor de mapper som ind-/udtjekningen håndterer.";

        public const string cSimpleCheckinCheckoutLockWarning =
            "Filen du åbner ligger på netværket men du har udtjekket den til en lokal mappe. Hvis du åbner den på netværket kan ikke skrive til filen. " +
            "Vil du åbne den udtjekkede fil i stedet?";

        public const string cSimpleCheckinCheckoutstatusWarning =
            "Filen du åbner ligger lokalt under udtjekkede filer. Hvis du åbner den vil programmet arbejde lokalt med udtjekkede filer. Vil du indlæse filen?";

        /// <summary>
        /// Three slots in the closing sentence, filled in the order given. The text has no line
        /// breaks, so long values lengthen a single line.
        /// </summary>
        public const string cCantRemovecheckoutFile = "Det går ikke at slette en udtjekket fil. Filen er udtjekket af %0:S %1:S %2:S.";
        /// <summary>
        /// The d in %0:d and %1:d is the integer conversion letter, so these slots take counts of
        /// folders and files rather than text. cFoundFolder is the same message without the file
        /// count.
        /// </summary>
        public const string cFoundFolderAndFiles = "Fundet %0:d bibliotek og %1:d filer.";
        public const string cFoundFolder = "Fundet %0:d bibliotek";
        public const string cSearchFinished = "Søgning afsluttet. Vil du fortsætte søgningen fra begyndelsen?";
        /// <summary>
        /// Lower-case s marker inside escaped quotes, so the search text appears quoted, for
        /// example Kan ikke finde teksten "abc".
        /// </summary>
        public const string cCantFindText = "Kan ikke finde teksten \"%0:s\".";
        public const string cOutcheckedFileRestriction = "Du arbejder lokalt med udtjekkede filer og så kan du ikke åbne filer uden for mappen \"NJ lokala filer\" på skrivbordet.";
        public const string cPasswordProtected = "* Password-beskyttet *";
        /// <summary>
        /// The slot opens the text inside escaped quotes, followed by " - " and the explanation.
        /// </summary>
        public const string cFileStoredLaterThanCurrVersion = "\"%0:s\" - Revisionfilen (.wka) du gemt i en senere version af programmet. Opdater til seneste version af programmet for at kunne åbne revisionsfilen.";
        public const string cFileStoredLaterToConvert = "\"%0:s\" - Revisionsfilen er gemt i en tidligere version af programmet som ikke kan konverteres. Filen skal senest have været gemt i 2011.3 versionen for at kunne åbnes i programmet";

        public const string cDoYouWantToTransferValues =
            "Vil overfører beregnet værdi for resultatfejl og grænse for væsentlig post? Eksisterende værdi vil blive erstattet.";

        public const string cAllSelectionQueriesWillBeDisconnected_AreYouSure =
            "Alle Udvalgs-spørgsmål vil blive fjernet fra Udførelse - Regnskabsposter. Tilpasninger og rapporter vil blive slettet.\r\nVil du fortsætte?";

        public const string cYouAreNotSupposedToOpenThisFile = "Filen du forsøger at åbne er låst af ClientView, da den er tjekket ud. Filen skal åbnes fra den arkivmappe som ClientView har oprettet.";
        public const string cGeneralSaveErrorMsg = "Fejl ved gemning \"%0:S\"";
        /// <summary>
        /// Most header labels end with a colon and no space, while cHeaderCustomerText ends with ":
        /// " and cHeaderIndexText has no colon at all. Code placing a value after them has to add
        /// its own gap except after the customer label.
        /// </summary>
        public const string cHeaderIndexText = "Indeks";
        public const string cHeaderCustomerText = "Kunde: ";
        public const string cHeaderPreparedByText = "Udført af:";
        public const string cHeaderSignedByText = "Sign:";
        public const string cHeaderDateText = "Dato:";
        public const string cHeaderPageText = "Side:";
        public const string cHeaderApprovedByText = "Godkendt af:";
        public const string cHeaderFinancialYearText = "Regnskabsår:";
        /// <summary>
        /// Holds the same text as cPrinted, but the two are separate constants, so editing one
        /// leaves the other unchanged.
        /// </summary>
        public const string cFooterPreDateTimeText = "Udskrevet:";
        public const string cGiveNewSieFilePathMessage = "Angiv SIE-filens nye placering";
        /// <summary>
        /// Two pairs; the second lists two patterns separated by a semicolon, so choosing it shows
        /// files with either extension.
        /// </summary>
        public const string cSieFilesFilterMessage = "Alle filer (*.*)|*.*|SIE-filer (*.se; *.00a)|*.se;*.00a";
        public const string cNot_connected_to_Klient = "Du mangler forbindelse til ClientView og kan derfor ikke foretage overførsel af klienter. Tjek at du har valgt at Revision skal forbindes til ClientView. Dette foretages under Værktøj/indstillinger nederst i dialogboksen.";
        public const string cUserNameInstanceUsed = "Er der åbnet andre kopier med samme brugernavn?";
        /// <summary>
        /// Two lines: a short heading, then the rule that a user name may contain only letters and
        /// digits.
        /// </summary>
        public const string cInvalidUserName = "Forkert brugernavn\r\nBrugernavn kan kun indeholde bogstaver og tal.";
        public const string cPrintReport_PageDoesNotExists = "\"%0:S\" eksisterer ikke. Du må gå ind på siden for at aktivere den.";
        public const string cCategoryTemplateText = "Skabeloner -";
        /// <summary>
        /// Each role label ends with its short code in parentheses. The client-responsible role has
        /// an older and a current wording that both carry the code KA.
        /// </summary>
        public const string cClientResponsibleOld = "Klientansvarlig (KA)";
        public const string cClientResponsible = "Klientansv./godkendt revisor(KA)";
        public const string cAuditResponsible = "Revisionsansvarlig revisor(RA)";
        public const string cDataResponsible = "Dataansvarlig (DA)";
        public const string cClosingResponsible = "Bogføringsansvarlig (BA)";
        public const string cAccountingResponsible = "Regnskabsansvarlig (REGN)";
        /// <summary>
        /// Five employee labels numbered 1 to 5, with the short codes Med1 to Med5.
        /// </summary>
        public const string cEmployee1 = "Medarbejder 1 (Med1)";
        public const string cEmployee2 = "Medarbejder 2 (Med2)";
        public const string cEmployee3 = "Medarbejder 3 (Med3)";
        public const string cEmployee4 = "Medarbejder 4 (Med4)";
        public const string cEmployee5 = "Medarbejder 5 (Med5)";
        public const string cSecretary = "Sekretær (Sek)";
        public const string cRevisorREL = "Revisorelev (REL)";
        public const string cRevisortra = "Revisortrainee (RTR)";
        public const string cRevisorBog = "Bogholder (Bog)";
        public const string cRevisorAss = "Revisorassistent(Ass)";
        public const string cRevisorRev = "Revisor(Rev)";
        public const string cRevisorRME = "Revisor Merkonom (RME)";
        public const string cRevisorHDR = "Revisor HD R (HD (R))";
        public const string cRevisorFIBA = "Revisor Finansbachelor (FIBA)";
        public const string cRevisorHA = "Revisor HA (HA)";
        public const string cRevisorCMA = "Revisor CMA (CMA)";
        public const string cClosingBooks = "Årsafslutning";
        public const string cDoYouWantToDeleteTheAuditAction = "Vil du slette udvalgte handlinger?";
        public const string cAll = "Alle";
        public const string cNotesOrStatusWarning = "Du har notering eller status markeret på handlingen! Hvis du afmarkerer, forsvinder disse. Vil du afmarkere?";
        public const string cAnnualReport = "Årsregnskab";
        public const string cClickToShow = "Den valgte handling vises ikke i arbejdsprogrammet. For at vise handlingen i arbejdsprogrammet klikker du i feltet til venstre for handlingen eller anvende knappen \"Marker\".";
        public const string cCompanyDocuments = "Bolagshandlingar (Bolagsverket)";
        public const string cWhenAlreadyContainsDataDoYouWantToOverwrite = "Tidpunktet indeholder data! Vil du overskrive?";
        public const string cPeriodClosing = "Perioderegnskab";
        public const string cAssessmentOfMaterialityAndRisk = "Vurdering af væsentlighed og risiko";
        public const string cDeclarationCompany = "Selskabsselvangivelse";
        public const string cReportToBoarsOnlyAllowedWithNotes = "Ledelsesbrev (BTL) kan kun dannes når der noteret bemærkninger.";
        public const string cModificationOnlyAllowedWithNotes = "Modificering af erklæring (ME) kan kun dannes når der noteret bemærkninger.";
        public const string cDeclarationPrivate = "Personlig selvangivelse";
        public const string cMsg1421 =
            "Der forekommer poster, som ikke er væsentlige, men er sat til iboende risiko eller kontrolrisiko. Disse risici slettes hvis du fortsætter. Vil du fortsætte?";
        public const string cDataProcessing = "Databehandling";
        /// <summary>
        /// Control risk, inherent risk and materiality each have four constants, Blank, Low, Medium
        /// and High, and all three scales use the same words Lav, Middel and Høj. They are separate
        /// constants, so a change of wording has to be made on each scale.
        /// </summary>
        public const string cControlRisk_Blank = "";
        public const string cControlRisk_Low = "Lav";
        public const string cControlRisk_Medium = "Middel";
        public const string cControlRisk_High = "Høj";
        public const string cInherentRisk_Blank = "";
        public const string cInherentRisk_Low = "Lav";
        public const string cInherentRisk_Medium = "Middel";
        public const string cInherentRisk_High = "Høj";
        public const string cMateriality_Blank = "";
        public const string cMateriality_Low = "Lav";
        public const string cMateriality_Medium = "Middel";
        public const string cMateriality_High = "Høj";
        /// <summary>
        /// The type-of-control entries are short codes, while the internal-control entries that
        /// follow spell out manual, IT-based and combined controls in full words, plus an entry for
        /// no system review.
        /// </summary>
        public const string cTypeOfControl_Blank = "";
        public const string cTypeOfControl_ManualControls = "Manuel";
        public const string cTypeOfControl_ManualControlsItDependent = "Manuel-IT";
        public const string cTypeOfControl_ApplicationControls = "App";
        public const string cTypeOfControl_GeneralItControls = "IT-Gen";
        public const string cInternalControl_NoSystemReview = "Ingen systemrevision";
        public const string cInternalControl_ManualControls = "Manuelle kontroller";
        public const string cInternalControl_ItDependentControls = "IT-baserede kontroller";
        public const string cInternalControl_ManualAndItControls = "Manuelle + IT";
        /// <summary>
        /// Combined risk has a Blank entry and five graded entries from Lowest to Highest. Its
        /// words Minimal, Lav, Moderat and Høj differ from the three-level scales above.
        /// </summary>
        public const string cCombinedRisk_Blank = "";
        public const string cCombinedRisk_Lowest = "Minimal";
        public const string cCombinedRisk_Lower = "Lav";
        public const string cCombinedRisk_Medium = "Moderat";
        public const string cCombinedRisk_Higher = "Høj";
        public const string cCombinedRisk_Highest = "Høj";
        /// <summary>
        /// The text of the first constant is quoted word for word inside
        /// cAuditValidation_AnalythicalControl, so changing it means changing that message too.
        /// </summary>
        public const string cSubstantiveTesting_CheckAgainstAnnualReport = "Afstem til årsregnskab";
        public const string cSubstantiveTesting_Obligatory = "Standard handlinger";
        public const string cSubstantiveTesting_Extended = "Udvidet handlinger";
        public const string cSubstantiveTesting_OwnProgram = "Egne handlinger";
        public const string cCheckListGuideText =
            "Er forståelsen af virksomhedens interne kontrol dokumenteret på et overordnet niveau. "
            + "Identificer og vurder eventuelle interne kontroller af betydning for revisionen og udarbejd en konklusion om hvor effektiv den interne kontrol er.";
        /// <summary>
        /// The two halves are joined around a post name. Part 1 ends with a space and part 2 starts
        /// with one, so "Opmapningen til posten " + name + " er brudt..." keeps one space on each
        /// side.
        /// </summary>
        public const string cConnectionToClaimsIsBroken1 = "Opmapningen til posten ";
        public const string cConnectionToClaimsIsBroken2 = " er brudt. Vil du genoprette opmapningen?";
        public const string cBreakConnectionToClaims = "Værdien beregnes på baggrund af revisionsmålet. Vil du fjerne forbindelsen til revisionsmålet?";
        public const string cNoSpecialRiskExists = "Der er ikke registreret betydelige risici.";
        public const string cNoAccess = "Ingen adgang";
        public const string cRegisteredRisks = "Registrerede risici";
        public const string cDeleteAppfromProcess = "Du er ved at slette en applikation der refereres til fra processiderne. Hvis du sletter linjen fjernes applikationen fra processiderne. Er du sikker på at du vil fortsætte?";

        public const string cMsg1431 =
            "Planlægningsmemo";

        public const string cUpdateChecklist = "Er du sikker på, at du vil opdatere til seneste version af tjeklisten, samt slette alle noteringer m.v.?";
        public const string cUpdateCustomerKnowledge = "Er du sikker på, at du vil opdatere til seneste version af kundekendskabslisten, samt slette alle noteringer m.v.?";
        public const string cRemoveWcgwQuestion = "Er du sikker på du vil slette den valgte \"hvad kan gå galt\"?";
        public const string cNoApplicationExist = "Der er ingen applikation på siden IT-system";

        public const string cMsg1432 =
            "Sammenfattende memo";

        public const string cMsg1433 =
            "På denne side kan du lave sammenfattende noteringer om de forskellige processer. Siden fungerer  som et kontrolpanel, hvor du kan"
            + "indstille hvilke specifikke dele, du ønsker at beskrive nærmere. Ved at markere eller afmarkere ex \"Lager\" vises eller skjules den bestemte side.\r\n"
            + "Se evt vejledning for tilpasning test og interne kontroller.";

        public const string cNodeCanAutomaticalyBeRemovedMsg = "Du kan ikke vedhæfte filer til denne linje, da programmet opdaterer dokumentlinjerne automatisk.";
        public const string cNoImportedSie4 = "Du har ikke importeret en SIE4-fil.\r\n\r\nFor at kunne anvende Flerårsdiagram, Test af transaktioner eller kontrolspørgsmål, kræves at en SIE4-fil, med alle transaktioner, er importeret i revisionsfilen.";
        public const string cNoInternetConnectionSettingMsg = "Ifølge dine indstillinger, har du ingen internetforbindelse. Ændre typen af ??forbindelsen i setup dialogen for at udføre denne handling.";
        /// <summary>
        /// The _HelpId values are identifiers rather than Danish prose: most follow the pattern
        /// Name_MONITOR and a few are bare words. Several members share a value, for example both
        /// check-list frames use CheckList and both error-notation summary members use
        /// ErrorNotationSummary_MONITOR, so changing one value does not change its twin.
        /// </summary>
        public const string cDocumentationGuide_HelpId = "DokumentationsGuide_MONITOR";
        public const string cEvalOfMaterialityAndRiskPlanning_HelpId = "EvalOfMaterialityAndRiskPlanning_MONITOR";
        public const string cAuditStepFrame_HelpId = "Actiondatabase";
        public const string cWorkPaperFrame_HelpId = "WorkPaperResult_MONITOR";
        public const string cFundamentalDataFrame_HelpId = "FundamentalData_MONITOR";
        public const string cPlanning_RiskAnalysisFrame_HelpId = "RiskAnalysisPlanning_MONITOR";
        public const string cPlanning_EvaluationOfInternalControlFrame_HelpId = "EvalOfInternalControlPlanning_MONITOR";
        public const string cPlanning_RelationLetterFrame_HelpId = "RelationLetter_MONITOR";
        public const string cPlanning_EventsAndObservationsPlanningFrame_HelpId = "EventsAndObservationsPlanning_MONITOR";
        public const string cPlanning_EventsAndObservationsPlanning2Frame_HelpId = "EventsAndObservationsPlanning2_MONITOR";
        public const string cPlanning_PreparationMeetingFrame_HelpId = "Planeringsmöte";
        public const string cPlanning_EngagementLetterFrame_HelpId = "EngagementLetter_MONITOR";
        public const string cPlanning_EvalEmphasisAndMethodPlanningFrame_HelpId = "EvalEmphasisAndMethodPlanning_MONITOR";
        public const string cPlanning_InstructionsFrame_HelpId = "InstructionsPlanning_MONITOR";
        public const string cPlanning_BudgetFrame_HelpId = "BudgetPlanning_MONITOR";
        public const string cPlanning_SelectionFrame_HelpId = "SelectionPlanning_MONITOR";
        public const string cPlanning_SummaryFrame_HelpId = "SummaryPlanning_MONITOR";
        public const string cErrorNotationSummaryFrame_HelpId = "ErrorNotationSummary_MONITOR";
        public const string cAssignmentEntryFrame_HelpId = "AssignmentEntry_MONITOR";
        public const string cCompanyDescriptionFrame_HelpId = "FTGB";
        public const string cKeyRatioCompanyDescriptionFrame_HelpId = "KeyRatioCompanyDescription_MONITOR";
        public const string cMaterialityNumberCompanyDescriptionFrame_HelpId = "MaterialityNumberCompanyDescription_MONITOR";
        public const string cSummaryCompanyDescriptionFrame_HelpId = "SummaryCompanyDescription_MONITOR";
        public const string cInregularityAndErrorsCompanyDescriptionFrame_HelpId = "InregularityAndErrorsCompanyDescription_MONITOR";
        public const string cItEnvirotmentCompanyDescriptionFrame_HelpId = "ItEnvirotmentCompanyDescription_MONITOR";
        public const string cInformationSystemCompanyDescriptionFrame_HelpId = "InformationSystemCompanyDescription_MONITOR";
        public const string cBookkeepingPrinciplesCompanyDescriptionFrame_HelpId = "BookkeepingPrinciplesCompanyDescription_MONITOR";
        public const string cGenericCheckListViewFrame_HelpId = "CheckList";
        public const string cCheckListViewFrame_HelpId = "CheckList";
        public const string cClosingAuditHeadFrame_HelpId = "ClosingAuditHead_MONITOR";
        public const string cRoutineDescriptionConsiderFrame_HelpId = "RoutineDescriptionConsider_MONITOR";
        public const string cRoutineDescriptionHeadFrame_HelpId = "RoutineDescriptionHead_MONITOR";
        public const string cRoutineDescriptionFrame_HelpId = "RoutineDescription";
        public const string cDescriptionListFrame_HelpId = "Friendship_MONITOR";
        public const string cIncommingBalanceFrame_HelpId = "Genomgång_av_ingående_balanser_RS_510_";
        public const string cErrorNotationSummary_HelpId = "ErrorNotationSummary_MONITOR";
        public const string cSummaryReview_HelpId = "SummaryReview_MONITOR";
        public const string cAuditReport_HelpId = "Revisionsberättelse";
        public const string cAPTAResultGraph_HelpId = "APTAResultGraph";
        public const string cAPTABGrossGraph_HelpId = "APTABGrossGraph";
        public const string cAPTALiquidityGraph_HelpId = "APTALiquidityGraph";
        public const string cAPTAReviewGraph_HelpId = "APTAReviewGraph";
        public const string cAPTADiagramTop_HelpId = "APTADiagramTop";
        public const string cAPTATest_HelpId = "APTATest";
        public const string cIncommingBalance_HelpId = "IncommingBalance_MONITOR";
        public const string cGrunduppgifter_Avsnittsindelning_HelpId = "Grunduppgifter_Avsnittsindelning";
        public const string cAssessmentAssessMFrame_HelpId = "AssessmentAssessM_MONITOR";
        public const string cAssessmentAccountingNoteFrame_HelpId = "AssessmentAccountingNote_MONITOR";
        public const string cAssessmentNoteFrame_HelpId = "AssessmentNote_MONITOR";
        public const string cAssessmentCashFlowFrame_HelpId = "AssessmentCashFlow_MONITOR";
        public const string cAssessmentKoncernFrame_HelpId = "AssessmentKoncern_MONITOR";
        public const string cEvaluationOfAchievedAuditFrame_HelpId = "EvaluationOfAchievedAudit_MONITOR";
        public const string cReviewAccountsHeadFrame_HelpId = "ReviewAccountsHead_MONITOR";
        public const string cReviewAccountsFrame_HelpId = "ReviewAccounts_MONITOR";
        public const string cStartplanningheadFrame_HelpId = "Startplanninghead_MONITOR";
        /// <summary>
        /// cMsg991 to cMsg995 are statements, while cMsg996 and cMsg997 end with question marks.
        /// cMsg993 and cMsg995 are each two literals joined at compile time, and the first piece of
        /// each ends with a space.
        /// </summary>
        public const string cMsg991 =
            "Klienthonoraret udgør mindre end 20% af revisionsvirksomhedens samlede omsætning i de seneste 5 på hinanden følgende regnskabsår , jf. RL § 26, stk. 1";

        public const string cMsg992 =
            "Revisor har ikke truffet/deltaget i beslutninger, som udelukkende burde varetages af klientens ledelse/ejere";

        public const string cMsg993 =
            "Der er ikke udført opgaver for klienten, som kan så tvivl om revisor objektivitet. " +
            "Er der udført opgaver, som for en velinformeret tredjemand kan vække tvivl om uafhængigheden, er der truffetnødvendige sikkerhedsforanstaltninger for at afværge truslen for selvrevision (kræver yderligere forklaring)";

        public const string cMsg994 =
            "Der foreligger ikke et direkte eller indirekte økonomisk, forretnings- eller ansættelsesmæssigt forhold mellem revisionsvirksomheden og klienten som kan vække tvivl om uafhængigheden." +
            "Det samme gælder, hvis forholdet vedrører andre personer, der er knyttet til opgaven eller kontrollere dennes udførelse eller revisionsvirksomhedens netværk.";

        public const string cMsg995 =
            "Revisor har ikke, eller kun i begrænset omfang, optrådt som partsrepræsentation for klienten. " +
            "Har revisor optrådt på vegne af klienten, i forhold, som for en velinformeret tredjemand kan vækketvivl om uafhængigheden, er der truffet nødvendige sikkerhedsforanstaltninger for at afværge truslen for partiskhed (kræver yderligere forklaring)";

        public const string cMsg996 = "Dette påvirker ikke vurdering af revisors uafhængighed?";
        public const string cMsg997 = "Klientforholdet kan accepteres/fortsættes?";
        public const string cMsg1437 = "Overført fra basisoplysninger.";
        public const string cMsg1314 = "Indledende handlinger";
        public const string cExplainHowToOpenOldFormat = "VIGTIGT! For at kunne åbne en fil fra Solritia Dalnovik må du ændre filformat i Åben-dialogen til gamle revisionsfiler (*.rev).";
        /// <summary>
        /// Three save-path warnings, one for each way a file's location can differ from the chosen
        /// working mode; all three end with a yes/no question about saving in that folder. The
        /// first is two pieces, and its first piece ends with a space.
        /// </summary>
        public const string cSimpleChechInOrOutSavePathWarning =
            "Du har valgt at arbejde med \"ind- og udtjekning i standard netværk\". " +
            "Men filen du vil gemme ligger ikke i den angivne netværksmappe eller lokalmappe. Er du sikker på at du vil gemme filen i den angivne mappe?";
        public const string cSimpleChechInOrOutSaveNotInNetworkFolderWarning =
            "Du arbejder på netværk men filen du vil gemme ligger lokalt. Er du sikker på at filen skal gemmes i den angivne mappe?";
        public const string cSimpleChechInOrOutSaveNotInLocalFolderWarning =
            "Du har valgt at arbejde lokalt, men filen du vil gemme ligger ikke i den lokale mappe. Er du sikker på, du vil gemme filen i mappen?";
        public const string cMsg1496 = "Det finns endast tolv perioder inlästa. Diagrammet kommer att bli tomt och kommer inte att visas.";
        /// <summary>
        /// Contains &lt;b&gt; and &lt;/b&gt; tags and two \r\n, so it reads as written only in a
        /// control that renders that markup. A plain message box shows the tags literally.
        /// </summary>
        public const string cFunction_not_activated = "<b>Konto-/månedsmatrix er ikke aktiveret</b>\r\n\r\nFor at få tilgang til funktionen konto-/månedsmatrix skal du have Transaktionsanalyse installeret og aktiveret.Kontakt salg for yderligere oplysninger: salg@leverandor.example.";
        public const string cAllOpenDocumentsWillBeClosed = "Alle åbne dokumenter lukkes. Vælg ja for at gemme disse nu eller nej for at afbryde opdateringen af programmet.";
        public const string cUpdateTextQuestion = "Er du sikker på du vil opdatere til seneste version af tjeklisten samt fjerne alle noteringer m.v.?";
        public const string cMsg1145 = "Opsummering af resultat- og klassificeringsfejl";
        public const string cMsg701 = "Noterede fejl";
        public const string cMsg758 = "Godkendt af";
        public const string cMsg1147 = "Konstaterede fejl";
        public const string cMsg1148 = "Stikprøvestørrelse";
        public const string cMsg1154 = "Sammenfatning";
        public const string cMsg1157 = "Korrigeret";
        public const string cMsg1158 = "Populationen";
        public const string cMsg1159 = "Klassificering";
        /// <summary>
        /// cMsg1220 to cMsg1231 are acceptance statements about the client and the task, and
        /// cMsg1232 states the overall conclusion that both can be accepted.
        /// </summary>
        public const string cMsg1220 = "Vi har modtaget tilfredsstillende svar på vores henvendelse til tidligere revisor om dennes fratræden, og er ikke blevet gjort bekendt med forhold som betyder, at klienten ikke kan accepteres (Ny opgave)";
        public const string cMsg1221 = "Der er ikke konstateret forhold vedrørende vores vurdering af vores habilitet, som betyder at klienten ikke kan accepteres";
        public const string cMsg1222 = "Samarbejdet med virksomhedens ejere/ledelse vurderes at kunne foregå på en gensidig tillidsfuld og tilfredsstillende måde. Der er ikke forhold som tyder på, at ejernes/ledelsens etiskeholdninger og integritet er mangelsfuld, eller omstændigheder som kan påvirke vurderingen af vores samarbejde";
        public const string cMsg1223 = "Betjeningen af klienten vurderes ikke at kunne skade vores omdømme";
        public const string cMsg1224 = "Betjeningen af klienten vurderes ikke at skabe problemer i forhold til andre af vores klienter og/eller forretningsforbindelser";
        public const string cMsg1225 = "De forventede tidsfrister fra klientens side er realistiske og medfører ikke utilbørlig pres";
        public const string cMsg1226 = "Der er ingen indikationer på, at klienten ikke har evne/vilje til betale det forventede honorar";
        public const string cMsg1227 = "Revisionsvirksomheden besidder de nødvendige kompetancer og har kapacitet til at kunne udfører opgaven";
        public const string cMsg1228 = "Der er ikke indikationer på, at virksomheden ikke vil kunne fortsætte driften (going concern)";
        public const string cMsg1229 = "Legitimationskrav i henhold til lov om hvid-/sortvaskning er opfyldt";
        public const string cMsg1230 = "Der er ikke konstateret andre væsentlige forhold som kan påvirke vores bedømmelse af klienten og opgaven. Kendskabet til klienten er vurderet tilstrækkelig til at vi har kunnet vurdere klientforholdet og opgaven";
        public const string cMsg1231 = "Den professionelle risiko er vurderet til lav eller moderat (Høj professionel risiko kræves yderligere forklaring på, hvilke overvejelser der skal foretages, for at reducere revisionsrisikoen til et acceptabelt niveau)";
        public const string cMsg1232 = "Kundeforholdet og opgaven kan accepteres";
        /// <summary>
        /// Two slots separated by ", ", then a line break before the read-only notice and the
        /// question.
        /// </summary>
        public const string cCheckedOut_FileIsCheckout = "Filen er tjekket ud af %0:S, %1:S. \r\nFilen er \"Read only\". Vil du åbne den alligevel?";
        public const string cFileNotSavedWithThisApplication = "Denne fil er ikke gemt i Revision. Den kan ikke åbnes i programmet.";
        public const string cFileSavedInLaterVersion = "Klientfilen (.wka) er fra en senere version af programmet.";
        public const string cFileIsTooOld = "Klientfilen (.wka)er gemt i en tidligere version \r\naf programmet som ikke kan åbnes i denne aktuelle version.";
        public const string cWrongVersionOfFormClassesInRootZip = "Forkert version af filen Root.jar.";
        public const string cFromFolderError = "Fra-stihenvisningen er ikke korrekt.";
        public const string cToFolderError = "Til-stihenvisningen er ikke korrekt.";
        public const string cMsg1002 = "Bogføring";
        public const string cMsg1003 = "Regnskabsafslutning";
        public const string cMsg1004 = "Opstilling af regnskab";
        public const string cMsg1005 = "Skatteregnskab";
        public const string cMsg1006 = "Indberetning af moms og løn mv";
        /// <summary>
        /// Eight revenue bands in millions of kroner (MDKK), in ascending order from below 1 to
        /// above 499. They are separate constants, so any list built from them takes its order from
        /// the code that adds them.
        /// </summary>
        public const string cMsg1287 = "< 1 MDKK";
        public const string cMsg1288 = "1 - 2 MDKK";
        public const string cMsg1289 = "2 - 4 MDKK";
        public const string cMsg1290 = "5 - 9 MDKK";
        public const string cMsg1291 = "10 - 49 MDKK";
        public const string cMsg1292 = "50 - 99 MDKK";
        public const string cMsg1293 = "100 - 499 MDKK";
        public const string cMsg1294 = "> 499 MDKK";

        public const string cMsg1492 = "Væsentlige regnskabsmæssige- og revisionsmæssige forhold";

        public const string cMsg1493 = "Opdatering af vurderingen af intern kontrol";

        public const string cMsg1494 = "Opsummering af fejl og afvigelser";

        public const string cMsg1495 = "Konklusion";

        /// <summary>
        /// cMsg1182 to cMsg1184 tell which limit is exceeded: result errors, classification errors,
        /// or both.
        /// </summary>
        public const string cMsg1181 = "Marginal:";
        public const string cMsg1182 = "Grænsen for resultatfejl er overskredet";
        public const string cMsg1183 = "Grænsen for klassificeringsfejl er overskredet";
        public const string cMsg1184 = "Grænserne er overskredet";
        public const string cMsg1200 = "Øvrigt";
        public const string cMsg1422 = "OBS! Hvis du opdatere nøgletallene skal dine kommentarer måske korrigeres. Ændringerne kan ikke fortrydes. Vil du fortsætte?";
        public const string cCurrentFile = "Aktuel fil";
        public const string cFileLocked = "Filen er låst";
        /// <summary>
        /// Upper-case Y and D are not .NET custom date specifiers, so DateTime.ToString with this
        /// text copies those letters unchanged and only MM becomes the month. The text serves as a
        /// format only for code that reads these tokens itself.
        /// </summary>
        public const string cDateYearFormat = "YYYY-MM-DD";
        public const string cMsg268 = "Erstat tekst";
        public const string cMsg269 = "Ændre Virksomhedsnavn/beskrivelse";
        public const string cMsg849 = "Du kan ikke have en Revision åben, når du skifter mellem at arbejde lokalt eller på netværk.";
        public const string cNoConnectKlient = "Det var ikke muligt at afslutte ClientView.";
        public const string cClients = "Klienter";
        public const string cMsgError10084 = "Filen er beskyttet med adgangskode. Indtast venligst et password.";
        public const string cPassWord = "Password:";
        public const string cMsgError10144 = "Fejl ved sletning af fil.";
        public const string cMsgError856 =
            "Du kan ikke ændre stien når du arbejder lokalt med ClientView.\r\n\r\n" +
            "Når du arbejder lokalt med ClientView så anvend mappen \"Udtjekkede filer\" på skrivebordet.";
        public const string cMsgError1448 = "Revision har ingen forbindelse til Klientdatabasen.";
        public const string cMsg1373 = "Ingen Adgang";
        /// <summary>
        /// %0:S is the file's current name and %1:S the name it is given; cMsg1394 uses the same
        /// two-slot order.
        /// </summary>
        public const string cMsg1393 = "To forskellige brugere har ændret samme fil. %0:S omdøbes til %1:S.";
        public const string cMsg1394 = "Ved forsøg på at kopiere filen: %0:S til filarkivet viste det sig, at der lå en fil i forvejen med samme navn. Filen får derfor navnet %1:S";
        public const string cMsg1414 = "Klientnr., regnskabssår samt opgavebemanding skal være oprettet før fildelning kan ske.";
        public const string cMsg1371 = "Der er ikke foretage deling af revisionsfilen. Deling af filen skal ske til mindst 2 brugere.";
        public const string cMsgSavePresets = "Gem forudindstillingerne";
        public const string cMsgNameOfPresets = "Navn på standard:";
        public const string cMsg229 = "Filen %0:S findes allerede. Vil du erstatte den eksisterende fil?";
        public const string cMsg10234 = "Sammenlægningen afbrydes. Kan ikke åbne filen %0:S.";
        public const string cNoItemsToPrint = "Det findes ikke noget at udskrive.";
        public const string cCompleteConfirmation = "Filen vil blive genoprettet. Alle delte filer, der er knyttet til denne klientfil, vil på én gang blive fjernet. Vil du fortsætte?";

        public const string cBureau_MultiUser_Info_Label =
            "Revisionsfilen skal tjekkes ud af ClientView før den kan deles.(Filen skal sammenlægges, inden indtjekning sker i ClientView)";

        public const string cMsg619 = "Klienter";
        public const string cMsg620 = "SIE-import";
        public const string cMsg272 = "Import fra Årsafslutning";
        public const string cMsg10425 = "Import fra Compact";
        public const string cMsg621 = "Skabeloner";
        public const string cMsg1340 = "Eksterne skabelondokument";
        public const string cMsg979 = "Sikkerhedskopier af revisionsfiler";
        public const string cMsg1415 = "Sikkerhedskopier af delte filer";
        public const string cAttachmentPathCaption = "Vedhæftede filer";
        public const string cMsg240 = "Kan ikke håndtere mappen for den aktuelle klient, fordi det ikke kunne oprettes.";
        public const string cMsg274 = "Alle nødvendige oplysninger for overførsel til kunden er ikke afsluttet.\r\nOplysninger der skal udfyldes er:  virksomhedsnavn, CVR-nr, klientnummer, og virksomhedsform.";
        public const string cMsg288 = "Revision kræver at du har version 2.3 eller senere af ClientView installeret.";
        public const string cNoInternetConnectionInSettings = "Der er ikke nogen internetforbindelse. Ændre type forbindelse i under Indstillinger til at udføre denne handling.";

        public const string cMsg850 =
            "ClientView er tilgængelig i netværket. Vil du ændre indstillinger fra at arbejde lokal til at tilkoble til ClientView?";

        public const string cMsg851 =
            "Tilkoblingen til ClientView fejlede. Revisionsprogrammet har, for at kunne starte, fjernet tilkoblingen ClientView. Tilkoblingen finder du under Værktøj/Indstillinger.";

        public const string cMsg855 = "Kan ikke downloade mappen for den aktuelle klient, fordi det ikke er registreret i ClientView.";
        public const string cBuraeuConnectionDBWaitText = "Tilslutter ClientView...";

        public const string cShowDetailInfo = "Vis poster";
        public const string cCloseDetailInfo = "Skjul poster";
        public const string cAuditValidation_Missing_connection = "Betydelig risiko er registreret men ingen handling er valgt";
        /// <summary>
        /// %0:S names the page, and %1:S sits in square brackets at the end of the sentence.
        /// </summary>
        public const string cAuditValidation_EssentialClaimTest = "På siden %0:S mangler handlinger for væsentlige påstande [%1:S]";
        public const string cAuditValidation_EssentialClaimTestDescription = "";
        public const string cAuditValidation_StatusTest = "På siden %0:S findes handlinger uden status";
        public const string cAuditValidation_StatusTestDescription = "";
        public const string cAuditValidation_AnalythicalControl = "%0:S sat til \"Afstem til årsregnskab\" men handlinger er tilvalgt";
        public const string cAuditValidation_AnalythicalControlDescription = "";

        public const string cAuditValidation_StepsInPostLackMandatoryInformation =
            "I handlingsbanken for posten %0:S findes handlinger som mangler enten tidspunkt for udførelse eller tilknytning af revisionsmål til den valgte handling.";

        public const string cAuditValidation_StepsInPostLackMandatoryInformationDescription = "";
        public const string cAuditValidation_MissingFinancialYear = "Regnskabsår mangler.";
        public const string cAuditValidation_MissingFinancialYearDescription = "For at kunne gennemføre revisionen skal der oprettes et regnskabsår";
        public const string cAuditValidation_SsnIsMissing = "Klientnr. mangler.";
        public const string cAuditValidation_SsnIsMissingDescription = "CVR-nr mangler";
        public const string cRoutineDes_IT_Label3Caption = "Konklusion på generelle IT-kontroller";
        public const string cRoutineDes_IT_ConclusionOfTestsLabelCaption = "Konklusion på test af generelle IT-kontroller";
        public const string cRoutineDes_IT_TestplanICLabelCaption = "Test af generelle IT-kontroller";
        public const string cRoutineDes_IT_Label29Caption = "Typer af kontroller";
        public const string cRoutineDes_IT_ShowDetailsMvCheckBoxCaption = "Test af generelle IT-kontroller ska udføres";
        public const string cReferenceCaption = "Reference";
        public const string cAuditStepAndQueryColumnCaption = "Handling/Udvalg";
        public const string cNumberOfReportsCaption = "Antal rapporter";
        public const string cDoYouWantToRemoveReportMsg = "Vil slette rapporten \"%0:S\"?";
        public const string cDoYouWantToRemoveSelectionQueryMsg = "Vil du slette \"%s\"?";
        public const string cAuditValidation_NotConnectedAccounts = "Der findes ikke tilknyttede konti i posttypeinddelingen.";
        public const string cAuditValidation_NotConnectedAccountsDescription = "Gå til posttypeinddelingen og fanen \"Konti uden tilknytning\"";
        /// <summary>
        /// cAuditValidation_NotZero is the one-line heading, and cAuditValidation_NotZeroText is
        /// the two-line explanation, joined at compile time with \r\n after its first sentence.
        /// </summary>
        public const string cAuditValidation_NotZero = "Sum aktiver - sum egenkapital og gæld går ikke i nul";
        public const string cAuditValidation_NotZeroText = "Summen af aktiver og passiver ikke er ikke ens.\r\n" +
                                                            "Kontroller at der ikke findes poster uden tilknytning, samt at der er foretaget disponering af årets resultat";
        /// <summary>
        /// Ends with "for ", so a post name appended directly follows the space.
        /// cAuditValidation_ConnNoKeyRatio ends with "... " and its Description twin with ": ";
        /// otherwise the two key-ratio texts are the same.
        /// </summary>
        public const string cAuditValidation_ConnNoPost = "Kobling til post/regnskabslinje i posttypeinddelingen mangler for ";
        public const string cAuditValidation_ConnNoKeyRatio = "Kobling til nøgletal mangler i posttypeinddelingen for... ";
        public const string cAuditValidation_ConnNoKeyRatioDescription = "Kobling til nøgletal mangler i posttypeinddelingen for: ";
        public const string cRoundRowCaption = "Afrundingslinje";
        /// <summary>
        /// A GUID written in braced form, which Guid.Parse accepts; changing any character gives a
        /// different GUID. Because of the braces, passing it to string.Format as a format throws
        /// FormatException.
        /// </summary>
        public const string cRoundRowId = "{AFF595C1-1A22-453F-838F-E6278D977344}";
        public const string cWarning_UpdateGuideTexts = "Er du sikker på, at du vil opdatere alle vejledningstekster på arbejdssiderne?";
        public const string cPrintDlg_Printouts = "Tilgængelige udskrifter";
        public const string cPrintDlg_NoOfPrintouts = "Antal";
        public const string cPrintDlg_Edit = "Ændre";
        public const string cPrintDlg_Options = "Indstillinger";
        public const string cNoTemplateLoaded = "Ingen skabelon indlæst";
        /// <summary>
        /// The slot is an unindexed %s, unlike the %0:S form used in most texts here.
        /// </summary>
        public const string cMvViewNotCreated = "Det findes ingen notering på siden \"%s\" at hente.";

        public const string cCurrentRomanagerLabel = "Nuværende posttypeinddeling: ";
        public const string cRowmanagerImported = "Import fra Årsafslutning";
        public const string cDoYouWantToDeleteDGD_AreYouSure = "Dokumentskabelonen slettes permanent fra filen. Dette kan ikke fortrydes, selvom du vælger at annullere dialogen, uden at hente skabelonen igen.";
        public const string cCurrentATGlabel = "Nuværende handlinger: ";

        public const string cOverallAuditStrategy = "Overordnet revisionsstrategi";
        public const string cLetterToBoard_ReportName = "Ledelsesbrev";
        public const string cPm_ReportName = "Revisornotat";
        public const string cAskIfISADialogIsToBeUsed = "Aktuelt regnskabsår starter 1/1 - 2011 eller senere. Vil du vælge ny beregningsdialog for fastsættelse af væsentlighed (ISA 320)?";
        public const string cMsg1487 = "Er du sikker på, at du vil opdatere feltet? Foretagede ændringer vil blive slettet.";
        public const string cNoPrinterInstalledErrMsg = "Der skal være en printer installeret for at kunne starte dette program.";
        /// <summary>
        /// Materiality labels. LabelMatriality2 breaks after its first line with \r\n, so the
        /// control showing it needs room for two lines.
        /// </summary>
        public const string LabelMatriality1 = "Total acceptabel resultatfejl";
        public const string LabelMatriality2 = "Grænse for væsentlig regnskabspost\r\n(Arbejdsvæsentlighed)";
        public const string LabelMatriality3 = "Klassificeringsfejl";
        public const string LabelMatriality4 = "Grænse for fejl som må listeføres";
        public const string LabelMatriality9 = "Övergripande arbetsväsentlighet";
        public const string cMsg791 = "SIE-filen eksisterer ikke";
        public const string cMsg792 = "Årsafslutningsfilen eksisterer ikke. Overførsel kan ikke foretages.";
        public const string cMsg793 = "Revisionsfilen mangler regnskabsår. Overførsel kan ikke foretages.";
        public const string cMsg794 = "Vil du overføre stamdata og saldobalance fra Årsafslutning?";
        /// <summary>
        /// Another unindexed %s slot, placed after "Årsafslutningsfilen: " so the file name follows
        /// the colon.
        /// </summary>
        public const string cMsg794_2 = "Årsafslutningsfilen: %s eksisterer ikke";
        public const string cMsg795 = "Revisionsfilen findes ikke. Overførsel kan ikke foretages.";

        public const string CAttemptToTransferToWrongFile =
            "Overførslen fra Årsafslutning afbrydes. Filen i den angivne sti i Årsafslutning er ikke den samme, som den åbne Revisionsfil. Du må kun have den aktuelle Revisionsfil åben samtidig med overførsel fra Årsafslutning.";

        public const string CAttemptToTransferToWrongFileButIsSharedOrLocked =
            "Overførslen fra Aårsafslutning afbrydes. Filen er enten en delt fil eller ”låst og ikke redigerbar";

        public const string cAskIfTransferAccountRow = "Vil du opdatere posttypeinddelingen i Revision med posttypeinddelingen fra Årsafslutning?";
        public const string cErrorWhenTransferAccountRow = "Posttypeinddelingen kan ikke overføres";

        public const string cMsgTransferAnnualAccount767 =
            "Alle regnskabsår vil blive overført fra Årsafslutning, hvis ikke søge sti til at importere fra Årsafslutning ændret sig i Værktøj/Indstillinger/Directories.";

        public const string cImportFromClosingAcc = "Import udført nedenunder: \"Import fra Årsafslutning\"";
        public const string cConvertMdbToSQLiteError = "Import av avsnittsindelning kunde inte slutföras på grund av att databaskonverteringen misslyckades";
        public const string cWebBrowserNavAddr = "http://shop.example/collections/frontpage/products/sp-revision";
        public const string cYouHaveAnOpenWpTemplate_AskSave = "Tekstbehandlingsskabelonen er åben for redigering, ønsker du at gemme?";
        public const string cFileDoNotExistAnymore = "Filen \"%0:S\" findes ikke i den henviste bibliotek.";
        /// <summary>
        /// The two parts join around a value. Set1 ends without punctuation and Set2 starts with ".
        /// ", so Set1 + value + Set2 reads as one sentence followed by a second.
        /// </summary>
        public const string cStatusOnBureauCanNotBeSet1 = "Dette er en lokal fil som ikke kan ændres";
        public const string cStatusOnBureauCanNotBeSet2 = ". Status kan kan i ændres.";
        public const string cSetStatusOnBureauLinkCaption = "Ændre status i ClientView";
        /// <summary>
        /// Begins with a space so it can be appended straight after a file name or caption.
        /// </summary>
        public const string cBureauSavedLocal = " (Gem lokal)";

        public const string cBureauSave = "ClientView er aktiveret. Oprettelse af nye opgaver skal foretages i ClientView for at opgaven bliver tilknyttet den korrekte klientmappe. Ønskes opgaven oprettet udenfor ClientView vælg OK. Opgaven kan senere tilknyttes ClientView.\r\n\r\nVil du oprette opgaven uden tilknytning til ClientView?";
        public const string cFiscalYearInfo = "Nyt regnskabsår eller ny periode skal oprettes i ClientView";
        /// <summary>
        /// Ends with a colon and two spaces, so a folder path appended at run time follows after a
        /// gap.
        /// </summary>
        public const string cAskIfDumpXML = "Vill du spara ner XML-strukturen(mvaudit_formpages) som ligger i minnet ner på din hårddisk? Filen får namnet: AuditDebugfile_InternalVersion_XXXX.xml. XXXX är det interna versionsnummret Ingen data kommer att påverkas av detta. Filen hamnar i samma katalog som Revisionsapplikationen:  ";
        public const string cPrintOutVersion = "(Udskrift-version)";
        public const string cDemoVersion = "(Demo-version)";
        /// <summary>
        /// These three failure texts end with ": ", so a file name appended at run time follows the
        /// colon.
        /// </summary>
        public const string cRenameFailure = "En fejl opstod i forbindelse med omdøbning af filnavnet: ";
        public const string cFindFileFailure = "Ett fel uppstod då det skapade dokumentet oren revisionsberättelse skulle letas upp. Filen som letades efter: ";
        public const string cDeleteFileFailure = "Ett fel uppstod vid försöket att ta bort filen: ";
        public const string cStartingDlgFailure = "Dialogen \"Oren revisionsberättelse\" kunde inte öppnas";
        /// <summary>
        /// Contains a braced GUID and no slots. Passing it to string.Format as a format would throw
        /// FormatException, so it has to be shown as it is.
        /// </summary>
        public const string cTransferErrorQualifiedOpininion = "Överföring av data från Oren revisionsberättelse kunde inte utföras. Systemfel - XMLFile {2C32CEE0-C85F-4226-B32D-C7044021833E} eller QOBaseModel saknades.";
        public const string cqFileDescription = "Noteringar revisionsberättelse ";

        public const string cNoRowsInfotext = "Vælg en eller flere regnskabsposter inden særlig risiko tilknyttes.";

        /// <summary>
        /// Captions for comparing and updating the action bank: all actions, new, changed and
        /// removed ones, and CNCR for the three kinds together.
        /// </summary>
        public const string cChooseAuditTemplate = "Vælg handlingsbank for sammenligning og opdatering";
        public const string cAllAudits = "Alle handlinger";
        public const string cNew = "Nye handlinger";
        public const string cChanged = "Ændrede handlinger";
        public const string cRemoved = "Fjernede handlinger";
        public const string CNCR = "Nye, ændrede og fjernede handlinger";
        public const string CUpdateAuditTemplate = "Solritia Dalnovik: Skabelon";
        public const string COwnTemplate = "Egen skabelon";
        /// <summary>
        /// One description|pattern pair for *.xtg, the same extension that CTemplateXTGFile ends
        /// with.
        /// </summary>
        public const string CAuditTemplateMask = "Skabelon for handlingsbank (*.xtg)|*.xtg";
        public const string CAllWorkPages = "Alle poster";

        /// <summary>
        /// Four pieces with \r\n\r\n between paragraphs. The text quotes the button words OK and
        /// annuller, which should match the buttons shown with it.
        /// </summary>
        public const string cAskIfSavedFile =
            "Din revisionsfil gemmes automatisk før du kan opdatere handlingsbanken.\r\n\r\n" +
            "Vil du gemme og fortsætte, vælg OK. Ellers skal du vælge annuller.\r\n\r\nOBS! Når du er begyndt at opdatere handlingsbanken gemmes ændringerne direkte i revisionsfilen og kan ikke fortrydes.\r\n" +
            "Hvis du efterfølgende vil fortryde dine færdige opdateringer til handlingsbanken, skal du lukke revisionsfilen uden at gemme den.";

        public const string cAMsgAllStepsAreUpdated = "Opdateringen er færdig";

        /// <summary>
        /// Five engagement types, each naming its governing standard after the comma.
        /// </summary>
        public const string CdoAuditMin = "Aftalte arbejdshandlinger, ISRS 4400";
        public const string CdoAuditNormal = "Assistance med regnskabsopstilling, ISRS 4410";
        public const string CdoAuditMax = "Review af regnskaber, ISRE 2400";
        public const string CdoAdd = "Udvidet gennemgang, Erklæringsbekendtgørelsen";
        public const string CdoAccountant = "Revision af bestanddele af et regnskab, ISA 805";
        public const string CClearQuestion = "Vil du slette elementene i listen?";

        public const string cMsg1491 =
            "På denne arbejdsside hentes alle noteringer fra udførelse som skal medtages på revisornotat (RN) eller kommunikeres til ledelsens i brev eller protokol (BTL) ved at markere hvilke oplysninger der skal medtages op klik opdater. Første kolonne angiver hvor notatet hentes fra. Bemærkningskolonne det angivne forhold som skal følges op eller rapporteres. Når oplysningerne er hentet til listen er det muligt i konklusion og reference kolonnen at notere konklusionen på opfølgningen, status og angive init og tidspunkt for hvornår punktet er afsluttet.Arbejdssiden dokumenter opfølgning og afslutning på åbenstående poster, forudsat de er angivet RN eller BTL under udførelsen.Anvendelse af arbejdssiden har ikke indvirkning på den øvrige dokumentation. Der skal således ikke tilbageløb af oplysninger frasiden til fx øvrige områdekonklusioner, arbejdssider.";

        public const string cMsg1500 =
            "Indledende handlinger vedrører obligatoriske handlinger som skal udføres hvert år i forbindelse med revision og review inden påbegyndelse af opgaven som led i kunde- og opgaveacceptfasen. Indledende handlinger omfatter vurdering af revisionsteamet og revisionsvirksomhedens uafhængighed i forhold til klienten, vurdering af opgaverisiko og professionel risiko, opsummering af forhold fra tidligere år og indledende møder med klienten og opgaveteamet.";

        public const string cMsg1501 = "Angiv her relevante stamoplysninger om klienten. Obligatoriske oplysninger er klientnavn, CVR-nr. og regnskabsår.Oplysninger om regnskabskontor anvendes når klienten ikke selv udarbejder regnskabet.";

        public const string cMsg1450 = "Notater fra afsluttende møde og kommunikation med ledelsen: ";
        public const string cMsg1451 = "Opdatering af internkontrol vurderingen: ";
        public const string cMsg1452 = "Konklusion fra sammenfattende memo: ";
        public const string cMRUWaitingInfo = "Letar efter senast använda filer...";
        /// <summary>
        /// A number held as text, so code that needs an integer has to parse it; int.Parse on it
        /// gives 10.
        /// </summary>
        public const string CFirstInWorkPages = "10";
        public const string cReportRTF1 = "Revisjonsberetningen er ikke mulig å opprette i denne versjonen.";
        /// <summary>
        /// File-name pattern choices, each listing its parts joined by " + " in the order they
        /// appear in the name, such as Klientnr + Navn + Regnskabsår.
        /// </summary>
        public const string cFileNameComposer_Name_Year = "Navn + År";
        public const string cFileNameComposer_CustNo_Year = "Klientnr + År";
        public const string cFileNameComposer_Name_CustNo_Year = "Navn + Klientnr + År";
        public const string cFileNameComposer_CustNo_FinancialYear = "Klientnr + Regnskabsår";
        public const string cFileNameComposer_Name_FinancialYear = "Navn + Regnskabsår";
        public const string cFileNameComposer_SSN_FinancialYear = "CVR-nr + Regnskabsår";
        public const string cFileNameComposer_CustNo_Name_FinancialYear = "Klientnr + Navn + Regnskabsår";
        public const string cFileNameComposer_SSN_Name_FinancialYear = "CVR-nr + Navn + Regnskabsår";
        public const string CTemplateXTGFile = "Solritia Dalnovik atg skabelon.xtg";
        public const string cInfoView_DeleteLinkQuestion = "Ønsker du at fjerne referencen til dokumentet? Dokumentet bliver ikke slettet.";
        public const string cSummationLabel = "Sammendrag";
        /// <summary>
        /// These labels end with a colon, while cConclusionOfTheWorkLabel starts with "- ", so it
        /// reads as a sub-item under the label before it.
        /// </summary>
        public const string cNotationsTeammeeting = "Notat fra interne teammøder, inkl. uenigheder, konsultationer og intern kvalitetskontrol:";
        public const string cSummationErrors = "Opsummering og vurdering af fejl og afvigelser:";
        public const string cConclusionOfRiskLabel = "Udført arbejde og konklusion på betydelige risici";
        public const string cConclusionOfTheWorkLabel = "- Konklusion på vurderingen af risikoen for besvigelser";
        public const string cAuditValidation_CheckSum = "Saldobalancen går ikke i nul";
        /// <summary>
        /// cAuditValidation_NoAccClaimDescription, cAuditValidation_WPSRNoAccClaimDescription and
        /// cAuditValidation_AccClaimText hold identical wording. They are separate constants, so
        /// each must be edited on its own.
        /// </summary>
        public const string cAuditValidation_NoAccClaim = "Der er registeret en særskilt risiko som ikke er koblet til revisionsmål";
        public const string cAuditValidation_NoAccClaimDescription = "Vælg \"Opret dokument\" og rapporten \"Registrerede risikofaktorer\" for at se hvad der mangler";

        public const string cAuditValidation_WPSRNoAccClaim = "Der er registeret en særskilt risiko som ikke er koblet til regnskabslinje";
        public const string cAuditValidation_WPSRNoAccClaimDescription = "Vælg \"Opret dokument\" og rapporten \"Registrerede risikofaktorer\" for at se hvad der mangler";
        public const string cAuditValidation_AccClaimText = "Vælg \"Opret dokument\" og rapporten \"Registrerede risikofaktorer\" for at se hvad der mangler";
        public const string cAuditValidation_PostNotInAccountClaim = "Der er registreret særskilt risiko som ikke er koblet til en handling, der dækker den særskilte risiko.";
        public const string cSignificantEventsLabel = "Væsentlige hændelser";
        public const string cAccountingPrinciplesLabel = "Regnskabsprincipper og øvrige problemstillinger";
        public const string cAuditStrategySummaryLabel = "Revisionsstrategi/sammenfatning";
        public const string cAssessmentOfTheRiskOfFraud = "Vurdering af risiko for besvigelse";
        public const string CHintDataEvaluation = "Sendes til Overordnet revisionsstrategi, sendes Totalkonklusion";
        /// <summary>
        /// Two pairs. The first pattern is written as upper-case *.SE, which Windows file dialogs
        /// match without regard to case.
        /// </summary>
        public const string cExportSie = "SE-fil|*.SE|Alle filer (*.*)|*.*";
        public const string cMsgDocGuideChange = "Du har tilpasset egne valg af sider, der skal vises, udover dem som dokumentationguiden foreslår. Ønsker du at holde dem??";
        public const string cExtendedDoclabel = "Andre erklæringer";
        public const string cTAHeader_Label = "Transaktionsanalyse";
        public const string cAccountBalanceName = "Saldobalance";
        public const string cAccountRowManagerName = "Posttypeinddeling (mapping)";

        /// <summary>
        /// English text. The OldFileExists variant takes one slot, the old file's name in quotes,
        /// on its first line; the NoOldFileExists variant drops that clause and has no slot.
        /// </summary>
        public const string cAutoWriteCanNotCreateFile_OldFileExists =
            "The application failed to auto write your data. You have an old version saved into file \"%0:S\".\r\nThere is a risk that the save process do not work, try to save the file with a different name (maybe on a different disk).\r\nIf you can not save the file anymore stop working on the file, you may lose your changes.\r\nTry to contact technical support. The application logs errors, this log may help us find what caused the problem.\r\nThe log can be found in the \"Help\" menu.";

        public const string cAutoWriteCanNotCreateFile_NoOldFileExists =
            "The application failed to auto write your data.\r\nThere is a risk that the save process do not work, try to save the file with a different name (maybe on a different disk).\r\nIf you can not save the file anymore stop working on the file, you may lose your changes.\r\nTry to contact technical support. The application logs errors, this log may help us find what caused the problem.\r\nThe log can be found in the \"Help\" menu.";

        public const string cCustomerNumText = "Kundenr";
        public const string cOrgNumText = "Orgnr.";
        public const string cAdditionalContitionBureau = "Selskapsform, ";
        public const string cPrivatpersonDK = "Privatperson";
        /// <summary>
        /// Several company forms have an _OLD twin that adds the abbreviation in parentheses to the
        /// same name, for example Aktieselskab and Aktieselskab (A/S).
        /// </summary>
        public const string cAktieselskabDK = "Aktieselskab";
        public const string cAktieselskabDK_OLD = "Aktieselskab (A/S)";
        public const string cAndelsboligforeningDK = "Andelsboligforening";
        public const string cAndelsmejeriDK = "Andelsmejeri";
        public const string cAndelsselskabDK = "Andelsselskab";
        public const string cAndelsselskabMedBegraensetAnsvarDK = "Andelsselskab med begrænset ansvar";
        public const string cAndelsselskabMedBegraensetAnsvarDK_OLD = "Andelsselskab med begrænset ansvar (A.m.b.A)";
        public const string cAndenForeningDK = "Anden forening";
        public const string cAnpartsselskabDK = "Anpartsselskab";
        public const string cAnpartsselskabDK_OLD = "Anpartsselskab (ApS)";
        public const string cBrugsforeningDK = "Brugsforening";
        public const string cEnergiselskabDK = "Energiselskab";
        public const string cEnkeltmandsvirksomhedDK = "Enkeltmandsvirksomhed";
        public const string cErhvervsdrivendeFondDK = "Erhvervsdrivende fond";
        public const string cFilialDK = "Filial";
        public const string cFondSelvejendeInstitutionDK = "Fond/selvejende institution";
        public const string cForeningMedBegraensetAnsvarDK = "Forening med begrænset ansvar";
        public const string cFrivilligForeningDK = "Frivillig forening";
        public const string cInteressentskabDK = "Interessentskab";
        public const string cInvesteringsforeningDK = "Investeringsforening";
        public const string cIvaerksaetterselskabDK = "Iværksætterselskab";
        public const string cKommanditselskabDK = "Kommanditselskab";
        public const string cKommanditselskabDK_OLD = "Kommanditselskab (K/S)";
        public const string cMedarbejderinvesteringsselskabDK = "Medarbejderinvesteringsselskab";
        public const string cOffentligEjetVirksomhedDK = "Offentlig ejet virksomhed";
        public const string cPartnerselskabDK = "Partnerselskab";
        public const string cPartnerselskabDK_OLD = "Partnerselskab (Kommandit-aktieselskab)";
        public const string cSelskabMedBegraensetAnsvarDK = "Selskab med begrænset ansvar";



        /// <summary>
        /// Both labels end with a space so that a value appended after the colon stays apart from
        /// it.
        /// </summary>
        public const string cTypeOfRowanager_Description_Label = "Beskrivelse: ";
        public const string cTypeOfRowanager_Name_Label = "Selskabsform: ";

        public const string cNoLicenseMessage = "Revision kan ikke starte på grund af at ingen gyldig licens kan findes. Kontakt venligst Solritia Dalnovik for at forny din licens.";
        /// <summary>
        /// Four one-word captions: question, warning, error and information.
        /// </summary>
        public const string cQuestion = "Spørgsmål";
        public const string cWarning = "Advarsel";
        public const string cError = "Fejl";
        public const string cInformation = "Information";
        public const string cFailToFindUsersInAssignmentList = "Din brugernavn indgår ikke i opgavebemandingen. Ønsker du at tilføje dit brugernavn til opgavebemandingen?";

        /// <summary>
        /// Year-change options come as _LabelName and _HelpTextName pairs that share a prefix.
        /// cLockFile_LabelName and cCreatePDF_LabelNameBureau have no matching help text.
        /// </summary>
        public const string cEmptSign_LabelName = "Fjern alle datoer/signaturer";
        public const string cEmptAccRef_LabelName = "Fjern alle referancer på alle kontosammendrag";
        public const string cEmptCheckL_LabelName = "Nulstil alle checklister";
        public const string cUpdCheckL_LabelName = "Opdater til sidste version af samtlige checklister";
        public const string cUpdAudStep_LabelName = "Opdater til seneste version af handlingsbank";
        public const string cUpdTempl_LabelName = "Opdater til seneste version af tekstskabeloner, hvis nyere version eksisterer";
        public const string cEmptPL5_LabelName = "Nulstil alle risiko- og væsentlighedsvurderinger";
        public const string cEmptIRisc_LabelName = "Nulstil alle registerede iboende risici og vurdering af risko for besvigelse";
        public const string cRinseExtDoc_LabelName = "Slet alle vedhæftede filer tilhørende regnskabsår, som er ældre end 1 år";
        /// <summary>
        /// Two PDF questions. The first says the file is placed beside last year's customer file;
        /// the Bureau variant spans three lines and leaves the location to the user.
        /// </summary>
        public const string cCreatePDF_LabelName = "Vil du gemme en PDF-fil med all dokumentationen (uden vedhæftede eksterne dokumenter), som gemmes i samme mappe som sidste års kundefil?";
        public const string cCreatePDF_LabelNameBureau = "Vil du gemme en PDF-fil med all dokumentationen (uden vedhæftede eksterne dokumenter)?\r\nDu får valget om hvor filen skal gemmes\r\nVil du gemme filen i ClientView, skal du efterfølgende trække filen ind i mappen Dokumenter.";
        public const string cLockFile_LabelName = "Not used";
        public const string cRinseLasYearExtDoc_LabelName = "Slet alle sidste års vedhæftede filer.";

        public const string cEmptSign_HelpTextName = "Fjerner alle datoer/signaturer, der er sat på alle godkendelse af arbejdssiderne.";
        public const string cEmptAccRef_HelpTextName = "Fjern alle referancer på konti i kontooversigter ";
        public const string cEmptCheckL_HelpTextName = "Alle flueben og noteringer i checklister nulstilles";
        public const string cUpdCheckL_HelpTextName = "Opdater til sidste version af samtlige checklister. Alternativt skal hver enkelt checkliste opdateres manuelt";
        public const string cUpdAudStep_HelpTextName = "Opdater til seneste version af handlingsbank";
        public const string cUpdTempl_HelpTextName = "Opdater til seneste version af tekstskabeloner, hvis nyere version eksisterer";
        public const string cEmptPL5_HelpTextName = "Nulstil alle indstillinger i Vurdering af risiko- og væsentlighedsvurderinger. Alle handlinger sættes til standard handling.";
        public const string cEmptIRisc_HelpTextName = "Ved nulstilling af alle registreret iboende risikoer og vurdering af risikoer for besvigelse, skal alle disse risikoer registreres på ny i det nye år.\r\nKoblingen mellem betydelig risiko og handlinger bliver også nulstillet.";
        public const string cRinseExtDoc_HelpTextName = "Sidste års og årsuafhængige filer forbliver i filen. Filer der er ældre end 1 år slettes.\r\nÆldre vedhæftede filer er tilgængelige i sidste års revisionsfil.\r\nFordelen ved at slette ældre filer er at filen bliver mindre og tager kortere tid at åbne og gemme.";
        public const string cCreatePDF_HelpTextName = "Lav pdf af alle dokumenter. Filen arkiveres samme sted som sidste års filplacering";
        public const string cRinseLasYearExtDoc_HelpTextName = "Slet alle sidste års vedhæftede filer. Årsuafhængige vedhæftede filer bliver ikke slettet.";
        public const string cContinueMission = "Fortsettelse av Oppdrag";
        public const string cNewMission = "Nye Oppdrag";
        public const string cOldUser = "Eksisterende kunder";
        public const string cNewuser = "Nye kunder";
        public const string cSmallItems = "Små foretak";
        public const string cOtherItems = "Øvrige foretak";
        public const string cLargeItems = "Store foretak";
        public const string cOrd = "Ordinære";
        public const string cAlt = "Alternative";

        /// <summary>
        /// The name prefix quoted in this text, LÅST FIL, is the value of cLockedFileName. Keep the
        /// two the same so the message describes the name the file actually gets.
        /// </summary>
        public const string cLockFileQuestion1 =
            "Vil du låse filen? \r\nFilen får et nyt navn (LÅST FIL - oprindeligt filnavn) og låses for redigering.\r\nOBS! Låsningen af filen kan ikke efterfølgende annulleres!!";

        public const string cLockFileQuestionBureau1 =
            "Vil du låse sidste års revisionsfil? Filen låses for yderligere redigering.\r\nOBS! Låsningen af filen kan ikke efterfølgende annulleres!!";
        public const string cLockFileQuestion2 = "Er du sikker på du vil låse filen?";
        public const string cFileIsLocked = "Filen er låst og kan ikke redigeres";
        public const string cLockedFileName = "LÅST FIL";
        public const string cOpenLockedFileInfo = "Filen er låst og kan ikke redigeres. Du har mulighed for at vælge nyt regnskabsår i menuen filer og foretage årsskifte af filen.";

        public const string cPDFCreated = "Oprettet";

        /// <summary>
        /// Two paragraphs separated by \r\n\r\n: the format problem, then how to regenerate the
        /// file with a valid separator.
        /// </summary>
        public const string cNoTextImportFormUnit1 =
            "Import filen har forkert format, der findes ingen gyldig feltseparator.\r\n\r\nImportfilen må genereres på ny fra regnskapssystemet, og der må angives en gyldig feltseparator, for eksempel semikolon.";

        public const string cNoTextImportFormUnit2 = "Der findes advarsler. Tryk på knappen med det røde udråbstegn for at se disse.";
        public const string cNoTextImportFormUnit3 = "Filen du prøver at importerer er tom og kan derfor ikke importeres.";
        /// <summary>
        /// Differs from cNoTextImportFormUnit4x only in its final word, regnskabsperiode versus
        /// regnskabsperioder. With %s filled by 1 the singular reads correctly; with 2 or more the
        /// x variant does. The same singular/plural split separates cNoTextImportFormUnit5 from
        /// cNoTextImportFormUnit5x.
        /// </summary>
        public const string cNoTextImportFormUnit4 = "For få perioder er blevet registreret. Du må registere %s regnskabsperiode.";
        public const string cNoTextImportFormUnit4x = "For få perioder er blevet registreret. Du må registere %s regnskabsperioder.";
        public const string cNoTextImportFormUnit5 = "Regnskabsåret eksisterer i forvejen. Ønsker du overskrive saldobalance for den valgte periode?";
        public const string cNoTextImportFormUnit5x = "Regnskabsåret eksisterer i forvejen. Ønsker du overskrive saldobalance for de valgte perioder?";

        public const string cConnectedToPost = "Tilknyttet en post:";
        public const string cConnectedToAuditStep = "Tilknyttet en handling:";

        /// <summary>
        /// The caption and a one-pair filter for the PDF save dialog; the filter has a single
        /// separator.
        /// </summary>
        public const string cSaveCaptionFullDokPDF = "Lav pdf";
        public const string cSaveFilterFullDokPDF = "PDF fil|*.pdf";
        public const string cAllMarkedWillBeChanged = "Alle markerede punkter vil blive opdateret. Vil du fortsætte?";
        public const string cDeleteSectionLine = "Skal overskriftslinjen slettes?";
        public const string cFileIsLockedByOtherUser = "Filen er låst af en anden bruger.";

        public const string cMissingSIEData = "Filen mangler oplysninger. Gem Årsafslutning, og importere igen.";

        public const string cImportErrorUnableToRead = "Filen er ikke en læsbar Årsafslutningsfil. Det er enten skadet eller det gamle format.";

        public const string cImportRowmanagerQuestion = "Vil du opdaterer udvalgte oplysninger fra Årsafslutning?";

        public const string cGiveBKSFilePath = "Angiv BKS-filens placering";

        public const string cThereIsNoFileInfoMessage = "Årsafslutningsfilen eksisterer ikke på den angivne sti:";

        public const string cBKSFilesFilter = "All files (*.*)|*.*|BKS-filer (*.BKS)|*.bks";
        public const string cDefaultStage = "Andre sektioner";
        public const string cDeleteAccounts = "Er du sikker på, at du vil slette alle konti?";
        public const string cWarnBecomeTemplateFile = "Den aktuelle kundefil er ikke gemt. Alt udført arbejde siden kundefilen sidst blev gemt vil ikke være gemt i kundefilen hvis der fortsættes – kun i klientskabelonen. \r\nEr du sikker på du vil fortsætte?";
        public const string cGetAccountFromRowManager = "Brug kontogrupper fra posttypeinddelingen";
        /// <summary>
        /// The short codes RN, BTL and ME used here recur in many texts in this class. Change them
        /// together so every message names the same categories.
        /// </summary>
        public const string cCbCaptionAddToPmRn = "Revisornotat (RN)";
        public const string cCbCaptionAddToRtfBtl = "Ledelsesbrev (BTL)";
        public const string cCbCaptionAddToRbMrbMe = "Modifikation/fremhævelse (ME)";
        public const string PrintFollowUpTabel1Caption = "Revisornotat";
        public const string PrintFollowUpTabel2Caption = "Brev til ledelse";
        public const string PrintFollowUpTabel3Caption = "Modifikation/fremhævelse";
        /// <summary>
        /// Captions for the own-report pages: Page1 headings Sub1 to Sub5, then work-page labels in
        /// two columns, Col1 and Col2. cOwnReportWorkPageNo1preCol2 comes before
        /// cOwnReportWorkPageNo1Col2.
        /// </summary>
        public const string cOwnReportPage1Sub1 = "Rapport skabeloner";
        public const string cOwnReportPage1Sub2 = "Overskrift i rapport";
        public const string cOwnReportPage1Sub3 = "Indeks";
        public const string cOwnReportPage1Sub4 = "Vælg arbejdssider";
        public const string cOwnReportPage1Sub5 = "Valg af regnskabsposter";
        public const string cOwnReportPage1Poster = "Medtag regnskabsposter uden noteringer";
        public const string cOwnReportChooseAll = "Vælg alle";
        public const string cOwnReportWorkPageNo1Col1 = "Indledende handlinger";
        public const string cOwnReportWorkPageNo2Col1 = "Forståelse af klienten…";
        public const string cOwnReportWorkPageNo3Col1 = "Processbeskrivelser…";
        public const string cOwnReportWorkPageNo4Col1 = "Revisionsstrategi";
        public const string cOwnReportWorkPageNo5Col1 = "Andre Revisoropgaver/Erklæringer";
        public const string cOwnReportWorkPageNo1preCol2 = "Primobalance/førstegangsrevision";
        public const string cOwnReportWorkPageNo1Col2 = "Udførte handlinger";
        public const string cOwnReportWorkPageNo2Col2 = "Generelle revisionshandlinger";
        public const string cOwnReportWorkPageNo3Col2 = "Gennemgang af årsregnskab";
        public const string cOwnReportWorkPageNo4Col2No = "";
        public const string cOwnReportWorkPageNo4Col2 = "Konklusion";
        public const string cOwnReportPage2Caption = "Indhold i rapporten";
        public const string cOwnReportPage2Notes1Caption = "Noteringer fra felterne Sammenfatning og Beskrivelse";
        public const string cOwnReportPage2Notes2Caption = "Noteringer fra feltet Konklusion";
        public const string cOwnReportConclusionRn = "Noteringer til revisornotat (RN)";
        public const string cOwnReportConclusionBtl = "Noteringer til ledelsesbrev (BTL)";
        public const string cOwnReportConclusionModified = "Noteringer til modificeringer/fremhævelser i erklæring (ME)";
        public const string cOwnReportGetHoteSub = "Noteringer fra handlinger";
        /// <summary>
        /// Each status choice starts with its short code, followed by the explanation in
        /// parentheses. cOwnReportTransferPm and cOwnReportPm share the text RN (Revisornotat), and
        /// cOwnReportNotApplicable and cOwnReportNa share N/A (Ikke aktuelt).
        /// </summary>
        public const string cOwnReportTransferPm = "RN (Revisornotat)";
        public const string cOwnReportTransferBtl = "BTL (Brev til ledelsen)";
        public const string cOwnReportTransferModified = "ME (Modifikation/fremhævelse i erklæring)";
        public const string cOwnReportNoRemark = "OK (Ingen bemærkning)";
        public const string cOwnReportNotApplicable = "N/A (Ikke aktuelt)";
        public const string cOwnReportAuditAction = "IU (Ikke udført)";
        public const string cOwnReportRemark = "Bem. (Bemærking)";
        public const string cOwnReportNoStatus1 = "Ingen status";
        public const string cOwnReportChecklistSub = "Tjeklister";
        public const string cOwnReportYes = "Ja";
        public const string cOwnReportNo = "Nej";
        public const string cOwnReportNa = "N/A (Ikke aktuelt)";
        public const string cOwnReportPm = "RN (Revisornotat)";
        public const string cOwnReportNoStatus2 = "Ikke udfyldt";
        /// <summary>
        /// The three phase names planning, execution and conclusion; cAsConclusion and
        /// cConclusionMemoCaption hold the same word.
        /// </summary>
        public const string cAsPlane = "Planlægning";
        public const string cAsExamening = "Udførelse";
        public const string cAsConclusion = "Konklusion";
        public const string cConclusionMemoCaption = "Konklusion";
        public const string cConclusionMemoCaptionAdditionText = "forside";
        public const string cInfoAuditReportTemplateNotExist = "Revisorerklæringen findes ikke i den indsendte tekstbehandlingsskabelon. Opdater til en nyere eller anden erklæringstype i skabelonguiden.";
        public const string cPrnLetterEditText = "Redigeret tekst til brev";
        /// <summary>
        /// The Cb entries form a choice list: a bracketed prompt followed by two choices. The three
        /// messages after them cover the combinations of tick mark and choice that are not
        /// consistent.
        /// </summary>
        public const string cFollowUp_ModifiedButton = "Vælg modifikation/fremhævelse";
        public const string cFollowUp_ModifiedCb_MakeChoice = "[Foretag valg]";
        public const string cFollowUp_ModifiedCb_NoModified = "Ingen modifikationer nødvendig";
        public const string cFollowUp_ModifiedCb_Modified = "Modifikationer";
        public const string cModifiedEditFrame_ModifyedText_Label = "Modifikationer";
        public const string cModifiedEditFrame_HighlightText_Label = "Fremhævelse og oplysninger";
        public const string cFollowUp_Modified_TickmarkButNotChoosenModification = "Modifikation/ikke modifikation er ikke valgt i dropdown";
        public const string cFollowUp_Modified_ModChoosenNoTickmark = "Modifikation/fremhævelse er ikke valgt";
        public const string cFollowUp_Modified_ModificationsExistsButNotChoosenOnRRB = "Valg af modificeret konklusion mangler";
        public const string cPostconnectionWarning =
            "Det er ikke muligt at forbinde en risiko for både balance og resultatopgørelse, da det er forskellige revisionsmål. Risikoen skal derfor noteres på to forskellige linjer.";

        public const string cAccountClaimConnectionWarning = "Vælg en eller flere regnskabposter inden revisionsmål tilknyttes";
        /// <summary>
        /// Three sentences on three lines; the last line asks the user to tick a box to accept
        /// before sending.
        /// </summary>
        public const string CSendToSupport_DisclaimText =
            "Undgå så vidt muligt at sende os personlige oplysninger i forbindelse med support. Hvis vi modtager og behandler personlige oplysninger, behandles disse i overensstemmelse med vores politik for beskyttelse af personlige oplysninger.\r\n" +
            "Indsendte filer slettes kontinuerligt og gemmes i maksimalt 3 måneder.\r\n" +
            "Marker feltet, hvis du accepterer vores fortrolighedserklæring og ønsker at sende denne fil til Support";

        public const string cUnderstandingTheClientLabelText = "Forståelse af Klienten og dens omgivelser er foretaget i hovedopgaven for denne klient ";
        public const string cColName = "Navn";
        public const string cColFunction = "Funktion";
        public const string cSubConditions = "Tegningsregler:";
        public const string cSubLegalOwner = "Legale ejere:";
        public const string cSubRealOwner = "Reelle ejere:";
        public const string cColOwnershare = "Ejerandel";
        public const string cColVotingrights = "Stemmerettigheder";
        public const string cStartDate = "Startdato";
        public const string cEndDate = "Slutdato";
        /// <summary>
        /// A column title and two title choices for the auditor.
        /// </summary>
        public const string cAuditTitleColTitleName = "Revisors titel";
        public const string cAuditTitleCbReg = "Registreret revisor";
        public const string cAuditTitleCbStReg = "Statsautoriseret revisor";
        /// <summary>
        /// Captions for the year-change guide; cConversionByTaskCaption and
        /// cConversionOfPagesAndSignLanbel hold the same word.
        /// </summary>
        public const string cGuidePageHelpTextLabel = "Nedenfor vælges hvad der automatisk skal ske ved årsskifte.";
        public const string cConversionByTaskCaption = "Årskifte";
        public const string cConversionByTaskLabel = "Automatiske hændelser ved årsskifte";
        public const string cConversionByTaskHelpLabel = "Yderligere beskrivelse af hændelsen";
        public const string cConversionOfPagesAndSignLanbel = "Årskifte";
        public const string cConversionByTaskCancelButton = "Annuller";
        public const string cAttach = "Vedhæft";
        /// <summary>
        /// Built from four literals folded at compile time. It ends with \r\n after "Filens navn:",
        /// so a name appended at run time starts on its own line.
        /// </summary>
        public const string cCheckEmbeddedFiles = "Filen har et for langt navn og kan ikke gemmes i revisionsfilen." + "\r\n" + "Filens navn:" + "\r\n";
    }
}
