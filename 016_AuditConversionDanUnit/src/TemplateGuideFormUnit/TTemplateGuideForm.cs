/*
 * Runs a modal multi-page guide that lets the user pick a chart-of-accounts group, an
 * account-row-manager template, an audit-step option, document templates and, when called for a
 * new year, the year-conversion tasks. ShowDlg builds the form and hands it the caller's
 * TTemplateGuideRec, and FormShow seeds the controls from that record. Most control handlers pass
 * a bit mask of what changed to UpdateValues. UpdateValues re-syncs dependent controls, runs page
 * checks, refreshes the buttons, and uses the shared static StopRec flag to block re-entry. When
 * the dialog closes with OK, the edited record goes back to the caller, and in the new-year case
 * the chosen conversion settings are stored and the conversion is run.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using YearConvTaskDialog;

namespace TemplateGuideFormUnit
{
[Elrevia.Delphi.TUnitNameAttribute("TemplateGuideFormUnit")]
    public partial class TTemplateGuideForm : global::Elrevia.Vcl.TForm
    {
        public global::Elrevia.Vcl.TNotebook NbkGuide;
        public global::Elrevia.Vcl.TLabel LblWp;
        public global::Elrevia.Vcl.TLabel LblAvsn;
        public global::Elrevia.Vcl.TRadioGroup GrpAccount;
        public global::Elrevia.Vcl.TButton BtnPrev;
        public global::Elrevia.Vcl.TButton BtnNext;
        public global::Elrevia.Vcl.TButton BtnPrint;
        public global::Elrevia.Vcl.TButton BtnCancel;
        public global::Elrevia.Vcl.TButton BtnHelp;
        public global::Elrevia.Vcl.TGroupBox GrpAtg;
        public global::Elrevia.Vcl.TRadioButton OptAllaAtg;
        public global::Elrevia.Vcl.TRadioButton OptStandardAtg;
        public global::Elrevia.Vcl.TRadioButton OptIngaAtg;
        public global::Elrevia.Vcl.TRadioButton OptBehallAtg;
        public global::Elrevia.Vcl.TGroupBox GrpAvsn;
        public global::Elrevia.Vcl.TCheckBox ChkBehallAvsn;
        public global::Elrevia.Vcl.TListBox LstAvsn;
        public global::Elrevia.Vcl.TRadioGroup GrpPrintout;
        public global::Elrevia.Vcl.TPanel PnlStatus;
        public global::Elrevia.Vcl.TPanel PnlBmpMsg;
        public global::Elrevia.Vcl.TPanel PnlTxtMsg;
        public global::Elrevia.Vcl.TRadioButton OptAtgMall;
        public global::Elrevia.Vcl.TLabel LblAtgMall;
        public global::Elrevia.Vcl.TListBox LstAtgTemplate;
        public global::Elrevia.Vcl.TImage ImgErrBmp;
        public global::Elrevia.Vcl.TShape PageOneShape;
        public global::Elrevia.Vcl.TLabel LblAtgBank;
        public global::Elrevia.Vcl.TLabel Label1;
        public global::Elrevia.Vcl.TShape Shape1;
        public global::Elrevia.Vcl.TLabel Label2;
        public global::Elrevia.Vcl.TShape Shape2;
        public global::Elrevia.Vcl.TLabel Label3;
        public global::Elrevia.Vcl.TLabel Label4;
        public global::Elrevia.Vcl.TLabel Label5;
        public global::Elrevia.Vcl.TLabel Label6;
        public global::Elrevia.Vcl.TCheckBox KeepIntervalsCheckBox;
        public global::Elrevia.Vcl.TShape Shape3;
        public global::Elrevia.Vcl.TPanel Template_Panel;
        public global::Elrevia.Vcl.TPanel TemplateFileListFramePanel;
        public global::Elrevia.Vcl.TBevel Bevel4;
        public global::Elrevia.Vcl.TShape Shape4;
        public global::Elrevia.Vcl.TShape Shape5;
        public global::Elrevia.Vcl.TShape Shape6;
        public global::Elrevia.Vcl.TShape Shape7;
        public global::Elrevia.Vcl.TShape Shape8;
        public global::Elrevia.Vcl.TShape Shape9;
        public global::Elrevia.Vcl.TPanel CurrentTemplatesList_Panel;
        public global::Elrevia.Vcl.TCheckBox ExistingDocTemplates_CheckBox;
        public global::Elrevia.Vcl.TCheckBox UseSelectionQueriesCheckBox;
        public global::Elrevia.Vcl.TShape Shape10;
        public global::Elrevia.Vcl.TShape Shape11;
        public global::Elrevia.Vcl.TShape Shape12;
        public global::Elrevia.Vcl.TShape Shape13;
        public global::Elrevia.Vcl.TPanel Panel1;
        public global::Elrevia.Vcl.TLabel YearConversionOfPagesAndSign_Label;
        public global::Elrevia.Vcl.TShape Shape15;
        public global::Elrevia.Vcl.TLabel GuidePage_HelpText_Label;
        public global::Elrevia.Vcl.TPanel ConvertPanel;
        public global::Elrevia.Vcl.TCheckListBox YearConv_CheckListBox;
        public global::Elrevia.Vcl.TMemo Explanation_Memo;
        public global::Elrevia.Vcl.TLabel ConversionByTask_Label;
        public global::Elrevia.Vcl.TLabel ConversionByTask_HelpText_Label;
        public global::Elrevia.Vcl.TLabel ChoosenRowmanager_Label;
        public global::Elrevia.Vcl.TMemo K2_K3_Info_Memo;
        public global::Elrevia.Vcl.TCheckListBox CurrentTemplatesList_CheckListBox;
        public global::Elrevia.Vcl.TButton Delete_Button;
        public global::Elrevia.Vcl.TPanel ChoosenATG_Panel;
        public global::Elrevia.Vcl.TLabel ChoosenATG_Head_Label;
        public global::Elrevia.Vcl.TLabel ChoosenATG_Label;
        /// <summary>
        /// Working record for the dialog. ShowDlg assigns it before ShowModal and reads it back
        /// only on OK. BuildChartOfAccountsFilter writes the chosen chart and filter into it,
        /// InitTemplateList sets LeaveWpTemplate, and the template frame receives it by ref.
        /// </summary>
        internal TemplateGuideTypeUnit.TTemplateGuideRec _TemplateGuideRec;
        /// <summary>
        /// Filled by ReadAtgTemplates. Row i of LstAtgTemplate shows the Name of item i in this
        /// list.
        /// </summary>
        internal global::Elrevia.Vcl.TObjectList _AuditStepTemplateList;
        /// <summary>
        /// Sorted collection of work-paper templates, rebuilt by ReadWpTemplates each time
        /// InitTemplateList runs and passed to the template frame.
        /// </summary>
        internal SortedObjectListUnit.TSortedObjectList _WpColl;
        /// <summary>
        /// Created in FormShow and refilled by ReadAvsnTemplates. Item i holds the metadata behind
        /// row i of LstAvsn, so the two must be cleared and filled together.
        /// </summary>
        internal global::Elrevia.Vcl.TObjectList FMetaDataList;
        /// <summary>
        /// Created once, on first use, by Init and then reused. UpdateWpTemplate relies on it
        /// already existing.
        /// </summary>
        internal TemplateFileListFrameUnit.TTemplateFileList_Frame TemplateFileListPanelFrame;
        internal TemplatesUnit.TTemplateMetaDataRec TemplateMetaDataRec;

        /// <summary>
        /// StopRec is static and shared by every instance, so it is reset here so that a new form
        /// never starts with UpdateValues blocked.
        /// </summary>
        public void FormCreate(System.Object Sender)
        {
            TemplateGuideFormUnit.Units.TemplateGuideFormUnit.StopRec = false;
            this.NbkGuide.PageIndex = (int)0;
        }
        /// <summary>
        /// Goes back one page, but not below page 0. Bit 1 makes UpdateValues run CheckPage for the
        /// page just entered and then refresh the buttons.
        /// </summary>
        public void BtnPrevClick(System.Object Sender)
        {
            if (this.NbkGuide.PageIndex > 0)
            {
                this.NbkGuide.PageIndex = (int)(this.NbkGuide.PageIndex - 1);
                this.UpdateValues((System.UInt16)1);
            };
        }
        /// <summary>
        /// Pages 0 to 2 are stepped with bit 1 through UpdateValues. Page 3 is reached only when
        /// the guide was called for a new year. Entering it fills the conversion list and refreshes
        /// the buttons directly, because CheckPage has no case for page 3. On the last page this
        /// handler changes nothing; the button's ModalResult, set by SetButtonStatus, closes the
        /// dialog.
        /// </summary>
        public void BtnNextClick(System.Object Sender)
        {
            if (this.NbkGuide.PageIndex < 2)
            {
                this.NbkGuide.PageIndex = (int)(this.NbkGuide.PageIndex + 1);
                this.UpdateValues((System.UInt16)1);
            }
            else
                if ((this._TemplateGuideRec.CalledFromNewYear) && (this.NbkGuide.PageIndex < 3))
                {
                    this.NbkGuide.PageIndex = (int)(this.NbkGuide.PageIndex + 1);
                    this.FillYearConv_CheckListBox();
                    this.SetButtonStatus();
                };
        }
        public void BtnHelpClick(System.Object Sender)
        {
            HelpSystemUnit.THelpSystem.ShowHelp("TemplateGuide_DLG");
        }
        /// <summary>
        /// FMetaDataList must exist before SetDefaultValues and UpdateValues run. The 0xFFFF mask
        /// sets bit 4, which calls ReadAvsnTemplates, and that method fills this list. The page
        /// skip happens after UpdateValues, so the page checks for page 0 have already run by then.
        /// </summary>
        public void FormShow(System.Object Sender)
        {
            this.FMetaDataList = new Elrevia.Vcl.TObjectList();
            this.SetDefaultValues();
            this.UpdateValues((System.UInt16)0xFFFF);
            // New-year and old-file-type runs start on page 1. For old file types, Prev is
            // disabled so page 0 cannot be reopened.
            if ((this._TemplateGuideRec.CalledFromNewYear) || ((this._TemplateGuideRec.OldAuditFileType)))
                if (this.NbkGuide.PageIndex < 1)
                    this.NbkGuide.PageIndex = (int)(this.NbkGuide.PageIndex + 1);
            if ((this._TemplateGuideRec.OldAuditFileType))
                this.BtnPrev.Enabled = (false);
            if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "NOR"))
                this.KeepIntervalsCheckBox.Visible = true;
        }
        /// <summary>
        /// Bit 4 makes UpdateValues re-check the keep-existing checkbox against the newly chosen
        /// chart group and reload the account-row-manager templates.
        /// </summary>
        public void GrpAccountClick(System.Object Sender)
        {
            this.UpdateValues((System.UInt16)4);
        }
        /// <summary>
        /// Releases the three lists created while the dialog ran. FMetaDataList comes from
        /// FormShow, _AuditStepTemplateList from ReadAtgTemplates, and _WpColl from
        /// ReadWpTemplates.
        /// </summary>
        public void FormClose(System.Object Sender, ref Elrevia.Vcl.TCloseAction Action)
        {
            this.FMetaDataList.Free();
            this._AuditStepTemplateList.Free();
            this._WpColl.Free();
        }
        public void ChkBehallAvsnClick(System.Object Sender)
        {
            this.UpdateValues((System.UInt16)8);
        }
        public void LstAvsnClick(System.Object Sender)
        {
            this.UpdateValues((System.UInt16)16);
        }
        public void LstWpTemplateClick(System.Object Sender)
        {
            this.UpdateValues((System.UInt16)128);
        }
        public void OptAtgMallClick(System.Object Sender)
        {
            this.UpdateValues((System.UInt16)32);
        }
        public void LstAtgTemplateClick(System.Object Sender)
        {
            this.UpdateValues((System.UInt16)64);
        }
        /// <summary>
        /// Key 112 is the Windows virtual-key code for F1. Shift == 0 means no modifier is held, so
        /// only a bare F1 opens help.
        /// </summary>
        public void FormKeyDown(System.Object Sender, ref System.UInt16 Key, Elrevia.Vcl.TShiftState Shift)
        {
            if ((Key == 112) && (Shift == 0))
                this.BtnHelpClick(Sender);
        }
        public void WpTemplatesCheckListBoxClick(System.Object Sender)
        {
            this.UpdateValues((System.UInt16)1024);
        }
        /// <summary>
        /// The existing-templates list and its Delete button are shown and hidden together,
        /// following this checkbox.
        /// </summary>
        public void ExistingDocTemplates_CheckBoxClick(System.Object Sender)
        {
            if ((Sender as global::Elrevia.Vcl.TCheckBox).Checked)
                this.CurrentTemplatesList_CheckListBox.Visible = (true);
            else
                this.CurrentTemplatesList_CheckListBox.Visible = (false);
            this.Delete_Button.Visible = (this.CurrentTemplatesList_CheckListBox.Visible);
        }
        /// <summary>
        /// Each row's object is the TConvObj that FillYearConv_CheckListBox attached, so the memo
        /// shows the help text of the row under the cursor.
        /// </summary>
        public void YearConv_CheckListBoxClick(System.Object Sender)
        {
            this.Explanation_Memo.Clear();
            this.Explanation_Memo.Text = ((Sender as global::Elrevia.Vcl.TCheckListBox).Items.get_Objects((Sender as global::Elrevia.Vcl.TCheckListBox).ItemIndex) as TConvObj).ConvHelpText;
        }
        /// <summary>
        /// Copies the check state of every row into its TConvObj, not only the row clicked. ShowDlg
        /// later reads ConvChecked from these objects, not from the list.
        /// </summary>
        public void YearConv_CheckListBoxClickCheck(System.Object Sender)
        {
            System.Int32 I = 0;
            System.Int32 LastIndex = (int)((Sender as global::Elrevia.Vcl.TCheckListBox).Count - 1);
            for (I = 0; I <= LastIndex; I++)
            {
                ((Sender as global::Elrevia.Vcl.TCheckListBox).Items.get_Objects(I) as TConvObj).ConvChecked = (Sender as global::Elrevia.Vcl.TCheckListBox).get_Checked(I);
            };
        }
        /// <summary>
        /// Runs only if the user confirms with the first button. Each checked row's displayed text,
        /// built in UpdateCurrentTemplatesList as caption, separator and archive name, is passed as
        /// the template name to DeleteDgdTemplate. The list is then rebuilt from storage so that
        /// deleted entries disappear.
        /// </summary>
        public void Delete_ButtonClick(System.Object Sender)
        {
            if (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1272, "Dokumentskabelonen slettes permanent fra filen. Dette kan ikke fortrydes, selvom du vælger at annullere dialogen, uden at hente skabelonen igen.", 0) == CYVEVIAMessagesUnit.TAskMsgResult.amrFirstBtn)
            {
                System.Int32 I = 0;
                AuditStorageUnit.TAuditStorageUnit lAppStorageUnit = (AuditStorageUnit.TAuditStorageUnit)(object)this._TemplateGuideRec.AppStorageUnit;
                System.Int32 LastIndex = (int)(this.CurrentTemplatesList_CheckListBox.Count - 1);
                for (I = 0; I <= LastIndex; I++)
                {
                    if (this.CurrentTemplatesList_CheckListBox.get_Checked(I))
                    {
                        System.String lTemplateName = this.CurrentTemplatesList_CheckListBox.Items.get_Strings(I);
                        AuditWpRoutinesUnit.TWpRoutines.DeleteDgdTemplate(lAppStorageUnit, lTemplateName);
                    };
                };
                this.UpdateCurrentTemplatesList();
            };
        }
        /// <summary>
        /// Maps a stored chart-of-accounts value to a GrpAccount index, using 1 when nothing
        /// matches. For "nor": "Gammel NS4102" gives 0, "NS4102" gives 1, "None" gives 2, and any
        /// other text stays 1. For "sve": the method gives 1 when locked to the newest chart;
        /// otherwise the two identifier strings give 0 and 1 and anything else, including an empty
        /// string, gives 2. Any other language always gives 1.
        /// </summary>
        internal System.Int32 TranslateStringToChartOfAccountsGroupIndex(System.String ChartOfAccountsString)
        {
            System.Int32 Result = 1;
            if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(((object)this._TemplateGuideRec.AppStorageUnit as AuditStorageUnit.TAuditStorageUnit).LocalLanguage, "nor"))
            {
                if (Elrevia.Vcl.Units.SysUtils.AnsiSameText("Gammel NS4102", ChartOfAccountsString))
                    Result = 0;
                else
                    if (Elrevia.Vcl.Units.SysUtils.AnsiSameText("NS4102", ChartOfAccountsString))
                    Result = 1;
                else
                        if (Elrevia.Vcl.Units.SysUtils.AnsiSameText("None", ChartOfAccountsString))
                    Result = 2;
            }
            else
                if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(((object)this._TemplateGuideRec.AppStorageUnit as AuditStorageUnit.TAuditStorageUnit).LocalLanguage, "sve"))
                if (this._TemplateGuideRec.LockToNewestChartOfAccount)
                    Result = 1;
                else
                        if (Elrevia.Vcl.Units.SysUtils.AnsiSameText("{8B553F4E-3A1E-4A35-A598-23FE092199C4}", ChartOfAccountsString))
                    Result = 0;
                else
                            if (Elrevia.Vcl.Units.SysUtils.AnsiSameText("{49CA4231-9E8F-4146-BFDB-3D2636DDB83B}", ChartOfAccountsString))
                    Result = 1;
                else
                    Result = 2;
            return Result;
        }
        /// <summary>
        /// Reverse of TranslateStringToChartOfAccountsGroupIndex for the current GrpAccount
        /// selection. For "nor", indexes 0 and 1 give the two NS4102 names, and index 2 or no
        /// selection gives "". For "sve", index 2 gives "None". Any other language gives "".
        /// </summary>
        internal System.String TranslateChartOfAccountsGroupToString()
        {
            System.String Result = "";
            if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(((object)this._TemplateGuideRec.AppStorageUnit as AuditStorageUnit.TAuditStorageUnit).LocalLanguage, "nor"))
            {
                switch ((this.GrpAccount).ItemIndex)
                {
                    case 0:
                        Result = "Gammel NS4102";
                        break;
                    case 1:
                        Result = "NS4102";
                        break;
                };
            }
            else
                if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(((object)this._TemplateGuideRec.AppStorageUnit as AuditStorageUnit.TAuditStorageUnit).LocalLanguage, "sve"))
            {
                switch ((this.GrpAccount).ItemIndex)
                {
                    case 0:
                        Result = "{8B553F4E-3A1E-4A35-A598-23FE092199C4}";
                        break;
                    case 1:
                        Result = "{49CA4231-9E8F-4146-BFDB-3D2636DDB83B}";
                        break;
                    case 2:
                        Result = "None";
                        break;
                };
            };
            return Result;
        }
        /// <summary>
        /// Called from FormShow before the first UpdateValues, so that UpdateValues sees the
        /// initial selection of chart, audit-step option and selection-query setting.
        /// </summary>
        internal void SetDefaultValues()
        {
            this.ExistingDocTemplates_CheckBox.Checked = false;
            this.CurrentTemplatesList_CheckListBox.Visible = false;
            this.Delete_Button.Visible = (this.CurrentTemplatesList_CheckListBox.Visible);
            // The third chart item is dropped for "sve" when exactly three items exist, and always
            // for "nor". After this, a Norwegian index can only be 0 or 1.
            if ((((this.GrpAccount).Items.Count == 3) && (Elrevia.Vcl.Units.SysUtils.AnsiSameText(((object)this._TemplateGuideRec.AppStorageUnit as AuditStorageUnit.TAuditStorageUnit).LocalLanguage, "sve")) || (Elrevia.Vcl.Units.SysUtils.AnsiSameText(((object)this._TemplateGuideRec.AppStorageUnit as AuditStorageUnit.TAuditStorageUnit).LocalLanguage, "nor"))))
                this.GrpAccount.Items.Delete(2);
            // The chart group cannot be changed when the record is locked to the newest chart. It
            // also cannot be changed when the guide was not called for a new file and the stored
            // chart already equals the second identifier that
            // TranslateStringToChartOfAccountsGroupIndex maps to index 1.
            this.GrpAccount.Enabled = !((this._TemplateGuideRec.LockToNewestChartOfAccount) || ((!this._TemplateGuideRec.CalledFromNew) && (((object)this._TemplateGuideRec.AppStorageUnit as AuditStorageUnit.TAuditStorageUnit).GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdChartOfAccounts) == "{49CA4231-9E8F-4146-BFDB-3D2636DDB83B}")));
            this.GrpAccount.ItemIndex = (int)(TranslateStringToChartOfAccountsGroupIndex(((object)this._TemplateGuideRec.AppStorageUnit as AuditStorageUnit.TAuditStorageUnit).GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdChartOfAccounts)));
            this.ChkBehallAvsn.Checked = true;
            // Exactly one of these radio buttons ends up checked when AuditStepOptions equals one
            // of the five listed values.
            this.OptAllaAtg.Checked = (this._TemplateGuideRec.AuditStepOptions == TemplateGuideTypeUnit.TAuditStepOptions.asoMarkAllSteps);
            this.OptStandardAtg.Checked = (this._TemplateGuideRec.AuditStepOptions == TemplateGuideTypeUnit.TAuditStepOptions.asoOpenStdAuditStepTemplate);
            this.OptAtgMall.Checked = (this._TemplateGuideRec.AuditStepOptions == TemplateGuideTypeUnit.TAuditStepOptions.asoOpenOwnCompanyTemplate);
            this.OptIngaAtg.Checked = (this._TemplateGuideRec.AuditStepOptions == TemplateGuideTypeUnit.TAuditStepOptions.asoUnmarkAllSteps);
            this.OptBehallAtg.Checked = (this._TemplateGuideRec.AuditStepOptions == TemplateGuideTypeUnit.TAuditStepOptions.asoKeepAuditSteps);
            this.ReadAtgTemplates();
            this.UseSelectionQueriesCheckBox.Visible = (this._TemplateGuideRec.UseSelectionQueriesVisible);
            this.UseSelectionQueriesCheckBox.Checked = (this._TemplateGuideRec.UseSelectionQueries);
            if ((this._TemplateGuideRec.OldAuditFileType))
            {
                this.GrpAccount.Enabled = !this._TemplateGuideRec.OldAuditFileType;
                this.GrpPrintout.Enabled = !this._TemplateGuideRec.OldAuditFileType;
            };
        }
        /// <summary>
        /// The last page is 3 for a new-year run and 2 otherwise. On the last page, Next becomes
        /// the finish button, is enabled only if OkToQuit allows it, and carries mrOk so that a
        /// click closes the modal dialog. Print is enabled only on page 1.
        /// </summary>
        internal void SetButtonStatus()
        {
            System.Int32 Max = 0;
            if (this._TemplateGuideRec.CalledFromNewYear)
                Max = 3;
            else
                Max = 2;
            this.BtnPrev.Enabled = this.NbkGuide.PageIndex > 0;
            this.BtnNext.Enabled = (true);
            this.BtnPrint.Enabled = this.NbkGuide.PageIndex == 1;
            if (this.NbkGuide.PageIndex == Max)
            {
                this.BtnNext.Caption = "Afslut";
                this.BtnNext.Enabled = this.OkToQuit();
                this.BtnNext.ModalResult = Elrevia.Vcl.TModalResult.mrOk;
            }
            else
            {
                this.BtnNext.Caption = "&Næste >";
                this.BtnNext.Enabled = true;
                this.BtnNext.ModalResult = Elrevia.Vcl.TModalResult.mrNone;
            };
            // Focus goes to Next when it can be used, otherwise to Prev, so the keyboard focus is
            // never left on a disabled button.
            if (this.BtnNext.Enabled)
                this.BtnNext.SetFocus();
            else
                if (this.BtnPrev.Enabled)
                this.BtnPrev.SetFocus();
        }
        /// <summary>
        /// Page-entry checks, run by UpdateValues when bit 1 is set. Page 0 preselects the first
        /// account-row template when templates exist and the keep checkbox is off. Page 1 falls
        /// back to the standard audit-step template unless keep is chosen. Page 2 loads the
        /// document-template page.
        /// </summary>
        internal void CheckPage()
        {
            switch ((this.NbkGuide).PageIndex)
            {
                case 0:
                    if ((this.LstAvsn.Items.Count > 0) && (!this.ChkBehallAvsn.Checked))
                    {
                        this.LstAvsn.SetFocus();
                        (this.LstAvsn).ItemIndex = (int)0;
                    }
                    break;
                case 1:
                    if (!this.OptBehallAtg.Checked)
                        this.OptStandardAtg.Checked = (true);
                    break;
                case 2:
                    this.InitTemplateList();
                    break;
            }
            ;
        }
        /// <summary>
        /// Loads account-row-manager templates (*.arm) that match the current chart filter. It
        /// first searches the program folder, then the templates folder, but only when that folder
        /// differs from the program folder, so the same folder is not listed twice. Each
        /// description is added to LstAvsn in the same order as FMetaDataList. Building the filter
        /// also records the chosen chart in _TemplateGuideRec.
        /// </summary>
        internal void ReadAvsnTemplates()
        {
            this.LstAvsn.Clear();
            this.FMetaDataList.Clear();
            System.String AvsnType = BuildChartOfAccountsFilter(this);
            TemplateManagerUnit.TTemplateManager.GetTemplateList(CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath, "*.arm", "AccountRowManager", AvsnType, TemplateMetadataUnit.TTemplateKind.tkUser, this.FMetaDataList, "");
            if (!Elrevia.Vcl.Units.SysUtils.SameText(CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath, RePaths.Units.RePaths.GetTemplatesPath(true)))
            TemplateManagerUnit.TTemplateManager.GetTemplateList(RePaths.Units.RePaths.GetTemplatesPath(true), "*.arm", "AccountRowManager", AvsnType, TemplateMetadataUnit.TTemplateKind.tkUser, this.FMetaDataList, "");
            System.Int32 LastIndex = (int)(this.FMetaDataList.Count - 1);
            for (System.Int32 I = 0; I <= LastIndex; I++)
            {
                this.LstAvsn.Items.Add((this.FMetaDataList.get_Items(I) as TemplateMetadataUnit.TTemplateMetadata).Description);
            };
        }
        /// <summary>
        /// Asks the storage unit's country rules which audit-step template types are allowed and
        /// lists matching templates by name into LstAtgTemplate.
        /// </summary>
        internal void ReadAtgTemplates()
        {
            AuditStorageUnit.TAuditStorageUnit lAppStorageUnit = (AuditStorageUnit.TAuditStorageUnit)(object)this._TemplateGuideRec.AppStorageUnit;
            System.String TemplateFileTypeStr = ReSimpleTypesUnit.Units.ReSimpleTypesUnit.TemplateTypesToString(lAppStorageUnit.CountrySpecific.PossibleAuditStepTemplateTypes());
            this._AuditStepTemplateList = TemplatesUnit.TTemplateHandler.GetTemplateList(TemplatesUnit.TTemplate.tpAuditStepTemplate, TemplateFileTypeStr);
            System.Int32 LastIndex = (int)(this._AuditStepTemplateList.Count - 1);
            for (System.Int32 i = 0; i <= LastIndex; i++)
            {
                TemplatesUnit.TTemplateFile lMetadataFile = this._AuditStepTemplateList.get_Items(i) as TemplatesUnit.TTemplateFile;
                this.LstAtgTemplate.Items.Add(lMetadataFile.TemplateMetaDataRec.Name);
            };
        }
        /// <summary>
        /// Builds a fresh sorted collection using the SelectCompare comparer and fills it with the
        /// work-paper templates whose types the country rules allow. The image output is not used
        /// afterwards.
        /// </summary>
        internal void ReadWpTemplates()
        {
            this._WpColl = new SortedObjectListUnit.TSortedObjectList(AuditWpTemplateFunctionsUnit.TWpTemplateItem.SelectCompare);
            AuditStorageUnit.TAuditStorageUnit lAppStorageUnit = (AuditStorageUnit.TAuditStorageUnit)(object)this._TemplateGuideRec.AppStorageUnit;
            ReSimpleTypesUnit.TTemplateTypes lTemplateTypes = lAppStorageUnit.CountrySpecific.PossibleWpTemplateTypes();
            System.Byte[] lTemplateImage = null;
            AuditWpTemplateFunctionsUnit.TWpTemplateFunctions.Instance.AddMallToCollection(this._WpColl, lTemplateTypes, ref lTemplateImage);
        }
        /// <summary>
        /// Bit mask: 1 runs the page check, 4 handles a chart-group change, 8 handles the
        /// keep-existing checkbox, 16 handles an account-row list selection, and 32 handles the
        /// audit-step template option. Other bits only cause the button refresh and error check.
        /// Setting controls here can fire their click handlers, which call back in; StopRec turns
        /// those nested calls into no-ops until the end.
        /// </summary>
        internal void UpdateValues(System.UInt16 Changes)
        {
            System.Boolean Temp = true;
            if (!TemplateGuideFormUnit.Units.TemplateGuideFormUnit.StopRec)
            {
                TemplateGuideFormUnit.Units.TemplateGuideFormUnit.StopRec = true;
                // A chart-group change, or a full refresh, decides whether the existing
                // account-row manager can be kept. It cannot be kept when no template is loaded or
                // when a stored chart differs from the new selection. The template list is then
                // reloaded for the new chart, and bit 16 is added so the selection rules below
                // run.
                if ((Changes & 4) > 0)
                {
                    if (((object)this._TemplateGuideRec.AppStorageUnit as AuditStorageUnit.TAuditStorageUnit).AccountRowModelManager.IsTemplateLoaded() == false)
                    {
                        this.ChkBehallAvsn.Checked = (false);
                        this.ChkBehallAvsn.Enabled = false;
                        (this.LstAvsn).ItemIndex = (int)-1;
                    }
                    else
                    {
                        System.String lCurrentChartOfAccountsValueStr = ((object)this._TemplateGuideRec.AppStorageUnit as AuditStorageUnit.TAuditStorageUnit).GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdChartOfAccounts);
                        if (((!System.String.IsNullOrEmpty(lCurrentChartOfAccountsValueStr)) && (Elrevia.Vcl.Units.SysUtils.AnsiSameText(lCurrentChartOfAccountsValueStr, this.TranslateChartOfAccountsGroupToString()) == false)))
                        {
                            this.ChkBehallAvsn.Checked = (false);
                            this.ChkBehallAvsn.Enabled = false;
                            (this.LstAvsn).ItemIndex = (int)-1;
                        }
                        else
                        {
                            this.ChkBehallAvsn.Enabled = (true);
                            this.ChkBehallAvsn.Checked = (true);
                            (this.LstAvsn).ItemIndex = (int)-1;
                        };
                    };
                    this.ReadAvsnTemplates();
                    // Temp is always true, so this fires when keep ended up unchecked. In that
                    // case the first template is preselected.
                    if ((this.LstAvsn.Items.Count > 0) && (this.ChkBehallAvsn.Checked != Temp))
                    {
                        this.LstAvsn.SetFocus();
                        (this.LstAvsn).ItemIndex = (int)0;
                    }
                    Changes = (System.UInt16)(Changes | 16);
                };
                // Keep and a list selection exclude each other. Checking keep clears the list
                // selection. Selecting a row (bit 16 with ItemIndex 0 or above) unchecks keep. The
                // bits these branches add only affect the branches after them. For example,
                // Changes = 16 with row 2 selected unchecks keep, and Changes becomes 24, but the
                // bit-8 test has already run.
                if ((Changes & 8) > 0 && ((this.ChkBehallAvsn.Checked)))
                {
                    (this.LstAvsn).ItemIndex = (int)-1;
                    Changes = (System.UInt16)(Changes | 16);
                };
                if ((Changes & 16) > 0 && (((this.LstAvsn).ItemIndex >= 0)))
                {
                    this.ChkBehallAvsn.Checked = (false);
                    Changes = (System.UInt16)(Changes | 8);
                };
                // A change of the audit-step option clears the template selection. The template
                // list is enabled only while the own-company-template option is checked.
                if ((Changes & 32) > 0)
                {
                    (this.LstAtgTemplate).ItemIndex = (int)-1;
                    this.LstAtgTemplate.Enabled = (this.OptAtgMall.Checked);
                    Changes = (System.UInt16)(Changes | 64);
                };
                if ((Changes & 1) > 0)
                    this.CheckPage();
                this.SetButtonStatus();
                this.CheckForErrMsg();
                TemplateGuideFormUnit.Units.TemplateGuideFormUnit.StopRec = (false);
            };
        }
        /// <summary>
        /// Creates the template-file frame only on first use and docks it to fill
        /// TemplateFileListFramePanel. Later calls leave the existing frame in place.
        /// </summary>
        internal void Init()
        {
            if (this.TemplateFileListPanelFrame == null)
            {
                this.TemplateFileListPanelFrame = (new TemplateFileListFrameUnit.TTemplateFileList_Frame(this));
                this.TemplateFileListPanelFrame.BoundsRect = (this.TemplateFileListFramePanel.BoundsRect);
                this.TemplateFileListPanelFrame.Parent = (this.TemplateFileListFramePanel);
                this.TemplateFileListPanelFrame.Align = Elrevia.Vcl.TAlign.alClient;
            };
        }
        /// <summary>
        /// Order matters here. The frame must exist and _WpColl must be filled before frame.Init
        /// receives them. LeaveWpTemplate is set before the record is passed by ref, so the frame
        /// sees whether any document models already exist.
        /// </summary>
        internal void InitTemplateList()
        {
            AuditStorageUnit.TAuditStorageUnit lAppStorageUnit = (AuditStorageUnit.TAuditStorageUnit)(object)this._TemplateGuideRec.AppStorageUnit;
            this.Init();
            this.ReadWpTemplates();
            this._TemplateGuideRec.LeaveWpTemplate = (lAppStorageUnit.DgdModelManager.ModelsCount > 0);
            this.UpdateCurrentTemplatesList();
            this.TemplateFileListPanelFrame.Init(this._TemplateGuideRec.AppStorageUnit, CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath, this._WpColl, ref this._TemplateGuideRec);
        }
        /// <summary>
        /// Lets the frame write its current template choice into the working record. This requires
        /// that InitTemplateList has already created the frame.
        /// </summary>
        internal void UpdateWpTemplate()
        {
            this.TemplateFileListPanelFrame.UpdateTemplate(ref this._TemplateGuideRec);
        }
        /// <summary>
        /// Lists the document models stored in the file as caption, separator and archive name.
        /// Rows for audit-report models are disabled so they cannot be checked for deletion. When
        /// there are no models, or the storage unit is null (then the ?. test gives false), a
        /// single disabled placeholder row is shown instead.
        /// </summary>
        internal void UpdateCurrentTemplatesList()
        {
            AuditStorageUnit.TAuditStorageUnit lAppStorageUnit = (AuditStorageUnit.TAuditStorageUnit)(object)this._TemplateGuideRec.AppStorageUnit;
            this.CurrentTemplatesList_CheckListBox.Clear();
            if (lAppStorageUnit?.DgdModelManager.ModelsCount > 0)
            {
                System.Int32 LastIndex = (int)(lAppStorageUnit.DgdModelManager.ModelsCount - 1);
                for (System.Int32 i = 0; i <= LastIndex; i++)
                {
                    DocumentGeneratorModelUnit.TDocumentGeneratorModel Model = lAppStorageUnit.DgdModelManager.get_Models(i);
                    AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute WpAtr = AuditWpRoutinesUnit.TWpRoutines.GetWpTemplateAttribute(Model);
                    this.CurrentTemplatesList_CheckListBox.Items.Add(WpAtr.TemplateDocCaption + "  -  " + WpAtr.TemplateArchiveName);
                    if (AuditReportNorDocumentUnit.TMvAuditReportNorModel.IsAuditReport(WpAtr.TemplateDocIdGuid) == true)
                        this.CurrentTemplatesList_CheckListBox.set_ItemEnabled(((Elrevia.Vcl.TCustomListBox)(CurrentTemplatesList_CheckListBox)).Count - 1, (false));
                }
            }
            else
            {
                this.CurrentTemplatesList_CheckListBox.Items.Add(AuditAppRes.Properties.Resources.TemplateGuideForm_TemplateLibrayIsEmpty);
                this.CurrentTemplatesList_CheckListBox.set_ItemEnabled(((Elrevia.Vcl.TCustomListBox)(CurrentTemplatesList_CheckListBox)).Count - 1, (false));
            };
        }
        /// <summary>
        /// Adds one row for each conversion type whose bit is set in the ConversionIDs mask. Only
        /// ordinals below 16 are tested, matching the 16-bit mask. For example, ordinal 3 is tested
        /// with mask 8. ConvidCount tracks the list row separately from the enum value, because
        /// skipped types add no row. Each row's initial check state comes from the stored
        /// GetYearConvTask setting.
        /// </summary>
        internal void FillYearConv_CheckListBox()
        {
            System.Int32 ConvidCount = 0;
            this.YearConv_CheckListBox.Clear();
            OptionsUnit.TConvTypes ConvIds = AuditAppUnit.Units.AuditAppUnit.AuditApp.AppUtils.ConversionIDs();
            for (OptionsUnit.TConvType lResult = OptionsUnit.TConvType.ctEmptSign; (int)lResult < System.Enum.GetValues(typeof (OptionsUnit.TConvType)).Length; lResult++)
            {
                if (((int)lResult < 16) && ((((System.UInt16)ConvIds) & (1 << (int)lResult)) != 0))
                {
                    TConvObj lObj = new TConvObj();
                    lObj.ConvType = lResult;
                    lObj.ConvLabel = AuditAppUnit.Units.AuditAppUnit.AuditApp.AppUtils.ConversionIDVisualLabel(lResult);
                    lObj.ConvHelpText = AuditAppUnit.Units.AuditAppUnit.AuditApp.AppUtils.ConversionIDVisualHelpText(lResult);
                    lObj.ConvChecked = RePaths.Units.RePaths.GetYearConvTask(lResult);
                    this.YearConv_CheckListBox.AddItem(AuditAppUnit.Units.AuditAppUnit.AuditApp.AppUtils.ConversionIDVisualLabel(lResult), lObj);
                    (this.YearConv_CheckListBox).set_Checked(ConvidCount, lObj.ConvChecked);
                    ConvidCount += 1;
                };
            };
        }
        /// <summary>
        /// The form is created without an owner and freed in the finally block. The caller's record
        /// is assigned into the form before ShowModal, because FormShow reads it. It is written
        /// back only when the dialog returns mrOk. For a new-year run, every row's ConvChecked
        /// value is stored with SetYearConvTask, and ConvertByTask then runs on the active storage
        /// unit.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Boolean ShowDlg(TTemplateGuideForm.TemplateGuideFormFactory Self, ref TemplateGuideTypeUnit.TTemplateGuideRec TemplateGuideRec)
        {
            System.Boolean Result = false;
            TTemplateGuideForm Dlg = new TTemplateGuideForm((System.ComponentModel.Component)null);
            TConvObj lObj;
            Dlg.K2_K3_Info_Memo.Visible = Elrevia.Vcl.Units.SysUtils.AnsiSameText(((object)TemplateGuideRec.AppStorageUnit as AuditStorageUnit.TAuditStorageUnit).LocalLanguage, "sve");
            Dlg.ChoosenATG_Head_Label.Caption = "Nuværende handlinger: ";
            Dlg.ChoosenATG_Label.Caption = ((object)TemplateGuideRec.AppStorageUnit as AuditStorageUnit.TAuditStorageUnit).GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAuditStepTemplateName) + " " + MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepTemplateFileVersion(TemplateGuideRec.AppStorageUnit);
            Dlg.ChoosenATG_Panel.Visible = !System.String.IsNullOrEmpty(Dlg.ChoosenATG_Label.Caption);
            Dlg.K2_K3_Info_Memo.Visible = Elrevia.Vcl.Units.SysUtils.AnsiSameText(((object)TemplateGuideRec.AppStorageUnit as AuditStorageUnit.TAuditStorageUnit).LocalLanguage, "sve");
            Dlg.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            System.String lAtgName = ((object)TemplateGuideRec.AppStorageUnit as AuditStorageUnit.TAuditStorageUnit).GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAccountsManagerDescription);
            // The current row-manager line is shown only when the file stores an accounts-manager
            // description. Text is appended when that manager came from a closing-accounts import.
            if (!System.String.IsNullOrEmpty(lAtgName))
            {
                Dlg.ChoosenRowmanager_Label.Caption = "Nuværende posttypeinddeling: " + lAtgName;
                if (CompDataUnit.TCompData.ClosingAccRowMFileImport_IsImported(TemplateGuideRec.AppStorageUnit))
                    Dlg.ChoosenRowmanager_Label.Caption += "Import fra Årsafslutning";
            }
            else
                Dlg.ChoosenRowmanager_Label.Caption = "";
            try
            {
                Dlg._TemplateGuideRec = TemplateGuideRec;
                if (Dlg.ShowModal() == (Elrevia.Vcl.TModalResult.mrOk))
                {
                    TemplateGuideRec = Dlg._TemplateGuideRec;
                    if ((TemplateGuideRec.CalledFromNewYear))
                    {
                        System.Int32 i = 0;
                        System.Int32 LastIndex = (int)(Dlg.YearConv_CheckListBox.Count - 1);
                        for (i = 0; i <= LastIndex; i++)
                        {
                            lObj = Dlg.YearConv_CheckListBox.Items.get_Objects(i) as TConvObj;
                            RePaths.Units.RePaths.SetYearConvTask(lObj.ConvType, lObj.ConvChecked);
                        };
                        AuditAppUnit.Units.AuditAppUnit.AuditApp.Cnv.ConvertByTask(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit);
                    };
                    Result = true;
                };
            }
            finally
            {
                Dlg.Free();
            };
            return Result;
        }
        public TTemplateGuideForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
        [Elrevia.Delphi.TIdentifierAttribute("CreateNew")]
        public TTemplateGuideForm(System.ComponentModel.Component AOwner, System.Int32 Dummy = 0, Elrevia.Vcl.TCustomForm.CustomFormCreateOption CreateOption = 0) : base(AOwner, Dummy, CreateOption)
        {
        }
        /// <summary>
        /// Builds the metadata filter used to pick account-row templates, and also stores the
        /// chosen chart string and that filter in the working record. For "nor", the company type
        /// is shortened to AS or ASA, defaulting to AS; index 0 gives ChartOfAccounts=None and
        /// index 1 gives NS4102. For example, a company type of "Allmennaksjeselskap (ASA)" at
        /// index 1 gives "ChartOfAccounts=NS4102,CompanyType=ASA". For "sve", the company type is a
        /// wildcard. Any other language or index gives an empty filter.
        /// </summary>
        private static System.String BuildChartOfAccountsFilter(TTemplateGuideForm Self)
        {
            System.String Result = "";
            if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(((object)Self._TemplateGuideRec.AppStorageUnit as AuditStorageUnit.TAuditStorageUnit).LocalLanguage, "nor"))
            {
                System.String lCompanyTypeShort;
                System.String lCompanyType = CompDataUnit.TCompData.GetCompanyType(Self._TemplateGuideRec.AppStorageUnit);
                if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(lCompanyType, "Aksjeselskap (AS)"))
                    lCompanyTypeShort = "AS";
                else
                    if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(lCompanyType, "Allmennaksjeselskap (ASA)"))
                    lCompanyTypeShort = "ASA";
                else
                    lCompanyTypeShort = "AS";
                switch ((Self.GrpAccount).ItemIndex)
                {
                    case 0:
                        Result = "ChartOfAccounts=None,CompanyType=" + lCompanyTypeShort;
                        break;
                    case 1:
                        Result = "ChartOfAccounts=NS4102,CompanyType=" + lCompanyTypeShort;
                        break;
                };
            }
            else
                if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(((object)Self._TemplateGuideRec.AppStorageUnit as AuditStorageUnit.TAuditStorageUnit).LocalLanguage, "sve"))
            {
                switch ((Self.GrpAccount).ItemIndex)
                {
                    case 0:
                        Result = "ChartOfAccounts=BAS96,CompanyType=*";
                        break;
                    case 1:
                        Result = "ChartOfAccounts=BAS20XX,CompanyType=*";
                        break;
                };
            };
            Self._TemplateGuideRec.NewChartOfAccounts = Self.TranslateChartOfAccountsGroupToString();
            Self._TemplateGuideRec.NewChartOfAccountsFilter = Result;
            return Result;
        }
    }
}
