/*
 * Shows a modal dialog where the user picks which work-page groups, note sources and status values
 * go into a custom report. It converts between those check boxes and a TOwnReportOptions object,
 * filling its page, status and option flag sets bit by bit. ShowDlg runs the flow: it sets
 * captions and layout, loads the last-used options as XML from the audit storage unit's metadata,
 * shows the form, and unless it is cancelled writes the edited options back. The same XML layout,
 * under an own-report-options root, is also saved to and loaded from .owt template files in the
 * templates folder, which are listed in the template combo box. Several click handlers keep each
 * "no status" box exclusive with the status boxes beside it.
 */
namespace OwnReportOptionsFormUnit
{
    using System;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using ReTypes;
    
    [TUnitName("OwnReportOptionsFormUnit")]
    public partial class TOwnReportOptionsForm : TForm
    {
        
        /// <summary>
        /// The HeadLine and HelpText memos form two help columns, and SetHelpText fills all four.
        /// </summary>
        public TMemo HeadLineMemoCol1;
        
        public TMemo HelpTextMemoCol2;
        
        public TPanel Panel1;
        
        public TBevel Bevel7;
        
        public TPanel Button_Panel;
        
        public TButton OkButton;
        
        public TButton CancelButton;
        
        public TButton HelpButton;
        
        public TButton SaveAsTemplateButton;
        
        /// <summary>
        /// SaveAsTemplateButtonClick sets the extension, folder and filter each time it opens this
        /// dialog.
        /// </summary>
        public TSaveDialog SaveDialog;
        
        public TButton CreateReportButton;
        
        public TPanel Panel5;
        
        public TPanel Panel7;
        
        public TGroupBox GroupBox1;
        
        public TGroupBox GroupBoxIncentToReport;
        
        public TPanel Panel2;
        
        public TShape Shape2;
        
        public TLabel Label3;
        
        public TShape Shape7;
        
        public TLabel HeadlineIndexLabel;
        
        public TLabel Label7;
        
        public TShape Shape8;
        
        public TEdit RptNameEdit;
        
        public TEdit RptIndexEdit;
        
        /// <summary>
        /// Index 0 holds the placeholder entry and the later indexes hold the .owt file names found
        /// by UpdateFileList; picking a later index loads that template.
        /// </summary>
        public TComboBox TemplateComboBox;
        
        public TPanel Panel3;
        
        public TShape Shape3;
        
        public TLabel Label_1;
        
        /// <summary>
        /// SetText hides this box and moves PageGroup9CheckBox into its place, yet its state is
        /// still read and written as pgPageGroup8 and the select-all box still sets it.
        /// </summary>
        public TCheckBox PageGroup8CheckBox;
        
        public TCheckBox PageGroup2CheckBox;
        
        public TCheckBox PageGroup4CheckBox;
        
        public TCheckBox PageGroup5CheckBox;
        
        public TCheckBox PageGroup3CheckBox;
        
        public TCheckBox PageGroup1CheckBox;
        
        public TCheckBox PageGroup6CheckBox;
        
        public TCheckBox PageGroup7CheckBox;
        
        /// <summary>
        /// This box has no flag of its own: PageGroupAllCheckBoxClick copies its state into every
        /// page-group box, and nothing stores it in the options.
        /// </summary>
        public TCheckBox PageGroupAllCheckBox;
        
        public TCheckBox PageGroup9CheckBox;
        
        public TPanel Panel4;
        
        public TLabel Label2;
        
        public TShape Shape1;
        
        public TCheckBox IncludePostsWithoutAnyNotesCheckBox;
        
        public TShape Shape5;
        
        public TLabel Label1;
        
        public TShape Shape6;
        
        public TLabel Label5;
        
        public TShape Shape4;
        
        public TLabel Label4;
        
        /// <summary>
        /// The rp boxes map to bits of the Options set; rpAddDefinedRisksCheckBox maps to
        /// roDefinedRisks.
        /// </summary>
        public TCheckBox rpNotesMarkedWithAddToLetterForBoardOfDirectorsCheckBox;
        
        public TCheckBox rpNoteMarkedWithAddToPmCheckBox;
        
        public TCheckBox rpAddDefinedRisksCheckBox;
        
        /// <summary>
        /// The rn boxes map to bits of the Status set, except the two no-status boxes, which map to
        /// booleans.
        /// </summary>
        public TCheckBox rnToPMCheckBox;
        
        public TCheckBox rnLetterToBoardOfDirectorsCheckBox;
        
        public TCheckBox rnNoRemarkCheckBox;
        
        public TCheckBox rnNotApplicableCheckBox;
        
        public TCheckBox NoAuditActionCheckBox;
        
        public TCheckBox rnRemarkCheckBox;
        
        public TCheckBox rnYesCheckBox;
        
        public TCheckBox rnNoCheckBox;
        
        /// <summary>
        /// Maps to IncludePostsWithoutStatus2, and the click handlers keep it exclusive with the
        /// checklist answer boxes.
        /// </summary>
        public TCheckBox rnNoStatus2Checkbox;
        
        public TCheckBox rnNaEtCheckBox;
        
        /// <summary>
        /// Maps to the IncludePostsWithoutStatus1 boolean rather than to a bit in Status, and the
        /// click handlers keep it exclusive with four of the action status boxes.
        /// </summary>
        public TCheckBox rnNoStatusCheckbox;
        
        public TCheckBox rnModifiedCheckBox;
        
        public TCheckBox rnPmRnCheckBox;
        
        public TCheckBox rpNoteMarkedWithAddToRbMe;
        
        public TShape Shape9;
        
        public TLabel Label6;
        
        public TCheckBox rpConclusionMarkedWithAddToLetterForBoardOfDirectorsCheckBox;
        
        public TCheckBox rpConclusionMarkedWithAddToPmCheckBox;
        
        public TCheckBox rpConclusionMarkedWithAddToRbMe;
        
        public TMemo HelpTextMemoCol1;
        
        public TMemo HeadLineMemoCol2;
        
        public TCheckBox PageGroup5preCheckBox;
        
        /// <summary>
        /// Carries pgPageGroup10; SetText gives it a caption and makes it visible.
        /// </summary>
        public TCheckBox CheckBox10;
        
        /// <summary>
        /// Backing field of the AppStorageUnit property, which ShowDlg sets before the form is
        /// shown.
        /// </summary>
        internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
        
        /// <summary>
        /// Opens the help topic under the key PM_DLG; FormKeyDown also reaches it.
        /// </summary>
        public void HelpButtonClick(object Sender)
        {
            HelpSystemUnit.THelpSystem.ShowHelp("PM_DLG");
        }
        
        /// <summary>
        /// Creation handler that fills the two help columns with their fixed texts.
        /// </summary>
        public void CreateDlg(object Sender)
        {
            SetHelpText();
        }
        
        /// <summary>
        /// Key code 112 with an empty shift state opens help; the same key with any modifier, or
        /// any other key, is ignored.
        /// </summary>
        public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift)
        {
            if ((Key == 112))
            {
                if ((Shift == default(TShiftState)))
                {
                    HelpButtonClick(Sender);
                }
            }
        }
        
        /// <summary>
        /// Ticks every TCheckBox the form owns by walking its Components list by index, and skips
        /// all other components.
        /// </summary>
        public void PrintAllCheckBoxClick(object Sender)
        {
            object Tmp;
            int i = 0;
            int Limit = 0;
            // Limit changes from the last index into the count so that the do-while stops after
            // the last component. With three components, i runs 0, 1, 2 and stops at 3; with none,
            // the guard skips the loop.
            Limit = (TComponentHelper.get_ComponentCount(this) - 1);
            if ((Limit >= i))
            {
                Limit++;
                do
                {
                    Tmp = TComponentHelper.get_Components(this, i);
                    if ((Tmp is TCheckBox))
                    {
                        ((TCheckBox)(Tmp)).Checked = true;
                    }
                    i++;
                }
                while (!(i == Limit));
            }
        }
        
        /// <summary>
        /// Asks for a file name and writes the current form state as XML through SaveToFile.
        /// </summary>
        public void SaveAsTemplateButtonClick(object Sender)
        {
            this.SaveDialog.DefaultExt = "owt";
            // The starting folder comes from GetTemplatesPath, the same folder UpdateFileList
            // scans, so a template saved there shows up in the combo box after the refresh below.
            this.SaveDialog.InitialDir = RePaths.Units.RePaths.GetTemplatesPath(true);
            this.SaveDialog.Filter = "*.owt";
            if (this.SaveDialog.Execute())
            {
                // The or short-circuits: a new name is saved at once, and only an existing file
                // brings up the yes/no overwrite question. Any answer but yes leaves the file
                // untouched.
                if ((!SysUtils.FileExists(this.SaveDialog.FileName)) || (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(229, SysUtils.Format("Filen \"{0}\" findes allerede. Vil du overskrive filen?", new object[] {
                                this.SaveDialog.FileName}), CYVEVIAMessagesUnit.TAskMsgBtn.yesno) == CYVEVIAMessagesUnit.TAskMsgResult.yes))
                {
                    this.SaveToFile(this.SaveDialog.FileName);
                }
            }
            // This runs even when the save dialog was cancelled, so the combo list is rebuilt from
            // the folder in every case.
            this.UpdateFileList();
        }
        
        /// <summary>
        /// Loads the template chosen in the combo box into the form.
        /// </summary>
        public void TemplateComboBoxChange(object Sender)
        {
            int AIndex;
            string s;
            AIndex = this.TemplateComboBox.ItemIndex;
            // Index 0 is the placeholder added by UpdateFileList and -1 means no selection, so in
            // both cases the form stays as it is.
            if ((AIndex > 0))
            {
                // Builds the full path from the templates folder, a trailing backslash and the
                // listed name, for example the folder followed by audit.owt.
                s = (SysUtils.IncludeTrailingBackslash(RePaths.Units.RePaths.GetTemplatesPath(true)) + this.TemplateComboBox.Items[AIndex]);
                this.LoadFromFile(s);
                // LoadFromFile ends in OptionsToForm, which rebuilds the list through
                // UpdateFileList. The shown text is therefore set again afterwards, from the
                // rebuilt list at the same index.
                this.TemplateComboBox.Text = this.TemplateComboBox.Items[AIndex];
            }
        }
        
        /// <summary>
        /// Copies the select-all state into all eleven page-group boxes, including
        /// PageGroup8CheckBox although SetText hides it, so unticking also clears every group.
        /// </summary>
        public void PageGroupAllCheckBoxClick(object Sender)
        {
            this.PageGroup1CheckBox.Checked = this.PageGroupAllCheckBox.Checked;
            this.PageGroup2CheckBox.Checked = this.PageGroupAllCheckBox.Checked;
            this.PageGroup3CheckBox.Checked = this.PageGroupAllCheckBox.Checked;
            this.PageGroup4CheckBox.Checked = this.PageGroupAllCheckBox.Checked;
            this.PageGroup5preCheckBox.Checked = this.PageGroupAllCheckBox.Checked;
            this.PageGroup5CheckBox.Checked = this.PageGroupAllCheckBox.Checked;
            this.PageGroup6CheckBox.Checked = this.PageGroupAllCheckBox.Checked;
            this.PageGroup7CheckBox.Checked = this.PageGroupAllCheckBox.Checked;
            this.PageGroup8CheckBox.Checked = this.PageGroupAllCheckBox.Checked;
            this.PageGroup9CheckBox.Checked = this.PageGroupAllCheckBox.Checked;
            this.CheckBox10.Checked = this.PageGroupAllCheckBox.Checked;
        }
        
        /// <summary>
        /// Ticking the action no-status box clears the OK, N/A, IU and remark boxes; unticking it
        /// changes nothing. rnSubstnasCheckBoxClick covers the reverse direction, so together they
        /// keep the two choices apart.
        /// </summary>
        public void rnNoStatusCheckboxClick(object Sender)
        {
            if (this.rnNoStatusCheckbox.Checked)
            {
                this.rnNoRemarkCheckBox.Checked = false;
                this.rnNotApplicableCheckBox.Checked = false;
                this.NoAuditActionCheckBox.Checked = false;
                this.rnRemarkCheckBox.Checked = false;
            }
        }
        
        /// <summary>
        /// The checklist group follows the same rule: ticking the unfilled box clears the yes, no,
        /// N/A and note boxes.
        /// </summary>
        public void rnNoStatus2CheckboxClick(object Sender)
        {
            if (this.rnNoStatus2Checkbox.Checked)
            {
                this.rnYesCheckBox.Checked = false;
                this.rnNoCheckBox.Checked = false;
                this.rnNaEtCheckBox.Checked = false;
                this.rnPmRnCheckBox.Checked = false;
            }
        }
        
        /// <summary>
        /// Shared handler for status boxes: when the sender becomes ticked while the no-status box
        /// is ticked, it clears the no-status box. Sender is cast to TCheckBox, so this handler
        /// must only be attached to check boxes.
        /// </summary>
        public void rnSubstnasCheckBoxClick(object Sender)
        {
            if (this.rnNoStatusCheckbox.Checked)
            {
                if (((TCheckBox)(Sender)).Checked)
                {
                    this.rnNoStatusCheckbox.Checked = false;
                }
            }
        }
        
        /// <summary>
        /// Checklist counterpart of rnSubstnasCheckBoxClick; it clears rnNoStatus2Checkbox once a
        /// checklist answer is ticked.
        /// </summary>
        public void rnChecklstBoxClick(object Sender)
        {
            if (this.rnNoStatus2Checkbox.Checked)
            {
                if (((TCheckBox)(Sender)).Checked)
                {
                    this.rnNoStatus2Checkbox.Checked = false;
                }
            }
        }
        
        /// <summary>
        /// Scales the form height from the 96 pixels-per-inch baseline to the screen setting. Above
        /// that baseline it also takes 70 pixels off the result.
        /// </summary>
        public void FormShow(object Sender)
        {
            double DPIAspect;
            int NewHeight;
            DPIAspect = Forms.Screen.PixelsPerInch;
            // Example: a height of 730 at 120 pixels per inch gives 730 / 96 * 120 = 912.5, which
            // Math.Round rounds to the even 912, so the form becomes 842 high. At 96 or below, the
            // computed value is discarded.
            NewHeight = ((int)(System.Math.Round(((Height / 96d) * DPIAspect))));
            if ((Forms.Screen.PixelsPerInch > 96))
            {
                Height = (NewHeight - 70);
            }
        }
        
        /// <summary>
        /// Fills the headline and help memos of both columns and leaves the second headline empty.
        /// </summary>
        internal void SetHelpText()
        {
            this.HeadLineMemoCol1.Text = "Vælg område";
            this.HelpTextMemoCol1.Text = "På venstre side kan du angive, hvorfra oplysninger til rapporten skal hentes.\r\nDe" +
                "r er under punktet ”Valg af regnskabsposter” mulighed for at sætte flueben i ”Med" +
                "tag regnskabsposter under noteringer”. Dette bevirker at der i rapporten medtag" +
                "et saldoen for den enkelte regnskabspost fra henholdsvis resultat- eller balancep" +
                "osten";
            this.HeadLineMemoCol2.Text = "";
            this.HelpTextMemoCol2.Text = "På højre side vælges hvorfra oplysningerne til rapporten skal hentes";
        }
        
        /// <summary>
        /// Writes the current form options as an XML file; fmCreate creates the file or replaces
        /// its contents.
        /// </summary>
        internal void SaveToFile(string FileName)
        {
            TFileStream FStream = new TFileStream(FileName, Classes.fmCreate);
            try
            {
                IXMLDocument XMLDoc = new TXMLDocument(null);
                XMLDoc.SetOptions(default(TXMLDocOptions));
                XMLDoc.SetActive(true);
                // Every XML routine in this form preserves whitespace both in the wrapper's parse
                // options and on the underlying DOM, so all of them parse documents the same way.
                XMLDoc.SetParseOptions(XMLDoc.GetParseOptions() | TParseOptions.poPreserveWhiteSpace);
                ((IDOMParseOptions)XMLDoc.GetDOMDocument()).preserveWhiteSpace = true;
                XMLDoc.SetEncoding("UTF-8");
                // SaveToRootProperty uses the same root element name, so a template file and the
                // stored last-used options share one layout.
                XMLDoc.SetDocumentElement(XMLDoc.CreateElement("own-report-options", ""));
                // A temporary options object receives the check-box state and writes it under the
                // root. It is freed before the document is streamed to the file, which the finally
                // block then closes.
                TOwnReportOptions ReportOptions = new TOwnReportOptions();
                this.FormToOptions(ReportOptions);
                ReportOptions.Write(XMLDoc.GetDocumentElement());
                ReportOptions.Free();
                XMLDoc.SaveToStream(FStream);
            }
            finally
            {
                // the "finally" part - always executed
                FStream.Free();
            }
        }
        
        /// <summary>
        /// Parses a template file with the same whitespace setup as SaveToFile, loads the options
        /// from its root element and shows them through OptionsToForm.
        /// </summary>
        internal void LoadFromFile(string FileName)
        {
            IXMLDocument XMLDoc = new TXMLDocument(null);
            XMLDoc.SetOptions(default(TXMLDocOptions));
            XMLDoc.SetActive(true);
            XMLDoc.SetParseOptions(XMLDoc.GetParseOptions() | TParseOptions.poPreserveWhiteSpace);
            ((IDOMParseOptions)XMLDoc.GetDOMDocument()).preserveWhiteSpace = true;
            XMLDoc.LoadFromFile(FileName);
            TOwnReportOptions ReportOptions = new TOwnReportOptions();
            ReportOptions.Load(XMLDoc.GetDocumentElement());
            this.OptionsToForm(ReportOptions);
            ReportOptions.Free();
        }
        
        /// <summary>
        /// Rebuilds the template list: the placeholder always sits at index 0, followed by the
        /// names of the *.owt files in the templates folder in the order FindFirst and FindNext
        /// return them.
        /// </summary>
        internal void UpdateFileList()
        {
            string LPath;
            LPath = RePaths.Units.RePaths.GetTemplatesPath(true);
            this.TemplateComboBox.Items.Clear();
            this.TemplateComboBox.Items.Add("< no template >");
            int TempRes;
            TSearchRec sr = new TSearchRec();
            // Attribute mask 0 asks for ordinary files. A nonzero result means no match or an
            // error, and then only the placeholder remains.
            TempRes = SysUtils.FindFirst((RePaths.Units.RePaths.GetTemplatesPath(true) + "\\*.owt"), 0, ref sr);
            if ((TempRes == 0))
            {
                // Keeps going while FindNext returns 0; the first nonzero result ends the listing.
                do
                {
                    this.TemplateComboBox.Items.Add(sr.Name);
                    TempRes = SysUtils.FindNext(ref sr);
                }
                while (!(TempRes != 0));
            }
            // FindClose runs whether or not anything was found and releases the search state held
            // in sr.
            SysUtils.FindClose(ref sr);
        }
        
        /// <summary>
        /// Sets the fixed height, the captions and the layout. It must run before OptionsToForm,
        /// which hides any page box with an empty caption and keeps PageGroup8CheckBox hidden only
        /// when it is hidden already.
        /// </summary>
        internal void SetText()
        {
            // FormShow scales the current height, so this fixed value is where that scaling starts
            // when the form appears.
            this.Height = 730;
            this.Panel1.Caption = "";
            this.PageGroupAllCheckBox.Caption = "Vælg alle";
            this.Label7.Caption = "Rapport skabeloner";
            this.Label3.Caption = "Overskrift i rapport";
            this.HeadlineIndexLabel.Caption = "Indeks";
            this.Label_1.Caption = "Vælg arbejdssider";
            this.Label2.Caption = "Valg af regnskabsposter";
            this.IncludePostsWithoutAnyNotesCheckBox.Caption = "Medtag regnskabsposter uden noteringer";
            this.PageGroup1CheckBox.Caption = "Indledende handlinger";
            this.PageGroup2CheckBox.Caption = "Forståelse af klienten…";
            this.PageGroup3CheckBox.Caption = "Processbeskrivelser…";
            this.PageGroup4CheckBox.Caption = "Revisionsstrategi";
            this.CheckBox10.Caption = "Andre Revisoropgaver/Erklæringer";
            this.CheckBox10.Visible = true;
            this.PageGroup5preCheckBox.Caption = "Primobalance/førstegangsrevision";
            this.PageGroup5CheckBox.Caption = "Udførte handlinger";
            this.PageGroup6CheckBox.Caption = "Generelle revisionshandlinger";
            this.PageGroup7CheckBox.Caption = "Gennemgang af årsregnskab";
            this.PageGroup9CheckBox.Caption = "Konklusion";
            // Hiding group 8 and moving group 9 up into its slot leaves a gap, and shrinking
            // Panel3 by 22 pixels closes it.
            this.PageGroup8CheckBox.Visible = false;
            this.PageGroup9CheckBox.Top = this.PageGroup8CheckBox.Top;
            this.Panel3.Height = (this.Panel3.Height - 22);
            this.GroupBox1.Caption = "Indhold i rapporten";
            this.GroupBoxIncentToReport.Caption = "";
            this.Label1.Caption = "Noteringer fra felterne Sammenfatning og Beskrivelse";
            this.Label6.Caption = "Noteringer fra feltet Konklusion";
            this.rpNoteMarkedWithAddToPmCheckBox.Caption = "Noteringer til revisornotat (RN)";
            this.rpNotesMarkedWithAddToLetterForBoardOfDirectorsCheckBox.Caption = "Noteringer til ledelsesbrev (BTL)";
            this.rpNoteMarkedWithAddToRbMe.Caption = "Noteringer til modificeringer/fremhævelser i erklæring (ME)";
            this.rpConclusionMarkedWithAddToPmCheckBox.Caption = "Noteringer til revisornotat (RN)";
            this.rpConclusionMarkedWithAddToLetterForBoardOfDirectorsCheckBox.Caption = "Noteringer til ledelsesbrev (BTL)";
            this.rpConclusionMarkedWithAddToRbMe.Caption = "Noteringer til modificeringer/fremhævelser i erklæring (ME)";
            this.Label5.Caption = "Noteringer fra handlinger";
            this.rnToPMCheckBox.Caption = "RN (Revisornotat)";
            this.rnLetterToBoardOfDirectorsCheckBox.Caption = "BTL (Brev til ledelsen)";
            this.rnModifiedCheckBox.Caption = "ME (Modifikation/fremhævelse i erklæring)";
            this.rnNoRemarkCheckBox.Caption = "OK (Ingen bemærkning)";
            this.rnNotApplicableCheckBox.Caption = "N/A (Ikke aktuelt)";
            this.NoAuditActionCheckBox.Caption = "IU (Ikke udført)";
            this.rnRemarkCheckBox.Caption = "Bem. (Bemærking)";
            this.rnNoStatusCheckbox.Caption = "Ingen status";
            this.Label4.Caption = "Tjeklister";
            this.rnYesCheckBox.Caption = "Ja";
            this.rnNoCheckBox.Caption = "Nej";
            this.rnNaEtCheckBox.Caption = "N/A (Ikke aktuelt)";
            this.rnPmRnCheckBox.Caption = "RN (Revisornotat)";
            this.rnNoStatus2Checkbox.Caption = "Ikke udfyldt";
        }
        
        /// <summary>
        /// The Disposed_ flag makes repeated calls harmless, since only the first one reaches the
        /// base Destroy.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                base.Destroy();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Copies an options object into the controls after refreshing the template list. Each
        /// check box is ticked when its bit is set in Pages, Options or Status, and the two
        /// no-status boxes and the notes box come from booleans.
        /// </summary>
        public void OptionsToForm(TOwnReportOptions ReportOptions)
        {
            this.UpdateFileList();
            this.RptNameEdit.Text = ReportOptions.Caption;
            this.RptIndexEdit.Text = ReportOptions.HeaderIndex;
            // Each page box is tested with a bitwise and; for example, a Pages value holding
            // pgPageGroup1 and pgPageGroup9 ticks only those two boxes. The line after each test
            // hides the box when its caption is empty.
            this.PageGroup1CheckBox.Checked = ((ReportOptions.Pages & TReportIncludePageSet.pgPageGroup1) != 0);
            this.PageGroup1CheckBox.Visible = (this.PageGroup1CheckBox.Caption != "");
            this.PageGroup2CheckBox.Checked = ((ReportOptions.Pages & TReportIncludePageSet.pgPageGroup2) != 0);
            this.PageGroup2CheckBox.Visible = (this.PageGroup2CheckBox.Caption != "");
            this.PageGroup3CheckBox.Checked = ((ReportOptions.Pages & TReportIncludePageSet.pgPageGroup3) != 0);
            this.PageGroup3CheckBox.Visible = (this.PageGroup3CheckBox.Caption != "");
            this.PageGroup4CheckBox.Checked = ((ReportOptions.Pages & TReportIncludePageSet.pgPageGroup4) != 0);
            this.PageGroup4CheckBox.Visible = (this.PageGroup4CheckBox.Caption != "");
            this.PageGroup5preCheckBox.Checked = ((ReportOptions.Pages & TReportIncludePageSet.pgPageGroup5pre) != 0);
            this.PageGroup5preCheckBox.Visible = (this.PageGroup5preCheckBox.Caption != "");
            this.PageGroup5CheckBox.Checked = ((ReportOptions.Pages & TReportIncludePageSet.pgPageGroup5) != 0);
            this.PageGroup5CheckBox.Visible = (this.PageGroup5CheckBox.Caption != "");
            this.PageGroup6CheckBox.Checked = ((ReportOptions.Pages & TReportIncludePageSet.pgPageGroup6) != 0);
            this.PageGroup6CheckBox.Visible = (this.PageGroup6CheckBox.Caption != "");
            this.PageGroup7CheckBox.Checked = ((ReportOptions.Pages & TReportIncludePageSet.pgPageGroup7) != 0);
            this.PageGroup7CheckBox.Visible = (this.PageGroup7CheckBox.Caption != "");
            this.PageGroup8CheckBox.Checked = ((ReportOptions.Pages & TReportIncludePageSet.pgPageGroup8) != 0);
            // SetText hides PageGroup8CheckBox directly while leaving its caption, so this line
            // keeps it hidden; its Top is shared with PageGroup9CheckBox after SetText.
            this.PageGroup8CheckBox.Visible = (this.PageGroup8CheckBox.Visible && (this.PageGroup8CheckBox.Caption != ""));
            this.PageGroup9CheckBox.Checked = ((ReportOptions.Pages & TReportIncludePageSet.pgPageGroup9) != 0);
            this.PageGroup9CheckBox.Visible = (this.PageGroup9CheckBox.Caption != "");
            this.CheckBox10.Checked = ((ReportOptions.Pages & TReportIncludePageSet.pgPageGroup10) != 0);
            this.CheckBox10.Visible = (this.CheckBox10.Caption != "");
            this.IncludePostsWithoutAnyNotesCheckBox.Checked = ReportOptions.IncludePostsWithoutAnyNotes;
            this.rpNoteMarkedWithAddToPmCheckBox.Checked = ((ReportOptions.Options & TReportIncludeOptionSet.roNotesMarkedWithAddToPM) != 0);
            this.rpNotesMarkedWithAddToLetterForBoardOfDirectorsCheckBox.Checked = ((ReportOptions.Options & TReportIncludeOptionSet.roNotesMarkedWithAddToLetterForBoardOfDirectors) != 0);
            this.rpNoteMarkedWithAddToRbMe.Checked = ((ReportOptions.Options & TReportIncludeOptionSet.roNotesMarkedWithModification) != 0);
            this.rpConclusionMarkedWithAddToPmCheckBox.Checked = ((ReportOptions.Options & TReportIncludeOptionSet.roConclusionMarkedWithAddToPM) != 0);
            this.rpConclusionMarkedWithAddToLetterForBoardOfDirectorsCheckBox.Checked = ((ReportOptions.Options & TReportIncludeOptionSet.roConclusionMarkedWithAddToLetterForBoardOfDirectors) != 0);
            this.rpConclusionMarkedWithAddToRbMe.Checked = ((ReportOptions.Options & TReportIncludeOptionSet.roConclusionMarkedWithModification) != 0);
            this.rpAddDefinedRisksCheckBox.Checked = ((ReportOptions.Options & TReportIncludeOptionSet.roDefinedRisks) != 0);
            // One Status set carries both groups: seven flags feed the action status boxes, and
            // the last four feed the checklist answers.
            this.rnToPMCheckBox.Checked = ((ReportOptions.Status & TWhenStatusSet.wsToAuditMemo) != 0);
            this.rnLetterToBoardOfDirectorsCheckBox.Checked = ((ReportOptions.Status & TWhenStatusSet.wsLetterToBoardOfDirectors) != 0);
            this.rnModifiedCheckBox.Checked = ((ReportOptions.Status & TWhenStatusSet.wsModification) != 0);
            this.rnNoRemarkCheckBox.Checked = ((ReportOptions.Status & TWhenStatusSet.wsNoRemark) != 0);
            this.rnNotApplicableCheckBox.Checked = ((ReportOptions.Status & TWhenStatusSet.wsNotApplicable) != 0);
            this.NoAuditActionCheckBox.Checked = ((ReportOptions.Status & TWhenStatusSet.wsNoAuditAction) != 0);
            this.rnRemarkCheckBox.Checked = ((ReportOptions.Status & TWhenStatusSet.wsRemark) != 0);
            this.rnYesCheckBox.Checked = ((ReportOptions.Status & TWhenStatusSet.wsYes) != 0);
            this.rnNoCheckBox.Checked = ((ReportOptions.Status & TWhenStatusSet.wsNo) != 0);
            this.rnNaEtCheckBox.Checked = ((ReportOptions.Status & TWhenStatusSet.wsNotApplicableChklst) != 0);
            this.rnPmRnCheckBox.Checked = ((ReportOptions.Status & TWhenStatusSet.wsNote) != 0);
            // The no-status choices are plain booleans rather than Status bits, so a loaded value
            // can have them ticked together with status boxes.
            this.rnNoStatusCheckbox.Checked = ReportOptions.IncludePostsWithoutStatus1;
            this.rnNoStatus2Checkbox.Checked = ReportOptions.IncludePostsWithoutStatus2;
        }
        
        /// <summary>
        /// Rebuilds the option sets from the controls, the inverse of OptionsToForm. Each set is
        /// reset to empty before its bits are ored in, so a flag cleared in the form is also
        /// cleared in the object.
        /// </summary>
        public void FormToOptions(TOwnReportOptions ReportOptions)
        {
            ReportOptions.Pages = default(TReportIncludePageSet);
            if (this.PageGroup1CheckBox.Checked)
            {
                ReportOptions.Pages = (ReportOptions.Pages | TReportIncludePageSet.pgPageGroup1);
            }
            if (this.PageGroup2CheckBox.Checked)
            {
                ReportOptions.Pages = (ReportOptions.Pages | TReportIncludePageSet.pgPageGroup2);
            }
            if (this.PageGroup3CheckBox.Checked)
            {
                ReportOptions.Pages = (ReportOptions.Pages | TReportIncludePageSet.pgPageGroup3);
            }
            if (this.PageGroup4CheckBox.Checked)
            {
                ReportOptions.Pages = (ReportOptions.Pages | TReportIncludePageSet.pgPageGroup4);
            }
            if (this.PageGroup5preCheckBox.Checked)
            {
                ReportOptions.Pages = (ReportOptions.Pages | TReportIncludePageSet.pgPageGroup5pre);
            }
            if (this.PageGroup5CheckBox.Checked)
            {
                ReportOptions.Pages = (ReportOptions.Pages | TReportIncludePageSet.pgPageGroup5);
            }
            if (this.PageGroup6CheckBox.Checked)
            {
                ReportOptions.Pages = (ReportOptions.Pages | TReportIncludePageSet.pgPageGroup6);
            }
            if (this.PageGroup7CheckBox.Checked)
            {
                ReportOptions.Pages = (ReportOptions.Pages | TReportIncludePageSet.pgPageGroup7);
            }
            if (this.PageGroup8CheckBox.Checked)
            {
                // Group 8 is still stored although its box is hidden, so a value that came from a
                // template or from the select-all box survives a save.
                ReportOptions.Pages = (ReportOptions.Pages | TReportIncludePageSet.pgPageGroup8);
            }
            if (this.PageGroup9CheckBox.Checked)
            {
                ReportOptions.Pages = (ReportOptions.Pages | TReportIncludePageSet.pgPageGroup9);
            }
            if (this.CheckBox10.Checked)
            {
                ReportOptions.Pages = (ReportOptions.Pages | TReportIncludePageSet.pgPageGroup10);
            }
            ReportOptions.Status = default(TWhenStatusSet);
            if (this.rnToPMCheckBox.Checked)
            {
                ReportOptions.Status = (ReportOptions.Status | TWhenStatusSet.wsToAuditMemo);
            }
            if (this.rnLetterToBoardOfDirectorsCheckBox.Checked)
            {
                ReportOptions.Status = (ReportOptions.Status | TWhenStatusSet.wsLetterToBoardOfDirectors);
            }
            if (this.rnModifiedCheckBox.Checked)
            {
                ReportOptions.Status = (ReportOptions.Status | TWhenStatusSet.wsModification);
            }
            if (this.rnNoRemarkCheckBox.Checked)
            {
                ReportOptions.Status = (ReportOptions.Status | TWhenStatusSet.wsNoRemark);
            }
            if (this.rnNotApplicableCheckBox.Checked)
            {
                ReportOptions.Status = (ReportOptions.Status | TWhenStatusSet.wsNotApplicable);
            }
            if (this.NoAuditActionCheckBox.Checked)
            {
                ReportOptions.Status = (ReportOptions.Status | TWhenStatusSet.wsNoAuditAction);
            }
            if (this.rnRemarkCheckBox.Checked)
            {
                ReportOptions.Status = (ReportOptions.Status | TWhenStatusSet.wsRemark);
            }
            // The action no-status choice is stored apart from Status, between the two groups of
            // status bits.
            ReportOptions.IncludePostsWithoutStatus1 = this.rnNoStatusCheckbox.Checked;
            if (this.rnYesCheckBox.Checked)
            {
                ReportOptions.Status = (ReportOptions.Status | TWhenStatusSet.wsYes);
            }
            if (this.rnNoCheckBox.Checked)
            {
                ReportOptions.Status = (ReportOptions.Status | TWhenStatusSet.wsNo);
            }
            if (this.rnNaEtCheckBox.Checked)
            {
                ReportOptions.Status = (ReportOptions.Status | TWhenStatusSet.wsNotApplicableChklst);
            }
            if (this.rnPmRnCheckBox.Checked)
            {
                ReportOptions.Status = (ReportOptions.Status | TWhenStatusSet.wsNote);
            }
            ReportOptions.IncludePostsWithoutStatus2 = this.rnNoStatus2Checkbox.Checked;
            ReportOptions.Options = default(TReportIncludeOptionSet);
            if (this.rpNoteMarkedWithAddToPmCheckBox.Checked)
            {
                ReportOptions.Options = (ReportOptions.Options | TReportIncludeOptionSet.roNotesMarkedWithAddToPM);
            }
            if (this.rpNotesMarkedWithAddToLetterForBoardOfDirectorsCheckBox.Checked)
            {
                ReportOptions.Options = (ReportOptions.Options | TReportIncludeOptionSet.roNotesMarkedWithAddToLetterForBoardOfDirectors);
            }
            if (this.rpNoteMarkedWithAddToRbMe.Checked)
            {
                ReportOptions.Options = (ReportOptions.Options | TReportIncludeOptionSet.roNotesMarkedWithModification);
            }
            if (this.rpConclusionMarkedWithAddToPmCheckBox.Checked)
            {
                ReportOptions.Options = (ReportOptions.Options | TReportIncludeOptionSet.roConclusionMarkedWithAddToPM);
            }
            if (this.rpConclusionMarkedWithAddToLetterForBoardOfDirectorsCheckBox.Checked)
            {
                ReportOptions.Options = (ReportOptions.Options | TReportIncludeOptionSet.roConclusionMarkedWithAddToLetterForBoardOfDirectors);
            }
            if (this.rpConclusionMarkedWithAddToRbMe.Checked)
            {
                ReportOptions.Options = (ReportOptions.Options | TReportIncludeOptionSet.roConclusionMarkedWithModification);
            }
            if (this.rpAddDefinedRisksCheckBox.Checked)
            {
                ReportOptions.Options = (ReportOptions.Options | TReportIncludeOptionSet.roDefinedRisks);
            }
            // Caption and HeaderIndex are copied exactly as typed, empty text included.
            ReportOptions.Caption = this.RptNameEdit.Text;
            ReportOptions.HeaderIndex = this.RptIndexEdit.Text;
            ReportOptions.IncludePostsWithoutAnyNotes = this.IncludePostsWithoutAnyNotesCheckBox.Checked;
        }
        
        /// <summary>
        /// Runs the whole dialog and returns ordrPreview for mrOk, ordrMakeWp for mrYes and
        /// ordrCancel for anything else. ReportOptions is a new object handed to the caller; after
        /// a cancel it holds the stored last-used options, or its constructor defaults if none were
        /// stored.
        /// </summary>
        public static TOwnReportDlgResult ShowDlg(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, out TOwnReportOptions ReportOptions, bool InitDefaultValues = true)
        {
            TOwnReportOptionsForm OwnReportOptionsForm;
            int DlgRes;
            TOwnReportDlgResult Result;
            AuditStorageUnit.TAuditStorageUnit FAuditStorageUnit;
            Result = TOwnReportDlgResult.ordrCancel;
            // The storage unit is cast to TAuditStorageUnit through object, so a unit of any other
            // type throws here, before the form is created.
            FAuditStorageUnit = ((AuditStorageUnit.TAuditStorageUnit)(object)(AppStorageUnit));
            ReportOptions = new TOwnReportOptions();
            // The form has no owner and the finally block frees it even when loading, showing or
            // saving throws; ReportOptions is left to the caller.
            OwnReportOptionsForm = new TOwnReportOptionsForm(null);
            try
            {
                // Order matters: the captions come first, then the stored options, which pass
                // through LoadFromRootProperty into ReportOptions and from there into the
                // controls.
                OwnReportOptionsForm.SetText();
                OwnReportOptionsForm.AppStorageUnit = AppStorageUnit;
                TOwnReportOptionsForm.LoadFromRootProperty(FAuditStorageUnit, ReportOptions);
                OwnReportOptionsForm.OptionsToForm(ReportOptions);
                OwnReportOptionsForm.HelpButton.Visible = false;
                DlgRes = OwnReportOptionsForm.ShowModal();
                // Any result other than mrCancel saves the edited options back to metadata,
                // including a result such as mrNo that the switch below still maps to ordrCancel.
                if ((DlgRes != Elrevia.Vcl.Units.Controls.mrCancel))
                {
                    OwnReportOptionsForm.FormToOptions(ReportOptions);
                    TOwnReportOptionsForm.SaveToRootProperty(FAuditStorageUnit, ReportOptions);
                }
                switch (DlgRes)
                {
                    case Elrevia.Vcl.Units.Controls.mrOk:
                        Result = TOwnReportDlgResult.ordrPreview;
                        break;
                    case Elrevia.Vcl.Units.Controls.mrYes:
                        Result = TOwnReportDlgResult.ordrMakeWp;
                        break;
                }
            }
            finally
            {
                // the "finally" part - always executed
                OwnReportOptionsForm.Free();
            }
            return Result;
        }
        
        /// <summary>
        /// Serialises the options to an XML string under the own-report-options root and stores it
        /// in the audit unit's metadata under mdLastOwnReportOptions, where LoadFromRootProperty
        /// reads it back.
        /// </summary>
        public static void SaveToRootProperty(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, TOwnReportOptions ReportOptions)
        {
            string s = null;
            IXMLDocument XMLDoc = new TXMLDocument(null);
            XMLDoc.SetOptions(default(TXMLDocOptions));
            XMLDoc.SetActive(true);
            XMLDoc.SetParseOptions(XMLDoc.GetParseOptions() | TParseOptions.poPreserveWhiteSpace);
            ((IDOMParseOptions)XMLDoc.GetDOMDocument()).preserveWhiteSpace = true;
            XMLDoc.SetEncoding("UTF-8");
            XMLDoc.SetDocumentElement(XMLDoc.CreateElement("own-report-options", ""));
            ReportOptions.Write(XMLDoc.GetDocumentElement());
            XMLDoc.SaveToXML(ref s);
            AuditStorageUnit.SetMetadataValue(BaseAppStorageUnit.TReMetaData.mdLastOwnReportOptions, s);
        }
        
        /// <summary>
        /// Reads the stored XML and loads it into ReportOptions. A missing, empty or
        /// whitespace-only value leaves the object with the values it already had, such as its
        /// constructor defaults when ShowDlg calls this.
        /// </summary>
        public static void LoadFromRootProperty(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, TOwnReportOptions ReportOptions)
        {
            string s;
            s = AuditStorageUnit.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdLastOwnReportOptions);
            if ((SysUtils.Trim(s) != ""))
            {
                IXMLDocument XMLDoc = new TXMLDocument(null);
                XMLDoc.SetOptions(default(TXMLDocOptions));
                XMLDoc.SetActive(true);
                XMLDoc.SetParseOptions(XMLDoc.GetParseOptions() | TParseOptions.poPreserveWhiteSpace);
                ((IDOMParseOptions)XMLDoc.GetDOMDocument()).preserveWhiteSpace = true;
                XMLDoc.LoadFromXML(s);
                ReportOptions.Load(XMLDoc.GetDocumentElement());
            }
        }
        
        /// <summary>
        /// Hidden from the property browser; a plain get and set over FAppStorageUnit.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit
        {
            get
            {
                return FAppStorageUnit;
            }
            set
            {
                FAppStorageUnit = value;
            }
        }
        
        /// <summary>
        /// Forces the static constructor of OwnReportOptionsFormUnit.Units.OwnReportOptionsFormUnit
        /// to run before this form type is first used.
        /// </summary>
        static TOwnReportOptionsForm()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OwnReportOptionsFormUnit.Units.OwnReportOptionsFormUnit).TypeHandle);
        }
        
        /// <summary>
        /// Plain ownership constructor; ShowDlg passes null as the owner, so the form has to be
        /// freed explicitly.
        /// </summary>
        public TOwnReportOptionsForm(System.ComponentModel.Component AOwner) : 
                base(AOwner)
        {
        }
        
        /// <summary>
        /// Maps to the CreateNew way of construction and passes Dummy and CreateOption through to
        /// the base form unchanged.
        /// </summary>
        [TIdentifier("CreateNew")]
        public TOwnReportOptionsForm(System.ComponentModel.Component AOwner, int Dummy = 0, TCustomForm.CustomFormCreateOption CreateOption = default(TCustomForm.CustomFormCreateOption)) : 
                base(AOwner, Dummy, CreateOption)
        {
        }
    }
}
