/*
 * Holds the application's user-facing text as compile-time string constants: message-box
 * questions, warnings and errors, dialog and column captions, file-dialog filter strings,
 * help-topic keys, report headings and the items of several drop-down scales. Most texts are
 * Norwegian, with some Swedish and Danish entries mixed in. Every member is a const, so the C#
 * compiler copies each value into whichever assembly references it, and an edited text only
 * reaches those callers after they are rebuilt. Parameterised texts use two incompatible
 * placeholder notations, indexed %n:S or %n:d tokens and the .NET {n} token, so each must be
 * filled by a formatter that understands its own notation.
 */
using System;

namespace AuditStrings.Units
{
    /// <summary>
    /// A container for constants: besides the const fields it has only one empty static method and
    /// no instance state, so an instance offers nothing that the type name does not. Because const
    /// members are static by definition, callers reach them as AuditStrings.cName without creating
    /// an object. The type is sealed, so texts are added here directly rather than through a
    /// subclass.
    /// </summary>
    public sealed class AuditStrings
    {
        /// <summary>
        /// Windows carriage-return plus line-feed pair. Many texts below embed the same \r\n
        /// sequence inline, so text built by joining fragments with this constant breaks lines the
        /// same way as the prebuilt multi-line messages do.
        /// </summary>
        public const String cCRLF = "\r\n";
        /// <summary>
        /// The extension quoted here must match the *.rem pattern in cAuditTemplateSaveFileList and
        /// cFileSaveMallFilter. If the template extension ever changes, all three values have to
        /// change together, or this error will name a different extension from the one the save
        /// dialog offers.
        /// </summary>
        public const string cSaveTemplateExtensionError = "Kan ikke lagre filen. Filnavn skal slutte med \".rem\"";
        public const string cAddFinancialYear = "Benytt regnskapsår fra \"Grunnleggende opplysninger\" i Basisopplysninger";
        /// <summary>
        /// One of three parallel rules: status RN here, BTL in cReportToBoarsOnlyAllowedWithNotes
        /// and MRB in cModificationOnlyAllowedWithNotes each say that the status may only be used
        /// when a text exists. The three have slightly different endings, the other two ending with
        /// a full stop, so they are not exchangeable character for character.
        /// </summary>
        public const string cStatusPmOnlyAllowedWithNotes = "Status RN kan kun benyttes hvis det finnes en tekst";
        
        // KA-merking
        //--------------------
        public const String cYouMustChooseWpTemplate
          = "Du skal først velge dokumentmalen under Utform årsak";

        /// <summary>
        /// A plain statement with no placeholders; formatting it with any arguments returns it
        /// unchanged.
        /// </summary>
        public const string cYouMustUpdateValuesForAuditReport
          = "Du skal legge til opplysninger i revisjonspåtegningen først";
        
        public const string cYouMustOpenTemplateToCreateThisDocument
          = "Du må åpne malen for å opprette dette dokumentet";
        
        /// <summary>
        /// Forms a pair with cYouCanNotOverwriteADefaultTemplate: this one refuses deletion, the
        /// other refuses overwriting. The master-template pair,
        /// cYouCanNotChanheOrDeleteAMasterTemplate and cYouCanNotOverwriteAMasterTemplate, follows
        /// the same split.
        /// </summary>
        public const string cYouCanNotDeleteADefaultTemplate
          = "Du kan ikke slette en standardmal";

        /// <summary>
        /// Covers both replacing and deleting in one text, separated by a slash, whereas the
        /// default-template case uses two separate constants.
        /// </summary>
        public const string cYouCanNotChanheOrDeleteAMasterTemplate
          = "Du kan ikke erstatte/slette en mastermal";
        
        /// <summary>
        /// Plain prompt without placeholders; compare cEnterTemplateName, which is the shorter
        /// caption-style wording of the same request.
        /// </summary>
        public const string cYouMustEnterATemplateName
          = "Du må angi et malsnavn";
        
        public const string cYouCanNotOverwriteADefaultTemplate
          = "Du kan ikke overskrive en standardmal";
        
        public const string cYouCanNotOverwriteAMasterTemplate
          = "Du kan ikke overskrive en mastermalen";
        
        public const string cSaveFile_WrongFileName
          = "Feil filnavn.";
        
        /// <summary>
        /// The whole message is a single %0:S token, so the displayed text is exactly the first
        /// argument. For example, filling it with the exception text "Access denied" yields "Access
        /// denied" and nothing else; passing an empty argument yields an empty message.
        /// </summary>
        public const string cRenameTemplateExceptionMsg
          = "%0:S";
        
        /// <summary>
        /// A yes/no question with no placeholders; the question mark at the end is the only
        /// punctuation a caller needs to keep if the text is shortened.
        /// </summary>
        public const string cBackupFileFound_AskLoad
          = "Sikkerhetskopi finnes. Vil du lese inn denne?";

		/// <summary>
		/// The %0:S token sits inside literal double quotes, so a file name such as report.wka
		/// appears as "report.wka" in the question. The escaped \" characters are part of the
		/// value.
		/// </summary>
		public const string cDeleteFileQuestion
			= "Vil du slette filen \"%0:S\"?";

        public const string cOpendWpTemplateChangedSaveQuestion
          = "Tekstbehandlingsmalen er endret. Vil du lagre den?";

        /// <summary>
        /// Has no placeholder, so the report name cannot be shown; the overwrite question stays
        /// generic whatever report is involved.
        /// </summary>
        public const string cReportExistOverWrite
          = "Rapporten finnes allerede. Vil du overskrive?";

        /// <summary>
        /// Holds exactly the same text as cReportExistOverWrite. The two are separate constants, so
        /// changing the wording of one leaves the other as it is, and both have to be edited to
        /// keep the dialogs saying the same thing.
        /// </summary>
        public const string cTemplateAlreadyExist
          = "Rapporten finnes allerede. Vil du overskrive?";

        /// <summary>
        /// One placeholder without quotes: a template name "Standard" yields "Skal mal Standard
        /// slettes?".
        /// </summary>
        public const string cDoYouWantToRemoveTheTemplate
          = "Skal mal %0:S slettes?";

        /// <summary>
        /// The placeholder opens the sentence, so the inserted name comes first, e.g. "Mal1 finnes.
        /// Vil du overskrive?" for the argument Mal1.
        /// </summary>
        public const string cTemplateExistsOverwrite
          = "%0:S finnes. Vil du overskrive?";

        //--------------------
        // Resource string list for Classesfile2
        public const string cApplicationCompany = "Ralrenor";
        public const string cApplicationName = "WeltaTix";

        /// <summary>
        /// Unlike almost every other parameterised text here, this one uses the .NET {0} token, so
        /// it is meant for String.Format: String.Format(this, "a.wka") gives a text naming "a.wka"
        /// in quotes. A formatter for %0:S tokens would leave {0} untouched, and String.Format
        /// leaves %0:S untouched in the other texts, so the two notations cannot be mixed at a call
        /// site.
        /// </summary>
        public const string cTheFileAlreadyExist_DoYouWantToReplaceIt
          = "Filen \"{0}\" finnes allerede. Vil du overskrive filen?";

        /// <summary>
        /// SIE is the file format also referred to by cSieFilesFilterMessage and cMsg620; this text
        /// is a caption and carries no placeholder.
        /// </summary>
        public const string cExportSieBalances
          = "Eksporter SIE-saldi";

        /// <summary>
        /// Identical in wording to cFileNotStored_AskSaveMsg; the constants are independent, so
        /// they must be kept in step by hand if one is reworded.
        /// </summary>
        public const string cYourDataAreNotSaved_AskSave
          = "Filen er ikke lagret. Vil du lagre?";

		/// <summary>
		/// The three file-dialog captions Open, Save and Save as; they contain no &amp; characters,
		/// so no access key is marked in them.
		/// </summary>
		public const string cFileDialogCaptionOpen
			= "Åpne";

		public const string cSave
			= "Lagre";

		public const string cSaveAs
			= "Lagre som";

        // Tip, info om aktuell sida
        public const string cApplicationCaption
			= "Revisjon";

        /// <summary>
        /// An empty string, as is cReportOptionsCol2_CaptionHelpText; a caption bound to either
        /// value shows nothing, while the matching _HelpText constants carry the actual guidance.
        /// </summary>
        public const string cReportOptionsCol1_CaptionHelpText
          = "";

        public const string cReportOptionsCol2_CaptionHelpText
          = "";

        /// <summary>
        /// The Col1 text describes the left-hand side and the Col2 text below the right-hand side,
        /// so the numbering of these constants follows the left-to-right order of the two columns.
        /// </summary>
        public const string cReportOptionsCol1_HelpText
          = "På venstre side kan du velge hvilke grener eller grupper av grener opplysninger til rapporten skal hentes fra.";

        public const string cReportOptionsCol2_HelpText
          = "På høyre side velges hvilken informasjon/tekstbokser som skal hentes.";

        /// <summary>
        /// Tab captions and tab help texts pair by number: Tab1 has the caption "Spesifiser" and
        /// the help text after it, Tab2 has "Status" and its help text, which also explains that
        /// grey fields mean a missing status.
        /// </summary>
        public const string cReportOptionsTab1_CaptionHelpText
          = "Spesifiser";

        public const string cReportOptionsTab1_HelpText
          = "Her angir du mer spesifikt hvilke opplysninger som skal tas med i rapporten";

        public const string cReportOptionsTab2_CaptionHelpText
          = "Status";

        public const string cReportOptionsTab2_HelpText
          = "Her bestemmer du hvilken status noteringerne skal have i rapporten (Grå felter = mangler statusangivelse)";

        /// <summary>
        /// Two indexed tokens with a line break between them: client 1001 and year 2023/24 give a
        /// first line ending in "klient 1001" and a second line starting "med regnskapsåret
        /// 2023/24?". Swapping the argument order at the call site would swap the two values in the
        /// text.
        /// </summary>
        public const string cLoadClientInfoFromClient
          = "Vil du lese inn klientoplysninger fra klient %0:S\r\nmed regnskapsåret %1:S?";

        /// <summary>
        /// The file name is inserted inside parentheses by %0:S, so the argument should be the bare
        /// name without its own brackets.
        /// </summary>
        public const string cLastLoadedSieFileChanged_AskLoad
          = "Den siste innleste SIE-fil (%0:S) er endret. Vil du oppdatere?";

        // ---------------------------------------------------------
        // winlag.pas
        public const String
          cPrinted = "Utført:";

        /// <summary>
        /// Single-word label; the header variant cHeaderDateText adds a colon, so the two are not
        /// interchangeable where a colon is expected.
        /// </summary>
        public const String
          cDate = "Dato";

        /// <summary>
        /// Asks the same overwrite question as cTheFileAlreadyExist_DoYouWantToReplaceIt and
        /// cMsg229, but with the indexed %0:S token and no quotes around the name. Each of these
        /// needs its own formatter notation, so they cannot be swapped at a call site without
        /// changing the formatting call.
        /// </summary>
        public const String
          cFileExistMsg = "Filen %0:S finnes allerede. Vil du overskrive filen?";

        public const String
          cCantDeleteFile = "Du kan ikke slette den aktuelle revisjonsfil";

        public const String
          cChooseAFileToRead = "Velg fil";
        public const String

          cImportFromBookBalancing
          = "Import fra Årsavslutning";

        public const String
          cImportFromBookkeeping
          = "Import fra Compact";

        public const String
          cCurrentAuditFile
          = "Aktuel revisjonsfil";

        /// <summary>
        /// Two tokens, %0:S for the client and %1:S for the financial year, filled in that order.
        /// </summary>
        public const String
          cSaveDataToClientApplication = "Vil du lagre klienten %0:S og regnskapsår %1:S med  klientuppgifter til Klient?";

        /// <summary>
        /// One token for the audit file name; nothing in the text quotes it, so a path containing
        /// spaces appears unquoted.
        /// </summary>
        public const String
          cAuditFileNoLongerExist = "Revisjonsfilen %0:S som du forsøker at åpne finnes ikke lenger på den angitte plass";

        public const String
          cNoChangeInFileFound = "Importfilen er ikke endret siden siste import";

        public const String
          cDoYouWantToRemoveBudgetRow
          = "Vil du slette linjen?";

        /// <summary>
        /// Contains no placeholders: both question marks are literal characters, so any formatter
        /// returns the text unchanged.
        /// </summary>
        public const String
          cNoFinancialYearExistCaption
          = "? til ?";

        public const String
          cCategoryThisYearsDocument
          = "Årets dokument";

        public const String
          cCategoryYearIndependentDocuments
          = "Årsoberoende dokument";

        /// <summary>
        /// The square brackets are part of the value, as in cMasterTemplateText, so any
        /// concatenation or comparison that uses these markers sees the brackets too.
        /// </summary>
        public const String
          cStatdardTemplateText
          = "[Standardmal]";

        /// <summary>
        /// A one-entry FileDialog.Filter value: the text before the pipe is the description shown
        /// to the user and the text after it is the pattern *.wka. Filter strings must consist of
        /// such description|pattern pairs.
        /// </summary>
        public const String
          cAuditSaveFileList
          = "Revisjonsfil (*.wka)|*.wka";

        /// <summary>
        /// Same one-pair layout as the line above, with the *.rem pattern that matches the
        /// extension named in cSaveTemplateExtensionError.
        /// </summary>
        public const String
          cAuditTemplateSaveFileList
          = "Revisjons malfil (*.rem)|*.rem";

        public const String
          cCurrentFinancialYearIsNotSaved_DoYouWantToSave = "Aktuelt regnskapsår er ikke lagret. Vil du lagre?";

        /// <summary>
        /// Holds the same text as cApplicationCaption; they are separate constants and can drift
        /// apart if only one is edited.
        /// </summary>
        public const String
          cApplicationCaptionNA = "Revisjon";

        public const String
          cStatLine_NoCompanyNameEntered
          = "Selskapsnavn mangler";

        /// <summary>
        /// Two tokens separated by a space: client number 1001 and name Acme give "Klient: 1001
        /// Acme". An empty second argument leaves a trailing space.
        /// </summary>
        public const String
          cStatLine_Client
          = "Klient: %0:S %1:S";

        /// <summary>
        /// Ends with a colon and a space so a template name can be appended directly, e.g. "Mal: "
        /// plus "Standard" gives "Mal: Standard".
        /// </summary>
        public const String
          cStatLine_Template
          = "Mal: ";

        /// <summary>
        /// Three ordered tokens following the word "den"; arguments A, B and C give "den A B C", so
        /// the caller decides which date part goes into each slot.
        /// </summary>
        public const String
          cLongDateFormat
          = "den %0:S %1:S %2:S";

        public const String
          cMasterTemplateText
          = "[Mastermal]";

        /// <summary>
        /// In a WinForms control that shows mnemonics, the &amp; marks N as the access key and is
        /// not drawn; the "&gt;" is literal. The finish caption below has no &amp;, so it gets no
        /// access key.
        /// </summary>
        public const String
          cTemplateGuideNextButtonCaption
          = "&Neste >";

        public const String
          cTemplateGuideFinalizeButtonCaption
          = "Fullfør";

        /// <summary>
        /// Plain error text without placeholders, used where no chart of accounts has been chosen.
        /// </summary>
        public const String
          cYouHaveToChooseAShartOfAccount
          = "Du må velge en kontoplan";

        public const String
          cKeepOrSelectNewAccountRowMnager
          = "Du må enten beholde linjeinndelingen eller velge en ny";

        public const String
          cYouHaveChosenToOpenAOfficeTemplateButNoneIsSelected
          = "Det finnes ingen mal";

        /// <summary>
        /// A short label; the header variant cHeaderSignedByText adds a colon.
        /// </summary>
        public const String
          cSign
          = "Sign";

        public const String
          cPostLooksOk
          = "Posten synes rimligt redovisad";

        public const String
          cDoYouWantToDoItNow
          = "Vil du gjøre det nå?";

        public const String
          cYouMustFirstCreateWpDocuments
          = "Du må først opprette et dokument under menyen maler";

        public const String
          cEnterTemplateName
          = "Angi malnavn";

        public const String
          cEarlierVersionOfRowMagerWarning
          = "Linjeinndelingen er av tidigere version. Vil du oppdatere/erstatte den eksisterende linjeinndelingen med en ny?";

        /// <summary>
        /// Ends with a colon so a value can follow it.
        /// </summary>
        public const String
          cMsg754
          = "Resultatfeil:";

        /// <summary>
        /// Same text as cHeaderIndexText; the two are separate constants.
        /// </summary>
        public const String
          cIndex
          = "Indeks";

        /// <summary>
        /// Together with cPrintOnlyUnselectedSteps and cPrintAllSteps this forms a three-way choice
        /// of which steps to print: selected, unselected or all.
        /// </summary>
        public const String
          cPrintOnlySelectedSteps
          = "Valgte handlinger";

        public const String
          cPrintOnlyUnselectedSteps
          = "Ikke valgte handlinger";

        public const String
          cCalculatedAverage
          = "Beregnet gjennomsnitt";

        public const String
          cPrintAllSteps
          = "Alle handlinger";

        /// <summary>
        /// The same text as cPreparedBy, while cHeaderPreparedByText adds a colon; three constants
        /// carry this wording in two spellings.
        /// </summary>
        public const String
          cPrintedBy
          = "Utført av";

        /// <summary>
        /// The quoted folder name matches the one in cClientAppOutsideLocalFolderWarning and
        /// cMsgError856, so renaming that folder in the text means editing all three.
        /// </summary>
        public const String
          cRenbenorKlientCheckedOutFolderInfoMsg
          = "Du arbeider lokalt med Byrå og så kan du ikke lagre filer utenfor mappen \"Utsjekkede filer\" på skrivebordet";

        /// <summary>
        /// Both internal-error texts quote an English operation name inside escaped double quotes;
        /// the quotes are part of the value.
        /// </summary>
        public const String
          cAppDdeMacroFail
          = "Intern feil. \"Execute macro lines\" mislykkes";

        public const String
          cAppDdeLinkFail
          = "Intern feil: \"Open link\" mislykkes";

        /// <summary>
        /// Two tokens: %0:S is shown as the application name and %1:S inside quotes as the path,
        /// e.g. arguments App and C:\App give a path in quotes.
        /// </summary>
        public const String
          cAppStartupError
          = "Feil ved oppstart av %0:S i stien \"%1:S\".";

        public const String
          cExcludingThisYearValues
          = "ekskl. årets tal";

		/// <summary>
		/// No placeholders; the warning is shown in full regardless of which documents are
		/// involved.
		/// </summary>
		public const String cWpDocumentsCreatedWithADiffernTemplateMsg
			= "Dokumenterne finnes allerede. Alle dokumenter vil bli oppdateret og dine egne tidligere endringer vil bli slettet";

        public const String cTheSelectedWpTemplateIsOfADifferentVersionMsg
			= "Den valgte mal er fra en tidligere version av programmet. mMlen vil bli erstattet. Vil du fortsette?";

        public const String cYouCanNotMixLawsAllTemplatesWillBeRecreated
			= "Du kan ikke blande maler av forskellig art. Malen vil bli erstattet. Vil du fortsette?";

        public const String cOpenWpTemplate
          = "Åpne dokumentmal";

        public const String cSaveTheWordProcessorTemplate
          = "lagre dokumentmal";

        public const String cSelectWordProcessorTemplate
          = "Velg dokumentmal";

        /// <summary>
        /// The single %0:S token names the application twice-mentioned nowhere else in the
        /// sentence, so only one argument is consumed.
        /// </summary>
        public const String cYouMustLoadSieFileBeforeStartingApp
          = "Du har ikke lest inn en SIE-fil. Du må gjøre dette før du starter %0:S på denne måten";

        /// <summary>
        /// Two tokens: %0:S is placed in the middle of the sentence and %1:S inside quotes as the
        /// earlier file location. The parenthetical part names menu and tab labels literally, so it
        /// no longer matches the screens if those labels are renamed.
        /// </summary>
        public const String cSieFileError
          = "Den SIE-fil som du tidligere har lest inn må ligge i samme filmappe for at du ska kunne starte %0:S på denne måten. Her lå SIE-filen tidligere: \"%1:S\".(Hvis filen er flyttet, kan du endre stien under \"Basisopplysninger\", \"Selskapsopplysninger\" i fanen \"Importeret saldobalance\".)";

        public const String cAppIsNotInstalledOnComputer
          = "%0:S er ikke indstallet.";

        public const String cFinancialYear
          = "regnskapsår";

        /// <summary>
        /// Four description|pattern pairs: all files, current audit files (*.wka and W*.???), old
        /// audit files (*.rev and R*.???) and backups, with semicolons separating several patterns
        /// inside one pair. All files comes first, so FilterIndex 1, which is one-based, selects
        /// it.
        /// </summary>
        public const String cOpenDialogFilterText
          = "Alle filer (*.*)|*.*|Revisjonsfiler (*.wka)|*.wka;W*.???|Gamle revisjonsfiler (*.rev)|*.rev;R*.???|Sikkerhetskopier av revisjonsfiler(*.~wk; *.~re)|*.~wk;*.~re;~*.*";

        /// <summary>
        /// The same four groups as cOpenDialogFilterText in a different order, with All files last,
        /// so FilterIndex 1 selects *.wka here instead. This list also omits the W*.??? and R*.???
        /// patterns, so the two open filters do not match the same set of files.
        /// </summary>
        public const String cFileOpenFilter
          = "Revisjonsfiler (*.wka)|*.wka|Gamle revisjonsfiler (*.rev)|*.rev|Sikkerhetskopier av revisjonsfiler (*.~wk; *.~re)|*.~wk;*.~re;~*.*|Alle filer (*.*)|*.*";

        /// <summary>
        /// A bare pattern without a description part, so it is a mask, not a Filter value.
        /// </summary>
        public const String CFileDialogMask = "*.wka";

        /// <summary>
        /// Same content as cAuditSaveFileList; both are one-pair filters for *.wka.
        /// </summary>
        public const String cFileSaveFilter
          = "Revisjonsfil (*.wka)|*.wka";

        /// <summary>
        /// Matches cAuditTemplateSaveFileList in pattern but spells the description as one word, so
        /// dialogs using the two constants show slightly different descriptions.
        /// </summary>
        public const String cFileSaveMallFilter
          = "Revisjonsmalfil (*.rem)|*.rem";

        /// <summary>
        /// Two patterns joined by a semicolon and no pipe, so it is a pattern list rather than a
        /// FileDialog.Filter value; Filter requires description|pattern pairs and rejects a value
        /// without them.
        /// </summary>
        public const String cBackupMask
          = "*.~wk;~*.*";

        /// <summary>
        /// A comma-separated list of two extensions with leading dots and no wildcards, while the
        /// Ex variant below holds three wildcard patterns starting with *.*; splitting on commas
        /// yields 2 and 3 items respectively.
        /// </summary>
        public const String cListOfAllExtentionsCommaText
          = ".wka,.~wk";

        public const String cListOfAllExtentionsCommaTextEx
          = "*.*,*.wka,*.~wk";

        /// <summary>
        /// Same wording as cYourDataAreNotSaved_AskSave.
        /// </summary>
        public const String cFileNotStored_AskSaveMsg
          = "Filen er ikke lagret. Vil du lagre?";

        public const String cPeriodOrNumber
          = "Periode/antall";

        public const String cAmountOrItems
          = "Beløp/poster";

        public const String cClient
          = "Klient";

        /// <summary>
        /// Same text as cPrintedBy.
        /// </summary>
        public const String cPreparedBy
          = "Utført av";

        public const String cSelection
          = "Utvalg";

        /// <summary>
        /// Its %Y, %M and %D tokens follow neither the {n} notation nor the %n:S notation, and
        /// String.Format returns it unchanged.
        /// </summary>
        public const String cFooterDateFormat
          = "%Y%M%D";

        /// <summary>
        /// Refers to the same quoted folder as cRenbenorKlientCheckedOutFolderInfoMsg, but for
        /// opening rather than saving files.
        /// </summary>
        public const String cClientAppOutsideLocalFolderWarning
          = "Du arbeider lokalt med Byrå og så kan du ikke åpne filer som finnes utenfor mappen \"Utsjekkede filer\" på skrivbordet.";

        public const String cCanNotFineSystemTemplateFile
          = "Kan ikke finne systemmalfilen i henhold til angitt søkesti: \"%0:S\"";

        /// <summary>
        /// Holds exactly the same text as cCanNotFineSystemTemplateFile, so the two situations
        /// produce an identical message; the constants are independent and can be given different
        /// texts.
        /// </summary>
        public const String cCanNotFindConversionFile
          = "Kan ikke finne systemmalfilen i henhold til angitt søkesti: \"%0:S\"";

        /// <summary>
        /// Two tokens: %0:S for the program and %1:S, quoted, for the location where it was looked
        /// for.
        /// </summary>
        public const String cTaAppDoNotExistInPath
          = "Det var ikke mulig å starte %0:S. Programmet finnes ikke her: \"%1:S\".";

        public const String cStatusCanOnlyBeChangedOnSavedFiles
          = "Man kan kun endre status på en fil som er lagret.";

        public const String cChangesFirstNextStart
          = "Endringen vil tre i kraft neste gang Revisjon startes.";

        /// <summary>
        /// A Swedish text, unlike most of the Norwegian messages around it.
        /// </summary>
        public const String cStartAuditAsAdmin
			= "Du måste starta Revision som administratör för att ändra denna inställning.";

        public const String cMisclassification = "Klassifiseringsfeil";

        /// <summary>
        /// The &amp; precedes a space, so in a control that shows mnemonics the character after it,
        /// the space, becomes the access key and the &amp; is not drawn.
        /// </summary>
        public const String cViewFolder 
			= "Vis& mappen";

        /// <summary>
        /// The embedded \r\n\r\n leaves one empty line between the heading sentence and the
        /// explanation.
        /// </summary>
        public const String cFolderWarning
			= "Mappen som dette programmet ligger i\r\n\r\nMappen trengs normalt ikke endres. Solritia Kluwers support kan be deg kontrollere eller endre noe her. Endringer i denne mappe kan bety at programmet slutter å fungere.";

        public const String cSaveMailDocument
			= "For å kunne sende dokumentet med e-mail må du lagre først. Vil du lagre dokumentet?";

        public const String cMailCreatedByBody
			= "E-mail opprettet av Revisjon";

        public const String cWriteSomethingToSearchOnInTheFAQ 
			= "Skriv hva du vil søke etter i FAQ.";

        /// <summary>
        /// Caption of the import choice whose description and two options follow: the description,
        /// then the annual-accounts option and the SIE option.
        /// </summary>
        public const String cImportAccountingBalanceCaption = "Importer saldobalance";

        public const String cImportAccountingBalanceDescriptionText =
			"Velg fra hvilket program du vil importere saldobalansen. Velg avbryt for at registrere manuelt.";

		/// <summary>
		/// Same text as cClosingBooks and cMsg1002.
		/// </summary>
		public const String cImportAccountingBalance_FromAnnualAccounts
			= "Årsavslutning";

		public const String cImportAccountingBalanceChoise_FromSie
			= "SIE-import";

        /// <summary>
        /// A confirmation that warns of resetting comments and status; it has no placeholders.
        /// </summary>
        public const String cYouHaveChosenToRecreateAuditStepModel_AreYouSure
			= "Du har valgt ny mal. Dette vil nulstille dine kommentarer, status m.v.. Vil du fortsette?";

        public const String cAreYouSureYouWantToResetTheDocument
			= "Er du sikker på at du vil nullstille dokumentet?";

        /// <summary>
        /// Dialog caption paired with the prompt cEnterTheNewDescription.
        /// </summary>
        public const String cChangeDescription = "Endre beskrivelse";

        public const String cEnterTheNewDescription = "Legg inn ny beskrivelse";
        public const String
			cYouHaveNoRightsToThisFile_YouWillLoseChangesWhenYouMergeFiles = "Du har ikke rettigheter til at endre filen! Hvis du oppdatere filen, vil dine endringer bli borte";
        /// <summary>
        /// States that no document is created when the report is empty.
        /// </summary>
        public const String
			cReportContainsNoData = "Rapporten inneholder ingen data. Dokumentet opprettes ikke.";

        /// <summary>
        /// A long explanatory text with no line breaks; sentences meet without spaces after some
        /// full stops, and that is how it is displayed.
        /// </summary>
        public const String
			cMsg1434 = "Identifikasjon av generelle it-kontroller foretas, når revisjonen vil basere seg på eksisterende applikasjonskontroller.Applikasjonskontroller er kontroller, som er direkte relatert til spesifikke applikasjoner og transaksjonstyper. Formålet er å forebygge og forhindre feilagtige registreringer i systemet.Generelle kontroller er grunnlaget for applikasjonskontrollerne og dekker områder som fuldstendighed og oppdateringsrutiner.";

        // KA-merking
        //--------------------
        // Account row connector
        public const String cTheSelectedChartOfAccountAlreadyIsBAS2008
          = "Den aktuella kontoplanen är redan BAS 2008. Vill du konvertera ändå?";

        /// <summary>
        /// Built with several \r\n sequences, including runs of two and four, so the blank lines it
        /// shows come from the value itself.
        /// </summary>
        public const String cFinishToFileInOldAppWarning
			= "Viktig!\r\nDu öppnar nå en fil från 2006 av Revisjon.\r\n\r\nOm du öppnar filen i avsikt att skapa ett nytt räkenskapsår för kunden bör du fortsätta genom att välja \"OK\".\r\n\r\nI annat fall rekommenderar vi att en redan påbörjad revisjon även avslutas i version 2006. Välj i så fall \"Avbryt\".\r\n\r\n\r\n\r\n(Läs mer under menyn Hjälp | Innehåll | Nyheter i tidigare version (se 2008.1) resp Konverteringshjälp från version 2006.2, \r\nför mer information om konvertering av filer från version 2006 till senaste version.)";

        /// <summary>
        /// \r\n puts the error message, quoted by %0:s, on its own second line below the label.
        /// </summary>
        public const string cOpenAuditFileError = "Feil ved innlesing av revisjonsfil\r\nFelmelding: \"%0:s\"";

        public const string cCompressedPrintout = "Komprimert utskrift";

        public const string cSearchOnSupportPageDemandsInternetConnection = "For at søke etter FAQ spørsmål, kreves internettforbindelse.";

        /// <summary>
        /// First of three check-in/check-out warnings: location outside handled folders, network
        /// copy already checked out, and local checked-out copy.
        /// </summary>
        public const String
			cSimpleCheckinCheckoutFileLocationWarning
			= "Du åpner en fil som ligger utenfor de mapper som inn-/utsjekkingen håndterer.";

        public const String
			cSimpleCheckinCheckoutLockWarning
			= "Filen du åpner ligger på nettverket men du har sjekket den ut til en lokal mappe.Hvis du åpner den på nettverket kan du ikke skrive til filen.Vil du åpne den utsjekkede fil i stedet?";

        public const String
			cSimpleCheckinCheckoutstatusWarning
			= "Filen du åpner ligger lokalt under utsjekkede filer. Hvis du åpner den vil programmet arbeide lokalt med utsjekkede filer.Vil du lese inn filen?";

        /// <summary>
        /// Three tokens filled in order, e.g. user, date and time values A, B and C give
        /// "...utsjekket av A B C.".
        /// </summary>
        public const String
			cCantRemovecheckoutFile = "Det går ikke å slette en utsjekket fil. Filen er utsjekket av %0:S %1:S %2:S.";

        /// <summary>
        /// Both tokens use the d type for integers: 3 folders and 12 files give "Funnet 3 bibliotek
        /// og 12 filer.".
        /// </summary>
        public const String
			cFoundFolderAndFiles
			= "Funnet %0:d bibliotek og %1:d filer.";

        /// <summary>
        /// Only the folder count, with a single %0:d token and no trailing full stop.
        /// </summary>
        public const String
			cFoundFolder
			= "Funnet %0:d bibliotek";

        /// <summary>
        /// A yes/no question asking whether to restart the search from the beginning.
        /// </summary>
        public const String
			cSearchFinished
			= "Søk avsluttet. Vil du fortsette søket fra begynnelsen?";

        /// <summary>
        /// The %0:s token sits inside quotes, so the searched text appears quoted.
        /// </summary>
        public const String
			cCantFindText
			= "Kan ikke finne teksten \"%0:s\".";

        public const String
            cOutcheckedFileRestriction = "Du arbeider lokalt med utsjekkede filer og kan ikke åpne filer utenfor tilhørende mappe";

        /// <summary>
        /// The asterisks and spaces are part of the value.
        /// </summary>
        public const string cPasswordProtected = "* Passord-beskyttet *";

        #region Reported from Ralrenor back in 2008

        /// <summary>
        /// Both texts in this region begin with %0:s in quotes followed by " - ", so the file name
        /// leads the message.
        /// </summary>
        public const String cFileStoredLaterThanCurrVersion
			= "\"%0:s\" - Revisjonfilen du lagret i en senere version av programmet";

        public const String cFileStoredLaterToConvert
			= "\"%0:s\" - Revisjonsfilen er lagret i en tidligere version av programmet som ikke kan konverteres";

        #endregion

        // ==============================
        public const String cDoYouWantToTransferValues =
			"Vil overfører beregnet verdi for resultatfeil og grense for vesentlig balansepost? Eksisterende verdi vil bli erstattet.";

        /// <summary>
        /// An embedded \r\n puts the final question on its own line.
        /// </summary>
        public const String cAllSelectionQueriesWillBeDisconnected_AreYouSure =
										 "Alle Utvalgs-spørsmål vil bli fjernet fra Utførelse/Regnskapslinjene.Tilpasninger og rapporter vil bli slettet.\r\nVil du fortsette?";

        public const String cYouAreNotSupposedToOpenThisFile
			= "Filen du forsøker at åpne er låst av Klient, da den er tjekket ud. Filen skal åpnes fra den arkivmappe som Klient har oprettet.";

        /// <summary>
        /// Quotes the %0:S argument.
        /// </summary>
        public const String cGeneralSaveErrorMsg
          = "Feil ved lagring \"%0:S\"";

        /// <summary>
        /// Header and footer labels: most end with a colon and cHeaderCustomerText adds a space
        /// after it, so appended values are separated differently.
        /// </summary>
        public const String cHeaderIndexText
          = "Indeks";

        public const String cHeaderCustomerText
          = "Kunde: ";

        public const String cHeaderPreparedByText
          = "Utført av:";

        public const String cHeaderSignedByText
          = "Sign:";

        public const String cHeaderDateText
          = "Dato:";

        public const String cHeaderPageText
          = "Side:";

        public const String cHeaderApprovedByText
          = "Godkjent av:";

        public const String cHeaderFinancialYearText
          = "regnskapsår:";

        public const String cFooterPreDateTimeText
          = "Utskrift:";

        /// <summary>
        /// A prompt for the new SIE-file location, pairing with the filter in
        /// cSieFilesFilterMessage.
        /// </summary>
        public const String cGiveNewSieFilePathMessage
          = "Angi SIE-filens nye plassering";

        /// <summary>
        /// Two pairs: all files and SIE files with the patterns *.se and *.00a. All files comes
        /// first, so FilterIndex 1 selects it.
        /// </summary>
        public const String cSieFilesFilterMessage
          = "Alle filer (*.*)|*.*|SIE-filer (*.se; *.00a)|*.se;*.00a";

        public const String cNot_connected_to_Klient
          = "Du mangler tilkobling til Byrå og kan derfor ikke utføre klientoverføringen.Sjekk at du har valgt at Revisjon skal kobles til Byrå. Detta gjør du i menyen Verktøy og innstillingsdialogen, nederst i dialogen.";

        public const String cMRUWaitingInfo
          = "Leser inn siste lagrede filer...";

        public const String cUserNameInstanceUsed
          = "Er andre kopier av programmet åpne med samme brukernavn?";

        /// <summary>
        /// The \r\n splits the error heading from the rule that user names may contain only letters
        /// and digits.
        /// </summary>
        public const String cInvalidUserName
          = "Feil brukernavn\r\nBrukernavn kan kun inneholde bokstaver og tall.";

        /// <summary>
        /// The page name in %0:S is quoted at the start of the message.
        /// </summary>
        public const String cPrintReport_PageDoesNotExists
          = "\"%0:S\" eksistere ikke. Du må gå inn på siden for at aktivere den.";

        /// <summary>
        /// Ends with a space and a hyphen so text can be appended after it.
        /// </summary>
        public const String cCategoryTemplateText
          = "maler -";

        public const String cClientResponsibleOld = "not used";
        /// <summary>
        /// Each role label ends with its abbreviation in parentheses, e.g. OR, M, RM, S and J, so
        /// any code that shows the abbreviation alone would have to extract it from the text.
        /// </summary>
        public const String cClientResponsible = "Oppdragsansvarlig revisor (OR)";
        public const String cAuditResponsible = "Manager (M)";
        public const String cDataResponsible = "Revisormedarbeider (RM)";
        public const String cClosingResponsible = "Senior medarbeider (S)";
        public const String cAccountingResponsible = "Junior medarbeider (J)";

        // Compilation
        public const String cEmployee1 = "Regnskapsansvarlig (REGN)";
        public const String cEmployee2 = "Regnskapsmedarbeider (REGNM)";
        public const String cEmployee3 = "Dataansvarlig (DA)";
        public const String cEmployee4 = "Sekretær (Sek)";
        public const String cEmployee5 = "Medarbeider 5 (Med5)";

        // Old name no more used
        public const String cSecretary = "Sekreter (Sek)";

		/// <summary>
		/// Same text as cMsg1002 and cImportAccountingBalance_FromAnnualAccounts.
		/// </summary>
		public const String cClosingBooks = "Årsavslutning";

        public const String cDoYouWantToDeleteTheAuditAction
          = "Vil du slette valgte handlinger?";

		// These are general
        public const String cAll
          = "Alle";

        /// <summary>
        /// A warning that removing the mark also removes notes and status, ending in a yes/no
        /// question.
        /// </summary>
        public const String cNotesOrStatusWarning =
			"Du har notering eller status markert på handlingen! Hvis du fjerner markering forsvinner disse. Vil du fjerne markering?";

        public const String cAnnualReport
          = "Årsregnskap";

        /// <summary>
        /// Quotes the button name with escaped double quotes.
        /// </summary>
        public const String cClickToShow =
			"Den valgte handlingen vises ikke i arbeidsprogrammet. For å vise handlingen i arbeidsprogrammet klikker du i feltet til venstre for handlingen eller benytter knappen \"Marker\".";

        public const String cCompanyDocuments
          = "Bolagshandlingar (Bolagsverket)";

        public const String cWhenAlreadyContainsDataDoYouWantToOverwrite
          = "Tidpunktet inneholder data! Vil du overskrive?";

        public const String cPeriodClosing
          = "Perioderegnskap";

        public const String cAssessmentOfMaterialityAndRisk
          = "Vurdering av vesentlighet og risiko";

        public const String cDeclarationCompany
          = "Selskapsselvangivelse";

        /// <summary>
        /// Second of the three note-required rules (RN, BTL, MRB) that begin with
        /// cStatusPmOnlyAllowedWithNotes.
        /// </summary>
        public const String cReportToBoarsOnlyAllowedWithNotes
          = "Status BTL kan kun benyttes hvis det finnes en tekst.";

        public const String cModificationOnlyAllowedWithNotes
          = "Status MRB kan kun benyttes hvis det finnes en tekst.";

        public const String cDeclarationPrivate
          = "Personlig selvangivelse";

        /// <summary>
        /// One long confirmation without placeholders.
        /// </summary>
        public const String
        cMsg1421 = "Det finnes poster, som ikke er vesentlige, men er tilført iboende risiko eller kontrolrisiko. Disse risikoene slettes hvis du fortsetter. Vil du fortsette?";

        public const String cDataProcessing
          = "Databehandling";

        /// <summary>
        /// Each scale below starts with an empty Blank entry followed by graded texts; an unset
        /// value therefore shows as an empty string.
        /// </summary>
        public const String cControlRisk_Blank
          = "";

        public const String cControlRisk_Low
          = "Lav";

        public const String cControlRisk_Medium
          = "Middels";

        public const String cControlRisk_High
          = "Høy";

        /// <summary>
        /// The inherent-risk scale uses the same three texts as the control-risk scale above, so
        /// the text alone does not tell which scale a value came from.
        /// </summary>
        public const String cInherentRisk_Blank
          = "";

        public const String cInherentRisk_Low
          = "Lav";

        public const String cInherentRisk_Medium
          = "Middels";

        public const String cInherentRisk_High
          = "Høy";

        /// <summary>
        /// The materiality scale uses abbreviated texts rather than Lav, Middels and Høy.
        /// </summary>
        public const String cMateriality_Blank
          = "";

        public const String cMateriality_Low
          = "Uve.";

        public const String cMateriality_Medium
          = "Ikke ve.";

        public const String cMateriality_High
          = "Ve.";

        /// <summary>
        /// Four control types plus an empty Blank entry.
        /// </summary>
        public const String cTypeOfControl_Blank
          = "";

        public const String cTypeOfControl_ManualControls
          = "Manuel";

        public const String cTypeOfControl_ManualControlsItDependent
          = "Manuel-IT";

        public const String cTypeOfControl_ApplicationControls
          = "App";

        public const String cTypeOfControl_GeneralItControls
          = "IT-Gen";

        /// <summary>
        /// Four internal-control choices with no empty entry, unlike the scales above.
        /// </summary>
        public const String cInternalControl_NoSystemReview
          = "Ingen systemrevisjon";

        public const String cInternalControl_ManualControls
          = "Manuelle kontroller";

        public const String cInternalControl_ItDependentControls
          = "IT-baserte kontroller";

        public const String cInternalControl_ManualAndItControls
          = "Manuelle + IT";

        /// <summary>
        /// Six entries but only three distinct non-empty texts: Lowest and Lower both read "Lav",
        /// Higher and Highest both read "Høy". A lookup from text back to level therefore cannot
        /// tell these pairs apart, e.g. "Høy" could be either of two levels.
        /// </summary>
        public const String cCombinedRisk_Blank
          = "";

        public const String cCombinedRisk_Lowest
          = "Lav";

        public const String cCombinedRisk_Lower
          = "Lav";

        public const String cCombinedRisk_Medium
          = "Middels";

        public const String cCombinedRisk_Higher
          = "Høy";

        public const String cCombinedRisk_Highest
          = "Høy";

        /// <summary>
        /// Four substantive-testing approaches; the first text also appears, in quotes, inside
        /// cAuditValidation_AnalythicalControl.
        /// </summary>
        public const String cSubstantiveTesting_CheckAgainstAnnualReport
          = "Analytisk kontroll mot regnskapet";

        public const String cSubstantiveTesting_Obligatory
          = "Standard revisjonshandling";

        public const String cSubstantiveTesting_Extended
          = "Utvidete revisjonshandling";

        public const String cSubstantiveTesting_OwnProgram
          = "Egen definerte revisjonshandlinger";

        public const String cCheckListGuideText
          = "Er forståelsen av virksomhedens interne kontrol dokumenteret på et overordnet niveau. Identificer och vurder eventuelle kontroller av betydning for revisjonen og drag en konklusion om hvor effektiv den interne kontrol er.";

        /// <summary>
        /// Split sentence: this half ends with a space and the second half starts with one, so an
        /// item name placed between them is separated on both sides, e.g. "...posten 1500 er
        /// brutt...".
        /// </summary>
        public const String cConnectionToClaimsIsBroken1
          = "Koblingen til posten ";

        public const String cConnectionToClaimsIsBroken2
          = " er brutt. Vil du gjenopprette koblingen?";

        /// <summary>
        /// A yes/no question about removing the connection, without placeholders.
        /// </summary>
        public const String cBreakConnectionToClaims
          = "Verdien beregnes på bakgrunn av regnskapspåstandene. Vil du fjerne koblingen?";

        public const String cNoSpecialRiskExists
          = "Det er ikke registreret betydelige risiko.";

        public const String cNoAccess
          = "Ingen adgang";

        public const String cRegisteredRisks
          = "Registrerte risiko";

        public const String cDeleteAppfromProcess
          = "Du er ved at slettet en applikation som der refereres til fra processiderne. Hvis du sletter linjen fjernes applikationen fra processiderne.Er du sikker på at du vil fortsætte?";

        /// <summary>
        /// Same text as cOverallAuditStrategy.
        /// </summary>
        public const String cMsg1431 = "Revisjonsplan";

        /// <summary>
        /// Three similar update questions exist (this one, cUpdateCustomerKnowledge and
        /// cUpdateTextQuestion) with differing wordings.
        /// </summary>
        public const String cUpdateChecklist =
									 "Er du sikker på, at du vil oppdatere til siste version av sjekklisten og slette alle noteringer m.m.?";

        public const String cUpdateCustomerKnowledge =
							"Er du sikker på, at du vil oppdatere til siste version av kundekunneliste og slette alle noteringer m.m.?";

        /// <summary>
        /// The quoted term is part of the value, with escaped double quotes.
        /// </summary>
        public const String cRemoveWcgwQuestion =
									 "Er du sikker på du vil slette valgt \"Hva kan gå galt\"?";

        public const String cNoApplicationExist =
			"Det finnes ingen applikation på siden IT-system";

        public const String cMsg1432 = "Totalkonklusjon";

        /// <summary>
        /// A Swedish text whose \r\n sets the final help sentence on its own line.
        /// </summary>
        public const String cMsg1433 =
			"På denna sida kan du göra sammanfattande noteringar om de olika rutinerna. Sidan tjänar även som en kontrollpanel där du kan styra vilka specifika delar du vill beskriva mer utförligt. Genom att markera eller avmarkera t ex \"Lager\" visas eller döljs just den sidan.\r\nSe Hjälpen (F1) för en djupare tillämpning inkluderande test av kontroller.";

        public const String cNodeCanAutomaticalyBeRemovedMsg = "Du kan ikke legge vedlegg på denne linjen, dokumentlinjene oppdateres automatisk.";

        /// <summary>
        /// The embedded \r\n\r\n separates the first sentence from the explanation by one empty
        /// line.
        /// </summary>
        public const String cNoImportedSie4 = "Du har ikke importeret en SIE4-fil.\r\n\r\nFor at kunne anvende Flerårsdiagram, Test av transaktioner eller kontrolspørgsmål, kræves at en SIE4-fil, med alle transaktioner, er importeret i revisjonsfilen.";

        /// <summary>
        /// The two question marks are literal characters in the value.
        /// </summary>
        public const String cNoInternetConnectionSettingMsg = "Ifølge dine innstillinger, har du ingen internettforbindelse. Endre typen ??forbindelse i setup dialogen for å fullføre handlingen.";

        /// <summary>
        /// The _HelpId constants hold plain identifier texts; most end in _MONITOR, others are
        /// single words. Being consts, their exact spelling is compiled into callers, so a renamed
        /// value has to be matched wherever it is looked up.
        /// </summary>
        public const String cDocumentationGuide_HelpId = "DokumentationsGuide_MONITOR";

        public const String cEvalOfMaterialityAndRiskPlanning_HelpId = "EvalOfMaterialityAndRiskPlanning_MONITOR";

        public const String cAuditStepFrame_HelpId = "Actiondatabase";

        public const String cWorkPaperFrame_HelpId = "WorkPaperResult_MONITOR";

        public const String cFundamentalDataFrame_HelpId = "FundamentalData_MONITOR";

        public const String cPlanning_RiskAnalysisFrame_HelpId = "RiskAnalysisPlanning_MONITOR";

        public const String cPlanning_EvaluationOfInternalControlFrame_HelpId = "EvalOfInternalControlPlanning_MONITOR";

        public const String cPlanning_RelationLetterFrame_HelpId = "RelationLetter_MONITOR";

        public const String cPlanning_EventsAndObservationsPlanningFrame_HelpId = "EventsAndObservationsPlanning_MONITOR";

        public const String cPlanning_EventsAndObservationsPlanning2Frame_HelpId = "EventsAndObservationsPlanning2_MONITOR";

        /// <summary>
        /// Contains a non-ASCII letter; whatever consumes it receives the value exactly as written.
        /// </summary>
        public const String cPlanning_PreparationMeetingFrame_HelpId = "Planeringsmöte";

        public const String cPlanning_EngagementLetterFrame_HelpId = "EngagementLetter_MONITOR";

        public const String cPlanning_EvalEmphasisAndMethodPlanningFrame_HelpId = "EvalEmphasisAndMethodPlanning_MONITOR";

        public const String cPlanning_InstructionsFrame_HelpId = "InstructionsPlanning_MONITOR";

        public const String cPlanning_BudgetFrame_HelpId = "BudgetPlanning_MONITOR";

        public const String cPlanning_SelectionFrame_HelpId = "SelectionPlanning_MONITOR";

        public const String cPlanning_SummaryFrame_HelpId = "SummaryPlanning_MONITOR";

        /// <summary>
        /// Holds the same value as cErrorNotationSummary_HelpId, so both constants yield one key.
        /// </summary>
        public const String cErrorNotationSummaryFrame_HelpId = "ErrorNotationSummary_MONITOR";

        public const String cAssignmentEntryFrame_HelpId = "AssignmentEntry_MONITOR";

        public const String cCompanyDescriptionFrame_HelpId = "FTGB";

        public const String cKeyRatioCompanyDescriptionFrame_HelpId = "KeyRatioCompanyDescription_MONITOR";

        public const String cMaterialityNumberCompanyDescriptionFrame_HelpId = "MaterialityNumberCompanyDescription_MONITOR";

        public const String cSummaryCompanyDescriptionFrame_HelpId = "SummaryCompanyDescription_MONITOR";

        public const String cInregularityAndErrorsCompanyDescriptionFrame_HelpId = "InregularityAndErrorsCompanyDescription_MONITOR";

        public const String cItEnvirotmentCompanyDescriptionFrame_HelpId = "ItEnvirotmentCompanyDescription_MONITOR";

        public const String cInformationSystemCompanyDescriptionFrame_HelpId = "InformationSystemCompanyDescription_MONITOR";

        public const String cBookkeepingPrinciplesCompanyDescriptionFrame_HelpId = "BookkeepingPrinciplesCompanyDescription_MONITOR";

        /// <summary>
        /// Shares the value "CheckList" with cCheckListViewFrame_HelpId.
        /// </summary>
        public const String cGenericCheckListViewFrame_HelpId = "CheckList";

        public const String cCheckListViewFrame_HelpId = "CheckList";

        public const String cClosingAuditHeadFrame_HelpId = "ClosingAuditHead_MONITOR";

        public const String cRoutineDescriptionConsiderFrame_HelpId = "RoutineDescriptionConsider_MONITOR";

        public const String cRoutineDescriptionHeadFrame_HelpId = "RoutineDescriptionHead_MONITOR";

        public const String cRoutineDescriptionFrame_HelpId = "RoutineDescription";

        public const String cDescriptionListFrame_HelpId = "Friendship_MONITOR";

        /// <summary>
        /// Combines non-ASCII letters with underscores in place of spaces and ends with an
        /// underscore; all of this is part of the key.
        /// </summary>
        public const String cIncommingBalanceFrame_HelpId = "Genomgång_av_ingående_balanser_RS_510_";

        public const String cErrorNotationSummary_HelpId = "ErrorNotationSummary_MONITOR";

        public const String cSummaryReview_HelpId = "SummaryReview_MONITOR";

        /// <summary>
        /// Like several other keys, this one is a word rather than an identifier ending in
        /// _MONITOR.
        /// </summary>
        public const String cAuditReport_HelpId = "Revisionsberättelse";



        /// <summary>
        /// The APTA keys below are identical to the constant names without the _HelpId suffix.
        /// </summary>
        public const String cAPTAResultGraph_HelpId = "APTAResultGraph";

        public const String cAPTABGrossGraph_HelpId = "APTABGrossGraph";

        public const String cAPTALiquidityGraph_HelpId = "APTALiquidityGraph";

        public const String cAPTAReviewGraph_HelpId = "APTAReviewGraph";

        public const String cAPTADiagramTop_HelpId = "APTADiagramTop";

        public const String cAPTATest_HelpId = "APTATest";

        public const String cIncommingBalance_HelpId = "IncommingBalance_MONITOR";

        public const String cGrunduppgifter_Avsnittsindelning_HelpId = "Grunduppgifter_Avsnittsindelning";

        public const String cAssessmentAssessMFrame_HelpId = "AssessmentAssessM_MONITOR";

        public const String cAssessmentAccountingNoteFrame_HelpId = "AssessmentAccountingNote_MONITOR";

        public const String cAssessmentNoteFrame_HelpId = "AssessmentNote_MONITOR";

        public const String cAssessmentCashFlowFrame_HelpId = "AssessmentCashFlow_MONITOR";

        public const String cAssessmentKoncernFrame_HelpId = "AssessmentKoncern_MONITOR";

        public const String cEvaluationOfAchievedAuditFrame_HelpId = "EvaluationOfAchievedAudit_MONITOR";

        public const String cReviewAccountsHeadFrame_HelpId = "ReviewAccountsHead_MONITOR";

        public const String cReviewAccountsFrame_HelpId = "ReviewAccounts_MONITOR";

        public const String cStartplanningheadFrame_HelpId = "Startplanninghead_MONITOR";

        // Klientacceptans
        public const string
          cMsg991 = "Klienthonoraret udgør mindre end 20% av revisjonsvirksomhedens samlede omsætning, jf. RL § 26, stk. 1";
        /// <summary>
        /// The client-acceptance statements numbered 991 to 997 end with a question in cMsg996 and
        /// cMsg997; their texts are long single lines without breaks.
        /// </summary>
        public const string
          cMsg992 =
          "Revisor har ikke truffet/deltaget i beslutninger, som udelukkende burde varetages av klientens ledelse/ejere";
        public const string
          cMsg993 =
          "Der er ikke utført oppgaver for klienten, som kan så tvil om revisors objektivitet. Er det uyført oppgaver, som for en velinformert tredjeperson kan vekke tvil om uavhengigheten, har det blitt gjort nødvendige sikkerhetsforanstaltninger for at avverge trusselen for selvrevisjon (krever ytterligere forklaring)";
        public const string
          cMsg994 =
          "Der foreligger ikke et direkte eller indirekte økonomisk, forretnings- eller ansættelsesmæssigt forhold mellem revisjonsvirksomheden og klienten som kan vække tvivl om uafhængigheden.Det samme gælder, hvis forholdet vedrører andre personer, der er knyttet til opgaven eller kontrollere dennes udførelse eller revisjonsvirksomhedens netværk.";
        public const string
          cMsg995 =
          "Revisor har ikke, eller kun i begrenset omfang, optrådt som partsrepræsentation for klienten. Har revisor optrådt på vegne av klienten, i forhold, som for en velinformeret tredjemand kanvække tvivl om uafhængigheden, er der truffet nødvendige sikkerhedsforanstaltninger for at afværge truslen for partiskhed (kræver yderligere forklaring)";
        public const string
          cMsg996 =
          "Dette påvirker ikke vurdering av revisors uavhengighet?";
        public const string
          cMsg997 = "Klientforholdet kan aksepteres/fortsettes?";

        /// <summary>
        /// Short status texts; cMsg1314 also appears as cOwnReportWorkPageNo1Col1.
        /// </summary>
        public const string cMsg1437 = "Overført fra basisoplysninger.";
        public const string cMsg1314 = "Innledende handlinger";

        /// <summary>
        /// States a format-switch instruction that refers to the *.rev pattern in the open filters.
        /// </summary>
        public const String
          cExplainHowToOpenOldFormat = "VIKTIGT! For at kunne åpne en fil fra SP Revisjon må du endre filformat i Åpne-dialogen til gamle revisjonsfiler (*.rev).";

        /// <summary>
        /// First of three save-location warnings for the check-in/check-out modes: configured
        /// network folder, network versus local, and local folder.
        /// </summary>
        public const string cSimpleChechInOrOutSavePathWarning =
          "Du har valgt att arbeide med \"ind- og utskekking i standard nettverk\". Men filen du forsøker å lagre ligger ikke i den angitte nettverksmappen eller lokalmappen.Er du sikker på at du vil lagre filen i den angitte mappen?";

        public const string cSimpleChechInOrOutSaveNotInNetworkFolderWarning =
          "Du arbeider på nettverk, men filen du vil lagre ligger lokalt. Er du sikker på at filen skal lagres i den angitte mappe?";

        public const string cSimpleChechInOrOutSaveNotInLocalFolderWarning =
          "Du har valgt at arbeide lokalt, men filen du vil lagre ligger ikke i lokal mappe. Er du sikker på, du vil lagre filen i mappen?";

        /// <summary>
        /// A plain warning without a count token; the number is written as a word.
        /// </summary>
        public const string cMsg1496 = "Det finnes bare tolv innleste perioder. Diagrammet kommer til å bli tomt og kommer ikke til å vises.";

        /// <summary>
        /// Contains &lt;b&gt; and &lt;/b&gt; tags around the heading; a plain message box would
        /// show the tags literally, so the text needs a control that renders them.
        /// </summary>
        public const string cFunction_not_activated =
          "<b>Konto-/månadsmatris är inte aktiverad</b>\r\n\r\nFör att ha tillgång till funktionen konto-/månadsmatris behöver du ha Transaktionsanalys installerat och aktiverat.Kontakta vår försäljningsavdelning för mer information och beställning. Tel 000-000 00 00.";

        /// <summary>
        /// A yes/no question whose answers are spelled out in the text itself.
        /// </summary>
        public const string cAllOpenDocumentsWillBeClosed =
          "Alle åpne dokumenter lukkes. Velg ja for at lagre disse nå eller nei for å avbryte oppdateringen av programmet.";
        public const string cUpdateTextQuestion =
          "Er du sikker på du vil oppdatere til seneste versjon av sjekklisten og dermed fjerne alle noteringer m.m.?";

        /// <summary>
        /// Labels for the error-summary view, numbered by their message identifiers.
        /// </summary>
        public const String cMsg1145 = "Sammenfatning av resultat- og klassificeringsfejl";

        public const String cMsg701 = "Noterte fejl";

        public const String cMsg758 = "Godkjent av";

        public const String cMsg1147 = "Konstaterte feil";

        public const String cMsg1148 = "Stikkprøvestørrelse";

        public const String cMsg1154 = "Sammenfatning";

        public const String cMsg1157 = "Korrigert";

        public const String cMsg1158 = "Populationen";

        public const String cMsg1159 = "Klassifisering";

        /// <summary>
        /// The acceptance statements numbered 1220 to 1232 form one list ending with the conclusion
        /// in cMsg1232.
        /// </summary>
        public const String cMsg1220 = "Vi har modtaget tilfredsstillende svar på vores henvendelse til tidligere revisor om dennes fratræden, og er ikke blevet gjort bekendt med forhold som betyder, at klienten ikke kan accepteres (Ny opgave)";

        public const String cMsg1221 = "Der er ikke konstateret forhold vedrørende vores vurdering av vores habilitet, som betyder at klienten ikke kan accepteres";

        public const String cMsg1222 = "Samarbejdet med virksomhedens ejere/ledelse vurderes at kunne foregå på en gensidig tillidsfuld og tilfredsstillende måde. Der er ikke forhold som tyder på, at ejernes/ledelsens etiskeholdninger og integritet er mangelsfuld, eller omstændigheder som kan påvirke vurderingen av vores samarbejde";

        public const String cMsg1223 = "Betjeningen av klienten vurderes ikke at kunne skade vores omdømme";

        public const String cMsg1224 = "Betjeningen av klienten vurderes ikke at skabe problemer i forhold til andre av vores klienter og/eller forretningsforbindelser";

        public const String cMsg1225 = "De forventede tidsfrister fra klientens side er realistiske og medfører ikke utilbørlig pres";

        public const String cMsg1226 = "Der er ingen indikationer på, at klienten ikke har evne/vilje til betale det forventede honorar";

        public const String cMsg1227 = "Revisjonsvirksomheden besidder de nødvendige kompetancer og har kapacitet til at kunne udfører opgaven";

        public const String cMsg1228 = "Der er ikke indikationer på, at virksomheden ikke vil kunne fortsætte driften (going concern)";

        public const String cMsg1229 = "Ligitimationskrav i henhold til lov om hvid-/sortvaskning er opfyldt";

        public const String cMsg1230 = "Der er ikke konstateret andre væsentlige forhold som kan påvirke vores bedømmelse av klienten og opgaven. Kendskabet til klienten er vurderet tilstrækkelig til at vi har kunnet vurdere klientforholdet og opgaven";

        public const String cMsg1231 = "Den professionelle risiko er vurderet til lav eller moderat (Høj professionel risiko kræves yderligere forklaring på, hvilke overvejelser der skal foretages, for at reducere revisjonsrisikoen til et acceptabelt niveau)";

        public const String cMsg1232 = "Kundeforholdet og opgaven kan accepteres";

        /// <summary>
        /// A long guidance text referring to standards by name; it has no placeholders or line
        /// breaks.
        /// </summary>
        public const String cMsg1500 = "ISA 200 stiller krav til revisors uavhengighet, etiske krav, revisors profesjonelle skjønn og skepsis. I tillegg stilles det krav til revisjonsrisiko og vår risiko ved å påta oss og fortsette med oppdraget. ISA 210 Vilkår for revisjonsoppdrag krever at vi sender et engasjementbrev til kunden der vi beskriver bl.a. revisjonens innhold, ansvarsforhold og kommunikasjon. Engasjementbrev er ikke begrenset til ordinær revisjon men gjelder også for tilleggsoppdrag. Revisor og klient må bli enige om vilkårene for revisjonsoppdraget. Noe av grunnlaget til dokumentasjon under Innledende handlinger vil man også finne i ISQC 1. Flere ISAer under Generelle prinsipper, oppgaver og plikter dekkes av dokumentasjon under Innledende handlinger. ";

        /// <summary>
        /// Two tokens filled in order followed by a line break, so the read-only question is on a
        /// second line.
        /// </summary>
        public const String cCheckedOut_FileIsCheckout = "Filen er sjekket ut av %0:S, %1:S. \r\nFilen er \"Read only\". Vil du åpne den likevel?";

        public const String cFileNotSavedWithThisApplication = "Filen er ikke lagret i Revisjon. Den kan ikke åpnes i programmet.";

        public const String cFileSavedInLaterVersion = "Filen er fra en senere versjon av programmet.";

        /// <summary>
        /// The \r\n breaks the sentence after the word "versjon".
        /// </summary>
        public const String cFileIsTooOld = "Filen er lagret i en tidligere versjon \r\nav programmet som ikke kan åpnes i denne versjonen.";

        public const String cWrongVersionOfFormClassesInRootZip = "Feil versjon av filen Root.jar.";

        public const String cFromFolderError = "Fra-katalogen er ugyldig.";

        public const String cToFolderError = "Til-katalogen er ugyldig.";

        /// <summary>
        /// Five entries where the last, cMsg1006, is an empty string, so it shows as a blank
        /// choice.
        /// </summary>
        public const string cMsg1002 = "Årsavslutning";
        public const string cMsg1003 = "Offisielt regnskap";
        public const string cMsg1004 = "Ligningsdokumenter";
        public const string cMsg1005 = "Bokføring";
        public const string cMsg1006 = "";

        /// <summary>
        /// Eight ordered turnover bands, from below 1 to above 499 million Norwegian kroner; the
        /// message numbers 1287 to 1294 follow the same ascending order.
        /// </summary>
        public const string cMsg1287 = "< 1 MNOK";
        public const string cMsg1288 = "1 - 2 MNOK";
        public const string cMsg1289 = "2 - 4 MNOK";
        public const string cMsg1290 = "5 - 9 MNOK";
        public const string cMsg1291 = "10 - 49 MNOK";
        public const string cMsg1292 = "50 - 99 MNOK";
        public const string cMsg1293 = "100 - 499 MNOK";
        public const string cMsg1294 = "> 499 MNOK";

        public const String cMsg1492 = "Vesentlige regnskapsmessige- og revisjonsmessige forhold";

        public const String cMsg1493 = "Oppdatering av vurderingen av intern kontrol";

        public const String cMsg1494 = "Oppsummering av feil og differanser (SAD)";

        public const String cMsg1495 = "Konklusjon";

        /// <summary>
        /// Threshold texts: a margin label and three exceeded messages for materiality,
        /// classification and both limits.
        /// </summary>
        public const String cMsg1181 = "Marginal:";

        public const String cMsg1182 = "Grensen for vesentlighet er overskredet";

        public const String cMsg1183 = "Grensen for klassifiseringsfeil er overskredet";

        public const String cMsg1184 = "Grensene er overskredet";

        public const String cMsg1200 = "Annet";

        /// <summary>
        /// A confirmation that warns the change cannot be undone.
        /// </summary>
        public const String cMsg1422 = "OBS! Hvis du oppdaterer nøkkeltallene, må du kanskje endre kommentar. Endringene kan ikke omgjøres. Vil du fortsette?";

        public const String cCurrentFile = "Aktuell fil";

        public const String cFileLocked = "Filen er låst";

        /// <summary>
        /// A format description containing no tokens of either placeholder notation.
        /// </summary>
        public const String cDateYearFormat = "YYYY-MM-DD";

        public const String cMsg268 = "Erstatt tekst";

        /// <summary>
        /// In a control that shows mnemonics, t becomes the access key and the &amp; is not drawn.
        /// </summary>
        public const String cMsg269 = "Id &text";

        public const String cMsg849 = "Du kan ikke ha en revisjon åpen når du skifter mellom å arbeide lokalt eller på nettverk.";

        public const String cNoConnectKlient = "Det var ikke mulig a avslutte Byrå.";

        /// <summary>
        /// Same text as cMsg619.
        /// </summary>
        public const String cClients = "Klienter";

        //Norwegian
        public const string cMsgError10084 = "Filen er passordbeskyttet. Vennligst skriv inn et passord.";

        public const String cPassWord = "Passord:";

        public const string cMsgError10144 = "Feil vid sletting av fil.";

        /// <summary>
        /// The \r\n\r\n inserts one blank line before the advice, which names the same quoted
        /// folder as other local-mode messages.
        /// </summary>
        public const string cMsgError856 = "Du kan ikke endre stien når du arbeider lokalt med Byrå.\r\n\r\nNår du arbeider lokalt med Byrå så benytt mappen \"Utsjekkede filer\" på skrivbordet.";

        public const string cMsgError1448 = "Revisjon har ingen kobling til Klientdatabasen.";

        public const string cMsg1373 = "Ingen tilgang";

        /// <summary>
        /// Two tokens: the old name in %0:S and the new name in %1:S.
        /// </summary>
        public const string cMsg1393 = "To forskellige brukere har endret samme fil. %0:S blir endret til %1:S.";

        /// <summary>
        /// Two tokens with the same roles: the file being copied and the name it receives instead.
        /// </summary>
        public const string cMsg1394 = "Ved forsøk på å kopiere filen: %0:S til filarkivet viste det seg, at det lå en fil med samme navn. Filen får derfor navnet %1:S";

        public const string cMsg1414 = "Klientnr., regnskapssår samt oppdragsbemanning skal være opprettet før fildeling kan utføres.";

        /// <summary>
        /// States the minimum of two users for sharing as part of the text.
        /// </summary>
        public const string cMsg1371 = "Det har ikke blitt foretatt deling av revisjonsfilen. Deling av filen må skje til minst 2 brukere.";

        public const string cMsgSavePresets = "Lagre innstillingene";

        public const string cMsgNameOfPresets = "Navn på standard:";

        /// <summary>
        /// A third overwrite question alongside cFileExistMsg and
        /// cTheFileAlreadyExist_DoYouWantToReplaceIt, with its own wording.
        /// </summary>
        public const string cMsg229 = "Filen %0:S finnes allerede. Vil du erstatte den eksisterende fil?";

        /// <summary>
        /// The file name in %0:S is placed at the end of the sentence.
        /// </summary>
        public const string cMsg10234 = "Sammenslåingen avbrytes. Kan ikke åpne filen %0:S.";

        public const string cNoItemsToPrint = "Det er ingenting å skrive ut.";

        public const string cCompleteConfirmation = "Filen vil bli gjenopprettet. Alle delte filer, som er knyttet til denne klientfil, vil bli fjernet. Vil du fortsette?";

        // Norwegian
        public const string cBureau_MultiUser_Info_Label = "Revisjonsfilen må utsjekkes fra Byrå før den kan deles. Dette gjøres i Byrå under Dokumentbehandling. Filen skal også slås sammen før den innsjekkes i Byrå.";

        /// <summary>
        /// Folder and category labels; cMsg272 and cMsg10425 repeat the texts of
        /// cImportFromBookBalancing and cImportFromBookkeeping.
        /// </summary>
        public const string cMsg619 = "Klienter";

        public const string cMsg620 = "SIE-saldoer";

        public const string cMsg272 = "Import fra Årsavslutning";

        public const string cMsg10425 = "Import fra Compact";

        public const string cMsg621 = "maler";

        public const string cMsg1340 = "Eksterne maldokument";

        public const string cMsg979 = "Sikkerhetskopier av revisjonsfiler";

        public const string cMsg1415 = "Sikkerhetskopier av delte filer";

        public const string cAttachmentPathCaption = "Vedlegg";

        public const string cMsg240 = "Kan ikke håndtere mappen for aktuell klient, ettersom den ikke kunne opprettes.";

        /// <summary>
        /// The \r\n puts the list of required fields on its own line.
        /// </summary>
        public const string cMsg274 = "All informasjon som kreves for overføring til Byrå er ikke fyllt inn.\r\nDe obligatoriske opplysninger som skal være med er navn, organisasjonsnummer, selskapsform og klientnummer.";

        public const string cMsg288 = "Revisjon krever at du har versjon 2.3 eller nyere av Byrå installert.";

        /// <summary>
        /// Close in wording to cNoInternetConnectionSettingMsg but without its literal question
        /// marks.
        /// </summary>
        public const string cNoInternetConnectionInSettings =
			"I følge dine innstillinger har du ingen internettilkobling. Endre tilkobling i innstillingsdialogen for å kunne fullføre denne handlingen.";

        // Nowegian
        public const string cMsg850 = "Byrå finnes tilgjengelig på nettverket. Ønsker du å endre innstillingen fra å arbeide lokalt til å arbeide i nettverk?";



        /// <summary>
        /// A long explanatory error without placeholders.
        /// </summary>
        public const string cMsg851 = "Oppstart av tilkoblingen til Byrå gikk galt. Revisjonsprogrammet har, for å kunne starte, fjernet koblingen til Byrå. Koblingen finner du under Verktøy/Innstillinger.";

        public const string cMsg855 = "Kan ikke hente mappen for aktuell klient ettersom den ikke er registrert i Byrå.";

        /// <summary>
        /// One long help text that runs several sentences together without breaks.
        /// </summary>
        public const string cMsg1491 = "Her blir alle registrerte momenter til oppfølging overført, dvs alle som er huket av for overført til RN og BTL. Man har da mulighet til å konkludere på hva man har gjort med momentet i avslutningen av revisjonen.Tabellen er delt opp i flere kolonner der den første viser hvilken gren momentet er registrert, den andre er momentet som er beskrevet, , den tredje er resultat av oppfølgingen. Den fjerde kolonnen er hvilken status momentet har. Dette kan for eksempel være \"nummerert brev er sendt til kunden\", \"momentet er tatt opp muntlig\", \"signerer ikke kontrolloppstilling\",\"presisering i revisjonsberetningen\". Den siste kolonnen inneholder dato og signaturfelt som kommer ved å huke i \"Sett klarert\" på den linjen man står på.ISA 260 lister opp endel forhold som skal kommuniseres med dem som har overordnet ansvar for styring og kontroll. I tillegg lister Revisorloven §5-4 og §5-2 .4 ledd opp forhold som skal rapporteres skriftlig i nummererte brev.Modifiseringer i revisjonsberetningen velges om man ønsker å bruke verktøyet til å utarbeide revisjonsberetningen. Man velger da i siste kolonne om detskal være Modifisering eller Ingen modifisering. Hvis man velger Modifisering, må man velge hvilken type modifisering man ønsker ved å trykke påVelg modifikasjon/presisering. Det kommer da opp en liste over alle varianter av modifisering/presisering om man velger den man skal ha ved å huke av forden relevante. Det er etter valg av modifisering mulig å endre på forslag til tekst. Den grå boksen til venstre er vår mal, endringen skal gjøres i boksentil høyre. Disse valgene og endring av tekst vil da komme med i Opplysninger til Revisjonsberetningen under Rapporter.";

        /// <summary>
        /// Toggle captions for showing and hiding; both use the &amp; before B, so the same access
        /// key is kept whichever caption is shown.
        /// </summary>
        public const string cShowDetailInfo = "Vis H&B";

        public const string cCloseDetailInfo = "Skjul H&B";

        /// <summary>
        /// Validation messages come in message/Description pairs; several Description constants are
        /// empty strings, so those rows show no extra text.
        /// </summary>
        public const string cAuditValidation_Missing_connection = "Særskilt risiko er registrert men ingen substanshandlinger er valgt";

        /// <summary>
        /// Two tokens: the page name in %0:S and, inside square brackets, the list of claims in
        /// %1:S.
        /// </summary>
        public const string cAuditValidation_EssentialClaimTest = "På siden %0:S mangler handlinger for vesentlige påstander [%1:S]";

        public const string cAuditValidation_EssentialClaimTestDescription = "";

        public const string cAuditValidation_StatusTest = "På siden %0:S finnes handlinger uten status";

        public const string cAuditValidation_StatusTestDescription = "";

        /// <summary>
        /// The token opens the sentence and is followed by the quoted text of
        /// cSubstantiveTesting_CheckAgainstAnnualReport.
        /// </summary>
        public const string cAuditValidation_AnalythicalControl = "%0:S satt til \"Analytisk kontroll mot regnskapet\" men handlinger er valgt";

        public const string cAuditValidation_AnalythicalControlDescription = "";

        /// <summary>
        /// The post name is inserted in the middle of the sentence by %0:S.
        /// </summary>
        public const string
			cAuditValidation_StepsInPostLackMandatoryInformation = "I handlingsbanken for posten %0:S finnes handlinger som mangler obligatoriske opplysninger";

        public const string cAuditValidation_StepsInPostLackMandatoryInformationDescription = "";

        public const string cAuditValidation_MissingFinancialYear = "Regnskapsår mangler.";

        /// <summary>
        /// Unlike most validation pairs, this Description is not empty.
        /// </summary>
        public const string cAuditValidation_MissingFinancialYearDescription = "For å utføre revisjonen må det opprettes et regnskapsår";

        public const string cAuditValidation_SsnIsMissing = "Organisasjonsnummer mangler.";

        public const string cAuditValidation_SsnIsMissingDescription = "";


        /// <summary>
        /// Captions for the IT part of the routine description.
        /// </summary>
        public const string cRoutineDes_IT_Label3Caption = "Konklusjon fra vår revisjon av generelle IT-kontroller";

        public const string cRoutineDes_IT_ConclusionOfTestsLabelCaption = "Resultat av test av generelle IT-kontroller";

        public const string cRoutineDes_IT_TestplanICLabelCaption = "Test av generelle IT-kontroller";

        public const string cRoutineDes_IT_Label29Caption = "Dokumentasjon av vår gjennomgang av generelle IT-kontroller";

        public const string cRoutineDes_IT_ShowDetailsMvCheckBoxCaption = "Test av generelle IT-kontroller skal utføres";

        public const string cReferenceCaption = "Referanse:";

        public const string cAuditStepAndQueryColumnCaption = "Handling/utvalg";

        public const string cNumberOfReportsCaption = "Antall rapportert";

        /// <summary>
        /// The report name is quoted by %0:S.
        /// </summary>
        public const string cDoYouWantToRemoveReportMsg =
			"Vil slette rapporten \"%0:S\"?";

        /// <summary>
        /// Uses an unindexed %s token, unlike the indexed %0:S form in most texts, so it takes its
        /// argument by position.
        /// </summary>
        public const string cDoYouWantToRemoveSelectionQueryMsg =
			"Vil du slette \"%s\"?";

        /// <summary>
        /// A message/Description pair; the Description quotes the tab name.
        /// </summary>
        public const string cAuditValidation_NotConnectedAccounts =
			"Det finnes ikke tilknyttede konti i linjeinndelingen.";

        public const string cAuditValidation_NotConnectedAccountsDescription =
			"Gå til linjeinndelingen og fanen \"Konto uten kobling\"";

        /// <summary>
        /// The message and the Text variant pair the same way as the message/Description constants.
        /// </summary>
        public const string cAuditValidation_NotZero = "Sum eiendeler - sum egenkapital og gjeld er ikke null";

        public const string cAuditValidation_NotZeroText = "Gå til Linjeinndeling Balansen for å sjekke differanser nederst i Linjeinndelingen";

        /// <summary>
        /// Ends with a space so a name can be appended directly.
        /// </summary>
        public const string cAuditValidation_ConnNoPost = "Kobling til Post/regnskapslinje i linjeinndelingen mangler for ";

        /// <summary>
        /// Two variants that differ in their endings, "for... " and "for: ", each leaving room for
        /// appended text.
        /// </summary>
        public const string cAuditValidation_ConnNoKeyRatio = "Kobling til nøkkeltall mangler i linjeinndelingen for... ";

        public const string cAuditValidation_ConnNoKeyRatioDescription = "Kobling til nøkkeltall mangler i linjeinndelingen for: ";

        public const string cRoundRowCaption = "Avrundingslinje";

        /// <summary>
        /// Both values are brace-wrapped GUID-format literals, compared as exact strings wherever
        /// they are used.
        /// </summary>
        public const string cRoundRowId = "{AFF595C1-1A22-453F-838F-E6278D977344}";

        public const string COldRoundRowId = "{E54832C6-DC11-408C-9ADD-1E3D54761C13}";

        /// <summary>
        /// A confirmation asking whether all help texts on the work pages should be updated.
        /// </summary>
        public const string cWarning_UpdateGuideTexts = "Er du sikker på, at du vil oppdatere alle hjelpetekstene på arbeidssidene?";

        /// <summary>
        /// Print-dialog captions.
        /// </summary>
        public const string cPrintDlg_Printouts = "Tilgjengelige utskrifter";

        public const string cPrintDlg_NoOfPrintouts = "Antall";

        public const string cPrintDlg_Edit = "Endre";

        public const string cPrintDlg_Options = "Innstillinger";

        public const string cNoTemplateLoaded = "Ingen mal er lest";

        /// <summary>
        /// Uses an unindexed %s inside quotes for the page name.
        /// </summary>
        public const string
          cMvViewNotCreated = "Det finnes ingen notering på siden \"%s\" å hente.";

        /// <summary>
        /// Ends with a colon and space for the name that follows; cCurrentATGlabel has the same
        /// layout.
        /// </summary>
        public const string cCurrentRomanagerLabel = "Nåværende linjeinndeling: ";

        public const string cRowmanagerImported = "Import fra Årsavslutning";

        /// <summary>
        /// A warning without placeholders that explains the removal cannot be undone.
        /// </summary>
        public const string
          cDoYouWantToDeleteDGD_AreYouSure = "Dokumentmalen vil bli permanent slettet fra filen. Dette kan ikke angres, selv om du velger å avbryte dialogen, uten å hente malen inn på nytt.";

        public const string cCurrentATGlabel = "Nåværende handlingsbank: ";

        public const string cOverallAuditStrategy = "Revisjonsplan";

        /// <summary>
        /// cPm_ReportName has the same text as PrintFollowUpTabel1Caption.
        /// </summary>
        public const string cLetterToBoard_ReportName = "Rapport til ledelsen";

        public const string cPm_ReportName = "Revisjonsnotat";

        /// <summary>
        /// A yes/no question tied to financial years starting on or after the stated day.
        /// </summary>
        public const string cAskIfISADialogIsToBeUsed = "Aktuelt regnskapsår starter 1/1 - 2011 eller senere. Vil du velge ny beregningsdialog for fastsættelse av væsentlighed (ISA 320)?";

        public const string cMsg1487 = "Er du sikker på, at du vil oppdatere feltet? Foretatte endringer vil bli slettet.";

        public const string cNoPrinterInstalledErrMsg = "En skriver må installeres for å kunne åpne programmet.";

        // MaterialityWtNewForm
        public const string LabelMatriality1 = "Total akseptabel resultatfeil";

        /// <summary>
        /// Materiality labels numbered 1 to 4 and 9; LabelMatriality9 is Swedish.
        /// </summary>
        public const string LabelMatriality2 = "Grense for vesentlig regnskapslinje(Arbeidsvesentlighet)";

        public const string LabelMatriality3 = "Klassifiseringsfeil";

        public const string LabelMatriality4 = "Grense for feil som skal listeføres";
        public const string
          LabelMatriality9 = "Övergripande arbetsväsentlighet";

        /// <summary>
        /// Transfer errors numbered 791 to 795 describe missing files and years.
        /// </summary>
        public const string cMsg791 = "SIE-filen eksisterer ikke";

        public const string cMsg792 = "Årsavslutningsfilen eksisterer ikke. overføring kan ikke foretas.";

        public const string cMsg793 = "Revisjonsfilen mangler regnskapsår. overføring kan ikke foretas.";

        public const string cMsg794 = "Vil du overføre data fra Årsavslutning?";

        /// <summary>
        /// Uses an unindexed %s for the file name.
        /// </summary>
        public const String cMsg794_2 = "Årsavslutning filen: %s finnes ikke";

        public const string cMsg795 = "Revisjonsfilen eksisterer ikke. overføring kan ikke ske.";

        /// <summary>
        /// A long abort message without placeholders.
        /// </summary>
        public const string
          CAttemptToTransferToWrongFile = "Overføring fra Årsavslutning er avbrutt. Denne filen stemmer ikke med den koblede filen i Årsavslutning. Steng den eller de åpne revisjonsfilene før overføring fra Årsavslutning gjennomføres på nytt";

        public const string CAttemptToTransferToWrongFileButIsSharedOrLocked = "Overførslen fra Årsavslutning avbrytes. Filen er enten en delt fil eller ”låst og ikke redigerbar";

        /// <summary>
        /// The question states which answer does what, Yes for only the trial balance and No for
        /// updating the line division.
        /// </summary>
        public const string cAskIfTransferAccountRow =
						"Du forsøker å overføre ny linjeinndeling fra Årsavslutning til gammel linjeinndeling i Revisjon. Ønsker du å overføre bare saldobalansen, velger du Ja. Ønsker du å oppdatere linjeinndelingen i Revisjon, velger du Nei.";

        public const string cErrorWhenTransferAccountRow =
						"Linjeinndelingen kan ikke overføres.";

        /// <summary>
        /// Names a settings path literally inside the sentence.
        /// </summary>
        public const string
          cMsgTransferAnnualAccount767 = "Alle regnskapsår vil bli overført fra Årsavslutning om ikke Søkestien til import fra Årsavslutning endres i Verktøy/Innstillinger/Kataloger.";

        public const string
          cImportFromClosingAcc = "Importen utført fra under: \"Import fra Årsavslutning\"";

        /// <summary>
        /// A Swedish text about a failed database conversion.
        /// </summary>
        public const string
          cConvertMdbToSQLiteError = "Import av avsnittsindelning kunde inte slutföras på grund av att databaskonverteringen misslyckades";

        /// <summary>
        /// Guidance naming the mandatory fields.
        /// </summary>
        public const string cMsg1501 = "Her kan det noteres opplysninger om selskapet (klienten) slik som firmanavn, org.nr. og annen selskapsrettslig informasjon. Obligatoriske felt er organisasjonsnummer og regnskapsår.";

        public const String
          cWebBrowserNavAddr = "https://support.example/brukerstotte-Revisjon";

        /// <summary>
        /// A yes/no question about saving the open template.
        /// </summary>
        public const string cYouHaveAnOpenWpTemplate_AskSave =
									"En ordbehandlingsmal er åpnet for redigering, vil du lagre endringen?";


        /// <summary>
        /// Quotes the %0:S argument.
        /// </summary>
        public const string cFileDoNotExistAnymore = "Filen \"%0:S\" finnes ikke lenger i den angitte mappen.";

        /// <summary>
        /// Split sentence: the first half ends with "i " and the second starts with a full stop, so
        /// a name placed between them completes the sentence.
        /// </summary>
        public const string cStatusOnBureauCanNotBeSet1 = "Detta er en lokal fil som ikke er lagt inn i ";

        public const string cStatusOnBureauCanNotBeSet2 = ". Status kan ikke settes.";

        public const string cSetStatusOnBureauLinkCaption = "Endre status i Byrå";

        public const string cBureauSavedLocal = " (lagret lokalt)";

        /// <summary>
        /// Uses the same %0:s token four times, so every slot receives the first argument: with
        /// argument X, each mention becomes X. A formatter that does not allow reusing an index
        /// could not fill this text.
        /// </summary>
        public const string cBureauSave = "%0:s er aktiv. Nye oppdrag skal startes derfra for at de skal kobles sammen med klientens mappe. Dersom du i stedet ønsker å starte oppdraget lokalt utenfor %0:s velg OK. Man kan alltid koble oppdraget til %0:s i ettertid gjennom å flytte oppdragsfilene til mappen Handlinger.\r\n\r\nØnsker du å starte på nytt uten kobling til %0:s?";

        public const string cFiscalYearInfo = "Nytt regnskapsår eller ny periode skal opprettes i Byrå";

        /// <summary>
        /// A Swedish question ending with a colon and two spaces so a folder path can be appended;
        /// XXXX is literal text in the value.
        /// </summary>
        public const string cAskIfDumpXML =
						"Vill du spara ner XML-strukturen(mvaudit_formpages) som ligger i minnet ner på din hårddisk? Filen får namnet: AuditDebugfile_InternalVersion_XXXX.xml. XXXX är det interna versionsnummret Ingen data kommer att påverkas av detta. Filen hamnar i samma katalog som Revisionsapplikationen:  ";

        /// <summary>
        /// Both version markers are wrapped in parentheses as part of the value.
        /// </summary>
        public const string cPrintOutVersion =
                    "(Udskriftversjon)";

        public const string cDemoVersion =
                    "(Demoversjon)";

        /// <summary>
        /// The three error texts end with ": " so the file name can be appended directly.
        /// </summary>
        public const string cRenameFailure = "Ett fel uppstod i försöket att byta namnet på filen: ";

        public const string cFindFileFailure = "Ett fel uppstod då det skapade dokumentet oren revisionsberättelse skulle letas upp. Filen som letades efter: ";

        public const string cDeleteFileFailure = "Ett fel uppstod vid försöket att ta bort filen: ";

        /// <summary>
        /// The dialog name is quoted inside the text.
        /// </summary>
        public const string cStartingDlgFailure = "Dialogen \"Oren revisionsberättelse\" kunde inte öppnas";

        public const string cTransferErrorQualifiedOpininion = "Överföring av data från Oren revisionsberättelse kunde inte utföras. Systemfel - XMLFile {2C32CEE0-C85F-4226-B32D-C7044021833E} eller QOBaseModel saknades.";

        /// <summary>
        /// Ends with a trailing space for an appended suffix.
        /// </summary>
        public const String
          cqFileDescription = "Noteringar revisionsberättelse ";

        /// <summary>
        /// A single-sentence instruction without placeholders.
        /// </summary>
        public const string cNoRowsInfotext =
									"Du må knytte risikoen til en tilhørende regnskapslinje først";

        public const string cChooseAuditTemplate =
									"Velg handlingsbank for sammenligning og oppdatering";

        /// <summary>
        /// Update choices: all, new, changed, removed, and CNCR combining new, changed and removed.
        /// </summary>
        public const string cAllAudits = "Alle handlinger";

        public const string cNew = "Nye handlinger";

        public const string cChanged = "Endrede handlinger";

        public const string cRemoved = "Slettede handlinger";

        public const string CNCR = "Nye, endrede og slettede handlinger";

        public const string CUpdateAuditTemplate = "Solritia Dalnovik Mal";

        /// <summary>
        /// Same text as COwnTemplate.
        /// </summary>
        public const string cOwnTemplateText = "Egen mal";

        /// <summary>
        /// A one-pair filter for *.xtg, the extension also used in CTemplateXTGFile.
        /// </summary>
        public const string
          CAuditTemplateMask = "Mal for handlingsbank (*.xtg)|*.xtg";

        public const string CAllWorkPages = "Alle poster";

        /// <summary>
        /// Several \r\n\r\n sequences split the text into three paragraphs.
        /// </summary>
        public const string cAskIfSavedFile =
									"Din revisjonsfil vil automatisk bli lagret før du kan Oppdatere handlingsbanken.\r\n\r\nVil du lagre, velg OK. Ellers velg Avbryt.\r\n\r\nNB: Når du oppdaterer handlingsbanken, vil endringene bli lagret direkte i revisjonsfilen. Vil du ikke lagre endringene i handlingsbanken, må du stenge ned revisjonsfilen uten å lagre den.";

        public const string cAMsgAllStepsAreUpdated = "Oppdateringen er fullført";

        /// <summary>
        /// Five engagement-type captions, each ending with the standard or regulation it refers to.
        /// </summary>
        public const string
          CdoAuditMax = "Revisjon av deler av regnskapet, ISA 805";

        public const string
          CdoAuditNormal = "Forenklet revisjonskontroll av regnskaper ISRE 2400";

        public const string
          CdoAuditMin = "Avtalte kontrollhandlinger, ISRS 4400";

        public const string
          CdoAdd = "Udvidet gennemgang, Erklæringsbekendtgørelsen";

        public const string
          CdoAccountant = "Utarbeidelse av årsregnskap og ligningspapirer, ISRS 4410";

        /// <summary>
        /// Confirmation for clearing the list.
        /// </summary>
        public const string CClearQuestion =
				 "Vil du slette elementene i listen?";

        /// <summary>
        /// A yes/no question offering to add a new person.
        /// </summary>
        public const string cFailToFindUsersInAssignmentList =
				 "Signaturen eller brukernavnet eksisterer ikke i oppdragsbemanningen. Ønsker du å legge til en ny person?";

        public const string cNoPosInAssignment = "Oppdragsbemanningen er tom";

        /// <summary>
        /// Three meeting labels each ending with ": " for appended text.
        /// </summary>
        public const string cMsg1450 = "Notater fra avslutningsmøtet: ";

        public const string cMsg1451 = "Oppdatering av internkontroll vurdering: ";

        public const string cMsg1452 = "Konklusjon på revisjonen: ";

        public const string
          COwnTemplate = "Egen mal";

        // outlook
        public const string
          CFirstInWorkPages = "10A";

		/// <summary>
		/// Eight file-name pattern captions combining name, customer number, organisation number
		/// and year or financial year with " + ".
		/// </summary>
		public const string cFileNameComposer_Name_Year
			= "Navn + år";

		public const string cFileNameComposer_CustNo_Year
			= "Kundenummer + år";

		public const string cFileNameComposer_Name_CustNo_Year
			= "Navn + kundenummer + år";

		public const string cFileNameComposer_CustNo_FinancialYear
			= "Kundenummer + Regnskapsår";

		public const string cFileNameComposer_Name_FinancialYear
			= "Navn + Regnskapsår";

		public const string cFileNameComposer_SSN_FinancialYear
			= "Organisasjonsnr + Regnskapsår";

		public const string cFileNameComposer_CustNo_Name_FinancialYear
			= "Kundenummer + navn + Regnskapsår";

		public const string cFileNameComposer_SSN_Name_FinancialYear
			= "Organisasjonsnr + Navn + Regnskapsår";

		public const string CTemplateXTGFile = "Solritia Dalnovik atg mal.xtg";

		/// <summary>
		/// States that only the link, not the file, is removed.
		/// </summary>
		public const string cInfoView_DeleteLinkQuestion
			= "Ønsker du å slette linken? Den fysiske filen blir ikke slettet.";

		// -----------------------------------------------------------
        // Standard för alla mallar som skapas
        public const String CWpMallName = "Mal Solritia Dalnovik Revisjon";

        /// <summary>
        /// Labels for the summary and team-meeting notes, each ending with a colon.
        /// </summary>
        public const String cSummationLabel
          = "Oppsummering:";

        public const String cNotationsTeammeeting
          = "Notater fra teammøter, inkl. ev. uenigheter og konsultasjoner:";

        // Påstanden fullständiga uppdrag- Avvikelser fra påstanden som er avdekket i revisjonen
        public const String cSummationErrors
          = "Oppsummering av feil:";

        // special risk
        public const String cConclusionOfRiskLabel = "Utført arbeid og konklusjon på særskilt risiko:";

        /// <summary>
        /// Begins with a hyphen and space, so it reads as a list item under a preceding label.
        /// </summary>
        public const String cConclusionOfTheWorkLabel = "- Konklusjon og begrunnelse for at inntektsføring ikke er identifisert som en mislighetsrisiko";
        // Report on evaluation of materiality and risk
        public const String cSignificantEventsLabel
          = "Vesentlige hendelser";

        /// <summary>
        /// Report labels for the evaluation of materiality and risk.
        /// </summary>
        public const String cAccountingPrinciplesLabel
          = "Regnskapsprinsipper og øvrige problemstillinger";


        /// <summary>
        /// The slash joins two headings in one value.
        /// </summary>
        public const String cAuditStrategySummaryLabel
          = "Revisjonsstrategi/Sammendrag";

        // Kartläggning av händelser och annat materiellt
        public const String cAssessmentOfTheRiskOfFraud
          = "Vurdere risikoen for misligheter";

        // in GetDataUnit
        public const String cDataCaptionSignDialog
          = "Alt innhold";

        /// <summary>
        /// Validation texts: cAuditValidation_NoAccClaimDescription,
        /// cAuditValidation_WPSRNoAccClaimDescription and cAuditValidation_AccClaimText all hold
        /// the same instruction.
        /// </summary>
        public const String cAuditValidation_CheckSum = "Saldobalansen går ikke i null";

        public const String cAuditValidation_NoAccClaim = "Det er registrert en særskilt risiko som ikke er koblet til regnskapspåstand";

        public const String cAuditValidation_NoAccClaimDescription = "Velg Opprett dokument/Registrerte risikomomenter for å se hva som mangler";

        public const String cAuditValidation_WPSRNoAccClaim = "Det er registrert en særskilt risiko som ikke er koblet til regnskapslinje";

        public const String cAuditValidation_WPSRNoAccClaimDescription = "Velg Opprett dokument/Registrerte risikomomenter for å se hva som mangler";

        public const String cAuditValidation_AccClaimText = "Velg Opprett dokument/Registrerte risikomomenter for å se hva som mangler";

        public const String cAuditValidation_PostNotInAccountClaim = "Det er registrert særskilt risiko eller mislighetsrisiko som ikke er koblet til en handling som dekker regnskapspåstanden.";

        /// <summary>
        /// A hint naming the two destinations.
        /// </summary>
        public const String CHintDataEvaluation =
                    "Sendes til Overordnet revisjonsstrategi, sendes Totalkonklusjon";

        /// <summary>
        /// Two link-deletion questions: this one adds the shared-file restriction, the next one
        /// omits it.
        /// </summary>
        public const String cDeleteLinkQuestionFileSharde =
            "Ønsker du å slette denne linken? Dette vil ikke slette det fysiske dokumentet. Dette kan ikke bli gjort dersom filen er delt.";

        public const String cDeleteLinkQuestion =
            "Ønsker du å slette denne linken? Dette vil ikke slette det fysiske dokumentet";

        /// <summary>
        /// Two pairs: SE files and all files, so FilterIndex 1 selects *.SE here.
        /// </summary>
        public const string cExportSie =	"SE-fil|*.SE|Alle filer (*.*)|*.*";

        /// <summary>
        /// A Swedish question about keeping the user's own page choices.
        /// </summary>
        public const string cMsgDocGuideChange =	"Du har gjort egna val över vilka sidor som skall visas, utöver de som dokumentationsguiden föreslår. Vill du behålla dem?";
        /// <summary>
        /// Caption for other attestations.
        /// </summary>
        public const String
          cExtendedDoclabel = "Andre attestasjoner";

        /// <summary>
        /// Labels for transaction analysis, trial balance and line division.
        /// </summary>
        public const string cTAHeader_Label = "Transaksjonsanalyse";

        public const string cAccountBalanceName = "Saldobalanse";

        public const string cAccountRowManagerName = "Linjeinndeling (mapping)";

        /// <summary>
        /// Built from several literals joined with +, which C# folds into a single constant at
        /// compile time. This variant names the older saved file through %0:S; the NoOldFileExists
        /// variant below drops that sentence and has no placeholder.
        /// </summary>
        public const string cAutoWriteCanNotCreateFile_OldFileExists =
            "Programmet mislykkes i å foreta en automatisk lagring av dine data. Du har en eldre versjon lagret i filen \"%0:S\".\r\n" +
            "Det er en mulighet for at lagringsprosessen ikke vil fungere som den skal, forsøk å lagre filen med et annet navn (på alternativ disk kan også forsøkes).\r\n" +
            "Hvis du ikke får lagret, bør du slutte å arbeide med filen, da du kan miste endringer som blir gjort. \r\n" +
            "Ta kontakt med teknisk support. Programmet loggfører feil, denne loggen kan være til hjelp ved feilsøking. \r\n" +
            "Loggen finner man i \"Hjelp\" menyen.";

        /// <summary>
        /// The same text as the variant above without the file-name sentence, so it takes no
        /// arguments.
        /// </summary>
        public const string cAutoWriteCanNotCreateFile_NoOldFileExists =
            "Programmet mislykkes i å foreta en automatisk lagring av dine data. \r\n" +
            "Det er en mulighet for at lagringsprosessen ikke vil fungere som den skal, forsøk å lagre filen med et annet navn (på alternativ disk kan også forsøkes) \r\n" +
            "Hvis du ikke får lagret, bør du slutte å arbeide med filen, da du kan miste endringer som blir gjort. \r\n" +
            "Ta kontakt med teknisk support. Programmet loggfører feil, denne loggen kan være til hjelp ved feilsøking. \r\n" +
            "Loggen finner man i \"Hjelp\" menyen.";

        /// <summary>
        /// A progress text ending with an ellipsis.
        /// </summary>
        public const string cBuraeuConnectionDBWaitText = "Kobler til Byrå...";

        /// <summary>
        /// Short column labels, each with its own abbreviation style.
        /// </summary>
        public const string cCustomerNumText = "Kundenr";
        public const string cOrgNumText = "Orgnr.";

        //(Bureau) Revisjon-klient
        public const string cAdditionalContitionBureau = "Selskapsform, ";
        /// <summary>
        /// Each of the following holds one Norwegian legal-form name as displayed; an abbreviation
        /// in parentheses, where present, is part of the text.
        /// </summary>
        public const string cAksjeselskap_AS = "Aksjeselskap (AS)";
        public const string cUtenlandsk_forsikringsselskap = "Utenlandsk forsikringsselskap";
        public const string cSparebank = "Sparebank";
        public const string cVerdipapirfond = "Verdipapirfond";
        public const string cSamvirkeforetak = "Samvirkeforetak";
        public const string cIkke_okonomisk_institusjon = "Ikke økonomisk institusjon";
        public const string cIdeell_forening = "Ideell forening";
        public const string cOkonomisk_forening = "Økonomisk forening";
        public const string cForbruksforening = "Forbruksforening";
        public const string cHypotekforening = "Hypotekforening";
        public const string cAndre_foreninger = "Andre foreninger";
        public const string cAlmennaksjeselskap_ASA = "Almennaksjeselskap (ASA)";
        public const string cBoligbyggelag = "Boligbyggelag";
        public const string cBorettslag = "Borettslag";
        public const string cSameie = "Sameie";
        public const string cAndelsmeieri = "Andelsmeieri";
        public const string cStiftelse = "Stiftelse";
        public const string cKraftforetak = "Kraftforetak";
        public const string cUtenbygds_kraftforetak = "Utenbygds kraftforetak";
        public const string cFilial_av_utenlands_AS = "Filial av utenlands AS";
        public const string cSelskap_og_sammenslutning_likestilt_med_AS = "Selskap og sammenslutning likestilt med AS";
        public const string cSkipsaksjeselskap_skipsallmennaksjeselskap = "Skipsaksjeselskap/skipsallmennaksjeselskap";
        public const string cStatsforetak = "Statsforetak";
        public const string cSelskap_som_blir_liknet_ved_oljeskattekontoret = "Selskap som blir liknet ved oljeskattekontoret";
        public const string cSelskap_hjemmehorende_paa_Svalbard_ikke_formueskatt_pliktig = "Selskap hjemmehørende på Svalbard - ikke formueskatt pliktig";
        public const string cSelskap_hjemmehorende_paa_Svalbard_formueskatt_pliktig = "Selskap hjemmehørende på Svalbard - formueskatt pliktig";
        public const string cAvdeling_for_norsk_selskap_paa_Svalbard = "Avdeling for norsk selskap på Svalbard";
        public const string cKomune = "Komune";
        public const string cFylkeskommune = "Fylkeskommune";
        public const string cAndre_offentlige_etater = "Andre offentlige etater";
        public const string cIKS_interkommunalt_selskap = "IKS (interkommunalt selskap)";
        public const string cKF_kommunalt_foretak = "KF (kommunalt foretak)";
        public const string cFKF_fylkeskommunalt_foretak = "FKF (fylkeskommunalt foretak)";
        public const string cAnsvarlig_selskap_ANS = "Ansvarlig selskap (ANS)";
        public const string cIndre_selskap = "Indre selskap";
        public const string cKommandittselskap_KS = "Kommandittselskap (KS)";
        public const string cDelt_ansvarlig_selskap_DA = "Delt ansvarlig selskap (DA)";
        public const string cEnkeltpersonsforetak = "Enkeltpersonsforetak";
        public const string cGjensidig_livsforsikringsselskap = "Gjensidig livsforsikringsselskap";
        public const string cGjensidig_skadeforsikringsselskap = "Gjensidig skadeforsikringsselskap";

        /// <summary>
        /// Both labels end with a colon and a space.
        /// </summary>
        public const string cTypeOfRowanager_Description_Label = "Beskrivelse: ";

        public const string cTypeOfRowanager_Name_Label = "Selskapsform: ";

		public const string cNoLicenseMessage = "Revisjon kan ikke starte på grunn av ingen gyldig lisens kan bli funnet. Ta kontakt Solritia Dalnovik å fornye lisensen.";

        /// <summary>
        /// Four message-box captions: question, warning, error and information.
        /// </summary>
        public const string cQuestion = "Spørsmål";
        public const string cWarning = "Advarsel";
        public const String cError = "Feil";
        public const string cInformation = "Informasjon";

		/// <summary>
		/// Year-change option labels; each _LabelName pairs with the _HelpTextName of the same
		/// prefix further down.
		/// </summary>
		public const string cEmptSign_LabelName = "Fjern alle datoer/signaturer";

		public const string cEmptAccRef_LabelName = "Fjern alle referanser på alle kontosammendrag";

		public const string cEmptCheckL_LabelName = "Tøm alle sjekklister";

		public const string cUpdCheckL_LabelName = "Oppdater til siste versjon av samtlige sjekklister";

		public const string cUpdAudStep_LabelName = "Oppdater til siste versjon av handlingsbanken";

		public const string cUpdTempl_LabelName = "Uppdatera till senaste version av ordbehandlingsmallen";

		public const string cEmptPL5_LabelName = "Nullstill alle innstillinger i Vesentlighet- og risikovurdering";

		public const string cEmptIRisc_LabelName = "Nullstill alle registrerte iboende, særskilte og mislighetsrisikoer";

		public const string cRinseExtDoc_LabelName = "Slett alle vedlagte filer tilhørende regnskapsår som er eldre enn ett år";

		/// <summary>
		/// cCreatePDF_LabelName and cCreatePDF_LabelNameBureau hold the same text, with \r\n before
		/// the second sentence.
		/// </summary>
		public const string cCreatePDF_LabelName = "Vil du lage en PDF av all dokumentasjon (uten vedlagte eksterne filer)?\r\nDu kan selv velge hvor PDF-filen skal lagres";

		public const string cCreatePDF_LabelNameBureau = "Vil du lage en PDF av all dokumentasjon (uten vedlagte eksterne filer)?\r\nDu kan selv velge hvor PDF-filen skal lagres";

		public const string cLockFile_LabelName = "Not used";

		public const string cRinseLasYearExtDoc_LabelName = "Slette alle vedlagte filer tilhørende forrige regnskapsår";

		/// <summary>
		/// Help texts for the options above, matched by prefix, e.g. cEmptSign_LabelName with
		/// cEmptSign_HelpTextName; a new option needs both constants.
		/// </summary>
		public const string cEmptSign_HelpTextName = "Fjerner alle datoer og signaturer som ble gjort i fjorårets fil";

		public const string cEmptAccRef_HelpTextName = "Referanser satt i kontosammendrag i fjorårets fil nullstilles";

		public const string cEmptCheckL_HelpTextName = "Alle huker og notater fra i fjor i alle sjekklister nullstilles";

		public const string cUpdCheckL_HelpTextName = "Alle sjekklister oppdateres til siste versjon. NB: Dette fører til at alle huker og notater nullstilles.";

		public const string cUpdAudStep_HelpTextName = "Oppdaterer handlingsbanken for kunden til siste versjon av Solritia Dalnovik sin handlingsbank. Husk at all tilpasninger i handlingsbanken slettes";

		public const string cUpdTempl_HelpTextName = "Oppdaterer til seneste versjon av ordbehandlingsmalen";

		public const string cEmptPL5_HelpTextName = "Nullstilling av alle innstillinger i Vesentlighet- og risikovurderingen bør foretas slik at ny fastsettelse gjøres på ny saldobalanse";

		public const string cEmptIRisc_HelpTextName = "Ved nullstill av alle registrerte iboende, særskilte og mislighetsrisikoer, må all risiko settes på nytt i det nye året. Kobling mellom SR og substanshandling vil også nulles.";

		public const string cRinseExtDoc_HelpTextName = "Fjorårets og årsuavhengige vedlegg blir værende i filen, eldre slettes. Eldre vedlegg er tilgjengelig i fjorårets fil. Fordelen med å slette gamle vedlegg er at revisjonsfilen blir mindre og tar kortere tid å åpne/lagre.";

		public const string cCreatePDF_HelpTextName = "En pdf av all revijsonsdokumentasjonen vil bli lagret i mappen der revisjonsfilen ligger lagret";

		public const string cRinseLasYearExtDoc_HelpTextName = "Slett alle fjorårets vedlagte filer. Årsuavhengige vedlagte filer blir ikke slettet.";

		/// <summary>
		/// Labels for continuing versus new engagements, existing versus new customers, and small,
		/// other and large entities.
		/// </summary>
		public const string cContinueMission = "Fortsettelse av Oppdrag";
		public const string cNewMission = "Nye Oppdrag";
		public const string cOldUser = "Eksisterende kunder";
		public const string cNewuser = "Nye kunder";
		public const string cSmallItems = "Små foretak";
		public const string cOtherItems = "Øvrige foretak";
		public const string cLargeItems = "Store foretak";

        /// <summary>
        /// A two-way choice between ordinary and alternative.
        /// </summary>
        public const string cOrd = "Ordinære";
        public const string cAlt = "Alternative";

		/// <summary>
		/// The parenthetical describes the renamed file as "LÅST FIL - opprinnelig filnavn", whose
		/// first part is the value of cLockedFileName; changing that constant makes this
		/// description inaccurate.
		/// </summary>
		public const string cLockFileQuestion1 = "Vil du låse filen? Filen vil få et nytt navn (LÅST FIL - opprinnelig filnavn) og låses for all redigering. NB: endringen kan ikke tilbakestilles!";

		/// <summary>
		/// The variant without the rename sentence; cLockFileQuestion2 is the second confirmation.
		/// </summary>
		public const string cLockFileQuestionBureau1 = "Vil du låse filen? Filen vil låses for all redigering. NB: endringen kan ikke tilbakestilles!";

		public const string cLockFileQuestion2 = "Er du helt sikker på at du vil låse filen?";

		/// <summary>
		/// Identical in text to cOpenLockedFileInfo; the two are separate constants.
		/// </summary>
		public const string cFileIsLocked = "Filen er låst og kan ikke redigeres. Du har mulighet til å velge Nytt regnskapsår i Fil-menyen og foreta årsskifte av filen.";

		public const string cLockedFileName = "LÅST FIL";

		public const string cOpenLockedFileInfo = "Filen er låst og kan ikke redigeres. Du har mulighet til å velge Nytt regnskapsår i Fil-menyen og foreta årsskifte av filen.";

		public const string cPDFCreated = "Opprettet";
   
		/// <summary>
		/// The \r\n\r\n separates the error from the instruction by one blank line.
		/// </summary>
		public const string cNoTextImportFormUnit1 = "Importfilen har feil format. Importrutinen finner ingen gyldig feltseparator.\r\n\r\nImportfilen må genereres på nytt fra regnskapssystemet, og der må du angi en gyldig feltseparator, for eksempel semikolon.";
		public const string cNoTextImportFormUnit2 = "Det finnes advarsler. Trykk på på knappen med rødt utropstegn for å se disse.";
		public const string cNoTextImportFormUnit3 = "Filen du prøver å importere er tom og kan derfor ikke importeres.";
		/// <summary>
		/// This text and the x variant differ only in the singular and plural noun, so the caller
		/// chooses between them by the number inserted through %s, e.g. 1 with this one and 12 with
		/// the x variant.
		/// </summary>
		public const string cNoTextImportFormUnit4 = "For få perioder ble registrert. Du må registere %s regnskapsperiode";
		public const string cNoTextImportFormUnit4x = "For få perioder ble registrert. Du må registere %s regnskapsperioder";
		/// <summary>
		/// Same singular/plural split as the period texts, for one selected period versus several.
		/// </summary>
		public const string cNoTextImportFormUnit5 = "Året er allerede opprettet. Vil du erstatte saldobalansen for den valgte perioden?";
		public const string cNoTextImportFormUnit5x = "Året er allerede opprettet. Vil du erstatte saldobalansen for de valgte periodene?";

		/// <summary>
		/// Both labels end with a colon.
		/// </summary>
		public const String cConnectedToPost = "Koblet til post:";
		public const String cConnectedToAuditStep = "Koblet til handling:";
		/// <summary>
		/// A one-pair PDF filter and the matching save caption.
		/// </summary>
		public const string cSaveCaptionFullDokPDF = "Lagre pdf";
		public const string cSaveFilterFullDokPDF = "PDF fil|*.pdf";
		/// <summary>
		/// A confirmation before updating all marked steps.
		/// </summary>
		public const string cAllMarkedWillBeChanged = "Alle markerte handlinger vil bli oppdatert, ønsker du å fortsette?";

		public const string cDeleteSectionLine = "Skal overskriftslinjen slettes?";

		/// <summary>
		/// Import messages for the annual-accounts file format.
		/// </summary>
		public const string cFileIsLockedByOtherUser = "Filen er låst av en annen bruker.";
		public const string cMissingSIEData = "Filen mangler informasjon. Lagre Årsavslutning og importere på nytt.";
		public const string cImportErrorUnableToRead = "Filen er ikke en lesbar Årsavslutningsfil. Det er enten skadet eller det gamle formatet.";
		public const string cImportRowmanagerQuestion = "Vil du importere valgte deler fra angitt Årsavslutningsfil?";
		public const string cGiveBKSFilePath = "Ange BKS-fil";
		/// <summary>
		/// After the opening quote the value has a long run of spaces; they are part of the text
		/// and are displayed unless a caller trims them.
		/// </summary>
		public const String cThereIsNoFileInfoMessage = "Årsavlutningsfilen eksisterer ikke på angitt søkesti:\"                                                    ";
		/// <summary>
		/// Two pairs: all files first, then BKS files, whose description shows *.BKS while the
		/// pattern is *.bks.
		/// </summary>
		public const String cBKSFilesFilter = "All files (*.*)|*.*|BKS-filer (*.BKS)|*.bks";
		public const string cDefaultStage = "Øvrige hovedgrupper";

		/// <summary>
		/// Confirmation for deleting all accounts.
		/// </summary>
		public const string cDeleteAccounts = "Er du sikker på at du vil slette alle kontoer?";
		/// <summary>
		/// A warning with a yes/no question about creating a client template.
		/// </summary>
		public const string cWarnBecomeTemplateFile = "Filen er ikke lagret. Hvis du nå lager en klientmal, vil den opprinnelige filen ikke inneholde ulagrede data. Er du sikker på at du vil fortsette?";
		public const string cGetAccountFromRowManager = "Bruk kontogrupper fra Linjeinndelingen";

		/// <summary>
		/// Three transfer captions, matching the three follow-up table captions
		/// PrintFollowUpTabel1Caption to PrintFollowUpTabel3Caption below.
		/// </summary>
		public const string cCbCaptionAddToPmRn = "Overfør til revisjonsnotat";
		public const string cCbCaptionAddToRtfBtl = "Overfør til brev til ledelse";
		public const string cCbCaptionAddToRbMrbMe = "Overfør til modifisert revisjonsberetning";

		public const string PrintFollowUpTabel1Caption = "Revisjonsnotat";
		public const string PrintFollowUpTabel2Caption = "Brev til ledelse";
		public const string PrintFollowUpTabel3Caption = "Modifisering i revisjonsberetningen";

		/// <summary>
		/// Captions for the own-report wizard: page-one headings, work-page names in two columns,
		/// report content and status texts.
		/// </summary>
		public const string cOwnReportPage1Sub1 = "Maler";
		public const string cOwnReportPage1Sub2 = "Overskrift";
		public const string cOwnReportPage1Sub3 = "Index";
		public const string cOwnReportPage1Sub4 = "Velg arbeidssider";
		public const string cOwnReportPage1Sub5 = "Valg av regnskapsposter";
		public const string cOwnReportPage1Poster = "Ta med regnskapsposter uten noteringer";
		public const string cOwnReportChooseAll = "Marker alle";
		public const string cOwnReportWorkPageNo1Col1 = "Innledende handlinger";
		public const string cOwnReportWorkPageNo2Col1 = "Selskapsbeskrivelse";
		public const string cOwnReportWorkPageNo3Col1 = "Prosessbeskrivelse";
		public const string cOwnReportWorkPageNo4Col1 = "Revisjonsstrategi";
		public const string cOwnReportWorkPageNo5Col1 = "Andre revisjonsoppgaver og attestasjoner";
		public const string cOwnReportWorkPageNo1preCol2 = "Inngående balanse";
		public const string cOwnReportWorkPageNo1Col2 = "Utførte substanshandlinger";
		public const string cOwnReportWorkPageNo2Col2 = "Generelle revisjonshandlinger";
		public const string cOwnReportWorkPageNo3Col2 = "Gjennomgang av årsregnskap";
		public const string cOwnReportWorkPageNo4Col2No = "Gjennomgang av likningspapirer";
		public const string cOwnReportWorkPageNo4Col2 = "Konklusjon";
		public const string cOwnReportPage2Caption = "Innhold i rapporten";
		public const string cOwnReportPage2Notes1Caption = "Noteringer i Beskrivelsesbokser";
		public const string cOwnReportPage2Notes2Caption = "Noteringer  i felt Konklusjon";
		public const string cOwnReportConclusionRn = "Noteringer til revisjonsnotat (RN)";
		public const string cOwnReportConclusionBtl = "Noteringer til Brev til ledelsen (BTL)";
		public const string cOwnReportConclusionModified = "Noteringer til Mod.rev. (modifisert revisjonsberetning)";
		public const string cOwnReportGetHoteSub = "Utførte substanshandlinger";
		/// <summary>
		/// Transfer and status labels each carry their abbreviation first and the full name in
		/// parentheses.
		/// </summary>
		public const string cOwnReportTransferPm = "RN (revisjonsnotat)";
		public const string cOwnReportTransferBtl = "BTL (brev til ledelsen)";
		public const string cOwnReportTransferModified = "Mod.rev. (modifisert revisjonsberetning)";
		public const string cOwnReportNoRemark = "UA (Uten anmerking)";
		public const string cOwnReportNotApplicable = "I/A (Ikke aktuelt)";
		public const string cOwnReportAuditAction = "UF (Ubetydelig feil)";
		public const string cOwnReportRemark = "Anm (Anmerking)";
		/// <summary>
		/// Two different "no status" texts exist, cOwnReportNoStatus1 and cOwnReportNoStatus2.
		/// </summary>
		public const string cOwnReportNoStatus1 = "Ingen status";
		public const string cOwnReportChecklistSub = "Sjekklister";
		public const string cOwnReportYes = "Ja";
		public const string cOwnReportNo = "Nei";
		public const string cOwnReportNa = "I/A (Ikke aktuelt)";
		public const string cOwnReportPm = "RN (Revisjonsnotat)";
		public const string cOwnReportNoStatus2 = "Ikke utfylt";

		/// <summary>
		/// The three phases planning, execution and conclusion; cConclusionMemoCaption repeats the
		/// conclusion text.
		/// </summary>
		public const string cAsPlane = "Planlegging";
		public const string cAsExamening = "Utførelse";
		public const string cAsConclusion = "Konklusjon";
		public const string cConclusionMemoCaption = "Konklusjon";
		public const string cConclusionMemoCaptionAdditionText = "foran";

		/// <summary>
		/// Advice to update the template.
		/// </summary>
		public const string cInfoAuditReportTemplateNotExist = "Revisjonsrapporten finnes ikke i den lastet malen. Oppdater til en senere eller annen versjon.";

		/// <summary>
		/// Caption for edited letter text.
		/// </summary>
		public const string cPrnLetterEditText = "Redigert tekst for brev";

		/// <summary>
		/// The button caption and the three combo items, starting with a bracketed "make a choice"
		/// entry.
		/// </summary>
		public const string cFollowUp_ModifiedButton = "Velg modifikasjon/presisering";
		public const string cFollowUp_ModifiedCb_MakeChoice = "[Foreta valg]";
		public const string cFollowUp_ModifiedCb_NoModified = "Ingen modifikasjon";
		public const string cFollowUp_ModifiedCb_Modified = "Modifikasjon";

		/// <summary>
		/// Labels for the two text fields of a modified report.
		/// </summary>
		public const string cModifiedEditFrame_ModifyedText_Label = "Forbehold";
		public const string cModifiedEditFrame_HighlightText_Label = "Presiseringer";

		/// <summary>
		/// Three validation texts for follow-up choices that are incomplete.
		/// </summary>
		public const string cFollowUp_Modified_TickmarkButNotChoosenModification = "Modifisert eller normal revisjonsberetning er ikke valgt";
		public const string cFollowUp_Modified_ModChoosenNoTickmark = "Type Forbehold/Presisering i revisjonsberetningen er ikke valgt";
		public const string cFollowUp_Modified_ModificationsExistsButNotChoosenOnRRB = "Valg av konklusjon i modifisert revisjonsberetning er ikke valgt";
		/// <summary>
		/// Explains why one risk cannot be linked to both the balance sheet and the income
		/// statement.
		/// </summary>
		public const string cPostconnectionWarning = "Det går ikke å koble en risiko til både balansen og resultatregnskapet da det er ulike regnskapspåstander. Risikoen må derfor noteres på to ulike linjer.";
		public const string cAccountClaimConnectionWarning = "Før en regnskapspåstand er koblet, må et linje angis";

		/// <summary>
		/// The \r\n sequences split the disclaimer into three parts.
		/// </summary>
		public const string CSendToSupport_DisclaimText = "Vennligst unngå i størst mulig grad å sende oss personopplysninger i forbindelse med support. Dersom vi mottar og behandler personopplysninger,blir disse behandlet i samsvar med vår personvernerklæring support.\r\nTilsendte filer blir fortløpende slettet og lagres maks i 3 måneder.\r\nMerk feltet dersom du godtar vår personverkerklæring og ønsker å sende denne filen til Support.";

        /// <summary>
        /// A Danish sentence ending with a space.
        /// </summary>
        public const string cUnderstandingTheClientLabelText = "Forståelse af Klienten og dens omgivelser er foretaget i hovedopgaven for denne klient ";

				
				/// <summary>
				/// Column labels for signatories, owners and persons.
				/// </summary>
				public const string cColName = "Navn";
				public const string cColFunction = "Funksjon";
				public const string cSubConditions = "Vilkår for firmategning:";

				public const string cSubLegalOwner = "Legal eier:";
				public const string cSubRealOwner = "Reelle rettighetshavere:";
				public const string cColOwnershare = "Eierandel";
				public const string cColVotingrights = "Stemmeandel";
				public const string cStartDate = "Startdato";
				public const string cEndDate = "Sluttdato";

				public const string cColCpr = "Personnr.";
				public const string cColAdr = "Adresse";
				public const string cColZip = "Postnr";
				public const string cColCity = "Sted";
				public const string cColCountry = "Bostedland";
				public const string cColPep = "PEP";

				/// <summary>
				/// Auditor title column and its two choices.
				/// </summary>
				public const string cAuditTitleColTitleName = "Revisors tittel";
				public const string cAuditTitleCbReg = "Registrert revisor";
				public const string cAuditTitleCbStReg = "Statsautorisert revisor";

		/// <summary>
		/// Year-change guide texts.
		/// </summary>
		public const string cGuidePageHelpTextLabel = "Nedenfor velger du hva du ønsker automatisk skal skje i årskonverteringen.";

		public const string cConversionByTaskCaption = "Årsskifte";

		public const string cConversionByTaskLabel = "Automatiske hendelser ved årsskifte";

		public const string cConversionByTaskHelpLabel = "Ytterligere beskrivelse av hendelsen";

		public const string cConversionOfPagesAndSignLanbel = "Årsskifte";

		public const string cConversionByTaskCancelButton = "Avbryt";

		/// <summary>
		/// Ends with \r\n, so an appended file name starts on a new line.
		/// </summary>
		public const string cAttach = "Fest";
		public const string cCheckEmbeddedFiles = "Filen har for langt navn og kan ikke lagres i revisjonsfilen.\r\nFilens navn:\r\n";

        /// <summary>
        /// The body is empty, so the call does nothing: const values are fixed at compile time and
        /// the class has no static fields or static constructor whose initialisation the call could
        /// trigger.
        /// </summary>
        public static void EnsureInitialized()
        {
        }
	}
}
