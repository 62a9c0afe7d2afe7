/*
 * Modal dialog that lists template files from the templates folder and lets the user pick one,
 * along with a signature, a date and six option checkboxes. GetMallFiles fills FFileList with one
 * TMallObj per accepted file. It adds a matching empty ListBox item for each, and the owner-draw
 * handler then paints three columns from the object at the same index. A file is accepted only if
 * AuditApp.OkToReadFile succeeds and its FileVersion metadata compares at or above "2012.1".
 * ShowDlg presets the options, raises AuditApp.OnCreatingFilelist while the dialog is open and
 * copies the results back only on OK. IfShowDlg applies the same file test to report whether any
 * usable template exists.
 */
namespace ChooseMallFormUnit
{
    [Elrevia.Delphi.TUnitNameAttribute("ChooseMallFormUnit")]
    public partial class TChooseMallForm : Elrevia.Vcl.TForm
    {
        public Elrevia.Vcl.TShape Shape1;

        public Elrevia.Vcl.TPanel Panel1;

        public Elrevia.Vcl.TBevel Bevel1;

        public Elrevia.Vcl.THeaderControl HeaderControl;

        public Elrevia.Vcl.TListBox ListBox;

        public Elrevia.Vcl.TEdit SignEdit;

        public Elrevia.Vcl.TEdit DateEdit;

        public Elrevia.Vcl.TLabel Label1;

        public Elrevia.Vcl.TLabel Label2;

        public Elrevia.Vcl.TGroupBox GroupBox1;

        public Elrevia.Vcl.TButton UseTemplateButton;

        public Elrevia.Vcl.TButton NoTemplateButton;

        public Elrevia.Vcl.TButton HelpButton;

        public Elrevia.Vcl.TLabel Label3;

        public Elrevia.Vcl.TLabel Label4;

        public Elrevia.Vcl.TPanel HeaderPanel;

        public Elrevia.Vcl.TBevel TextBevel;

        public Elrevia.Vcl.TBevel FileNameBevel;

        public Elrevia.Vcl.TBevel DateBevel;

        public Elrevia.Vcl.TLabel TextLabel;

        public Elrevia.Vcl.TLabel FileNameLabel;

        public Elrevia.Vcl.TLabel DateLabel;

        public Elrevia.Vcl.TBevel ButtonSectionSeparationBevel;

        public Elrevia.Vcl.TButton CancelButton;

        public Elrevia.Vcl.TCheckBox IndependentAnalyzeCheckBox;

        public Elrevia.Vcl.TCheckBox CompanyDescriptionCheckBox;

        public Elrevia.Vcl.TCheckBox RoutineDescriptionCheckBox;

        public Elrevia.Vcl.TCheckBox BookkeepingRoutinesCheckBox;

        public Elrevia.Vcl.TCheckBox AuditPlanningCheckBox;

        public Elrevia.Vcl.TCheckBox OtherFormsCheckBox;

        /// <summary>
        /// Holds TMallObj entries in the same order as ListBox items, so ListBox index i maps to
        /// FFileList[i]. It is created in GetMallFiles and freed in FormDestroy.
        /// </summary>
        internal Elrevia.Vcl.TObjectList FFileList;

        /// <summary>
        /// Only closing with OK can be vetoed; any other modal result always closes. This lets
        /// Cancel work even when no template is selected or the date is invalid.
        /// </summary>
        public void FormCloseQuery(object Sender, ref bool CanClose)
        {
            CanClose = true;
            if (((int)this.ModalResult == (int)Elrevia.Vcl.TModalResult.mrOk) && !this.OkToClose())
            {
                CanClose = false;
            }
        }
        
        /// <summary>
        /// ListBox items are empty strings, so all visible text comes from FFileList[Index]. Each
        /// column is clipped to its header section's horizontal span.
        /// </summary>
        public void ListBoxDrawItem(System.Windows.Forms.Control Control, int Index, Elrevia.Vcl.TRect Rect, Elrevia.Vcl.TOwnerDrawState State)
        {
            Elrevia.Vcl.TCanvas Canvas;
            TMallObj Mall;
            Elrevia.Vcl.TRect R;
            int XPadding;
            Elrevia.Vcl.THeaderSection HeaderSection;
            // Padding is one sixteenth of an inch. At 96 DPI this is 0.0625*96 = 6 pixels; at 144
            // DPI it is 9.
            XPadding = (int)System.Math.Round(0.0625 * Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch);
            Canvas = (Control as Elrevia.Vcl.TListBox).Canvas;
            Canvas.FillRect(Rect);
            Mall = FFileList[Index] as TMallObj;
            R = Rect;
            // Column 0 shows the metadata description, column 1 the file name without its folder,
            // and column 2 the file date.
            HeaderSection = this.HeaderControl.Sections[0];
            R.Left = HeaderSection.Left + XPadding;
            R.Right = HeaderSection.Right - XPadding;
            Canvas.TextRect(R, R.Left, R.Top, Mall.Id);
            HeaderSection = this.HeaderControl.Sections[1];
            R.Left = HeaderSection.Left + XPadding;
            R.Right = HeaderSection.Right - XPadding;
            Canvas.TextRect(R, R.Left, R.Top, Elrevia.Vcl.Units.SysUtils.ExtractFileName(Mall.FileNamePath));
            HeaderSection = this.HeaderControl.Sections[2];
            R.Left = HeaderSection.Left + XPadding;
            R.Right = HeaderSection.Right - XPadding;
            Canvas.TextRect(R, R.Left, R.Top, Mall.Date);
        }
        
        public void FormDestroy(object Sender)
        {
            FFileList.Free();
        }
        
        /// <summary>
        /// Scales design-time sizes to the screen DPI, fills the list, and then sets button state.
        /// </summary>
        public void FormShow(object Sender)
        {
            int XOffSet;
            XOffSet = (int)System.Math.Round(0.0625 * Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch);
            // Sizes are treated as designed for 96 DPI. For example, an ItemHeight of 16 becomes
            // 16/96*144 = 24 at 144 DPI.
            this.ListBox.ItemHeight = (int)System.Math.Round((this.ListBox.ItemHeight / 96.0) * Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch);
            this.HeaderControl.Sections[0].Width = (int)System.Math.Round((this.HeaderControl.Sections[0].Width / 96.0) * Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch);
            this.HeaderControl.Sections[1].Width = (int)System.Math.Round((this.HeaderControl.Sections[1].Width / 96.0) * Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch);
            this.HeaderControl.Sections[2].Width = (int)System.Math.Round((this.HeaderControl.Sections[2].Width / 96.0) * Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch);
            // The bevels and labels are aligned to the header sections after the section widths
            // are rescaled. DateBevel keeps its own scaled width instead of copying section 2.
            this.TextBevel.Width = this.HeaderControl.Sections[0].Width;
            this.FileNameBevel.Width = this.HeaderControl.Sections[1].Width;
            this.FileNameBevel.Left = this.HeaderControl.Sections[1].Left;
            this.FileNameLabel.Left = this.FileNameBevel.Left + XOffSet;
            this.DateBevel.Width = (int)System.Math.Round((this.DateBevel.Width / 96.0) * Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch);
            this.DateBevel.Left = this.HeaderControl.Sections[2].Left;
            this.DateLabel.Left = this.DateBevel.Left + XOffSet;
            // The list must be filled before SetBtnStatus, which chooses the default button from
            // ListBox.Count.
            this.GetMallFiles(AuditAppUnit.Units.AuditAppUnit.AuditApp.AppUtils.AuditTemplate_ListTopFile());
            this.SetBtnStatus();
            // The help button is hidden, and the two template buttons are moved right by a fixed
            // 81 pixels.
            this.HelpButton.Visible = false;
            this.NoTemplateButton.Left = this.NoTemplateButton.Left + 81;
            this.UseTemplateButton.Left = this.UseTemplateButton.Left + 81;
        }
        
        public void ListBoxClick(object Sender)
        {
            this.SetBtnStatus();
        }
        
        public void DateEditChange(object Sender)
        {
            this.SetBtnStatus();
        }
        
        public void FormKeyDown(object Sender, ref ushort Key, Elrevia.Vcl.TShiftState Shift)
        {
            // 112 is the Windows virtual-key code for F1. Help opens only when no Shift, Ctrl or
            // Alt modifier is held.
            if ((Key == 112) && (Shift == default(Elrevia.Vcl.TShiftState)))
            {
                this.HelpButtonClick(Sender);
            }
        }
        
        public void HelpButtonClick(object Sender)
        {
            HelpSystemUnit.THelpSystem.ShowHelp("SelectTemplate_DLG");
        }
        
        /// <summary>
        /// Lists the first file matching Mask first, then every *.rem file in the templates folder
        /// except that same path. If Mask matches nothing, MallFileNamePath stays empty and no .rem
        /// file is skipped. The path comparison is case-sensitive.
        /// </summary>
        internal void GetMallFiles(string Mask)
        {
            string MallFileNamePath = "";
            string SearchPath;
            bool GoOn;
            // The metadata object in Search is reused for every candidate file and freed in the
            // finally block.
            MallSearchState Search = default;
            Search.Metadata = new StorageTypes.TStorageMetaData();
            FFileList = new Elrevia.Vcl.TObjectList();
            try
            {
                SearchPath = RePaths.Units.RePaths.GetTemplatesPath(true) + Mask;
                GoOn = Elrevia.Vcl.Units.SysUtils.FindFirst(SearchPath, Elrevia.Vcl.Units.SysUtils.faArchive, ref Search.SearchRec) == 0;
                if (GoOn)
                {
                    // Only the first match of Mask is considered; any further matches are not
                    // listed through this step.
                    MallFileNamePath = Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(RePaths.Units.RePaths.GetTemplatesPath(true)) + Search.SearchRec.Name;
                    FFileList_Insert(this, ref Search, MallFileNamePath);
                }
                Elrevia.Vcl.Units.SysUtils.FindClose(ref Search.SearchRec);
                SearchPath = RePaths.Units.RePaths.GetTemplatesPath(true) + "*.rem";
                GoOn = Elrevia.Vcl.Units.SysUtils.FindFirst(SearchPath, Elrevia.Vcl.Units.SysUtils.faArchive, ref Search.SearchRec) == 0;
                while (GoOn)
                {
                    string NewFileNamePath = Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(RePaths.Units.RePaths.GetTemplatesPath(true)) + Search.SearchRec.Name;
                    if (Elrevia.Delphi.Units.System.CompareStr(MallFileNamePath, NewFileNamePath) != 0)
                    {
                        FFileList_Insert(this, ref Search, NewFileNamePath);
                    }
                    GoOn = Elrevia.Vcl.Units.SysUtils.FindNext(ref Search.SearchRec) == 0;
                }
            }
            finally
            {
                Elrevia.Vcl.Units.SysUtils.FindClose(ref Search.SearchRec);
                Search.Metadata.Free();
            }
        }
        
        /// <summary>
        /// Enables Use Template only when OkToClose holds. Pressing Enter triggers Use Template if
        /// any templates are listed, and No Template otherwise.
        /// </summary>
        internal void SetBtnStatus()
        {
            this.UseTemplateButton.Enabled = this.OkToClose();
            if (this.ListBox.Count > 0)
            {
                this.UseTemplateButton.Default = true;
            }
            else
            {
                this.NoTemplateButton.Default = true;
            }
        }
        
        /// <summary>
        /// Requires a selected item, a date text of exactly 6 or 10 characters, and a passing
        /// IsValidDate check. A null text counts as length 0. A 7-character entry fails before
        /// IsValidDate is called.
        /// </summary>
        internal bool OkToClose()
        {
            if ((this.ListBox.ItemIndex > -1)
            && (((this.DateEdit.Text?.Length ?? 0) == 6) || ((this.DateEdit.Text?.Length ?? 0) == 10))
            && CYVEVIADateUnit.TCyveviaDate.IsValidDate(CYVEVIADateUnit.TCyveviaDate.CyveviaDateClassRef.Instance, this.DateEdit.Text))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Signum and Date are byte buffers in the options record, converted to strings for the
        /// edit boxes.
        /// </summary>
        public void ToForm(UpdateSignAndDateFormUnit.TUpdateSignAndDateOptions Options)
        {
            this.IndependentAnalyzeCheckBox.Checked = Options.IndependentAnalyze;
            this.CompanyDescriptionCheckBox.Checked = Options.CompanyDescription;
            this.RoutineDescriptionCheckBox.Checked = Options.RoutineDescription;
            this.BookkeepingRoutinesCheckBox.Checked = Options.BookkeepingRoutines;
            this.AuditPlanningCheckBox.Checked = Options.AuditPlanning;
            this.OtherFormsCheckBox.Checked = Options.OtherForms;
            this.SignEdit.Text = Elrevia.Delphi.Units.System.AnsiToString(Options.Signum);
            this.DateEdit.Text = Elrevia.Delphi.Units.System.AnsiToString(Options.Date);
        }

        public void FromForm(ref string FileNamePath, ref UpdateSignAndDateFormUnit.TUpdateSignAndDateOptions Options)
        {
            Options.IndependentAnalyze = this.IndependentAnalyzeCheckBox.Checked;
            Options.CompanyDescription = this.CompanyDescriptionCheckBox.Checked;
            Options.RoutineDescription = this.RoutineDescriptionCheckBox.Checked;
            Options.BookkeepingRoutines = this.BookkeepingRoutinesCheckBox.Checked;
            Options.AuditPlanning = this.AuditPlanningCheckBox.Checked;
            Options.OtherForms = this.OtherFormsCheckBox.Checked;
            // The text is first placed in a 256-byte buffer of at most 255 characters. StrLCopy
            // then copies at most 100 characters, so a 150-character signature is cut to 100.
            byte[] temp_byte = new byte[256];
            Elrevia.Delphi.Units.System.StringToAnsiChar(ref temp_byte, 255, this.SignEdit.Text);
            Elrevia.Delphi.Units.System.StrLCopy(ref Options.Signum, temp_byte, 100);
            byte[] temp_byte2 = new byte[256];
            Elrevia.Delphi.Units.System.StringToAnsiChar(ref temp_byte2, 255, this.DateEdit.Text);
            Elrevia.Delphi.Units.System.StrLCopy(ref Options.Date, temp_byte2, 100);
            // Relies on a selected item; this holds because FromForm is called only after an OK
            // close, which OkToClose guarded with ItemIndex > -1.
            TMallObj Mall = FFileList[this.ListBox.ItemIndex] as TMallObj;
            FileNamePath = Mall.FileNamePath;
        }

        /// <summary>
        /// Returns the modal result. The Options fields are overwritten with defaults before the
        /// dialog opens, so on Cancel they hold those defaults rather than the caller's values,
        /// while FileName is left unchanged.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static int ShowDlg(TChooseMallForm.ChooseMallFormClassRef Self, ref string FileName, ref UpdateSignAndDateFormUnit.TUpdateSignAndDateOptions Options)
        {
            TChooseMallForm ChooseMallForm;
            int Result = default;
            ChooseMallForm = new TChooseMallForm(null);
            try
            {
                // The flag stays true for the dialog's whole lifetime and is cleared in the
                // finally block even if the dialog raises.
                AuditAppUnit.Units.AuditAppUnit.AuditApp.OnCreatingFilelist = true;
                Options.IndependentAnalyze = false;
                Options.CompanyDescription = false;
                Options.RoutineDescription = false;
                Options.BookkeepingRoutines = false;
                Options.AuditPlanning = false;
                Options.OtherForms = false;
                byte[] temp_byte = new byte[256];
                Elrevia.Delphi.Units.System.StringToAnsiChar(ref temp_byte, 255, AuditAppUnit.Units.AuditAppUnit.AuditApp.UserName);
                Elrevia.Delphi.Units.System.StrLCopy(ref Options.Signum, temp_byte, 100);
                byte[] temp_byte2 = new byte[256];
                // Defaults the date to today, formatted by the date rules with mask argument 2.
                Elrevia.Delphi.Units.System.StringToAnsiChar(ref temp_byte2, 255, CYVEVIADateUnit.TDateRules.GetInstance().ConvertDateToMask(Elrevia.Vcl.Units.DateUtils.Today(), 2));
                Elrevia.Delphi.Units.System.StrLCopy(ref Options.Date, temp_byte2, 100);
                ChooseMallForm.ToForm(Options);
                Result = ChooseMallForm.ShowModal();
                if (Result == ((int)Elrevia.Vcl.TModalResult.mrOk))
                {
                    ChooseMallForm.FromForm(ref FileName, ref Options);
                    // FromMall is set only when the user confirms with OK.
                    AuditBasicUnit.Units.AuditBasicUnit.FromMall = true;
                }
            }
            finally
            {
                AuditAppUnit.Units.AuditAppUnit.AuditApp.OnCreatingFilelist = false;
                ChooseMallForm.Free();
            }
            return Result;
        }

        /// <summary>
        /// Scans only *.rem files and returns true at the first one that passes ValidateFile, so
        /// the remaining files are not read.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool IfShowDlg(TChooseMallForm.ChooseMallFormClassRef Self)
        {
            bool Result = false;
            Elrevia.Vcl.TSearchRec SearchRec = default;
            string SearchPath = "";
            MallMetadata MallData = default;
            MallData.Metadata = new StorageTypes.TStorageMetaData();
            try
            {
                SearchPath = RePaths.Units.RePaths.GetTemplatesPath(true) + "*.rem";
                bool GoOn = Elrevia.Vcl.Units.SysUtils.FindFirst(SearchPath, Elrevia.Vcl.Units.SysUtils.faArchive, ref SearchRec) == 0;
                while (GoOn)
                {
                    string TestName = Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(RePaths.Units.RePaths.GetTemplatesPath(true)) + SearchRec.Name;
                    if (ValidateFile(ref MallData, TestName))
                    {
                        Result = true;
                        // Clears the shared exception variable before leaving the loop, so no
                        // stale exception remains recorded.
                        Elrevia.Delphi.Units.System.E = null;
                        break;
                    }
                    GoOn = Elrevia.Vcl.Units.SysUtils.FindNext(ref SearchRec) == 0;
                }
            }
            finally
            {
                Elrevia.Vcl.Units.SysUtils.FindClose(ref SearchRec);
                MallData.Metadata.Free();
            }
            return Result;
        }

        static TChooseMallForm()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ChooseMallFormUnit.Units.ChooseMallFormUnit).TypeHandle);
        }

        public TChooseMallForm(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }
        
        [Elrevia.Delphi.TIdentifierAttribute("CreateNew")]
        public TChooseMallForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.TCustomForm.CustomFormCreateOption))] Elrevia.Vcl.TCustomForm.CustomFormCreateOption CreateOption)
            : base(AOwner, Dummy, CreateOption)
        {
        }

        /// <summary>
        /// Adds one entry to FFileList and one empty ListBox item together, keeping the two lists
        /// the same length. The FileVersion check is an ordinal string comparison: "2013.0" passes
        /// and "2011.9" fails. Any exception is swallowed, so a failing file is simply left out.
        /// </summary>
        private static void FFileList_Insert([System.Runtime.InteropServices.In] TChooseMallForm Self, [System.Runtime.InteropServices.In] ref MallSearchState Search, string FileNamePathToAdd)
        {
            // Resetting clears metadata left from the previous candidate file.
            Search.Metadata.Reset();
            try
            {
                if (AuditAppUnit.Units.AuditAppUnit.AuditApp.OkToReadFile(FileNamePathToAdd, Search.Metadata) && Elrevia.Delphi.Units.System.CompareStr(Search.Metadata.get_MetaData("FileVersion"), "2012.1") >= 0)
                {
                    Search.MallObj = new TMallObj();
                    Search.MallObj.FileNamePath = FileNamePathToAdd;
                    try
                    {
                        // The date comes from the file's timestamp in the search record. If
                        // conversion fails, the exception is swallowed, Date stays null and the
                        // entry is still added.
                        Search.MallObj.Date = Elrevia.Vcl.Units.SysUtils.FormatDateTime("YYYY-MM-DD", Elrevia.Vcl.Units.SysUtils.FileDateToDateTime(Search.SearchRec.Time));
                    }
                    catch (System.Exception E1)
                    {
                        object E = E1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                        Elrevia.Delphi.Units.System.E = E;
                        Elrevia.Delphi.Units.System.E = null;
                    }
                    // Id receives the metadata description, which column 0 displays.
                    Search.MallObj.Id = Search.Metadata.Description;
                    Self.FFileList.Add(Search.MallObj);
                    Self.ListBox.Items.Add("");
                }
            }
            catch (System.Exception E1)
            {
                object E = E1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                Elrevia.Delphi.Units.System.E = E;
                Elrevia.Delphi.Units.System.E = null;
            }
        }

        /// <summary>
        /// Applies the same acceptance test as FFileList_Insert without adding anything. Any
        /// exception makes the result false.
        /// </summary>
        private static bool ValidateFile([System.Runtime.InteropServices.In] ref MallMetadata MallData, string FileToValidate)
        {
            MallData.Metadata.Reset();
            bool Result;
            try
            {
                Result = AuditAppUnit.Units.AuditAppUnit.AuditApp.OkToReadFile(FileToValidate, MallData.Metadata)
                    && (Elrevia.Delphi.Units.System.CompareStr(MallData.Metadata.get_MetaData("FileVersion"), "2012.1") >= 0);
            }
            catch (System.Exception E1)
            {
                object E = E1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                Elrevia.Delphi.Units.System.E = E;
                Result = false;
                Elrevia.Delphi.Units.System.E = null;
            }
            return Result;
        }
    }

    /// <summary>
    /// One entry per listed template, holding the full path, the formatted file date and the
    /// description shown in the list.
    /// </summary>
    internal class TMallObj
    {
        public string FileNamePath;

        public string Date;

        public string Id;

        static TMallObj()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ChooseMallFormUnit.Units.ChooseMallFormUnit).TypeHandle);
        }

        public TMallObj()
        {
        }
    }
}
